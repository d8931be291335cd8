// Stand-in for the org's Apex order methods (cart, order details, POs, placing, history, favourites, inventory counts), computed from the org's data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        static readonly string[] ItemFields = { "Name", "Item_both__c", "Certificate_of_Conformance__c", "Description__c", "Description_FR__c", "Harmony_Item__c", "Icon__c",
            "Item_Type__c", "MSDS__c", "Primary_UOM__c", "Servitrax__c", "Technical_Sheet__c", "UPC__c", "Cylinder_Picture__c", "Gas_Color__c", "Short_Description__c", "Short_Description_FR__c" };

        static readonly string[] SiteFields = { "Name", "Account__r.Oracle_Account_Number__c", "Address__c", "City__c", "Province__c", "Address_Country__c", "Postal_Code__c",
            "PO_Required__c", "Location_ID__c", "Calendar__c", "Next_Delivery__c", "RecordTypeId", "Payment_Terms__c" };

        /// <summary>Within this distance of the device (km), an ESR's customers are in range.</summary>
        const double RadiusKm = 10;

        static string Text(Dictionary<string, string> record, string field)
        {
            return record != null && record.TryGetValue(field, out var value) ? value : null;
        }

        static bool Given(string value)
        {
            return !string.IsNullOrEmpty(value) && value != "null";
        }

        /// <summary>The sites of the session user's account (their contact's), for End users and depot clerks.</summary>
        static List<Dictionary<string, string>> AccountSites(ApexCall call)
        {
            string type;
            var contact = call.Org.Find(Text(call.User, "ContactId"), out type);
            return call.Org.Table("Site__c").Where(s => contact != null && Text(s, "Account__c") == Text(contact, "AccountId")).ToList();
        }

        static void SiteRecord(StringBuilder sb, ApexCall call, string element, Dictionary<string, string> site)
        {
            var inner = new StringBuilder();
            Soap.Record(inner, call.Org, element, "Site__c", site, SiteFields, false);
            string lat = Text(site, "Location_Long_Lat__Latitude__s"), lon = Text(site, "Location_Long_Lat__Longitude__s");
            if (lat != null && lon != null)
                inner.Insert(inner.Length - element.Length - 3, "<Location_Long_Lat__c xsi:type=\"Location\">" + Soap.Field("latitude", lat) + Soap.Field("longitude", lon) + "</Location_Long_Lat__c>");
            sb.Append(inner);
        }

        static double Km(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180, dLat = (lat2 - lat1) * r, dLon = (lon2 - lon1) * r;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        static bool Matches(Dictionary<string, string> site, string search)
        {
            return new[] { "Name", "Location_ID__c", "City__c", "Address__c" }.Any(f => (Text(site, f) ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// The order setup in one wrapper record: payment and shipment methods ("label,key|..."), the user's sites (End user and
        /// depot: their account's; ESR: the sites they own, those within RadiusKm of the device, and for a search their own and
        /// the other matching sites), the departments of those sites and the warehouses.
        /// </summary>
        static string RetrieveOrderDetailData(ApexCall call)
        {
            var org = call.Org;
            var sites = org.Table("Site__c");
            string userId = Text(call.User, "Id"), search = call["searchParameter"];
            bool esr = call["userType"] == "ALC_ESR_User";
            var siteList = esr ? sites.Where(s => Text(s, "OwnerId") == userId).ToList() : AccountSites(call);
            if (Given(call["returnSiteId"]))
                siteList.AddRange(sites.Where(s => call["returnSiteId"].Split(',').Contains(Text(s, "Id")) && !siteList.Contains(s)));
            var sb = new StringBuilder("<result>" + Soap.Field("Id", "ODD-" + userId));
            sb.Append(Soap.Field("PaymentMethod", "On account,On account|Credit card,Credit card|Cash on delivery,COD"));
            sb.Append(Soap.Field("ShipmentMethod", "AL Truck,AL Truck|Customer Pickup,Customer Pickup" + (esr ? "|AL-Express,AL-Express" : "")));
            foreach (var site in siteList) SiteRecord(sb, call, "SiteList", site);
            double lat, lon;
            if (esr && double.TryParse(call["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                && double.TryParse(call["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
            {
                foreach (var site in sites.Where(s => Text(s, "Location_Long_Lat__Latitude__s") != null
                    && Km(lat, lon, double.Parse(Text(s, "Location_Long_Lat__Latitude__s"), CultureInfo.InvariantCulture), double.Parse(Text(s, "Location_Long_Lat__Longitude__s"), CultureInfo.InvariantCulture)) <= RadiusKm))
                    SiteRecord(sb, call, "SiteListRadiusCustomers", site);
            }
            if (Given(search))
            {
                foreach (var site in sites.Where(s => Matches(s, search)))
                    SiteRecord(sb, call, Text(site, "OwnerId") == userId ? "SiteListMyCustomers" : "SiteListGlobalCustomers", site);
            }
            var siteIds = new HashSet<string>(siteList.Select(s => Text(s, "Id")));
            foreach (var department in org.Table("Department__c").Where(d => siteIds.Contains(Text(d, "Site__c")) && Text(d, "Active__c") == "true"))
                Soap.Record(sb, org, "DepartmentsWithSiteList", "Department__c", department, new[] { "Name", "GPS_Location__c", "Site__c" }, false);
            foreach (var warehouse in org.Table("Warehouse__c"))
                Soap.Record(sb, org, "WarehouseList", "Warehouse__c", warehouse,
                    new[] { "Short_Name__c", "Long_Name__c", "Address__c", "City__c", "Province__c", "Zip_Code__c", "Latitude__c", "Longitude__c", "Pickup_Location__c" }, false);
            return Response("RetrieveOrderDetailData", sb.Append("</result>").ToString());
        }

        /// <summary>The favourites of a site (all the user's sites for "null"), of one department when selectedDepartment is given.</summary>
        static string RetrieveFavoritesSiteList(ApexCall call)
        {
            string siteId = call["siteId"], department = call["selectedDepartment"];
            var siteIds = Given(siteId) ? new HashSet<string> { siteId } : new HashSet<string>(AccountSites(call).Select(s => Text(s, "Id")));
            var sb = new StringBuilder();
            foreach (var favourite in call.Org.Table("Favorite_Product__c").Where(f => siteIds.Contains(Text(f, "Site__c")) && (!Given(department) || Text(f, "Department__c") == department)))
                Soap.Record(sb, call.Org, "result", "Favorite_Product__c", favourite,
                    new[] { "Name", "Department__c", "Item__c" }.Concat(ItemFields.Select(f => "Item__r." + f)).Concat(new[] { "Site__c", "Target_Quantity__c", "User__c", "List_Description__c" }), false);
            return Response("RetrieveFavoritesSiteList", sb.ToString());
        }

        /// <summary>
        /// Each code of barcodeString: a cylinder by its barcode Name (with its item and site), else an item by its Name, UPC or
        /// Harmony number (a hard good, no cylinder). Unknown codes are left out.
        /// </summary>
        static string ScanBarcode(ApexCall call)
        {
            var org = call.Org;
            var sb = new StringBuilder();
            foreach (string code in (call["barcodeString"] ?? "").Split(',').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                string type;
                var barcode = org.Table("Barcode__c").FirstOrDefault(b => string.Equals(Text(b, "Name"), code, StringComparison.OrdinalIgnoreCase));
                var item = barcode != null ? org.Find(Text(barcode, "Item__c"), out type)
                    : org.Table("Item__c").FirstOrDefault(i => new[] { "Name", "UPC__c", "Harmony_Item__c" }.Any(f => string.Equals(Text(i, f), code, StringComparison.OrdinalIgnoreCase)));
                if (item == null) continue;
                sb.Append("<result xsi:type=\"Barcode__c\">" + Soap.Field("Id", Text(barcode ?? item, "Id")) + Soap.Field("Name", barcode != null ? Text(barcode, "Name") : code)
                    + Soap.Field("Item__c", Text(item, "Id")));
                if (barcode != null)
                {
                    foreach (var field in new[] { "Site", "Variable_Volume", "Status", "Delivered_date", "Expiry_date", "Production_Certificate", "ServitraxSyncError" })
                        if (Text(barcode, field + "__c") != null) sb.Append(Soap.Field(field + "_c", Text(barcode, field + "__c")));
                    var site = org.Find(Text(barcode, "Site__c"), out type);
                    if (site != null) Soap.Record(sb, org, "Site_r", "Site__c", site, new[] { "Name", "Account__r.Oracle_Account_Number__c" }, false);
                }
                Soap.Record(sb, org, "Item_r", "Item__c", item, ItemFields.Concat(new[] { "Link_Picture__c", "PDF_MSDS__c", "PDF_MSDS_FR__c", "PDF_TS__c", "PDF_TS_FR__c", "PDF_CERT__c", "PDF_CERT_FR__c", "Private_TS__c" }), false);
                sb.Append("</result>");
            }
            return Response("ScanBarcode", sb.ToString());
        }

        /// <summary>The PO numbers kept for a site.</summary>
        static string RetrievePORecords(ApexCall call)
        {
            var sb = new StringBuilder();
            foreach (var po in call.Org.Table("PO__c").Where(p => Text(p, "Site__c") == call["site"]))
                Soap.Record(sb, call.Org, "result", "PO__c", po, new[] { "Name", "Account__c", "PO__c", "Site__c" }, false);
            return Response("RetrievePORecords", sb.ToString());
        }

        /// <summary>Keeps a recurring PO number for the site (and its account), to be suggested on the next orders.</summary>
        static string CreatePORecord(ApexCall call)
        {
            string type;
            var site = call.Org.Find(call["siteId"], out type);
            if (site == null || !Given(call["po_name"])) return ApexFault("System.DmlException: Insert failed. REQUIRED_FIELD_MISSING: [Site__c, PO__c]");
            var table = call.Org.Table("PO__c");
            var po = call.Org.Insert("PO__c", new Dictionary<string, string> { { "Name", "PO-" + (table.Count + 1).ToString("D6") }, { "PO__c", call["po_name"] },
                { "Site__c", Text(site, "Id") }, { "Account__c", Text(site, "Account__c") }, { "Department__c", Given(call["departmentId"]) ? call["departmentId"] : null } });
            var sb = new StringBuilder();
            Soap.Record(sb, call.Org, "result", "PO__c", po, new[] { "Name", "Account__c", "PO__c", "Site__c" }, false);
            return Response("CreatePORecord", sb.ToString());
        }

        /// <summary>A new order (its lines follow through ALCCreate) for orderSite, taken by orderOrderTakenBy.</summary>
        static string PlaceOrder(ApexCall call)
        {
            string type;
            var site = call.Org.Find(call["orderSite"], out type);
            if (type != "Site__c") return ApexFault("System.DmlException: Insert failed. FIELD_INTEGRITY_EXCEPTION: Site__c: id value of incorrect type: " + call["orderSite"]);
            DateTime date;
            if (!DateTime.TryParseExact(call["orderOrderDate"], "dd,MM,yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) date = DateTime.UtcNow.Date;
            var orders = call.Org.Table("Order__c");
            var fields = new Dictionary<string, string>
            {
                { "Name", "ORD-" + (101 + orders.Count).ToString("D6") }, { "Site__c", Text(site, "Id") }, { "Status__c", call["orderStatus"] == "true" ? "Delivered" : "Submitted" },
                { "Approval__c", "Pending" }, { "Document_Number__c", call["orderDocumentNumber"] }, { "Payment_Method__c", call["orderPaymentMethod"] },
                { "Shipment_Method__c", call["orderShipmentMethod"] }, { "PO__c", call["orderPO"] }, { "Order_Date__c", date.ToString("yyyy-MM-dd") },
                { "CreatedDate", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) }, { "Order_Taken_By__c", call["orderOrderTakenBy"] },
                { "Warehouse__c", call["orderWarehouse"] }, { "Comment__c", call["orderComment"] }, { "Next_Delivery__c", call["orderNextDelivery"] },
                { "Selected_Contact__c", call["orderSelectedContactId"] }, { "Signature__c", call["orderSignature"] }, { "Print_Name__c", call["printName"] },
            };
            foreach (var key in fields.Keys.ToList()) if (!Given(fields[key])) fields[key] = null;
            var order = call.Org.Insert("Order__c", fields);
            return Response("PlaceOrder", "<result>" + Soap.Field("Id", order["Id"]) + Soap.Field("success", "true") + "</result>");
        }

        /// <summary>Notifies the order's contacts (recorded on the order); true when the order exists.</summary>
        static string SendNotification(ApexCall call)
        {
            string type;
            var order = call.Org.Find(call["orderId"], out type);
            if (type == "Order__c") order["Notification_Sent__c"] = "true";
            return Response("SendNotification", Soap.Field("result", type == "Order__c" ? "true" : "false"));
        }

        /// <summary>The contacts shown on mobile of the selected site's account.</summary>
        static string RetrieveNotifies(ApexCall call)
        {
            string type;
            var site = call.Org.Find(Given(call["selectedSiteId"]) ? call["selectedSiteId"] : call["returnSiteId"], out type);
            var sb = new StringBuilder();
            foreach (var contact in call.Org.Table("Contact").Where(c => site != null && Text(c, "AccountId") == Text(site, "Account__c") && Text(c, "Show_on_Mobile__c") == "true"))
                Soap.Record(sb, call.Org, "result", "Contact", contact, new[] { "Name", "Email" }, false);
            return Response("RetrieveNotifies", sb.ToString());
        }

        /// <summary>The orders the user took or placed for their account's sites (ESR: their customers'), newest first, with lines.</summary>
        static string RetrieveOrderHistory(ApexCall call)
        {
            var org = call.Org;
            string userId = Text(call.User, "Id"), type;
            var siteIds = new HashSet<string>((call["userType"] == "ALC_ESR_User" ? org.Table("Site__c").Where(s => Text(s, "OwnerId") == userId) : AccountSites(call)).Select(s => Text(s, "Id")));
            var sb = new StringBuilder();
            foreach (var order in org.Table("Order__c").Where(o => Text(o, "Order_Taken_By__c") == userId || siteIds.Contains(Text(o, "Site__c")))
                .OrderByDescending(o => Text(o, "CreatedDate") ?? Text(o, "Order_Date__c")))
            {
                var site = org.Find(Text(order, "Site__c"), out type);
                var account = org.Find(Text(site, "Account__c"), out type);
                var takenBy = org.Find(Text(order, "Order_Taken_By__c"), out type);
                sb.Append("<result xsi:type=\"Order\">" + Soap.Field("Id", order["Id"]) + Soap.Field("Name", Text(order, "Name")) + Soap.Field("Approval", Text(order, "Approval__c"))
                    + Soap.Field("Comment", Text(order, "Comment__c")) + Soap.Field("DocumentNumber", Text(order, "Document_Number__c"))
                    + Soap.Field("OrderCreatedDate", Text(order, "CreatedDate") ?? Text(order, "Order_Date__c") + "T12:00:00.000Z")
                    + Soap.Field("OrderTakenBy", Text(order, "Order_Taken_By__c")) + Soap.Field("OrderTakenByName", Text(takenBy, "Name"))
                    + Soap.Field("PaymentMethod", Text(order, "Payment_Method__c")) + Soap.Field("PO", Text(order, "PO__c")) + Soap.Field("ShipmentMethod", Text(order, "Shipment_Method__c"))
                    + Soap.Field("Site", Text(order, "Site__c")) + Soap.Field("SiteName", Text(site, "Name")) + Soap.Field("SiteNumber", Text(site, "Location_ID__c"))
                    + Soap.Field("AccountNumber", Text(account, "Oracle_Account_Number__c")) + Soap.Field("Status", Text(order, "Status__c"))
                    + Soap.Field("Total", Text(order, "Total__c")) + Soap.Field("Warehouse", Text(order, "Warehouse__c")));
                foreach (var line in org.Table("Order_Line_Item__c").Where(l => Text(l, "Order__c") == order["Id"]))
                    Soap.Record(sb, org, "LineItems", "Order_Line_Item__c", line, new[] { "Name", "Ordered_Quantity__c", "Shipped_Quantity__c", "Returned_Quantity__c" }
                        .Concat(new[] { "Name", "Item_both__c", "Harmony_Item__c", "Cylinder_Picture__c", "Gas_Color__c", "Item_Type__c", "Description__c", "Description_FR__c", "Primary_UOM__c", "Short_Description__c" }.Select(f => "Item__r." + f)), false);
                sb.Append("</result>");
            }
            return Response("RetrieveOrderHistory", sb.ToString());
        }

        /// <summary>Keeps the list description of a favourite; the app reads no reply.</summary>
        static string UpdateFavoriteProduct(ApexCall call)
        {
            string type;
            var favourite = call.Org.Find(call["fpId"], out type);
            if (type == "Favorite_Product__c") favourite["List_Description__c"] = call["fpListDescription"];
            return "";
        }

        /// <summary>
        /// The cylinders of a site (inSite; "null": the user's sites) as the tree site → department → item → barcodes, with
        /// full and empty counts. Cylinders without a department count under "NA_" + site id.
        /// </summary>
        static string RetrieveInventory(ApexCall call)
        {
            var org = call.Org;
            string type;
            var sites = Given(call["inSite"]) ? org.Table("Site__c").Where(s => Text(s, "Id") == call["inSite"]).ToList() : AccountSites(call);
            var sb = new StringBuilder();
            foreach (var site in sites)
            {
                var barcodes = org.Table("Barcode__c").Where(b => Text(b, "Site__c") == site["Id"]).ToList();
                sb.Append("<result>" + Soap.Field("Id", site["Id"]) + Soap.Field("Name", Text(site, "Name")) + Counts(barcodes));
                foreach (var department in barcodes.GroupBy(b => Text(b, "Department__c") ?? "NA_" + site["Id"]))
                {
                    sb.Append("<Departments>" + Soap.Field("Id", department.Key) + Soap.Field("Name", Text(org.Find(department.Key, out type), "Name") ?? "NA") + Counts(department.ToList()));
                    foreach (var group in department.GroupBy(b => Text(b, "Item__c")))
                    {
                        var item = org.Find(group.Key, out type);
                        sb.Append("<Items>" + Soap.Field("Id", group.Key) + Soap.Field("Name", Text(item, "Name")) + Counts(group.ToList()) + Soap.Field("HItem", Text(item, "Harmony_Item__c"))
                            + Soap.Field("ItemBoth", Text(item, "Item_both__c")) + Soap.Field("CylinderPicture", Text(item, "Cylinder_Picture__c") ?? "")
                            + Soap.Field("CylinderColor", Text(item, "Gas_Color__c") ?? "") + Soap.Field("ShortDescription", Text(item, "Short_Description__c"))
                            + Soap.Field("Description", Text(item, "Description__c")) + Soap.Field("DescriptionFR", Text(item, "Description_FR__c")) + Soap.Field("EndBalance", "0"));
                        foreach (var barcode in group)
                            sb.Append("<Barcodes xsi:type=\"Barcode__c\">" + Soap.Field("Id", barcode["Id"]) + Soap.Field("Name", Text(barcode, "Name"))
                                + Soap.Field("Delivered_date_c", Text(barcode, "Delivered_date__c") ?? "") + Soap.Field("Full_c", Text(barcode, "Full__c") ?? "false")
                                + "<Item_r xsi:type=\"Item__c\">" + Soap.Field("Id", group.Key) + Soap.Field("Item_both__c", Text(item, "Item_both__c")) + "</Item_r></Barcodes>");
                        sb.Append("</Items>");
                    }
                    sb.Append("</Departments>");
                }
                sb.Append("</result>");
            }
            return Response("RetrieveInventory", sb.ToString());
        }

        static string Counts(List<Dictionary<string, string>> barcodes)
        {
            int full = barcodes.Count(b => Text(b, "Full__c") == "true");
            return Soap.Field("Count", barcodes.Count.ToString()) + Soap.Field("FullCount", full.ToString()) + Soap.Field("EmptyCount", (barcodes.Count - full).ToString());
        }
    }
}
