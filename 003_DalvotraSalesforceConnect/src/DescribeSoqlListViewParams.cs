/*
 * Names a list view by developer name or id, along with its sobject type.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoqlListViewParams : SalesforceBaseObject
  {
    public string developerNameOrId { get; set; }

    public string sobjectType { get; set; }
  }
}
