/*
 * Menu item text fields, plus arrays of DescribeColor and DescribeIcon entries. Tabs, buttons and
 * quick actions use the same color and icon types.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeAppMenuItem : SalesforceBaseObject
  {
    public DescribeColor[] colors { get; set; }

    public string content { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string label { get; set; }

    public string name { get; set; }

    public string type { get; set; }

    public string url { get; set; }
  }
}
