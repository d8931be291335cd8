using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using Dalvotra.SalesforceConnect;
using ModernHttpClient;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The org stand-in, started once on a free port for these tests.
    public sealed class OrgFixture : IDisposable
    {
        public OrgServer Server { get; } = new OrgServer(0).Start();

        public void Dispose() => Server.Dispose();
    }

    public class SalesforceOrgTests : IClassFixture<OrgFixture>
    {
        // CurrentSession.CollectOtherUserFields' list.
        const string UserFields = "FirstName,LastName,Community_Role__c,Allow_Create_Contact__c,Allow_Create_Department__c,Use_Offline_Mode__c,ContactId,Email,Phone,MobilePhone,Contact.Account.Oracle_Account_Number__c,Contact.Account.Owner.Phone,Contact.MailingState, Contact.Account.Display_all_technical_sheets__c, Contact.Account.Owner.Name, Contact.Site__r.Name, Contact.Site__r.Id, Contact.Site__r.Internal_Organization__c, Contact.Site__r.Owner.Phone, Contact.Site__r.Owner.Name, Contact.Site__r.Depot_Transfer_Site__c, Contact.Site__r.Depot_Transfer_Site__r.Name, Contact.Site__r.Depot_Transfer_Site__r.Location_ID__c, Contact.Can_Order__c, Country, Contact.Receives_advanced_expiry_notice__c, Contact.Notification_before_expiry_date_days__c,Contact.Receive_Order_Reminder__c, Contact.Receive_Certificate_of_Analysis__c";

        readonly OrgServer org;
        readonly SalesForceClient client;

        // As CurrentSession.InitializeSalesforce sets the client up, with a Json parser in place of the platform's.
        public SalesforceOrgTests(OrgFixture fixture)
        {
            org = fixture.Server;
            Environment.SetEnvironmentVariable("ALEX_ORG_URL", org.Url);
            var options = new SalesForceClientOptions("YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", "sfdc://success", SalesforceEnvironment.CustomLinkProduction,
                "https://portal.example/services/oauth2/authorize", "https://dev-portal.example/services/oauth2/authorize", "MobileAppGuestUserWebService", SalesforceEnvironment.Production);
            options.SetAuthenticatedGuestUserProduction(new SalesForceConnectAuthenticatedGuestUser("apiuser@vendor.example", "YOUR_GUEST_USER_PASSWORD", "YOUR_GUEST_USER_SECURITY_TOKEN", SalesforceEnvironment.Production));
            options.Language = "en";
            client = SalesForceClient.Instance();
            client.Initialize(options);
            client.SoapAPI.SetJsonParser(json => JsonSerializer.Deserialize<LoginObject>(json));
            client.SoapAPI.appModeIsProduction = true;
            client.Authenticator.SetLoadUserDelegate(() => null);
            client.Authenticator.SetSaveUserDelegate(user => { });
        }

        // The web view's part: open PG_Login's authorize URL, post the form, return the redirect (null: no redirect).
        static (string Location, string Page) SignInOnAuthorizePage(string username, string password, string state)
        {
            using var http = new HttpClient(new NativeMessageHandler { AllowAutoRedirect = false });
            string page = http.GetStringAsync("https://portal.example/services/oauth2/authorize?client_id=YOUR_CLIENT_ID&redirect_uri=sfdc%3A%2F%2Fsuccess%2F&response_type=token&scope=api+refresh_token&state=" + state).Result;
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"(\\w+)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            form["username"] = username;
            form["password"] = password;
            string action = Regex.Match(page, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value;
            var reply = http.PostAsync("https://portal.example" + action, new FormUrlEncodedContent(form)).Result;
            return (reply.Headers.Location?.OriginalString, reply.Content.ReadAsStringAsync().Result);
        }

        // PG_Login.HandleNavigation's reading of the redirect.
        static Dictionary<string, string> Fragment(string location)
        {
            return location.Split(new[] { "success/#" }, StringSplitOptions.None)[1].Split('&')
                .Select(p => p.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
        }

        [Fact]
        public void GuestApiUserSignsInAndGetsTheOrgsCustomSettings()
        {
            Assert.True(client.ValidateConnection());
            var guest = client.Authenticator.CurrentUser;
            Assert.True(string.IsNullOrEmpty(guest.RefreshToken));
            Assert.Equal("apiuser@vendor.example", guest.UserInfo.userName);

            var settings = client.SoapAPI.CallCustomWebService("GetCustomSettings", new Dictionary<string, string> { { "lang", "En" } }).ResponseObject as QueryResult;

            var english = org.Org.Table("ALC_Custom_Settings__c").Single(s => s["Language__c"] == "En");
            string[] fields = ((string)settings.records[0]["status"]).Split("[[!]]");
            Assert.Equal(new[] { english["Home_Image_URL__c"], english["Home_Title__c"] }, fields.Take(2));
            Assert.Equal(6, fields.Length);
        }

        [Fact]
        public void AuthorizePageTokenMakesGetUserInfoAndQueryUserFieldsAnswerForThatUser()
        {
            var (location, _) = SignInOnAuthorizePage("luc.gagnon@depot-laval.example", "Clerk1", "5f1c0e2ab34d4c1e9a7b6c5d4e3f2a10");
            var token = Fragment(location);
            Assert.Equal("5f1c0e2ab34d4c1e9a7b6c5d4e3f2a10", token["state"]);
            Assert.False(string.IsNullOrEmpty(token["refresh_token"]));

            var info = (GetUserInfoResult)client.SoapAPI.GetUserInfo(token["access_token"], token["instance_url"]).ResponseObject;
            Assert.Equal("005000000000011AAA", info.userId);
            Assert.Equal("fr", info.userLanguage);

            client.Authenticator.CurrentUser = new SalesforceUser("", token, info);
            var reply = (SalesforceRecord)client.SoapAPI.CallCustomWebService("QueryUserFields", new Dictionary<string, string> { { "fields", UserFields }, { "userId", info.userId }, { "inUserDeviceLanguage", "en" } }).ResponseObject;
            var user = (SalesforceRecord)reply["result"];
            Assert.Equal("Depot Clerk", user["Community_Role__c"]);
            var contact = (SalesforceRecord)user["Contact"];
            Assert.Equal("900010", ((SalesforceRecord)contact["Account"])["Oracle_Account_Number__c"]);
            Assert.Equal("Depot Laval", ((SalesforceRecord)contact["Site__r"])["Name"]);
        }

        [Fact]
        public void WrongPasswordOnTheAuthorizePageShowsTheFormAgain()
        {
            var (location, page) = SignInOnAuthorizePage("luc.gagnon@depot-laval.example", "wrong", "0a");

            Assert.Null(location);
            Assert.Contains("check your username and password", page);
        }

        [Fact]
        public void RefreshTokenRenewsADeadSessionAndAnUnknownOneIsRefused()
        {
            var token = Fragment(SignInOnAuthorizePage("jane.miller@northwind.example", "EndUser1", "1b").Location);
            token["access_token"] = "00D000000000001!expired";
            client.Authenticator.CurrentUser = new SalesforceUser("", token, null) { ClientId = "YOUR_CLIENT_ID", ClientSecret = "YOUR_CLIENT_SECRET", EnvironmentType = SalesforceEnvironment.CustomLinkProduction };

            Assert.True(client.SoapAPI.ValidateConnection());
            Assert.NotEqual("00D000000000001!expired", client.Authenticator.CurrentUser.SessionId);

            client.Authenticator.CurrentUser.SessionId = "00D000000000001!expired";
            client.Authenticator.CurrentUser.RefreshToken = "unknown";
            Assert.False(client.SoapAPI.ValidateConnection());
        }
    }
}
