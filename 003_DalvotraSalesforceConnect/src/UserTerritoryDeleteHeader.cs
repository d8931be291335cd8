/*
 * Header object carrying a single transferToUserId string.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class UserTerritoryDeleteHeader : SalesforceBaseObject
  {
    public string transferToUserId { get; set; }
  }
}
