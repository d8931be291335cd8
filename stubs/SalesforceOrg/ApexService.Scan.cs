// Stand-in for the org's Apex methods of the scan jobs: barcode lookup, departments, contacts to notify, histories, status and expiry notices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        /// <summary>
        /// Answers the scan Apex calls from the records in call.Org; each method reads its
        /// arguments by name from call and wraps a SOAP fragment through Soap and Response.
        /// Barcodes takes each distinct code of barcodeString, ignoring case, and matches it to a
        /// cylinder, or to an item when items is true. For each match it adds the item with the
        /// user's favorite, the site only if SiteVisible allows it, and the newest pressure and
        /// department from Histories, which sorts by Timestamp__c text with the latest first. The
        /// Create methods insert a history built by NewHistory; CreateBHOnStatusChange also
        /// rewrites the barcode's Status__c and Full__c on the stored record.
        /// </summary>
        static readonly string[] ItemFields = { "Name", "Item_both__c", "Certificate_of_Conformance__c", "Description__c", "Description_FR__c", "Harmony_Item__c", "Icon__c",
            "Item_Type__c", "MSDS__c", "Primary_UOM__c", "Servitrax__c", "Technical_Sheet__c", "UPC__c", "Cylinder_Picture__c", "Gas_Color__c", "Short_Description__c", "Short_Description_FR__c" };

        static readonly string[] BarcodeItemFields = ItemFields.Concat(new[] { "Link_Picture__c", "PDF_MSDS__c", "PDF_MSDS_FR__c", "PDF_TS__c", "PDF_TS_FR__c", "PDF_CERT__c",
            "PDF_CERT_FR__c", "Private_TS__c" }).ToArray();

        /// <summary>The sites the session's user may see: an End User their account's, a Depot Clerk their own, an ESR all; a guest none.</summary>
        static bool SiteVisible(ApexCall call, Dictionary<string, string> site)
        {
            var contact = UserContact(call);
            switch (call.Org.Get(call.User, "Community_Role__c"))
            {
                case "End User": return contact != null && call.Org.Get(site, "Account__c") == call.Org.Get(contact, "AccountId");
                case "Depot Clerk": return contact != null && call.Org.Get(site, "Id") == call.Org.Get(contact, "Site__c");
                case "ALC ESR": return true;
                default: return false;
            }
        }

        static Dictionary<string, string> RecordById(ApexCall call, string objectType, string id)
        {
            return call.Org.Table(objectType).FirstOrDefault(r => call.Org.Get(r, "Id") == id);
        }

        /// <summary>A datetime as Salesforce sends it (UTC, with Z).</summary>
        static string ZuluStamp(string value)
        {
            return string.IsNullOrEmpty(value) || value.EndsWith("Z") ? value : value + "Z";
        }

        static string UtcStamp()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff");
        }

        /// <summary>The barcode's histories, the latest first.</summary>
        static List<Dictionary<string, string>> Histories(ApexCall call, string barcodeId)
        {
            return call.Org.Table("Barcode_History__c").Where(h => call.Org.Get(h, "Barcode__c") == barcodeId)
                .OrderByDescending(h => call.Org.Get(h, "Timestamp__c") ?? "", StringComparer.Ordinal).ToList();
        }

        static Dictionary<string, string> NewHistory(ApexCall call, Dictionary<string, string> barcode, string latitude, string longitude)
        {
            return new Dictionary<string, string>
            {
                { "Barcode__c", call.Org.Get(barcode, "Id") }, { "Site__c", call.Org.Get(barcode, "Site__c") }, { "User__c", call.Org.Get(call.User, "Id") },
                { "Timestamp__c", UtcStamp() }, { "GPS_Location__latitude__s", latitude }, { "GPS_Location__longitude__s", longitude },
            };
        }

        /// <summary>
        /// Each code of barcodeString (comma list, any case): a cylinder by its barcode Name, with its item, its site when the user
        /// may see it, and the latest pressure and department of its histories; else an item by its Name, UPC or Harmony number
        /// (a hard good typed in the cart, no cylinder). Unknown codes are left out.
        /// </summary>
        static string ScanBarcode(ApexCall call) => Barcodes(call, "ScanBarcode", true);

        /// <summary>The barcodes of barcodeString as ScanBarcode sends them, for methods reading the same reply; items, when asked, as ScanBarcode finds them.</summary>
        static string Barcodes(ApexCall call, string method, bool items)
        {
            var org = call.Org;
            var sb = new StringBuilder();
            foreach (string code in (call["barcodeString"] ?? "").Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var barcode = org.Table("Barcode__c").FirstOrDefault(b => string.Equals(org.Get(b, "Name"), code, StringComparison.OrdinalIgnoreCase));
                var item = barcode != null ? RecordById(call, "Item__c", org.Get(barcode, "Item__c")) : !items ? null
                    : org.Table("Item__c").FirstOrDefault(i => new[] { "Name", "UPC__c", "Harmony_Item__c" }.Any(f => string.Equals(org.Get(i, f), code, StringComparison.OrdinalIgnoreCase)));
                if (barcode == null && item == null) continue;
                sb.Append("<result xsi:type=\"Barcode__c\">" + Soap.Field("Id", org.Get(barcode ?? item, "Id")) + Soap.Field("Name", barcode != null ? org.Get(barcode, "Name") : code)
                    + Soap.Field("Item__c", org.Get(item, "Id")));
                foreach (var field in barcode == null ? new string[0] : new[] { "Site__c", "Status__c", "Delivered_date__c", "Expiry_date__c", "Production_Certificate__c", "ServitraxSyncError__c", "Variable_Volume__c" })
                    sb.Append(Soap.Field(field.Replace("__c", "_c"), org.Get(barcode, field)));
                if (item != null)
                {
                    string favorite = org.Get(org.Table("Favorite_Product__c").FirstOrDefault(f => org.Get(f, "Item__c") == org.Get(item, "Id")
                        && org.Get(f, "User__c") == org.Get(call.User, "Id")), "Id");
                    sb.Append("<Item_r xsi:type=\"Item__c\">" + Soap.Field("Id", org.Get(item, "Id")) + Soap.Field("Icon_c", org.Get(item, "Icon__c")));
                    foreach (var field in BarcodeItemFields) sb.Append(Soap.Field(field, org.Get(item, field)));
                    sb.Append(Soap.Field("Favorite_Product__c", favorite) + "</Item_r>");
                }
                if (barcode == null)
                {
                    sb.Append("</result>");
                    continue;
                }
                var site = RecordById(call, "Site__c", org.Get(barcode, "Site__c"));
                if (site != null && SiteVisible(call, site))
                    Soap.Record(sb, org, "Site_r", "Site__c", site, new[] { "Name", "Account__r.Oracle_Account_Number__c" }, false);
                var histories = Histories(call, org.Get(barcode, "Id"));
                string departmentId = histories.Select(h => org.Get(h, "Department__c")).FirstOrDefault(d => RecordById(call, "Department__c", d) != null) ?? org.Get(barcode, "Department__c");
                var department = RecordById(call, "Department__c", departmentId);
                if (histories.Count > 0 || department != null)
                {
                    var latest = histories.FirstOrDefault();
                    string pressure = histories.Select(h => org.Get(h, "Pressure__c")).FirstOrDefault(p => !string.IsNullOrEmpty(p));
                    sb.Append("<Barcode_Histories_r xsi:type=\"Barcode_History__c\">" + Soap.Field("Id", org.Get(latest, "Id")) + Soap.Field("Pressure__c", pressure)
                        + Soap.Field("Timestamp__c", ZuluStamp(org.Get(latest, "Timestamp__c"))));
                    if (department != null) Soap.Record(sb, org, "Department__r", "Department__c", department, new[] { "Name" }, false);
                    sb.Append("</Barcode_Histories_r>");
                }
                sb.Append("</result>");
            }
            return Response(method, sb.ToString());
        }

        /// <summary>The departments of reduceToSite, or ("null") of every site the user may see.</summary>
        static string RetrieveDepartments(ApexCall call)
        {
            string siteId = call["reduceToSite"];
            var sb = new StringBuilder();
            foreach (var department in call.Org.Table("Department__c"))
            {
                var site = RecordById(call, "Site__c", call.Org.Get(department, "Site__c"));
                if (Given(siteId) != null ? call.Org.Get(department, "Site__c") == siteId : site != null && SiteVisible(call, site))
                    Soap.Record(sb, call.Org, "result", "Department__c", department, new[] { "Name", "GPS_Location__c", "Active__c", "Site__c" }, false);
            }
            return Response("RetrieveDepartments", sb.ToString());
        }

        /// <summary>The contacts shown on mobile of the selected site's account, else of the user's account (an ESR: all).</summary>
        static string RetrieveNotifies(ApexCall call)
        {
            var org = call.Org;
            var site = RecordById(call, "Site__c", call["selectedSiteId"]) ?? RecordById(call, "Site__c", call["returnSiteId"]);
            var contact = UserContact(call);
            string accountId = site != null ? org.Get(site, "Account__c") : org.Get(contact, "AccountId");
            bool all = site == null && org.Get(call.User, "Community_Role__c") == "ALC ESR";
            var sb = new StringBuilder();
            if (contact != null || org.Get(call.User, "Community_Role__c") != null)
                foreach (var c in org.Table("Contact").Where(c => org.Get(c, "Show_on_Mobile__c") == "true" && (all || org.Get(c, "AccountId") == accountId)))
                    Soap.Record(sb, org, "result", "Contact", c, new[] { "Name", "Email" }, false);
            return Response("RetrieveNotifies", sb.ToString());
        }

        static string HistoryList(ApexCall call, string method, IEnumerable<Dictionary<string, string>> histories, string[] paths)
        {
            var sb = new StringBuilder();
            foreach (var history in histories)
            {
                var row = new Dictionary<string, string>(history);
                row["Timestamp__c"] = ZuluStamp(call.Org.Get(history, "Timestamp__c"));
                if (call.Org.Get(history, "GPS_Location__latitude__s") != null)
                    row["GPS_Location__c"] = call.Org.Get(history, "GPS_Location__latitude__s") + "," + call.Org.Get(history, "GPS_Location__longitude__s");
                Soap.Record(sb, call.Org, "result", "Barcode_History__c", row, paths, false);
            }
            return Response(method, sb.ToString());
        }

        /// <summary>The histories of the barcode barcodeName, the latest first.</summary>
        static string RetrieveBarcodeHistory(ApexCall call)
        {
            var barcode = call.Org.Table("Barcode__c").FirstOrDefault(b => string.Equals(call.Org.Get(b, "Name"), call["barcodeName"], StringComparison.OrdinalIgnoreCase));
            var histories = barcode == null ? new List<Dictionary<string, string>>() : Histories(call, call.Org.Get(barcode, "Id"));
            return HistoryList(call, "RetrieveBarcodeHistory", histories, new[] { "Name", "Barcode__r.Name", "Site__r.Name", "User__r.Name", "Department__r.Name", "Contact__r.Name",
                "Pressure__c", "Timestamp__c", "GPS_Location__c", "Contact_To_Notify__c", "Comment__c", "Status__c", "Advanced_Expiry_Notice__c" });
        }

        /// <summary>The contact's (or the guest email's) latest expiry-notice history of barcodeId, when it subscribes.</summary>
        static string RetrieveBarcodeHistoryforAdvancedExpiry(ApexCall call)
        {
            string contactId = call["contactId"], email = call["guestUserEmail"];
            var latest = Histories(call, call["barcodeId"]).FirstOrDefault(h => call.Org.Get(h, "Advanced_Expiry_Notice__c") != null
                && (!string.IsNullOrEmpty(contactId) ? call.Org.Get(h, "Contact__c") == contactId : !string.IsNullOrEmpty(email) && call.Org.Get(h, "Guest_Email__c") == email));
            var found = latest != null && call.Org.Get(latest, "Advanced_Expiry_Notice__c") == "true" ? new[] { latest } : new Dictionary<string, string>[0];
            return HistoryList(call, "RetrieveBarcodeHistoryforAdvancedExpiry", found, new[] { "Name", "Barcode__r.Name", "Site__r.Name", "User__r.Name", "Department__r.Name",
                "Pressure__c", "Timestamp__c", "GPS_Location__c", "Contact_To_Notify__c", "Comment__c" });
        }

        static string RetrieveHistoryContactName(ApexCall call)
        {
            var contact = RecordById(call, "Contact", call["contactId"]);
            return Response("RetrieveHistoryContactName", Soap.Field("result", contact == null ? "" : call.Org.Get(contact, "Name")));
        }

        /// <summary>Sets the barcode's status and writes a history with the comment (and the guest's contact data).</summary>
        static string CreateBHOnStatusChange(ApexCall call)
        {
            var barcode = RecordById(call, "Barcode__c", call["barcodeId"]);
            if (barcode == null) return Response("CreateBHOnStatusChange", Soap.Field("result", "Barcode not found"));
            var history = NewHistory(call, barcode, call["latitude"], call["longitude"]);
            history["Department__c"] = call.Org.Get(barcode, "Department__c");
            history["Status__c"] = call["status"];
            history["Comment__c"] = call["comments"];
            if (call["isGuestUser"] == "true")
            {
                history["Guest_Email__c"] = call["email"];
                history["Guest_Name__c"] = (call["firstName"] + " " + call["lastName"]).Trim();
                history["Guest_Phone__c"] = call["phone"];
            }
            call.Org.Insert("Barcode_History__c", history);
            barcode["Status__c"] = call["status"];
            barcode["Full__c"] = call["status"] == "Full" ? "true" : "false";
            return Response("CreateBHOnStatusChange", Soap.Field("result", "success"));
        }

        /// <summary>Writes the contact's (or guest email's) expiry-notice subscription (state True/False) for the barcode.</summary>
        static string CreateAdvancedNotificationBH(ApexCall call)
        {
            var barcode = RecordById(call, "Barcode__c", call["barcodeId"]);
            if (barcode == null) return Response("CreateAdvancedNotificationBH", Soap.Field("result", "Barcode not found"));
            var history = NewHistory(call, barcode, call["latitude"], call["longitude"]);
            history["Contact__c"] = string.IsNullOrEmpty(call["contactId"]) ? null : call["contactId"];
            history["Guest_Email__c"] = string.IsNullOrEmpty(call["guestUserEmail"]) ? null : call["guestUserEmail"];
            history["Advanced_Expiry_Notice__c"] = (call["state"] ?? "").ToLowerInvariant() == "true" ? "true" : "false";
            call.Org.Insert("Barcode_History__c", history);
            return Response("CreateAdvancedNotificationBH", Soap.Field("result", "success"));
        }

        /// <summary>Mails the contact (none for "null") the list of updated barcodes; an unknown contact fails.</summary>
        static string SendUpdateNotification(ApexCall call)
        {
            string contactId = call["contactId"];
            if (Given(contactId) == null)
                return Response("SendUpdateNotification", Soap.Field("result", "true"));
            var contact = RecordById(call, "Contact", contactId);
            if (contact == null || string.IsNullOrEmpty(call.Org.Get(contact, "Email")))
                return Response("SendUpdateNotification", Soap.Field("result", "false"));
            var body = (call["updatedBarcodesString"] ?? "").Split(new[] { "[[obj]]" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(o => string.Join(", ", o.Split(new[] { "[[field]]" }, StringSplitOptions.None)));
            call.Org.Insert("EmailMessage", new Dictionary<string, string>
            {
                { "ToAddress", call.Org.Get(contact, "Email") }, { "Subject", "Cylinders updated" }, { "TextBody", string.Join("\n", body) }, { "CreatedById", call.Org.Get(call.User, "Id") },
            });
            return Response("SendUpdateNotification", Soap.Field("result", "true"));
        }

        static string RetrieveItemInfo(ApexCall call)
        {
            var sb = new StringBuilder();
            var item = RecordById(call, "Item__c", call["itemId"]);
            if (item != null) Soap.Record(sb, call.Org, "result", "Item__c", item, BarcodeItemFields, false);
            return Response("RetrieveItemInfo", sb.ToString());
        }
    }
}
