/*
 * One picklist value with its label, active and default flags, and a validFor byte array. These
 * members are public fields, not properties.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class PicklistEntry : SalesforceBaseObject
  {
    public bool active;

    public bool defaultValue;

    public string label;

    public byte[] validFor;

    public string value;
  }
}
