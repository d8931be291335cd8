/*
 * Header object carrying a single updateMru flag, which is false unless set.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class MruHeader : SalesforceBaseObject
  {
    public bool updateMru { get; set; }
  }
}
