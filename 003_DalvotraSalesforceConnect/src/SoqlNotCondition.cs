/*
 * Wraps a single SoqlWhereCondition, which can be of any subtype, under a Not condition.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SoqlNotCondition : SoqlWhereCondition
  {
    public Dalvotra.SalesforceConnect.SoqlWhereCondition condition { get; set; }
  }
}
