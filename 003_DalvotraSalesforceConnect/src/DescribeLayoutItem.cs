/*
 * One item in a layout row: a label, the components it shows, and four flags. The flags mark
 * editable for new, editable for update, placeholder and required; all are non-nullable and
 * default to false.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutItem : SalesforceBaseObject
  {
    public bool editableForNew { get; set; }

    public bool editableForUpdate { get; set; }

    public string label { get; set; }

    public DescribeLayoutComponent[] layoutComponents { get; set; }

    public bool placeholder { get; set; }

    public bool required { get; set; }
  }
}
