/*
 * Holds one debug log string, which is null until it is assigned.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DebuggingInfo : SalesforceBaseObject
  {
    public string debugLog { get; set; }
  }
}
