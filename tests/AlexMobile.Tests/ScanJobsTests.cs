/*
 * Drives the scanner path end to end. Each test starts a fresh program, signs in or stays a guest,
 * opens a scan page and feeds codes through the host's scan command. It then reads the detail,
 * history, update or move screens and checks both the printed text and the rows in the org. Scan
 * returns only the screen printed after the scan, and Num finds in that screen the number of the
 * control to tap, toggle, pick or type into. Notices reads the org's history under a lock and is
 * polled with SpinWait until the expected rows appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The scan jobs from the program's start: a code of the host's `scan` goes through the scanner device
    // stand-in, EvsanixActivity, BarcodeEvsanix and MainApp to the org's ScanBarcode and App.ScanComplete.
    public class ScanJobsTests
    {
        /// <summary>
        /// The Home page's text. The program takes commands once it is printed.
        /// </summary>
        const string Home = "Order cylinders, track them and see their history.";

        /// <summary>
        /// A null username skips sign-in and leaves the program a guest. A settings string, when
        /// given, becomes the program's settings.json.
        /// </summary>
        static void Run(string username, string password, Action<OrgServer, RunningProgram> job, string settings = null) => RunningProgram.Run((org, program) =>
        {
            program.WaitFor(Home);
            if (username != null) program.SignIn(username, password);
            job(org, program);
        }, settings);

        /// <summary>Menu Scan (or another scan entry), then the codes; the screen once it shows every text.</summary>
        static string Scan(RunningProgram program, string codes, params string[] texts)
        {
            program.Send("menu");
            // Waiting for the menu before the tap makes sure the Scan entry is on screen.
            program.WaitFor("MenuPage) ===");
            program.Send("tap Scan");
            program.WaitFor("=== EvsanixActivity ===");
            // The codes may be several, separated by spaces, as in the multi-scan job.
            program.Send("scan " + codes);
            // Each wait consumes the output read so far, so the returned screen holds only what
            // followed the scan.
            return program.WaitFor(texts);
        }

        /// <summary>The number of the k-th item after the last item that starts with text (a picker follows its caption).</summary>
        static int Num(string screen, string text, int k = 0)
        {
            // Controls print as lines that start with their number and a space. FindLastIndex
            // takes the latest printing, since the output may hold a screen more than once. k
            // counts lines after the matched one. For example, if a caption line "7 Select a
            // department" is followed by "8 picker …", then Num(screen, "Select a department", 1)
            // returns 8.
            var lines = screen.Split('\n');
            // The text is escaped, so captions with spaces, dots or colons match literally.
            int at = Array.FindLastIndex(lines, l => Regex.IsMatch(l, "^\\s*\\d+ " + Regex.Escape(text)));
            return int.Parse(Regex.Match(lines[at + k], "^\\s*(\\d+) ").Groups[1].Value);
        }

        [Fact]
        public void ScanShowsTheCylinderDetailByTheUsersAccess()
        {
            Run(null, null, (org, program) =>
            {
                // A guest from Home: the item and documents, the catalogue page, no site.
                program.Send("tap Scan a barcode");
                program.WaitFor("=== EvsanixActivity ===");
                program.Send("scan A12345C");
                // Waiting for the catalogue host as well as the header lets the page finish
                // printing before the asserts look for what it lacks.
                string guest = program.WaitFor("=== A12345C (PG_BarcodeDetail) ===", "catalog-cms.example");
                Assert.Contains("OX 300 - Oxygen 300", guest);
                Assert.DoesNotContain("Site :", guest);
                Assert.DoesNotContain("History", guest);

                // An End User of the cylinder's account: site, dates, department, pressure and the footer.
                program.SignIn("jane.miller@northwind.example", "EndUser1");
                // Waiting for History makes sure the whole detail has printed before the texts are
                // checked.
                string user = Scan(program, "A12345C", "History  (tap)");
                foreach (string text in new[] { "Site : Northwind Welding - Montreal", "Delivered on : 12 May 2025", "Expires on : 01 May 2030",
                    "Department : Welding bay", "Pressure : 2100", "13 May 2025 08:45", "Order  (tap)", "Move  (tap)", "Flag  (tap)" })
                    Assert.Contains(text, user);
            });
        }

        [Fact]
        public void UnknownAndBadCheckDigitCodesFindNothingAndTheInstructionsComeFirstWhenSet()
        {
            Run(null, null, (org, program) =>
            {
                program.Send("menu");
                program.WaitFor("MenuPage) ===");
                program.Send("tap Scan");
                // With ScanBarcodeInstructions set in the settings, the menu's Scan opens the
                // instructions page, and its button then opens the scanner.
                Assert.Contains("How to scan ?", program.WaitFor("Show Scan Instructions", "[ Scan a barcode ]"));
                program.Send("tap Scan a barcode");
                program.WaitFor("=== EvsanixActivity ===");
                program.Send("scan ZZZ999");
                // An unknown code finds nothing.
                Assert.Contains("No valid barcodes found", program.WaitFor("No valid barcodes found"));

                // A12345D (A12345C's number with a bad check digit) is in the org, but the scanner drops it before the lookup.
                program.Send("back");
                // Back from the result returns to Home. While the setting is on, Home's scan
                // button also goes through the instructions page.
                program.WaitFor("Home (PG_Home) ===");
                program.Send("tap Scan a barcode");
                program.WaitFor("Show Scan Instructions", "[ Scan a barcode ]");
                program.Send("tap Scan a barcode");
                program.WaitFor("=== EvsanixActivity ===");
                program.Send("scan A12345D");
                Assert.Contains("No valid barcodes found", program.WaitFor("No valid barcodes found"));
            }, "{\"ScanBarcodeInstructions\":\"true\"}");
        }

        [Fact]
        public void DocumentsOpenAsPdfOrInTheViewerThatSendsThem()
        {
            Run(null, null, (org, program) =>
            {
                // The item is scanned as a guest, and its documents open without signing in.
                Scan(program, "A123470", "=== A123470 (PG_BarcodeDetail) ===");
                program.Send("tap Safety");
                // Safety is a PDF, handed to the system as a VIEW intent with its URL.
                Assert.Contains("android.intent.action.VIEW http://docs.example/msds/CO250.pdf", program.WaitFor("[intent]"));
                program.Send("back");
                program.WaitFor("=== A123470 (PG_BarcodeDetail) ===");
                program.Send("tap Technical");
                // Technical opens as a web page inside the program, on a page with a Send button.
                string viewer = program.WaitFor("(PG_StoreLocator) ===", "[ Send ]");
                Assert.Contains("web: http://docs.example/ts/CO250.html", viewer);
                program.Send("tap Send");
                // Send builds a mailto intent whose subject is the item name in brackets,
                // URL-encoded.
                Assert.Contains("SENDTO mailto:?subject=%5BCO2%2050%20-%20CO2%2050%20lb%5D", program.WaitFor("[intent]"));
            });
        }

        [Fact]
        public void StatusTapWritesTheHistory()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                string detail = Scan(program, "A12346K", "History  (tap)");
                // The control on the line after Certificate is the status control, and tapping it
                // sets Full.
                program.Send("tap " + Num(detail, "Certificate", 1));
                program.Send("tap History");
                // The history page lists the change, made by the signed-in user.
                string history = program.WaitFor("(PG_BarcodeHistory) ===", "by Jane Miller");
                Assert.Contains("Full", history);
                // Barcode__c carries the new status as well as the history.
                Assert.Equal("Full", org.Org.Table("Barcode__c").Single(b => b["Name"] == "A12346K")["Status__c"]);
            });
        }

        [Fact]
        public void AGuestWithoutEmailAndLastNameIsSentToMyPreferences()
        {
            Run(null, null, (org, program) =>
            {
                // A guest's detail shows the notice switch off.
                string detail = Scan(program, "A12345C", "switch: off");
                // Both the status tap and the notice switch need an email and a last name first.
                program.Send("tap " + Num(detail, "Certificate", 1));
                Assert.Contains("You have to fill your Email and Last Name in My Preferences (from Menu)", program.WaitFor("[alert]", "My Preferences (from Menu)"));
                program.Send("answer OK");
                // The switch gets the same alert once the first alert is answered.
                program.Send("toggle " + Num(detail, "Receive expiry notice", 1));
                Assert.Contains("My Preferences (from Menu)", program.WaitFor("[alert]", "My Preferences (from Menu)"));
            });
        }

        [Fact]
        public void ExpiryNoticeSwitchSubscribesTheContact()
        {
            Run("tom.baker@northwind.example", "EndUser2", (org, program) =>
            {
                // This user starts with the notice off. A fresh scan after the toggle shows it
                // saved as on.
                string detail = Scan(program, "A12345C", "History  (tap)");
                Assert.Contains("switch: off", detail);
                program.Send("toggle " + Num(detail, "Receive expiry notice", 1));
                program.WaitFor("switch: on");
                string again = Scan(program, "A12345C", "History  (tap)");
                Assert.Contains("switch: on", again);
                // Switching it off and on again on one page, each once the one before is saved, sends both.
                program.Send("toggle " + Num(again, "Receive expiry notice", 1));
                program.WaitFor("switch: off");
                // SpinUntil polls for up to ten seconds, until the off state has joined the on
                // state as a second row.
                Assert.True(SpinWait.SpinUntil(() => Notices(org).Count == 2, 10000));
                program.Send("toggle " + Num(again, "Receive expiry notice", 1));
                program.WaitFor("switch: on");
                Assert.True(SpinWait.SpinUntil(() => Notices(org).SequenceEqual(new[] { "true", "false", "true" }), 10000));
            });
        }

        /// <summary>Tom's expiry-notice states for A12345C, oldest first.</summary>
        static List<string> Notices(OrgServer org)
        {
            // The lock keeps the read from overlapping other code that locks the org object.
            // GetValueOrDefault lets rows with no Contact__c or notice field be read without
            // throwing.
            lock (org.Org)
                return org.Org.Table("Barcode_History__c").Where(h => h["Barcode__c"] == "a04000000000011AAA" && h.GetValueOrDefault("Contact__c") == "003000000000004AAA")
                    .Select(h => h.GetValueOrDefault("Advanced_Expiry_Notice__c")).ToList();
        }

        [Fact]
        public void FavouriteStarAddsTheItemToTheUsersFavourites()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                string detail = Scan(program, "A12346K", "History  (tap)");
                // The first control after the line that starts with the barcode is the favourite
                // star.
                program.Send("tap " + Num(detail, "A12346K", 1));
                // Asking for the screen again and waiting for it means the tap has been handled
                // before the org is read.
                program.Send("screen");
                program.WaitFor("History  (tap)");
                Assert.Contains(org.Org.Table("Favorite_Product__c"), f => f["Item__c"] == "a03000000000002AAA" && f["User__c"] == "005000000000010AAA");
            });
        }

        [Fact]
        public void FlagDamagedNotifiesAndReorderOpensTheOrder()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                Scan(program, "A12345C", "History  (tap)");
                program.Send("tap Flag");
                // Flag offers several states, Almost empty among them, with a Reorder button.
                Assert.Contains("Almost empty", program.WaitFor("[Reorder]"));
                program.Send("answer Damaged");
                // Damaged writes a history row with Damaged__c set to true, then confirms.
                Assert.Contains("Records Updated.", program.WaitFor("Records Updated."));
                Assert.Contains(org.Org.Table("Barcode_History__c"), h => h["Barcode__c"] == "a04000000000011AAA" && h.GetValueOrDefault("Damaged__c") == "true");
                program.Send("answer OK");
                program.Send("tap Flag");
                program.WaitFor("[Reorder]");
                program.Send("answer Reorder");
                // Reorder opens the order page with the cylinder's item in it.
                Assert.Contains("OX 300", program.WaitFor("(PG_Order) ===", "OX 300"));
            });
        }

        [Fact]
        public void HistoryListsWhoMovedItWhereAndWhom()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                Scan(program, "A12345C", "History  (tap)");
                program.Send("tap History");
                // The page is waited on until its last expected entry appears, so the whole list
                // has printed before the checks.
                string history = program.WaitFor("(PG_BarcodeHistory) ===", "by Luc Gagnon");
                foreach (string text in new[] { "13 May 2025 08:45 by Jane Miller", "Welding bay", "Moved", "Tom Baker", "For the night shift", "Delivered", "2200" })
                    Assert.Contains(text, history);
            });
        }

        [Fact]
        public void MoveFromTheDetailAsksForADestinationAndAContact()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                Scan(program, "A12345C", "History  (tap)");
                program.Send("tap Move");
                // Move on this cylinder opens the update page.
                string update = program.WaitFor("(PG_Update) ===", "Confirm Update");
                program.Send("tap Confirm Update");
                // The move is refused while no destination is chosen.
                Assert.Contains("Please select a MoveTo destination.", program.WaitFor("[alert]"));
                program.Send("answer OK");
                program.Send("pick " + Num(update, "Select a department", 1) + " Storage");
                program.Send("tap Confirm Update");
                // With a destination but no contact, the program asks whether to go on without
                // notifying anyone.
                Assert.Contains("Continue without notifying anyone", program.WaitFor("[alert]"));
                program.Send("answer Yes");
                Assert.Contains("Records Updated.", program.WaitFor("Records Updated."));
                program.Send("answer OK");
                // A new scan shows the department written by the move.
                Assert.Contains("Department : Storage", Scan(program, "A12345C", "History  (tap)"));
            });
        }

        [Fact]
        public void MoveWithoutSiteAccessThroughPGMoveChecksItsChoices()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                Scan(program, "A123470", "Move  (tap)");
                program.Send("tap Move");
                // For this cylinder, Move opens PG_Move instead of the update page.
                string move = program.WaitFor("(PG_Move) ===", "Confirm Move");
                Assert.Contains("picker (Departments): Welding bay", move);
                program.Send("tap Confirm Move");
                // Here the contact question comes before the location check, the reverse of the
                // update page's order.
                Assert.Contains("Continue without notifying anyone", program.WaitFor("[alert]"));
                program.Send("answer Yes");
                Assert.Contains("New Location was not selected.", program.WaitFor("[alert]", "New Location"));
                program.Send("answer OK");
                program.Send("pick " + Num(move, "Select a department", 1) + " Storage");
                program.Send("pick " + Num(move, "Select Contact to Notify", 1) + " Tom Baker");
                program.Send("tap Confirm Move");
                // With both chosen, the move asks for one last confirmation.
                Assert.Contains("Would you like to Move item from", program.WaitFor("[alert]"));
                program.Send("answer Yes");
                Assert.Contains("Records Updated.", program.WaitFor("Records Updated."));
                // The contact picked is mailed, and the EmailMessage row carries that contact's
                // address.
                Assert.Contains(org.Org.Table("EmailMessage"), m => m["ToAddress"] == "tom.baker@northwind.example");
            });
        }

        [Fact]
        public void MultiScanMovesSeveralCylindersWithCommentAndNotice()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                program.Send("menu");
                program.WaitFor("MenuPage) ===");
                program.Send("tap Multi-scan");
                program.WaitFor("=== EvsanixActivity ===");
                // A code typed through Manual, then the scanner goes on scanning.
                program.Send("tap Manual");
                program.WaitFor("[Ok]");
                program.Send("type 1 A12345C");
                program.Send("tap Ok");
                // Done's count shows how many codes are held so far.
                program.WaitFor("Done (1)");
                program.Send("scan A12346K");
                program.WaitFor("Done (2)");
                program.Send("tap Done");
                string update = program.WaitFor("(PG_Update) ===", "Confirm Update");
                // The update page lists every cylinder held.
                Assert.Contains("A12346K AR 300 - Argon 300", update);
                program.Send("pick " + Num(update, "Select a department", 1) + " Storage");
                program.Send("pick " + Num(update, "Select Contact to Notify", 1) + " Tom Baker");
                program.Send("type " + Num(update, "Input a comment", 1) + " Back to storage");
                program.Send("tap Confirm Update");
                Assert.Contains("Records Updated.", program.WaitFor("Records Updated."));
                // One history row per cylinder carries the comment and the chosen department, so
                // the count is 2.
                Assert.Equal(2, org.Org.Table("Barcode_History__c").Count(h => h.GetValueOrDefault("Comment__c") == "Back to storage" && h["Department__c"] == "a02000000000002AAA"));
            });
        }

        [Fact]
        public void MultiScanRefusesCylindersFromSeveralSites()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                program.Send("menu");
                program.WaitFor("MenuPage) ===");
                program.Send("tap Multi-scan");
                program.WaitFor("=== EvsanixActivity ===");
                // Both codes come in one command: two cylinders on different sites.
                program.Send("scan A12345C A123486");
                program.WaitFor("Done (2)");
                program.Send("tap Done");
                string sites = program.WaitFor("(PG_Update) ===", "same site");
                Assert.Contains("Remove some barcode(s) so that all barcode(s) to be updated as from the same site.", sites);
                // The page does not offer Confirm Update while the sites differ.
                Assert.DoesNotContain("Confirm Update", sites);

                // With the other site's cylinder removed, one more scanned is listed with the first.
                program.Send("tap " + Num(sites, "A123486 ACE 100", 2));
                // Confirm Update appears once a single site remains.
                program.WaitFor("Confirm Update");
                program.Send("tap Add Barcodes");
                program.WaitFor("=== EvsanixActivity ===");
                program.Send("scan A12346K");
                // Done (2) counts the kept cylinder and the newly scanned one.
                program.WaitFor("Done (2)");
                program.Send("tap Done");
                string update = program.WaitFor("(PG_Update) ===", "A12346K AR 300 - Argon 300", "Confirm Update");
                // Only the text after the last "===" header, the latest printing, is checked,
                // since earlier printings still list the removed code.
                Assert.DoesNotContain("A123486", update.Substring(update.LastIndexOf("===")));
            });
        }

        [Fact]
        public void CreateAContactFromTheUpdatePickerAndADepartmentNeedsNameAndSite()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                Scan(program, "A12345C", "History  (tap)");
                program.Send("tap Move");
                string update = program.WaitFor("(PG_Update) ===", "Confirm Update");
                // Create New Contact in the contact picker opens a form.
                program.Send("pick " + Num(update, "Select Contact to Notify", 1) + " Create New Contact");
                string form = program.WaitFor("=== PG_CreateContact ===", "Mobile:");
                program.Send("tap Create");
                // An empty form first needs an email or a phone, and then a last name.
                Assert.Contains("Add an email address or a phone to save the contact", program.WaitFor("[alert]"));
                program.Send("answer OK");
                // Num with k of 0 is used because each form entry sits on the same numbered line
                // as its caption.
                program.Send("type " + Num(form, "Email:") + " sam.lee@northwind.example");
                program.Send("tap Create");
                Assert.Contains("The Last Name field is required.", program.WaitFor("[alert]"));
                program.Send("answer OK");
                program.Send("type " + Num(form, "First Name:") + " Sam");
                program.Send("type " + Num(form, "Last Name:") + " Lee");
                program.Send("tap Create");
                // Once created, the new contact is chosen on the update page.
                update = program.WaitFor("(PG_Update) ===", "Sam Lee");
                Assert.Contains("Sam Lee", update);

                // The department needs a name and a site.
                program.Send("pick " + Num(update, "Select a department", 1) + " Create New Department");
                program.WaitFor("=== PG_CreateDepartment ===", "picker (Site)");
                program.Send("tap Create");
                string department = program.WaitFor("Make sure you entered all information");
                Assert.Contains("Make sure you entered all information", department);

                // With both, it is created in the org and chosen in the move picker.
                program.Send("type " + Num(department, "Department:") + " Loading dock");
                // This is the department form's own site picker.
                program.Send("pick " + Num(department, "picker (Site)") + " Northwind Welding - Montreal");
                program.Send("tap Create");
                Assert.Contains("picker (Welding bay): Loading dock", program.WaitFor("(PG_Update) ===", "Loading dock"));
                // The org row links the new department to the site picked.
                Assert.Contains(org.Org.Table("Department__c"), d => d["Name"] == "Loading dock" && d["Site__c"] == "a01000000000001AAA");
            });
        }
    }
}
