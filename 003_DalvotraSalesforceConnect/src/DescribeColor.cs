/*
 * A color string qualified by context and theme strings; many describe types reuse it.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeColor : SalesforceBaseObject
  {
    public string color { get; set; }

    public string context { get; set; }

    public string theme { get; set; }
  }
}
