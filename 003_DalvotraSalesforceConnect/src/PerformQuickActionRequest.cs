/*
 * Requests a run of the named quick action in the context of contextId, supplying the sObject
 * records it should act on.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PerformQuickActionRequest : SalesforceBaseObject
  {
    public string contextId { get; set; }

    public string quickActionName { get; set; }

    public Dalvotra.SalesforceConnect.sObject[] records { get; set; }
  }
}
