/*
 * Only three strings; the fuller action shape is in DescribeQuickActionResult.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeAvailableQuickActionResult : SalesforceBaseObject
  {
    public string label { get; set; }

    public string name { get; set; }

    public string type { get; set; }
  }
}
