/*
 * Snippet text for a search hit, plus the whole fields as NameValuePair entries.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SearchSnippet : SalesforceBaseObject
  {
    public string text { get; set; }

    public Dalvotra.SalesforceConnect.NameValuePair[] wholeFields { get; set; }
  }
}
