/*
 * Outcome of sending one email: a success flag and SendEmailError entries for any failures.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SendEmailResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.SendEmailError[] errors { get; set; }

    public bool success { get; set; }
  }
}
