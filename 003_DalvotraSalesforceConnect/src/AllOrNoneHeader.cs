/*
 * Holds a single boolean flag, which is false until it is assigned.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class AllOrNoneHeader : SalesforceBaseObject
  {
    public bool allOrNone { get; set; }
  }
}
