/*
 * Base record with a type name, an Id, and a fieldsToNull array of field names.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class sObject : SalesforceBaseObject
  {
    public string type { get; set; }

    public string[] fieldsToNull { get; set; }

    public string Id { get; set; }
  }
}
