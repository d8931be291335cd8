/*
 * Holds only an item API name string.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneLayoutItem : SalesforceBaseObject
  {
    public string itemApiName { get; set; }
  }
}
