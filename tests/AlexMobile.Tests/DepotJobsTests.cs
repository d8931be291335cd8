using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The depot jobs from the program's start: the depot clerk's sale and returns (and offline mode), the ESR
    // pick-up, POD and the depot sales report. Luc (depot clerk, offline mode) sees French texts.
    public class DepotJobsTests
    {
        /// <summary>
        /// Run compares the username against Clerk to decide which language the sign-in
        /// confirmation is in.
        /// </summary>
        const string Clerk = "luc.gagnon@depot-laval.example", Esr = "priya.shah@alexgas.example";

        /// <summary>
        /// Waits for the sign-in page's text, signs in, then hands over to the job. The Clerk's
        /// sign-in is confirmed in French and any other user's in English, so a user whose language
        /// differs from that rule must go through RunningProgram.Run directly, as the French ESR
        /// test does.
        /// </summary>
        static void Run(string username, string password, Action<OrgServer, RunningProgram> job) => RunningProgram.Run((org, program) =>
        {
            program.WaitFor("Order cylinders, track them and see their history.");
            program.SignIn(username, password, username == Clerk ? "Connecté comme" : "Logged in as");
            job(org, program);
        });

        /// <summary>Opens the scanner with the button numbered button, scans the codes and closes it.</summary>
        static string Scan(RunningProgram program, int button, string done, params string[] codes)
        {
            // The scanner screen is known by the name EvsanixActivity, so the scan is only sent
            // once it is shown.
            program.Send("tap " + button);
            program.WaitFor("EvsanixActivity");
            program.Send("scan " + string.Join(" ", codes));
            // done is the scanner's close label in the user's language ("Terminé" or "Done").
            program.Send("tap " + done);
            // Returns once every scanned code is on screen with its "  (tap)" suffix; for codes
            // ALX0000201 and ALX0000203 it waits for "ALX0000201  (tap)" and "ALX0000203  (tap)".
            return program.WaitFor(codes.Select(c => c + "  (tap)").ToArray());
        }

        [Fact]
        public void TheDepotClerkSellsAndTakesAReturnWithPrintNameAndSignature()
        {
            Run(Clerk, "Clerk1", (org, program) =>
            {
                program.Send("tap Vendre");
                program.WaitFor("Mettre à jour");
                Scan(program, 8, "Terminé", "ALX0000103");
                program.Send("tap Mettre à jour");
                program.WaitFor("Acétylène 100", "Passer la commande");
                Scan(program, 17, "Terminé", "ALX0000201", "ALX0000203");
                program.Send("tap Passer la commande");
                Assert.Contains("Northwind Welding - Laval shop", program.WaitFor("Northwind Welding - Laval shop", "Suite"));
                program.Send("tap Suite");
                program.WaitFor("Continuer");
                // Picking cash as the payment makes the next Continue stop with an alert until the
                // comments hold the amount paid.
                program.Send("pick 9 Enlèvement par client");
                program.Send("pick 11 Comptant");
                program.Send("tap Continuer");
                // A cash payment needs the amount paid in the comments.
                Assert.Contains("Merci d'entrer le montant payé dans le champ Commentaires", program.WaitFor("Merci d'entrer le montant payé"));
                program.Send("answer OK");
                // The amount is typed in French form (comma decimal), while the receipt below
                // shows it as $139.46.
                program.Send("type 7 Payé 139,46 $");
                program.Send("tap Continuer");
                program.WaitFor("Valider la commande");

                // Validation refuses the order twice, first for a missing print name and then for
                // a missing signature; the third attempt, after signing, places it.
                program.Send("tap Valider la commande");
                Assert.Contains("Merci d'entrer le nom de la personne qui signe", program.WaitFor("Merci d'entrer le nom"));
                program.Send("answer OK");
                program.Send("type 32 Marc Tremblay");
                program.Send("tap Valider la commande");
                Assert.Contains("La commande n'est pas signée", program.WaitFor("La commande n'est pas signée"));
                program.Send("answer OK");
                program.Send("tap 34");
                program.WaitFor("SignatureCapture");
                program.Send("sign");
                program.WaitFor("Valider la commande");
                program.Send("tap Valider la commande");

                // The receipt's figures add up: 56.80 + 64.50 = 121.30, plus 18.16 gives the total
                // 139.46.
                string receipt = program.WaitFor("Merci pour votre commande", "$139.46");
                foreach (string text in new[] { "ORD-000104", "ACE 100 - Acetylene 100", "OX 300 - Oxygen 300", "$56.80", "AR 300 - Argon 300", "$64.50", "$121.30", "$18.16", "$139.46" })
                    Assert.Contains(text, receipt);
                lock (org.Org)
                {
                    // ORD-000104 is the name the new order gets; it has one line from the first
                    // scan and two from the second, hence three line items.
                    var order = org.Org.Table("Order__c").Single(o => o["Name"] == "ORD-000104");
                    Assert.Equal(new[] { "Delivered", "true", "Marc Tremblay" }, new[] { order["Status__c"], order["Pickup_Created__c"], order["Print_Name__c"] });
                    Assert.Equal(3, org.Org.Table("Order_Line_Item__c").Count(l => l["Order__c"] == order["Id"]));
                }
            });
        }

        [Fact]
        public void TheSellCartRefusesEmptyCartsServitraxItemsWithoutBarcodeReturnedHardGoodsAndDuplicates()
        {
            Run(Clerk, "Clerk1", (org, program) =>
            {
                program.Send("tap Vendre");
                program.WaitFor("Mettre à jour");
                program.Send("tap Mettre à jour");
                program.WaitFor("Passer la commande");
                program.Send("tap Passer la commande");
                // An empty cart cannot be checked out; the alert must be answered before the next
                // step.
                Assert.Contains("Aucun item sélectionné.", program.WaitFor("Aucun item sélectionné."));
                program.Send("answer OK");

                program.Send("tap 15");
                program.WaitFor("AR 300 - Argon 300", "WIRE ER70S6");
                program.Send("tap 8");
                // Adding an item that needs a barcode without scanning one is refused, and the
                // page returns to the sell cart.
                Assert.Contains("un code barre est nécessaire pour chaque", program.WaitFor("AR 300", "un code barre est nécessaire"));
                program.Send("answer OK");
                program.WaitFor("Vendre (PG_Sell)");
                program.Send("tap 9");
                program.WaitFor("WIRE ER70S6");
                program.Send("tap 13");
                // Returning a hard-goods item is refused in the same way.
                Assert.Contains("ne peuvent pas être retournés", program.WaitFor("ne peuvent pas être retournés"));
                program.Send("answer OK");
                program.WaitFor("Vendre (PG_Sell)");

                Scan(program, 14, "Terminé", "ALX0000201");
                program.Send("tap 16");
                program.WaitFor("EvsanixActivity");
                program.Send("scan ALX0000201");
                program.Send("tap Terminé");
                // Scanning a code already in the cart is refused and the alert names the duplicate
                // code.
                Assert.Contains("Les items suivants existent déjà dans la liste : ALX0000201", program.WaitFor("existent déjà"));
            });
        }

        [Fact]
        public void OfflineTheDepotsCylindersComeFromThePrefetchAndRefreshResolvesTheOthers()
        {
            Run(Clerk, "Clerk1", (org, program) =>
            {
                program.Send("tap Vendre");
                program.WaitFor("Mettre à jour");
                // The network is cut only after the sell page is open, so what the scan resolves
                // has to come from data fetched before.
                program.Send("network off");
                string cart = Scan(program, 8, "Terminé", "ALX0000202", "ALX0000101");
                Assert.Contains("CO2 50 - CO2 50 lb", cart);
                // ALX0000101 is not resolved offline and shows only its quantity with an empty
                // description, which is why the cart offers Mettre à jour and not Passer la
                // commande.
                Assert.Contains("ALX0000101  (tap)\n12  - \n", cart);
                Assert.Contains("Mettre à jour", cart);
                Assert.DoesNotContain("Passer la commande", cart);

                program.Send("network on");
                program.Send("tap Mettre à jour");
                cart = program.WaitFor("OX 300 - Oxygen 300", "Passer la commande");
                // The text is cut at the last "(PG_Sell)" so that only the latest render of the
                // cart is checked, not earlier renders still in the transcript.
                cart = cart.Substring(cart.LastIndexOf("(PG_Sell)"));
                Assert.Contains("CO2 50 - CO2 50 lb", cart);
                Assert.DoesNotContain("Mettre à jour", cart);
            });
        }

        [Fact]
        public void TheEsrPicksUpFromACustomerWithCustomerPickupAndASignature()
        {
            Run(Esr, "Esr1", (org, program) =>
            {
                program.Send("tap Pick-up/Deliver");
                program.WaitFor("Sell (PG_Sell)", "Refresh");
                Scan(program, 8, "Done", "ALX0000103");
                program.Send("tap Refresh");
                program.WaitFor("Checkout");
                program.Send("tap Checkout");
                program.WaitFor("Northwind Welding - Laval shop", "Next");
                program.Send("tap Next");
                // The shipment method picker already shows Customer Pickup when the order details
                // page opens.
                Assert.Contains("picker (Shipment Method): Customer Pickup", program.WaitFor("Order Details (PG_OrderDetails)", "Continue"));
                program.Send("type 5 LAV");
                program.Send("pick 13 Cash");
                program.Send("tap Continue");
                program.WaitFor("Place Order");
                program.Send("type 26 Tom Baker");
                program.Send("tap Place Order");
                Assert.Contains("Order was not signed.", program.WaitFor("Order was not signed."));
                program.Send("answer OK");
                program.Send("tap 28");
                program.WaitFor("SignatureCapture");
                program.Send("sign");
                program.WaitFor("Place Order");
                program.Send("tap Place Order");
                string receipt = program.WaitFor("Thank you for your Order", "Total");
                Assert.Contains("ACE 100 - Acetylene 100", receipt);
                lock (org.Org)
                {
                    var order = org.Org.Table("Order__c").Single(o => o["Name"] == "ORD-000104");
                    // The order keeps the customer's site, the pickup method, the pickup flag and
                    // the warehouse chosen by typing LAV.
                    Assert.Equal(new[] { "a01000000000002AAA", "Customer Pickup", "true", "DEP-LAV" },
                        new[] { order["Site__c"], order["Shipment_Method__c"], order["Pickup_Created__c"], order["Pickup_Warehouse__c"] });
                }
            });
        }

        [Fact]
        public void AFrenchEsrPickUpRecordsTheCustomerPickupMethodNotItsLabel()
        {
            RunningProgram.Run((org, program) =>
            {
                lock (org.Org)
                    org.Org.Table("User").Single(u => u["Username"] == Esr)["LanguageLocaleKey"] = "fr";
                program.WaitFor("Order cylinders, track them and see their history.");
                program.SignIn(Esr, "Esr1", "Connecté comme");
                program.Send("tap Pick-up/Livraison");
                program.WaitFor("Vendre (PG_Sell)");
                Scan(program, 8, "Terminé", "ALX0000103");
                program.Send("tap Passer la commande");
                program.WaitFor("Northwind Welding - Laval shop", "Suite");
                program.Send("tap Suite");
                // The picker shows the French label, while the assertion below checks that the
                // stored method is the English value.
                Assert.Contains("picker (Méthode d'expédition): Enlèvement par client", program.WaitFor("Détail de la commande (PG_OrderDetails)", "Continuer"));
                program.Send("type 5 LAV");
                program.Send("pick 13 Comptant");
                program.Send("tap Continuer");
                program.WaitFor("Valider la commande");
                program.Send("type 26 Tom Baker");
                program.Send("tap 28");
                program.WaitFor("SignatureCapture");
                program.Send("sign");
                program.WaitFor("Valider la commande");
                program.Send("tap Valider la commande");
                program.WaitFor("Merci pour votre commande");
                lock (org.Org)
                    Assert.Equal("Customer Pickup", org.Org.Table("Order__c").Single(o => o["Name"] == "ORD-000104")["Shipment_Method__c"]);
            });
        }

        [Fact]
        public void PodAttachesAPhotoToTheOrderFoundAndNeedsAnOrder()
        {
            // A unique temporary file name keeps parallel runs from sharing the photo; the file is
            // deleted after Run returns.
            string photo = Path.Combine(Path.GetTempPath(), "alex-pod-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 0xFF, 0xD9 });
            Run(Esr, "Esr1", (org, program) =>
            {
                program.Send("tap POD");
                Assert.Contains("ORD-000103 - Doc# - PO-7730 - LAV-0055", program.WaitFor("ORD-000103"));
                program.Send("tap Add POD");
                Assert.Contains("You have to select an order to add POD", program.WaitFor("You have to select an order"));
                program.Send("answer OK");
                // The page keeps its top bar after the alert.
                string page = program.WaitFor("> answer OK", "[ Add POD ]");
                Assert.Contains("menuTopBurger.png", page.Substring(page.LastIndexOf("===")));
                program.Send("type 5 ORD-000101");
                program.Send("tap 6");
                string found = program.WaitFor("ORD-000101 - Doc# - PO-5521 - MTL-1200");
                // The order's row number is read from the line of the search results; a line "7
                // row: ORD-000101" gives "row 7".
                program.Send("row " + Regex.Match(found, @"(\d+)   row: ORD-000101").Groups[1].Value);
                program.Send("tap Add POD");
                program.WaitFor("[camera]");
                program.Send("photo " + photo);
                Assert.Contains("POD has been successfuly attached to Order", program.WaitFor("POD has been successfuly attached"));
                // One attachment is kept under the order's Id in each of the two formats, both
                // named after the order.
                lock (org.Org)
                    Assert.Equal(new[] { "POD_ORD-000101.jpg", "POD_ORD-000101.pdf" },
                        org.Org.Table("Attachment").Where(a => a["ParentId"] == "a07000000000001AAA").Select(a => a["Name"]));
            });
            File.Delete(photo);
        }

        [Fact]
        public void TheDepotSalesReportIsSentForTheChosenDates()
        {
            Run(Clerk, "Clerk1", (org, program) =>
            {
                program.Send("tap Rapport de Ventes au dépôt");
                program.WaitFor("Envoyer");
                program.Send("tap 5");
                program.WaitFor("calendar:");
                // The date picked in the calendar becomes the report's start date, shown on the
                // page as the long-form date being waited for.
                program.Send("date 9 2025-04-01");
                program.WaitFor("01 April 2025");
                program.Send("tap Envoyer");
                Assert.Contains("Le rapport a été envoyé à votre adresse courriel.", program.WaitFor("Le rapport a été envoyé"));
                lock (org.Org)
                {
                    // Sending creates one report record, holding the chosen start date and the
                    // name of the order it covers.
                    var report = org.Org.Table("Transaction_Report__c").Single();
                    Assert.Equal(new[] { "2025-04-01", "ORD-000102" }, new[] { report["From_Date__c"], report["Orders__c"] });
                }
            });
        }
    }
}
