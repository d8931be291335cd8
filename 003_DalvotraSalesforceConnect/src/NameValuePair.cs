/*
 * A plain name and value string pair. SearchSnippet holds an array of these in wholeFields.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class NameValuePair : SalesforceBaseObject
  {
    public string name { get; set; }

    public string value { get; set; }
  }
}
