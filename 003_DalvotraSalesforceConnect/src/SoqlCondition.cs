/*
 * A leaf where-condition that compares a field, through a soqlOperator, with an array of value
 * strings.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SoqlCondition : SoqlWhereCondition
  {
    public string @field { get; set; }

    public soqlOperator @operator { get; set; }

    public string[] values { get; set; }
  }
}
