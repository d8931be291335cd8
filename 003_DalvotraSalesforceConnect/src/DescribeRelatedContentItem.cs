/*
 * Wraps one DescribeLayoutItem; DescribeLayout.relatedContent holds an array of these.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeRelatedContentItem : SalesforceBaseObject
  {
    public DescribeLayoutItem describeLayoutItem { get; set; }
  }
}
