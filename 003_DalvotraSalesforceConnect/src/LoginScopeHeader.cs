/*
 * Names the organization id and portal id that scope a login, as two plain string properties.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LoginScopeHeader : SalesforceBaseObject
  {
    public string organizationId { get; set; }

    public string portalId { get; set; }
  }
}
