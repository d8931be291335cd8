/*
 * Wraps one DebugLevel value.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DebuggingHeader : SalesforceBaseObject
  {
    public DebugLevel debugLevel { get; set; }
  }
}
