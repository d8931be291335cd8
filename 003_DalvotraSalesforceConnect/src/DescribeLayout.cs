/*
 * The element type of DescribeLayoutResult.layouts. Detail and edit views each use an array of
 * DescribeLayoutSection, and button, quick-action, related-content and related-list arrays sit
 * alongside them.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayout : SalesforceBaseObject
  {
    public DescribeLayoutButton[] buttonLayoutSection { get; set; }

    public DescribeLayoutSection[] detailLayoutSections { get; set; }

    public DescribeLayoutSection[] editLayoutSections { get; set; }

    /// <summary>
    /// Unlike the detail and edit views, the highlights panel is a single section, not an array.
    /// </summary>
    public DescribeLayoutSection highlightsPanelLayoutSection { get; set; }

    public string id { get; set; }

    public DescribeQuickActionListItemResult[] quickActionList { get; set; }

    public DescribeRelatedContentItem[] relatedContent { get; set; }

    public RelatedList[] relatedLists { get; set; }
  }
}
