/*
 * Combines one DescribeGlobalResult with an array of DescribeThemeItem entries.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeGlobalTheme : SalesforceBaseObject
  {
    public DescribeGlobalResult global { get; set; }

    public DescribeThemeItem[] theme { get; set; }
  }
}
