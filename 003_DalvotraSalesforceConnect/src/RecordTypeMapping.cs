/*
 * Describes a record type mapping: the record type id and name, a layout id, available and default
 * flags, and the picklists with their values for this record type.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RecordTypeMapping : SalesforceBaseObject
  {
    public bool available { get; set; }

    public bool defaultRecordTypeMapping { get; set; }

    public string layoutId { get; set; }

    public string name { get; set; }

    public Dalvotra.SalesforceConnect.PicklistForRecordType[] picklistsForRecordType { get; set; }

    public string recordTypeId { get; set; }
  }
}
