/*
 * Fetches open orders and audit inventory from custom Salesforce web services through the SOAP API
 * and turns the returned records into the app's model objects. SFGetPODOrderList sends a search
 * value and maps each record to an ALCOrder whose line items are keyed by record id.
 * SFGetAuditInventoryList sends the user type and site id and builds a nested site, department,
 * item and barcode tree. Both read each field only when its key is present, falling back to an
 * empty string or zero, and wrap a lone child record in a one-element array. The audit path sets
 * auditInventoryRetrieved and calls App.ScanComplete for PG_SelfAudit once the service call
 * returns, whether or not it succeeded.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using Xamarin.Forms;

using Dalvotra.SalesforceConnect;
using Newtonsoft.Json;


namespace DorsaTra.AlexMobile
{
	public partial class CurrentSession
	{
		/// <summary>
		/// Calls the RetrieveAvailableOrders service and converts its QueryResult records into
		/// ALCOrder objects. An empty list comes back both when nothing matches and when the call
		/// fails or reports an error, so the caller sees the same result in both cases.
		/// </summary>
		public List<ALCOrder> SFGetPODOrderList(string searchParameter)
		{
            // Create a web service 'parameter'
            Dictionary<string, string> parameters = new Dictionary<string, string>();

			// The search value is the only parameter and is sent under the key "searchParameter".
			parameters.Add("searchParameter", searchParameter);
            //Send the details to Pod to Orders class for retrieving the list of data
			SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("RetrieveAvailableOrders", parameters);
		
			List<ALCOrder> result = new List<ALCOrder>(); 
			// A failed call or one that reports an error returns the empty list built just above,
			// without reading the response.
			if (!pod.Success || pod.HasError)
			{
				return result;
			}
			QueryResult qr = pod.ResponseObject as QueryResult;
			if (qr.size > 0)
			{
				foreach (SalesforceRecord rr in qr.records)
				{
					// Each field below follows one pattern: a missing key gives "", while a
					// present value that is not a string becomes null through the `as string`
					// cast.
					ALCOrder currentCustomerOrder = new ALCOrder();

					//The way Salesforce stores a REST object is as a dictionary containing field name and value in the dictionary.

					currentCustomerOrder.Approval = (rr.fieldDictionary.ContainsKey("Approval") ? rr["Approval"] : "") as string;
					currentCustomerOrder.Comment = (rr.fieldDictionary.ContainsKey("Comment") ? rr["Comment"] : "") as string;
					currentCustomerOrder.DocumentNumber = (rr.fieldDictionary.ContainsKey("DocumentNumber") ? rr["DocumentNumber"] : "") as string;
					// The creation date is copied as the raw string from the OrderCreatedDate
					// field, with no date parsing.
					currentCustomerOrder.OrderDate = (rr.fieldDictionary.ContainsKey("OrderCreatedDate") ? rr["OrderCreatedDate"] : "") as string;
					currentCustomerOrder.OrderTakenBy = (rr.fieldDictionary.ContainsKey("OrderTakenBy") ? rr["OrderTakenBy"] : "") as string;
					currentCustomerOrder.PaymentMethod = (rr.fieldDictionary.ContainsKey("PaymentMethod") ? rr["PaymentMethod"] : "") as string;
					currentCustomerOrder.PO = (rr.fieldDictionary.ContainsKey("PO") ? rr["PO"] : "") as string;
					currentCustomerOrder.ShipmentMethod = (rr.fieldDictionary.ContainsKey("ShipmentMethod") ? rr["ShipmentMethod"] : "") as string;
					currentCustomerOrder.Site = (rr.fieldDictionary.ContainsKey("Site") ? rr["Site"] : "") as string;
					currentCustomerOrder.Status = (rr.fieldDictionary.ContainsKey("Status") ? rr["Status"] : "") as string;
					// Total stays a string here, so any numeric use of it needs its own parsing.
					currentCustomerOrder.Total = (rr.fieldDictionary.ContainsKey("Total") ? rr["Total"] : "") as string;
					currentCustomerOrder.Warehouse = (rr.fieldDictionary.ContainsKey("Warehouse") ? rr["Warehouse"] : "") as string;
					// Stays null when the record has no LineItems key, which gives a count of zero
					// below and an empty LineItems dictionary.
					Object[] orderLineItems = null;
					if (rr.fieldDictionary.ContainsKey("LineItems"))
					{
						//This is an SF thing, if there is only one item, no idea why SF returns it as an object instead of an array!!
						if (!rr.fieldDictionary["LineItems"].GetType().IsArray)
						{
							// A single line item arrives as one record rather than an array, so it
							// is wrapped in a one-element array. The loop below then handles one
							// or many items the same way.
							orderLineItems = new Object[] { (rr["LineItems"] as SalesforceRecord) };
						}
						else
						{
							// The ContainsKey test repeats the outer check and is true at this
							// point, so this branch simply casts the value to an object array.
							orderLineItems = (rr.fieldDictionary.ContainsKey("LineItems") ? rr["LineItems"] : null) as Object[];
						}
					}
					//Now there is an array: finally!
					int cntOrderItems = orderLineItems == null ? 0 : orderLineItems.Length;
					// Keyed by each line item's SFDC_ID, so two line items with the same id would
					// make Add throw an ArgumentException.
					Dictionary<string, ALCOrderLineItem> lineItems = new Dictionary<string, ALCOrderLineItem>();
					//Loop over the array of SalesforceRecords(orderLineItem) and act upon them accordingly
					if (cntOrderItems > 0)
					{
						// Each array element is cast to SalesforceRecord by the foreach, so an
						// element of any other type throws an InvalidCastException.
						foreach (SalesforceRecord orderLineItem in orderLineItems)
						{
							ALCOrderLineItem newLineItem = new ALCOrderLineItem();
							//The SFDC_ID of OrderLineItem will become the Row number in the grid view, the most accurate way of finding what record was selected, in theory SFDC_IDs are supposed to be unique and are a 18 character long
							newLineItem.id = orderLineItem.SFDC_ID;
							newLineItem.Name = (orderLineItem.fieldDictionary.ContainsKey("Name") ? orderLineItem["Name"] : "") as string;
							//if the app is being used from a depot clerk account then deliver page needs to display Shipped Quantity to be delivered.
							if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
							{
								// For depot clerks the shipped quantity fills OrderedQuantity. The
								// invariant culture makes "2.5" parse as 2.5 whatever the device
								// locale. A missing field parses "0" to 0.0, while a present
								// non-string value becomes null and makes double.Parse throw.
								newLineItem.OrderedQuantity = double.Parse((orderLineItem.fieldDictionary.ContainsKey("Shipped_Quantity__c") ? orderLineItem["Shipped_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);
							}
							else
							{
								// All other user types see the ordered quantity, with the same
								// parsing and defaults as the shipped quantity.
								newLineItem.OrderedQuantity = double.Parse((orderLineItem.fieldDictionary.ContainsKey("Ordered_Quantity__c") ? orderLineItem["Ordered_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);
					
							}
							// Every user type reads the returned quantity from the same field,
							// using the same "0" default and invariant parsing.
							newLineItem.ReturnedQuantity = double.Parse((orderLineItem.fieldDictionary.ContainsKey("Returned_Quantity__c") ? orderLineItem["Returned_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);
							// Item__r holds the related item record; it becomes null when the key
							// is missing or the value is not a SalesforceRecord.
							SalesforceRecord goodsItem = (orderLineItem.fieldDictionary.ContainsKey("Item__r") ? orderLineItem["Item__r"] : null) as SalesforceRecord;
							// An ALCItem is created even without a related record, so ItemObject
							// is never null; it just keeps default field values in that case.
							ALCItem cylinderItem = new ALCItem();
							if (goodsItem != null)
							{
								cylinderItem.id = goodsItem.SFDC_ID;
								cylinderItem.Name = (goodsItem.fieldDictionary.ContainsKey("Name") ? goodsItem["Name"] : "") as string;
								cylinderItem.HarmonyItem = (goodsItem.fieldDictionary.ContainsKey("Harmony_Item__c") ? goodsItem["Harmony_Item__c"] : "") as string;
							}
							newLineItem.ItemObject = cylinderItem;
							// The dictionary key is the same SFDC_ID stored in newLineItem.id, so
							// a selected entry can be looked up by its id.
							lineItems.Add(orderLineItem.SFDC_ID, newLineItem);
						}
					}
					currentCustomerOrder.LineItems = lineItems;
					currentCustomerOrder.OrderTakenByName = (rr.fieldDictionary.ContainsKey("OrderTakenByName") ? rr["OrderTakenByName"] : "") as string;
					currentCustomerOrder.SiteName = (rr.fieldDictionary.ContainsKey("SiteName") ? rr["SiteName"] : "") as string;
					currentCustomerOrder.SiteNumber = (rr.fieldDictionary.ContainsKey("SiteNumber") ? rr["SiteNumber"] : "") as string;
                    currentCustomerOrder.AccountNumber = (rr.fieldDictionary.ContainsKey("AccountNumber") ? rr["AccountNumber"] : "") as string;
                    currentCustomerOrder.Name = (rr.fieldDictionary.ContainsKey("Name") ? rr["Name"] : "") as string;
					//Add the converted customrecord to the order.
					result.Add(currentCustomerOrder);
				}
			}
			return result;


		}
        /// <summary>
        /// Passes straight through to SFGetAuditInventoryList and returns its list unchanged.
        /// </summary>
        public List<ALC_InventorySite> RetrieveAuditInventory(InventoryRenderData inventoryRenderData)
        {
            return SFGetAuditInventoryList(inventoryRenderData);
        }
        /// <summary>
        /// Calls the RetrieveAuditInventory service and builds the inventory tree from the returned
        /// site records. Any failure still signals scan completion to PG_SelfAudit and returns an
        /// empty list.
        /// </summary>
        public List<ALC_InventorySite> SFGetAuditInventoryList(InventoryRenderData inventoryRenderData)
        {
            var parameters = new Dictionary<string, string>();
            // The user type is sent as its ToString text, together with the site id from the
            // render data under the key "esrSiteId".
            parameters.Add("userType", App.Session.GetUserType().ToString());
            parameters.Add("esrSiteId", inventoryRenderData.siteId);
            SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("RetrieveAuditInventory", parameters);

            List<ALC_InventorySite> result = new List<ALC_InventorySite>();
            if (!pod.Success || pod.HasError)
            {
                // The flag marks that retrieval has finished, not that it succeeded, so it is set
                // on this failure path as well.
                auditInventoryRetrieved = true;
                // The same completion call as on success is made, with an empty result returned.
                App.ScanComplete(null, typeof(PG_SelfAudit), null, true, null);
                return result;
            }
            auditInventoryRetrieved = true;
            QueryResult qr = pod.ResponseObject as QueryResult;
            if (qr.size > 0)
            {
                foreach (SalesforceRecord salesforceSite in qr.records)
                {
                    // Fill up the inventory Site
                    ALC_InventorySite currentInventorySite = new ALC_InventorySite();
                    currentInventorySite.Id = salesforceSite.SFDC_ID;
                    currentInventorySite.Name = (salesforceSite.fieldDictionary.ContainsKey("Name") ? salesforceSite["Name"] : "") as string;
                    // Number is filled from the Name field, the same source as Name.
                    currentInventorySite.Number = (salesforceSite.fieldDictionary.ContainsKey("Name") ? salesforceSite["Name"] : "") as string;
                    // The value is unboxed with (int), so it must be stored as a boxed int; a
                    // string value would throw an InvalidCastException. A missing key gives 0.
                    currentInventorySite.Count = salesforceSite.fieldDictionary.ContainsKey("Count") ? (int)salesforceSite["Count"] : 0;
                    // Starting with an empty list means a site with no departments has an empty
                    // Departments list rather than null.
                    currentInventorySite.Departments = new List<ALC_InventoryDepartments>();
                    Object[] InventoryDepartments = null;
                    if (salesforceSite.fieldDictionary.ContainsKey("Departments"))
                    {
                        // A lone department record is wrapped into a one-element array, the same
                        // way line items are handled in the order method.
                        if (!salesforceSite.fieldDictionary["Departments"].GetType().IsArray)
                        {
                            InventoryDepartments = new Object[] { (salesforceSite["Departments"] as SalesforceRecord) };
                        }
                        else
                        {
                            InventoryDepartments = (salesforceSite.fieldDictionary.ContainsKey("Departments") ? salesforceSite["Departments"] : null) as Object[];
                        }
                    }
                    // Zero when the Departments key is absent, which skips the department loop and
                    // keeps the empty list.
                    int cntInventoryDepartments = InventoryDepartments != null ? InventoryDepartments.Length : 0;
                    //Loop over the array of SalesforceRecords(InventoryDepartments) and act upon them accordingly
                    if (cntInventoryDepartments > 0)
                    {
                        foreach (SalesforceRecord salesforceDepartment in InventoryDepartments)
                        {
                            ALC_InventoryDepartments currentInventoryDepartment = new ALC_InventoryDepartments();
                            currentInventoryDepartment.Id = salesforceDepartment.SFDC_ID;
                            currentInventoryDepartment.Name = (salesforceDepartment.fieldDictionary.ContainsKey("Name") ? salesforceDepartment["Name"] : "") as string;
                            // Uses the same (int) unboxing and 0 default as the site count.
                            currentInventoryDepartment.Count = salesforceDepartment.fieldDictionary.ContainsKey("Count") ? (int)salesforceDepartment["Count"] : 0;
                            //InventoryDepartment adding the items
                            currentInventoryDepartment.Items = new List<ALC_InventoryItems>();
                            Object[] InventoryItems = null;
                            if (salesforceDepartment.fieldDictionary.ContainsKey("Items"))
                            {
                                if (!salesforceDepartment.fieldDictionary["Items"].GetType().IsArray)
                                {
                                    InventoryItems = new Object[] { (salesforceDepartment["Items"] as SalesforceRecord) };
                                }
                                else
                                {
                                    // An array value is used as it is; the repeated ContainsKey
                                    // test is true here.
                                    InventoryItems = (salesforceDepartment.fieldDictionary.ContainsKey("Items") ? salesforceDepartment["Items"] : null) as Object[];
                                }
                            }
                            int cntInventoryItems = InventoryItems != null ? InventoryItems.Length : 0;
                            //Loop over the array of SalesforceRecords(InventoryItem) and act upon them accordingly
                            if (cntInventoryItems > 0)
                            {
                                foreach (SalesforceRecord salesforceinventoryItem in InventoryItems)
                                {
                                    //Gathering the Items
                                    ALC_InventoryItems currentInventoryItem = new ALC_InventoryItems();
                                    currentInventoryItem.Id = salesforceinventoryItem.SFDC_ID;
                                    currentInventoryItem.Name = (salesforceinventoryItem.fieldDictionary.ContainsKey("Name") ? salesforceinventoryItem["Name"] : "") as string;
                                    currentInventoryItem.Count = salesforceinventoryItem.fieldDictionary.ContainsKey("Count") ? (int)salesforceinventoryItem["Count"] : 0;
                                    currentInventoryItem.HItem = (salesforceinventoryItem.fieldDictionary.ContainsKey("HItem") ? salesforceinventoryItem["HItem"] : "") as string;
                                    currentInventoryItem.Barcodes = new List<ALCBarcode>();
                                    // EndBalance stays 0 unless a parsable EndBalance field is
                                    // present.
                                    currentInventoryItem.EndBalance = 0;

                                    if (salesforceinventoryItem.fieldDictionary.ContainsKey("EndBalance"))
                                    {
                                        // TryParse sets the out value to 0 when it fails. For
                                        // example, "12" gives 12, while "abc", an empty string or
                                        // a non-string value (null after the cast) all give 0.
                                        int.TryParse(salesforceinventoryItem["EndBalance"] as string, out int entBalanceVar);
                                        currentInventoryItem.EndBalance = entBalanceVar;
                                    }

                                    // The picture, color and description fields are copied as
                                    // strings with "" as the default.
                                    currentInventoryItem.CylinderPicture = (salesforceinventoryItem.fieldDictionary.ContainsKey("CylinderPicture") ? salesforceinventoryItem["CylinderPicture"] : "") as string;
                                    currentInventoryItem.CylinderColor = (salesforceinventoryItem.fieldDictionary.ContainsKey("CylinderColor") ? salesforceinventoryItem["CylinderColor"] : "") as string;
                                    currentInventoryItem.ShortDescription = (salesforceinventoryItem.fieldDictionary.ContainsKey("ShortDescription") ? salesforceinventoryItem["ShortDescription"] : "") as string;
                                    currentInventoryItem.Description = (salesforceinventoryItem.fieldDictionary.ContainsKey("Description") ? salesforceinventoryItem["Description"] : "") as string;
                                    currentInventoryItem.DescriptionFR = (salesforceinventoryItem.fieldDictionary.ContainsKey("DescriptionFR") ? salesforceinventoryItem["DescriptionFR"] : "") as string;
                                    
                                    Object[] allBarcodes = null;
                                    if (salesforceinventoryItem.fieldDictionary.ContainsKey("Barcodes"))
                                    {
                                        if (!salesforceinventoryItem.fieldDictionary["Barcodes"].GetType().IsArray)
                                        {
                                            // A lone barcode record is wrapped so the barcode loop
                                            // can treat it like an array.
                                            allBarcodes = new Object[] { (salesforceinventoryItem["Barcodes"] as SalesforceRecord) };
                                        }
                                        else
                                        {
                                            allBarcodes = (salesforceinventoryItem.fieldDictionary.ContainsKey("Barcodes") ? salesforceinventoryItem["Barcodes"] : null) as Object[];
                                        }
                                    }
                                    int cntBarcodeItems = allBarcodes != null ? allBarcodes.Length : 0;
                                    //Loop over the array of SalesforceRecords(Barcode) and act upon them accordingly
                                    if (cntBarcodeItems > 0)
                                    {
                                        foreach (SalesforceRecord salesforceBarcodeItem in allBarcodes)
                                        {
                                            //Gathering the Barcodes to render
                                            ALCBarcode currentBarcode = new ALCBarcode();
                                            // The barcode text comes from the record's Name field,
                                            // and BarcodeId from its Id field rather than from
                                            // SFDC_ID.
                                            currentBarcode.Barcode = (salesforceBarcodeItem.fieldDictionary.ContainsKey("Name") ? salesforceBarcodeItem["Name"] : "") as string;
                                            currentBarcode.BarcodeId = (salesforceBarcodeItem.fieldDictionary.ContainsKey("Id") ? salesforceBarcodeItem["Id"] : "") as string;

                                            // The delivered date is read from the
                                            // "Delivered_date_c" key and kept as a raw string.
                                            currentBarcode.DeliveredDate = (salesforceBarcodeItem.fieldDictionary.ContainsKey("Delivered_date_c") ? salesforceBarcodeItem["Delivered_date_c"] : "") as string;

                                            // Creates the list before Add if it is null, so Add
                                            // cannot run against a null list.
                                            if (currentInventoryItem.Barcodes == null)
                                            {
                                                currentInventoryItem.Barcodes = new List<ALCBarcode>();
                                            }
                                            currentInventoryItem.Barcodes.Add(currentBarcode);

                                        }
                                    }
                                    //Adding the Items
                                    if (currentInventoryDepartment.Items == null)
                                    {
                                        currentInventoryDepartment.Items = new List<ALC_InventoryItems>();
                                    }
                                    // The item is appended only after all its barcodes are
                                    // attached, so departments hold finished items.
                                    currentInventoryDepartment.Items.Add(currentInventoryItem);
                                }
                            }
                            //Adding Departments
                            if (currentInventorySite.Departments == null)
                            {
                                currentInventorySite.Departments = new List<ALC_InventoryDepartments>();
                            }
                            // The department is appended after all its items are built, and the
                            // site is added to the result after all its departments.
                            currentInventorySite.Departments.Add(currentInventoryDepartment);
                        }
                    }
                    //Adding the customrecord to the Inventory list.
                    result.Add(currentInventorySite);
                }
            }
            // Completion is signalled only after the full tree is built, and then the list is
            // returned to the caller.
            App.ScanComplete(null, typeof(PG_SelfAudit), null, true, null);
            return result;
        }
        //External calls to use with generic table
        public void RetrieveInventory(PG_Inventory inventoryPage, InventoryRenderData inventoryRenderData)
        {
            // Loads the inventory through SFGetInventoryList with both the render data and the
            // page, then passes the list to the page's DisplayInventory.
            List<ALC_InventorySite> inventory = SFGetInventoryList(inventoryRenderData, inventoryPage);
            inventoryPage.DisplayInventory(inventory);

        }

    }
}
