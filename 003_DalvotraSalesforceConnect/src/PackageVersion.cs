/*
 * A package version as major and minor numbers plus a namespace. The @ prefix lets the C# keyword
 * namespace serve as the property name.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PackageVersion : SalesforceBaseObject
  {
    public int majorNumber { get; set; }

    public int minorNumber { get; set; }

    public string @namespace { get; set; }
  }
}
