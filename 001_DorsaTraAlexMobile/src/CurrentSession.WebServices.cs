/*
 * Wraps the session's calls to remote services. Many methods pack their arguments into a string
 * dictionary for a named custom web service through Salesforce.SoapAPI.CallCustomWebService, read
 * the "success" field of the returned QueryResult records, and report the outcome to the page
 * passed in. Favorite products are turned into items and split into gas and hard-goods groups for
 * an order page. Item document links come from a separate HTTP handler whose reply is scanned for
 * three tags. InitializeChat stores a chat key, session id, affinity token and ack counter in
 * session fields, and PollServerAsync then uses them; the barcode-history and notification calls
 * share a cached GpsPosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Xamarin.Forms;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Newtonsoft.Json;

using ZXing.Client;
using ZXing.Client.Result;
using ZXing.Rendering;
using ZXing.Net.Mobile.Forms;

using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Dalvotra.SalesforceConnect;


namespace DorsaTra.AlexMobile
{    
    public partial class CurrentSession
    {
		/// <summary>
		/// Copies each favorite product's item fields into a new ALCItem, groups the items by type
		/// code, and hands the groups to the order page.
		/// </summary>
		public void RetrieveItems(PG_Order orderPage)
		{
			List<ALCFavoriteProduct> favoriteProducts = SFGetFavorites();
			List<ALCItem> items = new List<ALCItem>();
			foreach(ALCFavoriteProduct fav in favoriteProducts)
			{
				ALCItem newItem = new ALCItem();
				newItem.id = fav.Item;
				newItem.Name = fav.ItemName;
				newItem.ItemBoth = fav.ItemBoth;
				newItem.CertificateOfConformance = fav.ItemCertificateOfConformance;
				newItem.Description = fav.ItemDescription;
				newItem.DescriptionFR = fav.ItemDescriptionFR;
				newItem.HarmonyItem = fav.ItemHarmonyItem;
				newItem.Icon = fav.ItemIcon;
				newItem.ItemType = fav.ItemType;
				newItem.MSDS = fav.ItemMSDS;
				newItem.PrimaryUOM = fav.ItemPrimaryUOM;
				newItem.Servitrax = fav.ItemServitrax;
				newItem.TechnicalSheet = fav.ItemTechnicalSheet;
				newItem.UPC = fav.ItemUPC;
				newItem.ItemCylinderPicture = fav.ItemCylinderPicture;
				newItem.ItemCylinderColor = fav.ItemCylinderColor;
				newItem.ItemShortDescription = fav.ItemShortDescription;
				newItem.ItemListDescription = fav.ItemListDescription;
				items.Add(newItem);
			}

			Dictionary<string, List<ALCItem>> itemTypes = new Dictionary<string, List<ALCItem>>();
			List<ALCItem> itemsGas = new List<ALCItem>();
			List<ALCItem> itemsHardGoods = new List<ALCItem>();
			// Both keys are added before grouping, so the page receives "Gas" and "HardGoods" even
			// when a list is empty.
			itemTypes.Add("Gas", itemsGas);
			itemTypes.Add("HardGoods", itemsHardGoods);
			foreach(ALCItem item in items)
			{
				// Only the codes CG and HG are routed; an item with any other or null type code
				// goes into neither list. E.g. favorites typed CG, HG and XX give one gas item and
				// one hard-goods item, and the third is dropped.
				if(item.ItemType == "CG")
				{
					itemTypes["Gas"].Add(item);
				}
				else if(item.ItemType == "HG")
				{
					itemTypes["HardGoods"].Add(item);
				}
			}
			orderPage.InitializeOrder(itemTypes);
		}

		

		/*
		 * Returns the document links of an item as a dictionary
		 */
		public Dictionary<string, string> FetchLinks(string itemNumber)
		{
			// English is the default when there is no user, no user info or no language; otherwise
			// the language maps to en or tr, and every other value becomes fr.
			string lanCode = "en"; 
			if (App.Session.CurrentUser != null && App.Session.CurrentUser.UserInfo != null && App.Session.CurrentUser.UserInfo.userLanguage!= null)
			{
				lanCode = Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En ? "en" : (
					Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.Tr ? "tr" : "fr");
			}
			// The item number and language code are placed into the query string as they are, and
			// the request goes to a fixed document handler rather than the Salesforce API used
			// elsewhere here.
			SoapPod soap = Dalvotra.SalesforceConnect.SoapPod.Send("http://certs-msds.example/DocumentURLHandler.ashx?ItemNum=" + itemNumber + "&Lang=" + lanCode, "", false);
			Dictionary<string, string> result = new Dictionary<string, string>();
			// A failed call yields an empty dictionary rather than null, so callers can test for
			// keys directly.
			if (!soap.Success || soap.HasError)
			{
				return result;
			}
			string currentTag = "";
			string currentOpenTag = "";
			if (!string.IsNullOrEmpty(soap.ResponseString))
			{
				// The loop visits msds, tds and certificate in that order. Each tag found becomes
				// a key holding the text between its first opening tag and the closing tag that
				// follows it. E.g. "<tds>abc</tds>" gives result["tds"] = "abc", and a tag that
				// does not appear adds no key.
				for (int i = 0; i < 3; i++)
				{
					if (i == 0) currentTag = "msds";
					if (i == 1) currentTag = "tds";
					if (i == 2) currentTag = "certificate";
					if (!string.IsNullOrEmpty(currentTag))
					{
						currentOpenTag = "<" + currentTag + ">";
						if (soap.ResponseString.IndexOf(currentOpenTag) != -1)
						{
							int indexValueStart = soap.ResponseString.IndexOf(currentOpenTag) + (currentOpenTag.Length);
							int indexValueEnd = soap.ResponseString.IndexOf("</" + currentTag + ">", indexValueStart);
							result.Add(currentTag, soap.ResponseString.Substring(indexValueStart, indexValueEnd - indexValueStart));
						}
						currentTag = "";
					}
				}
			}
			return result;
		}

		/*
		 * START OF SERVICES CALLS
		 */

		public void OutputObjectToConsole(object obj)
	  {
		  string jsonPayload = JsonConvert.SerializeObject(obj);
	  }

		/// <summary>
		/// Stores a nonempty token in _gcmToken, then sends it with the user type and platform to
		/// UpdateFirebaseToken for users other than guests and users who are not logged in. An
		/// empty token keeps the stored one, so a call with "" resends the previous token.
		/// </summary>
		public void UpdateUserGCMToken(string gcmToken, string platform)
		{
			if (gcmToken != "")
			{
				_gcmToken = gcmToken;
			}
			ALCUserType userType = GetUserType ();
			if(userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn)
			{
				
				Salesforce.SoapAPI.CallCustomWebService("UpdateFirebaseToken", new Dictionary<string, string>() 
						{ 
							{ "userType", GetUserType().ToString() }, 
							{ "gcmToken", _gcmToken },
							{ "platform",  platform}
						});
			}
		}

		/// <summary>
		/// Clears the token on the server by sending an empty gcmToken to the same service. No
		/// platform is sent, and _gcmToken itself is left unchanged.
		/// </summary>
		public void RemoveUserGCMToken()
		{
			ALCUserType userType = GetUserType ();
			if (userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn) {

				Salesforce.SoapAPI.CallCustomWebService ("UpdateFirebaseToken", new Dictionary<string, string> () { 
							{ "userType", GetUserType ().ToString () }, 
							{ "gcmToken", "" }
						});
			}
		}


		/// <summary>
		/// Builds a PG_StoreLocator through its constructor that takes the parameter dictionary,
		/// then pushes it onto the detail navigation stack without awaiting the push.
		/// </summary>
		public void ShowPDF(Dictionary<string, object> pocoWeb)
		{
			PG_StoreLocator pg = (PG_StoreLocator)Activator.CreateInstance(
				typeof(PG_StoreLocator),
				new object[] { pocoWeb });
			App.RootPageInstance.Detail.Navigation.PushAsync(pg);
		}

		public IApp GetApp()
		{
			// Resolves the platform implementation of IApp registered with the Xamarin.Forms
			// DependencyService.
			return DependencyService.Get<IApp>();
		}

		public void DebugToConsole(string msg)
		{
			DebugToConsole(msg, false);
		}
		public void DebugToConsole(string msg, bool comingFromWriteToConsole = false)
		{
		}


		public void UpdateListDescription(string fpId, string fpListDescription)
		{
			// The call is skipped when either value is null; an empty description is still sent.
			if(fpId != null && fpListDescription != null)
			{
				Salesforce.SoapAPI.CallCustomWebService("UpdateFavoriteProduct", 
					new Dictionary<string, string>() { { "fpId", fpId }, { "fpListDescription",  fpListDescription} });
			}
		}



		/*
		 * START OF HELPER SECTION 
		 */
		public double ConvertToRadians(double val)
		{
			// Degrees to radians: 180 gives π, and 90 gives about 1.5708.
			return (Math.PI / 180) * val;
		}



		/*
		 * Start of on-the-fly data retrieval functions
		 */

		public async void StartTimer() 
		{

			// Waits 15 seconds without blocking. If retrievedSalesforceData is still false, it
			// then goes to the home page with a ServitraxSyncError flag. The flag is read once,
			// after the delay, so data that arrives any time before then prevents the redirect.
			await System.Threading.Tasks.Task.Delay (15000);
			if (!retrievedSalesforceData) 
			{
				// Navigation changes the page tree, so it is posted to the main thread instead of
				// running on the thread where the delay resumed.
				Device.BeginInvokeOnMainThread (() => 
					{
						RootPage rp = App.RootPageInstance;
						MenuItem mi = new MenuItem();
						mi.Title = Definitions.Translation("TR-00053");
						mi.IconSource = "iconHome.png";
						mi.TargetType = typeof(PG_Home); 
						Dictionary<string, object> page_param = new Dictionary<string, object>();
						page_param.Add("ServitraxSyncError", "true");
						rp.NavigateTo(mi, page_param, false, -1, false, true, false);
				    }
				);
			}
		}

		/// <summary>
		/// Calls RetrieveCaseReasons and splits the first record's "success" field on commas;
		/// without records the list is empty. E.g. "Leak,Damage" gives two entries, and an empty
		/// string gives one empty entry because StringSplitOptions.None keeps empty parts.
		/// </summary>
		public List<string> GetCaseReasons()
		{
			DebugToConsole("SoapPod RetrieveCaseReasons Start.");
			List<string> result = new List<string>();

			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("RetrieveCaseReasons", new Dictionary<string, string>());

			// An error is only logged, and parsing still goes ahead; when the response is not a
			// QueryResult, qr is null and the empty list is returned.
			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			DebugToConsole("SoapPod qr.size [" + qr?.size + "]");
			if (qr != null && qr.size > 0)
			{   
				SalesforceRecord sr = qr.records[0];
				Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;
				string reasonsStr = (fieldDictionary.ContainsKey ("success") ? fieldDictionary["success"] as string : "");
				result = reasonsStr.Split(new string[] { "," }, StringSplitOptions.None).ToList();
			}

			return result;
		}


		public void SubmitAnIssue(PG_LogAnIssue pg, string contactId, string contactEmail, string description, int priority, string siteId, string caseReason)
		{
			DebugToConsole("[CurrentSession] [SubmitAnIssue] Start.");
			string priorityStr;
			// The numeric priority becomes one of three labels around 3: 1 or 2 give Low, 3 gives
			// Medium, and 4 or 5 give High. Zero, negatives and larger values fall into Low or
			// High by the same comparisons.
			if (priority < 3)
			{
				priorityStr = "Low";
			}
			else if (priority > 3)
			{
				priorityStr = "High";
			}
			else
			{
				priorityStr = "Medium";
			}
				

			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("SubmitAnIssue", 
				new Dictionary<string, string>() 
				{ 
					{ "contactId", contactId }, 
					{ "contactEmail", contactEmail },
					{ "description",  description},
					{ "priority", priorityStr},
					{ "siteId", siteId},
					{"caseReason", caseReason}
				});

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			DebugToConsole("SoapPod qr.size [" + qr?.size + "] = ");
			// Success here means only that at least one record came back; the record's fields are
			// not inspected.
			if (qr != null && qr.size > 0)
			{   
				pg.ShowResult(true);
			}
			else
			{
				pg.ShowResult(false);
			}
			DebugToConsole("[CurrentSession] [SubmitAnIssue] Stop.");
		}

		public void UpdateProfileSettings(PG_MyPreferences pg, string userFirstName, string userLastName, string email, string phone, string mobilePhone)
		{
			// Sends the five profile fields as given. The page is told true when any record is
			// returned, and false otherwise, including after a failed call.
			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("UpdateProfileSettings",
				new Dictionary<string, string>() 
				{ 
					{ "firstName", userFirstName }, 
					{ "lastName", userLastName },
					{ "email",  email},
					{ "phone", phone},
					{ "mobilePhone", mobilePhone}
				});

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			DebugToConsole("SoapPod qr.size [" + qr?.size + "]");
			if (qr != null && qr.size > 0)
			{   
				pg.ShowUpdateResult(true);
			}
			else
			{
				pg.ShowUpdateResult(false);
			}
		}

		public void NavigateToUpdatePage()
		{
			// Both flags must be set before the scanned barcodes go to PG_Update, so a call made
			// while either flag is false has no effect.
			if (App.Session.allBarcodesRetrieved && App.Session.doneScannig) 
			{
				App.ScanComplete(App.Session.barcodesForUpdate, typeof(PG_Update));
			}
		}

		public void AddPDFToOrder(PG_POD pg, string orderName, string imgBase64)
		{
			// First step of two: AttachPODtoOrder receives the base64 image. For each returned
			// record whose "success" value is not "error", that value is passed as attachmentId to
			// SavePODAsPDF.
			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("AttachPODtoOrder", 
				new Dictionary<string, string>() 
				{ 
					{ "orderName", orderName }, 
					{ "imgBase64", imgBase64 } 
				});

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.ErrorDescription);
				pg.ShowAttacmentResult(false);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			// success starts false and is overwritten by each SavePODAsPDF record that has a
			// "success" field, so the last such record decides; only true, TRUE or True count.
			bool success = false;
			if (qr != null && qr.size > 0)
			{   
				foreach (SalesforceRecord sr in qr.records)
				{
					Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;
					if (fieldDictionary.ContainsKey("success"))
					{
						string fileId = (fieldDictionary ["success"] as string);
						if (fileId != "error")
						{
							soapPod = Salesforce.SoapAPI.CallCustomWebService("SavePODAsPDF",
								new Dictionary<string, string>() 
								{ 
									{ "orderName", orderName }, 
									{ "attachmentId", fileId } 
								});

							if (!soapPod.Success || soapPod.HasError)
							{
								DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.ErrorDescription);
								pg.ShowAttacmentResult(false);
							}

							// qr is reused for the second response. The outer foreach already
							// holds the first response's records, so its iteration is not affected
							// by this reassignment.
							qr = soapPod.ResponseObject as QueryResult;
							if (qr != null && qr.size > 0)
							{   
								foreach (SalesforceRecord record in qr.records)
								{
									Dictionary<string, object> fieldMap = (Dictionary<string, object>)record.fieldDictionary;
									if (fieldMap.ContainsKey("success"))
									{
										fileId = (fieldMap ["success"] as string);
										success = (fileId == "true" || fileId == "TRUE" || fileId == "True") ? true : false;
									}
								}
							}
						}
					}
				}
			}
			pg.ShowAttacmentResult(success);
		}

		public void SendTransactionReport(PG_DepotSalesReport pg, string fromDate, string toDate)
		{
			// Passes the date strings as given. The page is shown true only when the last record
			// with a "success" field holds true, TRUE or True; other casings such as "tRue" count
			// as false.
			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("SendTransactionReport", 
				new Dictionary<string, string>() 
				{ 
					{ "fromDate", fromDate }, 
					{ "toDate", toDate } 
				});

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
				pg.ShowSendReportResults(false);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			bool success = false;
			if (qr != null && qr.size > 0)
			{   
				foreach (SalesforceRecord sr in qr.records)
				{
					Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;
					if (fieldDictionary.ContainsKey("success"))
					{
						string fileId = (fieldDictionary ["success"] as string);
						success = (fileId == "true" || fileId == "TRUE" || fileId == "True") ? true : false;
					}
				}
			}
			pg.ShowSendReportResults(success);
		}

		public List<string> GetAllCylinderPicturesAndColors()
		{
			List<string> result = new List<string>();

			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("GetAllCylinderPicturesAndColors", new Dictionary<string, string>());

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			if (qr != null && qr.size > 0)
			{   
				foreach(SalesforceRecord sr in qr.records) 
				{
					Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;
					if (fieldDictionary.ContainsKey("success"))
					{
						// Splits on semicolons. Each record with the field replaces the previous
						// list, so only the last one is returned. E.g. "a;b;;c" yields four
						// entries, including an empty one.
						result =  (fieldDictionary ["success"] as string).Split(';').ToList();
					}
				}

			}
			return result;

		}

		public void CreateNewPickupTransaction(string orderId, string warehouse)
		{
			// The service reply is discarded, and nothing is returned to the caller.
			Salesforce.SoapAPI.CallCustomWebService("CreateNewPickup", new Dictionary<string, string>() { { "newOrderId", orderId }, { "warehouse", warehouse} });
		}

		/// <summary>
		/// Create barcode history.
		/// </summary>
		/// <param name="pg">Pg.</param>
		/// <param name="status">Status.</param>
		/// <param name="comment">Comment.</param>
		public async void CreateBarcodeHistory(PG_BarcodeDetail pg, string barcodeId, string status, string comment = "", string isGuestUser = "false")
		{
			// These stay empty strings when no guest data is stored, so the service receives empty
			// values rather than null.
			string email = "";
			string firstName = "";
			string lastName = "";
			string phone = "";

			// The position is fetched only while GpsPosition is null and is then cached for the
			// session. A failed lookup is swallowed, which leaves it null, so the coordinates go
			// out as empty strings and the next call tries again.
			if (GpsPosition == null) 
			{
				try 
				{
					GpsPosition = (Position) await DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory();
				}
				catch(Exception) 
				{
				}
			}

			// Saved guest data, when present, supplies the contact details whatever the user type;
			// isGuestUser is passed through as given.
			GuestUserData gud = DependencyService.Get<IApp>().LoadGuestUserData();
			if (gud != null) { 
				email = gud.Email;
				firstName = gud.FirstName;
				lastName = gud.LastName;
				phone = gud.Phone;
			}

			// Coordinates are formatted with the current culture, then commas are replaced by
			// dots, so a decimal comma such as 45,5 reaches the service as 45.5.
			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("CreateBHOnStatusChange",
				new Dictionary<string, string>() { 
					{ "barcodeId", barcodeId }, 
					{ "status", status }, 
					{ "comments", comment },
					{ "email", email },
					{ "firstName", firstName },
					{ "lastName", lastName },
					{ "phone", phone },
					{ "isGuestUser", isGuestUser },
					{ "latitude", (GpsPosition != null ? GpsPosition.Latitude.ToString().Replace(",", ".") : "") },
					{ "longitude", (GpsPosition != null ? GpsPosition.Longitude.ToString().Replace(",", ".") : "") }
				});

			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
				pg.DisplayBHResult(false, null);
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			bool success = false;
			if (qr != null && qr.size > 0)
			{   
				foreach (SalesforceRecord sr in qr.records)
				{
					Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;

					if (fieldDictionary.ContainsKey("success"))
					{
						// Here the success marker is the literal "success", not "true" as in the
						// report and attachment calls; the last record with the field decides.
						success = ((fieldDictionary["success"] as string) == "success") ? true : false;
					}
				}
			}
			pg.DisplayBHResult(success, status);
		}

		public void SaveNotificationSettings(string state, string days)
		{
			// Both arguments must be non-null, since ToString is called on each before the service
			// is invoked.
			Salesforce.SoapAPI.CallCustomWebService("UpdateNotificationSettings", 
				new Dictionary<string, string>() { { "receiveNotification", state.ToString()}, { "expiryDays", days.ToString()} });
		}

		public void UpdateContactFields(string state, string field)
		{
			Salesforce.SoapAPI.CallCustomWebService("UpdateContactFields", 
				new Dictionary<string, string>() { { "state", state.ToString()}, { "field", field.ToString()} });
		}

		public void CreateGuestUserContact(GuestUserData gud)
		{
			// Every field of gud is converted with ToString, so gud and its four text fields must
			// be non-null. The notification flag and day count are sent in their ToString form.
			Salesforce.SoapAPI.CallCustomWebService("CreateGuestUserContact",
				new Dictionary<string, string>() 
				{ 
					{ "firstName", gud.FirstName.ToString()},
					{ "lastName", gud.LastName.ToString()},
					{ "email", gud.Email.ToString()},
					{ "phone", gud.Phone.ToString()},
					{ "receiveNotification", gud.ReceiveAdvancedNotification.ToString()},
					{ "expiryDays", gud.AdvancedNotificationDays.ToString()}
				});
		}

		public async void SetAdvancedNotificationStatus(PG_BarcodeDetail page, ALCBarcode barcode, bool isToggled, GuestUserData gud = null)
		{
			//get user contact
			string contactId = "";
			string guestUserEmail = "";

			// The contact id is taken from the user's other fields only when the ContactId key
			// exists and is not empty; otherwise an empty id is sent.
			if (((Dictionary<string, object>)CurrentUser.otherFieldsDictionary).ContainsKey("ContactId") && (string)((Dictionary<string, object>)CurrentUser.otherFieldsDictionary)["ContactId"] != "")
			{
				contactId = ((Dictionary<string, object>)CurrentUser.otherFieldsDictionary)["ContactId"] as string;
			}

			//get gps
			if (GpsPosition == null) 
			{
				// The position cached by any earlier call is reused; a lookup happens only while
				// it is still null.
				GpsPosition = (Position) await DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory();
			}

			// For guests the email comes from gud, which must then be supplied; signed-in users
			// send an empty guest email.
			if (GetUserType () == ALCUserType.Guest_User) 
			{
				guestUserEmail = gud.Email.ToString();
			}

			SoapPod soapPod = Salesforce.SoapAPI.CallCustomWebService("CreateAdvancedNotificationBH",
				new Dictionary<string, string>() { 
					{ "barcodeId", barcode.BarcodeId }, 
					{ "siteId", barcode.SiteForBH },
					{ "contactId", contactId },
					{ "state", isToggled.ToString() },
					{ "latitude", (GpsPosition != null ? GpsPosition.Latitude.ToString().Replace(",", ".") : "") },
					{ "longitude", (GpsPosition != null ? GpsPosition.Longitude.ToString().Replace(",", ".") : "") },
					{ "guestUserEmail" , guestUserEmail }
				});

			// A failure returns right after reporting false, so the page receives a single result.
			if (!soapPod.Success || soapPod.HasError)
			{
				DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + soapPod.DisplayErrorInDetails);
				page.DisplayAdvancedNotificationResult(false);
				return;
			}

			QueryResult qr = soapPod.ResponseObject as QueryResult;
			bool success = false;
			if (qr != null && qr.size > 0)
			{   
				foreach (SalesforceRecord sr in qr.records)
				{
					Dictionary<string, object> fieldDictionary = (Dictionary<string, object>)sr.fieldDictionary;

					if (fieldDictionary.ContainsKey("success"))
					{
						// The literal "success" is required, and the last record holding the field
						// decides.
						success = ((fieldDictionary["success"] as string) == "success") ? true : false;
					}
				}
			}
			page.DisplayAdvancedNotificationResult(success);
		}

		/// <summary>
		/// Opens a live-agent chat with two requests. A GET for a session id stores the reply's
		/// key, id, affinity token and poll timeout in session fields. A POST to ChasitorInit then
		/// sends those values in headers and a JSON body. When that POST succeeds, polling starts.
		/// </summary>
		public async System.Threading.Tasks.Task<bool> InitializeChat()
		{
			HttpClientHandler httpClientHandler = new HttpClientHandler();
			// The first request sends whatever affinity token the field holds; the token in the
			// reply then replaces it for all later requests.
			var request = new HttpRequestMessage(HttpMethod.Get, new Uri(chatEndpoint+"chat/rest/System/SessionId"));
			request.Headers.Clear();
			request.Headers.Add("X-LIVEAGENT-API-VERSION", chatAPIVersion);
			request.Headers.Add("X-LIVEAGENT-AFFINITY", chatAffinityToken);
			using (HttpClient httpClient = new HttpClient(httpClientHandler))
			{
				//Send the GET request
				var sessionIdResponse = await httpClient.SendAsync(request);
				if (sessionIdResponse.IsSuccessStatusCode)
				{
					var json = await sessionIdResponse.Content.ReadAsStringAsync();
					// Each value is read from a fresh parse of the same JSON. A missing key makes
					// the indexer return null, and ToString then throws.
					chatKey = ((JObject)JObject.Parse(json))["key"].ToString();
					chatSessionId = ((JObject)JObject.Parse(json))["id"].ToString();
					chatAffinityToken = ((JObject)JObject.Parse(json))["affinityToken"].ToString();
					// A non-numeric timeout leaves chatClientPollTimeout at 0, because TryParse
					// writes the default on failure.
					Int32.TryParse(((JObject)JObject.Parse(json))["clientPollTimeout"].ToString(), out chatClientPollTimeout);

					request = new HttpRequestMessage(HttpMethod.Post, new Uri(chatEndpoint + "chat/rest/Chasitor/ChasitorInit"));

					var pairs = new Dictionary<string, string>();
					pairs["organizationId"] = chatOrgId;
					pairs["deploymentId"] = chatDeploymentId;
					pairs["buttonId"] = chatButtonId;
					pairs["sessionId"] = chatSessionId;
					pairs["userAgent"] = "";
					pairs["language"] = "";
					pairs["screenResolution"] = "1900x108";
					pairs["visitorName"] = "Visitor";
					pairs["prechatDetails"] = "";
					pairs["prechatEntities"] = "";
					pairs["receiveQueueUpdates"] = "true";
					pairs["isPost"] = "true";

					request.Headers.Clear();
					request.Headers.Add("X-LIVEAGENT-API-VERSION", chatAPIVersion);
					request.Headers.Add("X-LIVEAGENT-AFFINITY", chatAffinityToken);
					request.Headers.Add("X-LIVEAGENT-SESSION-KEY", chatKey);
					// The body is built by hand. JsonConvert.ToString quotes and escapes the four
					// id values so they form valid JSON strings, while the other fields are fixed
					// literals.
					request.Content = new StringContent("{\n\"organizationId\": "+JsonConvert.ToString(chatOrgId)+",\n " +
						"\n\"deploymentId\": "+JsonConvert.ToString(chatDeploymentId)+",\n " +
						"\n\"buttonId\": "+JsonConvert.ToString(chatButtonId)+",\n " +
						"\n\"sessionId\": "+JsonConvert.ToString(chatSessionId)+",\n " +
						"\n\"userAgent\": \"\",\n " +
						"\n\"language\": \"en-US\",\n " +
						"\n\"screenResolution\": \"1900x1080\",\n " +
						"\n\"visitorName\": \"Jamie\",\n " +
						"\n\"prechatDetails\": [],\n " +
						"\n\"prechatEntities\": [],\n " +
						"\n\"receiveQueueUpdates\": true,\n " +
						"\n\"isPost\": true\n " +
						"\n}", 
						Encoding.UTF8, "application/json");

					var chasitorInitResponse = await httpClient.SendAsync(request);
					if (chasitorInitResponse.IsSuccessStatusCode)
					{
						request = new HttpRequestMessage(HttpMethod.Get, new Uri(chatEndpoint + "chat/rest/System/Messages"));
						request.Headers.Clear();
						request.Headers.Add("X-LIVEAGENT-API-VERSION", chatAPIVersion);
						request.Headers.Add("X-LIVEAGENT-AFFINITY", chatAffinityToken);
						request.Headers.Add("X-LIVEAGENT-SESSION-KEY", chatKey);

						// PollServerAsync is async void and is not awaited, so InitializeChat
						// returns while polling continues in the background.
						PollServerAsync();
					}
					else
					{
						OutputObjectToConsole (request);
						OutputObjectToConsole (chasitorInitResponse);
					}
				}
			}
			return true;
		
		}

		/// <summary>
		/// Long-polls the message endpoint with the session headers and the ack counter. Each 200
		/// or 204 reply increments chatAck and starts the next poll, and any other status ends the
		/// chain. E.g. starting at ack 0, two replies lead to requests with ack=0, ack=1 and then
		/// ack=2.
		/// </summary>
		public async void PollServerAsync()
		{
			HttpClientHandler httpClientHandler = new HttpClientHandler();
			HttpClient httpClient = new HttpClient(httpClientHandler);
			HttpResponseMessage pollResponse = new HttpResponseMessage();
			var request = new HttpRequestMessage(HttpMethod.Get, new Uri(chatEndpoint + "chat/rest/System/Messages?ack=" + chatAck));
			request.Headers.Clear();
			request.Headers.Add("X-LIVEAGENT-API-VERSION", chatAPIVersion);
			request.Headers.Add("X-LIVEAGENT-AFFINITY", chatAffinityToken);
			request.Headers.Add("X-LIVEAGENT-SESSION-KEY", chatKey);

			pollResponse = await httpClient.SendAsync(request);
			if (pollResponse.StatusCode == System.Net.HttpStatusCode.OK)
			{
				chatAck++;
				string pollContent = await pollResponse.Content.ReadAsStringAsync();
				// Each call starts the next one without awaiting it, so the chain runs as a series
				// of separate async void calls rather than one growing await stack.
				PollServerAsync();
			}
			else if (pollResponse.StatusCode == System.Net.HttpStatusCode.NoContent)
			{
				chatAck++;
				PollServerAsync();
			}
		}

    }
}
