/*
 * Links a record type, by id and name, to a compact layout, by id and name, with an available
 * flag.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RecordTypeCompactLayoutMapping : SalesforceBaseObject
  {
    public bool available { get; set; }

    public string compactLayoutId { get; set; }

    public string compactLayoutName { get; set; }

    public string recordTypeId { get; set; }

    public string recordTypeName { get; set; }
  }
}
