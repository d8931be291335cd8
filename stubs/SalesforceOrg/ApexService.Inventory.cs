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

        /// <summary>The sites the session's user works with: an ESR every site, the others the sites of their contact's account.</summary>
        static List<Dictionary<string, string>> UserSites(ApexCall call)
        {
            return call.Org.Get(call.User, "Community_Role__c") == "ALC ESR" ? call.Org.Table("Site__c") : AccountSites(call);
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

        static string ScanBarcodeAudit(ApexCall call) => Barcodes(call, "ScanBarcodeAudit", false);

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

        /// <summary>A parameter's value, or null when the app sent none, an empty one or "null".</summary>
        static string Given(string value)
        {
            return string.IsNullOrEmpty(value) || value == "null" ? null : value;
        }
    }
}
