/*
 * Wraps an array of PackageVersion entries so several package versions travel together in one
 * header.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PackageVersionHeader : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.PackageVersion[] packageVersions { get; set; }
  }
}
