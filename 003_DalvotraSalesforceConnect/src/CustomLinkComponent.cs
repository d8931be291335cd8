namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// The link is held in a private property, so it cannot be reached from outside this class.
  /// </summary>
  [SalesforceAPIClass]
  public class CustomLinkComponent : DescribeLayoutComponent
  {
    private DescribeLayoutButton customLink { get; set; }
  }
}
