/*
 * A plain pair of strings: a group name and an sobject value.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DataCategoryGroupSobjectTypePair : SalesforceBaseObject
  {
    public string dataCategoryGroupName { get; set; }

    public string sobject { get; set; }
  }
}
