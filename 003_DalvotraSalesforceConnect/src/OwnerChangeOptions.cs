/*
 * Two flags for an owner change: whether to transfer attachments and whether to transfer open
 * activities.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class OwnerChangeOptions : SalesforceBaseObject
  {
    public bool transferAttachments { get; set; }

    public bool transferOpenActivities { get; set; }
  }
}
