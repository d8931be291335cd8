/*
 * Ties a picklist name to its PicklistEntry values. Like PicklistEntry, it uses public fields.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PicklistForRecordType : SalesforceBaseObject
  {
    public string picklistName;

    public Dalvotra.SalesforceConnect.PicklistEntry[] picklistValues;
  }
}
