/*
 * Base type for layout components. CustomLinkComponent and FieldLayoutComponent extend it, and
 * DescribeLayoutItem holds an array of it.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutComponent : SalesforceBaseObject
  {
    public int displayLines { get; set; }

    public int tabOrder { get; set; }

    public layoutComponentType type { get; set; }

    public string value { get; set; }
  }
}
