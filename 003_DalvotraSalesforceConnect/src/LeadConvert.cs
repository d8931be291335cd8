/*
 * Describes one lead conversion: the lead to convert and the status to give it, optional account,
 * contact and owner ids, an opportunity name, and flags for skipping opportunity creation,
 * overwriting the lead source and sending a notification email.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LeadConvert : SalesforceBaseObject
  {
    public string accountId { get; set; }

    public string contactId { get; set; }

    public string convertedStatus { get; set; }

    public bool doNotCreateOpportunity { get; set; }

    public string leadId { get; set; }

    public string opportunityName { get; set; }

    public bool overwriteLeadSource { get; set; }

    public string ownerId { get; set; }

    public bool sendNotificationEmail { get; set; }
  }
}
