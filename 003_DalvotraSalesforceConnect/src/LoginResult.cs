/*
 * Holds the session data of a login: server and metadata URLs, session and user ids, sandbox and
 * password-expired flags, and a nested GetUserInfoResult with the user's details.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class LoginResult : SalesforceBaseObject
  {
    public string metadataServerUrl { get; set; }

    public bool passwordExpired { get; set; }

    public bool sandbox { get; set; }

    public string serverUrl { get; set; }

    public string sessionId { get; set; }

    public string userId { get; set; }

    public Dalvotra.SalesforceConnect.GetUserInfoResult userInfo { get; set; }
  }
}
