/*
 * Search layout for one object type: a label, a DescribeColumn array, a nullable row limit, and an
 * errorMsg string kept alongside the data.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSearchLayoutResult : SalesforceBaseObject
  {
    public string errorMsg { get; set; }

    public string label { get; set; }

    public int? limitRows { get; set; }

    public string objectType { get; set; }

    public DescribeColumn[] searchColumns { get; set; }
  }
}
