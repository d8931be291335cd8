/*
 * Drives the app's account flows against an org server by sending the running program input such
 * as menu, tap, type, toggle and answer, then checking the screen text WaitFor hands back and,
 * where a flow saves data, the org's tables. Most tests go through Run, which hands the job an org
 * server and a program; the extra strings set device settings such as the language or the store
 * version. Records saved in the background are polled for up to ten seconds, with the org locked
 * while they are read.
 */
using System;
using System.IO;
using System.Threading;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The account jobs from the program's start: sign-in, sign-up, log out, Home, My Preferences, Call,
    // Store Locator, the version prompt, the language and usage tracking.
    public class AccountJobsTests
    {
        /// <summary>
        /// Home page text shown at start; tests wait for it before sending input, so nothing is
        /// typed while the program is still starting.
        /// </summary>
        const string Home = "Order cylinders, track them and see their history.";

        /// <summary>
        /// Forwards the job and any NAME=value settings to RunningProgram.Run, with its middle
        /// argument left null.
        /// </summary>
        static void Run(Action<OrgServer, RunningProgram> job, params string[] environment) => RunningProgram.Run(job, null, environment);

        [Fact]
        public void LogInRebuildsTheMenuForTheRoleAndAWrongPasswordStaysOnTheForm()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.Send("menu");
                program.Send("tap Login");
                program.WaitFor("[Log In]");
                program.Send("type Username jane.miller@northwind.example");
                program.Send("type Password wrong");
                program.Send("tap Log In");
                // A wrong password leaves the login form on screen with the error, which the check
                // confirms by finding the form's title in the same text.
                string form = program.WaitFor("Please check your username and password.");
                Assert.Contains("[Log In]", form);

                // Only the password is typed again; the username from the first try stays in its
                // entry, so this attempt signs in.
                program.Send("type Password EndUser1");
                program.Send("tap Log In");
                program.Send("menu");
                // The menu reopened after sign-in must show the signed-in header and this role's
                // items, including Multi-scan and Log Out.
                string menu = program.WaitFor("Logged in as", "Jane Miller");
                Assert.Contains("Multi-scan", menu);
                Assert.Contains("Log Out", menu);
            });
        }

        [Fact]
        public void SignUpAsksForTheRequiredFieldsThenCreatesTheContactOrUpdatesTheRequest()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.Send("menu");
                program.Send("tap Login");
                program.Send("tap SignUp");
                program.WaitFor("Account#");
                // First name, last name and email are required, reported in that order.
                foreach (var (entry, text, missing) in new[] { ("6", "Bo", "'First Name'"), ("8", "Li", "'Last Name'"), ("10", "bo.li@example.com", "'Email'") })
                {
                    // Each pass submits with the next required field still empty, checks that the
                    // alert names it, dismisses it and fills that entry, so after three passes
                    // first name, last name and email are all set.
                    program.Send("tap Submit");
                    Assert.Contains(missing + " Is a required field", program.WaitFor("Is a required field"));
                    program.Send("answer OK");
                    program.Send("type " + entry + " " + text);
                }
                // Entry 18 gets the value the Call card later shows as Account#; with it the new
                // contact is expected to carry the AccountId checked below.
                program.Send("type 18 100245");
                program.Send("tap Submit");
                Assert.Contains("Thank you for signing up.", program.WaitFor("Thank you for signing up."));
                Assert.Contains(org.Org.Table("Contact"), c => org.Org.Get(c, "Email") == "bo.li@example.com" && org.Org.Get(c, "AccountId") == "001000000000001AAA");

                // An email the org knows: the request is updated once the user agrees.
                program.Send("answer OK");
                // The second sign-up uses an email of a contact the org already holds, so the app
                // asks to update the request instead, and Yes must leave a Case on that contact.
                program.Send("tap SignUp");
                program.WaitFor("Account#");
                program.Send("type 6 Jane");
                program.Send("type 8 Miller");
                program.Send("type 10 jane.miller@northwind.example");
                program.Send("tap Submit");
                Assert.Contains("Do you want to update the request?", program.WaitFor("Do you want to update the request?"));
                program.Send("answer Yes");
                Assert.Contains("Thank you for updating your sign up request.", program.WaitFor("Thank you for updating"));
                Assert.Contains(org.Org.Table("Case"), c => org.Org.Get(c, "ContactId") == "003000000000001AAA");
            });
        }

        [Fact]
        public void LogOutOfAFrenchUserGoesBackToTheGuestMenuInTheDeviceLanguage()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                // The user's Salesforce language (fr) wins over the device's (en) once signed in.
                string menu = program.SignIn("luc.gagnon@depot-laval.example", "Clerk1", "Connecté comme");
                Assert.Contains("Vendre", menu);
                program.Send("tap Se déconnecter");
                program.Send("menu");
                // After logging out, the guest menu comes back in English, the device language,
                // with neither the signed-in header nor Log Out.
                menu = program.WaitFor("Login  (tap)", "My Preferences");
                Assert.DoesNotContain("Connecté comme", menu);
                Assert.DoesNotContain("Log Out", menu);
            });
        }

        /// <summary>
        /// fr-CA expects the French guest labels; de expects the English ones, so a device language
        /// without texts falls back to English.
        /// </summary>
        [Theory]
        [InlineData("fr-CA", "Se connecter", "Localisateur")]
        [InlineData("de", "Login", "Store Locator")]
        public void TheGuestSeesTheDeviceLanguageOrEnglish(string language, string login, string storeLocator)
        {
            Run((org, program) =>
            {
                program.Send("menu");
                string menu = program.WaitFor(login + "  (tap)");
                Assert.Contains(storeLocator, menu);
            }, "ALEX_DEVICE_LANGUAGE=" + language);
        }

        [Fact]
        public void HomeShowsTheCustomSettingsAndTheButtonsOfTheRole()
        {
            Run((org, program) =>
            {
                // Waiting for the Store Locator button as well makes sure the guest's buttons are
                // drawn; a guest gets no New Order button.
                string home = program.WaitFor(Home, "[ Store Locator ]");
                Assert.Contains("Your gases, on time", home);
                Assert.Contains("[ Scan a barcode ]", home);
                Assert.DoesNotContain("New Order", home);

                // Once an end user signs in, Home swaps Store Locator for New Order and keeps the
                // scan button.
                program.SignIn("jane.miller@northwind.example", "EndUser1");
                program.Send("tap Home");
                home = program.WaitFor("[ New Order ]");
                Assert.Contains("[ Scan a barcode ]", home);
                Assert.DoesNotContain("[ Store Locator ]", home);
            });
        }

        [Fact]
        public void GuestPreferencesAreKeptAndTheVersionLabelOpensTheDebugSection()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.Send("menu");
                program.Send("tap My Preferences");
                program.WaitFor("Privacy Policy");
                // The guest fills entries 5, 7 and 9 with first name, last name and email and
                // flips switch 14 before Update.
                program.Send("type 5 Ann");
                program.Send("type 7 Lee");
                program.Send("type 9 ann.lee@example.com");
                program.Send("toggle 14");
                program.Send("tap Update");
                // Going Home and reopening the page shows the values were kept, not just left on
                // screen.
                program.Send("menu");
                program.Send("tap Home");
                program.Send("menu");
                program.Send("tap My Preferences");
                string page = program.WaitFor("entry: \"ann.lee@example.com\"", "Privacy Policy");
                Assert.Contains("entry: \"Ann\"", page);
                Assert.Contains("Terms of Service", page);

                // Five taps on the version label must not reveal the debug section; the sixth
                // shows Set Mock GPS alongside Activate Debug Mode.
                for (int i = 0; i < 5; i++)
                    program.Send("tap Version");
                Assert.DoesNotContain("Set Mock GPS", program.WaitFor("> tap Version"));
                program.Send("tap Version");
                Assert.Contains("Activate Debug Mode", program.WaitFor("[ Set Mock GPS ]"));
                // The guest's contact is made in the background.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    // The switch flipped earlier is expected to show up as
                    // Receives_advanced_expiry_notice__c true on the contact made for the guest's
                    // email.
                    lock (org.Org)
                        return org.Org.Table("Contact").Exists(c => org.Org.Get(c, "Email") == "ann.lee@example.com" && org.Org.Get(c, "Receives_advanced_expiry_notice__c") == "true");
                }, 10000));
            });
        }

        [Fact]
        public void CallShowsTheCustomerCardAndDialsEachNumberOnceConfirmed()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.SignIn("jane.miller@northwind.example", "EndUser1");
                program.Send("tap Home");
                program.WaitFor("[ New Order ]");
                program.Send("tap Call");
                // The card must show the account number, a CODE_128 barcode of a record id and a
                // contact name in parentheses.
                string card = program.WaitFor("Cancel  (tap)");
                Assert.Contains("Account#: 100245", card);
                Assert.Contains("barcode image (CODE_128): a01000000000001AAA", card);
                Assert.Contains("(Nadia Roy)", card);

                // Emergency is declined and Customer Service confirmed, so the intent printed must
                // hold Customer Service's tel: number and not the emergency one.
                program.Send("tap Emergency");
                program.Send("answer No");
                program.Send("tap Customer Service");
                program.Send("answer Yes");
                string dialed = program.WaitFor("[intent]");
                Assert.Contains("tel:5550142", dialed);
                Assert.DoesNotContain("tel:15555550123", dialed);
            });
        }

        [Fact]
        public void StoreLocatorAndQuestionsShowTheirWebPages()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.Send("tap Store Locator");
                // The guest's Store Locator opens its web page with an en-CA lang parameter;
                // Questions opens the community path under org.Url with browsingInApp set.
                Assert.Contains("web: http://m.storelocator.example/website/?lang=en-CA", program.WaitFor("web: "));
                program.Send("menu");
                program.Send("tap Questions");
                Assert.Contains("web: " + org.Url + "/s?browsingInApp=true", program.WaitFor("/s?browsingInApp"));
            });
        }

        [Fact]
        public void ANewerStoreVersionIsOfferedAtStartAndOnResumeAtMostOnceADay()
        {
            Run((org, program) =>
            {
                program.WaitFor("New App version available.");
                program.Send("answer Not now");
                // ALEX_STORE_VERSION=2 makes a newer version available, so the prompt comes at
                // start; after Not now, a sleep and a resume bring it back.
                program.Send("sleep");
                program.Send("resume");
                program.WaitFor("> resume", "New App version available.");
                program.Send("answer Upgrade");
                Assert.Contains("[intent] android.intent.action.VIEW market://details/?id=ca.dorsatra.alex", program.WaitFor("market://"));
                // After Upgrade has opened the store through a VIEW intent, the next resume shows
                // no prompt; screen has the page printed again so the check reads a screen taken
                // after resuming.
                program.Send("sleep");
                program.Send("resume");
                program.Send("screen");
                Assert.DoesNotContain("New App version available.", program.WaitFor("> screen", "Scan a barcode"));
            }, "ALEX_STORE_VERSION=2");
        }

        [Fact]
        public void MyPreferencesOfAnEndUserKeepTheProfileTheSwitchesAndTheDefaultSite()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.SignIn("jane.miller@northwind.example", "EndUser1");
                // Tapping the user's name opens My Preferences for the end user, whose page
                // includes the shipment method.
                program.Send("tap Jane Miller");
                program.WaitFor("Shipment Method");
                // The phone number is saved with Update first, and its confirmation is answered
                // before the switches and the site are changed.
                program.Send("type 12 514-555-0199");
                program.Send("tap Update");
                program.WaitFor("Profile settings have been updated");
                program.Send("answer OK");
                program.Send("toggle 22");
                program.Send("toggle 26");
                // Control 19 opens the list of sites; row 2 is the site the Site entry then shows
                // once OK is tapped.
                program.Send("tap 19");
                program.WaitFor("row: Northwind Welding - Laval shop");
                program.Send("row 2");
                program.Send("tap OK");
                program.WaitFor("entry: \"Northwind Welding - Laval shop\" (Site)");
                // Leaving for Home and reopening the page checks that phone and site were stored,
                // not just shown.
                program.Send("menu");
                program.Send("tap Home");
                program.Send("menu");
                program.Send("tap Jane Miller");
                string page = program.WaitFor("> tap Jane Miller", "Shipment Method");
                Assert.Contains("entry: \"514-555-0199\"", page);
                Assert.Contains("entry: \"Northwind Welding - Laval shop\" (Site)", page);
                // The order reminder is turned on and the expiry notices off on Jane's contact.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    lock (org.Org)
                    {
                        var contact = org.Org.Table("Contact").Find(c => org.Org.Get(c, "Id") == "003000000000001AAA");
                        return org.Org.Get(contact, "Receive_Order_Reminder__c") == "true" && org.Org.Get(contact, "Receives_advanced_expiry_notice__c") == "false";
                    }
                }, 10000));
            });
        }

        [Fact]
        public void ADownloadFromTheBarcodePageIsCountedOnTheUsersTrackingRecord()
        {
            Run((org, program) =>
            {
                program.WaitFor(Home);
                program.SignIn("jane.miller@northwind.example", "EndUser1");
                program.Send("tap Scan");
                program.WaitFor("[Manual]");
                // Scanning a cylinder code from the scan page opens its product page, where Safety
                // opens a document through an intent.
                program.Send("scan A12345C");
                program.WaitFor("Datasheet  (tap)");
                program.Send("tap Safety");
                Assert.Contains("http://docs.example/msds/OX300.pdf", program.WaitFor("[intent]"));
                // The download must be counted on the signed-in user's Tracking_Detail__c record,
                // whose dd field should read 1 after this one download.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    lock (org.Org)
                        return org.Org.Table("Tracking_Detail__c").Exists(t => org.Org.Get(t, "User__c") == "005000000000010AAA" && org.Org.Get(t, "dd") == "1");
                }, 10000));
            });
        }

        [Fact]
        public void ARestartKeepsTheSignedInUserWithTheMenuOfTheRoleAndTheSites()
        {
            // A new folder under the temp path is the files folder both programs share, so what
            // the first run saves is what the second reads; it is removed at the end.
            string files = Path.Combine(Path.GetTempPath(), "alex-account-" + Guid.NewGuid().ToString("N"));
            // This test builds its own server instead of using Run, since two program runs must
            // use the same org.
            using (var org = new OrgServer(0).Start())
            {
                using (var program = new RunningProgram(org.Url, files))
                {
                    program.WaitFor(Home);
                    program.SignIn("jane.miller@northwind.example", "EndUser1");
                    // quit and Ended let the first program end before the second opens the same
                    // folder.
                    program.Send("quit");
                    program.Ended(10000);
                }
                using (var program = new RunningProgram(org.Url, files))
                {
                    program.WaitFor(Home);
                    program.Send("menu");
                    Assert.Contains("Log Out", program.WaitFor("Jane Miller"));
                    // The site list of Log a request must still offer the user's site after the
                    // restart, so the sites came back along with the user.
                    program.Send("tap Log a request");
                    program.WaitFor("(Site)");
                    program.Send("tap 4");
                    Assert.Contains("row: Northwind Welding - Laval shop", program.WaitFor("[ OK ]"));
                    program.Send("quit");
                    program.Ended(10000);
                }
            }
            Directory.Delete(files, true);
        }
    }
}
