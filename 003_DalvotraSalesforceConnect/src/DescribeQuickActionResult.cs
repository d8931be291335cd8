/*
 * Holds identity and icon data for a full quick action. It also carries the context and target
 * sobject types, a target parent field and a record type id, default values as field/value pairs,
 * and the form as DescribeLayoutSection entries. Canvas application and Visualforce page names are
 * plain strings. height, width and accessLevelRequired are nullable, so null means the value was
 * not given.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeQuickActionResult : SalesforceBaseObject
  {
    public ShareAccessLevel? accessLevelRequired { get; set; }

    public string canvasApplicationName { get; set; }

    public DescribeColor[] colors { get; set; }

    public string contextSobjectType { get; set; }

    public DescribeQuickActionDefaultValue[] defaultValues { get; set; }

    public int? height { get; set; }

    public string iconName { get; set; }

    public string iconUrl { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string label { get; set; }

    public DescribeLayoutSection[] layout { get; set; }

    public string miniIconUrl { get; set; }

    public string name { get; set; }

    public string targetParentField { get; set; }

    public string targetRecordTypeId { get; set; }

    public string targetSobjectType { get; set; }

    public string type { get; set; }

    public string visualforcePageName { get; set; }

    public int? width { get; set; }
  }
}
