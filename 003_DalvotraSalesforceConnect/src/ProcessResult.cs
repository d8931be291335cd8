/*
 * Reports a process request: a success flag, Error entries, the entity and instance ids, the
 * instance status as text, and the ids of actors and of newly created work items.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ProcessResult : SalesforceBaseObject
  {
    public string[] actorIds { get; set; }

    public string entityId { get; set; }

    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string instanceId { get; set; }

    public string instanceStatus { get; set; }

    public string[] newWorkitemIds { get; set; }

    public bool success { get; set; }
  }
}
