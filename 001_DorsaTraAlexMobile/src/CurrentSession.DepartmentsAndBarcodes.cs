/*
 * Fetches departments, barcode history and scanned-barcode details from Salesforce custom web
 * services and maps the returned records into the app's model objects. Each SF method builds a
 * string dictionary of parameters, calls CallCustomWebService with a service name, stops early
 * when the returned pod failed, and then walks the records. Each field is read only when its key
 * is in fieldDictionary, with a fallback value otherwise. Both barcode-history readers make one
 * more service call per record that names a contact to notify, replacing that value with a status.
 * SFGetBarcodesInfo also writes session state (retrievedSalesforceData, lastScannedItem and, for
 * the update page, departmentsForUpdate) as a side effect of mapping.
 */
using System;
using System.Collections.Generic;
using Dalvotra.SalesforceConnect;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Plugin.Settings;
using DorsaTra.AlexMobile;
using Newtonsoft.Json;
using System.Net.Http;

namespace DorsaTra.AlexMobile
{
	public partial class CurrentSession
	{
		#region Department

		/// <summary>
		/// Returns only departments whose Active__c is the string "true"; records with Active__c
		/// missing or any other value are built and then dropped. A failed call yields an empty
		/// list rather than null, unlike the barcode methods below.
		/// </summary>
		public List<ALCDepartment> SFGetDepartmentList(string reduceToSite)
		{
			var SoapAPI = Salesforce.SoapAPI;
			// A null reduceToSite is sent as the literal text "null", because the parameter
			// dictionary carries strings only.
			var departments = new Dictionary<string, string>
			{
				{ "userType", App.Session.GetUserType().ToString() },
				{ "reduceToSite", reduceToSite ?? "null" },
			};
			SoapPod pod = SoapAPI.CallCustomWebService ("RetrieveDepartments", departments);
			var fieldValues = new List<ALCDepartment>();
			// A failed or erroring call returns the empty list, so callers never get null from
			// this method.
			if (!pod.Success || pod.HasError)
				return fieldValues;

			var qr = pod.ResponseObject as QueryResult;
			if(qr.size > 0)
			{
				foreach(SalesforceRecord record in qr.records)
				{
					ALCDepartment department = new ALCDepartment();

					department.id = record.SFDC_ID;
					// Missing Contact, Site or GPS fields fall back to fixed placeholder strings
					// rather than empty text, while a missing Name becomes "". The trailing "as
					// string" turns any non-string value into null.
					department.Name = ((record.fieldDictionary.ContainsKey("Name"))? record["Name"] : "") as string;
					department.Contact = ((record.fieldDictionary.ContainsKey("Contact__r.Name"))? record["Contact__r.Name"] : "Contact__r.Name_DEFAULT") as string;
					department.Site = ((record.fieldDictionary.ContainsKey("Site__r.Name"))? record["Site__r.Name"] : "Site__r.Name_DEFAULT") as string;
					department.GPSLocation = ((record.fieldDictionary.ContainsKey("GPS_Location__c"))? record["GPS_Location__c"] : "GPS_Location__c_DEFAULT") as string;
					// Active is set to false for non-"true" values, but only active departments
					// reach the result list.
					if (record.fieldDictionary.ContainsKey("Active__c")) 
					{
						if ((string)record["Active__c"] == "true") {
							department.Active = true;
							fieldValues.Add(department);
						}
						else {
							department.Active = false;
						}
					}
				}
			}
			return fieldValues;
		}
		#endregion

		#region BarcodeHistory

		/// <summary>
		/// Runs the lookup synchronously and hands the result straight to the page; the list is
		/// null when the service call failed.
		/// </summary>
		public void RetrieveBarcodeHistory(string barcode, PG_BarcodeHistory page)
		{
			var barcodeHistoryList = SFGetBarcodeHistory (barcode);
			page.showBarcodeHistory (barcodeHistoryList);
		}


		/// <summary>
		/// Returns null when the call fails, an empty list when it succeeds with no records, and
		/// otherwise one entry per history record in server order.
		/// </summary>
		public List<ALCBarcodeHistory> SFGetBarcodeHistory(string barcode)
		{
			var SoapAPI = Salesforce.SoapAPI;
			var parameters = new Dictionary<string, string>
			{
				{ "barcodeName", barcode }
			};
			SoapPod pod = SoapAPI.CallCustomWebService ("RetrieveBarcodeHistory", parameters);


			if (!pod.Success || pod.HasError)
				return null;

			var BHfieldValues = new List<ALCBarcodeHistory>();

			var qr = pod.ResponseObject as QueryResult;
			//OEC item is found
			if(qr.size > 0)
			{
				foreach(SalesforceRecord record in qr.records)
				{
					ALCBarcodeHistory bh = new ALCBarcodeHistory();

					bh.id = record.SFDC_ID;
					bh.Name = ((record.fieldDictionary.ContainsKey("Name"))? record["Name"] : "") as string;
					// Related records such as Barcode__r arrive as nested SalesforceRecord
					// objects; their Name is read only when both the relation and its Name key
					// exist, else the field stays null.
					var barcodesf = record.fieldDictionary.ContainsKey("Barcode__r") ? (record.fieldDictionary["Barcode__r"]) as SalesforceRecord : null;
					bh.Barcode = ( (barcodesf != null) && barcodesf.fieldDictionary.ContainsKey("Name")) ? barcodesf["Name"]  as string : null;
					var sitesf = record.fieldDictionary.ContainsKey("Site__r") ? (record.fieldDictionary["Site__r"]) as SalesforceRecord : null;
					bh.Site = ( (sitesf != null) && sitesf.fieldDictionary.ContainsKey("Name")) ? sitesf["Name"] as string : null;
					var usersf = record.fieldDictionary.ContainsKey("User__r") ? (record.fieldDictionary["User__r"]) as SalesforceRecord : null;
					bh.User = ( (usersf != null) && usersf.fieldDictionary.ContainsKey("Name")) ? usersf["Name"] as string : null;

					var depsf = record.fieldDictionary.ContainsKey("Department__r") ? (record.fieldDictionary["Department__r"]) as SalesforceRecord : null;
					bh.Department = ( (depsf != null) && depsf.fieldDictionary.ContainsKey("Name")) ? depsf["Name"] as string : null;

					// Plain fields on the history record fall back to "" when absent.
					// Contact_To_Notify__c holds the value later sent as contactId.
					bh.Pressure = ((record.fieldDictionary.ContainsKey("Pressure__c"))? record["Pressure__c"] : "") as string;
					bh.Timestamp = ((record.fieldDictionary.ContainsKey("Timestamp__c"))? record["Timestamp__c"] : "") as string;
					bh.GPSLocation = ((record.fieldDictionary.ContainsKey("GPS_Location__c"))? record["GPS_Location__c"] : "") as string;
					bh.Contact = ((record.fieldDictionary.ContainsKey("Contact_To_Notify__c"))? record["Contact_To_Notify__c"] : "") as string;
					bh.Comment = ((record.fieldDictionary.ContainsKey("Comment__c"))? record["Comment__c"] : "") as string;

					// Status and AdvancedExpiry use null, not "", when their keys are missing.
					bh.Status =  (record.fieldDictionary.ContainsKey("Status__c")) ?   record["Status__c"] as string : null;
					bh.AdvancedExpiry =  (record.fieldDictionary.ContainsKey("Advanced_Expiry_Notice__c")) ?   record["Advanced_Expiry_Notice__c"] as string : null;

					var doneby = record.fieldDictionary.ContainsKey("Contact__r") ? (record.fieldDictionary["Contact__r"]) as SalesforceRecord : null;
					// DoneByContact falls back to "" when there is no Contact__r relation or it
					// has no Name.
					bh.DoneByContact = (( (doneby != null) && doneby.fieldDictionary.ContainsKey("Name")) ? doneby["Name"] : "") as string;

					//Determine contact status
					if(bh.Contact != "")
					{
						var SoapContactAPI = Salesforce.SoapAPI;
						var parametersContact = new Dictionary<string, string>
						{
							{ "contactId", bh.Contact }
						};
						// This call is made once per history record that has a contact, so five
						// such records cost five extra round trips after the first query. The
						// pod's success flags are not checked here.
						pod = SoapContactAPI.CallCustomWebService ("RetrieveHistoryContactName", parametersContact);

						// A non-QueryResult response clears the contact to "". With several
						// returned records the last one's status wins; with none, the value sent
						// as contactId stays in Contact.
						qr = pod.ResponseObject as QueryResult;
						if(qr == null)
						{
							bh.Contact = "";
						}
						else
						{
							if(qr.size > 0)
							{
								foreach(SalesforceRecord contactRecord in qr.records)
								{
									if(contactRecord.fieldDictionary.ContainsKey("status"))
									{
										bh.Contact = contactRecord.fieldDictionary["status"] as string;
									}
									else
									{
										bh.Contact = "";
									}
								}
							}
						}
					}//End of determine contact status

					// Every record is added, whether or not its contact lookup changed anything.
					BHfieldValues.Add(bh);
				}
			}

			return BHfieldValues;
		}

		/// <summary>
		/// Same mapping as SFGetBarcodeHistory, but the service is told who is asking and for which
		/// barcode and site. Status, AdvancedExpiry and DoneByContact are not read here, so they
		/// keep whatever defaults ALCBarcodeHistory gives them.
		/// </summary>
		public List<ALCBarcodeHistory> SFGetBarcodeHistoryforAdvancedExpiry(ALCBarcode barcode)
		{
		    var contactId = "";
		    var guestUserEmail = "";

		    // A guest user is identified by the email saved in local guest data, or "" if none is
		    // stored, and sends an empty contactId. Any other user sends the ContactId from the
		    // current user's fields and an empty email.
		    if (this.GetUserType() == ALCUserType.Guest_User) {
		        var userData = DependencyService.Get<IApp>().LoadGuestUserData();
		        if (userData != null) {
		            guestUserEmail = userData.Email;
		        }
		    } else {
                contactId = this.CurrentUser.otherFieldsDictionary["ContactId"] as string;
		    }

			var SoapAdvancedExpiryAPI = Salesforce.SoapAPI;
			// SiteForBH is filled by SFGetBarcodesInfo from the scan record's Site_c value, so the
			// barcode should come from that method.
			var paramsAdvancedExpiry = new Dictionary<string, string>
			{
				{ "barcodeId", barcode.BarcodeId },
				{ "contactId", contactId },
				{ "siteId", barcode.SiteForBH },
                { "guestUserEmail", guestUserEmail }
			};
			SoapPod pod = SoapAdvancedExpiryAPI.CallCustomWebService ("RetrieveBarcodeHistoryforAdvancedExpiry", paramsAdvancedExpiry);


			// A failed call returns null, matching SFGetBarcodeHistory.
			if (!pod.Success || pod.HasError)
				return null;

			var BHfieldValues = new List<ALCBarcodeHistory>();

			var qr = pod.ResponseObject as QueryResult;
			//OEC item is found
			if(qr.size > 0)
			{
				foreach(SalesforceRecord record in qr.records)
				{
					ALCBarcodeHistory bh = new ALCBarcodeHistory();

					bh.id = record.SFDC_ID;
					bh.Name = ((record.fieldDictionary.ContainsKey("Name"))? record["Name"] : "") as string;
					var barcodesf = record.fieldDictionary.ContainsKey("Barcode__r") ? (record.fieldDictionary["Barcode__r"]) as SalesforceRecord : null;
					bh.Barcode = ( (barcodesf != null) && barcodesf.fieldDictionary.ContainsKey("Name")) ? barcodesf["Name"]  as string : null;
					var sitesf = record.fieldDictionary.ContainsKey("Site__r") ? (record.fieldDictionary["Site__r"]) as SalesforceRecord : null;
					bh.Site = ( (sitesf != null) && sitesf.fieldDictionary.ContainsKey("Name")) ? sitesf["Name"] as string : null;
					var usersf = record.fieldDictionary.ContainsKey("User__r") ? (record.fieldDictionary["User__r"]) as SalesforceRecord : null;
					bh.User = ( (usersf != null) && usersf.fieldDictionary.ContainsKey("Name")) ? usersf["Name"] as string : null;

					var depsf = record.fieldDictionary.ContainsKey("Department__r") ? (record.fieldDictionary["Department__r"]) as SalesforceRecord : null;
					bh.Department = ( (depsf != null) && depsf.fieldDictionary.ContainsKey("Name")) ? depsf["Name"] as string : null;

					bh.Pressure = ((record.fieldDictionary.ContainsKey("Pressure__c"))? record["Pressure__c"] : "") as string;
					bh.Timestamp = ((record.fieldDictionary.ContainsKey("Timestamp__c"))? record["Timestamp__c"] : "") as string;
					bh.GPSLocation = ((record.fieldDictionary.ContainsKey("GPS_Location__c"))? record["GPS_Location__c"] : "") as string;
					bh.Contact = ((record.fieldDictionary.ContainsKey("Contact_To_Notify__c"))? record["Contact_To_Notify__c"] : "") as string;
					bh.Comment = ((record.fieldDictionary.ContainsKey("Comment__c"))? record["Comment__c"] : "") as string;
					//Determine contact status
					if(bh.Contact != "")
					{
						var SoapContactAPI = Salesforce.SoapAPI;
						var parametersContact = new Dictionary<string, string>
						{
							{ "contactId", bh.Contact }
						};
						pod = SoapContactAPI.CallCustomWebService ("RetrieveHistoryContactName", parametersContact);

						qr = pod.ResponseObject as QueryResult;
						if(qr == null)
						{
							bh.Contact = "";
						}
						else
						{
							if(qr.size > 0)
							{
								foreach(SalesforceRecord contactRecord in qr.records)
								{
									if(contactRecord.fieldDictionary.ContainsKey("status"))
									{
										bh.Contact = contactRecord.fieldDictionary["status"] as string;
									}
									else
									{
										bh.Contact = "";
									}
								}
							}
						}
					}//End of determine contact status

					BHfieldValues.Add(bh);
				}
			}

			return BHfieldValues;
		}

		/// <summary>
		/// Wraps the single barcode in a list and passes the PG_BarcodeDetail type, so unknown
		/// barcodes get no placeholder entries and no coordinates are sent.
		/// </summary>
		public void RetrieveBarcode(string barcode, PG_BarcodeDetail pg)
		{
			var listBarcodes = SFGetBarcodesInfo (new List<string>(){barcode}, typeof(PG_BarcodeDetail),null, null);
			pg.DisplayBarcodeDetail (listBarcodes);
		}

		#endregion

		/// <summary>
		/// The pg type selects the behaviour. PG_SelfAudit skips the server entirely. PG_Update
		/// loads departments for each returned site and appends placeholders for barcodes the
		/// server did not return. A failed call returns null, and a response with no records array
		/// returns an empty list.
		/// </summary>
		public List<ALCBarcode> SFGetBarcodesInfo(List<string> barcodes, Type pg, string longitude = null, string latitude = null)
		{

			// For self audit, the input is echoed back upper-cased with nothing else filled; for
			// example ["ab1","x2"] gives two ALCBarcode objects with Barcode "AB1" and "X2".
			if (pg == typeof(PG_SelfAudit)) {
				List<ALCBarcode> lsBarcode = new List<ALCBarcode> ();
				foreach (var b in barcodes) {
					ALCBarcode comp = new ALCBarcode ();
					comp.Barcode = b.ToUpper() ;
					lsBarcode.Add (comp);
				}
				return lsBarcode;

			}
			//Create history of barcode before dictionary (used when one barcode is duplicated)
			var barcodeHistoryDictionary = new Dictionary<string,int>();
			// Collects the distinct requested barcodes as keys; duplicates collapse to one key and
			// the int values are never read. Keys are removed as matching records arrive, so
			// whatever remains afterwards was not found.
			foreach(string barcodeForHistory in barcodes )
			{
				if(!barcodeHistoryDictionary.ContainsKey(barcodeForHistory))
				{
					barcodeHistoryDictionary.Add (barcodeForHistory, 0);
				}
			}
			var BarcodefieldValues = new List<ALCBarcode> ();
			var oecfound = true;

			var SoapAPI = Salesforce.SoapAPI;
			// Barcodes go as one comma-joined string, so ["A","B"] becomes "A,B"; longitude and
			// latitude may be null entries.
			var parameters = new Dictionary<string, string>
			{
				{ "barcodeString", String.Join (",", barcodes) },
				{ "userType", App.Session.GetUserType().ToString() },
				{ "longitude", longitude },
				{ "latitude", latitude }
			};
			SoapPod pod = SoapAPI.CallCustomWebService ("ScanBarcode", parameters);

			if (!pod.Success || pod.HasError)
				return null;

			//OEC item record processing
			if(oecfound)
			{
				var qr = pod.ResponseObject as ScanBarcodeResponse;
	            // The early return for a null records array happens before retrievedSalesforceData
	            // is set, so that flag is only set once a records array exists, even an empty one.
	            if (qr.records == null)
	                return BarcodefieldValues;
				retrievedSalesforceData = true;
				if(qr.size > 0)
				{
					foreach(SalesforceRecord record in qr.records)
					{
						// Keys on the scan record use single-underscore suffixes such as Item_r
						// and Site_c, while keys on the nested item use double-underscore ones;
						// both must match what the ScanBarcode service emits exactly.
						var item = (record.fieldDictionary.ContainsKey("Item_r"))? record["Item_r"] as SalesforceRecord : null;
						ALCBarcode BarcodefieldValuesOEC = new ALCBarcode() ;

						// ServitraxSyncTimeout is assigned only when the key exists; it is true
						// only when the value's text is "true".
						if(record.fieldDictionary.ContainsKey("ServitraxSyncError_c"))
						{
							if( record.fieldDictionary["ServitraxSyncError_c"].ToString() == "true" )
								BarcodefieldValuesOEC.ServitraxSyncTimeout = true;
							else
								BarcodefieldValuesOEC.ServitraxSyncTimeout = false;
						}
						SalesforceRecord siterec = null;
						// SiteObject is created only when Site_r exists and is filled in further
						// down. On the update page every record with a site triggers a department
						// fetch, so for three scanned barcodes the last site's departments end up
						// in departmentsForUpdate.
						if(record.fieldDictionary.ContainsKey("Site_r") )
						{
							siterec = record["Site_r"] as SalesforceRecord;
							BarcodefieldValuesOEC.SiteObject = new ALCSite();
							if (pg == typeof(PG_Update)) {


								departmentsForUpdate = RetrieveDepartmentList (siterec.SFDC_ID);
								departmentsRetrieved = true;
							}
						}


						var barcodehistory = record.fieldDictionary.ContainsKey("Barcode_Histories_r") ? record["Barcode_Histories_r"] as SalesforceRecord : null;
						// SiteForBH keeps the raw Site_c value;
						// SFGetBarcodeHistoryforAdvancedExpiry later sends it as siteId.
						BarcodefieldValuesOEC.SiteForBH = ( (record != null) && record.fieldDictionary.ContainsKey("Site_c")) ? (record.fieldDictionary["Site_c"]) as string : null;

						BarcodefieldValuesOEC.Icon =  (( item != null) && item.fieldDictionary.ContainsKey("Icon_c")) ? item["Icon_c"] as string : null;
						BarcodefieldValuesOEC.Barcode = ((record.fieldDictionary.ContainsKey("Name"))? record["Name"] : "") as string;
						BarcodefieldValuesOEC.ProductionCertificate = ((record.fieldDictionary.ContainsKey("Production_Certificate_c"))? record["Production_Certificate_c"] : "") as string;
						// ItemNumber and ItemBoth are both filled from Item_both__c.
						BarcodefieldValuesOEC.ItemNumber = ((item != null && item.fieldDictionary.ContainsKey("Item_both__c"))?item["Item_both__c"] : "") as string;
						BarcodefieldValuesOEC.ItemBoth = ((item != null && item.fieldDictionary.ContainsKey("Item_both__c"))? item["Item_both__c"] : "") as string;
						BarcodefieldValuesOEC.ItemDescription =  (( item != null) && item.fieldDictionary.ContainsKey(_ItemDescription)) ? item[_ItemDescription] as string : null;
						BarcodefieldValuesOEC.ItemCylinderPicture =  (( item != null) && item.fieldDictionary.ContainsKey("Cylinder_Picture__c")) ? item["Cylinder_Picture__c"] as string : null;
						BarcodefieldValuesOEC.ItemCylinderColor =  (( item != null) && item.fieldDictionary.ContainsKey("Gas_Color__c")) ? item["Gas_Color__c"] as string : null;
						BarcodefieldValuesOEC.ItemShortDescription =  (( item != null) && item.fieldDictionary.ContainsKey(_ItemShortDescription)) ? item[_ItemShortDescription] as string : null;


						BarcodefieldValuesOEC.ItemType = (item != null && item.fieldDictionary.ContainsKey("Item_Type__c"))? item["Item_Type__c"] as string : null;
						BarcodefieldValuesOEC.ItemLinkPicture =  (( item != null) && item.fieldDictionary.ContainsKey("Link_Picture__c")) ? item["Link_Picture__c"] as string : null;
						BarcodefieldValuesOEC.HarmonyItemNumber = (item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c"))? item["Harmony_Item__c"] as string : null;
						BarcodefieldValuesOEC.Status = ((record.fieldDictionary.ContainsKey("Status_c"))? record["Status_c"] : "") as string;

						// lastScannedItem is session state overwritten for each record, so after
						// the loop it describes the last one. Name "Oxygen" with Harmony_Item__c
						// "123" gives "Oxygen(123)"; with no Name it becomes "(123)", since
						// appending to a null string yields just the appended text.
						lastScannedItem = (item != null && item.fieldDictionary.ContainsKey("Name")) ? item["Name"] as string : null;
						lastScannedItem += (item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c")) ? "(" + item["Harmony_Item__c"] + ")" : null;

						Dictionary<string, string> urls = new Dictionary<string, string>();
						// The language defaults to "en" unless the current user, its UserInfo and
						// userLanguage are all present. Then En maps to "en", Tr to "tr" and any
						// other language to "fr".
						var currentLanguage = "en";
						if(App.Session.CurrentUser != null)
						{
							if(App.Session.CurrentUser.UserInfo != null)
							{
								if(App.Session.CurrentUser.UserInfo.userLanguage != null)
								{
                                    currentLanguage = (Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En) ? "en" : ((Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.Tr) ? "tr" : "fr") ;
								}
							}
						}

		                // English and Turkish both use the base PDF fields and only French uses
		                // the _FR variants. Each branch adds all three keys, so the lookups below
		                // normally find a value, which may itself be null.
		                if (currentLanguage == "en")
						{
							urls.Add ("msds", (item != null && item.fieldDictionary.ContainsKey("PDF_MSDS__c"))? item["PDF_MSDS__c"] as string : null);
							urls.Add ("tds", (item != null && item.fieldDictionary.ContainsKey("PDF_TS__c"))? item["PDF_TS__c"] as string : null);
							urls.Add ("certificate", (item != null && item.fieldDictionary.ContainsKey("PDF_CERT__c"))? item["PDF_CERT__c"] as string : null);
						}
						if(currentLanguage == "fr")
						{
							urls.Add ("msds", (item != null && item.fieldDictionary.ContainsKey("PDF_MSDS_FR__c"))? item["PDF_MSDS_FR__c"] as string : null);
							urls.Add ("tds", (item != null && item.fieldDictionary.ContainsKey("PDF_TS_FR__c"))? item["PDF_TS_FR__c"] as string : null);
							urls.Add ("certificate", (item != null && item.fieldDictionary.ContainsKey("PDF_CERT_FR__c"))? item["PDF_CERT_FR__c"] as string : null);
						}
						if(currentLanguage == "tr")
						{
							urls.Add ("msds", (item != null && item.fieldDictionary.ContainsKey("PDF_MSDS__c"))? item["PDF_MSDS__c"] as string : null);
							urls.Add ("tds", (item != null && item.fieldDictionary.ContainsKey("PDF_TS__c"))? item["PDF_TS__c"] as string : null);
							urls.Add ("certificate", (item != null && item.fieldDictionary.ContainsKey("PDF_CERT__c"))? item["PDF_CERT__c"] as string : null);
						}

						BarcodefieldValuesOEC.ItemMSDS = urls.ContainsKey("msds") ? urls["msds"] : null;
						BarcodefieldValuesOEC.ItemTS = urls.ContainsKey("tds") ? urls["tds"] : null;
						BarcodefieldValuesOEC.ItemCertificate = urls.ContainsKey("certificate") ? urls["certificate"] : null;

						BarcodefieldValuesOEC.PrivateTS = (item != null && item.fieldDictionary.ContainsKey("Private_TS__c"))? item["Private_TS__c"] as string : null;
						// Site Name and Number are both taken from the site's Name; AccountNumber
						// comes from the Account__r record nested under the site.
						if(BarcodefieldValuesOEC.SiteObject != null)
						{
							BarcodefieldValuesOEC.SiteObject.id = (siterec != null && siterec.SFDC_ID != null)? siterec.SFDC_ID : null;
							BarcodefieldValuesOEC.SiteObject.Name = (siterec != null && siterec.fieldDictionary.ContainsKey("Name"))? siterec["Name"] as string : null;
							BarcodefieldValuesOEC.SiteObject.Number = (siterec != null && siterec.fieldDictionary.ContainsKey("Name"))? siterec["Name"] as string : null;
							var acc = (siterec != null && siterec.fieldDictionary.ContainsKey ("Account__r")) ? siterec ["Account__r"] as SalesforceRecord : null;

							BarcodefieldValuesOEC.SiteObject.AccountNumber = (acc != null && acc.fieldDictionary.ContainsKey ("Oracle_Account_Number__c")) ? acc ["Oracle_Account_Number__c"] as string : null;
						}

						// Dates stay as the raw strings sent by the server, or "" when absent.
						BarcodefieldValuesOEC.DeliveredDate = ((record.fieldDictionary.ContainsKey("Delivered_date_c"))? record["Delivered_date_c"] : "") as string;
						BarcodefieldValuesOEC.ExpiryDate = ((record.fieldDictionary.ContainsKey("Expiry_date_c"))? record["Expiry_date_c"] : "") as string;
						BarcodefieldValuesOEC.BarcodeId = (record.SFDC_ID);
						BarcodefieldValuesOEC.ItemFavoriteId = (( item != null) && item.fieldDictionary.ContainsKey("Favorite_Product__c")) ? item["Favorite_Product__c"] as string : null;
						BarcodefieldValuesOEC.ItemId = (item != null)? item.SFDC_ID : null;

						// Location, Pressure and LastUpdatedDate come from the Barcode_Histories_r
						// record attached to the scan. Location is null without a department name;
						// the other two are "" when there is no history.
						var depsf = ((barcodehistory != null) && barcodehistory.fieldDictionary.ContainsKey("Department__r")) ? (barcodehistory.fieldDictionary["Department__r"]) as SalesforceRecord : null;
						BarcodefieldValuesOEC.Location = ( (depsf != null) && depsf.fieldDictionary.ContainsKey("Name")) ? depsf["Name"] as string : null;
						BarcodefieldValuesOEC.Pressure = ((barcodehistory != null) && barcodehistory.fieldDictionary.ContainsKey("Pressure__c"))? barcodehistory["Pressure__c"] as string : "";
						BarcodefieldValuesOEC.LastUpdatedDate = ((barcodehistory != null) && barcodehistory.fieldDictionary.ContainsKey("Timestamp__c"))? barcodehistory["Timestamp__c"] as string : "";

						// Matching is an exact, case-sensitive string comparison with the record's
						// Name. A barcode returned in a different case from the one scanned stays
						// in the pending set and would also receive a placeholder.
						if(barcodeHistoryDictionary.ContainsKey(BarcodefieldValuesOEC.Barcode))
						{
							barcodeHistoryDictionary.Remove (BarcodefieldValuesOEC.Barcode);
						}
						BarcodefieldValues.Add (BarcodefieldValuesOEC);
					}
				}
			}
			// Only the update page gets placeholders. For a request of ["A","B","A"] where only A
			// is returned, the result is A's full record followed by a bare entry whose Barcode is
			// "B".
			if (pg != typeof(PG_BarcodeDetail)) {
				if (pg == typeof(PG_Update)) {
					foreach (var barcodesNotFound in barcodeHistoryDictionary) {
						ALCBarcode BarcodefieldValuesBarcodeNotFound = new ALCBarcode ();
						BarcodefieldValuesBarcodeNotFound.Barcode = barcodesNotFound.Key;
						BarcodefieldValues.Add (BarcodefieldValuesBarcodeNotFound);

					}
				}
			}
			return BarcodefieldValues;
		}
	}
}
