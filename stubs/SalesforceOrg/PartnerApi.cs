// Stand-in for the org's partner SOAP API (/services/Soap/u/32.0): getUserInfo, query and delete.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SalesforceOrg
{
    public static class PartnerApi
    {
        public static string Handle(OrgData org, Dictionary<string, string> user, string operation, string inner)
        {
            switch (operation)
            {
                case "getUserInfo": return GetUserInfo(org, user);
                case "query": return Query(org, inner);
                case "delete": return Delete(org, inner);
                default: return Soap.Fault("INVALID_OPERATION", "Unsupported API operation: " + operation);
            }
        }

        static string GetUserInfo(OrgData org, Dictionary<string, string> user)
        {
            var o = org.Organization;
            return "<getUserInfoResponse><result>" + Soap.Field("accessibilityMode", "false") + Soap.Field("currencySymbol", org.Get(o, "CurrencySymbol"))
                + Soap.Field("orgAttachmentFileSizeLimit", org.Get(o, "AttachmentFileSizeLimit")) + Soap.Field("orgDefaultCurrencyIsoCode", org.Get(o, "DefaultCurrencyIsoCode"))
                + Soap.Field("orgDisallowHtmlAttachments", "false") + Soap.Field("orgHasPersonAccounts", "false")
                + Soap.Field("organizationId", org.Get(o, "Id")) + Soap.Field("organizationMultiCurrency", "false")
                + Soap.Field("organizationName", org.Get(o, "Name")) + Soap.Field("profileId", org.Get(user, "ProfileId"))
                + Soap.Field("roleId", org.Get(user, "UserRoleId")) + Soap.Field("sessionSecondsValid", org.SessionSecondsValid.ToString())
                + Soap.Field("userDefaultCurrencyIsoCode", null) + Soap.Field("userEmail", org.Get(user, "Email"))
                + Soap.Field("userFullName", org.Get(user, "Name")) + Soap.Field("userId", org.Get(user, "Id"))
                + Soap.Field("userLanguage", org.Get(user, "LanguageLocaleKey")) + Soap.Field("userLocale", org.Get(user, "LocaleSidKey"))
                + Soap.Field("userName", org.Get(user, "Username")) + Soap.Field("userTimeZone", org.Get(user, "TimeZoneSidKey"))
                + Soap.Field("userType", org.Get(user, "UserType")) + Soap.Field("userUiSkin", org.Get(o, "UiSkin"))
                + "</result></getUserInfoResponse>";
        }

        static string Query(OrgData org, string inner)
        {
            var match = Regex.Match(inner, "<queryString>(.*)</queryString>", RegexOptions.Singleline);
            Soql soql;
            try
            {
                soql = new Soql(System.Net.WebUtility.HtmlDecode(match.Groups[1].Value));
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                return Soap.Fault("MALFORMED_QUERY", e.Message);
            }
            var table = org.Table(soql.From);
            if (table == null) return Soap.Fault("INVALID_TYPE", "sObject type '" + soql.From + "' is not supported.");
            var rows = soql.Run(org, table);
            // Salesforce's order: done, queryLocator, records..., size.
            var sb = new StringBuilder("<queryResponse><result xsi:type=\"QueryResult\"><done>true</done><queryLocator xsi:nil=\"true\"/>");
            foreach (var row in rows) Soap.Record(sb, org, "records", soql.From, row, soql.Fields, true);
            return sb.Append("<size>" + rows.Count + "</size></result></queryResponse>").ToString();
        }

        static string Delete(OrgData org, string inner)
        {
            var sb = new StringBuilder("<deleteResponse>");
            foreach (Match ids in Regex.Matches(inner, "<ids>(.*?)</ids>", RegexOptions.Singleline))
            {
                string id = ids.Groups[1].Value.Trim();
                bool deleted = org.Delete(id);
                // A failed delete carries no errors element, while the org's DeleteResult lists
                // the status code and message of each error.
                sb.Append("<result>" + Soap.Field("id", deleted ? id : null) + Soap.Field("success", deleted ? "true" : "false") + "</result>");
            }
            return sb.Append("</deleteResponse>").ToString();
        }
    }
}
