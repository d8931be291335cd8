/*
 * A section built from DescribeLayoutRow entries. It keeps columns and rows as separate counts and
 * adds a heading, a TabOrderType value and two display flags. DescribeLayout uses it, and so does
 * the layout of a quick action.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutSection : SalesforceBaseObject
  {
    public int columns { get; set; }

    public string heading { get; set; }

    public DescribeLayoutRow[] layoutRows { get; set; }

    public int rows { get; set; }

    public TabOrderType tabOrder { get; set; }

    public bool useCollapsibleSection { get; set; }

    public bool useHeading { get; set; }
  }
}
