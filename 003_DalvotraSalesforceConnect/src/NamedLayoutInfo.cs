/*
 * Holds only the name of a named layout, as a single string.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class NamedLayoutInfo : SalesforceBaseObject
  {
    public string name { get; set; }
  }
}
