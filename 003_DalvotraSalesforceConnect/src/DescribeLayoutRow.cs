/*
 * A row of layout items. numItems is a separate int and is not derived from layoutItems.Length.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutRow : SalesforceBaseObject
  {
    public DescribeLayoutItem[] layoutItems { get; set; }

    public int numItems { get; set; }
  }
}
