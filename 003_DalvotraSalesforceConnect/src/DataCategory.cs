/*
 * A tree node that holds a label, a name and an array of child categories built from the same
 * type.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DataCategory : SalesforceBaseObject
  {
    public DataCategory[] childCategories { get; set; }

    public string label { get; set; }

    public string name { get; set; }
  }
}
