/*
 * Drives the running program through its standard input for each ordering job, then checks both
 * the printed screens and the rows the org holds afterwards. Run waits for the Home text before a
 * job, so no command reaches a program that is still starting. Do sends a batch of commands and
 * asserts that every expected text appears in the output printed since the previous wait. Screen
 * controls are addressed by the numbers the program prints before them, so a command such as "tap
 * 10" or "type 9 …" depends on the layout of the screen shown at that moment. After a refusal, the
 * next batch starts with its "answer" so the alert is closed before the next tap.
 */
using System;
using System.IO;
using System.Linq;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    // The order jobs from the program's start: the End user's order, the ESR's order for a customer, the cart
    // opened by a push message or a link, order history and clone, the depot's replenishment and My List.
    public class OrderJobsTests
    {
        /// <summary>
        /// The Home page's text. Once it is printed, the program has finished starting and can take
        /// commands.
        /// </summary>
        const string Home = "Order cylinders, track them and see their history.";

        /// <summary>
        /// WaitFor also moves the read mark past the startup output, so the job's first wait sees
        /// only what its own commands print.
        /// </summary>
        static void Run(Action<OrgServer, RunningProgram> job) => RunningProgram.Run((org, program) =>
        {
            program.WaitFor(Home);
            job(org, program);
        });

        static void SignInAsJane(RunningProgram program) => program.SignIn("jane.miller@northwind.example", "EndUser1");

        /// <summary>Sends the commands, then waits for the texts.</summary>
        static string Do(RunningProgram program, string[] commands, params string[] texts)
        {
            foreach (string command in commands)
                program.Send(command);
            // WaitFor gives up after sixty seconds even when a text never shows, so the asserts
            // below are what turn a missing text into a failure that names it.
            string seen = program.WaitFor(texts);
            foreach (string text in texts)
                Assert.Contains(text, seen);
            // The output is returned so a caller can check more than the texts it waited for, as
            // the ESR job does with the picker list.
            return seen;
        }

        [Fact]
        public void AnEndUserOrdersGasAndHardGoodsAndTheOrderIsPlacedWithItsLines()
        {
            Run((org, program) =>
            {
                SignInAsJane(program);
                // The cart opens on the Gas tab with nothing in it. The Manual button is what the
                // next tap opens.
                Do(program, new[] { "tap Order" }, "No Items selected for Gas", "[+ Manual ]");
                // Tapping Manual shows an empty Item entry to type a code into.
                Do(program, new[] { "tap 10" }, "entry: \"\" (Item)");
                // Typing a code into the entry and tapping again adds the item with quantity 1.
                Do(program, new[] { "type 9 ALX0000101", "tap 10" }, "OX 300 - Oxygen 300", "1  (tap)", "[+ Manual ]");
                Do(program, new[] { "tap 18" }, "entry: \"\" (Item)");
                // Hard goods have their own Manual entry, and its count shows one item before the
                // quantities change below.
                Do(program, new[] { "type 17 062700000005", "tap 18" }, "WIRE ER70S6 - MIG wire ER70S-6", "1 Items");
                // The quantity popup: + on the gas line, 0 on the hard goods line removes it.
                Do(program, new[] { "tap 9" }, "entry: \"1\" (Quantity)");
                // One press of + and then the confirm raises the gas line from 1 to 2, the
                // quantity later asserted on the only order line.
                Do(program, new[] { "tap 24", "tap 25" }, "2  (tap)");
                Do(program, new[] { "tap 17" }, "entry: \"1\" (Quantity)");
                // Setting 0 drops the hard goods line, so the order placed ends with a single
                // line: the gas item at 2.
                Do(program, new[] { "type 23 0", "tap 25" }, "No Items selected for Hard Goods");

                // Checkout leaves the Site empty. tap 5 opens the site picker and "row 1" chooses
                // its first row.
                Do(program, new[] { "tap Checkout" }, "Order Details", "entry: \"\" (Site)");
                Do(program, new[] { "tap 5" }, "row: Northwind Welding - Montreal");
                Do(program, new[] { "row 1", "tap OK" }, "entry: \"Northwind Welding - Montreal\" (Site)");
                // An unknown PO offers the recurring switch.
                Do(program, new[] { "type 7 PO-7788" }, "switch: off");
                // This batch toggles the switch, types a delivery comment, picks the shipment and
                // payment methods, then continues. The summary repeats the PO and the comment and
                // offers a contact to notify.
                Do(program, new[] { "toggle 9", "type 11 Back door please", "pick 13 AL Truck", "pick 15 On account", "tap Continue" },
                    "Order Summary", "PO-7788", "Back door please", "Select Contact to Notify", "Tom Baker");
                // Placing the order also sends the notification, whose message is shown with the
                // thanks.
                Do(program, new[] { "tap Place Order" }, "Thank you for your Order", "Notification sent succesfully");

                // The org is read only after the screen confirms the order. Single fails if the PO
                // matches no order or more than one.
                var order = org.Org.Table("Order__c").Single(o => o["PO__c"] == "PO-7788");
                Assert.Equal("a01000000000001AAA", order["Site__c"]);
                // Exactly one line belongs to the order, since the hard goods line was removed at
                // quantity 0.
                var line = org.Org.Table("Order_Line_Item__c").Single(l => l["Order__c"] == order["Id"]);
                Assert.Equal(("a03000000000001AAA", "2"), (line["Item__c"], line["Ordered_Quantity__c"]));
                // With the recurring switch toggled on, a PO row is expected for this PO and the
                // chosen site.
                Assert.Contains(org.Org.Table("PO__c"), p => p["PO__c"] == "PO-7788" && p["Site__c"] == "a01000000000001AAA");

                // The order placed shows in the order history.
                Do(program, new[] { "tap OK", "menu", "tap Order History" }, order["Name"], "ORD-000101");
            });
        }

        [Fact]
        public void TheCartAndTheOrderDetailsRefuseWhatIsMissingOrWrong()
        {
            Run((org, program) =>
            {
                SignInAsJane(program);
                Do(program, new[] { "tap Order" }, "No Items selected for Gas");
                // Checkout on an empty cart is refused before any details page opens.
                Do(program, new[] { "tap Checkout" }, "No items selected.");
                Do(program, new[] { "answer OK", "tap 10" }, "entry: \"\" (Item)");
                // Tapping while the entry is still empty is refused as an invalid barcode.
                Do(program, new[] { "tap 10" }, "Barcode is not valid");
                Do(program, new[] { "answer OK", "type 9 NOPE123", "tap 10" }, "Item does not exist");
                Do(program, new[] { "answer OK", "tap 10" }, "entry: \"\" (Item)");
                Do(program, new[] { "type 9 ALX0000101", "tap 10" }, "OX 300 - Oxygen 300");
                // The + Scan button opens the scanner screen. A code scanned there that is already
                // in the cart is reported rather than added twice.
                Do(program, new[] { "tap + Scan" }, "EvsanixActivity");
                Do(program, new[] { "scan ALX0000101", "tap 1" }, "The following items already exists in the list : OX 300");

                Do(program, new[] { "answer OK", "tap Checkout" }, "entry: \"\" (Site)");
                // Order Details checks its fields in turn: site, PO, payment method, then shipment
                // method. Each step below fills one field and meets the next refusal.
                Do(program, new[] { "tap Continue" }, "No Site selected [1]");
                Do(program, new[] { "answer OK", "tap 5" }, "row: Northwind Welding - Montreal");
                Do(program, new[] { "row 1", "tap OK", "tap Continue" }, "No PO# entered.");
                // The PO typed is 26 characters, "PO-" plus 23 digits, which is over the limit the
                // message names.
                Do(program, new[] { "answer OK", "type 7 PO-12345678901234567890123" }, "PO name must be less that 25 characters");
                // A known PO is suggested as it is typed.
                Do(program, new[] { "answer Ok", "type 7 PO-55" }, "PO-5521  (tap)");
                // Typing into entry 7 again replaces the suggestion with a PO that passes.
                Do(program, new[] { "type 7 PO-9999", "tap Continue" }, "No Payment Method selected.");
                Do(program, new[] { "answer OK", "pick 15 On account", "tap Continue" }, "No Shipment Method selected.");
                // Another site clears the PO and lists each payment method once.
                Do(program, new[] { "answer OK", "tap 5" }, "row: Northwind Welding - Laval shop");
                // Picking an option the picker lacks makes the program print the picker's options.
                // The closing newline in the expected text makes sure no further method follows
                // Cash on delivery.
                Do(program, new[] { "row 2", "tap OK", "pick 13 none" }, "the picker has: On account, Credit card, Cash on delivery\n");
            });
        }

        [Fact]
        public void AnEsrOrdersForACustomerFoundBySearchWithWarehouseAndSignature()
        {
            Run((org, program) =>
            {
                // The ESR has no My Customers, so the customer is found by search.
                program.SignIn("priya.shah@alexgas.example", "Esr1");
                // The ESR menu's Sell entry picks the customer first.
                Do(program, new[] { "tap Sell" }, "Select Customer", "No My Customers found.");
                // Next with no site chosen is refused.
                Do(program, new[] { "tap Next" }, "Please select a Site");
                // The search typed into entry 5 runs with tap 7 and lists the matching site.
                Do(program, new[] { "answer OK", "type 5 verdun", "tap 7" }, "100310 - Verdun Brewing - Verdun");
                // tap 10 chooses that site and Next opens its cart.
                Do(program, new[] { "tap 10", "tap Next" }, "No Items selected for Gas", "[+ Manual ]");
                Do(program, new[] { "tap 10" }, "entry: \"\" (Item)");
                Do(program, new[] { "type 9 CO2 50", "tap 10" }, "CO2 50 - CO2 50 lb");
                // An ESR's Order Details adds a Warehouse entry and a Next Delivery date.
                Do(program, new[] { "tap Checkout" }, "Warehouse", "Next Delivery", "Thursday, 05 June 2025");
                // A COD site is not offered "On account".
                string details = Do(program, new[] { "pick 15 AL-Express", "pick 17 On account", "pick 17 Credit card", "type 5 XYZ", "tap Continue" },
                    "Entred Warehouse does not exist.");
                // The "On account" pick fails, so the program prints the picker's list, and this
                // checks that the list lacks it. The Credit card pick then succeeds.
                Assert.Contains("the picker has: Credit card, Cash on delivery", details);
                // With an existing warehouse code, the summary shows its depot, the delivery date
                // in ISO form and a Print Name entry.
                Do(program, new[] { "answer OK", "type 5 LAV", "tap Continue" }, "Order Summary", "DEP-LAV", "2025-06-05", "Print Name");
                Do(program, new[] { "tap Place Order" }, "Print Name field is required");
                // With a print name typed, placing the order without a signature asks first.
                // Answering No leads to tap 29, the signature capture.
                Do(program, new[] { "answer OK", "type 27 Marc Dubois", "tap Place Order" }, "Order not signed. Continue anyway ?");
                Do(program, new[] { "answer No", "tap 29" }, "SignatureCapture");
                Do(program, new[] { "sign", "tap Place Order" }, "Thank you for your Order");

                // The order is found by its Site Id. The asserts read back the warehouse, the
                // delivery date and the print name entered above, and a non-empty signature.
                var order = org.Org.Table("Order__c").Single(o => o["Site__c"] == "a01000000000901AAA");
                Assert.Equal(("a0A000000000001AAA", "2025-06-05", "Marc Dubois"), (order["Warehouse__c"], order["Next_Delivery__c"], order["Print_Name__c"]));
                Assert.False(string.IsNullOrEmpty(order["Signature__c"]));
            });

            // With a GPS fix, the customers within 10 km are offered.
            RunningProgram.Run((org, program) =>
            {
                // This run calls RunningProgram.Run directly so it can pass the GPS position
                // setting, and it waits for Home itself.
                program.WaitFor(Home);
                program.SignIn("priya.shah@alexgas.example", "Esr1");
                // With a position set, Sell's page offers a customer search, and tap 4 lists the
                // nearby site.
                Do(program, new[] { "tap Sell" }, "Search for Customer");
                Do(program, new[] { "tap 4" }, "row: Verdun Brewing - Verdun");
            }, null, "ALEX_GPS_POSITION=45.46,-73.57");
        }

        [Fact]
        public void APushMessageOrALinkOpensTheCartFilledFromTheSiteListAndAGuestIsRefused()
        {
            Run((org, program) =>
            {
                // A cart link opened while signed out is refused with a sign-in request, which is
                // answered before signing in.
                Do(program, new[] { "link alexmobile://open?openCart=true&siteId=a01000000000001AAA" }, "Please  log in and then click on the link again");
                program.Send("answer OK");
                SignInAsJane(program);
                // S6: the push token reached the org with the sign-in.
                Assert.False(string.IsNullOrEmpty(org.Org.UserByUsername("jane.miller@northwind.example")["Firebase_Token__c"]));

                // A push while the app is in the foreground shows an alert with the item and the
                // delivery date, and an Order button.
                Do(program, new[] { "push a01000000000001AAA OX300 2025-06-10 en" }, "You may place an order for OX300 for Tuesday, June 10, 2025 delivery.", "[Order]");
                // Order opens the cart filled from the site's list: two entries, with quantities 3
                // and 10.
                Do(program, new[] { "answer Order" }, "Montreal oxygen", "3  (tap)", "Welding bay stock", "10  (tap)");

                // Asleep: the tray; its tap wakes the app, whose prompt opens the cart, and the notification leaves the tray.
                Do(program, new[] { "sleep", "push a01000000000001AAA OX300 2025-06-10 en" }, "[notification 1] Place an order: You may place an order for OX300");
                // The output since the tap must not print a notification again, which shows the
                // tray is empty once the alert appears.
                Assert.DoesNotContain("[notification", Do(program, new[] { "tap notification 1" }, "[alert] Place an order"));
                Do(program, new[] { "answer Order" }, "Montreal oxygen", "Welding bay stock");
                // A link opened from Home reopens the cart with the same list items and a Checkout
                // button.
                Do(program, new[] { "menu", "tap Home", "link alexmobile://open?openCart=true&siteId=a01000000000001AAA" },
                    "Montreal oxygen", "Welding bay stock", "[  Checkout  ]");

                // The cart's site stays chosen through checkout on a device without a GPS fix.
                int orders = org.Org.Table("Order__c").Count;
                Do(program, new[] { "tap Checkout" }, "entry: \"Northwind Welding - Montreal\" (Site)", "[  Continue  ]");
                // PO-5521 is a PO the org already holds. With the site prefilled, the shipment
                // picker is at 11 and payment at 13.
                Do(program, new[] { "type 7 PO-5521", "pick 11 AL Truck", "pick 13 On account", "tap Continue" }, "Order Summary", "100245 - Northwind Welding - Montreal");
                Do(program, new[] { "tap Place Order" }, "Thank you for your Order");
                // The count taken before checkout lets Skip leave only the order this checkout
                // adds. The lock keeps the read from overlapping other code that locks the org
                // object.
                lock (org.Org)
                    Assert.Equal("a01000000000001AAA", org.Org.Table("Order__c").Skip(orders).Single()["Site__c"]);
            });
        }

        [Fact]
        public void OrderHistoryListsTheOrdersAndCloneFillsANewCartOrSaysThereAreNone()
        {
            Run((org, program) =>
            {
                SignInAsJane(program);
                // Each history row shows the order and its details, with a Clone button.
                Do(program, new[] { "tap Order History" }, "ORD-000101 : Doc#", "100245 - MTL-1200", "01 March 2025", "Jane Miller", "[ Clone ]");
                // ORD-000103, an ESR's order for the account's Laval shop, comes first; ORD-000101's Clone is the second.
                Do(program, new[] { "tap 15" }, "New Order", "OX 300 - Oxygen 300", "2  (tap)", "WIRE ER70S6 - MIG wire ER70S-6", "4  (tap)");

                program.Send("menu");
                program.Send("tap Log Out");
                program.WaitFor("PG_LogOut");
                // SignIn first waits for the guest menu's Login, which the logout builds once it is done.
                lock (org.Org)
                    org.Org.Table("Order__c").RemoveAll(o => o["Order_Taken_By__c"] == "005000000000012AAA");
                program.SignIn("priya.shah@alexgas.example", "Esr1");
                Do(program, new[] { "tap Order History" }, "No Order History records found");
            });
        }

        [Fact]
        public void TheDepotReplenishesToItsTargetsLessItsFullCylindersAndOrdersHardGoods()
        {
            Run((org, program) =>
            {
                // The clerk's program shows French, so SignIn waits for the French footer.
                program.SignIn("luc.gagnon@depot-laval.example", "Clerk1", "Connecté comme");
                Do(program, new[] { "tap Inventaire dépôt" }, "Non allouées", "[ Réapprovisionner gaz ]");
                // Target 6 less the one full cylinder; the gloves' target is 0.
                Do(program, new[] { "tap Réapprovisionner gaz" }, "OX 300 - Oxygen 300", "Depot oxygen", "5  (tap)", "Aucun item produit sélectionné");
                // Going back and returning finds the cart already started, so the program asks
                // whether to start a new order.
                Do(program, new[] { "back", "tap Réapprovisionner gaz" }, "Voulez-vous commencer une nouvelle commande?");
                // The new order is computed again and comes to the same 5.
                Do(program, new[] { "answer Nouvelle commande" }, "5  (tap)");
                // The depot's site, shipment method and payment method come prefilled.
                Do(program, new[] { "tap Passer la commande" }, "entry: \"Depot Laval\" (Site)", "AL Truck", "On account");
                // Continue shows the depot's number and name and asks for a print name.
                Do(program, new[] { "tap Continuer" }, "900010 - Depot Laval", "Entrez le nom");
                Do(program, new[] { "type 23 Luc Gagnon", "tap Valider la commande" }, "Merci pour votre commande");

                // This is the replenishment order: the depot's site with the print name entered.
                // Its one line carries the 5.
                var order = org.Org.Table("Order__c").Single(o => o["Site__c"] == "a01000000000003AAA" && org.Org.Get(o, "Print_Name__c") == "Luc Gagnon");
                Assert.Equal("5", org.Org.Table("Order_Line_Item__c").Single(l => l["Order__c"] == order["Id"])["Ordered_Quantity__c"]);

                // The hard-goods order: a line of hard goods for the clerk's own site, by AL Truck and on account.
                Do(program, new[] { "tap OK", "menu", "tap Inventaire dépôt" }, "[ Commander des produits ]");
                // The hard goods cart starts empty. Entry 15 and tap 16 add an item by its code.
                Do(program, new[] { "tap Commander des produits" }, "Aucun item produit sélectionné");
                Do(program, new[] { "tap 16" }, "entry: \"\" (Item)");
                Do(program, new[] { "type 15 062700000005", "tap 16" }, "WIRE ER70S6 - MIG wire ER70S-6");
                Do(program, new[] { "tap Passer la commande" }, "entry: \"Depot Laval\" (Site)", "On account");
                Do(program, new[] { "tap Continuer" }, "Entrez le nom");
                Do(program, new[] { "type 23 Luc Gagnon", "tap Valider la commande" }, "Merci pour votre commande");
                // The order is found by its Name. The asserts check the clerk's site, the shipment
                // and payment filled in, and one line for the item at quantity 1.
                var hardGoods = org.Org.Table("Order__c").Single(o => o["Name"] == "ORD-000105");
                Assert.Equal(("a01000000000003AAA", "AL Truck", "On account"), (hardGoods["Site__c"], hardGoods["Shipment_Method__c"], hardGoods["Payment_Method__c"]));
                var line = org.Org.Table("Order_Line_Item__c").Single(l => l["Order__c"] == hardGoods["Id"]);
                Assert.Equal(("a03000000000005AAA", "1"), (line["Item__c"], line["Ordered_Quantity__c"]));
            });
        }

        [Fact]
        public void MyListAddsSearchedItemsKeepsADescriptionAndRemovesAnItem()
        {
            Run((org, program) =>
            {
                SignInAsJane(program);
                // My List opens on the saved favourite, with its description and an Add Item
                // button.
                Do(program, new[] { "tap My List" }, "OX 300 - Oxygen 300", "entry: \"Weekly oxygen\" (Description)", "[Add Item]");
                Do(program, new[] { "tap Add Item" }, "Add Item", "entry: \"\" (Search)");
                // A search with nothing typed is refused.
                Do(program, new[] { "tap 6" }, "No search value entered");
                Do(program, new[] { "answer OK", "type 5 wire", "tap 6" }, "WIRE ER70S6 (H-10005)");
                // Adding with no result ticked is refused.
                Do(program, new[] { "tap Add selected item to My List" }, "No items selected.");
                // A broader term is refused as returning too many results.
                Do(program, new[] { "answer OK", "type 5 rod", "tap 6" }, "Too many results. Please try a more specific search parameter.");
                Do(program, new[] { "type 5 wire", "tap 6" }, "WIRE ER70S6 (H-10005)");
                // tap 9 ticks the result. Adding it returns to My List with the new item and an
                // empty description.
                Do(program, new[] { "tap 9", "tap Add selected item to My List" }, "My List", "WIRE ER70S6 - MIG wire ER70S-6", "entry: \"\" (Description)");
                // After a description is typed and two taps, the list shows the new item with 0
                // cylinders and keeps the text.
                Do(program, new[] { "type 18 Shop wire", "tap 17", "tap 8" }, "0 Cylinders", "entry: \"Shop wire\" (Description)");
                // The description typed is stored in the org's favourite row for this user.
                Assert.Equal("Shop wire", org.Org.Table("Favorite_Product__c").Single(f => f["User__c"] == "005000000000010AAA")["List_Description__c"]);

                // From the cart, the Site List tab shows the favourites of the user's site.
                Do(program, new[] { "menu", "tap Home" }, "[ New Order ]");
                // New Order from Home offers a From List button, and its page has the Site List
                // tab.
                Do(program, new[] { "tap New Order" }, "[+ From List ]");
                Do(program, new[] { "tap + From List" }, "[  Site List  ]");
                Do(program, new[] { "tap Site List" }, "Montreal oxygen", "Welding bay stock");
            });
        }
    }
}
