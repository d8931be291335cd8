/*
 * Describes one column of a list view: its field path, labels, visibility, select-list item and
 * sort settings. sortDirection and sortIndex are nullable, so they can be left unset (null),
 * unlike the plain bool and enum properties, which always hold a value.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ListViewColumn : SalesforceBaseObject
  {
    public string ascendingLabel { get; set; }

    public string descendingLabel { get; set; }

    public string fieldNameOrPath { get; set; }

    public bool hidden { get; set; }

    public string label { get; set; }

    public string selectListItem { get; set; }

    public orderByDirection? sortDirection { get; set; }

    public int? sortIndex { get; set; }

    public bool sortable { get; set; }

    public fieldType type { get; set; }
  }
}
