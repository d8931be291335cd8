/*
 * Reports whether a session-invalidation call succeeded, with Error entries describing any
 * failures.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class InvalidateSessionsResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public bool success { get; set; }
  }
}
