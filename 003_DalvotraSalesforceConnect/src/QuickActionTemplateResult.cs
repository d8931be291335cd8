/*
 * Result of fetching a quick-action template: sObjects holding the default values and the
 * default-value formulas, a success flag, and any Error entries.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class QuickActionTemplateResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.sObject defaultValueFormulas { get; set; }

    public Dalvotra.SalesforceConnect.sObject defaultValues { get; set; }

    public Dalvotra.SalesforceConnect.Error[] errors { get; set; }

    public bool success { get; set; }
  }
}
