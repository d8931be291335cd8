/*
 * One search hit: the matching sObject record and a SearchSnippet with its text and whole fields.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SearchRecord : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.sObject record { get; set; }

    public Dalvotra.SalesforceConnect.SearchSnippet snippet { get; set; }
  }
}
