/*
 * Pairs a field path with its value, as a string, for one column of a list-view record.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ListViewRecordColumn : SalesforceBaseObject
  {
    public string fieldNameOrPath { get; set; }

    public string value { get; set; }
  }
}
