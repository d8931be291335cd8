/*
 * Holds the user and organization details for a signed-in user as plain settable properties, with
 * no logic of its own. LoginResult nests one in its userInfo property, so a login response can
 * carry these values alongside the session data.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class GetUserInfoResult : SalesforceBaseObject
  {
    public bool accessibilityMode { get; set; }

    public string currencySymbol { get; set; }

    public int orgAttachmentFileSizeLimit { get; set; }

    public string orgDefaultCurrencyIsoCode { get; set; }

    public bool orgDisallowHtmlAttachments { get; set; }

    public bool orgHasPersonAccounts { get; set; }

    public string organizationId { get; set; }

    public bool organizationMultiCurrency { get; set; }

    public string organizationName { get; set; }

    public string profileId { get; set; }

    public string roleId { get; set; }

    /// <summary>
    /// Stored as given, like every property here; no range is enforced, so zero or negative values
    /// pass through unchanged.
    /// </summary>
    public int sessionSecondsValid { get; set; }

    public string userDefaultCurrencyIsoCode { get; set; }

    public string userEmail { get; set; }

    public string userFullName { get; set; }

    public string userId { get; set; }

    public string userLanguage { get; set; }

    public string userLocale { get; set; }

    public string userName { get; set; }

    public string userTimeZone { get; set; }

    public string userType { get; set; }

    public string userUiSkin { get; set; }
  }
}
