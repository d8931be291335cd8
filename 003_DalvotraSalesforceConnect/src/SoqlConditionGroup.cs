/*
 * Combines several SoqlWhereCondition entries, which may themselves be groups, under one
 * soqlConjunction, so conditions can nest into a tree.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SoqlConditionGroup : SoqlWhereCondition
  {
    public Dalvotra.SalesforceConnect.SoqlWhereCondition[] conditions { get; set; }

    public soqlConjunction conjunction { get; set; }
  }
}
