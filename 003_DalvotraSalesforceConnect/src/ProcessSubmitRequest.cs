/*
 * Adds to ProcessRequest the object to submit, the submitter, the process definition name or id,
 * and a nullable skipEntryCriteria flag that may be left unset.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ProcessSubmitRequest : ProcessRequest
  {
    public string objectId { get; set; }

    public string submitterId { get; set; }

    public string processDefinitionNameOrId { get; set; }

    public bool? skipEntryCriteria { get; set; }
  }
}
