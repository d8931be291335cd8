using System.IO;
using Dalvotra.SalesforceConnect;
using DorsaTra.AlexMobile;
using DorsaTra.AlexMobile.Android;
using Xunit;

namespace AlexMobile.Tests
{
    public class MainAppTests
    {
        public MainAppTests()
        {
            Android.App.HostRuntime.FilesDir = Directory.CreateTempSubdirectory("mainapp").FullName;
        }

        [Fact]
        public void StoredUserGuestDataAndCustomSettingsSurviveARestart()
        {
            var user = new SalesforceUser { Username = "enduser@example", RefreshToken = "refresh-1", ServerUrl = "http://127.0.0.1:8750" };
            user["ContactId"] = "003A";
            var before = new MainApp();
            before.SaveCurrentUser(user);
            before.SaveGuestUserData(new GuestUserData { Email = "guest@example", ReceiveAdvancedNotification = true, AdvancedNotificationDays = 30 });
            before.SaveCustomSettingsToDB("img[[!]]Title[[!]]Welcome");

            var after = new MainApp();
            var stored = after.LoadCurrentUser();
            Assert.Equal("enduser@example", stored.Username);
            Assert.Equal("refresh-1", stored.RefreshToken);
            Assert.Equal("003A", stored["ContactId"]);
            var guest = after.LoadGuestUserData();
            Assert.Equal("guest@example", guest.Email);
            Assert.True(guest.ReceiveAdvancedNotification);
            Assert.Equal(30, guest.AdvancedNotificationDays);
            Assert.Equal("img[[!]]Title[[!]]Welcome", after.GetSavedCustomSettings());

            after.ClearCurrentUser();
            Assert.Null(new MainApp().LoadCurrentUser());
        }

        [Fact]
        public void SettingsKeepTheirValueUntilLogOutResetsThemToTheUnsetMarkers()
        {
            var app = new MainApp();
            Assert.Equal("Site_", app.GetSettings("Default_Site"));
            Assert.Equal("0", app.GetSettings("LastPopUpTime"));
            Assert.Equal("", app.GetSettings("ScanBarcodeInstructions"));

            app.SetSettings("Default_Site", "a01SITE");
            app.SetSettings("ScanBarcodeInstructions", "true");
            Assert.Equal("a01SITE", new MainApp().GetSettings("Default_Site"));

            app.ResetPreferenceSettings();
            Assert.Equal("Site_", app.GetSettings("Default_Site"));
        }

        [Fact]
        public void LoginJsonKeepsTheTokensAndTheErrorDescription()
        {
            var app = new MainApp();
            var ok = (LoginObject)app.ParseLoginJson("{\"access_token\":\"00D!tok\",\"instance_url\":\"http://127.0.0.1:8750\",\"refresh_token\":\"r1\"}");
            Assert.Equal("00D!tok", ok.access_token);
            Assert.Equal("r1", ok.refresh_token);
            var failed = (LoginObject)app.ParseLoginJson("{\"error\":\"invalid_grant\",\"error_description\":\"authentication failure\"}");
            Assert.Equal("invalid_grant", failed.error);
            Assert.Equal("authentication failure", failed.errorDescription);
        }

        [Fact]
        public void IntentExtrasReadFalseWhenNoNotificationIsPending()
        {
            var app = new MainApp();
            MainActivity.FCMNotificationReceived = "OpenPrefilledCart###,###a01SITE";
            Assert.Equal("OpenPrefilledCart###,###a01SITE", app.GetIntentExtras());

            app.ClearIntentExtras();
            Assert.Equal("false", app.GetIntentExtras());
            MainActivity.FCMNotificationReceived = null;
            Assert.Equal("false", app.GetIntentExtras());
        }
    }
}
