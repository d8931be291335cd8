/*
 * One ordering clause of a list view: the field path plus a nulls position and a sort direction,
 * both nullable so either may be left unset.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ListViewOrderBy : SalesforceBaseObject
  {
    public string fieldNameOrPath { get; set; }

    public orderByNullsPosition? nullsPosition { get; set; }

    public orderByDirection? sortDirection { get; set; }
  }
}
