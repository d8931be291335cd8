/*
 * Holds a batch size. batchSizeSpecified is a separate virtual flag named in the xSpecified
 * pattern.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class QueryOptions : SalesforceBaseObject
  {
    public int batchSize { get; set; }

    public virtual bool batchSizeSpecified { get; set; }
  }
}
