/*
 * Describes a record type: its id and name, whether it is available, and whether it is the default
 * mapping.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RecordTypeInfo : SalesforceBaseObject
  {
    public bool available { get; set; }

    public bool defaultRecordTypeMapping { get; set; }

    public string name { get; set; }

    public string recordTypeId { get; set; }
  }
}
