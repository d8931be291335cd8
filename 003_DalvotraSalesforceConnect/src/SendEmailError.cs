/*
 * One failure from sending email: the message, a StatusCode, the names of the fields involved, and
 * the target object id.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SendEmailError : SalesforceBaseObject
  {
    public string[] fields { get; set; }

    public string message { get; set; }

    public Dalvotra.SalesforceConnect.StatusCode statusCode { get; set; }

    public string targetObjectId { get; set; }
  }
}
