/*
 * Holds only the name of one info field.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneLayoutInfoField : SalesforceBaseObject
  {
    public string name { get; set; }
  }
}
