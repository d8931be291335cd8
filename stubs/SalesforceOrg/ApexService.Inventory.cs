// Stand-in for the org's Apex methods of the inventory, self-audit and log-a-request jobs, computed from org.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        /// <summary>The Name of the Barcode__c records that stand for cylinders without a barcode.</summary>
        const string NoBarcode = "[COD_NoBarcode]";

        static readonly string[] SiteFields = { "Name", "Account__r.Oracle_Account_Number__c", "Address__c", "City__c", "Province__c", "Address_Country__c",
            "Postal_Code__c", "PO_Required__c", "Location_ID__c", "Calendar__c", "Next_Delivery__c", "RecordTypeId", "Payment_Terms__c" };

        static readonly string[] ScannedItemFields = { "Name", "Icon_c", "Item_both__c", "Description__c", "Description_FR__c", "Cylinder_Picture__c", "Gas_Color__c",
            "Short_Description__c", "Short_Description_FR__c", "Item_Type__c", "Link_Picture__c", "Harmony_Item__c", "PDF_MSDS__c", "PDF_TS__c", "PDF_CERT__c",
            "PDF_MSDS_FR__c", "PDF_TS_FR__c", "PDF_CERT_FR__c", "Private_TS__c", "Icon__c", "Certificate_of_Conformance__c", "MSDS__c", "Technical_Sheet__c",
            "Primary_UOM__c", "Servitrax__c", "UPC__c" };

        /// <summary>The sites the session's user works with: an ESR every site, the others the sites of their contact's account.</summary>
        static List<Dictionary<string, string>> UserSites(ApexCall call)
        {
            var sites = call.Org.Table("Site__c");
            if (call.Org.Get(call.User, "Community_Role__c") == "ALC ESR") return sites;
            string account = call.Org.Value(call.User, "Contact.AccountId");
            return sites.Where(s => account != null && call.Org.Get(s, "Account__c") == account).ToList();
        }

        /// <summary>The sites of the user, or the one asked (an id; empty or "null" asks for them all).</summary>
        static List<Dictionary<string, string>> AskedSites(ApexCall call, string siteId)
        {
            var sites = UserSites(call);
            if (string.IsNullOrEmpty(siteId) || siteId == "null") return sites;
            string type;
            var asked = call.Org.Find(siteId, out type);
            return type == "Site__c" ? new List<Dictionary<string, string>> { asked } : new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// The inventory tree: sites holding cylinders, their active departments (and "Not Allocated", NA_siteId, for cylinders in none), the items of
        /// the cylinders there, and the cylinders. Cylinders without a barcode count in the items' EndBalance; the audit sends each as
        /// a NoBarcodesBalance barcode.
        /// Only the elements the app's inventory parser knows are written.
        /// </summary>
        static string InventoryTree(ApexCall call, string method, string siteId, bool audit)
        {
            var org = call.Org;
            var sb = new StringBuilder();
            foreach (var site in AskedSites(call, siteId))
            {
                string id = org.Get(site, "Id");
                var cylinders = org.Table("Barcode__c").Where(b => org.Get(b, "Site__c") == id).ToList();
                if (cylinders.Count == 0) continue;
                sb.Append("<result xsi:type=\"InventorySite\">" + InventoryCounts(org, site, cylinders));
                var departments = org.Table("Department__c").Where(d => org.Get(d, "Site__c") == id && org.Get(d, "Active__c") == "true").ToList();
                var allocated = cylinders.ToLookup(b => departments.Any(d => org.Get(d, "Id") == org.Get(b, "Department__c")));
                if (allocated[false].Any())
                    departments.Add(new Dictionary<string, string> { { "Id", "NA_" + id }, { "Name", "Not Allocated" } });
                foreach (var department in departments)
                {
                    var inDepartment = cylinders.Where(b => org.Get(b, "Department__c") == org.Get(department, "Id") || (org.Get(department, "Id") == "NA_" + id && allocated[false].Contains(b))).ToList();
                    sb.Append("<Departments>" + InventoryCounts(org, department, inDepartment));
                    foreach (var group in inDepartment.GroupBy(b => org.Get(b, "Item__c")))
                    {
                        string type;
                        var item = org.Find(group.Key, out type);
                        if (item == null) continue;
                        sb.Append("<Items>" + InventoryCounts(org, item, group.ToList()));
                        foreach (var field in new[] { "HItem:Harmony_Item__c", "ItemBoth:Item_both__c", "CylinderPicture:Cylinder_Picture__c", "CylinderColor:Gas_Color__c",
                            "ShortDescription:Short_Description__c", "Description:Description__c", "DescriptionFR:Description_FR__c" })
                        {
                            string value = org.Get(item, field.Split(':')[1]);
                            if (!string.IsNullOrEmpty(value)) sb.Append(Soap.Field(field.Split(':')[0], value));
                        }
                        sb.Append(Soap.Field("EndBalance", group.Count(b => org.Get(b, "Name") == NoBarcode).ToString()));
                        foreach (var cylinder in group.Where(b => audit || org.Get(b, "Name") != NoBarcode))
                        {
                            sb.Append("<Barcodes xsi:type=\"Barcode__c\">" + Soap.Field("Id", org.Get(cylinder, "Id"))
                                + Soap.Field("Name", org.Get(cylinder, "Name") == NoBarcode ? "NoBarcodesBalance" : org.Get(cylinder, "Name"))
                                + Soap.Field("Delivered_date_c", org.Get(cylinder, "Delivered_date__c")) + Soap.Field("Full_c", org.Get(cylinder, "Full__c") ?? "false")
                                + "<Item_r xsi:type=\"Item__c\">" + Soap.Field("Id", group.Key) + Soap.Field("Item_both__c", org.Get(item, "Item_both__c")) + "</Item_r></Barcodes>");
                        }
                        sb.Append("</Items>");
                    }
                    sb.Append("</Departments>");
                }
                sb.Append("</result>");
            }
            return Response(method, sb.ToString());
        }

        static string InventoryCounts(OrgData org, Dictionary<string, string> record, List<Dictionary<string, string>> cylinders)
        {
            int full = cylinders.Count(b => org.Get(b, "Full__c") == "true");
            return Soap.Field("Id", org.Get(record, "Id")) + Soap.Field("Name", org.Get(record, "Name")) + Soap.Field("Count", cylinders.Count.ToString())
                + Soap.Field("FullCount", full.ToString()) + Soap.Field("EmptyCount", (cylinders.Count - full).ToString());
        }

        static string RetrieveInventory(ApexCall call)
        {
            return InventoryTree(call, "RetrieveInventory", call["inSite"], false);
        }

        static string RetrieveAuditInventory(ApexCall call)
        {
            return InventoryTree(call, "RetrieveAuditInventory", call["esrSiteId"], true);
        }

        static string ScanBarcodeAudit(ApexCall call)
        {
            return ScannedCylinders(call, "ScanBarcodeAudit");
        }

        static string ScanBarcode(ApexCall call)
        {
            return ScannedCylinders(call, "ScanBarcode");
        }

        /// <summary>The scanned cylinders the org knows, with their item, site and last history (its department); unknown codes are left out.</summary>
        static string ScannedCylinders(ApexCall call, string method)
        {
            var org = call.Org;
            var sb = new StringBuilder();
            foreach (string code in (call["barcodeString"] ?? "").Split(',').Select(c => c.Trim()).Distinct())
            {
                var cylinder = org.Table("Barcode__c").FirstOrDefault(b => code.Length > 0 && string.Equals(org.Get(b, "Name"), code, StringComparison.OrdinalIgnoreCase));
                if (cylinder == null) continue;
                string type;
                var item = org.Find(org.Get(cylinder, "Item__c"), out type);
                var site = org.Find(org.Get(cylinder, "Site__c"), out type);
                var department = org.Find(org.Get(cylinder, "Department__c"), out type);
                var history = org.Table("Barcode_History__c").Where(h => org.Get(h, "Barcode__c") == org.Get(cylinder, "Id"))
                    .OrderBy(h => org.Get(h, "Timestamp__c"), StringComparer.Ordinal).LastOrDefault();
                sb.Append("<result xsi:type=\"Barcode__c\">" + Soap.Field("Id", org.Get(cylinder, "Id")) + Soap.Field("Name", org.Get(cylinder, "Name"))
                    + Soap.Field("Item__c", org.Get(cylinder, "Item__c")) + Soap.Field("Variable_Volume_c", org.Get(cylinder, "Variable_Volume__c"))
                    + Soap.Field("Status_c", org.Get(cylinder, "Status__c")) + Soap.Field("Production_Certificate_c", org.Get(cylinder, "Production_Certificate__c"))
                    + Soap.Field("Site_c", org.Get(cylinder, "Site__c")) + Soap.Field("Delivered_date_c", org.Get(cylinder, "Delivered_date__c"))
                    + Soap.Field("Expiry_date_c", org.Get(cylinder, "Expiry_date__c")) + Soap.Field("ServitraxSyncError_c", org.Get(cylinder, "ServitraxSyncError__c") ?? "false"));
                if (item != null)
                    Soap.Record(sb, org, "Item_r", "Item__c", new Dictionary<string, string>(item) { { "Icon_c", org.Get(item, "Icon__c") } }, ScannedItemFields, false);
                if (site != null)
                    Soap.Record(sb, org, "Site_r", "Site__c", site, new[] { "Name", "Account__r.Oracle_Account_Number__c" }, false);
                sb.Append("<Barcode_Histories_r xsi:type=\"Barcode_History__c\">" + Soap.Field("Id", org.Get(history, "Id") ?? org.Get(cylinder, "Id"))
                    + Soap.Field("Pressure__c", org.Get(history, "Pressure__c")) + Soap.Field("Timestamp__c", org.Get(history, "Timestamp__c")));
                if (department != null)
                    sb.Append("<Department__r xsi:type=\"Department__c\">" + Soap.Field("Id", org.Get(department, "Id")) + Soap.Field("Name", org.Get(department, "Name")) + "</Department__r>");
                sb.Append("</Barcode_Histories_r></result>");
            }
            return Response(method, sb.ToString());
        }

        /// <summary>
        /// Writes the audit as a Case of the site (siteId, else the site of the first count line, site###,###dept###,###...), the counts
        /// and the signature kept; answers "Case Created".
        /// </summary>
        static string CreateAuditCase(ApexCall call)
        {
            string type, siteId = Given(call["siteId"]) ?? (call["matchedBarcodes"] ?? "").Split(new[] { "###,###" }, StringSplitOptions.None)[0];
            var site = call.Org.Find(siteId, out type);
            if (type != "Site__c") return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            call.Org.Insert("Case", new Dictionary<string, string>
            {
                { "Subject", "Self audit - " + call.Org.Get(site, "Name") }, { "Type", "Audit" }, { "Status", "New" }, { "Origin", "Mobile" },
                { "Site__c", siteId }, { "AccountId", call.Org.Get(site, "Account__c") }, { "ContactId", Given(call["contactId"]) },
                { "CreatedById", call.Org.Get(call.User, "Id") }, { "Matched_Barcodes__c", call["matchedBarcodes"] }, { "Exceeded_Barcodes__c", call["excededBarcodes"] },
                { "Not_Found_Barcodes__c", call["notFoundBarcodes"] }, { "Description", call["comments"] }, { "Signature__c", call["signature"] },
            });
            return Response("CreateAuditCase", Soap.Field("result", "Case Created"));
        }

        /// <summary>The contacts shown on mobile of the asked site's account (else the user's account).</summary>
        static string RetrieveNotifies(ApexCall call)
        {
            var org = call.Org;
            string type, siteId = Given(call["selectedSiteId"]) ?? Given(call["returnSiteId"]);
            var site = org.Find(siteId, out type);
            string account = type == "Site__c" ? org.Get(site, "Account__c") : org.Value(call.User, "Contact.AccountId");
            var sb = new StringBuilder();
            foreach (var contact in org.Table("Contact").Where(c => org.Get(c, "AccountId") == account && org.Get(c, "Show_on_Mobile__c") == "true"))
                Soap.Record(sb, org, "result", "Contact", contact, new[] { "Name", "Email" }, false);
            return Response("RetrieveNotifies", sb.ToString());
        }

        /// <summary>The case reasons of the org's settings, comma-separated.</summary>
        static string RetrieveCaseReasons(ApexCall call)
        {
            var settings = call.Org.Table("ALC_Custom_Settings__c").FirstOrDefault(s => call.Org.Get(s, "Case_Reasons__c") != null);
            return Response("RetrieveCaseReasons", Soap.Field("result", call.Org.Get(settings, "Case_Reasons__c") ?? ""));
        }

        /// <summary>Opens a Case of the site for the contact; answers its Id.</summary>
        static string SubmitAnIssue(ApexCall call)
        {
            string type;
            var site = call.Org.Find(call["siteId"], out type);
            if (type != "Site__c") return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            var record = call.Org.Insert("Case", new Dictionary<string, string>
            {
                { "Subject", "Mobile request - " + (Given(call["caseReason"]) ?? "Other") }, { "Reason", Given(call["caseReason"]) }, { "Status", "New" },
                { "Origin", "Mobile" }, { "Priority", call["priority"] }, { "Description", call["description"] }, { "Site__c", call["siteId"] },
                { "AccountId", call.Org.Get(site, "Account__c") }, { "ContactId", Given(call["contactId"]) }, { "SuppliedEmail", Given(call["contactEmail"]) },
                { "CreatedById", call.Org.Get(call.User, "Id") },
            });
            return Response("SubmitAnIssue", Soap.Field("result", record["Id"]));
        }

        /// <summary>
        /// The order details' wrapper record: the user's sites (SiteList, or the asked returnSiteId list; with inventoryESR and
        /// refreshServitrax, the "Sites synced for inventory only" switch, only those holding cylinders) with their departments; for an
        /// ESR also the sites they own, the sites matching searchParameter, and the sites within 25 km of the position.
        /// </summary>
        static string RetrieveOrderDetailData(ApexCall call)
        {
            var org = call.Org;
            var sites = UserSites(call);
            var returned = (Given(call["returnSiteId"]) ?? "").Split(',').Where(s => s.Length > 0).ToList();
            if (returned.Count > 0) sites = sites.Where(s => returned.Contains(org.Get(s, "Id"))).ToList();
            if (call["inventoryESR"] == "True" && call["refreshServitrax"] == "true")
                sites = sites.Where(s => org.Table("Barcode__c").Any(b => org.Get(b, "Site__c") == org.Get(s, "Id"))).ToList();
            var lists = new List<KeyValuePair<string, IEnumerable<Dictionary<string, string>>>>
            {
                new KeyValuePair<string, IEnumerable<Dictionary<string, string>>>("SiteList", sites),
            };
            if (org.Get(call.User, "Community_Role__c") == "ALC ESR")
            {
                string search = Given(call["searchParameter"]);
                double latitude, longitude;
                bool located = double.TryParse(call["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                    & double.TryParse(call["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude);
                lists.Add(new KeyValuePair<string, IEnumerable<Dictionary<string, string>>>("SiteListMyCustomers", sites.Where(s => org.Get(s, "OwnerId") == org.Get(call.User, "Id"))));
                lists.Add(new KeyValuePair<string, IEnumerable<Dictionary<string, string>>>("SiteListGlobalCustomers", search == null ? Enumerable.Empty<Dictionary<string, string>>()
                    : sites.Where(s => SiteFields.Any(f => (org.Value(s, f) ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0))));
                lists.Add(new KeyValuePair<string, IEnumerable<Dictionary<string, string>>>("SiteListRadiusCustomers", !located ? Enumerable.Empty<Dictionary<string, string>>()
                    : sites.Where(s => Kilometres(org, s, latitude, longitude) <= 25)));
            }
            var sb = new StringBuilder("<result xsi:type=\"OrderDetailData\">" + Soap.Field("Id", "ODD" + org.Get(call.User, "Id")));
            foreach (var list in lists)
                foreach (var site in list.Value)
                    Soap.Record(sb, org, list.Key, "Site__c", site, SiteFields, false);
            foreach (var department in org.Table("Department__c").Where(d => sites.Any(s => org.Get(s, "Id") == org.Get(d, "Site__c")) && org.Get(d, "Active__c") == "true"))
                Soap.Record(sb, org, "DepartmentsWithSiteList", "Department__c", department, new[] { "Name", "GPS_Location__c", "Site__c" }, false);
            return Response("RetrieveOrderDetailData", sb.Append("</result>").ToString());
        }

        static double Kilometres(OrgData org, Dictionary<string, string> site, double latitude, double longitude)
        {
            double siteLatitude, siteLongitude;
            if (!double.TryParse(org.Get(site, "Location_Long_Lat__Latitude__s"), NumberStyles.Float, CultureInfo.InvariantCulture, out siteLatitude)
                || !double.TryParse(org.Get(site, "Location_Long_Lat__Longitude__s"), NumberStyles.Float, CultureInfo.InvariantCulture, out siteLongitude))
                return double.MaxValue;
            double dLat = (siteLatitude - latitude) * Math.PI / 180, dLon = (siteLongitude - longitude) * Math.PI / 180;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(latitude * Math.PI / 180) * Math.Cos(siteLatitude * Math.PI / 180) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>A parameter's value, or null when the app sent none, an empty one or "null".</summary>
        static string Given(string value)
        {
            return string.IsNullOrEmpty(value) || value == "null" ? null : value;
        }
    }
}
