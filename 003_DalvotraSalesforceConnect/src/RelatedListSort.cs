/*
 * One sort entry of a related list: the column name and whether the order is ascending.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class RelatedListSort : SalesforceBaseObject
  {
    public bool ascending { get; set; }

    public string column { get; set; }
  }
}
