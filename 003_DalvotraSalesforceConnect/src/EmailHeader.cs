/*
 * Three non-nullable trigger flags, all false by default; this class carries no SalesforceAPIClass
 * marker.
 */
namespace Dalvotra.SalesforceConnect
{
  public class EmailHeader : SalesforceBaseObject
  {
    public bool triggerAutoResponseEmail { get; set; }

    public bool triggerOtherEmail { get; set; }

    public bool triggerUserEmail { get; set; }
  }
}
