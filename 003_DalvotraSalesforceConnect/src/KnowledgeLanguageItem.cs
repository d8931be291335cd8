/*
 * One language entry of the knowledge settings: its name and whether it is active.
 * KnowledgeSettings holds an array of these.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class KnowledgeLanguageItem : SalesforceBaseObject
  {
    public bool active { get; set; }

    public string name { get; set; }
  }
}
