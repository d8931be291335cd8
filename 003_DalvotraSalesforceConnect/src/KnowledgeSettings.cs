/*
 * Groups the knowledge settings: a default language name, an enabled flag, and the list of
 * KnowledgeLanguageItem entries.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class KnowledgeSettings : SalesforceBaseObject
  {
    public string defaultLanguage { get; set; }

    public bool knowledgeEnabled { get; set; }

    public Dalvotra.SalesforceConnect.KnowledgeLanguageItem[] languages { get; set; }
  }
}
