/*
 * Reports a quick-action run: success and created flags, Error entries, the context id, and the
 * ids of affected records and feed items.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PerformQuickActionResult : SalesforceBaseObject
  {
    public string contextId { get; set; }

    public bool created { get; set; }

    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string[] feedItemIds { get; set; }

    public string[] ids { get; set; }

    public bool success { get; set; }
  }
}
