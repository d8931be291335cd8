/*
 * A search response: its query id, the array of SearchRecord hits, and a reserved string.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SearchResult : SalesforceBaseObject
  {
    public string queryId { get; set; }

    public Dalvotra.SalesforceConnect.SearchRecord[] searchRecords { get; set; }

    public string sforceReserved { get; set; }
  }
}
