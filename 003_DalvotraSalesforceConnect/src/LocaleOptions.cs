/*
 * Carries a language and a localizeErrors flag. The name localizeErrorsSpecified follows the
 * xSpecified pattern that XmlSerializer uses to decide whether to write a member.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LocaleOptions : SalesforceBaseObject
  {
    public string language { get; set; }

    public bool localizeErrors { get; set; }

    public virtual bool localizeErrorsSpecified { get; set; }
  }
}
