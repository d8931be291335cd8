/*
 * Returns the account, contact, lead and opportunity ids involved in a lead conversion, together
 * with a success flag and any Error entries.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LeadConvertResult : SalesforceBaseObject
  {
    public string accountId { get; set; }

    public string contactId { get; set; }

    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public string leadId { get; set; }

    public string opportunityId { get; set; }

    public bool success { get; set; }
  }
}
