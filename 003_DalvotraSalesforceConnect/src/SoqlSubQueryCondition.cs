/*
 * Compares a field, through a soqlOperator, with a sub-query given as raw text.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SoqlSubQueryCondition : SoqlWhereCondition
  {
    public string @field { get; set; }

    public soqlOperator @operator { get; set; }

    public string subQuery { get; set; }
  }
}
