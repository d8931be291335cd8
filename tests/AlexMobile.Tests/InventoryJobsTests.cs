/*
 * Drives the running program through its inventory pages from the home screen, checking both what
 * the screens show and the records the org server holds afterwards. Every test goes through Run,
 * which waits for the home text, signs in and only then hands the org and the program to the job,
 * so each job starts on the signed-in home page. Screen elements are addressed by the numbers
 * printed at the start of their lines. Number reads those numbers from a captured screen text, so
 * taps and typing follow the layout the program actually shows. Tests that change the org's tables
 * while the program runs do so under a lock on the org.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The inventory jobs from the program's start: browse the inventory, self-audit with a signature,
    // log a request, and the checks these pages make.
    public class InventoryJobsTests
    {
        /// <summary>
        /// Text of the home page; waiting for it means the program has started and can take the
        /// sign-in.
        /// </summary>
        const string Home = "Order cylinders, track them and see their history.";
        /// <summary>
        /// Id of the Montreal site record in the org. The Case assertions compare against it, and
        /// the audit test removes and restores the site row by it.
        /// </summary>
        const string Montreal = "a01000000000001AAA";

        /// <summary>
        /// loggedInAs is the text the sign-in waits for after sending the credentials; the depot
        /// clerk's French screens pass their own wording.
        /// </summary>
        static void Run(string username, string password, Action<OrgServer, RunningProgram> job, string loggedInAs = "Logged in as") => RunningProgram.Run((org, program) =>
        {
            program.WaitFor(Home);
            program.SignIn(username, password, loggedInAs);
            job(org, program);
        });

        /// <summary>The number of the last screen element whose line matches the pattern.</summary>
        static string Number(string screen, string pattern)
        {
            // Multiline mode lets ^ match at each screen line, so a match is an optional indent,
            // the element number, a space and the pattern. Last takes the final match: with
            // matching lines numbered 3 and 8 it returns "8". With no match, Last throws and the
            // test fails before anything is tapped.
            return Regex.Matches(screen, @"(?m)^\s*(\d+) " + pattern).Cast<Match>().Last().Groups[1].Value;
        }

        /// <summary>An ESR's customer search: the text, then the server search (the second search button).</summary>
        static string SearchCustomers(RunningProgram program, string screen, string text)
        {
            // The pattern escapes the parentheses so that it matches the literal "(Search)" label
            // of the still empty entry.
            program.Send("type " + Number(screen, @"entry: """" \(Search\)") + " " + text);
            // The last ALCButtonHack tap area is the second search button. Its number comes from
            // the screen captured before typing, so typing must not renumber the elements.
            program.Send("tap " + Number(screen, @"\[tap area: ALCButtonHack\]"));
            // Returns the results screen so callers can assert on the other customers listed.
            return program.WaitFor("100245 - Northwind Welding - Montreal");
        }

        /// <summary>
        /// Picks the found customer, goes Next to the inventory page and opens its site. The
        /// departments page with the New Audit button is on screen when this returns.
        /// </summary>
        static void OpenCustomerInventory(RunningProgram program)
        {
            program.Send("tap 100245 - Northwind Welding - Montreal");
            program.Send("tap Next");
            program.WaitFor("PG_Inventory", "Northwind Welding - Montreal");
            program.Send("tap Northwind Welding - Montreal");
            program.WaitFor("Welding bay", "[ New Audit ]");
        }

        [Fact]
        public void InventoryGoesFromSitesToDepartmentsOrItemsToBarcodesAndTheirDetail()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                program.Send("tap Inventory");
                // Waiting for the Laval shop ensures both sites are listed before the Montreal one
                // is checked.
                Assert.Contains("Northwind Welding - Montreal", program.WaitFor("Northwind Welding - Laval shop"));

                program.Send("tap Northwind Welding - Montreal");
                string departments = program.WaitFor("Not allocated", "[ New Audit ]");
                Assert.Contains("Welding bay", departments);
                Assert.Contains("Storage", departments);

                program.Send("tap Not allocated");
                program.Send("tap CO2 50");
                // The count under "No barcode cylinders" sits on the next numbered line. The test
                // expects 2 for CO2 50 in Not allocated.
                Assert.Matches(@"No barcode cylinders\n\s*\d+ 2\n", program.WaitFor("No barcode cylinders", "[ New Audit ]"));
                program.Send("back");
                program.Send("back");

                // Toggling the only off switch changes the site page from departments to items.
                // The number is read from the screen just waited for.
                program.Send("toggle " + Number(program.WaitFor("switch: off"), "switch: off"));
                Assert.Contains("CO2 50 lb", program.WaitFor("switch: on", "OX 300 - Oxygen 300", "[ New Audit ]"));
                program.Send("tap AR 300 - Argon 300");
                Assert.Contains("Welding bay", program.WaitFor("Storage", "[ New Audit ]"));
                program.Send("tap Storage");
                // Storage must first show the barcode ALX0000102 before it can be tapped to reach
                // its detail page.
                program.WaitFor("ALX0000102", "[ New Audit ]");
                program.Send("tap ALX0000102");
                string detail = program.WaitFor("=== ALX0000102 (PG_BarcodeDetail) ===", "History  (tap)");
                // The detail must name the item, its site, its department and its status.
                foreach (string text in new[] { "AR 300 - Argon 300", "Site : Northwind Welding - Montreal", "Department : Storage", "Full_InUse_Empty.Empty_Active" })
                    Assert.Contains(text, detail);
            });
        }

        [Fact]
        public void SelfAuditOfAnEsrCustomerIsSignedAndSubmitted()
        {
            Run("priya.shah@alexgas.example", "Esr1", (org, program) =>
            {
                program.Send("tap Inventory");
                // The ESR's inventory starts with a customer search page that has a switch off.
                string search = program.WaitFor("Sites synced for inventory only", "[  Next  ]");
                // After this switch is toggled, the search results must not include the Alex Gas
                // branch.
                program.Send("toggle " + Number(search, "switch: off"));
                Assert.DoesNotContain("Alex Gas - Montreal branch", SearchCustomers(program, search, "montreal"));
                OpenCustomerInventory(program);
                program.Send("tap New Audit");
                program.WaitFor("EvsanixActivity");
                // Scans two barcodes into a new audit. Done returns to the audit page with its Not
                // Allocated section.
                program.Send("scan M100014 L200015");
                program.Send("tap Done");
                program.WaitFor("PG_SelfAudit", "Not Allocated", "[ Submit ]");

                // A second New Audit offers to continue the saved one.
                program.Send("menu");
                program.Send("tap Inventory");
                SearchCustomers(program, program.WaitFor("switch: on", "[  Next  ]"), "montreal");
                OpenCustomerInventory(program);
                program.Send("tap New Audit");
                program.WaitFor("You have an Audit started earlier.");
                program.Send("answer Continue");
                // L200015 lies at another site: it is counted under Not Allocated.
                string audit = program.WaitFor("PG_SelfAudit", "Not Allocated", "[ Submit ]");
                // Each "." is one line, so the pattern requires the Welding bay section's OX 300
                // row two lines below its heading, followed by its two counts, 1 and 3, on the
                // next numbered lines.
                Assert.Matches(@"Welding bay\n.*\n.*OX 300  \(tap\)\n\s*\d+ 1  \(tap\)\n\s*\d+ 3  \(tap\)", audit);

                program.Send("tap OX 300");
                program.WaitFor("No Barcodes", "[ OK ]");
                // + sets the entry to 1, and OK applies it, so OX 300's first count goes from 1 to
                // 2 while the second stays 3.
                program.Send("tap +");
                program.WaitFor("entry: \"1\"");
                program.Send("tap OK");
                audit = program.WaitFor("[ Submit ]");
                Assert.Matches(@"OX 300  \(tap\)\n\s*\d+ 2  \(tap\)\n\s*\d+ 3  \(tap\)", audit);

                program.Send("tap Submit");
                // Submit without a signature is refused with this alert.
                program.WaitFor("The audit was not signed. Make sure you sign it and try again");
                program.Send("answer OK");
                // The StackLayout tap area is numbered from the audit screen captured before
                // Submit; tapping it opens signature capture.
                program.Send("tap " + Number(audit, @"\[tap area: StackLayout\]"));
                program.WaitFor("SignatureCapture");
                program.Send("sign");
                program.WaitFor("PG_SelfAudit");

                // The org fails the case (its site is gone meanwhile): the audit page on screen says so and stays.
                var site = org.Org.Table("Site__c").Single(s => s["Id"] == Montreal);
                // The removal and the later re-add happen under a lock on the org, as do the other
                // table changes made while the program runs.
                lock (org.Org)
                    org.Org.Table("Site__c").Remove(site);
                program.Send("tap Submit");
                program.WaitFor("Something went wrong");
                lock (org.Org)
                    org.Org.Table("Site__c").Add(site);
                program.Send("answer OK");
                // After OK the audit page stays, with its Submit button, so the next Submit sends
                // the same signed audit again.
                program.WaitFor("[ Submit ]");
                program.Send("tap Submit");
                program.WaitFor("Your Audit has been submitted.");

                // Single throws unless exactly one Case exists, so the failed submit must have
                // left no case behind.
                var auditCase = org.Org.Table("Case").Single();
                Assert.Equal("Audit", auditCase["Type"]);
                Assert.Equal(Montreal, auditCase["Site__c"]);
                // L200015, scanned at a site it does not belong to, is recorded as an exceeded
                // barcode.
                Assert.Contains("L200015", auditCase["Exceeded_Barcodes__c"]);
                Assert.False(string.IsNullOrEmpty(auditCase["Signature__c"]));
            });
        }

        [Fact]
        public void LogARequestWithAScannedCylinderOpensACase()
        {
            Run("jane.miller@northwind.example", "EndUser1", (org, program) =>
            {
                // Two sites: the request goes through the site choice.
                program.Send("tap Log a request");
                // The Site entry opens a chooser of the user's two sites. row 1 picks the Montreal
                // site, whose id the case must later hold.
                program.Send("tap " + Number(program.WaitFor("(Site)", "[  Next  ]"), @"entry: """" \(Site\)"));
                program.WaitFor("PG_OrderDetails_Add", "Northwind Welding - Laval shop");
                program.Send("row 1");
                program.Send("tap OK");
                program.Send("tap Next");
                string request = program.WaitFor("PG_LogAnIssue", "Add Barcodes");
                // The contact picker starts on the signed-in user.
                Assert.Contains("picker (None): Jane Miller", request);

                // Both element numbers come from the request screen captured before any entry was
                // changed.
                program.Send("pick " + Number(request, "picker: -") + " Cylinder leak");
                program.Send("type " + Number(request, @"editor: """"") + " Valve hissing");
                program.Send("tap Add Barcodes");
                program.WaitFor("EvsanixActivity");
                program.Send("scan M100014");
                program.Send("tap Done");
                string listed = program.WaitFor("M100014 (OX 300 - Oxygen 300)");
                // Only the text after the last "===" header, the page now on screen, is searched
                // for the menu icon.
                Assert.Contains("menuTopBurger.png", listed.Substring(listed.LastIndexOf("===")));
                program.Send("tap Submit");
                program.WaitFor("The request has been logged.  Thank you.");
                program.Send("answer OK");
                program.WaitFor(Home);

                var request1 = org.Org.Table("Case").Single();
                Assert.Equal("Cylinder leak", request1["Reason"]);
                // Medium is expected even though no priority was chosen on screen.
                Assert.Equal("Medium", request1["Priority"]);
                Assert.Equal(Montreal, request1["Site__c"]);
                Assert.Contains("Valve hissing", request1["Description"]);
                Assert.Contains("M100014", request1["Description"]);
            });
        }

        [Fact]
        public void ChecksNoAuditInventoryAndNoContact()
        {
            // The depot's cylinders leave once its inventory is on screen: the audit has no inventory to compare with.
            Run("luc.gagnon@depot-laval.example", "Clerk1", (org, program) =>
            {
                // The French depot menu opens the depot inventory.
                program.Send("tap Inventaire dépôt");
                string depot = program.WaitFor("Depot floor", "[ Nouvel audit ]");
                // Before anything changes, the depot screen shows P:4 and V:2.
                Assert.Contains("P:4", depot);
                Assert.Contains("V:2", depot);
                // Clearing Site__c on every barcode of the depot's site leaves the audit nothing
                // to compare with, while the page already loaded still shows the old counts.
                lock (org.Org)
                    foreach (var cylinder in org.Org.Table("Barcode__c").Where(b => b["Site__c"] == "a01000000000003AAA"))
                        cylinder["Site__c"] = null;
                program.Send("tap Nouvel audit");
                program.WaitFor("EvsanixActivity");
                program.Send("scan D300011");
                program.Send("tap Done");
                // The audit then reports in French that the data are not available.
                program.WaitFor("Les données ne sont pas disponibles.");
            }, "Connecté comme");

            // An ESR's customer has no contact of theirs: the request needs one.
            Run("priya.shah@alexgas.example", "Esr1", (org, program) =>
            {
                // The ESR picks the customer through the search and goes straight to the request
                // page without choosing a contact.
                program.Send("tap Log a request");
                SearchCustomers(program, program.WaitFor("(Search)", "[  Next  ]"), "montreal");
                program.Send("tap 100245 - Northwind Welding - Montreal");
                program.Send("tap Next");
                program.WaitFor("PG_LogAnIssue", "Add Barcodes");
                program.Send("tap Submit");
                program.WaitFor("No contact was selected");
                // The refused submit must have written no Case.
                Assert.Empty(org.Org.Table("Case"));
            });
        }
    }
}
