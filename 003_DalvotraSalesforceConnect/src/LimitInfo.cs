/*
 * One usage-limit reading: the current count, the limit, and a type string that names it.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LimitInfo : SalesforceBaseObject
  {
    public int current { get; set; }

    public int limit { get; set; }

    public string type { get; set; }
  }
}
