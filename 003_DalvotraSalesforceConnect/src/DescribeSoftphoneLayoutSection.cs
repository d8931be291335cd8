/*
 * Ties an entity API name to an array of softphone layout items.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneLayoutSection : SalesforceBaseObject
  {
    public string entityApiName { get; set; }

    public DescribeSoftphoneLayoutItem[] items { get; set; }
  }
}
