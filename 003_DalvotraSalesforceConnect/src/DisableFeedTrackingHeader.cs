/*
 * Holds a single flag, which is false unless it is set.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DisableFeedTrackingHeader : SalesforceBaseObject
  {
    public bool disableFeedTracking { get; set; }
  }
}
