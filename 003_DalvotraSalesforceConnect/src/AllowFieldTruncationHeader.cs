/*
 * Holds a single boolean flag, which is false until it is assigned.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class AllowFieldTruncationHeader : SalesforceBaseObject
  {
    public bool allowFieldTruncation { get; set; }
  }
}
