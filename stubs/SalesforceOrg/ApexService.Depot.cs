// Stand-in for the org's Apex methods of the depot jobs: counter sale and returns (with the offline prefetch), ESR pick-up, POD and the depot sales report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        static readonly string[] ScanItemFields = { "Name", "Item_both__c", "Certificate_of_Conformance__c", "Description__c", "Description_FR__c", "Harmony_Item__c", "Icon__c",
            "Item_Type__c", "MSDS__c", "Primary_UOM__c", "Servitrax__c", "Technical_Sheet__c", "UPC__c", "Cylinder_Picture__c", "Gas_Color__c", "Short_Description__c", "Short_Description_FR__c" };

        static string Amount(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        static decimal InvariantDecimal(string value)
        {
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number);
            return number;
        }

        static Dictionary<string, string> DepotRecord(ApexCall call, string table, string id) =>
            call.Org.Table(table).FirstOrDefault(r => id != null && call.Org.Get(r, "Id") == id);

        /// <summary>The site of the session user's contact (a depot clerk's depot).</summary>
        static string ContactSiteId(ApexCall call) => call.Org.Value(call.User, "Contact.Site__c");

        /// <summary>A barcode as the custom service sends it: wrapper fields with one underscore, Item_r and Site_r as records.</summary>
        static void WriteBarcode(StringBuilder sb, ApexCall call, Dictionary<string, string> barcode)
        {
            var org = call.Org;
            sb.Append("<result xsi:type=\"Barcode__c\">" + Soap.Field("Id", org.Get(barcode, "Id")) + Soap.Field("Name", org.Get(barcode, "Name")) + Soap.Field("Item__c", org.Get(barcode, "Item__c")));
            foreach (string field in new[] { "Variable_Volume__c", "Site__c", "Status__c", "Delivered_date__c", "Expiry_date__c", "Production_Certificate__c", "ServitraxSyncError__c" })
                if (org.Get(barcode, field) != null) sb.Append(Soap.Field(field.Replace("__c", "_c"), org.Get(barcode, field)));
            var item = DepotRecord(call, "Item__c", org.Get(barcode, "Item__c"));
            if (item != null) Soap.Record(sb, org, "Item_r", "Item__c", item, ScanItemFields, false);
            var site = DepotRecord(call, "Site__c", org.Get(barcode, "Site__c"));
            if (site != null) Soap.Record(sb, org, "Site_r", "Site__c", site, new[] { "Name", "Account__r.Oracle_Account_Number__c" }, false);
            sb.Append("</result>");
        }

        /// <summary>The barcodes named in barcodeString (a comma list), each with its item and site; unknown codes are left out.</summary>
        static string BarcodesByName(ApexCall call, string method)
        {
            var sb = new StringBuilder();
            foreach (string code in (call["barcodeString"] ?? "").Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var barcode = call.Org.Table("Barcode__c").FirstOrDefault(b => string.Equals(call.Org.Get(b, "Name"), code, StringComparison.OrdinalIgnoreCase));
                if (barcode != null) WriteBarcode(sb, call, barcode);
            }
            return Response(method, sb.ToString());
        }

        /// <summary>The depot's barcodes for scanning without network (the app keys them by Name).</summary>
        static string RetrieveBarcodesForOffline(ApexCall call) => BarcodesByName(call, "RetrieveBarcodesForOffline");

        /// <summary>The inventory tree (site, departments, items, barcodes) of esrSiteId, or of the user's own site when it is empty.</summary>
        static string RetrieveAuditInventory(ApexCall call)
        {
            var org = call.Org;
            string siteId = string.IsNullOrEmpty(call["esrSiteId"]) || call["esrSiteId"] == "null" ? ContactSiteId(call) : call["esrSiteId"];
            var site = DepotRecord(call, "Site__c", siteId);
            if (site == null) return Response("RetrieveAuditInventory", "");
            var barcodes = org.Table("Barcode__c").Where(b => org.Get(b, "Site__c") == siteId).ToList();
            var sb = new StringBuilder("<result>" + Soap.Field("Id", siteId) + Soap.Field("Name", org.Get(site, "Name")) + Soap.Field("Count", barcodes.Count.ToString()));
            foreach (var department in barcodes.GroupBy(b => org.Get(b, "Department__c") ?? siteId))
            {
                var dept = DepotRecord(call, "Department__c", department.Key);
                sb.Append("<Departments>" + Soap.Field("Id", department.Key) + Soap.Field("Name", org.Get(dept, "Name") ?? org.Get(site, "Name")) + Soap.Field("Count", department.Count().ToString()));
                foreach (var group in department.GroupBy(b => org.Get(b, "Item__c")))
                {
                    var item = DepotRecord(call, "Item__c", group.Key);
                    sb.Append("<Items>" + Soap.Field("Id", group.Key) + Soap.Field("Name", org.Get(item, "Name")) + Soap.Field("Count", group.Count().ToString())
                        + Soap.Field("HItem", org.Get(item, "Harmony_Item__c")) + Soap.Field("EndBalance", group.Count().ToString()));
                    foreach (var pair in new[] { "CylinderPicture=Cylinder_Picture__c", "CylinderColor=Gas_Color__c", "ShortDescription=Short_Description__c", "Description=Description__c", "DescriptionFR=Description_FR__c" })
                    {
                        string value = org.Get(item, pair.Split('=')[1]);
                        if (!string.IsNullOrEmpty(value)) sb.Append(Soap.Field(pair.Split('=')[0], value));
                    }
                    foreach (var barcode in group)
                        sb.Append("<Barcodes xsi:type=\"Barcode__c\">" + Soap.Field("Id", org.Get(barcode, "Id")) + Soap.Field("Name", org.Get(barcode, "Name"))
                            + Soap.Field("Delivered_date_c", org.Get(barcode, "Delivered_date__c")) + "</Barcodes>");
                    sb.Append("</Items>");
                }
                sb.Append("</Departments>");
            }
            return Response("RetrieveAuditInventory", sb.Append("</result>").ToString());
        }

        /// <summary>
        /// Payment and shipment methods in the user's language, the sites the user may order for (an end user: the account's
        /// sites; others: every site but their own, or the returnSiteId list), their active departments and the warehouses.
        /// </summary>
        static string RetrieveOrderDetailData(ApexCall call)
        {
            var org = call.Org;
            bool french = (org.Get(call.User, "LanguageLocaleKey") ?? "").StartsWith("fr");
            string payment = french ? "Sur compte,ACCOUNT|Comptant,CASH|Carte de crédit,CARD" : "On account,ACCOUNT|Cash,CASH|Credit card,CARD";
            string shipment = french ? "Livraison,DELIVERY|Enlèvement par client,PICKUP" : "Delivery,DELIVERY|Customer Pickup,PICKUP";
            IEnumerable<Dictionary<string, string>> sites = org.Table("Site__c");
            string returnSites = call["returnSiteId"], search = call["searchParameter"];
            if (!string.IsNullOrEmpty(returnSites) && returnSites != "null")
                sites = sites.Where(s => returnSites.Split(',').Contains(org.Get(s, "Id")));
            else if (org.Get(call.User, "Community_Role__c") == "End User")
                sites = sites.Where(s => org.Get(s, "Account__c") == org.Value(call.User, "Contact.AccountId"));
            else
                sites = sites.Where(s => org.Get(s, "Id") != ContactSiteId(call));
            if (!string.IsNullOrEmpty(search) && search != "null")
                sites = sites.Where(s => new[] { "Name", "City__c", "Address__c", "Location_ID__c" }.Any(f => (org.Get(s, f) ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0));
            var list = sites.ToList();
            var sb = new StringBuilder("<result xsi:type=\"OrderDetailData\">" + Soap.Field("Id", "ODD-" + org.Get(call.User, "Id")) + Soap.Field("PaymentMethod", payment) + Soap.Field("ShipmentMethod", shipment));
            string[] siteFields = { "Name", "Account__r.Oracle_Account_Number__c", "Address__c", "City__c", "Province__c", "Address_Country__c", "Postal_Code__c", "PO_Required__c",
                "Location_ID__c", "Calendar__c", "Next_Delivery__c", "RecordTypeId", "Payment_Terms__c" };
            foreach (var site in list)
                Soap.Record(sb, org, "SiteList", "Site__c", site, siteFields, false);
            // A search also sorts the matches into the user's own customers (accounts they own) and the others.
            foreach (var site in string.IsNullOrEmpty(search) || search == "null" ? new List<Dictionary<string, string>>() : list)
                Soap.Record(sb, org, org.Value(site, "Account__r.OwnerId") == org.Get(call.User, "Id") ? "SiteListMyCustomers" : "SiteListGlobalCustomers", "Site__c", site, siteFields, false);
            foreach (var department in org.Table("Department__c").Where(d => org.Get(d, "Active__c") == "true" && list.Any(s => org.Get(s, "Id") == org.Get(d, "Site__c"))))
                Soap.Record(sb, org, "DepartmentsWithSiteList", "Department__c", department, new[] { "Name", "GPS_Location__c", "Site__c" }, false);
            foreach (var warehouse in org.Table("Warehouse__c"))
                Soap.Record(sb, org, "WarehouseList", "Warehouse__c", warehouse, new[] { "Short_Name__c", "Long_Name__c", "Address__c", "City__c", "Province__c", "Zip_Code__c", "Latitude__c", "Longitude__c", "Pickup_Location__c" }, false);
            return Response("RetrieveOrderDetailData", sb.Append("</result>").ToString());
        }

        /// <summary>The PO records of a site (table PO__c, when the org has one).</summary>
        static string RetrievePORecords(ApexCall call)
        {
            var sb = new StringBuilder();
            foreach (var po in (call.Org.Table("PO__c") ?? new List<Dictionary<string, string>>()).Where(p => call.Org.Get(p, "Site__c") == call["site"]))
                Soap.Record(sb, call.Org, "result", "PO__c", po, new[] { "Name", "Account__c", "PO__c", "Site__c" }, false);
            return Response("RetrievePORecords", sb.ToString());
        }

        /// <summary>Creates the Order__c (named ORD-nnnnnn); orderStatus "true" is an order delivered at once.</summary>
        static string PlaceOrder(ApexCall call)
        {
            var org = call.Org;
            var orders = org.Table("Order__c");
            int next = orders.Select(o => int.TryParse((org.Get(o, "Name") ?? "").Replace("ORD-", ""), out int n) ? n : 0).DefaultIfEmpty(100).Max() + 1;
            DateTime date;
            string orderDate = DateTime.TryParseExact(call["orderOrderDate"], "dd,MM,yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date.ToString("yyyy-MM-dd") : DateTime.UtcNow.ToString("yyyy-MM-dd");
            string warehouse = call["orderWarehouse"];
            var known = org.Table("Warehouse__c").FirstOrDefault(w => !string.IsNullOrEmpty(warehouse) && (org.Get(w, "Short_Name__c") == warehouse || org.Get(w, "Long_Name__c") == warehouse));
            var order = org.Insert("Order__c", new Dictionary<string, string>
            {
                { "Name", "ORD-" + next.ToString("D6") }, { "Site__c", call["orderSite"] }, { "Status__c", call["orderStatus"] == "true" ? "Delivered" : "Submitted" },
                { "Approval__c", "Approved" }, { "Document_Number__c", call["orderDocumentNumber"] }, { "Payment_Method__c", call["orderPaymentMethod"] },
                { "Shipment_Method__c", call["orderShipmentMethod"] }, { "PO__c", call["orderPO"] }, { "Order_Date__c", orderDate }, { "Order_Taken_By__c", call["orderOrderTakenBy"] },
                { "Warehouse__c", known != null ? org.Get(known, "Id") : warehouse }, { "Comment__c", call["orderComment"] }, { "Signature__c", call["orderSignature"] },
                { "Print_Name__c", call["printName"] }, { "Next_Delivery__c", call["orderNextDelivery"] }, { "Contact_To_Notify__c", call["orderSelectedContactId"] }
            });
            return Response("PlaceOrder", "<result>" + Soap.Field("Id", order["Id"]) + Soap.Field("success", "true") + "</result>");
        }

        /// <summary>Books the pick-up of a delivered order (the warehouse, when given, is where it was picked up); no reply is read.</summary>
        static string CreateNewPickup(ApexCall call)
        {
            var order = DepotRecord(call, "Order__c", call["newOrderId"] ?? call["orderId"]);
            if (order == null) return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            order["Pickup_Created__c"] = "true";
            if (!string.IsNullOrEmpty(call["warehouse"])) order["Pickup_Warehouse__c"] = call["warehouse"];
            return "";
        }

        /// <summary>Emails the order to the contact (kept as the order's notified contact).</summary>
        static string SendNotification(ApexCall call)
        {
            var order = DepotRecord(call, "Order__c", call["orderId"]);
            if (order != null) order["Notification_Sent_To__c"] = call["contactId"];
            return Response("SendNotification", Soap.Field("result", order != null ? "true" : "false"));
        }

        /// <summary>
        /// The order's lines priced from the price list (Item_Price__c), with the order's subtotal, tax (Organization.Tax_Rate__c)
        /// and total written back. Quantity__c is what left the depot less what came back.
        /// </summary>
        static string GetOrderLineItemRecordsInfo(ApexCall call)
        {
            var org = call.Org;
            var order = DepotRecord(call, "Order__c", call["orderId"]);
            if (order == null) return Response("GetOrderLineItemRecordsInfo", "");
            var lines = org.Table("Order_Line_Item__c").Where(l => org.Get(l, "Order__c") == call["orderId"]).ToList();
            decimal subtotal = 0;
            foreach (var line in lines)
            {
                var price = org.Table("Item_Price__c").FirstOrDefault(p => org.Get(p, "Item__c") == org.Get(line, "Item__c"));
                decimal quantity = InvariantDecimal(org.Get(line, "Shipped_Quantity__c") ?? org.Get(line, "Ordered_Quantity__c")) - InvariantDecimal(org.Get(line, "Returned_Quantity__c"));
                decimal unit = line.ContainsKey("Unit_Price__c") ? InvariantDecimal(org.Get(line, "Unit_Price__c")) : InvariantDecimal(org.Get(price, "Unit_Price__c"));
                line["Quantity__c"] = quantity.ToString(CultureInfo.InvariantCulture);
                line["Unit_Price__c"] = Amount(unit);
                line["Extended_Price__c"] = Amount(Math.Max(quantity, 0) * unit);
                if (!line.ContainsKey("Name")) line["Name"] = "OLI-" + line["Id"].Substring(line["Id"].Length - 9, 6);
                subtotal += InvariantDecimal(line["Extended_Price__c"]);
            }
            order["Subtotal__c"] = Amount(subtotal);
            order["Total__c"] = order["Total_Oracle__c"] = Amount(subtotal * (1 + InvariantDecimal(org.Get(org.Organization, "Tax_Rate__c")) / 100));
            var sb = new StringBuilder();
            foreach (var line in lines)
                Soap.Record(sb, org, "result", "Order_Line_Item__c", line, new[] { "Name", "Quantity__c", "Variable_volume__c", "Extended_Price__c", "Unit_Price__c",
                    "Order__r.Name", "Order__r.Total__c", "Order__r.Subtotal__c", "Order__r.Document_Number__c", "Order__r.Payment_Method__c", "Order__r.Site__c",
                    "Order__r.Total_Oracle__c", "Order__r.Oracle_Error_Message__c", "Order__r.Site__r.Name", "Order__r.Site__r.Account__r.Oracle_Account_Number__c", "Item__r.Item_both__c" }, false);
            return Response("GetOrderLineItemRecordsInfo", sb.ToString());
        }

        /// <summary>An order as RetrieveOrderHistory and RetrieveAvailableOrders send it, with its lines.</summary>
        static void WriteOrder(StringBuilder sb, ApexCall call, Dictionary<string, string> order)
        {
            var org = call.Org;
            var site = DepotRecord(call, "Site__c", org.Get(order, "Site__c"));
            sb.Append("<result xsi:type=\"Order\">" + Soap.Field("Id", org.Get(order, "Id")) + Soap.Field("Name", org.Get(order, "Name")));
            foreach (var pair in new[] { "Approval=Approval__c", "Comment=Comment__c", "DocumentNumber=Document_Number__c", "OrderCreatedDate=Order_Date__c", "OrderTakenBy=Order_Taken_By__c",
                "PaymentMethod=Payment_Method__c", "PO=PO__c", "ShipmentMethod=Shipment_Method__c", "Site=Site__c", "Status=Status__c", "Total=Total__c", "Warehouse=Warehouse__c" })
                sb.Append(Soap.Field(pair.Split('=')[0], org.Get(order, pair.Split('=')[1])));
            sb.Append(Soap.Field("OrderTakenByName", org.Value(order, "Order_Taken_By__r.Name")) + Soap.Field("SiteName", org.Get(site, "Name"))
                + Soap.Field("SiteNumber", org.Get(site, "Location_ID__c")) + Soap.Field("AccountNumber", org.Value(site, "Account__r.Oracle_Account_Number__c")));
            foreach (var line in org.Table("Order_Line_Item__c").Where(l => org.Get(l, "Order__c") == org.Get(order, "Id")))
                Soap.Record(sb, org, "LineItems", "Order_Line_Item__c", line, new[] { "Name", "Ordered_Quantity__c", "Shipped_Quantity__c", "Returned_Quantity__c",
                    "Item__r.Name", "Item__r.Item_both__c", "Item__r.Harmony_Item__c", "Item__r.Cylinder_Picture__c", "Item__r.Gas_Color__c", "Item__r.Item_Type__c",
                    "Item__r.Description__c", "Item__r.Description_FR__c", "Item__r.Primary_UOM__c", "Item__r.Short_Description__c" }, false);
            sb.Append("</result>");
        }

        /// <summary>The orders the user took, and for an end user those of the account's sites; newest first.</summary>
        static string RetrieveOrderHistory(ApexCall call)
        {
            var org = call.Org;
            string userId = org.Get(call.User, "Id"), accountId = org.Value(call.User, "Contact.AccountId");
            var sb = new StringBuilder();
            foreach (var order in org.Table("Order__c").Where(o => org.Get(o, "Order_Taken_By__c") == userId
                    || (org.Get(call.User, "Community_Role__c") == "End User" && org.Value(o, "Site__r.Account__c") == accountId)).OrderByDescending(o => org.Get(o, "Order_Date__c")))
                WriteOrder(sb, call, order);
            return Response("RetrieveOrderHistory", sb.ToString());
        }

        /// <summary>Any order whose number, PO, site name or site number holds the search text.</summary>
        static string RetrieveAvailableOrders(ApexCall call)
        {
            var org = call.Org;
            string search = call["searchParameter"] ?? "";
            var sb = new StringBuilder();
            foreach (var order in org.Table("Order__c").Where(o => new[] { org.Get(o, "Name"), org.Get(o, "PO__c"), org.Value(o, "Site__r.Name"), org.Value(o, "Site__r.Location_ID__c") }
                    .Any(v => v != null && v.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)))
                WriteOrder(sb, call, order);
            return Response("RetrieveAvailableOrders", sb.ToString());
        }

        /// <summary>Attaches the photo to the order named orderName; answers the attachment's Id, or "error".</summary>
        static string AttachPODtoOrder(ApexCall call)
        {
            var order = call.Org.Table("Order__c").FirstOrDefault(o => call.Org.Get(o, "Name") == call["orderName"]);
            if (order == null || string.IsNullOrEmpty(call["imgBase64"])) return Response("AttachPODtoOrder", Soap.Field("result", "error"));
            var attachment = call.Org.Insert("Attachment", new Dictionary<string, string>
                { { "Name", "POD_" + call["orderName"] + ".jpg" }, { "ParentId", order["Id"] }, { "ContentType", "image/jpeg" }, { "Body", call["imgBase64"] } });
            return Response("AttachPODtoOrder", Soap.Field("result", attachment["Id"]));
        }

        /// <summary>Turns the order's POD photo into a PDF attachment of the order.</summary>
        static string SavePODAsPDF(ApexCall call)
        {
            var order = call.Org.Table("Order__c").FirstOrDefault(o => call.Org.Get(o, "Name") == call["orderName"]);
            var photo = DepotRecord(call, "Attachment", call["attachmentId"]);
            if (order == null || photo == null || call.Org.Get(photo, "ParentId") != order["Id"]) return Response("SavePODAsPDF", Soap.Field("result", "false"));
            call.Org.Insert("Attachment", new Dictionary<string, string>
                { { "Name", "POD_" + call["orderName"] + ".pdf" }, { "ParentId", order["Id"] }, { "ContentType", "application/pdf" }, { "Body", photo["Body"] } });
            order["POD_Attached__c"] = "true";
            return Response("SavePODAsPDF", Soap.Field("result", "true"));
        }

        /// <summary>Emails the user the orders taken at their depot between fromDate and toDate (yyyy-MM-dd), kept as a Transaction_Report__c.</summary>
        static string SendTransactionReport(ApexCall call)
        {
            var org = call.Org;
            DateTime from, to;
            if (!DateTime.TryParseExact(call["fromDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out from)
                || !DateTime.TryParseExact(call["toDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out to))
                return Response("SendTransactionReport", Soap.Field("result", "false"));
            var orders = org.Table("Order__c").Where(o => org.Get(o, "Order_Taken_By__c") == org.Get(call.User, "Id")
                && string.CompareOrdinal(org.Get(o, "Order_Date__c") ?? "", call["fromDate"]) >= 0 && string.CompareOrdinal(org.Get(o, "Order_Date__c") ?? "", call["toDate"]) <= 0).ToList();
            org.Insert("Transaction_Report__c", new Dictionary<string, string>
            {
                { "User__c", org.Get(call.User, "Id") }, { "Email__c", org.Get(call.User, "Email") }, { "From_Date__c", call["fromDate"] }, { "To_Date__c", call["toDate"] },
                { "Orders__c", string.Join(",", orders.Select(o => org.Get(o, "Name"))) }, { "Total__c", Amount(orders.Sum(o => InvariantDecimal(org.Get(o, "Total__c")))) }
            });
            return Response("SendTransactionReport", Soap.Field("result", "true"));
        }
    }
}
