/*
 * One column of a related list: field, format, label, lookup id and name, all as strings. The
 * property is named field despite the @ prefix.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RelatedListColumn : SalesforceBaseObject
  {
    public string @field { get; set; }

    public string format { get; set; }

    public string label { get; set; }

    public string lookupId { get; set; }

    public string name { get; set; }
  }
}
