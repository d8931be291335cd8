/*
 * Describes a category group by name, label, description and sobject. topCategories gives the
 * roots of a DataCategory tree, and each node lists its children in childCategories.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeDataCategoryGroupStructureResult : SalesforceBaseObject
  {
    public string description { get; set; }

    public string label { get; set; }

    public string name { get; set; }

    public string sobject { get; set; }

    public DataCategory[] topCategories { get; set; }
  }
}
