/*
 * Holds one DateTime, which reads as DateTime.MinValue if it was never set.
 */
using System;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class GetServerTimestampResult : SalesforceBaseObject
  {
    public DateTime timestamp { get; set; }
  }
}
