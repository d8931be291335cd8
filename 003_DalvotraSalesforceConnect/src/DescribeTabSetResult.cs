/*
 * A tab set with a label, a logo url, a selected flag and its tabs.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeTabSetResult : SalesforceBaseObject
  {
    public string label { get; set; }

    public string logoUrl { get; set; }

    /// <summary>
    /// The @ prefix lets the C# keyword namespace be used as a property name; reflection sees the
    /// name without the @.
    /// </summary>
    public string @namespace { get; set; }

    public bool selected { get; set; }

    public DescribeTab[] tabs { get; set; }
  }
}
