/*
 * Extends Email with the fields for a single message: to, cc and bcc address arrays, plain-text
 * and HTML bodies, a charset, inReplyTo and references headers, file and document attachments, an
 * org-wide address id, and template, target and what ids.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SingleEmailMessage : Email
  {
    public string[] bccAddresses { get; set; }

    public string[] ccAddresses { get; set; }

    public string charset { get; set; }

    public string[] documentAttachments { get; set; }

    public string htmlBody { get; set; }

    public string inReplyTo { get; set; }

    public Dalvotra.SalesforceConnect.EmailFileAttachment[] fileAttachments { get; set; }

    public string orgWideEmailAddressId { get; set; }

    public string plainTextBody { get; set; }

    public string references { get; set; }

    public string targetObjectId { get; set; }

    public string templateId { get; set; }

    public string[] toAddresses { get; set; }

    public string whatId { get; set; }
  }
}
