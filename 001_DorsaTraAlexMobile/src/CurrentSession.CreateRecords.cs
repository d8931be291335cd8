/*
 * Sends the app's create, delete, order and notification requests to custom Salesforce web
 * services and reports each outcome back to the page that asked for it. Most methods build a
 * string dictionary of parameters, call Salesforce.SoapAPI, cast the response to QueryResult and
 * read a "status" or "success" field from its records. CreateSfdcRecords is the shared create
 * path: it serialises same-object records to JSON for the "ALCCreate" service and is used by the
 * favorite, department, contact and order methods. PlaceEUOrder creates the order header first and
 * then its line items under the returned order id. Results reach pages through exact-type checks.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Net.Http;
using System.Linq;
using Newtonsoft.Json;
using Dalvotra.SalesforceConnect;

namespace DorsaTra.AlexMobile
{
	public partial class CurrentSession
	{
		/// <summary>
		/// Sends the audit's barcode lists, comments, site, signature and contact to
		/// "CreateAuditCase" and shows the first "status" value on the page. Only the literal "Case
		/// Created" clears the saved audit comment and scanned barcodes. A null response or zero
		/// records shows a generic error and then sets auditInventoryProcessed to false; any
		/// response with records returns early and leaves that flag unchanged.
		/// </summary>
		public void CreateAuditCase(PG_SelfAudit pg, string matchedBarcodes, string excededBarcodes, string notFoundBarcodes, string comments, string siteId, string signature, string contactId)
		{
			DependencyService.Get<IApp>().WriteToConsole(matchedBarcodes);
			DependencyService.Get<IApp>().WriteToConsole(excededBarcodes);
			DependencyService.Get<IApp>().WriteToConsole(notFoundBarcodes);

			var queryResultValue = Salesforce.SoapAPI.CallCustomWebService("CreateAuditCase",
				new Dictionary<string, string>(){ 
					{ "userType", App.Session.GetUserType().ToString()},{ "matchedBarcodes", matchedBarcodes},{ "excededBarcodes", excededBarcodes},{ "notFoundBarcodes", notFoundBarcodes}, { "comments", comments},
					{ "siteId", siteId}, { "signature", signature }, { "contactId", contactId }
				}).ResponseObject as QueryResult;

			if (queryResultValue == null)
			{
				pg.ShowResult("Something went wrong.");
			}
			else
			{
				if (queryResultValue.size > 0)
				{
					foreach (SalesforceRecord record in queryResultValue.records)
					{
						if (record.fieldDictionary.ContainsKey("status"))
						{
							var success = record.fieldDictionary["status"] as string;
							if (pg != null)
							{
								// Status strings other than "Case Created" are still shown to the
								// user, but the stored audit data is kept so it can be sent again.
								if (success == "Case Created")
								{
									SaveAuditComment("");
									// reset scanned barcodes
									SaveScannedBarcodes(new Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>>());
								}
								pg.ShowResult(success);
								return;
							}
						}
					}
					return;
				}
				pg.ShowResult("Something went wrong.");
			}
			auditInventoryProcessed = false;
			return;
		}

		/// <summary>
		/// Reports usage counters under short keys (bs, dd, ida, mo, o, uo); each int goes as its
		/// decimal string and the response is not read.
		/// </summary>
		public void AddTrackingDetail(int barcodeScans, int documentsDownloaded, int inventoryDetailsAccess, int moveOPerations, int orders, int updateOperations)
		{
			Salesforce.SoapAPI.CallCustomWebService("AddTrackingDetail",
				new Dictionary<string, string>(){
					{"bs", barcodeScans.ToString()},{"dd",documentsDownloaded.ToString()},{"ida", inventoryDetailsAccess.ToString()},
					{"mo", moveOPerations.ToString()},{"o", orders.ToString()},{"uo", updateOperations.ToString()}
				});
		}

		/// <summary>
		/// Asks "RetrieveExistentContact" about the sign-up data and hands the first "status"
		/// value, with the original dictionary, to the page. The indexer reads throw
		/// KeyNotFoundException unless createRecord holds all eight keys. Records without "status"
		/// produce no callback at all.
		/// </summary>
		public void CreateSfdcContactRecordOnSignup(PG_SignUp pg, Dictionary<string, string> createRecord)
		{
			var queryResultValue = Salesforce.SoapAPI.CallCustomWebService("RetrieveExistentContact",
				new Dictionary<string, string>(){
					{"firstName", createRecord["firstName"]},{"lastName", createRecord["lastName"]},{"email", createRecord["email"]},
					{"phone", createRecord["phone"]},{"mobilePhone", createRecord["mobilePhone"]},{"zipCode", createRecord["zipCode"]},
					{"forcingCaseUpdate", createRecord["forcingCaseUpdate"]},{"accountNumber", createRecord["accountNumber"]},
				}).ResponseObject as QueryResult;

			if (queryResultValue == null)
			{
				pg.CreateContact("Something went wrong.", null);
				return;
			}

			if (queryResultValue.size > 0)
			{
				foreach (SalesforceRecord record in queryResultValue.records)
				{
					if (record.fieldDictionary.ContainsKey("status"))
					{
						var success = record.fieldDictionary["status"] as string;
						if (pg != null)
						{
							pg.CreateContact(success, createRecord);
							return;
						}
					}
				}
				return;
			}
			else
			{
				pg.CreateContact("Something went wrong.", null);
				return;
			}
		}

		/// <summary>
		/// Creates favorites when newState is true and deletes one when false, then reports through
		/// HandleFavoriteItemCallback. On create, one Favorite_Product__c with target quantity "1"
		/// is built per item id; only the first result record carrying "success" decides the
		/// outcome and supplies the new record id.
		/// </summary>
		public void HandleFavoriteItem(bool newState, List<string> favItemRecordIds, object page, string favRecordId = null, string siteId = null)
		{
			if (newState)
			{
				List<Dictionary<string, string>> createListContent = new List<Dictionary<string, string>>();
				foreach (string item in favItemRecordIds)
				{
					var favRecord = new Dictionary<string, string>();
					favRecord.Add("objectAPIName", "Favorite_Product__c");
					favRecord.Add("Item__c", item);
					favRecord.Add("Target_Quantity__c", "1");
					// The string "false" counts as no site, so the favorite is tied to the current
					// user instead of a site.
					if (siteId != null && siteId != "false")
					{
						favRecord.Add("Site__c", siteId);
					}
					else
					{
						favRecord.Add("User__c", App.Session.CurrentUser.UserInfo.userId);
					}
					createListContent.Add(favRecord);
				}
				QueryResult recordsCreatedResult = CreateSfdcRecords(createListContent)?.ResponseObject as QueryResult;
				if (recordsCreatedResult != null && recordsCreatedResult.size > 0)
				{
					foreach (SalesforceRecord record in recordsCreatedResult.records)
					{
						if (record.fieldDictionary.ContainsKey("success"))
						{
							var success = record.fieldDictionary["success"] as string;
							// Only the spellings "true", "TRUE" and "True" count as success;
							// anything else, including null, is false.
							var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
							HandleFavoriteItemCallback(page, status, record.SFDC_ID);
							return;
						}
					}
				}
				// Reached when creation returned nothing or no record had a "success" field.
				HandleFavoriteItemCallback(page, false);
				return;
			}
			else // Delete from db
			{
				// Deleting needs the favorite's own record id; without it the page is told the
				// action failed and no request is sent.
				if (string.IsNullOrEmpty(favRecordId))
				{
					HandleFavoriteItemCallback(page, false);
					return;
				}
				List<string> recordsToBeDeleted = new List<string>();
				recordsToBeDeleted.Add(favRecordId);
				QueryResult recordsCreatedResult = DeleteSfdcRecords(recordsToBeDeleted)?.ResponseObject as QueryResult;
				if (recordsCreatedResult != null && recordsCreatedResult.size > 0)
				{
					foreach (SalesforceRecord record in recordsCreatedResult.records)
					{
						if (record.fieldDictionary.ContainsKey("success"))
						{
							var success = record.fieldDictionary["success"] as string;
							var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
							HandleFavoriteItemCallback(page, status);
							return;
						}
					}
				}
				HandleFavoriteItemCallback(page, false);
				return;
			}
		}

		/// <summary>
		/// Resets the session's favoriteProductsGlobal to an empty dictionary, then forwards the
		/// result to the page. Matching uses GetType() equality, so a subclass of these pages, or
		/// any other page type, gets no callback.
		/// </summary>
		public void HandleFavoriteItemCallback(object sourcePage, bool state, string resultId = null)
		{
			App.Session.favoriteProductsGlobal = new Dictionary<string, List<ALCFavoriteProduct>>();
			if (sourcePage.GetType() == typeof(PG_BarcodeDetail))
			{
				var page = sourcePage as PG_BarcodeDetail;
				if (page != null)
					page.favoriteHandle(state, resultId);
			}
			if (sourcePage.GetType() == typeof(PG_MyListAdd))
			{
				var page = sourcePage as PG_MyListAdd;
				if (page != null)
					page.favoriteHandle(state, resultId);
			}
			if (sourcePage.GetType() == typeof(PG_MyList))
			{
				var page = sourcePage as PG_MyList;
				if (page != null)
					page.favoriteHandle(state, resultId);
			}
		}

		#region createEditDeleteRecords

		/// <summary>
		/// Concatenates each id into "&lt;ids&gt;id&lt;/ids&gt;" elements, for example ids a and b
		/// give "&lt;ids&gt;a&lt;/ids&gt;&lt;ids&gt;b&lt;/ids&gt;", and passes them to Delete.
		/// Returns null whenever the pod reports no success or an error.
		/// </summary>
		public SoapPod DeleteSfdcRecords(List<string> recordsToDelete)
		{
			string recordList = "";
			foreach (var item in recordsToDelete)
			{
				recordList += "<ids>" + item + "</ids>";
			}
			SoapPod result = null;
			result = Salesforce.SoapAPI.Delete(recordList);
			if (!result.Success || result.HasError)
			{
				return null;
			}
			return result;
		}

		/// <summary>
		/// Creates records of a single Salesforce object through "ALCCreate". Every dictionary must
		/// carry "objectAPIName" and all must name the same object, otherwise null is returned
		/// before any call. When pg is PG_Update, PG_Move or PG_BarcodeDetail the page is notified
		/// and null is returned, so callers that need the response must not pass such a page.
		/// </summary>
		public SoapPod CreateSfdcRecords(List<Dictionary<string, string>> recs, object pg = null)
		{
			string objectName = null;
			foreach (var kvp in recs)
			{
				if (!kvp.ContainsKey("objectAPIName"))
				{
					return null;
				}
				// The first non-empty objectAPIName becomes the object type that all later records
				// are compared against.
				if (string.IsNullOrEmpty(objectName))
				{
					objectName = kvp["objectAPIName"];
				}
				if (objectName != kvp["objectAPIName"])
				{
					return null;
				}
			}

			// Builds {"createList":[...]} by hand with one JSON object per record, leaving out
			// objectAPIName. For example two Favorite_Product__c records give
			// {"createList":[{"Item__c":"a1","Target_Quantity__c":"1"},{"Item__c":"a2","Target_Quantity__c":"1"}]}.
			// JsonConvert.ToString quotes and escapes each key and value.
			string recordList = "{\"createList\":[";
			var i = 0;
			foreach (var rec in recs)
			{
				// i and j track whether a comma separator is needed before the next record or
				// field.
				if (i > 0)
				{
					recordList += ",";
				}
				recordList += "{";
				var j = 0;
				foreach (var kvp in rec)
				{
					if (kvp.Key != "objectAPIName")
					{
						if (j > 0)
						{
							recordList += ",";
						}
						recordList += JsonConvert.ToString(kvp.Key) + ":" + JsonConvert.ToString(kvp.Value);
						j++;
					}
				}
				recordList += "}";
				i++;
			}
			recordList += "]}";
			var result = Salesforce.SoapAPI.CallCustomWebService("ALCCreate",
				new Dictionary<string, string>(){
					{"objectType", objectName},
					{"createObjs", recordList}
			});
			if (result == null)
			{
				return null;
			}
			if (!result.Success || result.HasError)
			{
				// Of the three page types, only PG_Update hears about a failed call; the others
				// get nothing.
				if (pg != null && pg.GetType() == typeof(PG_Update))
				{
					(pg as PG_Update).RecordsUpdated(false);
				}
				return null;
			}
			if (result.ResponseObject == null)
			{
				return null;
			}
			QueryResult queryResultValue = result.ResponseObject as QueryResult;
			if (queryResultValue == null)
			{
				return null;
			}
			// An empty result counts as failure for the page callbacks below; per-record "success"
			// values are not checked here.
			var success2 = true;
			if (queryResultValue.size == 0)
			{
				success2 = false;
			}
			if (pg != null)
			{
				if (pg.GetType() == typeof(PG_Update))
				{
					(pg as PG_Update).RecordsUpdated(success2);
					return null;
				}
				if (pg.GetType() == typeof(PG_Move))
				{
					(pg as PG_Move).RecordsUpdated(success2);
					return null;
				}
				if (pg.GetType() == typeof(PG_BarcodeDetail))
				{
					(pg as PG_BarcodeDetail).RecordsUpdated(success2);
					return null;
				}
			}

			return result;
		}


		#endregion

		/// <summary>
		/// Creates one department record and passes the first "success" status and new record id to
		/// the page. Zero result records or a failed create report false with no id; result records
		/// lacking "success" end without a callback.
		/// </summary>
		public void CreateSfdcDepartmentRecord(PG_CreateDepartment pg, Dictionary<string, string> createRecord)
		{
			var createResult = CreateSfdcRecords(new List<Dictionary<string, string>> { createRecord });
			if (createResult != null)
			{
				var recordsCreatedResult = createResult.ResponseObject as QueryResult;
				if (recordsCreatedResult.size > 0)
				{
					foreach (SalesforceRecord record in recordsCreatedResult.records)
					{
						if (record.fieldDictionary.ContainsKey("success"))
						{
							var success = record.fieldDictionary["success"] as string;
							var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
							if (pg != null)
							{
								pg.CreateDepartment(status, record.SFDC_ID);
								return;
							}
						}
					}
					return;
				}
			}
			pg.CreateDepartment(false, null);
			return;
		}

		/// <summary>
		/// Same flow as the department create, but reports to PG_CreateContact.createContact with
		/// the status and new record id.
		/// </summary>
		public void CreateSfdcContactRecord(PG_CreateContact pg, Dictionary<string, string> createRecord)
		{
			var resultRecords = CreateSfdcRecords(new List<Dictionary<string, string>> { createRecord })?.ResponseObject as QueryResult;
			if (resultRecords != null && resultRecords.size > 0)
			{
				foreach (SalesforceRecord record in resultRecords.records)
				{
					if (record.fieldDictionary.ContainsKey("success"))
					{
						var success = record.fieldDictionary["success"] as string;
						var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
						if (pg != null)
						{
							pg.CreateContact(status, record.SFDC_ID);
							return;
						}
					}
				}
				return;
			}
			else
			{
				pg.CreateContact(false, null);
				return;
			}
		}

		/// <summary>
		/// Places an order in two steps: a "PlaceOrder" call creates the header, then
		/// CreateSfdcRecords adds one Order_Line_Item__c per ordered item under the returned id.
		/// The page gets OrderPlacementResult(false, null) on any failure and (true, newId) at the
		/// end.
		/// </summary>
		public void PlaceEUOrder(PG_OrderSummary orderSummaryPage, ALCOrderSummaryData data, string selectedContactId, bool deliveredOrder = false)
		{
			string SiteWarehouse = null;
			// The warehouse value depends on the user type: depot clerks use a field stored on the
			// current user, ESR users the site's LocationID and next delivery, end users the
			// chosen warehouse's short name and date. Missing values become empty strings except
			// for the depot clerk, whose value can remain null.
			if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
			{
				if (App.Session.CurrentUser.otherFieldsDictionary.ContainsKey("ContactSiteDepotTransferSiteWarehouse"))
				{
					SiteWarehouse = App.Session.CurrentUser.otherFieldsDictionary["ContactSiteDepotTransferSiteWarehouse"] as string;
				}
			}
			string ESR_NextDelivery = null;
			if (App.Session.GetUserType() == ALCUserType.ALC_ESR_User)
			{
				SiteWarehouse = data.SiteObject == null ? "" : string.IsNullOrEmpty(data.SiteObject.LocationID) ? "" : data.SiteObject.LocationID;
				ESR_NextDelivery = data.SiteObject == null ? "" : string.IsNullOrEmpty(data.SiteObject.NextDelivery) ? "" : data.SiteObject.NextDelivery;
			}
			if (App.Session.GetUserType() == ALCUserType.End_User)
			{
				SiteWarehouse = string.IsNullOrEmpty(data.Warehouse.ShortName) ? "" : data.Warehouse.ShortName;
				ESR_NextDelivery = string.IsNullOrEmpty(data.EndUserDate) ? "" : data.EndUserDate;
			}

			QueryResult resultValue = null;
			// A return site, when present, replaces the selected site as the order's site; only
			// this branch also checks the pod's Success and HasError flags.
			if (data.ReturnSiteId != null)
			{
				var utcDate = DateTime.UtcNow;
				// The order date is the current UTC date, written as two-digit day and month and
				// four-digit year, separated by commas.
				var orderDate = utcDate.ToString("dd,MM,yyyy");
				var orderData = Salesforce.SoapAPI.CallCustomWebService("PlaceOrder",
									new Dictionary<string, string>()
							{
								{"orderComment",System.Net.WebUtility.HtmlEncode(data.Comments)},
								{"orderDocumentNumber","Doc#"},
								{"orderOrderDate",orderDate},
								{"orderOrderTakenBy",App.Session.CurrentUser.UserInfo.userId},
								{"orderPaymentMethod",data.PaymentMethod},
								{"orderPO",data.PO_Number},
								{"orderShipmentMethod",data.ShipmentMethod},
								{"orderSite",data.ReturnSiteId},
								{"orderSignature",data.Signature},
								{"orderWarehouse",System.Net.WebUtility.HtmlEncode(SiteWarehouse)},
								{"orderNextDelivery",ESR_NextDelivery},
								{"orderSelectedContactId",selectedContactId},
								{"orderStatus", deliveredOrder ? "true" : "null"},
								{"printName",data.PrintName}
							});
				if (orderData == null || orderData.Success == false || orderData.HasError)
				{
					if (orderSummaryPage != null)
					{
						orderSummaryPage.OrderPlacementResult(false, null);
					}
					return;
				}
				if (orderData == null || orderData.ResponseObject == null)
				{
					if (orderSummaryPage != null)
					{
						orderSummaryPage.OrderPlacementResult(false, null);
					}
					return;
				}
				resultValue = orderData.ResponseObject as QueryResult;
			}
			else
			{
				// Without a return site the order site is data.SiteObject.id, so SiteObject must
				// be set here.
				var utcDate = DateTime.UtcNow;
				var orderDate = utcDate.ToString("dd,MM,yyyy");
				var orderData = Salesforce.SoapAPI.CallCustomWebService("PlaceOrder",
									new Dictionary<string, string>()
							{
								{"orderComment",System.Net.WebUtility.HtmlEncode(data.Comments)},
								{"orderDocumentNumber","Doc#"},
								{"orderOrderDate",orderDate},
								{"orderOrderTakenBy",App.Session.CurrentUser.UserInfo.userId},
								{"orderPaymentMethod",data.PaymentMethod},
								{"orderPO",data.PO_Number},
								{"orderShipmentMethod",data.ShipmentMethod},
								{"orderSite",data.SiteObject.id},
								{"orderSignature",data.Signature},
								{"orderWarehouse",System.Net.WebUtility.HtmlEncode(SiteWarehouse)},
								{"orderNextDelivery",ESR_NextDelivery},
								{"orderSelectedContactId",selectedContactId},
								{"orderStatus", deliveredOrder ? "true" : "null"},
								{"printName",data.PrintName}
							});
				if (orderData == null || orderData.ResponseObject == null)
				{
					if (orderSummaryPage != null)
					{
						orderSummaryPage.OrderPlacementResult(false, null);
					}
					return;
				}
				resultValue = orderData.ResponseObject as QueryResult;
			}
			// A response that is not a QueryResult is reported as success but with a null order
			// id.
			if (resultValue == null)
			{
				orderSummaryPage.OrderPlacementResult(true, null);
				return;
			}
			string newId = null;
			// Any record whose "success" is not true aborts the order; otherwise the id of the
			// last successful record becomes the parent for the line items.
			if (resultValue.size > 0)
			{
				foreach (SalesforceRecord record in resultValue.records)
				{
					if (record.fieldDictionary.ContainsKey("success"))
					{
						var success = record.fieldDictionary["success"] as string;
						var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
						if (!status)
						{
							if (orderSummaryPage != null)
							{
								orderSummaryPage.OrderPlacementResult(status, null);
							}
							return;
						}
						else
						{
							newId = record.SFDC_ID;
						}
					}
				}
			}
			List<Dictionary<string, string>> recordsForUpdateSFDC = new List<Dictionary<string, string>>();
			// Each line item holds only the fields that have values. Item comes from Item or,
			// failing that, from ItemObject.id.
			foreach (var kvp in data.OrderedItems)
			{
				var temp = kvp.Value;
				Dictionary<string, string> orderLineItem = new Dictionary<string, string>();
				orderLineItem.Add("objectAPIName", "Order_Line_Item__c");
				if (!string.IsNullOrEmpty(temp.ExtendedPrice))
				{
					orderLineItem.Add("Extended_Price__c", temp.ExtendedPrice);
				}
				if (!string.IsNullOrEmpty(temp.Item))
				{
					orderLineItem.Add("Item__c", temp.Item);
				}
				else if (temp.ItemObject != null && !string.IsNullOrEmpty(temp.ItemObject.id))
				{
					orderLineItem.Add("Item__c", temp.ItemObject.id);
				}
				if (!string.IsNullOrEmpty(temp.ExtendedPrice))
				{
					orderLineItem.Add("OnHand_Quantity__c", temp.OnHandQuantity);
				}
				orderLineItem.Add("Order__c", newId);

				// Depot clerks, unless replenishing a depot or ordering hard goods, and ESR
				// pickups record a shipped quantity; everyone else records an ordered quantity.
				if (App.Session.GetUserType() == ALCUserType.DepotClerk_User && !replenishingDepot && !orderHardGoods)
				{
					// For Servitrax items the shipped quantity is capped at the number of scanned
					// barcodes: 5 ordered with 3 barcodes in ItemObjectList sends "3".
					if (temp.ItemObject.Servitrax.ToLower() == "true" && (temp.OrderedQuantity > temp.ItemObjectList.Count()))
					{
						orderLineItem.Add("Shipped_Quantity__c", temp.ItemObjectList.Count().ToString());
					}
					else
					{
						// Replacing commas with dots keeps decimal quantities in dot notation
						// under cultures that format 2.5 as "2,5".
						orderLineItem.Add("Shipped_Quantity__c", temp.OrderedQuantity.ToString().Replace(",", "."));
					}
				}
				else
				{
					if (esrPickup)
					{
						if (temp.ItemObject.Servitrax.ToLower() == "true" && (temp.OrderedQuantity > temp.ItemObjectList.Count()))
						{
							orderLineItem.Add("Shipped_Quantity__c", temp.ItemObjectList.Count().ToString());
						}
						else
						{
							orderLineItem.Add("Shipped_Quantity__c", temp.OrderedQuantity.ToString().Replace(",", "."));
						}
					}
					else
					{
						orderLineItem.Add("Ordered_Quantity__c", temp.OrderedQuantity.ToString().Replace(",", "."));
					}
				}
				orderLineItem.Add("Returned_Quantity__c", temp.ReturnedQuantity.ToString().Replace(",", "."));
				if (!string.IsNullOrEmpty(temp.ShippedQuantity))
				{
					// An explicit ShippedQuantity overrides any computed value; the indexer is
					// used because Add would throw if the key already exists.
					orderLineItem["Shipped_Quantity__c"] = temp.ShippedQuantity;
				}
				if (!string.IsNullOrEmpty(temp.UnitPrice))
				{
					orderLineItem.Add("Unit_Price__c", temp.UnitPrice);
				}
				// With more than one barcode the names and ids go into comma-joined fields, for
				// example names A and B give "A,B". With one or none, ItemObject's barcode id is
				// used if present.
				if (temp.ItemObjectList != null && temp.ItemObjectList.Count > 1)
				{
					var BarcodeIds = "";
					var BarcodeNames = "";
					for (int i = 0; i < temp.ItemObjectList.Count; i++)
					{
						var separator = ",";
						if (i == 0)
						{
							separator = "";
						}
						BarcodeNames += separator + temp.ItemObjectList[i].BarcodeName;
						BarcodeIds += separator + temp.ItemObjectList[i].BarcodeId;
					}
					orderLineItem.Add("Barcodes_Multiple__c", BarcodeNames);
					orderLineItem.Add("Multiple_Barcodes_Ids__c", BarcodeIds);
				}
				else if (!string.IsNullOrEmpty(temp.ItemObject.BarcodeId))
				{
					orderLineItem.Add("Barcode__c", temp.ItemObject.BarcodeId);
				}
				recordsForUpdateSFDC.Add(orderLineItem);
			}
			// All line items are sent in one create call; as they share one objectAPIName this
			// passes the same-object check.
			var soapResult = CreateSfdcRecords(recordsForUpdateSFDC);
			if (soapResult == null || soapResult.ResponseObject == null)
			{
				if (orderSummaryPage != null)
				{
					orderSummaryPage.OrderPlacementResult(false, null);
				}
				return;
			}
			var queryResultValue = soapResult.ResponseObject as QueryResult;
			// Any line item reported as not successful fails the order; the header created earlier
			// is not removed here.
			if (queryResultValue.size > 0)
			{
				foreach (SalesforceRecord record in queryResultValue.records)
				{
					if (record.fieldDictionary.ContainsKey("success"))
					{
						var success = record.fieldDictionary["success"] as string;
						var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
						if (!status)
						{
							if (orderSummaryPage != null)
							{
								orderSummaryPage.OrderPlacementResult(status, null);
							}
							return;
						}
					}
				}
			}
			// Same depot-clerk condition as for shipped quantities; the pickup is requested for
			// the new order and its response is not read.
			if (GetUserType() == ALCUserType.DepotClerk_User && !App.Session.replenishingDepot && !App.Session.orderHardGoods)
			{
				// Create new pickup
				Salesforce.SoapAPI.CallCustomWebService("CreateNewPickup",
											new Dictionary<string, string>(){
									{"newOrderId", newId},
							});
			}
			if (orderSummaryPage != null)
			{
				orderSummaryPage.OrderPlacementResult(true, newId);
			}
		}

		/// <summary>
		/// Sends "SendUpdateNotification" for the given contact with the updated barcodes string
		/// and user type, then reports the outcome to an Update, Move or BarcodeDetail page. A
		/// failed call returns without notifying the page.
		/// </summary>
		public void SendUpdateNotification(object page, string selectedContactId, string newRecordsList)
		{
			//Send SFDC notification
			string moveBarcodes = newRecordsList;
			var result = Salesforce.SoapAPI.CallCustomWebService("SendUpdateNotification",
				new Dictionary<string, string>()
				{
					{"contactId",selectedContactId},
					{"updatedBarcodesString",moveBarcodes},
					{"userType", App.Session.GetUserType().ToString()}
				});
			if (!result.Success || result.HasError)
			{
				return;
			}
			QueryResult queryResultValue = result.ResponseObject as QueryResult;
			bool notificationStatus = false;
			if (queryResultValue.size > 0)
			{
				// The loop does not stop, so the last record carrying "success" decides the
				// status.
				foreach (SalesforceRecord record in queryResultValue.records)
				{
					if (record.fieldDictionary.ContainsKey("success"))
					{
						var success = record.fieldDictionary["success"] as string;
						var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
						notificationStatus = status;
					}
				}
			}
			if (page != null)
			{
				if (page.GetType() == typeof(PG_Update))
				{
					(page as PG_Update).NotificationStatus(notificationStatus);
				}
				if (page.GetType() == typeof(PG_Move))
				{
					(page as PG_Move).NotificationStatus(notificationStatus);
				}
				if (page.GetType() == typeof(PG_BarcodeDetail))
				{
					(page as PG_BarcodeDetail).NotificationStatus(notificationStatus);
				}
			}
		}

		/// <summary>
		/// Sends "SendNotification" for a placed order, including the order's warehouse details and
		/// whether it is a hard goods, depot replenishment or ESR pickup order. When receiveEmail
		/// is "true" the page is not notified of the result.
		/// </summary>
		public void SendOrderNotification(PG_OrderSummary page, string selectedContactId, string newOrderId, string receiveEmail = "false")
		{
			var orderWarehouseDetails = "";
			// Warehouse fields are joined with "###,###" and null fields are skipped, so positions
			// shift: ShortName "W1", no Address and City "X" give "W1###,###X".
			if (page._orderSummaryData != null && page._orderSummaryData.Warehouse != null)
			{
				if (page._orderSummaryData.Warehouse.ShortName != null)
				{
					orderWarehouseDetails += page._orderSummaryData.Warehouse.ShortName;
				}
				if (page._orderSummaryData.Warehouse.Address != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.Address;
				}
				if (page._orderSummaryData.Warehouse.City != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.City;
				}
				if (page._orderSummaryData.Warehouse.Province != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.Province;
				}
				if (page._orderSummaryData.Warehouse.Zipcode != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.Zipcode;
				}
				if (page._orderSummaryData.Warehouse.Latitude != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.Latitude;
				}
				if (page._orderSummaryData.Warehouse.Longitude != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.Warehouse.Longitude;
				}
				if (page._orderSummaryData.ShipmentMethod != null)
				{
					orderWarehouseDetails += "###,###" + page._orderSummaryData.ShipmentMethod;
				}
				// A trailing "true" element is appended only when the caller asked to receive an
				// email.
				if (receiveEmail == "true")
				{
					orderWarehouseDetails += "###,###" + "true";
				}
			}
			var replenishigDepot = "false";
			if (App.Session.orderHardGoods || App.Session.replenishingDepot || App.Session.esrPickup)
			{
				replenishigDepot = "true";
			}
			var result = Salesforce.SoapAPI.CallCustomWebService("SendNotification",
				new Dictionary<string, string>()
				{
					{"contactId",selectedContactId},
					{"orderId",newOrderId},
					{"userType", App.Session.GetUserType().ToString()},
					{"warehouseDetails", orderWarehouseDetails },
					{"replenishingDepot", replenishigDepot }
				});
			if (!result.Success || result.HasError)
			{
				return;
			}
			QueryResult queryResultValue = result.ResponseObject as QueryResult;
			// As in SendUpdateNotification, the last record carrying "success" sets the status
			// passed to the page.
			if (receiveEmail != "true")
			{
				var notificationStatus = false;
				if (queryResultValue.size > 0)
				{
					foreach (SalesforceRecord record in queryResultValue.records)
					{
						if (record.fieldDictionary.ContainsKey("success"))
						{
							var success = record.fieldDictionary["success"] as string;
							var status = (success == "true" || success == "TRUE" || success == "True") ? true : false;
							notificationStatus = status;
						}
					}
				}
				if (page != null)
				{
					page.NotificationStatus(notificationStatus);
				}
			}
		}
	}
}
