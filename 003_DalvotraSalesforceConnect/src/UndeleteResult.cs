/*
 * Result for one undeleted record: its id, a success flag, and Error entries for any failure.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class UndeleteResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string id { get; set; }

    public bool success { get; set; }
  }
}
