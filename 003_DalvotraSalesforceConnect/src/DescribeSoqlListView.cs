/*
 * Describes a list view in two ways: as a query string, and as structured parts (columns, order-by
 * entries, scope, sobject type and a where condition). These are separate members, and nothing
 * here keeps them in step.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoqlListView : SalesforceBaseObject
  {
    public ListViewColumn[] columns { get; set; }

    public string id { get; set; }

    public ListViewOrderBy[] orderBy { get; set; }

    public string query { get; set; }

    public string scope { get; set; }

    public string sobjectType { get; set; }

    public SoqlWhereCondition whereCondition { get; set; }
  }
}
