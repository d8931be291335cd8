/*
 * Header object carrying a single streamingEnabled flag, which is false unless set.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class StreamingEnabledHeader : SalesforceBaseObject
  {
    public bool streamingEnabled { get; set; }
  }
}
