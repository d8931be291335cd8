/*
 * Identity strings, plus action buttons and two DescribeLayoutItem arrays, one for fields and one
 * for images. DescribeCompactLayoutsResult holds these in an array.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeCompactLayout : SalesforceBaseObject
  {
    public DescribeLayoutButton[] actions { get; set; }

    public DescribeLayoutItem[] fieldItems { get; set; }

    public string id { get; set; }

    public DescribeLayoutItem[] imageItems { get; set; }

    public string label { get; set; }

    public string name { get; set; }

    public string objectType { get; set; }
  }
}
