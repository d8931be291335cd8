/*
 * Names a layout by id, label and name, and lists its DescribeLayoutItem entries; each of those
 * entries holds layout components in turn.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeApprovalLayout : SalesforceBaseObject
  {
    public string id { get; set; }

    public string label { get; set; }

    public DescribeLayoutItem[] layoutItems { get; set; }

    public string name { get; set; }
  }
}
