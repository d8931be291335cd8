/*
 * Wraps an array of LimitInfo readings so several limits can travel together in one header object.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LimitInfoHeader : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.LimitInfo[] limitInfo { get; set; }
  }
}
