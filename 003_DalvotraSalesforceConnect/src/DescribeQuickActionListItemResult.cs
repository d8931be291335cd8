/*
 * A quick-action list entry: the action name, its target sobject type, icon urls, and arrays of
 * icons and colors. accessLevelRequired is nullable, so null means no level was given. The
 * quickActionList arrays in DescribeLayout and DescribeFlexiPageResult use this type as their
 * element.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeQuickActionListItemResult : SalesforceBaseObject
  {
    public ShareAccessLevel? accessLevelRequired { get; set; }

    public DescribeColor[] colors { get; set; }

    public string iconUrl { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string label { get; set; }

    public string miniIconUrl { get; set; }

    public string quickActionName { get; set; }

    public string targetSobjectType { get; set; }

    public string type { get; set; }
  }
}
