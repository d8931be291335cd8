// Stand-in for the org's Apex order methods (cart, order details, POs, placing, notification, history, favourites), computed from the org's data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        static readonly string[] SiteFields = { "Name", "Account__r.Oracle_Account_Number__c", "Address__c", "City__c", "Province__c", "Address_Country__c", "Postal_Code__c",
            "PO_Required__c", "Location_ID__c", "Calendar__c", "Next_Delivery__c", "RecordTypeId", "Payment_Terms__c" };

        /// <summary>Within this distance of the device (km), an ESR's customers are in range.</summary>
        const double RadiusKm = 10;

        /// <summary>The sites of the session user's account (their contact's), for End users and depot clerks.</summary>
        static List<Dictionary<string, string>> AccountSites(ApexCall call)
        {
            var contact = UserContact(call);
            return call.Org.Table("Site__c").Where(s => contact != null && call.Org.Get(s, "Account__c") == call.Org.Get(contact, "AccountId")).ToList();
        }

        static void SiteRecord(StringBuilder sb, ApexCall call, string element, Dictionary<string, string> site)
        {
            var inner = new StringBuilder();
            Soap.Record(inner, call.Org, element, "Site__c", site, SiteFields, false);
            string lat = call.Org.Get(site, "Location_Long_Lat__Latitude__s"), lon = call.Org.Get(site, "Location_Long_Lat__Longitude__s");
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

        /// <summary>
        /// The order setup in one wrapper record: payment and shipment methods (the org's picklists in the user's language; "On account"
        /// keeps its label in French, as the app selects it by label for a depot's replenishment), the user's
        /// sites (End user: their account's; depot clerk: every site, their own depot to replenish and the others to sell to; ESR:
        /// the sites they own, those within RadiusKm of the device, and for a search their own and the other matching sites; a
        /// returnSiteId list: those sites only; with inventoryESR and refreshServitrax, the "Sites synced for inventory only"
        /// switch, only the sites holding cylinders), the departments of the site list and the warehouses.
        /// </summary>
        static string RetrieveOrderDetailData(ApexCall call)
        {
            var org = call.Org;
            IEnumerable<Dictionary<string, string>> sites = org.Table("Site__c");
            if (call["inventoryESR"] == "True" && call["refreshServitrax"] == "true")
                sites = sites.Where(s => org.Table("Barcode__c").Any(b => org.Get(b, "Site__c") == org.Get(s, "Id"))).ToList();
            string userId = org.Get(call.User, "Id"), search = Given(call["searchParameter"]), returned = Given(call["returnSiteId"]);
            bool esr = call["userType"] == "ALC_ESR_User";
            string lang = (org.Get(call.User, "LanguageLocaleKey") ?? "en").Substring(0, 2);
            var siteList = (returned != null ? sites.Where(s => returned.Split(',').Contains(org.Get(s, "Id"))) : esr ? sites.Where(s => org.Get(s, "OwnerId") == userId)
                : call["userType"] == "DepotClerk_User" ? sites : sites.Intersect(AccountSites(call))).ToList();
            var sb = new StringBuilder("<result>" + Soap.Field("Id", "ODD-" + userId));
            sb.Append(Soap.Field("PaymentMethod", org.Picklist("Order__c.Payment_Method__c", lang, call["userType"])));
            sb.Append(Soap.Field("ShipmentMethod", org.Picklist("Order__c.Shipment_Method__c", lang, call["userType"])));
            foreach (var site in siteList) SiteRecord(sb, call, "SiteList", site);
            double lat, lon;
            if (esr && double.TryParse(call["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                && double.TryParse(call["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
            {
                foreach (var site in sites.Where(s => org.Get(s, "Location_Long_Lat__Latitude__s") != null
                    && Km(lat, lon, double.Parse(org.Get(s, "Location_Long_Lat__Latitude__s"), CultureInfo.InvariantCulture), double.Parse(org.Get(s, "Location_Long_Lat__Longitude__s"), CultureInfo.InvariantCulture)) <= RadiusKm))
                    SiteRecord(sb, call, "SiteListRadiusCustomers", site);
            }
            foreach (var site in search == null ? Enumerable.Empty<Dictionary<string, string>>()
                : sites.Where(s => new[] { "Name", "Location_ID__c", "City__c", "Address__c" }.Any(f => (org.Get(s, f) ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)))
                SiteRecord(sb, call, org.Get(site, "OwnerId") == userId ? "SiteListMyCustomers" : "SiteListGlobalCustomers", site);
            foreach (var department in org.Table("Department__c").Where(d => siteList.Any(s => org.Get(s, "Id") == org.Get(d, "Site__c")) && org.Get(d, "Active__c") == "true"))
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
            var siteIds = Given(siteId) != null ? new HashSet<string> { siteId } : new HashSet<string>(AccountSites(call).Select(s => call.Org.Get(s, "Id")));
            var sb = new StringBuilder();
            foreach (var favourite in call.Org.Table("Favorite_Product__c").Where(f => siteIds.Contains(call.Org.Get(f, "Site__c")) && (Given(department) == null || call.Org.Get(f, "Department__c") == department)))
                Soap.Record(sb, call.Org, "result", "Favorite_Product__c", favourite,
                    new[] { "Name", "Department__c", "Item__c" }.Concat(ItemFields.Select(f => "Item__r." + f)).Concat(new[] { "Site__c", "Target_Quantity__c", "User__c", "List_Description__c" }), false);
            return Response("RetrieveFavoritesSiteList", sb.ToString());
        }

        /// <summary>The PO numbers kept for a site.</summary>
        static string RetrievePORecords(ApexCall call)
        {
            var sb = new StringBuilder();
            foreach (var po in call.Org.Table("PO__c").Where(p => call.Org.Get(p, "Site__c") == call["site"]))
                Soap.Record(sb, call.Org, "result", "PO__c", po, new[] { "Name", "Account__c", "PO__c", "Site__c" }, false);
            return Response("RetrievePORecords", sb.ToString());
        }

        /// <summary>Keeps a recurring PO number for the site (and its account), to be suggested on the next orders.</summary>
        static string CreatePORecord(ApexCall call)
        {
            string type;
            var site = call.Org.Find(call["siteId"], out type);
            if (site == null || Given(call["po_name"]) == null) return ApexFault("System.DmlException: Insert failed. REQUIRED_FIELD_MISSING: [Site__c, PO__c]");
            var table = call.Org.Table("PO__c");
            var po = call.Org.Insert("PO__c", new Dictionary<string, string> { { "Name", "PO-" + (table.Count + 1).ToString("D6") }, { "PO__c", call["po_name"] },
                { "Site__c", call.Org.Get(site, "Id") }, { "Account__c", call.Org.Get(site, "Account__c") }, { "Department__c", Given(call["departmentId"]) } });
            var sb = new StringBuilder();
            Soap.Record(sb, call.Org, "result", "PO__c", po, new[] { "Name", "Account__c", "PO__c", "Site__c" }, false);
            return Response("CreatePORecord", sb.ToString());
        }

        /// <summary>
        /// A new order (its lines follow through ALCCreate) for orderSite, taken by orderOrderTakenBy, numbered after the highest
        /// ORD- number; a warehouse given by its short or long name is kept as its Id.
        /// </summary>
        static string PlaceOrder(ApexCall call)
        {
            var org = call.Org;
            string type, warehouse = call["orderWarehouse"];
            var site = org.Find(call["orderSite"], out type);
            if (type != "Site__c") return ApexFault("System.DmlException: Insert failed. FIELD_INTEGRITY_EXCEPTION: Site__c: id value of incorrect type: " + call["orderSite"]);
            DateTime date;
            if (!DateTime.TryParseExact(call["orderOrderDate"], "dd,MM,yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) date = DateTime.UtcNow.Date;
            int next = org.Table("Order__c").Select(o => int.TryParse((org.Get(o, "Name") ?? "").Replace("ORD-", ""), out int n) ? n : 0).DefaultIfEmpty(100).Max() + 1;
            var known = org.Table("Warehouse__c").FirstOrDefault(w => Given(warehouse) != null && (org.Get(w, "Short_Name__c") == warehouse || org.Get(w, "Long_Name__c") == warehouse));
            var fields = new Dictionary<string, string>
            {
                { "Name", "ORD-" + next.ToString("D6") }, { "Site__c", org.Get(site, "Id") }, { "Status__c", call["orderStatus"] == "true" ? "Delivered" : "Submitted" },
                { "Approval__c", "Pending" }, { "Document_Number__c", call["orderDocumentNumber"] }, { "Payment_Method__c", call["orderPaymentMethod"] },
                { "Shipment_Method__c", call["orderShipmentMethod"] }, { "PO__c", call["orderPO"] }, { "Order_Date__c", date.ToString("yyyy-MM-dd") },
                { "CreatedDate", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) }, { "Order_Taken_By__c", call["orderOrderTakenBy"] },
                { "Warehouse__c", known != null ? org.Get(known, "Id") : warehouse }, { "Comment__c", call["orderComment"] }, { "Next_Delivery__c", call["orderNextDelivery"] },
                { "Selected_Contact__c", call["orderSelectedContactId"] }, { "Signature__c", call["orderSignature"] }, { "Print_Name__c", call["printName"] },
            };
            foreach (var key in fields.Keys.ToList()) fields[key] = Given(fields[key]);
            var order = org.Insert("Order__c", fields);
            return Response("PlaceOrder", "<result>" + Soap.Field("Id", order["Id"]) + Soap.Field("success", "true") + "</result>");
        }

        /// <summary>Emails the order to the contact (kept as the order's notified contact); true when the order exists.</summary>
        static string SendNotification(ApexCall call)
        {
            var order = RecordById(call, "Order__c", call["orderId"]);
            if (order != null) order["Notification_Sent_To__c"] = call["contactId"];
            return Response("SendNotification", Soap.Field("result", order != null ? "true" : "false"));
        }

        /// <summary>An order as RetrieveOrderHistory and RetrieveAvailableOrders send it, with its lines.</summary>
        static void WriteOrder(StringBuilder sb, ApexCall call, Dictionary<string, string> order)
        {
            var org = call.Org;
            var site = RecordById(call, "Site__c", org.Get(order, "Site__c"));
            sb.Append("<result xsi:type=\"Order\">" + Soap.Field("Id", order["Id"]) + Soap.Field("Name", org.Get(order, "Name")) + Soap.Field("Approval", org.Get(order, "Approval__c"))
                + Soap.Field("Comment", org.Get(order, "Comment__c")) + Soap.Field("DocumentNumber", org.Get(order, "Document_Number__c"))
                + Soap.Field("OrderCreatedDate", org.Get(order, "CreatedDate") ?? org.Get(order, "Order_Date__c") + "T12:00:00.000Z")
                + Soap.Field("OrderTakenBy", org.Get(order, "Order_Taken_By__c")) + Soap.Field("OrderTakenByName", org.Value(order, "Order_Taken_By__r.Name"))
                + Soap.Field("PaymentMethod", org.Get(order, "Payment_Method__c")) + Soap.Field("PO", org.Get(order, "PO__c")) + Soap.Field("ShipmentMethod", org.Get(order, "Shipment_Method__c"))
                + Soap.Field("Site", org.Get(order, "Site__c")) + Soap.Field("SiteName", org.Get(site, "Name")) + Soap.Field("SiteNumber", org.Get(site, "Location_ID__c"))
                + Soap.Field("AccountNumber", org.Value(site, "Account__r.Oracle_Account_Number__c")) + Soap.Field("Status", org.Get(order, "Status__c"))
                + Soap.Field("Total", org.Get(order, "Total__c")) + Soap.Field("Warehouse", org.Get(order, "Warehouse__c")));
            foreach (var line in org.Table("Order_Line_Item__c").Where(l => org.Get(l, "Order__c") == order["Id"]))
                Soap.Record(sb, org, "LineItems", "Order_Line_Item__c", line, new[] { "Name", "Ordered_Quantity__c", "Shipped_Quantity__c", "Returned_Quantity__c" }
                    .Concat(new[] { "Name", "Item_both__c", "Harmony_Item__c", "Cylinder_Picture__c", "Gas_Color__c", "Item_Type__c", "Description__c", "Description_FR__c", "Primary_UOM__c", "Short_Description__c" }.Select(f => "Item__r." + f)), false);
            sb.Append("</result>");
        }

        /// <summary>The orders the user took or placed for their account's sites (ESR: their customers'), newest first, with lines.</summary>
        static string RetrieveOrderHistory(ApexCall call)
        {
            var org = call.Org;
            string userId = org.Get(call.User, "Id");
            var siteIds = new HashSet<string>((call["userType"] == "ALC_ESR_User" ? org.Table("Site__c").Where(s => org.Get(s, "OwnerId") == userId) : AccountSites(call)).Select(s => org.Get(s, "Id")));
            var sb = new StringBuilder();
            foreach (var order in org.Table("Order__c").Where(o => org.Get(o, "Order_Taken_By__c") == userId || siteIds.Contains(org.Get(o, "Site__c")))
                .OrderByDescending(o => org.Get(o, "CreatedDate") ?? org.Get(o, "Order_Date__c")))
                WriteOrder(sb, call, order);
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
    }
}
