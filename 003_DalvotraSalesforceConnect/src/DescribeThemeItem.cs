/*
 * A named theme entry with arrays of colors and icons.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeThemeItem : SalesforceBaseObject
  {
    public DescribeColor[] colors { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string name { get; set; }
  }
}
