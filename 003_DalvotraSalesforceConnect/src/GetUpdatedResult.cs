/*
 * Carries the result of a get-updated call: the changed record ids, the latest time covered, and a
 * reserved string.
 */
using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class GetUpdatedResult : SalesforceBaseObject
  {
    public string[] ids { get; set; }

    public DateTime latestDateCovered { get; set; }

    public string sforceReserved { get; set; }
  }
}
