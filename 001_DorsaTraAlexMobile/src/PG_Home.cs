/*
 * Builds the home screen, whose content depends on the session's user type. The constructor reads
 * an optional parameter dictionary to raise alerts, set a pending audit notice, push an order
 * confirmation, or stop early in a busy or splash state; otherwise it calls DisplayHome.
 * DisplayHome fills unset default settings and reads home text and image from the stored custom
 * settings. It then adds scan, order or store-locator buttons and wraps the layout in the top menu
 * before showing any pending notice. User-field collection and the store version check run on
 * background tasks so they don't hold up building the page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalvotra.SalesforceConnect;

namespace DorsaTra.AlexMobile
{
	public class PG_Home : ALCBasePage
	{
		View currentView;
		bool showAuditNotification;

		public PG_Home (object parameters = null)
		{
			Title = Definitions.Translation ("TR-00053");
			Icon = (FileImageSource) "iconHome.png"; 

			// The Call toolbar item is added before any parameter handling, so it exists even when
			// the constructor returns early.
			ToolbarItems.Add (new ToolbarItem { 
				Text = "Call", 
				Command = new Command (() => {
					RootPage.getInstance ().CallPhone (false);
				})
			});

			// Parameters are expected to be a Dictionary<string, object>; the cast throws for any
			// other type.
			if (parameters != null) {
				var param = (Dictionary<string,object>)parameters;
				if(param.ContainsKey("ServitraxSyncError") && param["ServitraxSyncError"] as string == "true") {
					DisplayAlert("",Definitions.Translation("TR-00232"),"OK");
				}

				// Either key only sets the flag and refreshes the master menu. The alert itself is
				// shown by DisplayHome, so if the early return below happens, the flag waits for a
				// later DisplayHome call.
				if(param.ContainsKey("DisplayAuditNotification") || param.ContainsKey("DisplayMoveNotification")) {
					showAuditNotification = true;
					RootPage.getInstance().refreshMaster(null);
				}

				// Any doDisplay value other than "true" (case-insensitive) shows the busy state
				// and returns without building the home content. A splashScreen value of "true"
				// chooses the splash variant.
				if (param.ContainsKey ("doDisplay") && param ["doDisplay"] != null) {
					if (Convert.ToString(param ["doDisplay"] as string).ToLower () != "true") {
						var showSplash = false;
						if (param.ContainsKey ("splashScreen") && param ["splashScreen"] != null) {
							showSplash = Convert.ToString(param ["splashScreen"] as string).ToLower () == "true" ? true : false;
						}
						IsBusyLoading (true, showSplash);
						return;
					}
				}

				//for store pickup
				if(param.ContainsKey("showOrderPlacedModal") && (bool)param["showOrderPlacedModal"] == true) {
					// The confirmation modal is pushed without awaiting, and DisplayHome still
					// runs below to build the page underneath it.
					ALCOrderSummaryData summaryData = param["_orderSummaryData"] as ALCOrderSummaryData;
					var page = (Page)Activator.CreateInstance (typeof(PG_Confirmation), new object[] { summaryData });
					Navigation.PushModalAsync(page, true);
				}
			}

			DisplayHome ();
		}

		/// <summary>
		/// Each call builds a fresh layout, replaces Content and starts both background tasks
		/// again.
		/// </summary>
		public void DisplayHome ()
		{
			StackLayout layoutMain = new StackLayout () {
				Spacing = 0,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			// This empty layout is kept for users who skip the block below; it is replaced when
			// userType is not NotLoggedIn.
			StackLayout layoutButtons = new StackLayout ();

			ALCUserType userType = App.Session.GetUserType ();

			// This condition is always true, so entry depends only on userType.
			if(App.Session.UserIsLoggedIn() || !App.Session.UserIsLoggedIn()) { 
				//if not anonymous
				if(userType != ALCUserType.NotLoggedIn) {
					layoutMain.VerticalOptions = LayoutOptions.StartAndExpand;
					layoutMain.HorizontalOptions = LayoutOptions.StartAndExpand;
					BackgroundColor = Color.White;

					var currentUserDictionary = ((SalesforceUser)App.Session.CurrentUser).ToDictionary ();

					//defaults for ALL end users
					if(userType == ALCUserType.End_User) {
						// Settings equal to "Site_", "Payment_" or "Shipment_" are treated as
						// unset, and defaults are written only then, so a saved choice is never
						// overwritten. For example, an end user whose Default_ShipmentMethod reads
						// "Shipment_" gets "AL Truck".
						if (currentUserDictionary.ContainsKey ("OFD_ContactSiteId") && DependencyService.Get<IApp> ().GetSettings ("Default_Site") == "Site_") {
							DependencyService.Get<IApp> ().SetSettings ("Default_Site", currentUserDictionary ["OFD_ContactSiteId"]);
						}
						if (DependencyService.Get<IApp> ().GetSettings ("Default_PaymentMethod") == "Payment_") {
							DependencyService.Get<IApp> ().SetSettings ("Default_PaymentMethod", "On account");
						}
						if (DependencyService.Get<IApp> ().GetSettings ("Default_ShipmentMethod") == "Shipment_") {
							DependencyService.Get<IApp> ().SetSettings ("Default_ShipmentMethod", "AL Truck");
						}
					}

					// Depot clerks get the same payment default but "Depot Pickup" as shipment,
					// and no default site.
					if(userType == ALCUserType.DepotClerk_User) {
						if (DependencyService.Get<IApp> ().GetSettings ("Default_PaymentMethod") == "Payment_") {
							DependencyService.Get<IApp> ().SetSettings ("Default_PaymentMethod", "On account");
						}
						if (DependencyService.Get<IApp> ().GetSettings ("Default_ShipmentMethod") == "Shipment_") {
							DependencyService.Get<IApp> ().SetSettings ("Default_ShipmentMethod", "Depot Pickup");
						}
					}

					string customSettings = DependencyService.Get<IApp>().LoadCustomSettings();
					string customSettingsTrimmed = string.IsNullOrEmpty(customSettings) ? null : customSettings;

					string homeImage = null;
					string homeTitle = null;
					string homeCaption = null;
					string homeImageLinkSfdc = null;

					if(!string.IsNullOrEmpty(customSettingsTrimmed))
					{
						// Custom settings are fields joined by "[[!]]"; empty fields are kept so
						// each field stays at its position.
						string[] elements = customSettingsTrimmed.Split(new string[] { "[[!]]" }, StringSplitOptions.None);
						// The fields are used only when the count matches ALC_total_fields
						// exactly. A string with one field more or fewer leaves all four values
						// null, so the bundled header image and the placeholder title and text are
						// shown.
						if(elements.Length == (UInt32)Constants.ALCCustomDataSiteFields.ALC_total_fields)
						{
							homeImage = elements[(UInt32)Constants.ALCCustomDataSiteFields.ALC_home_image_url];
							homeTitle = elements[(UInt32)Constants.ALCCustomDataSiteFields.ALC_home_caption];
							homeCaption = elements[(UInt32)Constants.ALCCustomDataSiteFields.ALC_home_text];
							homeImageLinkSfdc = elements[(UInt32)Constants.ALCCustomDataSiteFields.ALC_home_image_link_sfdc];
						}
					}
						
					//background image
					Image imgHome = new Image () {
						Aspect = Aspect.AspectFill,
						VerticalOptions = LayoutOptions.Start,
						HorizontalOptions = LayoutOptions.FillAndExpand
					};

					// The bundled image is set first and is replaced only when the custom settings
					// gave an image URL.
					imgHome.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.homeHeader_640x300.jpg");

					if(!string.IsNullOrEmpty(homeImage)) {
						imgHome.Source = ImageSource.FromUri(new Uri(homeImage));
					}

					layoutMain.Children.Add (imgHome);

					//make the image clickable if there is a link from sfdc
					if(!string.IsNullOrEmpty(homeImageLinkSfdc)) {	
						TapGestureRecognizer tapGestureRecognizerHome = new TapGestureRecognizer();
						// Tapping the image logs an analytics event and pushes PG_StoreLocator in
						// web mode; the dictionary is passed as the single constructor argument.
						tapGestureRecognizerHome.Tapped += async(s, e) => {

							GASConnect.Track_App_Event("Navigation", "Click", "Accueil_Contenu", 92);

							//open browser to anywhere on the updated image
							DependencyService.Get<IApp>().WriteToConsole("[HOME] Home Image tapped.");

							Dictionary<string,object> parameters = new Dictionary<string, object>{
								{ "title", "DorsaTra"},
								{ "webUrl", homeImageLinkSfdc},
								{ "webType", "link"}  
							};

							var page = (Page)Activator.CreateInstance (typeof(PG_StoreLocator), parameters);
							await Navigation.PushAsync(page, true);
						};
						imgHome.GestureRecognizers.Add(tapGestureRecognizerHome);
					}

					StackLayout layoutExtraInfo = new StackLayout ();
					layoutExtraInfo.Padding = new Thickness (10, 10, 10, 10);
					layoutExtraInfo.HorizontalOptions = LayoutOptions.FillAndExpand;
					layoutExtraInfo.BackgroundColor = Color.FromHex ("FFFFFF");
					Label label4 = new Label {
						TextColor = Color.FromHex ("333333"),
						Text = !string.IsNullOrEmpty(homeTitle) ? homeTitle : @"Title ERRx004",
						FontAttributes = FontAttributes.Bold, FontSize = 12, HorizontalOptions = LayoutOptions.StartAndExpand
					};
					layoutExtraInfo.Children.Add (label4);

					Definitions.AddHorizontalSeparatorLine (layoutExtraInfo, Color.Gray, 1);

					HyperlinkLabel label5 = new HyperlinkLabel {
						TextColor = Color.FromHex ("333333"),
						Text = !string.IsNullOrEmpty(homeCaption) ? homeCaption : @"Text ERRx005" ,
						FontSize = 12, HorizontalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.WordWrap,
					};
					layoutExtraInfo.Children.Add (label5);

					layoutMain.Children.Add (layoutExtraInfo);
							
					//Starting
					layoutButtons = new StackLayout {
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Fill,
						Spacing = 10,
						Padding = new Thickness (0, 20, 0, 1)
					};
					// The layout just created replaces the empty one from the start of the method.
					// It holds the scan button and later also receives the order or locator
					// button.
					Definitions.AddHorizontalSeparator (layoutButtons, 20);

					//SCAN ALEX
					ALCButton btnScan = new ALCButton {
						Text = Definitions.Translation ("TR-00054"),
						HorizontalOptions = LayoutOptions.Center,
						HeightRequest = 50,
						WidthRequest = 280,
						TextColor = Color.White,
						BackgroundColor = Definitions.ColorBrandBlue,
						BorderRadius = 15,
						BorderColor = Color.Black,
						BorderWidth = 0
					};
					btnScan.Clicked += delegate {
						GASConnect.Track_App_Event("Navigation", "Click", "Scannez", 7);
						RootPage.getInstance ().NavigateTo (new MenuItem {
							Title = Definitions.Translation ("TR-00055"),
							IconSource = "iconScan.png", TargetType = typeof(PG_Scan)
						});

					};
					layoutButtons.Children.Add (btnScan);
				}//end if not anonymous
			}

			// Runs without awaiting on a pool thread, so page construction does not wait for the
			// user fields.
			Task.Run (delegate {//do this after the app is up and running
				CurrentSession.Instance().CollectOtherUserFields();
			});

			//don't allow user to order unless they are logged in - and disable button if sfdc setting is turned off
			if (App.Session.UserIsLoggedIn () && (userType != ALCUserType.NotLoggedIn) && (userType != ALCUserType.Guest_User)) {
				//ORDER / NEW ORDER
				ALCButton btnOrder = new ALCButton {
					Text = Definitions.Translation ("TR-00056"),
					HorizontalOptions = LayoutOptions.Center,
					HeightRequest = 50,
					WidthRequest = 280,
					TextColor = Color.White,
					BackgroundColor = Definitions.ColorBrandBlue,
					BorderRadius = 15,
					BorderColor = Color.Black,
					BorderWidth = 0
				};
				btnOrder.Clicked += delegate(object sender, EventArgs args) {
					GASConnect.Track_App_Event("Navigation", "Click", "Nouvelle_Commande", 8);
					// The order target is chosen by user type: depot clerks go to PG_Sell, ESR
					// users to PG_SelectCustomer and all others to PG_Order.
					RootPage.getInstance().NavigateTo(new MenuItem { Title = Definitions.Translation("TR-00057"), IconSource = "iconScan.png", TargetType = (userType == ALCUserType.DepotClerk_User ? typeof(PG_Sell) : userType == ALCUserType.ALC_ESR_User ? typeof(PG_SelectCustomer) : typeof(PG_Order)) });
				};
				// The button is hidden only when Can_Order__c converts to the string "false"; a
				// null value still shows it.
				if(CurrentSession.Instance().CurrentUser["Can_Order__c"] == null || Convert.ToString(CurrentSession.Instance().CurrentUser["Can_Order__c"]) != "false")
					layoutButtons.Children.Add (btnOrder);

				// layoutButtons is attached here only for logged-in users who are neither
				// NotLoggedIn nor Guest_User.
				layoutMain.Children.Add (layoutButtons);
				//END ORDER / NEW ORDER
			} //END IF USER IS LOGGED IN

			//STORE LOCATOR
			//SHOW PUBLIC BUTTONS
			if(App.Session.UserIsLoggedIn() || !App.Session.UserIsLoggedIn()) {
				// Guests also went through the first block, so this row holds their scan button
				// plus the locator. Because guests are excluded from the order block,
				// layoutButtons is attached once for them here. Users failing both checks get no
				// button row.
				if (userType == ALCUserType.Guest_User) {
					ALCButton btnLocator = new ALCButton {
						AutomationId = "storeLocator",
						StyleId = "storeLocation",
						Text = Definitions.Translation ("TR-00145"), 
						HorizontalOptions = LayoutOptions.Center,
						HeightRequest = 50,
						WidthRequest = 280,
						TextColor = Color.White,
						BackgroundColor = Color.Red,
						BorderRadius = 15,
						BorderColor = Color.Black,
						BorderWidth = 0
					};
					// Overrides the red given in the initializer, so the locator button shows
					// brand blue.
					btnLocator.BackgroundColor = Definitions.ColorBrandBlue;				
					btnLocator.Clicked += delegate(object sender, EventArgs args) {
						var param = new MenuItem {
							Title = Definitions.Translation ("TR-00145"),
							IconSource = "iconStoreLocator.png",
							TargetType = typeof(PG_StoreLocator)
						};
						RootPage.getInstance().NavigateTo (param, param.Parameters != null ? param.Parameters : null);
					};
					layoutButtons.Children.Add (btnLocator);

					layoutMain.Children.Add (layoutButtons);
				}
			} // END IF SHOW PUBLIC BUTTONS
				
			// The top menu wraps layoutMain, and its base layout becomes the page content.
			var topMenu = new ALCTopMenu (this, layoutMain);
			Content = topMenu.layoutBase;

			// The alert is queued on the main thread and the flag is cleared inside it, so a
			// pending notice is shown once.
			if (showAuditNotification) {
				Device.BeginInvokeOnMainThread(() => {
					showAuditNotification = false;
					DisplayAlert(Definitions.Translation("TR-00218"), Definitions.Translation("TR-00224"), Definitions.Translation("TR-00032"));
				});
			}

			//prompt user for upgrade if there is a newer version in the store
			Task.Run (delegate {
				// The store version check runs on a pool thread, and only when the session asks
				// for the upgrade popup.
				if (App.Session.ShowVersionUpgradePopup) {
					if (DependencyService.Get<IApp> ().StoreVersionCheck ()) {
						RootPage.getInstance().DisplayVersionUpgradePrompt();
					}
				}
			});
		}

		/// <summary>
		/// Restores currentView as Content; does nothing while it is null.
		/// </summary>
		public void showPreviousContent() {
			//hide modal
			if(currentView != null) {
				Content = currentView;
			}
		}
	}
}
