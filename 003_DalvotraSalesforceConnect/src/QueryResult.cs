/*
 * One set of query results: the SalesforceRecord array, its size, a done flag, and a queryLocator
 * string.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class QueryResult : SalesforceBaseObject
  {
    public bool done { get; set; }

    public string queryLocator { get; set; }

    public Dalvotra.SalesforceConnect.SalesforceRecord[] records { get; set; }

    public int size { get; set; }
  }
}
