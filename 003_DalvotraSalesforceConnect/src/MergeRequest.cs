/*
 * Names the master sObject to keep and the ids of the records to merge into it.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class MergeRequest : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.sObject masterRecord { get; set; }

    public string[] recordToMergeIds { get; set; }
  }
}
