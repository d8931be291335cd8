/*
 * Turns scanned barcode strings into ALCBarcode objects for the audit flow. It calls the
 * Salesforce custom web service "ScanBarcodeAudit" and maps each returned record, along with its
 * related item, site, account and barcode history, onto app fields. Self-audit pages skip the
 * server and get bare barcode objects. On update pages, barcodes the server did not return are
 * appended as bare entries. Mapping writes shared session state (retrievedSalesforceData,
 * lastScannedItem), and StartScan hands scanning to the platform's IApp implementation.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using Dalvotra.SalesforceConnect;

using Newtonsoft.Json;

namespace DorsaTra.AlexMobile
{
	public partial class CurrentSession
	{
		/// <summary>
		/// Returns null when the web service call fails or reports an error, and an empty list when
		/// the response has no records. Otherwise it returns the mapped server records, plus
		/// unmatched barcodes when pg is PG_Update.
		/// </summary>
		public List<ALCBarcode> SFGetBarcodesInfoAudit(List<string> barcodes, Type pg, string longitude = null, string latitude = null)
		{
			// Self-audit path makes no network call: each input string, duplicates included,
			// becomes an ALCBarcode with only Barcode set, in input order.
			if (pg == typeof(PG_SelfAudit))
			{
				List<ALCBarcode> barcodesInfo = new List<ALCBarcode>();
				foreach (string barcode in barcodes)
				{
					ALCBarcode barcodeNoServer = new ALCBarcode();
					barcodeNoServer.Barcode = barcode;
					barcodesInfo.Add(barcodeNoServer);
				}
				return barcodesInfo;
			}

			// Holds the distinct requested barcodes. Keys are removed as server records match
			// them, so the keys left after mapping are barcodes the server did not return.
			Dictionary<string, int> currentBarcodes = new Dictionary<string, int>();
			foreach (string myBarcode in barcodes)
			{
				if (!currentBarcodes.ContainsKey(myBarcode))
				{
					currentBarcodes.Add(myBarcode, 0);
				}
			}
			List<ALCBarcode> newItems = new List<ALCBarcode>();
			SoapPod sp = null;
			bool called = true;

			// The full input list, duplicates included, is sent comma-joined, e.g. ["A1","B2"]
			// becomes "A1,B2".
			sp = Salesforce.SoapAPI.CallCustomWebService(
				"ScanBarcodeAudit",
				new Dictionary<string, string>
				{
					{ "barcodeString", string.Join(",", barcodes) },
					{ "userType", App.Session.GetUserType().ToString() },
					{ "longitude", longitude },
					{ "latitude", latitude }
				}
				);
			// A failed call yields null rather than an empty list, so callers can tell a failure
			// apart from no matches.
			if (!sp.Success || sp.HasError)
			{
				return null;
			}

			if (called)
			{
				var myBarcodes = sp.ResponseObject as ScanBarcodeResponse;
				if (myBarcodes.records == null)
				{
					return newItems;
				}



				// Set after any successful call with a non-null records list, even when size is
				// zero.
				retrievedSalesforceData = true;



				// A non-null records list with size 0 skips mapping, so the result is empty, or
				// only bare unmatched entries on update pages.
				if (myBarcodes.size > 0)
				{
					foreach (var barcode in myBarcodes.records)
					{

						SalesforceRecord item = null;
						// Related records are optional. Every field read below checks the key
						// first and falls back to null, so a missing item leaves all item-derived
						// fields null.
						if (barcode.fieldDictionary.ContainsKey("Item_r"))
						{
							item = barcode["Item_r"] as SalesforceRecord;
						}
						ALCBarcode newItem = new ALCBarcode();

						// The flag is set only when the field exists, by comparing its ToString()
						// text with "true". Otherwise it keeps its default.
						if (barcode.fieldDictionary.ContainsKey("ServitraxSyncError_c"))
						{
							if (barcode.fieldDictionary["ServitraxSyncError_c"].ToString() == "true")
							{
								newItem.ServitraxSyncTimeout = true;
							}
							else
							{
								newItem.ServitraxSyncTimeout = false;
							}
						}
						SalesforceRecord site = null;
						if (barcode.fieldDictionary.ContainsKey("Site_r"))
						{
							site = barcode["Site_r"] as SalesforceRecord;
							// SiteObject is created only when Site_r is present, and is filled in
							// further down.
							newItem.SiteObject = new ALCSite();
						}
						SalesforceRecord barcodeHistory = barcode.fieldDictionary.ContainsKey("Barcode_Histories_r") ? barcode["Barcode_Histories_r"] as SalesforceRecord : null;


						newItem.Icon = item != null && item.fieldDictionary.ContainsKey("Icon_c") ? item["Icon_c"] as string : null;
						newItem.Barcode = (barcode.fieldDictionary.ContainsKey("Name") ? barcode["Name"] : "") as string;
						// The placeholder is replaced before the currentBarcodes match below, so
						// that match uses "No Barcode".
						if (newItem.Barcode == "[COD_NoBarcode]")
						{
							newItem.Barcode = "No Barcode";
						}
						newItem.ItemNumber = item != null && item.fieldDictionary.ContainsKey("Name") ? item["Name"] as string : null;
						newItem.ItemDescription = item != null && item.fieldDictionary.ContainsKey(_ItemDescription) ? item[_ItemDescription] as string : null;
						newItem.ItemCylinderPicture = item != null && item.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? item["Cylinder_Picture__c"] as string : null;
						newItem.ItemCylinderColor = item != null && item.fieldDictionary.ContainsKey("Gas_Color__c") ? item["Gas_Color__c"] as string : null;
						newItem.ItemShortDescription = item != null && item.fieldDictionary.ContainsKey(_ItemShortDescription) ? item[_ItemShortDescription] as string : null;
						newItem.ItemType = item != null && item.fieldDictionary.ContainsKey("Item_Type__c") ? item["Item_Type__c"] as string : null;
						newItem.ItemLinkPicture = item != null && item.fieldDictionary.ContainsKey("Link_Picture__c") ? item["Link_Picture__c"] as string : null;
						newItem.HarmonyItemNumber = item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c") ? item["Harmony_Item__c"] as string : null;
						// Overwritten for each record, so after the loop it describes the last
						// record's item. Name "X100" with Harmony "H7" gives "X100(H7)". Appending
						// null leaves the string unchanged, and Harmony alone gives "(H7)".
						lastScannedItem = item != null && item.fieldDictionary.ContainsKey("Name") ? item["Name"] as string : null;
						lastScannedItem += item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c") ? "(" + item["Harmony_Item__c"] + ")" : null;

						//Get current language
						Dictionary<string, string> pdfs = new Dictionary<string, string>();
						// Defaults to "en". Any language GetLanguage maps to neither En nor Tr
						// falls into "fr".
						string currentLanguage = "en";
						if (App.Session.CurrentUser != null && App.Session.CurrentUser.UserInfo != null && App.Session.CurrentUser.UserInfo.userLanguage != null)
						{
							currentLanguage = Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En ? "en" :
													(Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.Tr ? "tr" : "fr");
						}

						if (currentLanguage == "en")
						{
							pdfs.Add("msds", item != null && item.fieldDictionary.ContainsKey("PDF_MSDS__c") ? item["PDF_MSDS__c"] as string : null);
							pdfs.Add("tds", item != null && item.fieldDictionary.ContainsKey("PDF_TS__c") ? item["PDF_TS__c"] as string : null);
							pdfs.Add("certificate", item != null && item.fieldDictionary.ContainsKey("PDF_CERT__c") ? item["PDF_CERT__c"] as string : null);
						}
						if (currentLanguage == "fr")
						{
							pdfs.Add("msds", item != null && item.fieldDictionary.ContainsKey("PDF_MSDS_FR__c") ? item["PDF_MSDS_FR__c"] as string : null);
							pdfs.Add("tds", item != null && item.fieldDictionary.ContainsKey("PDF_TS_FR__c") ? item["PDF_TS_FR__c"] as string : null);
							pdfs.Add("certificate", item != null && item.fieldDictionary.ContainsKey("PDF_CERT_FR__c") ? item["PDF_CERT_FR__c"] as string : null);
						}
						// Turkish reads the same PDF fields as English; only French uses the
						// _FR__c variants.
						if (currentLanguage == "tr")
						{
							pdfs.Add("msds", item != null && item.fieldDictionary.ContainsKey("PDF_MSDS__c") ? item["PDF_MSDS__c"] as string : null);
							pdfs.Add("tds", item != null && item.fieldDictionary.ContainsKey("PDF_TS__c") ? item["PDF_TS__c"] as string : null);
							pdfs.Add("certificate", item != null && item.fieldDictionary.ContainsKey("PDF_CERT__c") ? item["PDF_CERT__c"] as string : null);
						}
						// Every language branch adds all three keys, but the values are null when
						// the item lacks the field.
						newItem.ItemMSDS = pdfs.ContainsKey("msds") ? pdfs["msds"] : null;
						newItem.ItemTS = pdfs.ContainsKey("tds") ? pdfs["tds"] : null;
						newItem.ItemCertificate = pdfs.ContainsKey("certificate") ? pdfs["certificate"] : null;
						newItem.PrivateTS = item != null && item.fieldDictionary.ContainsKey("Private_TS__c") ? item["Private_TS__c"] as string : null;


						if (newItem.SiteObject != null)
						{
							newItem.SiteObject.id = site != null && site.SFDC_ID != null ? site.SFDC_ID : null;
							newItem.SiteObject.Name = site != null && site.fieldDictionary.ContainsKey("Name") ? site["Name"] as string : null;
							// Number is read from the site's Name, the same field as Name.
							newItem.SiteObject.Number = site != null && site.fieldDictionary.ContainsKey("Name") ? site["Name"] as string : null;
							SalesforceRecord account = site != null && site.fieldDictionary.ContainsKey("Account__r") ? site["Account__r"] as SalesforceRecord : null;
							newItem.SiteObject.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? account["Oracle_Account_Number__c"] as string : null;
						}
						// A missing date field gives an empty string rather than null, because ""
						// survives the as-string cast.
						newItem.DeliveredDate = (barcode.fieldDictionary.ContainsKey("Delivered_date_c") ? barcode["Delivered_date_c"] : "") as string;
						newItem.ExpiryDate = (barcode.fieldDictionary.ContainsKey("Expiry_date_c") ? barcode["Expiry_date_c"] : "") as string;
						newItem.BarcodeId = barcode.SFDC_ID;
						newItem.ItemFavoriteId = item != null && item.fieldDictionary.ContainsKey("Favorite_Product__c") ? item["Favorite_Product__c"] as string : null;
						newItem.ItemId = item != null ? item.SFDC_ID : null;
						// Location comes from the barcode history's department, not from the site.
						SalesforceRecord department = barcodeHistory != null && barcodeHistory.fieldDictionary.ContainsKey("Department__r") ? barcodeHistory.fieldDictionary["Department__r"] as SalesforceRecord : null;

						newItem.Location = department != null && department.fieldDictionary.ContainsKey("Name") ? department["Name"] as string : null;
						newItem.Pressure = (barcodeHistory != null && barcodeHistory.fieldDictionary.ContainsKey("Pressure__c") ? barcodeHistory["Pressure__c"] : "") as string;
						newItem.LastUpdatedDate = (barcodeHistory != null && barcodeHistory.fieldDictionary.ContainsKey("Timestamp__c") ? barcodeHistory["Timestamp__c"] : "") as string;
						// Matches on the mapped Barcode text, so only returned records clear their
						// entry from the unmatched set.
						if (currentBarcodes.ContainsKey(newItem.Barcode))
						{
							currentBarcodes.Remove(newItem.Barcode);

						}
						newItems.Add(newItem);
					}
				}
			}

			// This condition holds only when pg is PG_Update. Example: request A1,B2 with only A1
			// returned gives mapped A1 followed by a bare B2.
			if (pg != typeof(PG_BarcodeDetail) && pg == typeof(PG_Update))
			{
				foreach (var myBarcode in currentBarcodes)
				{
					ALCBarcode temp = new ALCBarcode();
					temp.Barcode = myBarcode.Key;
					newItems.Add(temp);

				}
			}
			return newItems;
		}
		/// <summary>
		/// No await occurs here, so the body runs synchronously. The platform scanner receives
		/// longitude and latitude as null, along with the caller's options.
		/// </summary>
		public async void StartScan(bool isMultiple, Type pg, List<string> currentBarcodes = null, string siteId = null, object currentPage = null)
		{
			string longitude = null;
			string latitude = null;
			DependencyService.Get<IApp>().StartScanner(isMultiple, pg, currentBarcodes, longitude, latitude, siteId, currentPage);
		}

	}
}
