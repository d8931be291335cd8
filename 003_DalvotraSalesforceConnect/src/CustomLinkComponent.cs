/*
 * A layout component subtype that adds one nested button description to the fields it inherits.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class CustomLinkComponent : DescribeLayoutComponent
  {
    public DescribeLayoutButton customLink { get; set; }
  }
}
