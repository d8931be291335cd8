/*
 * Carries the session id, as a single string, in a header object.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SessionHeader : SalesforceBaseObject
  {
    public string sessionId { get; set; }
  }
}
