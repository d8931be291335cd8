/*
 * Pairs a name with a key prefix string.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSearchScopeOrderResult : SalesforceBaseObject
  {
    public string keyPrefix { get; set; }

    public string name { get; set; }
  }
}
