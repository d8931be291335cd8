/*
 * Holds reply-to, sender display name, subject and priority. Its bcc, signature and
 * save-as-activity options are bool?, so null means not given rather than false.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class Email : SalesforceBaseObject
  {
    public bool? bccSender { get; set; }

    public EmailPriority? emailPriority { get; set; }

    public string replyTo { get; set; }

    public bool? saveAsActivity { get; set; }

    public string senderDisplayName { get; set; }

    public string subject { get; set; }

    public bool? useSignature { get; set; }
  }
}
