/*
 * Builds and drives the order-details step of placing an order. The constructor reads the
 * navigation parameters left by the previous page into a fresh ALCOrderSummaryData. It then either
 * renders preloaded ESR data at once or asks App.Session, on a background task, to retrieve the
 * detail data for this page. DisplayData builds the whole form on the main thread: site, ESR
 * warehouse, PO with suggestions, comments, delivery or pickup dates, shipment, pickup location
 * and payment. Each handler writes its choice into orderSummaryData and into the GlobalOrder
 * singleton, which also seeds the starting selections, and the continue button validates and
 * pushes PG_OrderSummary with that same summary object.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using XamForms.Controls;
using System.Linq;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile
{
	////////////////////////////////////////////////////////////////////////////////
	/////
	//// PAGE Order Details
	/////
	////////////////////////////////////////////////////////////////////////////////
	public class PG_OrderDetails : ALCBasePage
	{
		/// <summary>
		/// The order under construction. Every picker handler writes into it, and the continue
		/// button hands this same instance to PG_OrderSummary.
		/// </summary>
		private ALCOrderSummaryData orderSummaryData;
		/// <summary>
		/// When DisplayData skips the site row, this original empty picker stays and the site
		/// handler is attached to it. Otherwise it is replaced by a new picker before any items are
		/// added.
		/// </summary>
		public Picker sitePicker = new Picker();

		/// <summary>
		/// Stands in for the hidden site picker. It shows the selected site's name and, when
		/// focused, opens PG_OrderDetails_Add instead of taking typed text.
		/// </summary>
		public Entry siteEntry = new Entry();

		public Picker paymentPicker = new Picker();

		/// <summary>
		/// Read only at continue time, to copy the comment text into orderSummaryData.
		/// </summary>
		private Editor comments;
		/// <summary>
		/// Created only in the ESR non-pickup branch or the End_User branch of DisplayData. The ESR
		/// continue path reads its Date as the next delivery.
		/// </summary>
		private DatePicker requestDeliveryDatePicker;
		/// <summary>
		/// Stays false when no parameters are passed. It is set true for any parameter set and
		/// cleared again when PG_SelectCustomer is the source or an ESR site arrived from PG_Order.
		/// It decides whether DisplayData builds the site row at all.
		/// </summary>
		private bool showSitePicker;
		/// <summary>
		/// Set by the pickup location picker to the matching warehouse location. If it is still
		/// null at continue, an End_User order gets a warehouse built from the site's own address.
		/// </summary>
		private ALCWarehouseLocation selectedWarehousePicker;

		/// <summary>
		/// Date reported by the End_User pickup row. It starts at the next working day, is changed
		/// only by the End_User calendar, and is formatted as yyyy-MM-dd into EndUserDate.
		/// </summary>
		private DateTime selectedDeliveryRequestDate;

		//ESR Order data
		public Entry warehouseInput;
		/// <summary>
		/// Names, the keys of WarehouseRecords, offered as ESR suggestions. At continue they are
		/// used to reject a typed warehouse that matches none of them.
		/// </summary>
		public List<string> warehouseStrings;
		public Entry POInput;
		/// <summary>
		/// PO suggestions for the current site, fetched once per DisplayData call. The PO entry
		/// handler searches this list on every keystroke.
		/// </summary>
		public List<ALC_PO> PORecords;
		/// <summary>
		/// PO row whose HeightRequest grows with the suggestion list and with the
		/// one-time/recurring option.
		/// </summary>
		public StackLayout layoutRow2;

		public StackLayout POLayout;
		/// <summary>
		/// Holds the one-time/recurring switch. Its visibility at continue decides whether the
		/// switch choice is passed on to PG_OrderSummary.
		/// </summary>
		public StackLayout layoutChooseTheOption;

		//if Customer is ESR it needs a switch to select one of this two buttons.
		public Switch POswitch;

		public Position GpsPosition;


		/// <summary>
		/// Detail data passed in by PG_Order for ESR users. When present, the constructor renders
		/// it directly and skips the retrieval.
		/// </summary>
		ALCOrderDetailData _alcEsrODD;

		//Constructor
		public PG_OrderDetails (object parameters = null)
		{
			//Set title
			this.Title = Definitions.Translation ("TR-00092");
			this.Icon = (FileImageSource)"iconOrderDetails.png";
			this.BackgroundColor = Definitions.ALCPageBackground250;

			//Create order summary data
			this.orderSummaryData = new ALCOrderSummaryData ();
			// The user type decides which optional rows DisplayData builds and which rules apply
			// at continue.
			orderSummaryData.userType = App.Session.GetUserType ();

			//Check if the previous page is "PG_Order" = true OR "PG_SeclectCustomer" = false
			if (parameters != null) {
				// Parameters arrive as a string-keyed dictionary. Every key is read only after
				// ContainsKey, so an absent entry leaves the summary default in place.
				var p = parameters as Dictionary<string,object>;

				object sourcePageType = null;

				// sourcePage holds the previous page instance. Its runtime type selects which of
				// the keys below are read.
				if (p.ContainsKey ("sourcePage")) {
					sourcePageType = p ["sourcePage"];
				}

				//Show site picker in viewcell or choose in another page, SelectCustomer
				showSitePicker = true;

				//exist grate control that only include PG_Order
				if (sourcePageType.GetType () == typeof(PG_Order)) {
					// Coming from PG_Order, the basket is taken from itemDictionary. The site row
					// is shown unless an ESR site came along.
					if (p.ContainsKey ("itemDictionary")) 
						this.orderSummaryData.OrderedItems = p ["itemDictionary"] as Dictionary<string, ALCOrderLineItem>;

					if (orderSummaryData.userType == ALCUserType.ALC_ESR_User) {
						//if we have a site selected in previous page use it in the next page
						if (p.ContainsKey ("siteObj")) {
							
							// A site chosen on the previous page is also stored in GlobalOrder,
							// which DisplayData reads to preselect pickers and fill the ESR rows.
							this.orderSummaryData.SiteObject = p ["siteObj"] as ALCSite;
							GlobalOrder.getInstance ().site = orderSummaryData.SiteObject;
							this.showSitePicker = false;
						}

						// Preloaded detail data lets the constructor skip the background retrieval
						// further down.
						if (p.ContainsKey ("orderDetailData"))
							this._alcEsrODD = p ["orderDetailData"] as ALCOrderDetailData;

						//Selected department from main menu
						if (p.ContainsKey ("selectedDepartment"))
							this.orderSummaryData.SelectedDepartmentId = p ["selectedDepartment"] as string;
					}

				}

				// Coming from PG_SelectCustomer, the site was chosen there, so for this source the
				// site row is hidden whatever else was passed.
				if (sourcePageType.GetType () == typeof(PG_SelectCustomer)) {
					if (p.ContainsKey ("itemDictionary")) 
						this.orderSummaryData.OrderedItems = p ["itemDictionary"] as Dictionary<string, ALCOrderLineItem>;
					
					if (p.ContainsKey ("siteObj")) {
						this.orderSummaryData.SiteObject = p ["siteObj"] as ALCSite;
						GlobalOrder.getInstance ().site = orderSummaryData.SiteObject;
					}

					// The return site id is only carried into the summary here; nothing else on
					// this page reads it.
					if (p.ContainsKey ("returnSiteId"))
						this.orderSummaryData.ReturnSiteId = p ["returnSiteId"] as string;

					showSitePicker = false;
				}
					
			}

			//ESR orders data are aiready loaded
			if (orderSummaryData.userType == ALCUserType.ALC_ESR_User && _alcEsrODD != null) {

				// DisplayData does its work in a main-thread callback, so this call only queues
				// the form build. The return that follows skips the session retrieval.
				DisplayData (_alcEsrODD);

				return;
			}

			DependencyService.Get<IApp> ().WriteToConsole ("GpsPosition");

			//retrieve order detail data
			Task.Run (() => {

				// The retrieval runs on a thread-pool task, so the constructor returns at once;
				// the page passes itself as the first argument. For hard goods the user's
				// ContactSiteId is passed as the site, with the remaining arguments null and
				// false.
				if (App.Session.orderHardGoods) {
					App.Session.RetrieveOrderDetailData (this, App.Session.CurrentUser ["ContactSiteId"] as string, null, null, null, false);
				} else {
					App.Session.RetrieveOrderDetailData (this);
				}
			});		
		}

		/// <summary>
		/// Builds the entire form from the retrieved detail data. All work happens inside one
		/// BeginInvokeOnMainThread callback, so it may be called from a background thread. Each
		/// call creates new controls and ends by replacing this.Content with the freshly built
		/// layout.
		/// </summary>
		public void DisplayData( ALCOrderDetailData orderDetailsData ){

			Device.BeginInvokeOnMainThread (() => {

				// One popup host is shared by both calendar taps and is handed to the top menu at
				// the end.
				var popUpLayout = new PopupLayout ();

				StackLayout PageLayout = new StackLayout {
					Padding = new Thickness (5, 10, 5, 10),
					HorizontalOptions = LayoutOptions.Fill,
					Spacing = 0
				};

				// Default site resolution, where the last rule that applies wins: the stored
				// Default_Site setting, then a site set from a notification, then the depot
				// transfer site when replenishing a depot, then the user's own ContactSiteId for
				// hard goods. For example, with both replenishingDepot and orderHardGoods set,
				// ContactSiteId is used.
				string default_site = DependencyService.Get<IApp>().GetSettings("Default_Site");
				if(App.Session.defaultSiteSetFromNotification != ""){
					default_site = App.Session.defaultSiteSetFromNotification;
				}
				if(App.Session.replenishingDepot){
					default_site = App.Session.CurrentUser["ContactSiteDepotTransferSite"] as string;
				}
				if(App.Session.orderHardGoods){
					default_site =  App.Session.CurrentUser["ContactSiteId"] as string;
				}

				DependencyService.Get<IApp>().GetSettings("Default_PaymentMethod");
				// Key of the shipment method saved as the default. It is matched against
				// ShipmentMethods keys further down.
				string default_shipment = DependencyService.Get<IApp>().GetSettings("Default_ShipmentMethod");

				//Site ////////////////////////////////////////////////////////////////////////////////////////
				if (showSitePicker) {

					StackLayout layoutRow1 = new StackLayout {
						HorizontalOptions = LayoutOptions.Fill,
						VerticalOptions = LayoutOptions.StartAndExpand,
						Padding = new Thickness (10, 10, 10, 10)
					};

					// A new picker replaces the field value, so the items start empty on each
					// DisplayData run.
					sitePicker = new Picker {
						Title = Definitions.Translation ("TR-00008"),
						VerticalOptions = LayoutOptions.Center
					};

					// defaultSiteIndex stays -1 if no record matches default_site. Applying it
					// below then clears the selection and leaves SiteObject and GlobalOrder.site
					// null.
					ALCSite defaultSite = null;
					int defaultSiteIndex = -1;
					bool SelectedSite = false;
					// Items are added in SiteRecords order, and each index is taken as Items.Count
					// - 1 right after the add, so it points at the site just added. A matching
					// GlobalOrder site and a matching notification site both select, and the later
					// match in the loop wins.
					foreach( KeyValuePair<string, ALCSite> siteRecord in orderDetailsData.SiteRecords ){

						ALCSite thisSite = siteRecord.Value;
						sitePicker.Items.Add (thisSite.Name);

						if (GlobalOrder.getInstance ().site != null && GlobalOrder.getInstance ().site.id == thisSite.id) {
							// No SelectedIndexChanged handler is attached yet, so selections made
							// while building the list neither run the site handler nor refresh
							// payments. The summary and GlobalOrder are therefore written by hand
							// here.
							sitePicker.SelectedIndex = sitePicker.Items.Count - 1;
							orderSummaryData.SiteObject = thisSite;
							SelectedSite = true;
						}

						// Only a non-empty notification site id takes part. A match also
						// overwrites GlobalOrder.site.
						if(App.Session.defaultSiteSetFromNotification != ""){
							DependencyService.Get<IApp>().WriteToConsole(App.Session.defaultSiteSetFromNotification + " = " + thisSite.id);
							if (App.Session.defaultSiteSetFromNotification == thisSite.id) {
								sitePicker.SelectedIndex = sitePicker.Items.Count - 1;
								orderSummaryData.SiteObject = thisSite;
								GlobalOrder.getInstance ().site = thisSite;
								SelectedSite = true;
							}
						}

						// The default is only remembered here. It is applied after the loop when
						// neither earlier match selected anything.
						if( default_site == thisSite.id ){
							defaultSite = thisSite;
							defaultSiteIndex = sitePicker.Items.Count - 1;
						}
					}

					// Example: default_site matches the third record and GlobalOrder has no site,
					// so SelectedIndex becomes 2 and GlobalOrder.site becomes that record.
					if (!SelectedSite) {

						//Apply the default setting
						sitePicker.SelectedIndex = defaultSiteIndex;
						orderSummaryData.SiteObject = defaultSite;
						GlobalOrder.getInstance ().site = defaultSite;
					}

					Label siteLabel = new Label () {
						TextColor 			= Color.FromHex("333333"), //Definitions.Color200,
						Text 				= Definitions.Translation ("TR-00093"),
						VerticalOptions 	= LayoutOptions.CenterAndExpand,
						HorizontalOptions 	= LayoutOptions.Start,
						FontSize 			= 16
					};

					layoutRow1.Children.Add (siteLabel);
					layoutRow1.Children.Add (sitePicker);
					PageLayout.Children.Add (layoutRow1);

					//spacing between
					PageLayout.Children.Add(new BoxView{ HeightRequest = 10 });

					//Set site name and Search site
					sitePicker.IsVisible = false;

					// The hidden picker keeps the items and the selection. This entry is what the
					// user sees, and it shows the selected name when there is one.
					siteEntry = new Entry ();
					layoutRow1.Children.Add (siteEntry);
					if (sitePicker.SelectedIndex != -1){
						siteEntry.Text = sitePicker.Items[sitePicker.SelectedIndex];
					}
					siteEntry.Placeholder = Definitions.Translation ("TR-00008");
					// Focusing opens PG_OrderDetails_Add modally, with this page and a copy of the
					// site names. Unfocusing right after means the next tap raises Focused again.
					siteEntry.Focused += (object sender, FocusEventArgs e) => {
						this.Navigation.PushModalAsync(new PG_OrderDetails_Add( this, this.sitePicker.Items.ToList<string>()));
						siteEntry.Unfocus();
					};

				}//End of ShowSitePiker

				//For ESR we add four UI controls to allow the user chooose the Warehouse for the order.
				if (orderSummaryData.userType == ALCUserType.ALC_ESR_User) {
					//Row introducing warehouse information:
					StackLayout layoutRow6 = new StackLayout (){
						HorizontalOptions 	= LayoutOptions.Fill,
						Padding 			= new Thickness (10, 10, 10, 10), //layout padding
						HeightRequest 		= 50
					};
					Label warehouseLabel = new Label () {
						TextColor 			= Color.FromHex ("333333"), //Definitions.Color200,
						Text 				= Definitions.Translation ("TR-00194"),
						VerticalOptions 	= LayoutOptions.CenterAndExpand,
						HorizontalOptions 	= LayoutOptions.Start,
						FontSize 			= 16
					};
					warehouseInput = new Entry {
						VerticalOptions = LayoutOptions.CenterAndExpand
					};
					// Holds the tappable suggestion labels under the entry. It is emptied whenever
					// the list should collapse.
					StackLayout warehouseLayout = new StackLayout() { 
						VerticalOptions = LayoutOptions.CenterAndExpand 
					};
					// Rebuilt on each DisplayData call from the keys of WarehouseRecords, which
					// map a display name to its short code.
					warehouseStrings = new List<string>();
					var rememberLastWarehouse = "";
					// The Warehouse setting is compared with each name, and the literal value
					// "true" is excluded from matching.
					String warehouseRemember = DependencyService.Get<IApp> ().GetSettings ("Warehouse");
					foreach( KeyValuePair<string, string> whse in orderDetailsData.WarehouseRecords ){
						string warehouseShortCode = whse.Value;
						string warehouseName = whse.Key;
						warehouseStrings.Add(warehouseName);

						// A name equal to the saved setting prefills the entry and writes its
						// short code into the site's LocationID.
						if ( warehouseRemember != "true"){
							if (warehouseRemember == warehouseName){
								warehouseInput.Text = warehouseName;
								rememberLastWarehouse = warehouseName;
								orderSummaryData.SiteObject.LocationID = warehouseShortCode;
							}
						}
						// A site whose LocationID already equals a short code also prefills the
						// entry. When several records match either check, the one latest in the
						// loop wins.
						if (GlobalOrder.getInstance ().site !=null && GlobalOrder.getInstance ().site.LocationID == warehouseShortCode) {
							warehouseInput.Text = warehouseName;
							rememberLastWarehouse = warehouseName;
							orderSummaryData.SiteObject.LocationID = warehouseShortCode;
						}


					}

					//Event handler with the key strokes
					warehouseInput.TextChanged += ( sender, args ) => {
						// An exact name is turned into its short code, and any other text is
						// stored as typed. The result goes into GlobalOrder.warehouse and the
						// site's LocationID only when non-empty, so clearing the entry keeps the
						// previous value.
						string warehouse = warehouseInput.Text;
						foreach( KeyValuePair< string, string > whse in orderDetailsData.WarehouseRecords ){
							string warehouseShortCode = whse.Value;
							string warehouseName = whse.Key;
							if( warehouse == warehouseName ){
								warehouse = warehouseShortCode;
							}
						}
						if (!string.IsNullOrEmpty (warehouse)) {
							GlobalOrder.getInstance ().warehouse = warehouse;
							orderSummaryData.SiteObject.LocationID = warehouse;
						}

						// Empty text collapses the suggestion list back to the 50-unit row.
						if (string.IsNullOrEmpty (warehouseInput.Text)) {
							warehouseLayout.Children.Clear ();
							layoutRow6.HeightRequest = 50; 
						} else {
							warehouseLayout.Children.Clear ();
							// Counts the matches so far. The row grows by 25 per match plus 25, so
							// two matches give 50 + 50 + 25 = 125.
							var countPOItemp = 0;
							foreach (var POItem in warehouseStrings) {
								// Matching is a case-insensitive substring test over all names.
								if (POItem.ToUpper ().Contains (warehouseInput.Text.ToUpper ())) {
									countPOItemp++;
								var itemWarehouseName = new Label {
									Text = POItem
								};
								var gesture = new TapGestureRecognizer ();
								// Tapping a suggestion copies its name into the entry, which
								// raises TextChanged again with that text, and then collapses the
								// list.
								gesture.Tapped += (s, a) => {
									warehouseInput.Text = itemWarehouseName.Text;
									layoutRow6.HeightRequest = 50;
									countPOItemp = 0;
									rememberLastWarehouse = itemWarehouseName.Text;
									warehouseLayout.Children.Clear ();
								};
								itemWarehouseName.GestureRecognizers.Add (gesture);
								warehouseLayout.Children.Add (itemWarehouseName);
								layoutRow6.HeightRequest = 50 + (countPOItemp * 25) + 25;
								} else if (!POItem.ToUpper ().Contains (warehouseInput.Text.ToUpper ()) 
									&& countPOItemp == 0 && !string.IsNullOrEmpty (warehouseInput.Text)) {
									// Reached only while no earlier name has matched. It keeps the
									// list collapsed until a match appears.
									layoutRow6.HeightRequest = 50; 
									warehouseLayout.Children.Clear ();
								}
								// An exact case-insensitive match rewrites the entry with the
								// stored casing, which re-enters this handler, and then collapses
								// the list.
								if (POItem.ToUpper ().Equals (warehouseInput.Text.ToUpper ()) 
									&& countPOItemp > 0 && !string.IsNullOrEmpty (warehouseInput.Text)) {
									warehouseInput.Text = POItem;
									layoutRow6.HeightRequest = 50; 
									warehouseLayout.Children.Clear ();
								}
							}
						}
					};

					layoutRow6.Children.Add (warehouseLabel);
					layoutRow6.Children.Add (warehouseInput);
					layoutRow6.Children.Add(warehouseLayout);

					PageLayout.Children.Add(layoutRow6);
				}

				//Row introducing PO information:
				layoutRow2 = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness (10, 10, 10, 10), //layout padding
					HeightRequest = 50
				};

				Label PONameLabel = new Label {
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation ("TR-00094"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				//Here create a UI Element so that when the user enters a PO number it 
				var currentSite = GlobalOrder.getInstance ().site;
				// With no site yet, the PO records are loaded once one is chosen (PG_OrderDetails_Add).
				PORecords = App.Session.SetPORecords(currentSite?.id+"");

				// Last accepted PO text. The entry reverts to it when the input reaches 26
				// characters, and suggestion taps and the branches below keep it current.
				var rememberPOInput = "";
				POInput = new Entry {
					Placeholder = Definitions.Translation ("TR-00095"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
				    Text = ""
				};

				//It is the layout that add after POInput in order to hold the POnumbers
				POLayout = new StackLayout
				{
					VerticalOptions = LayoutOptions.CenterAndExpand,
					IsVisible = false
				};
				// Starts hidden and holds the one-time/recurring switch. It is shown whenever the
				// typed PO is not an exact match of a known PO.
				layoutChooseTheOption = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 100,
					IsVisible = false
				};

				//if Customer is ESR it needs to choose one of this two buttons.
				var oneTimeLabel = new Label {
					Text = Definitions.Translation ("TR-00308"), 
					TextColor = Color.Black
				};
				// Disabled until the PO entry shows the option row. It is reset to off whenever
				// that row is hidden.
				POswitch = new Switch {
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					IsEnabled = false
				};

				layoutChooseTheOption.Children.Add (oneTimeLabel);
				layoutChooseTheOption.Children.Add (POswitch);

				// POnameSave only ever holds "", "Recurring" or "One time". It stays "" until the
				// switch first changes.
				var POnameSave = "";
				bool toggleTheSwitch = false;

				// The handler flips a local flag instead of reading IsToggled. Because Toggled
				// fires on each change of value, the flag follows the switch: on means Recurring,
				// off means One time.
				POswitch.Toggled += (s, a) =>
				{
					toggleTheSwitch = !toggleTheSwitch;
					if (toggleTheSwitch) {
						POnameSave = "Recurring";
					} else {
						POnameSave = "One time";
					}
				};

				// Text under 26 characters is accepted and copied to GlobalOrder.poNumber on every
				// keystroke. At 26 or more, the text reverts to rememberPOInput and an alert is
				// shown. Setting Text there raises this handler again with the shorter text.
				POInput.TextChanged += (sender, args) => {
					if (POInput.Text.Length < 26) {
						GlobalOrder.getInstance ().poNumber = args.NewTextValue;
						// Clearing the PO hides the suggestions and the option row and turns the
						// switch off.
						if ((string.IsNullOrEmpty (POInput.Text))) {
							POLayout.Children.Clear ();
							POLayout.IsVisible = false;
							layoutRow2.HeightRequest = 50;
							layoutChooseTheOption.IsVisible = false;
							POswitch.IsEnabled = false;
							POswitch.IsToggled = false;
						} else {
							POLayout.Children.Clear ();
							var countPOItemp = 0;
							// Before searching, the option row is shown at height 130, as if the
							// PO were new. Matches found below replace that layout.
							if (PORecords != null) {
								POLayout.IsVisible = false;
								layoutChooseTheOption.IsVisible = true;
								POswitch.IsEnabled = true;
								rememberPOInput = POInput.Text;
								layoutRow2.HeightRequest = 130;
								POLayout.Children.Clear ();
							}
							//in every letter I call this method to search the PO numbers
							foreach (var POItem in PORecords) {
								// Each record whose PO contains the text, ignoring case, adds a
								// tappable suggestion and hides the option row; the height is 50 +
								// 25 per match + 15. If that PO is not an exact match, the option
								// row is shown again and 80 is added, so one partial match gives
								// 50 + 25 + 15 + 80 = 170.
								if (POItem.PO.ToUpper ().Contains (POInput.Text.ToUpper ())) {
									POLayout.IsVisible = true;
									layoutChooseTheOption.IsVisible = false;
									POswitch.IsEnabled = false;
									POswitch.IsToggled = false;
									countPOItemp++;
									var itemPOName = new Label {
										Text = POItem.PO
									};
									var gesture = new TapGestureRecognizer ();
									// Tapping puts the PO into the entry, which runs this handler
									// again and ends in the exact-match branch.
									gesture.Tapped += (s, a) => {
										POInput.Text = itemPOName.Text;
										rememberPOInput = itemPOName.Text;
										layoutRow2.HeightRequest = 50;
										POLayout.Children.Clear ();
									};
									itemPOName.GestureRecognizers.Add (gesture);
									POLayout.Children.Add (itemPOName);
									layoutRow2.HeightRequest = 50 + countPOItemp * 25 + 15;
									if (!POItem.PO.ToUpper ().Equals (POInput.Text.ToUpper ())) {
										layoutChooseTheOption.IsVisible = true;
										POswitch.IsEnabled = true;
										rememberPOInput = POInput.Text;
										layoutRow2.HeightRequest += 80;
									}
								} else if (!POItem.PO.ToUpper ().Contains (POInput.Text.ToUpper ()) 
									&& countPOItemp == 0 && !string.IsNullOrEmpty (POInput.Text)) {
									// Runs only while no record has matched yet. The text is
									// treated as a new PO, with the option row shown at height
									// 130.
									POLayout.IsVisible = false;
									layoutChooseTheOption.IsVisible = true;
									POswitch.IsEnabled = true;
									rememberPOInput = POInput.Text;
									layoutRow2.HeightRequest = 130; 
									POLayout.Children.Clear ();
								}
								// An exact match hides the suggestions and options and rewrites
								// the entry in the record's casing, which re-runs this handler.
								if (POItem.PO.ToUpper ().Equals (POInput.Text.ToUpper ()) 
									&& countPOItemp > 0 && !string.IsNullOrEmpty (POInput.Text)) {
									POLayout.IsVisible = false;
									layoutChooseTheOption.IsVisible = false;
									POswitch.IsEnabled = false;
									POswitch.IsToggled = false;
									rememberPOInput = POItem.PO;
									POInput.Text = POItem.PO;
									layoutRow2.HeightRequest = 50;
									POLayout.Children.Clear ();
								}
							}
						}
					}
					// Checked after the branches above, against the current Text.
					if (POInput.Text.Length >= 26) {
						POInput.Text = rememberPOInput;
						this.DisplayAlert("Warning", "PO name must be less that 25 characters", "Ok");
					}

				};

				layoutRow2.Children.Add(PONameLabel);
				layoutRow2.Children.Add(POInput);
				layoutRow2.Children.Add(POLayout);
			
				layoutRow2.Children.Add(layoutChooseTheOption);

				PageLayout.Children.Add(layoutRow2);

				//Row introducing Comments
				Label commentsLabel = new Label {
					TextColor = Color.FromHex("333333"), //Definitions.Color200,
					Text = Definitions.Translation ("TR-00096"),
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				this.comments = new Editor();
				this.comments.BackgroundColor = Definitions.Color230;
				comments.VerticalOptions = LayoutOptions.FillAndExpand;

				// Restores comments kept in GlobalOrder from an earlier visit, using "" in place
				// of null.
				this.comments.Text = string.IsNullOrEmpty (GlobalOrder.getInstance ().comments)? "": GlobalOrder.getInstance ().comments; 

				//if the user makes changes to the order comments, push the changes to the global singleton
				this.comments.TextChanged += (object sender, TextChangedEventArgs args) => {
					// Each change is pushed to GlobalOrder. The editor height is then set to the
					// measured text height at its current width, plus 10.
					GlobalOrder.getInstance ().comments = args.NewTextValue;

					//Modify height
					comments.HeightRequest = DependencyService.Get<ITextMeter>().MeasureTextSize(comments.Text, comments.Width, comments.FontSize, comments.FontFamily ) + 10;
				};

				StackLayout layoutRow3CAcomments = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Padding = new Thickness (10, 10, 10, 10)
				};

				layoutRow3CAcomments.Children.Add (commentsLabel);
				layoutRow3CAcomments.Children.Add (comments);

				PageLayout.Children.Add(layoutRow3CAcomments);

				// These delivery rows appear only for ESR users not in pickup mode. The calendar
				// label shows the site's Calendar, or "-" when the site or its value is missing.
				if (orderSummaryData.userType == ALCUserType.ALC_ESR_User && !App.Session.esrPickup) {

					StackLayout layoutRow9CustomerAccount = new StackLayout 
					{ 
						HorizontalOptions = LayoutOptions.Fill,
						Padding = new Thickness (10, 10, 10, 10),
						HeightRequest	 = 50
					};

					Label siteCalendarDataLabel = new Label {
						TextColor = Color.FromHex("333333"), //Definitions.Color200,
						Text = Definitions.Translation("TR-00195"),
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Start,
						FontSize = 16
					};

					if (GlobalOrder.getInstance ().site != null) {
					DependencyService.Get<IApp>().WriteToConsole("[PG_OrderDetails => DisplayData] GlobalOrder.getInstance ().site.Calendar = " + GlobalOrder.getInstance ().site.Calendar);
					} else {
						DependencyService.Get<IApp>().WriteToConsole("[PG_OrderDetails => DisplayData] GlobalOrder.getInstance ().site is NULL");
					}
					Label siteCalendarDataLabelResult = new Label {
						TextColor = Color.FromHex("333333"), //Definitions.Color200,
						Text = GlobalOrder.getInstance ().site == null? "-": (string.IsNullOrEmpty(GlobalOrder.getInstance ().site.Calendar)? "-": GlobalOrder.getInstance ().site.Calendar),
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Start,
						FontSize = 16
					};

					layoutRow9CustomerAccount.Children.Add(siteCalendarDataLabel);
					layoutRow9CustomerAccount.Children.Add(siteCalendarDataLabelResult);

					PageLayout.Children.Add(layoutRow9CustomerAccount);
				}

				
				if (orderSummaryData.userType == ALCUserType.ALC_ESR_User && !App.Session.esrPickup) {

					StackLayout layoutRowNextDelivery = new StackLayout 
					{
						HorizontalOptions = LayoutOptions.Fill,
						Padding = new Thickness (10, 10, 10, 10),
						HeightRequest = 50

					};

					Label nextDeliveryLabel = new Label {
						TextColor = Color.FromHex("333333"), //Definitions.Color200,
						Text = Definitions.Translation ("TR-00196"),
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Start,
						FontSize = 16
					};

					// Next working day: Friday adds 3 and Saturday adds 2, both landing on Monday.
					// Any other day adds 1, so Sunday gives Monday and Thursday gives Friday.
					var today = DateTime.Now;
					var tomorrow = today.AddDays (1);
					if (today.DayOfWeek == DayOfWeek.Saturday) {
						tomorrow = today.AddDays (2);
					}
					if (today.DayOfWeek == DayOfWeek.Friday) {
						tomorrow = today.AddDays (3);
					}
					// A site NextDelivery in yyyy-MM-dd format overrides that date. A value that
					// fails to parse is logged and the computed date stays.
					if (!string.IsNullOrEmpty (GlobalOrder.getInstance ().site.NextDelivery)) {
						try{
							tomorrow = DateTime.ParseExact(GlobalOrder.getInstance ().site.NextDelivery, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
						} catch(Exception ex){
							DependencyService.Get<IApp>().WriteToConsole("[PG_OrderDetails => DisplayData] [DateTime.ParseExact] exception = " + ex.Message);
						}
					}

					// The picker is disabled and never added to the layout. It only stores the
					// date, while the label shows it in long date format.
					this.requestDeliveryDatePicker = new DatePicker {
						Format = "D",
						VerticalOptions = LayoutOptions.CenterAndExpand,
						Date = tomorrow,
						IsEnabled = false //Always Tomorrow
					};

					var requestDeliveryDateEdit = new Label () {
						Text = tomorrow.ToString("D"),
						FontSize = 16
					};

					layoutRowNextDelivery.Children.Add(nextDeliveryLabel);
					layoutRowNextDelivery.Children.Add(requestDeliveryDateEdit);

					PageLayout.Children.Add(layoutRowNextDelivery);

					//requestDeliveryDate
					var requestDeliveryDateGesture = new TapGestureRecognizer ();

					// Tapping the date label opens a full-screen translucent overlay holding a
					// calendar. Tapping the overlay dismisses it.
					requestDeliveryDateGesture.Tapped += (s, e) => {
						var screenSize = DependencyService.Get<IApp> ().GetScreenSize() ;

						var modalLayout = new StackLayout{
							HorizontalOptions 	= LayoutOptions.Center,
							VerticalOptions 	= LayoutOptions.Center,
							WidthRequest		= screenSize.Width,
							HeightRequest		= screenSize.Height,
							BackgroundColor		= Color.FromRgba(0, 0, 0, 175)
						};

						var gesture = new TapGestureRecognizer ();
						gesture.Tapped += (object sender, EventArgs args) => {
							popUpLayout.DismissPopup ();
						};
						modalLayout.GestureRecognizers.Add (gesture);

						var bodyLayout = new StackLayout{
							HorizontalOptions 	= LayoutOptions.Center,
							VerticalOptions 	= LayoutOptions.CenterAndExpand,
							WidthRequest		= screenSize.Width,
							BackgroundColor		= Definitions.Color200
						};

						modalLayout.Children.Add (bodyLayout);

						// MinDate is yesterday in UTC, and the calendar starts on the stored date.
						var calendar = new Calendar {
							MinDate = DateTime.UtcNow.AddDays(-1),
							SelectedDate = this.requestDeliveryDatePicker.Date,
							HorizontalOptions 	= LayoutOptions.EndAndExpand,
							IsVisible			= true
						};

						// Use the Clicked Event to react to a selection change
						calendar.DateClicked += ( sender, args ) => {
							// This ESR calendar updates only the label and the stored picker date,
							// not selectedDeliveryRequestDate. The ESR continue path reads the
							// picker.
							requestDeliveryDateEdit.Text = args.DateTime.Date.ToString("D");
							this.requestDeliveryDatePicker.Date = args.DateTime;
							popUpLayout.DismissPopup ();
						};

						bodyLayout.Children.Add (calendar);

						modalLayout.Children.Add (bodyLayout);

						// Showing the popup is queued on the main thread.
						Device.BeginInvokeOnMainThread (() => {
							popUpLayout.ShowPopup (modalLayout);
						});
					};

					requestDeliveryDateEdit.GestureRecognizers.Add (requestDeliveryDateGesture);
				}

				StackLayout layoutRow4 = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness (10, 10, 10, 10), //layout padding
					HeightRequest = 50
				};

				Picker shipmentPicker = new Picker {
					Title = Definitions.Translation ("TR-00097"),
					VerticalOptions = LayoutOptions.CenterAndExpand
				};

				string defaultShipmentStr = null;
				string defaultShipmentStrLabel = null;
				int defaultShipmentIndex = -1;
				bool SelectedSite2 = false;
				// Non-ESR users never see methods whose label starts with "AL-"; ESR users see all
				// of them.
				foreach( KeyValuePair<string, string> shipmentRecord in orderDetailsData.ShipmentMethods ){
					if (orderSummaryData.userType != ALCUserType.ALC_ESR_User) {
						if(shipmentRecord.Value.Substring(0,3) != "AL-"){
							shipmentPicker.Items.Add( shipmentRecord.Value );
						}
					} else {
						shipmentPicker.Items.Add( shipmentRecord.Value );
					}

					// A shipment method already in GlobalOrder is selected and blocks the default
					// applied below.
					if (!string.IsNullOrEmpty(GlobalOrder.getInstance ().shipmentMethodId) && GlobalOrder.getInstance ().shipmentMethodId == shipmentRecord.Key) {
						shipmentPicker.SelectedIndex = shipmentPicker.Items.Count - 1;
						orderSummaryData.ShipmentMethod = shipmentRecord.Key;
						orderSummaryData.ShipmentMethodLabel = shipmentRecord.Value;
						SelectedSite2 = true;
					}

					// Replenishing a depot selects the method keyed "AL Truck" at once. Otherwise
					// the saved default is remembered, unless ordering hard goods.
					if (App.Session.replenishingDepot) {
						if(shipmentRecord.Key == "AL Truck")
						{
							shipmentPicker.SelectedIndex = shipmentPicker.Items.Count - 1;
							orderSummaryData.ShipmentMethod = shipmentRecord.Key;
							orderSummaryData.ShipmentMethodLabel = shipmentRecord.Value;
						}
					} else if (!App.Session.orderHardGoods && default_shipment == shipmentRecord.Key ) {
						defaultShipmentIndex = shipmentPicker.Items.Count - 1;
						defaultShipmentStr = shipmentRecord.Key;
						defaultShipmentStrLabel = shipmentRecord.Value;
					}

					// For hard goods, the "AL Truck" record becomes the default instead of the
					// saved setting.
					if (App.Session.orderHardGoods) {
						if (shipmentRecord.Key == "AL Truck") {
							defaultShipmentIndex = shipmentPicker.Items.Count - 1;
							defaultShipmentStr = shipmentRecord.Key;
							defaultShipmentStrLabel = shipmentRecord.Value;
						}
					}
				}

				// The default applies only when nothing came from GlobalOrder and a default was
				// found.
				if (!SelectedSite2 && !string.IsNullOrEmpty(defaultShipmentStr) ) {

					//Apply the default setting
					shipmentPicker.SelectedIndex = defaultShipmentIndex;
					orderSummaryData.ShipmentMethod = defaultShipmentStr;
					orderSummaryData.ShipmentMethodLabel = defaultShipmentStrLabel;
				}

				// Pickup mode forces customer pickup in either language; the method stored is
				// the key of that label's record.
				if (App.Session.esrPickup) {
					foreach( string spItem in shipmentPicker.Items){
						if (spItem == "Customer Pickup" || spItem == "Enlèvement par client" ) {
							shipmentPicker.SelectedIndex = shipmentPicker.Items.IndexOf (spItem);
							orderSummaryData.ShipmentMethod = orderDetailsData.ShipmentMethods.First (s => s.Value == spItem).Key;
							orderSummaryData.ShipmentMethodLabel = spItem;
						}
					}
				}

				Label shipmentLabel = new Label {
					TextColor = Color.FromHex("333333"), //Definitions.Color200,
					Text = Definitions.Translation ("TR-00098"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				layoutRow4.Children.Add (shipmentLabel);
				layoutRow4.Children.Add (shipmentPicker);

				PageLayout.Children.Add(layoutRow4);

				StackLayout layoutRowPickupLocation = new StackLayout {
					HorizontalOptions = LayoutOptions.Fill,
					Padding 	= new Thickness (10, 10, 10, 10),
					HeightRequest 	= 50
				};
				// Pickup location choices, shown as warehouse short names. It is filled by the
				// End_User branch and by the shipment logic below.
				Picker locationPicker = new Picker {
					Title = Definitions.Translation ("TR-00229"),
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				// It copies the chosen site into the order, the global order and PG_Order, selects
				// or adds the site's warehouse in the pickup list, then refreshes the payment list
				// for that site.
				sitePicker.SelectedIndexChanged += ( sender, args) => {
					// Sites are matched by name. The site's Warehouse is a long name, turned into
					// the short name of the matching WarehouseLocation. If that short name is not
					// yet in the location list, it is appended and selected; a site whose
					// warehouse matches no location is appended under its long name.
					if (sitePicker.SelectedIndex != -1) {
						String siteName = sitePicker.Items[sitePicker.SelectedIndex];
						foreach (KeyValuePair<string, ALCSite> siteRecord in orderDetailsData.SiteRecords) {
							ALCSite site = siteRecord.Value;
							if (site.Name == siteName) {
								bool locationFound = false;
								orderSummaryData.SiteObject = site;
								PG_Order._changedSite = site;
								GlobalOrder.getInstance ().site = orderSummaryData.SiteObject;
								String siteWarehouse = orderSummaryData.SiteObject.Warehouse;
								foreach (KeyValuePair<string, ALCWarehouseLocation> wLoc in orderDetailsData.WarehouseLocation) {
									if (wLoc.Value.LongName == orderSummaryData.SiteObject.Warehouse) {
										siteWarehouse = wLoc.Value.ShortName;
										if (locationPicker.Items.Count > 0) {
											for (int i = 0; i < locationPicker.Items.Count; i++) {
												if (siteWarehouse == locationPicker.Items[i]) {
													locationPicker.SelectedIndex = i;
													locationFound = true;
												}
											}
										}
									}
								}
								if (!locationFound && siteWarehouse != null) {
									locationPicker.Items.Add (siteWarehouse);
									locationPicker.SelectedIndex = locationPicker.Items.Count - 1;
								}
							}
						}
						// The chosen site id is saved in the OrderSelectedSite setting. Payments
						// are then rebuilt, because the site's payment terms filter them.
						DependencyService.Get<IApp> ().SetSettings ("OrderSelectedSite", orderSummaryData.SiteObject.id);
						RefreshPaymentPicker (orderDetailsData);
					}
				};
				// Maps the shown short name back to its WarehouseLocation for use at continue. If
				// none matches, the previous choice stays.
				locationPicker.SelectedIndexChanged += ( sender, args) => {
					if (locationPicker.SelectedIndex != -1) {

						foreach (ALCWarehouseLocation wareLo in orderDetailsData.WarehouseLocation.Values){
							if( wareLo.ShortName == locationPicker.Items[ locationPicker.SelectedIndex ].ToString() ){
								selectedWarehousePicker = wareLo;
							}
						}
					}
				};

				StackLayout layoutRowPickupDate = new StackLayout {
					HorizontalOptions = LayoutOptions.Fill,
					Padding 	= new Thickness (10, 20, 10, 10),
					HeightRequest 	= 50
				};

				//we need to save in a variable the datetime picker date , needs to be visible tomorrow if is weekday and the day after if tomorrow is saturday
				if (this.orderSummaryData.userType == ALCUserType.End_User){

					// Same next-working-day rule as the ESR row, so a Friday adds 3 days.
					var today = DateTime.Now;
					var tomorrow = today.AddDays (1);
					if (today.DayOfWeek == DayOfWeek.Saturday) {
						tomorrow = today.AddDays (2);
					}
					if (today.DayOfWeek == DayOfWeek.Friday) {
						tomorrow = today.AddDays (3);
					}

					this.requestDeliveryDatePicker = new DatePicker {
						Format = "D",
						VerticalOptions = LayoutOptions.CenterAndExpand,
						Date = tomorrow,
						IsEnabled = false //Always Tomorrow
					};

					var requestDeliveryDateEdit = new Label () {
						Text = tomorrow.ToString("D"),
						FontSize = 16
					};
					// Default selected date
					selectedDeliveryRequestDate = tomorrow;

					//The first element we need to search between the warehouseLocations if there is one with the same warehouse as site warehouse
					List<ALCWarehouseLocation> listOfWarehouse = new List<ALCWarehouseLocation> ();
					// Collects every warehouse location, skipping the step when the data or its
					// WarehouseLocation map is missing.
					if (orderDetailsData != null && orderDetailsData.WarehouseLocation != null) {
						foreach (KeyValuePair<string, ALCWarehouseLocation> location in orderDetailsData.WarehouseLocation) {
							listOfWarehouse.Add (location.Value);
						}
					}
					// The site's own warehouse goes first in the list, as its short name, and
					// index 0 is then selected.
					if (GlobalOrder.getInstance ().site != null && GlobalOrder.getInstance ().site.Warehouse != null) {
						foreach (ALCWarehouseLocation wl in listOfWarehouse) {
							if (wl.LongName == GlobalOrder.getInstance ().site.Warehouse) {
								locationPicker.Items.Add (wl.ShortName);
							}
						}
						locationPicker.SelectedIndex = 0;
					}

					Label pickUpLocationLabel = new Label {
						TextColor = Color.FromHex("333333"), //Definitions.Color200,
						Text = Definitions.Translation ("TR-00229"),
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Start,
						FontSize = 16
					};

					// Sorted by ascending Distance and capped at ten. With one item already
					// listed, i = 0 adds the nearest location unless its long name equals that
					// item; later entries are added only when the first item equals their long
					// name but not their short name. With an empty list, up to ten nearest are
					// added.
					listOfWarehouse = listOfWarehouse.OrderBy (x => x.Distance).ToList ();
					if (listOfWarehouse.Count > 0) {
						var limit = 10;
						if (limit > listOfWarehouse.Count) {
							limit = listOfWarehouse.Count;
						}
						for (int i = 0; i < limit; i++) {						
							if (locationPicker.Items.Count == 1 && i == 0) {
								if (locationPicker.Items[0] != listOfWarehouse[0].LongName) {
									locationPicker.Items.Add (listOfWarehouse [i].ShortName);
								}
							} else if (locationPicker.Items.Count > 0) {
								if (locationPicker.Items[0] != listOfWarehouse[i].ShortName 
									&& locationPicker.Items[0] == listOfWarehouse[i].LongName) {
									locationPicker.Items.Add (listOfWarehouse [i].ShortName);
								}
							} else {
								locationPicker.Items.Add (listOfWarehouse [i].ShortName);
							}
						}
					}
					// Reselects the first entry when it equals the site's Warehouse text.
					if (GlobalOrder.getInstance ().site != null 
						&& GlobalOrder.getInstance ().site.Warehouse != null 
						&& locationPicker.Items.Count > 0
						&& locationPicker.Items[0] == GlobalOrder.getInstance ().site.Warehouse) {
						locationPicker.SelectedIndex = 0;
					}


					Label pickUpDateLabel = new Label {
						TextColor = Color.FromHex("333333"), //Definitions.Color200,
						Text = Definitions.Translation ("TR-00230"),
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.Start,
						FontSize = 16
					};

					layoutRowPickupLocation.Children.Add (pickUpLocationLabel);
					layoutRowPickupLocation.Children.Add (locationPicker);
					PageLayout.Children.Add(layoutRowPickupLocation);

					// Both pickup rows start hidden unless the saved default shipment is "Customer
					// Pickup". The shipment logic below can show them again.
					if (DependencyService.Get<IApp> ().GetSettings ("Default_ShipmentMethod") != "Customer Pickup") {
						layoutRowPickupLocation.IsVisible = false;
					}

					layoutRowPickupDate.Children.Add (pickUpDateLabel);
					layoutRowPickupDate.Children.Add (requestDeliveryDateEdit);
					PageLayout.Children.Add(layoutRowPickupDate);

					if (DependencyService.Get<IApp> ().GetSettings ("Default_ShipmentMethod") != "Customer Pickup") {
						layoutRowPickupDate.IsVisible = false;
					}
					//requestDeliveryDate
					var requestDeliveryDateGesture = new TapGestureRecognizer ();

					// Works like the ESR calendar, but a click also updates
					// selectedDeliveryRequestDate, which the End_User continue path reads.
					requestDeliveryDateGesture.Tapped += (s, e) => {
						var screenSize = DependencyService.Get<IApp> ().GetScreenSize() ;

						var modalLayout = new StackLayout{
							HorizontalOptions 	= LayoutOptions.Center,
							VerticalOptions 	= LayoutOptions.Center,
							WidthRequest		= screenSize.Width,
							HeightRequest		= screenSize.Height,
							BackgroundColor		= Color.FromRgba(0, 0, 0, 175)
						};

						var gesture = new TapGestureRecognizer ();
						gesture.Tapped += (object sender, EventArgs args) => {
							popUpLayout.DismissPopup ();
						};
						modalLayout.GestureRecognizers.Add (gesture);

						var bodyLayout = new StackLayout{
							HorizontalOptions 	= LayoutOptions.Center,
							VerticalOptions 	= LayoutOptions.CenterAndExpand,
							WidthRequest		= screenSize.Width,
							BackgroundColor		= Definitions.Color200
						};

						modalLayout.Children.Add (bodyLayout);

						var calendar = new Calendar {
							MinDate = DateTime.UtcNow.AddDays(-1),
							SelectedDate = this.requestDeliveryDatePicker.Date,
							HorizontalOptions 	= LayoutOptions.EndAndExpand,
							IsVisible			= true
						};

						// Use the Clicked Event to react to a selection change
						calendar.DateClicked += ( sender, args ) => {
							selectedDeliveryRequestDate = args.DateTime;
							requestDeliveryDateEdit.Text = args.DateTime.Date.ToString("D");
							this.requestDeliveryDatePicker.Date = args.DateTime;
							popUpLayout.DismissPopup ();

						};

						bodyLayout.Children.Add (calendar);

						modalLayout.Children.Add (bodyLayout);

						Device.BeginInvokeOnMainThread (() => {
							popUpLayout.ShowPopup (modalLayout);
						});
					};

					requestDeliveryDateEdit.GestureRecognizers.Add (requestDeliveryDateGesture);
				}

				// Choosing a pickup method, by its English or French label, rebuilds the location
				// list and shows both pickup rows; any other method hides them. The method key is
				// then looked up by label, falling back to "empty" when none matches, and stored
				// in both orderSummaryData and GlobalOrder.
				shipmentPicker.SelectedIndexChanged += ( sender, args) => {
					if (shipmentPicker.SelectedIndex != -1) {

						String shipmentType = shipmentPicker.Items [shipmentPicker.SelectedIndex];
						if(shipmentType == "Customer Pickup" || shipmentType == "Enlèvement par client"){
							locationPicker.Items.Clear ();
							layoutRowPickupDate.IsVisible = true;
							layoutRowPickupLocation.IsVisible = true;
							// The GlobalOrder site, matched by name, contributes its warehouse
							// short name first. If its warehouse has no location, nothing is added
							// here.
							String whSite = "";
							foreach (ALCSite site in orderDetailsData.SiteRecords.Values) {
								if (GlobalOrder.getInstance().site != null && site.Name == GlobalOrder.getInstance ().site.Name) {
									foreach (KeyValuePair<string, ALCWarehouseLocation> wLoc in orderDetailsData.WarehouseLocation) {
										if ( wLoc.Value.LongName == site.Warehouse) {
											whSite = wLoc.Value.ShortName;
										}
									}
									if ( whSite != null && whSite != ""){
										locationPicker.Items.Add (whSite);
										locationPicker.SelectedIndex = 0;
									}
								}
							}
							List<ALCWarehouseLocation> listOfWarehouse = new List<ALCWarehouseLocation> ();
							// With a user position, only locations flagged PickupLocation are
							// offered; without one, all locations are. In both cases the site's
							// own warehouse is left out, since it was added above.
							if (App.Session._userPosition) {
								foreach (KeyValuePair<string, ALCWarehouseLocation> location in orderDetailsData.WarehouseLocation) {
									if (GlobalOrder.getInstance().site != null && GlobalOrder.getInstance().site.Warehouse != null) {
										if (GlobalOrder.getInstance().site.Warehouse != location.Value.LongName && location.Value.PickupLocation) {
											listOfWarehouse.Add (location.Value);
										}
									} else if (location.Value.PickupLocation) {
										listOfWarehouse.Add (location.Value);
									}
								}
							} else {
								foreach (KeyValuePair<string, ALCWarehouseLocation> location in orderDetailsData.WarehouseLocation) {
									if (GlobalOrder.getInstance().site != null && GlobalOrder.getInstance().site.Warehouse != null) {
										if (GlobalOrder.getInstance().site.Warehouse != location.Value.LongName) {
											listOfWarehouse.Add (location.Value);
										}
									} else {
										listOfWarehouse.Add (location.Value);
									}
								}
							}
							// Nearest first, and the total stays within ten. With the site's
							// warehouse already listed, the limit is 10 - 1 = 9.
							listOfWarehouse = listOfWarehouse.OrderBy (x => x.Distance).ToList ();
							if (listOfWarehouse.Count > 0) {
								var limit = 10 - locationPicker.Items.Count;
								if (limit > listOfWarehouse.Count) {
									limit = listOfWarehouse.Count;
								}
								for (int i = 0; i < limit; i++) {
									locationPicker.Items.Add (listOfWarehouse [i].ShortName);
								}
							}
						} else {
							layoutRowPickupDate.IsVisible = false;
							layoutRowPickupLocation.IsVisible = false;
						}
						string shipmentStr = "empty";
						foreach (KeyValuePair<string, string> shipmentRecord in orderDetailsData.ShipmentMethods ){
							if( shipmentRecord.Value == shipmentType ){
								shipmentStr = shipmentRecord.Key;
							}
						}

						orderSummaryData.ShipmentMethod = shipmentStr;
						orderSummaryData.ShipmentMethodLabel = shipmentType;

						GlobalOrder.getInstance ().shipmentMethodId = orderSummaryData.ShipmentMethod;
						GlobalOrder.getInstance ().shipmentMethodLabel = orderSummaryData.ShipmentMethodLabel;
					}
				};
				// Runs the same rebuild once for the selection made while building, because the
				// handler above was attached after SelectedIndex was set. Unlike the handler, this
				// block does not write GlobalOrder.shipmentMethodId.
				if (shipmentPicker.SelectedIndex != -1) {

					String shipmentType = shipmentPicker.Items [shipmentPicker.SelectedIndex];
					if (shipmentType == "Customer Pickup" || shipmentType == "Enlèvement par client") {
						locationPicker.Items.Clear ();
						layoutRowPickupDate.IsVisible = true;
						layoutRowPickupLocation.IsVisible = true;
						String whSite = "";
						foreach (ALCSite site in orderDetailsData.SiteRecords.Values) {
							if (GlobalOrder.getInstance().site != null && site.Name == GlobalOrder.getInstance ().site.Name) {
								foreach (KeyValuePair<string, ALCWarehouseLocation> wLoc in orderDetailsData.WarehouseLocation) {
									if ( wLoc.Value.LongName == site.Warehouse) {
										whSite = wLoc.Value.ShortName;
									}
								}
								if ( whSite != null && whSite != ""){
									locationPicker.Items.Add (whSite);
									locationPicker.SelectedIndex = 0;
								}
							}
						}
						List<ALCWarehouseLocation> listOfWarehouse = new List<ALCWarehouseLocation> ();
						if (App.Session._userPosition) {
							foreach (KeyValuePair<string, ALCWarehouseLocation> location in orderDetailsData.WarehouseLocation) {
								if (GlobalOrder.getInstance().site != null && GlobalOrder.getInstance().site.Warehouse != null) {
									if (GlobalOrder.getInstance().site.Warehouse != location.Value.LongName && location.Value.PickupLocation) {
										listOfWarehouse.Add (location.Value);
									}
								} else if (location.Value.PickupLocation) {
									listOfWarehouse.Add (location.Value);
								}
							}
						} else {
							foreach (KeyValuePair<string, ALCWarehouseLocation> location in orderDetailsData.WarehouseLocation ){
								if (GlobalOrder.getInstance().site != null && GlobalOrder.getInstance().site.Warehouse != null) {
									if (GlobalOrder.getInstance ().site.Warehouse != location.Value.LongName) {
										listOfWarehouse.Add (location.Value);
									}
								}else{
									listOfWarehouse.Add (location.Value);
								}
							}
						}
						listOfWarehouse = listOfWarehouse.OrderBy (x => x.Distance).ToList ();
						if (listOfWarehouse.Count > 0) {
							var limit = 10 - locationPicker.Items.Count;
							if (limit > listOfWarehouse.Count) {
								limit = listOfWarehouse.Count;
							}
							for (int i = 0; i < limit; i++) {
								locationPicker.Items.Add (listOfWarehouse [i].ShortName);
							}
						}
						layoutRowPickupDate.IsVisible = true;
						layoutRowPickupLocation.IsVisible = true;
					}
				
				}

				//Payment
				StackLayout layoutRow5 = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness (10, 10, 10, 10), //layout padding
					HeightRequest = 50
				};

				// Replaced on each build before RefreshPaymentPicker fills it. Its handler is
				// attached after the first fill, so the initial selection does not run that
				// handler.
				paymentPicker = new Picker {
					Title = Definitions.Translation ("TR-00099"),
					VerticalOptions = LayoutOptions.CenterAndExpand
				};

				RefreshPaymentPicker (orderDetailsData);

				// Looks up the key whose label was chosen, or "empty" when none matches, and
				// stores key and label in both orderSummaryData and GlobalOrder.
				paymentPicker.SelectedIndexChanged += ( sender, args) => {
					if (paymentPicker.SelectedIndex != -1) {
						String paymentType = paymentPicker.Items [paymentPicker.SelectedIndex];
						string paymentStr = "empty";
						foreach (KeyValuePair<string, string> paymentRecord in orderDetailsData.PaymentMethods) {
							if (paymentRecord.Value == paymentType) {
								paymentStr = paymentRecord.Key;
							}
						}

						orderSummaryData.PaymentMethod = paymentStr;
						orderSummaryData.PaymentMethodLabel = paymentType;

						GlobalOrder.getInstance ().paymentMethodId = orderSummaryData.PaymentMethod;
						GlobalOrder.getInstance ().paymentMethodLabel = orderSummaryData.PaymentMethodLabel;
					}
				};

				Label paymentLabel = new Label {
					TextColor = Color.FromHex("333333"), //Definitions.Color200,
					Text = Definitions.Translation ("TR-00100"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				layoutRow5.Children.Add (paymentLabel);
				layoutRow5.Children.Add (paymentPicker);

				PageLayout.Children.Add(layoutRow5);

				Definitions.AddHorizontalSeparator(PageLayout, 5);

				//new button to continue the order process
				StackLayout layoutRow6ButtonSummary = new StackLayout {
					Orientation 		= StackOrientation.Horizontal,
					VerticalOptions 	= LayoutOptions.FillAndExpand,
					HorizontalOptions 	= LayoutOptions.FillAndExpand,
					HeightRequest 		= 60
				};

				ALCButton continueOrderBtn = new ALCButton 
				{
					Text 				= " " + Definitions.Translation ("TR-00101") + " ",
					HorizontalOptions 	= LayoutOptions.Center,
					VerticalOptions 	= LayoutOptions.Center,
					WidthRequest 		= 200,
					HeightRequest 		= 50,
					BorderRadius 		= 15
				};
				// Shows a busy state, copies comments and PO, fills the End_User or ESR fields
				// from the site, sets POisMandatory and validates. On failure an alert is shown
				// and the saved content restored. On success the PO option bookkeeping and the ESR
				// warehouse check run before PG_OrderSummary is pushed with this summary.
				continueOrderBtn.Clicked += async (object sender, EventArgs args) => {

					// Captured first, so each exit path can hand the same content back to
					// IsBusyLoading.
					var oldContent = this.Content;

					System.Action showLoading = ( ) => {
						this.IsBusyLoading( true );
					};

					Device.BeginInvokeOnMainThread (showLoading);

					GASConnect.Track_App_Event ("Navigation", "Click", "Commande_Continuer", 38);

					//Comments
					this.orderSummaryData.Comments = this.comments.Text;
					// The typed PO is what the mandatory-PO check below looks at.
					this.orderSummaryData.PO_Number = this.POInput.Text;

					/*SITE SELECTED FROM PAGE*/
					if(this.orderSummaryData.SiteObject != null && this.orderSummaryData.userType == ALCUserType.End_User ){

						// No pickup location was chosen, so the summary gets a warehouse built
						// from the site's own address and coordinates.
						if (selectedWarehousePicker == null) {

							if (orderSummaryData.SiteObject != null) {
								//For vistualization when we are here we need to have a warehouse in the Summary page ...
								this.orderSummaryData.Warehouse = new ALCWarehouseLocation () {
									ShortName = orderSummaryData.SiteObject.Warehouse,
									Address = orderSummaryData.SiteObject.AddressStreet,
									City = orderSummaryData.SiteObject.AddressCity,
									Province = orderSummaryData.SiteObject.AddressProvince,
									Zipcode = orderSummaryData.SiteObject.AddressPostalCode,
									Latitude = orderSummaryData.SiteObject.Latitude.ToString (),
									Longitude = orderSummaryData.SiteObject.Longitude.ToString ()
								};

							}

						} else {

							this.orderSummaryData.Warehouse = selectedWarehousePicker;
						}

						// The End_User date comes from the field that the End_User calendar
						// writes, formatted as yyyy-MM-dd.
						this.orderSummaryData.EndUserDate = this.selectedDeliveryRequestDate.ToString("yyyy-MM-dd");
					}

					/*SITE SELECTED FROM PAGE*/
					if(this.orderSummaryData.SiteObject != null && this.orderSummaryData.userType == ALCUserType.ALC_ESR_User && !App.Session.esrPickup){
						//SITE Data
						var dt = this.requestDeliveryDatePicker.Date;
						// The ESR delivery date goes into the site's NextDelivery as yyyy-MM-dd.
						var dtStr = dt.ToString ("yyyy-MM-dd");

						this.orderSummaryData.SiteObject.NextDelivery = dtStr;
					}

					//PO_isMandatory
					if(this.orderSummaryData.SiteObject != null){
						var POisMandatory = this.orderSummaryData.SiteObject.PORequired;

						// PORequired is a string. Only "true", "True" and "TRUE" count as
						// mandatory; anything else, including null, gives false.
						this.orderSummaryData.POisMandatory = ((POisMandatory == "true" || POisMandatory == "True" || POisMandatory == "TRUE")?true:false);
					}

					if (!this.orderSummaryData.IsValid ()) {
						// Validation messages come from the summary object. After the alert, the
						// busy state is cleared on the main thread and the page stays open.
						await this.DisplayAlert (Definitions.Translation ("TR-00036"), this.orderSummaryData.GetValidationMessage (), Definitions.Translation ("TR-00032"));

						//Stop busy indicator
						System.Action stopLoading = ( ) => {
							this.IsBusyLoading( false, false, null, oldContent );
						};

						Device.BeginInvokeOnMainThread (stopLoading);

					}else{

						// Both branches store the typed PO; only the shown one-time/recurring option
						// passes its choice on, otherwise an empty marker is sent.
						if (this.layoutChooseTheOption.IsVisible){
							// POnameSave is always one of these three values, so the inner tests
							// always pass. With the option row visible, its value goes to
							// POToInsert ("" if the switch never changed); otherwise POToInsert is
							// "".
							if ((POnameSave == "Recurring") || (POnameSave == "One time") || POnameSave == "") {
								this.orderSummaryData.PO_Number = this.POInput.Text;
								PG_OrderSummary.POToInsert = POnameSave;
							}
						} else if (!this.layoutChooseTheOption.IsVisible) {
							if ((POnameSave == "Recurring") || (POnameSave == "One time") || POnameSave == "") {
								this.orderSummaryData.PO_Number = this.POInput.Text;
								PG_OrderSummary.POToInsert = "";
							}
						}
						// Clearing the entry runs its TextChanged handler, which resets
						// GlobalOrder.poNumber to "" and hides the options. The PO itself is
						// already in the summary.
						this.POInput.Text = "";

						// counter counts names that differ from the typed text and is checked
						// after each one. The alert therefore fires only after the last name when
						// none matched, and an empty name list never alerts.
						if(orderSummaryData.userType == ALCUserType.ALC_ESR_User){
							var totalCount = warehouseStrings.Count ();
							var counter = 0;
							foreach (var wh in warehouseStrings) {
								if ( this.warehouseInput.Text != wh) {
									counter++;
								}
								if (counter == totalCount) {
									await this.DisplayAlert ("Error", "Entred Warehouse does not exist.\nPlease select an existent Warehouse.", "OK");
									System.Action stopLoading = (  ) => {
										this.IsBusyLoading( false, false, null, oldContent );
									};

									Device.BeginInvokeOnMainThread (stopLoading);
									return;
								}
							}
						}
						System.Action stopLoading2 = ( ) => {
							this.IsBusyLoading( false, false, null, oldContent );
						};

						Device.BeginInvokeOnMainThread (stopLoading2);
						// The summary page is created by reflection with orderSummaryData as its
						// single constructor argument, then pushed with animation.
						var orderSummaryPage = (Page)Activator.CreateInstance(typeof(PG_OrderSummary), this.orderSummaryData);
						await this.Navigation.PushAsync (orderSummaryPage, true);
					}
				};

				layoutRow6ButtonSummary.Children.Add (new BoxView{WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand});
				layoutRow6ButtonSummary.Children.Add (continueOrderBtn);
				layoutRow6ButtonSummary.Children.Add (new BoxView{WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand});

				PageLayout.Children.Add (layoutRow6ButtonSummary);

				// The top menu wraps the form together with the shared popup host, and its
				// popLayout becomes the page content.
				ALCTopMenu topMenu = new ALCTopMenu (this, PageLayout, this.Title, true, popUpLayout, true, false, 0, "", null);

				this.Content = topMenu.popLayout;

			});
		}

		/// <summary>
		/// Waits one second, then makes the calendar visible on the main thread. Awaiting it makes
		/// the caller wait for the delay as well.
		/// </summary>
		public async Task ShowCalendarDelay(Calendar calendar){
			await Task.Delay (1000);
			Device.BeginInvokeOnMainThread (() => {
				calendar.IsVisible = true;
			});
		}

		/// <summary>
		/// Rebuilds the payment list for the current site.
		/// </summary>
		public void RefreshPaymentPicker(ALCOrderDetailData orderDetailsData){
			// Called once while building the form and again on every site change. It clears the
			// list each time, so the selection is re-derived from GlobalOrder or the saved
			// default.
			String default_payment = DependencyService.Get<IApp>().GetSettings("Default_PaymentMethod");
			paymentPicker.Items.Clear ();

			string defaultPaymentStr = null;
			string defaultPaymentStrLabel = null;
			var defaultPaymentIndex = -1;
			var SelectedSite = false;


			// With IMMEDIATE or COD payment terms, records keyed "On account" or "On Account" are
			// left out. Other terms, or no site, keep all records.
			foreach (KeyValuePair<string, string> paymentRecord in orderDetailsData.PaymentMethods) {
				if (orderSummaryData != null && orderSummaryData.SiteObject != null) {
					if ((orderSummaryData.SiteObject.PaymentTerms == "IMMEDIATE" || orderSummaryData.SiteObject.PaymentTerms == "COD")) {
						if (paymentRecord.Key != "On account" && paymentRecord.Key != "On Account") {
							paymentPicker.Items.Add (paymentRecord.Value);
						}
					} else {
						paymentPicker.Items.Add (paymentRecord.Value);
					}
				} else {
					paymentPicker.Items.Add (paymentRecord.Value);
				}

				// A method already in GlobalOrder is reselected, using the index taken right after
				// the add.
				if (!string.IsNullOrEmpty(GlobalOrder.getInstance ().paymentMethodId) && GlobalOrder.getInstance ().paymentMethodId == paymentRecord.Key) {
					this.paymentPicker.SelectedIndex = paymentPicker.Items.Count - 1;
					orderSummaryData.PaymentMethod = paymentRecord.Key;
					orderSummaryData.PaymentMethodLabel = paymentRecord.Value;
					SelectedSite = true;
				}

				// The saved default is remembered unless it is on account under IMMEDIATE or COD
				// terms. In that case the summary's on-account method is also cleared and the
				// record is skipped by continue.
				if (default_payment == paymentRecord.Key) {
					if (orderSummaryData != null && orderSummaryData.SiteObject != null) {
						if ((orderSummaryData.SiteObject.PaymentTerms == "IMMEDIATE" || orderSummaryData.SiteObject.PaymentTerms == "COD")) {
							if (orderSummaryData.PaymentMethod == "On account" || orderSummaryData.PaymentMethod == "On Account") {
								orderSummaryData.PaymentMethod = "";
							}
							if (paymentRecord.Key == "On account" || paymentRecord.Key == "On Account") {
								continue;
							}
							defaultPaymentIndex = this.paymentPicker.Items.Count - 1;
							defaultPaymentStr = paymentRecord.Key;
							defaultPaymentStrLabel = paymentRecord.Value;
						} else {
							defaultPaymentIndex = this.paymentPicker.Items.Count - 1;
							defaultPaymentStr = paymentRecord.Key;
							defaultPaymentStrLabel = paymentRecord.Value;
						}
					} else {
						defaultPaymentIndex = this.paymentPicker.Items.Count - 1;
						defaultPaymentStr = paymentRecord.Key;
						defaultPaymentStrLabel = paymentRecord.Value;
					}
				}
			}

			// Same precedence as for shipment: GlobalOrder first, then the saved default.
			if (!SelectedSite && !string.IsNullOrEmpty(defaultPaymentStr)) {

				//Apply the default setting
				paymentPicker.SelectedIndex = defaultPaymentIndex;
				orderSummaryData.PaymentMethod = defaultPaymentStr;
				orderSummaryData.PaymentMethodLabel = defaultPaymentStrLabel;
			}

			// For depot replenishment or hard goods, the item whose text is "On account" is
			// forced. Items holds labels, so the label text is stored as both the method and its
			// label.
			if (App.Session.replenishingDepot || App.Session.orderHardGoods) {
				var counter = 0;
				foreach (var paymentTerm in paymentPicker.Items){
					if (paymentTerm == "On account") {
						paymentPicker.SelectedIndex = counter;
						// Recorded as the shipment's "AL Truck" is: the picker's handler is not attached yet.
						orderSummaryData.PaymentMethod = paymentTerm;
						orderSummaryData.PaymentMethodLabel = paymentTerm;
					}
					counter++;
				}
			}
		}
	}
}
