/*
 * A layout component that nests further components and adds a fieldType value.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class FieldLayoutComponent : DescribeLayoutComponent
  {
    public DescribeLayoutComponent[] components { get; set; }

    public fieldType fieldType { get; set; }
  }
}
