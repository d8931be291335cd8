/*
 * Extends Email with the fields for a mass send: a description, arrays of target and what ids, and
 * a template id.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class MassEmailMessage : Email
  {
    public string description { get; set; }

    public string[] targetObjectIds { get; set; }

    public string templateId { get; set; }

    public string[] whatIds { get; set; }
  }
}
