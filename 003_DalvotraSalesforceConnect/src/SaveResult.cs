/*
 * Result for one saved record: its id, a success flag, and Error entries describing any failure.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SaveResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string id { get; set; }

    public bool success { get; set; }
  }
}
