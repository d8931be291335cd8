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
        static string Amount(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        static decimal InvariantDecimal(string value)
        {
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number);
            return number;
        }

        /// <summary>The depot's barcodes for scanning without network (the app keys them by Name).</summary>
        static string RetrieveBarcodesForOffline(ApexCall call) => Barcodes(call, "RetrieveBarcodesForOffline", false);

        /// <summary>Books the pick-up of a delivered order (the warehouse, when given, is where it was picked up); no reply is read.</summary>
        static string CreateNewPickup(ApexCall call)
        {
            var order = RecordById(call, "Order__c", call["newOrderId"] ?? call["orderId"]);
            if (order == null) return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            order["Pickup_Created__c"] = "true";
            if (!string.IsNullOrEmpty(call["warehouse"])) order["Pickup_Warehouse__c"] = call["warehouse"];
            return "";
        }

        /// <summary>
        /// The order's lines priced from the price list (Item_Price__c), with the order's subtotal, tax (Organization.Tax_Rate__c)
        /// and total written back. Quantity__c is what left the depot less what came back.
        /// </summary>
        static string GetOrderLineItemRecordsInfo(ApexCall call)
        {
            var org = call.Org;
            var order = RecordById(call, "Order__c", call["orderId"]);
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
            var photo = RecordById(call, "Attachment", call["attachmentId"]);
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
