/*
 * Holds id, label, name and type strings, plus regions that each contain component instances. Its
 * quick-action list uses the same element type as the list in DescribeLayout.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeFlexiPageResult : SalesforceBaseObject
  {
    public string id { get; set; }

    public string label { get; set; }

    public string name { get; set; }

    public DescribeQuickActionListItemResult[] quickActionList { get; set; }

    public DescribeFlexiPageRegion[] regions { get; set; }

    public string type { get; set; }
  }
}
