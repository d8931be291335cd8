/*
 * Result for one upserted record: its id, a success flag, Error entries, and a flag for whether it
 * was created.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class UpsertResult : SalesforceBaseObject
  {
    public bool created { get; set; }

    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string id { get; set; }

    public bool success { get; set; }
  }
}
