/*
 * Describes a related list: name, label, sObject and field, row limit, custom flag, buttons,
 * columns and sort order. accessLevelRequiredForCreate is nullable and can be left unset. The @
 * prefix on field does not change the property's name.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RelatedList : SalesforceBaseObject
  {
    public ShareAccessLevel? accessLevelRequiredForCreate { get; set; }

    public DescribeLayoutButton[] buttons { get; set; }

    public RelatedListColumn[] columns { get; set; }

    public bool custom { get; set; }

    public string @field { get; set; }

    public string label { get; set; }

    public int limitRows { get; set; }

    public string name { get; set; }

    public string sobject { get; set; }

    public RelatedListSort[] sort { get; set; }
  }
}
