/*
 * Reports a merge: a success flag, Error entries, the master record id, the ids merged into it,
 * and the ids of related records that were updated.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class MergeResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string id { get; set; }

    public string[] mergedRecordIds { get; set; }

    public bool success { get; set; }

    public string[] updatedRelatedIds { get; set; }
  }
}
