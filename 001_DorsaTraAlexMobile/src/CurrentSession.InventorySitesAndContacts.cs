/*
 * Fetches inventory, accessible sites and notification contacts from custom Salesforce web
 * services and turns each response's records into the app's model lists. SFGetInventoryList walks
 * the nested site, department, item and barcode records and keeps only the branch picked by the
 * ids in its render data. When a page is passed, it also walks the same records a second time to
 * build three lookup dictionaries keyed by site id and item id, and hands them to that page. Each
 * fetch returns an empty list when the call fails. The public Retrieve methods only delegate to
 * their SF counterparts.
 */
using System;
using System.Collections.Generic;
using Dalvotra.SalesforceConnect;
using Newtonsoft.Json;
using Xamarin.Forms;
using DorsaTra.AlexMobile;
using System.Globalization;

namespace DorsaTra.AlexMobile
{
    public partial class CurrentSession
    {
        /// <summary>
        /// Returns the site tree for the ids in inventoryRenderData. A site is kept when siteId is
        /// empty, null or "null", or when it matches. Departments are built when siteId is not the
        /// literal "null" or when only one site came back. Items are built only when departmentId
        /// is not "null", and barcodes only when itemId is not "null". A C# null id is not equal to
        /// "null", so it passes those gates. For example, siteId null and one site returned gives
        /// that site with every department, item and barcode.
        /// </summary>
        public List<ALC_InventorySite> SFGetInventoryList(InventoryRenderData inventoryRenderData, PG_Inventory inventoryPage = null)
        {
            // Filled only in the second pass, when a page is supplied. Keyed by site id, then item
            // id, this holds a single item object whose counts are summed over every department
            // that has the item.
            Dictionary<string,Dictionary<string,ALC_InventoryItems>> inventoryItemsBI = new Dictionary<string, Dictionary<string, ALC_InventoryItems>>();
            // Keyed by site id, then item id, then department id, this holds a copy of the
            // department whose counts are overwritten with that item's counts in that department.
            Dictionary<string, Dictionary<string, Dictionary<string, ALC_InventoryDepartments>>> inventoryDepartmentsBI = new Dictionary<string, Dictionary<string, Dictionary<string, ALC_InventoryDepartments>>>();
            // Keyed by site id, then item id, then department id, this holds the barcode list the
            // item had in that department.
            Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> inventoryBarcodesBI = new Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>>();
            // The user type is sent as text. inSite becomes the literal "null" when no site id is
            // set, which the request uses in place of a real id.
            SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("RetrieveInventory",
                new Dictionary<string, string>()
                {
                       { "userType", App.Session.GetUserType().ToString()},
                       { "inSite", String.IsNullOrEmpty(inventoryRenderData.siteId) ? "null" : inventoryRenderData.siteId }
                });

            List<ALC_InventorySite> retList = new List<ALC_InventorySite>();
            // On a failed call or an error reply, the caller gets an empty list and the page's
            // dictionaries are left untouched.
            if (!pod.Success || pod.HasError)
            {
                return retList;
            }
            // The record tree comes back as a QueryResult. Each level's children sit under a field
            // of the parent record.
            QueryResult queryResult = pod.ResponseObject as QueryResult;
            if (queryResult.size > 0)
            {
                foreach (SalesforceRecord item in queryResult.records)
                {
                    ALC_InventorySite inventorySite = new ALC_InventorySite();
                    inventorySite.Id = item.SFDC_ID;
                    // A missing key gives "". A present value that is not a string gives null
                    // through the as cast.
                    inventorySite.Name = ((item.fieldDictionary.ContainsKey("Name")) ? item["Name"] : "") as string;
                    // Number is filled from the same Name field as Name, so the two always hold
                    // the same text.
                    inventorySite.Number = ((item.fieldDictionary.ContainsKey("Name")) ? item["Name"] : "") as string;
                    // The counts must be stored as boxed ints, because the direct cast throws for
                    // any other type. A missing key gives 0.
                    inventorySite.Count = (item.fieldDictionary.ContainsKey("Count"))? (int)item["Count"] : 0;
                    inventorySite.FullCount = (item.fieldDictionary.ContainsKey("FullCount")) ? (int)item["FullCount"] : 0;
                    inventorySite.EmptyCount = (item.fieldDictionary.ContainsKey("EmptyCount")) ? (int)item["EmptyCount"] : 0;

                    //get Inventory Department list
                    object[] deparmentList = null;
                    // A field that holds a single child comes back as a lone record rather than an
                    // array. It is wrapped in a one-element array so the loop below handles both
                    // shapes.
                    if (item.fieldDictionary.ContainsKey("Departments")) {
                        if(!item.fieldDictionary["Departments"].GetType().IsArray){
                            deparmentList = new object[] { item["Departments"] as SalesforceRecord };
                        }
                        else{
                            deparmentList = ((item.fieldDictionary.ContainsKey("Departments")) ? item["Departments"]  : null) as object[];
                        }
                    }

                    // A null or empty department list skips the whole department step, and the
                    // site is still added below with Departments left null.
                    if ((deparmentList != null ? deparmentList.Length : 0) > 0)
                    {
                        // This decides whether departments are built. siteId "null" with three
                        // sites returned gives sites without departments. siteId "null" with one
                        // site returned still gives its departments.
                        if (inventoryRenderData.siteId != "null" || queryResult.size == 1)
                        {
                            foreach (SalesforceRecord deparmentRecord in deparmentList)
                            {
                                ALC_InventoryDepartments inventoryDepartmentItem = new ALC_InventoryDepartments();
                                inventoryDepartmentItem.Id = deparmentRecord.SFDC_ID;
                                // The department fields use the same defaults as the site fields:
                                // "" for a missing Name, 0 for a missing count.
                                inventoryDepartmentItem.Name = ((deparmentRecord.fieldDictionary.ContainsKey("Name")) ? deparmentRecord["Name"] : "") as string;
                                inventoryDepartmentItem.Count = (deparmentRecord.fieldDictionary.ContainsKey("Count")) ? (int)deparmentRecord["Count"] : 0;
                                inventoryDepartmentItem.FullCount = (deparmentRecord.fieldDictionary.ContainsKey("FullCount")) ? (int)deparmentRecord["FullCount"] : 0;
                                inventoryDepartmentItem.EmptyCount = (deparmentRecord.fieldDictionary.ContainsKey("EmptyCount")) ? (int)deparmentRecord["EmptyCount"] : 0;


                                //get Inventory Items list
                                object[] itemsList = null;
                                if (deparmentRecord.fieldDictionary.ContainsKey("Items"))
                                {
                                    // The single-child shape is wrapped here too, so one item and
                                    // many items follow the same path.
                                    if (!deparmentRecord.fieldDictionary["Items"].GetType().IsArray)
                                    {
                                        itemsList = new object[] { deparmentRecord["Items"] as SalesforceRecord };
                                    }
                                    else
                                    {
                                        itemsList = ((deparmentRecord.fieldDictionary.ContainsKey("Items")) ? deparmentRecord["Items"] : null) as object[];
                                    }
                                }

                                // Items are only built when a department has been chosen, or when
                                // departmentId is a C# null, which also passes this check.
                                if ((itemsList != null ? itemsList.Length : 0) > 0 && inventoryRenderData.departmentId != "null")
                                {
                                    foreach (SalesforceRecord itemRecord in itemsList)
                                    {
                                        ALC_InventoryItems inventoryItemsItem = new ALC_InventoryItems();
                                        inventoryItemsItem.Id = itemRecord.SFDC_ID;
                                        inventoryItemsItem.Name = ((itemRecord.fieldDictionary.ContainsKey("Name")) ? itemRecord["Name"] : "") as string;
                                        inventoryItemsItem.Count = (itemRecord.fieldDictionary.ContainsKey("Count")) ? (int)itemRecord["Count"] : 0;
                                        inventoryItemsItem.FullCount = (itemRecord.fieldDictionary.ContainsKey("FullCount")) ? (int)itemRecord["FullCount"] : 0;
                                        inventoryItemsItem.EmptyCount = (itemRecord.fieldDictionary.ContainsKey("EmptyCount")) ? (int)itemRecord["EmptyCount"] : 0;
                                        //-----Barcodes
                                        if (itemRecord.fieldDictionary.ContainsKey("Barcodes"))
                                        {
                                            object[] tmpBarcodeList = null;
                                            if (!itemRecord.fieldDictionary["Barcodes"].GetType().IsArray)
                                            {
                                                tmpBarcodeList = new object[] { itemRecord["Barcodes"] as SalesforceRecord };
                                            }
                                            else{
                                                tmpBarcodeList = ((itemRecord.fieldDictionary.ContainsKey("Barcodes")) ? itemRecord["Barcodes"] : null) as object[];
                                            }

                                            foreach (SalesforceRecord barcodeRecord in tmpBarcodeList)
                                            {
                                                // When Item_r is missing, "" cast to
                                                // SalesforceRecord is null, so the name stays as
                                                // read. When Item_r is present but lacks
                                                // Item_both__c, the name becomes "".
                                                SalesforceRecord item1 = ((barcodeRecord.fieldDictionary.ContainsKey("Item_r")) ? barcodeRecord["Item_r"] : "" ) as SalesforceRecord;
                                                if (item1 != null)
                                                {
                                                    inventoryItemsItem.Name = ((item1.fieldDictionary.ContainsKey("Item_both__c")) ? item1["Item_both__c"] : "") as string;
                                                }
                                            }
                                        }
                                        // EndBalance arrives as text. TryParse leaves 0 for a
                                        // null, empty or non-integer value, so "12" gives 12 and
                                        // "12.5" gives 0.
                                        inventoryItemsItem.EndBalance = 0;
                                        if (itemRecord.fieldDictionary.ContainsKey("EndBalance"))
                                        {
                                            int tmpEndBalance = 0;
                                            int.TryParse(itemRecord["EndBalance"] as string,out tmpEndBalance); 
                                            inventoryItemsItem.EndBalance = tmpEndBalance;
                                        }
                                                                               
                                        // A missing picture, color or description becomes "". A
                                        // non-string value becomes null.
                                        inventoryItemsItem.CylinderPicture = ((itemRecord.fieldDictionary.ContainsKey("CylinderPicture")) ? itemRecord["CylinderPicture"] : "") as string;
                                        inventoryItemsItem.CylinderColor = ((itemRecord.fieldDictionary.ContainsKey("CylinderColor")) ? itemRecord["CylinderColor"] : "") as string;
                                        inventoryItemsItem.ShortDescription = ((itemRecord.fieldDictionary.ContainsKey("ShortDescription")) ? itemRecord["ShortDescription"] : "") as string;

                                        //-----Barcodes
                                        object[] barcodeList1 = null;
                                        // The Barcodes field is read again here, this time to
                                        // build the barcode objects attached to the item.
                                        if (itemRecord.fieldDictionary.ContainsKey("Barcodes")){
                                            if (!itemRecord.fieldDictionary["Barcodes"].GetType().IsArray)
                                            {
                                                barcodeList1 = new object[] { itemRecord["Barcodes"] as SalesforceRecord };
                                            }
                                            else
                                            {
                                                barcodeList1 = ((itemRecord.fieldDictionary.ContainsKey("Barcodes")) ? itemRecord["Barcodes"] : null) as object[];
                                            }
                                        }
                                        // Barcode objects are attached only at item level. When
                                        // itemId is "null", the items listed under a department
                                        // keep Barcodes null.
                                        if ((barcodeList1 != null ? barcodeList1.Length : 0) > 0 && inventoryRenderData.itemId != "null")
                                        {
                                            foreach (SalesforceRecord barcodeRecord in barcodeList1)
                                            {
                                                ALCBarcode singleBarcode = new ALCBarcode();
                                                // A missing barcode Name or delivery date gives "".
                                                // A present non-string value gives null.
                                                singleBarcode.Barcode = (barcodeRecord.fieldDictionary.ContainsKey("Name")) ? barcodeRecord["Name"] as string : "";
                                                singleBarcode.DeliveredDate = (barcodeRecord.fieldDictionary.ContainsKey("Delivered_date_c")) ? barcodeRecord["Delivered_date_c"] as string : "";
                                                // Full is set only when Full_c is present. Only the
                                                // exact lowercase string "true" marks it full, and
                                                // any other value, including a non-string, marks it
                                                // not full.
                                                if (barcodeRecord.fieldDictionary.ContainsKey("Full_c"))
                                                {
                                                    if (barcodeRecord["Full_c"] as string == "true")
                                                    {
                                                        singleBarcode.Full = true;
                                                    }
                                                    else
                                                    {
                                                        singleBarcode.Full = false;
                                                    }
                                                }
                                                // The list is created on the first barcode, so an
                                                // item whose barcodes are all filtered out or absent
                                                // keeps Barcodes null.
                                                if (inventoryItemsItem.Barcodes == null)
                                                {
                                                    inventoryItemsItem.Barcodes = new List<ALCBarcode>();
                                                }
                                                inventoryItemsItem.Barcodes.Add(singleBarcode);
                                            }
                                        }                                       


                                        // With a chosen item, only the item whose Id matches is
                                        // placed in the department. With itemId "null", every item
                                        // is placed there.
                                        if (inventoryRenderData.itemId != "null")
                                        {
                                            if (inventoryItemsItem.Id == inventoryRenderData.itemId)
                                            {
                                                //add Items into department
                                                if (inventoryDepartmentItem.Items == null)
                                                {
                                                    // Items is created lazily, so a department with no
                                                    // kept items leaves it null rather than empty.
                                                    inventoryDepartmentItem.Items = new List<ALC_InventoryItems>();
                                                }
                                                inventoryDepartmentItem.Items.Add(inventoryItemsItem);

                                            }
                                        }
                                        else
                                        {
                                            //add Items into department
                                            if (inventoryDepartmentItem.Items == null)
                                            {
                                                inventoryDepartmentItem.Items = new List<ALC_InventoryItems>();
                                            }
                                            inventoryDepartmentItem.Items.Add(inventoryItemsItem);
                                        }
                                    }
                                    // End of get Items list
                                }

                                // With a chosen department, only the matching department joins the
                                // site. Non-matching departments are still fully built before they
                                // are dropped.
                                if (inventoryRenderData.departmentId != "null")
                                {
                                    if (inventoryDepartmentItem.Id == inventoryRenderData.departmentId)
                                    {
                                        //add department into sites
                                        if (inventorySite.Departments == null)
                                        {
                                            // Departments is created lazily, so a site with no
                                            // kept department leaves it null.
                                            inventorySite.Departments = new List<ALC_InventoryDepartments>();
                                        }
                                        inventorySite.Departments.Add(inventoryDepartmentItem);
                                    }
                                }
                                else
                                {
                                    //add department into sites
                                    if (inventorySite.Departments == null)
                                    {
                                        inventorySite.Departments = new List<ALC_InventoryDepartments>();
                                    }
                                    inventorySite.Departments.Add(inventoryDepartmentItem);
                                }
                            }
                            //End of Inventory Departments list
                        }
                    }

                    // A null, empty or "null" siteId keeps every returned site. Otherwise only the
                    // site whose Id equals siteId goes into the result.
                    if (!String.IsNullOrEmpty(inventoryRenderData.siteId) && inventoryRenderData.siteId != "null")
                    {
                        if(inventorySite.Id == inventoryRenderData.siteId)
                        {
                            retList.Add(inventorySite);
                        }
                    }
                    else
                    {
                        retList.Add(inventorySite);
                    }
                }
            }
            //End of Inventory Sites list

            //to create business inteligence variables
            if(inventoryPage != null)
            {
                // The second pass ignores every render-data filter. It walks all sites,
                // departments, items and barcodes to build the page's dictionaries.
                if (queryResult.size > 0)
                {
                    foreach (SalesforceRecord siteItem in queryResult.records)
                    {
                        // This site object only supplies the Id used as the dictionary key. It is
                        // never added to the result list.
                        ALC_InventorySite inventorySite = new ALC_InventorySite();
                        inventorySite.Id = siteItem.SFDC_ID;
                        // The per-site dictionaries are created once per site id. A site id that
                        // repeats in the reply adds into the same entries.
                        if(!inventoryItemsBI.ContainsKey(inventorySite.Id))
                        {
                            inventoryItemsBI.Add(inventorySite.Id,new Dictionary<string,ALC_InventoryItems>());
                        }
                        if(!inventoryDepartmentsBI.ContainsKey(inventorySite.Id))
                        {
                            inventoryDepartmentsBI.Add(inventorySite.Id, new Dictionary<string, Dictionary<string, ALC_InventoryDepartments>>());
                        }
                        if(!inventoryBarcodesBI.ContainsKey(inventorySite.Id))
                        {
                            inventoryBarcodesBI.Add(inventorySite.Id, new Dictionary<string,Dictionary<string,List<ALCBarcode>>>());
                        }

                        object[] masterDeparmentList = null;
                        if (siteItem.fieldDictionary.ContainsKey("Departments"))
                        {
                            // The single-record shape is wrapped into one element, as in the first
                            // pass.
                            if (!siteItem.fieldDictionary["Departments"].GetType().IsArray)
                            {
                                masterDeparmentList = new object[] { siteItem["Departments"] as SalesforceRecord };
                            }
                            else
                            {
                                masterDeparmentList = ((siteItem.fieldDictionary.ContainsKey("Departments")) ? siteItem["Departments"] : null) as object[];
                            }
                        }

                        if((masterDeparmentList != null ? masterDeparmentList.Length : 0 ) > 0)
                        {
                            // Each department is read with every count, so its totals can seed the
                            // per-item department copies further down.
                            foreach (SalesforceRecord deparmentsItem in masterDeparmentList)
                            {
                                ALC_InventoryDepartments inventoryDepartmentItem = new ALC_InventoryDepartments();
                                inventoryDepartmentItem.Id = deparmentsItem.SFDC_ID;
                                inventoryDepartmentItem.Name = ((deparmentsItem.fieldDictionary.ContainsKey("Name")) ? deparmentsItem["Name"] : "") as string;
                                inventoryDepartmentItem.Count = (deparmentsItem.fieldDictionary.ContainsKey("Count")) ? (int)deparmentsItem["Count"] : 0;
                                inventoryDepartmentItem.FullCount = (deparmentsItem.fieldDictionary.ContainsKey("FullCount")) ? (int)deparmentsItem["FullCount"] : 0;
                                inventoryDepartmentItem.EmptyCount = (deparmentsItem.fieldDictionary.ContainsKey("EmptyCount")) ? (int)deparmentsItem["EmptyCount"] : 0;

                                object[] masterItemsList = null;
                                if (deparmentsItem.fieldDictionary.ContainsKey("Items"))
                                {
                                    // The single-item shape is wrapped the same way.
                                    if (!deparmentsItem.fieldDictionary["Items"].GetType().IsArray)
                                    {
                                        masterItemsList = new object[] { deparmentsItem["Items"] as SalesforceRecord };
                                    }
                                    else
                                    {
                                        masterItemsList = ((deparmentsItem.fieldDictionary.ContainsKey("Items")) ? deparmentsItem["Items"] : null) as object[];
                                    }
                                }

                                if ((masterItemsList != null ? masterItemsList.Length : 0) > 0)
                                {
                                    foreach (SalesforceRecord itemsItem in masterItemsList)
                                    {
                                        ALC_InventoryItems inventoryItemsItem = new ALC_InventoryItems();
                                        inventoryItemsItem.Id = itemsItem.SFDC_ID;
                                        // Item fields use the same defaults and parsing as the
                                        // first pass. EndBalance that fails to parse ends as 0.
                                        inventoryItemsItem.Name = ((itemsItem.fieldDictionary.ContainsKey("Name")) ? itemsItem["Name"] : "") as string;
                                        inventoryItemsItem.Count = (itemsItem.fieldDictionary.ContainsKey("Count")) ? (int)itemsItem["Count"] : 0;
                                        inventoryItemsItem.FullCount = (itemsItem.fieldDictionary.ContainsKey("FullCount")) ? (int)itemsItem["FullCount"] : 0;
                                        inventoryItemsItem.EmptyCount = (itemsItem.fieldDictionary.ContainsKey("EmptyCount")) ? (int)itemsItem["EmptyCount"] : 0;
                                        inventoryItemsItem.EndBalance = 0;
                                        if (itemsItem.fieldDictionary.ContainsKey("EndBalance"))
                                        {
                                            int tmpEndBalance = 0;
                                            int.TryParse(itemsItem["EndBalance"] as string, out tmpEndBalance);
                                            inventoryItemsItem.EndBalance = tmpEndBalance;
                                        }
                                        inventoryItemsItem.CylinderPicture = ((itemsItem.fieldDictionary.ContainsKey("CylinderPicture")) ? itemsItem["CylinderPicture"] : "") as string;
                                        inventoryItemsItem.CylinderColor = ((itemsItem.fieldDictionary.ContainsKey("CylinderColor")) ? itemsItem["CylinderColor"] : "") as string;
                                        inventoryItemsItem.ShortDescription = ((itemsItem.fieldDictionary.ContainsKey("ShortDescription")) ? itemsItem["ShortDescription"] : "") as string;

                                        // In this pass barcodes are always collected, whatever
                                        // itemId holds.
                                        object[] masterBarcodeList = null;
                                        if (itemsItem.fieldDictionary.ContainsKey("Barcodes"))
                                        {
                                            // The single-barcode shape is wrapped so the loop sees
                                            // one element.
                                            if (!itemsItem.fieldDictionary["Barcodes"].GetType().IsArray)
                                            {
                                                masterBarcodeList = new object[] { itemsItem["Barcodes"] as SalesforceRecord };
                                            }
                                            else
                                            {
                                                masterBarcodeList = ((itemsItem.fieldDictionary.ContainsKey("Barcodes")) ? itemsItem["Barcodes"] : null) as object[];
                                            }
                                        }

                                        if ((masterBarcodeList != null ? masterBarcodeList.Length : 0) > 0)
                                        {
                                            foreach (SalesforceRecord barcodesItem in masterBarcodeList)
                                            {
                                                ALCBarcode singleBarcode = new ALCBarcode();
                                                // Barcode text, delivery date and Full follow the
                                                // same rules as in the first pass.
                                                singleBarcode.Barcode = (barcodesItem.fieldDictionary.ContainsKey("Name")) ? barcodesItem["Name"] as string : "";
                                                singleBarcode.DeliveredDate = (barcodesItem.fieldDictionary.ContainsKey("Delivered_date_c")) ? barcodesItem["Delivered_date_c"] as string : "";
                                                if (barcodesItem.fieldDictionary.ContainsKey("Full_c"))
                                                {
                                                    if (barcodesItem["Full_c"] as string == "true")
                                                    {
                                                        singleBarcode.Full = true;
                                                    }
                                                    else
                                                    {
                                                        singleBarcode.Full = false;
                                                    }
                                                }
                                                // The item name is taken from Item_both__c, and
                                                // the last barcode wins.
                                                if (barcodesItem.fieldDictionary.ContainsKey("Item_r") && barcodesItem["Item_r"] is SalesforceRecord)
                                                {
                                                    SalesforceRecord item1 = barcodesItem["Item_r"] as SalesforceRecord;
                                                    inventoryItemsItem.Name = ((item1.fieldDictionary.ContainsKey("Item_both__c")) ? item1["Item_both__c"] : "") as string;
                                                }
                                                // Barcodes stays null for an item with no barcode
                                                // records, and that null is what later gets stored
                                                // in the barcode dictionary.
                                                if (inventoryItemsItem.Barcodes == null)
                                                {
                                                    inventoryItemsItem.Barcodes = new List<ALCBarcode>();
                                                }
                                                inventoryItemsItem.Barcodes.Add(singleBarcode);
                                            }
                                        }

                                        // The first occurrence of an item in a site is stored as
                                        // is. A later occurrence in another department adds its
                                        // counts into that stored object. For example, item X with
                                        // FullCount 3 in department A and FullCount 2 in
                                        // department B ends with FullCount 5.
                                        if (!inventoryItemsBI[inventorySite.Id].ContainsKey(inventoryItemsItem.Id))
                                        {
                                            inventoryItemsBI[inventorySite.Id].Add(inventoryItemsItem.Id, inventoryItemsItem);
                                        }
                                        else
                                        {
                                            // Only the three counts are summed. Name, EndBalance,
                                            // pictures and barcodes stay as they were in the first
                                            // department where the item appeared.
                                            inventoryItemsBI[inventorySite.Id][inventoryItemsItem.Id].EmptyCount += inventoryItemsItem.EmptyCount;
                                            inventoryItemsBI[inventorySite.Id][inventoryItemsItem.Id].FullCount += inventoryItemsItem.FullCount;
                                            inventoryItemsBI[inventorySite.Id][inventoryItemsItem.Id].Count += inventoryItemsItem.Count;
                                        }

                                        // Creates the per-item map of departments the first time
                                        // an item is seen in a site.
                                        if ((!inventoryDepartmentsBI[inventorySite.Id].ContainsKey(inventoryItemsItem.Id))){
                                            inventoryDepartmentsBI[inventorySite.Id].Add(inventoryItemsItem.Id, new Dictionary<string, ALC_InventoryDepartments>());
                                        }
                                        // The copy is seeded with the department's own totals and
                                        // name. This keeps the department object in the displayed
                                        // tree separate from the dictionary entries.
                                        if (!inventoryDepartmentsBI[inventorySite.Id][inventoryItemsItem.Id].ContainsKey(inventoryDepartmentItem.Id)){
                                            ALC_InventoryDepartments tempInventoryDepartment = new ALC_InventoryDepartments();

                                            tempInventoryDepartment.Id = inventoryDepartmentItem.Id;
                                            tempInventoryDepartment.Count = inventoryDepartmentItem.Count;
                                            tempInventoryDepartment.EmptyCount = inventoryDepartmentItem.EmptyCount;
                                            tempInventoryDepartment.FullCount = inventoryDepartmentItem.FullCount;
                                            tempInventoryDepartment.Name = inventoryDepartmentItem.Name;

                                            inventoryDepartmentsBI[inventorySite.Id][inventoryItemsItem.Id].Add(inventoryDepartmentItem.Id,tempInventoryDepartment);
                                        }
                                        // The seeded counts are then replaced with this item's
                                        // counts in this department. For example, a department
                                        // with Count 10 holding item X with Count 4 gives a
                                        // [site][X][department] entry with Count 4.
                                        inventoryDepartmentsBI[inventorySite.Id][inventoryItemsItem.Id][inventoryDepartmentItem.Id].Count = inventoryItemsItem.Count;
                                        inventoryDepartmentsBI[inventorySite.Id][inventoryItemsItem.Id][inventoryDepartmentItem.Id].FullCount = inventoryItemsItem.FullCount;
                                        inventoryDepartmentsBI[inventorySite.Id][inventoryItemsItem.Id][inventoryDepartmentItem.Id].EmptyCount = inventoryItemsItem.EmptyCount;

                                        // Creates the per-item barcode map the first time an item
                                        // is seen in a site.
                                        if(!inventoryBarcodesBI[inventorySite.Id].ContainsKey(inventoryItemsItem.Id)){
                                        inventoryBarcodesBI[inventorySite.Id].Add(inventoryItemsItem.Id,new Dictionary<string,List<ALCBarcode>>());
                                        }
                                        // Stores a reference to the item's own barcode list, which
                                        // may be null. If the same item and department repeat, the
                                        // first list is kept.
                                        if(!inventoryBarcodesBI[inventorySite.Id][inventoryItemsItem.Id].ContainsKey(inventoryDepartmentItem.Id)){
                                            inventoryBarcodesBI[inventorySite.Id][inventoryItemsItem.Id].Add(inventoryDepartmentItem.Id, inventoryItemsItem.Barcodes);
                                        }
                                    }
                                }
                            }
                        }                        
                    }
                }

                // Each call replaces the page's three dictionaries with newly built ones, so no
                // data from an earlier call remains.
                inventoryPage.inventoryItemsBI = inventoryItemsBI;
                inventoryPage.inventoryDepartmentsBI = inventoryDepartmentsBI;
                inventoryPage.inventoryBarcodesBI = inventoryBarcodesBI;
            }

            // When a page is passed, the page's dictionaries are filled by this point. They may
            // cover more of the tree than the returned list does.
            return retList;
        }

        /// <summary>
        /// Delegates to SFGetAccessibleSitesList with no other work.
        /// </summary>
        public List<ALCSite> RetrieveAccessibleSites()
        {
            return this.SFGetAccessibleSitesList();

        }

        /// <summary>
        /// Fetches the sites the user can reach, with no site, location or search filter. Every
        /// filter is sent as the literal "null", and the refreshServitrax value comes from the
        /// app's settings.
        /// </summary>
        public List<ALCSite> SFGetAccessibleSitesList()
        {
            List<ALCSite> siteList = new List<ALCSite>(); 

            // The refreshServitrax setting is read through DependencyService on each call, so a
            // change to that setting takes effect on the next fetch.
            SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("RetrieveOrderDetailData",
                new Dictionary<string,string>()
                {
                    { "userType", App.Session.GetUserType().ToString()},
                    { "returnSiteId", "null"},
                    { "longitude", "null"},
                    { "latitude","null"},
                    { "searchParameter","null"},
                    { "refreshServitrax", DependencyService.Get<IApp>().GetSettings("RefreshServitrax") }
                });
            // A failed call gives an empty list.
            if(!pod.Success || pod.HasError)
            {
                return siteList;
            }
            QueryResult queryResult = pod.ResponseObject as QueryResult;
            if(queryResult.size > 0)
            {
                // Only the first returned record is read. The sites are the child records under
                // its SiteList field.
                SalesforceRecord record = queryResult.records[0];
                object[] siteListSubRecords = null;
                if (record.fieldDictionary.ContainsKey("SiteList"))
                {
                    // A single site comes back as a lone record, and it is wrapped so the loop
                    // runs once.
                    if (!record.fieldDictionary["SiteList"].GetType().IsArray)
                    {
                        // Error when there is only one
                        siteListSubRecords = new object[] { record["SiteList"] as SalesforceRecord };
                    }
                    else
                    {
                        // With several sites, SiteList already holds an array and is used as is.
                        siteListSubRecords = ((record.fieldDictionary.ContainsKey("SiteList")) ? record["SiteList"] : null) as object[];
                    }

                }

                // A null or empty SiteList gives an empty result without any error.
                if ((siteListSubRecords != null ? siteListSubRecords.Length : 0) > 0)
                {
                    foreach (SalesforceRecord subrecord in siteListSubRecords)
                    {
                        ALCSite site = new ALCSite();
                        site.id = subrecord.SFDC_ID;
                        // Name and Number both come from the Name field. Here a missing value
                        // gives null, unlike the "" used by the inventory mapping.
                        site.Name = subrecord.fieldDictionary.ContainsKey("Name") ? subrecord.fieldDictionary["Name"] as string : null;
                        site.Number = subrecord.fieldDictionary.ContainsKey("Name") ? subrecord.fieldDictionary["Name"] as string : null;
                        // The account number is read through the related Account__r record. It is
                        // null when that record or its field is missing.
                        SalesforceRecord account = subrecord.fieldDictionary.ContainsKey("Account__r") ? subrecord["Account__r"] as SalesforceRecord : null;
                        site.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ?  account["Oracle_Account_Number__c"] as string : null;

                        //AddressStreet || AddressStreet+AddressCity || AddressStreet+AddressCity+AddressProvince
                        site.AddressStreet = subrecord.fieldDictionary.ContainsKey("Address__c") ? subrecord.fieldDictionary["Address__c"] as string : "";
                        // Every part after the street carries a leading ", " so the parts can be
                        // joined in order. For example, street "A" with city "B" reads "A, B". A
                        // missing part gives "". Because the value is joined as an object, a null
                        // value still yields ", ".
                        site.AddressCity = subrecord.fieldDictionary.ContainsKey("City__c") ? ", " + subrecord.fieldDictionary["City__c"] : "";
                        site.AddressProvince = subrecord.fieldDictionary.ContainsKey("Province__c") ? ", " + subrecord.fieldDictionary["Province__c"] : "";
                        site.AddressCountry = subrecord.fieldDictionary.ContainsKey("Address_Country__c") ? ", " + subrecord.fieldDictionary["Address_Country__c"] : "";
                        site.AddressPostalCode = subrecord.fieldDictionary.ContainsKey("Postal_Code__c") ? ", " + subrecord.fieldDictionary["Postal_Code__c"] : "";

                        // These fields are read as text. Each is null when missing or when the
                        // value is not a string.
                        site.PORequired = subrecord.fieldDictionary.ContainsKey("PO_Required__c") ?  subrecord.fieldDictionary["PO_Required__c"] as string : null;
                        site.LocationID = subrecord.fieldDictionary.ContainsKey("Location_ID__c") ? subrecord.fieldDictionary["Location_ID__c"] as string : null;
                        site.Calendar = subrecord.fieldDictionary.ContainsKey("Calendar__c") ? subrecord.fieldDictionary["Calendar__c"] as string : null;
                        site.NextDelivery = subrecord.fieldDictionary.ContainsKey("Next_Delivery__c") ? subrecord.fieldDictionary["Next_Delivery__c"] as string : null;
                        // Sites are added in the order the reply lists them, with no filtering or
                        // de-duplication.
                        siteList.Add(site);
                    }
                }

            }
            return siteList;
        }

        /// <summary>
        /// Delegates to SFGetNotifiesList with the same three optional ids.
        /// </summary>
        public List<ALCNotifies> RetrieveNotifiesList(string returnSiteId = null, string selectedDepartmentId = null, string selectedSiteId = null)
        {
            return this.SFGetNotifiesList(returnSiteId,selectedDepartmentId,selectedSiteId);
        }

        /// <summary>
        /// Fetches the contacts for notifications for the given site and department selection. Each
        /// id left null is sent as the literal "null".
        /// </summary>
        public List<ALCNotifies> SFGetNotifiesList(string returnSiteId = null, string selectedDepartmentId = null, string selectedSiteId = null)
        {
            SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("RetrieveNotifies",
                new Dictionary<string, string>()
                {
                    { "userType", App.Session.GetUserType().ToString()},
                    { "returnSiteId", returnSiteId != null ? returnSiteId : "null"},
                    { "selectedDepartmentId", selectedDepartmentId != null ? selectedDepartmentId : "null"},
                    { "selectedSiteId",selectedSiteId != null ? selectedSiteId : "null"}
                });

            // The list stays empty on a failed call or a reply with no records.
            List<ALCNotifies> notifiesList = new List<ALCNotifies>();
            if (!pod.Success || pod.HasError)
            {
                return notifiesList;
            }

            QueryResult queryResult = pod.ResponseObject as QueryResult;
            if (queryResult.size > 0)
            {
                foreach (SalesforceRecord item in queryResult.records)
                {
                    // One ALCNotifies entry is created per returned record. A missing Name or
                    // Email becomes "".
                    ALCNotifies department = new ALCNotifies();
                    department.id = item.SFDC_ID;
                    department.Name = ((item.fieldDictionary.ContainsKey("Name")) ? item["Name"] : "") as string;
                    department.Email = ((item.fieldDictionary.ContainsKey("Email")) ? item["Email"] : "") as string;
                    notifiesList.Add(department);
                }
            }
            return notifiesList;
        }

        /// <summary>
        /// Delegates to SFGetDepartmentList, passing reduceToSite unchanged, and returns its list
        /// as is.
        /// </summary>
        public List<ALCDepartment> RetrieveDepartmentList(string reduceToSite)
        {
            List<ALCDepartment> aLCDepartments = this.SFGetDepartmentList(reduceToSite);
            return aLCDepartments;
        }

    }
}
