/*
 * One search column, given as field, format, label and name strings; DescribeSearchLayoutResult
 * holds an array of these.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeColumn : SalesforceBaseObject
  {
    public string field { get; set; }

    public string format { get; set; }

    public string label { get; set; }

    public string name { get; set; }
  }
}
