/*
 * Adds to ProcessRequest the work item id and, as text, the action to take on it.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ProcessWorkitemRequest : ProcessRequest
  {
    public string action { get; set; }

    public string workitemId { get; set; }
  }
}
