/*
 * Names a list view and its sobject type, with ordering entries. Limit and offset are nullable, so
 * null means they were not given.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ExecuteListViewRequest : SalesforceBaseObject
  {
    public string developerNameOrId { get; set; }

    public int? limit { get; set; }

    public int? offset { get; set; }

    public ListViewOrderBy[] orderBy { get; set; }

    public string sobjectType { get; set; }
  }
}
