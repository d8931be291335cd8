/*
 * Holds a tab's label, name and url, the sobject it shows, icon urls, arrays of icons and colors,
 * and a custom flag that defaults to false. DescribeTabSetResult holds an array of these.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeTab : SalesforceBaseObject
  {
    public DescribeColor[] colors { get; set; }

    public bool custom { get; set; }

    public string iconUrl { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string label { get; set; }

    public string miniIconUrl { get; set; }

    public string name { get; set; }

    public string sobjectName { get; set; }

    public string url { get; set; }
  }
}
