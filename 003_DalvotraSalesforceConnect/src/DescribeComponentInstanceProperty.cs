/*
 * One name/value pair; the value is kept as a string, not as a typed value.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeComponentInstanceProperty : SalesforceBaseObject
  {
    public string name { get; set; }

    public string value { get; set; }
  }
}
