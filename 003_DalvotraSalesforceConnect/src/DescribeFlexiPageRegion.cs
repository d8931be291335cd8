/*
 * A named region that holds an array of DescribeComponentInstance entries.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeFlexiPageRegion : SalesforceBaseObject
  {
    public DescribeComponentInstance[] components { get; set; }

    public string name { get; set; }
  }
}
