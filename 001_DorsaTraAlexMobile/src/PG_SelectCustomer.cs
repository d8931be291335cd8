/*
 * Lets the user pick a customer site and then opens the next page for the chosen site: an order,
 * inventory, log-an-issue or order-details page. The constructor reads an optional parameter
 * dictionary, works out the user type and starts a background RetrieveOrderDetailData request that
 * passes this page. InitializeSelectCustomer takes an order detail data object and chooses between
 * two screens: a picker view built by SelectCustomer and a filterable two-section list built by
 * SelectCustomerWithSearch. The picker view records its choice in siteObj and the list records its
 * choice in _selectedRecord. Each Next handler prefers _selectedRecord, and the flags logAnIssue,
 * inventoryESR, _runSearch and App.Session.esrPickup decide both the routing and the destination
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace DorsaTra.AlexMobile {
	public class PG_SelectCustomer : ALCBasePage {
		/// <summary>
		/// When true, InitializeSelectCustomer sends the page to the search view. The constructor
		/// sets it when parameters are given and esrPickup is off, and the "runSearch" parameter
		/// can override that. Several paths set it just before asking for data again, so the next
		/// call takes the search branch.
		/// </summary>
		bool _runSearch = false;
		/// <summary>
		/// Id of the site to preselect in the picker. It is set from a single-entry return list or
		/// by tapping a search row, and it is forwarded to PG_OrderDetails only when non-null.
		/// </summary>
		string returnSiteId;
		/// <summary>
		/// Taken from the "predefinedOrderItems" parameter on the ESR path and handed on unchanged
		/// to PG_Order or PG_Inventory under the same key.
		/// </summary>
		object _preorderedItems = null;

		Dictionary<string, ALCOrderLineItem> _itemDictionary = null;
		/// <summary>
		/// The getter replaces a null backing field with a new empty dictionary. Even a null stored
		/// through the setter (for example when the "itemDictionary" parameter is not the expected
		/// type) therefore reads back as empty, and the Next handlers never pass null.
		/// </summary>
		public Dictionary<string, ALCOrderLineItem> itemDictionary
		{
			get { 
				if (_itemDictionary == null) {
					_itemDictionary = new Dictionary<string, ALCOrderLineItem> ();
				}
				return _itemDictionary;
			}
			set { _itemDictionary = value; }
		}

		ALCUserType _userType;
		/// <summary>
		/// Site ids from the "returnSiteId" parameter. A single entry also fills returnSiteId, and
		/// several entries are joined with commas for the data request.
		/// </summary>
		List<string> _returnSiteIdList;
		/// <summary>
		/// Starts true in the constructor. The first InitializeSelectCustomer call that has a
		/// non-empty return list clears it after re-requesting data for those sites, so the next
		/// call renders instead of requesting again.
		/// </summary>
		bool doRefreshList = false;
		/// <summary>
		/// ESR only. When true, Next opens PG_Inventory instead of PG_Order, and the search view
		/// shows the refresh switch.
		/// </summary>
		bool inventoryESR = false;
		/// <summary>
		/// When true, Next opens PG_LogAnIssue, the data requests pass "false" as their last
		/// argument, and DoSearch passes false as its last flag.
		/// </summary>
		bool logAnIssue = false;

		//For search
		Dictionary<string, ALCSite> myCustomersDictionary;
		/// <summary>
		/// Rebuilt on every SelectCustomerWithSearch call from the data's my-customers and
		/// global-customers records, with an empty dictionary standing in for a missing one.
		/// </summary>
		Dictionary<string, ALCSite> globalCustomersDictionary;
		/// <summary>
		/// Maps a row index to a dictionary holding "siteRecord" and "layout". Indices run 0, 1, 2
		/// … in render order across both sections, and each row stores its index in dictionaryTag
		/// so that tapping the row can find its entry.
		/// </summary>
		Dictionary<int, Dictionary<string, object>> allSiteLayoutsDictionary;
		/// <summary>
		/// Site chosen by tapping a search row. It is cleared on every rebuild of the search view,
		/// and when non-null it wins over siteObj in the Next handlers.
		/// </summary>
		ALCSite _selectedRecord = null;
		/// <summary>
		/// Trimmed search text. Null or empty means the search view lists every record, and a null
		/// argument to InitializeSelectCustomer leaves the previous value in place.
		/// </summary>
		string _searchParameter = null;

		// Esr only. 
		Dictionary<int, StackLayout> searchDepartmentPickers;
		/// <summary>
		/// Container of the first section (my customers) in the search view, replaced on each
		/// rebuild.
		/// </summary>
		ALCContainer containerHeaderMyClients;

		public static bool byAddres = false;
		/// <summary>
		/// Site chosen in the picker view, either preselected because its id equals returnSiteId or
		/// set when the picker selection changes. Next uses it when _selectedRecord is null.
		/// </summary>
		ALCSite siteObj;
		Picker departmentsForSitePicker;
		/// <summary>
		/// Department row. The picker view holds one row, while the search view reassigns it to
		/// each site row that has departments, so after a rebuild it refers to the last such row.
		/// </summary>
		StackLayout layoutSiteRow_Picker;
		/// <summary>
		/// Public, together with siteEntry. The modal opened from siteEntry receives this page and
		/// the list of picker item names.
		/// </summary>
		public Picker sitePicker;
		public Entry siteEntry;
		/// <summary>
		/// Department id chosen in a department picker. It is reset to null when the site selection
		/// changes and is passed on as "selectedDepartment" only when non-empty.
		/// </summary>
		string _selectedDepartment = null;
		/// <summary>
		/// Departments of the site chosen in the picker view, read by SetupDepartmentPicker and by
		/// the picker view's department handler.
		/// </summary>
		List<ALCDepartment> _selectedSiteDepartmentList = null;
		public static bool byCyti = false;
		bool needResetMyCustomers = false;

		/// <summary>
		/// Any non-null parameters must be a Dictionary&lt;string, object&gt;, because the first
		/// check casts them directly. IsBusyLoading is switched on here and is not switched off in
		/// this constructor, since the screen is built later.
		/// </summary>
		public  PG_SelectCustomer (object parameters = null) {
			this.Title = Definitions.Translation ("TR-00131");
			this.Icon = (FileImageSource)"iconSelectCustomer.png";
			this.BackgroundColor = Definitions.ALCPageBackground250;

			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] => START");

			IsBusyLoading (true);
			if (parameters != null) {
				Dictionary<string, object> parametersDictionary = (Dictionary<string, object>)parameters;

				if (parametersDictionary.ContainsKey ("logAnIssue")) {
					this.logAnIssue = (bool)parametersDictionary ["logAnIssue"];
					if (this.logAnIssue) {
						// For the log-an-issue flow, App.RootPageInstance.DisplayHomeInBg is
						// called before any data is requested.
						App.RootPageInstance.DisplayHomeInBg ();
					}
				}
			}
			doRefreshList = true;
			_userType = App.Session.GetUserType ();
			// ESR users outside pickup mode get a location-based request, and only they read
			// "inventoryESR" and "predefinedOrderItems".
			if (_userType == ALCUserType.ALC_ESR_User && (!App.Session.esrPickup)) {
				if (parameters != null) {
					Dictionary<string, object> parametersDictionary = (Dictionary<string, object>)parameters;

					if (parametersDictionary.ContainsKey ("inventoryESR")) {
						this.inventoryESR = (bool)parametersDictionary ["inventoryESR"];
					}
					if (parametersDictionary.ContainsKey ("predefinedOrderItems")) {
						this._preorderedItems = parametersDictionary ["predefinedOrderItems"];
					}
				}
				// Runs on a background task so the GPS await does not block page construction.
				// Whatever arrives is handled through the page passed to RetrieveOrderDetailData.
				Task.Run (async () => {
					var position = await DependencyService.Get<IApp> ().GetGPSCoordinatesBarcodeHistory ();
					string latitude = null;
					string longitude = null;
					if (position != null) {
						DependencyService.Get<IApp> ().DebugToConsole ("[PG_SelectCustomer] pos got it.");
						DependencyService.Get<IApp> ().DebugToConsole ("[PG_SelectCustomer] Position Longitude [" + position.Longitude + "]");
						DependencyService.Get<IApp> ().DebugToConsole ("[PG_SelectCustomer] Position Latitude [" + position.Latitude + "]");
						// Coordinates formatted in a culture that uses a comma decimal separator,
						// such as "45,5", become "45.5". When no position is returned both stay
						// null and are sent that way.
						latitude = position.Latitude.ToString ().Replace (",", ".");
						longitude = position.Longitude.ToString ().Replace (",", ".");
					}
					// The two calls differ only in the last argument: "false" for log-an-issue and
					// null otherwise.
					if (logAnIssue) {
						App.Session.RetrieveOrderDetailData (this, null, null, longitude, latitude, inventoryESR, "false");
					} else {
						App.Session.RetrieveOrderDetailData (this, null, null, longitude, latitude, inventoryESR, null);
					}
				});
			} else {
				// Reached by depot clerks, other user types and ESR users in pickup mode. Here a
				// list of return site ids can narrow the request.
				string returnSiteIdListString = null;
				ALCOrderDetailData _backgroundOOD = null;
				if (parameters != null) {
					var parametersDictionary = parameters as Dictionary<string, object>;

					// With parameters present, search mode is the default unless esrPickup is on.
					// An explicit "runSearch" entry then overrides it.
					if (!App.Session.esrPickup) {
						_runSearch = true;
					}
					if (parametersDictionary.ContainsKey ("runSearch")) {
						// Only the string "true" enables search. A bool true, another text or a
						// non-string value gives false.
						_runSearch = (parametersDictionary ["runSearch"] as string == "true");
					}
					if (parametersDictionary.ContainsKey ("itemDictionary")) {
						itemDictionary = (parametersDictionary ["itemDictionary"]) as Dictionary<string, ALCOrderLineItem>;
					}
					if (parametersDictionary.ContainsKey ("returnSiteId")) {
						_returnSiteIdList = (parametersDictionary ["returnSiteId"]) as List<string>;
						// Example: ["A"] sets returnSiteId to "A" and sends "A". ["A","B"] sends
						// "A,B" and leaves returnSiteId unset, so nothing is preselected.
						if (_returnSiteIdList.Count == 1) {
							returnSiteId = _returnSiteIdList [0];
							returnSiteIdListString = returnSiteId;
						} else {

							returnSiteIdListString = String.Join (",", _returnSiteIdList.ToArray ());
						}
					}
					if (parametersDictionary.ContainsKey ("backgroundOOD")) {
						_backgroundOOD = (parametersDictionary ["backgroundOOD"]) as ALCOrderDetailData;
					}
				}
				// A depot clerk who already has background order data skips the network call, and
				// the screen is built synchronously inside the constructor.
				if (_userType == ALCUserType.DepotClerk_User && _backgroundOOD != null) {
					InitializeSelectCustomer (_backgroundOOD);
				} else {
					Task.Run (() => {
						if (logAnIssue) {
							App.Session.RetrieveOrderDetailData (this, returnSiteIdListString, null, null, null, false, "false");
						} else {
							App.Session.RetrieveOrderDetailData (this, returnSiteIdListString, null, null, null, false, null);
						}
					});
				}
			}

		}

		/// <summary>
		/// Chooses which screen to build from the data, sometimes asking for data again first. The
		/// loop ends once _runSearch or doRefreshList changes, so a repeat call takes a different
		/// branch.
		/// </summary>
		public void InitializeSelectCustomer(ALCOrderDetailData data, string searchParameter = null) {
			DependencyService.Get<IApp> ().DebugToConsole ("[PG_SelectCustomer] [InitializeSelectCustomer] Started. ");
			if (searchParameter != null) {
				_searchParameter = searchParameter;
			}
			// For ESR users outside pickup, the radius customers replace SiteRecords. When there
			// are none, search mode is forced.
			if (_userType == ALCUserType.ALC_ESR_User && (!App.Session.esrPickup)) {
				if (data.SiteRadiusCustomersRecords.Count == 0) {
					_runSearch = true;
				} else {
					data.SiteRecords = data.SiteRadiusCustomersRecords;
				}
			}
			// Equivalent to: not in search mode, and either log-an-issue or ESR pickup is on.
			if ((logAnIssue && !_runSearch) || (App.Session.esrPickup && !_runSearch)) {

				if (App.Session.esrPickup) {
					// An empty pickup list sets _runSearch and requests again. On that next call
					// this condition is false, so the else branch leads to the search view.
					if (data.SiteRecords.Count == 0) {
						_runSearch = true;
						App.Session.RetrieveOrderDetailData (this, null, null, null, null, false, null);
					} else {
						if (_runSearch) {
							SelectCustomerWithSearch (data);
						} else {
							SelectCustomer (data);
						}
					}
				} else {
					SelectCustomer (data);
				}

			} else {
				if (_runSearch) {
					SelectCustomerWithSearch (data);
				} else {
					// The current user's "OFD_ContactSiteDepotTransferSite" entry is the one site
					// id that, on its own in the return list, still sends a depot clerk to search.
					Dictionary<string, string> currentUser = App.Session.RetrieveCurrentUserDictionary ();
					string contactSiteDepotTransferSite = null;

					if (currentUser.ContainsKey ("OFD_ContactSiteDepotTransferSite")) {
						contactSiteDepotTransferSite = currentUser ["OFD_ContactSiteDepotTransferSite"];
					}
					DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] contactSiteDepotTransferSite = " + contactSiteDepotTransferSite);
					if (_userType == ALCUserType.DepotClerk_User && _returnSiteIdList != null) {
						// Example: a return list of just the transfer site id, or an empty list,
						// shows the search view instead of the picker.
						if (_returnSiteIdList.Count == 0 || (_returnSiteIdList.Count == 1 && _returnSiteIdList [0] == contactSiteDepotTransferSite)) {
							DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer IGNORING and redirecting to SelectCustomerWithSearch.");
							SelectCustomerWithSearch (data);
							return;
						}
					}
					DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] 1");
					// The first pass with return sites re-requests data filtered to those ids and
					// clears doRefreshList. The follow-up call then falls through to the else
					// branch and renders.
					if (_returnSiteIdList != null && _returnSiteIdList.Count > 0 && doRefreshList) {
						DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] 2.1");
						string returnSiteIdListString = String.Join (",", _returnSiteIdList.ToArray ());
						if (_returnSiteIdList.Count == 1) {
							returnSiteId = _returnSiteIdList [0];
							returnSiteIdListString = returnSiteId;
						}

						doRefreshList = false;
						Task.Run (() => {
							App.Session.RetrieveOrderDetailData (this, returnSiteIdListString, null, null, null, false, null);
						});
					} else {
						DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] 2.2");
						// The flag stays true when every site record carries one of the two listed
						// account numbers, and also when SiteRecords is empty because the loop
						// never runs. In that case the page re-requests data in search mode.
						// Otherwise the picker view is shown.
						bool onlyPlantAndSite = true;

						foreach (var item in data.SiteRecords) {
							ALCSite set = item.Value;
							if (set.AccountNumber != "138012" && set.AccountNumber != "138009") {
								onlyPlantAndSite = false;
							}
						}
						if (onlyPlantAndSite) {
							_runSearch = true;
							App.Session.RetrieveOrderDetailData (this, null, null, null, null, false, null);
						} else {

							SelectCustomer (data);
						}


					}
				}
			}
		}
		/// <summary>
		/// Handles a tap on a search row. Only the tapped row gets the highlight colour, all other
		/// rows go back to white, and the tapped site becomes _selectedRecord with its id in
		/// returnSiteId. An index that is not in allSiteLayoutsDictionary is ignored.
		/// </summary>
		private void SelectSite(int dictionaryIndex) {
            if (!allSiteLayoutsDictionary.ContainsKey(dictionaryIndex)) return;
			foreach (KeyValuePair<int, Dictionary<string, object>> entry in allSiteLayoutsDictionary) {

				if (entry.Key == dictionaryIndex) {
					var siteLayoutDictionary = entry.Value;
					if (siteLayoutDictionary.ContainsKey ("siteRecord") && siteLayoutDictionary.ContainsKey ("layout")) {
						//Color of selected
						(siteLayoutDictionary ["layout"] as ExtendedStackLayout).BackgroundColor = Color.FromRgba (187, 219, 184, 255);
						ALCSite siteRecordObj = siteLayoutDictionary ["siteRecord"] as ALCSite;
						_selectedRecord = siteRecordObj;
						returnSiteId = siteRecordObj.id;
					}
				} else {
					var currentLayoutDictionary = entry.Value;
					if (currentLayoutDictionary.ContainsKey ("siteRecord") && currentLayoutDictionary.ContainsKey ("layout")) {
						(currentLayoutDictionary ["layout"] as ExtendedStackLayout).BackgroundColor = Color.White;
					}
				}
			}
			// Esr Only
			_selectedDepartment = null;
			// A department chosen for an earlier row is discarded above. For ESR users only the
			// tapped row's department picker is then made visible.
			if (_userType == ALCUserType.ALC_ESR_User) {
				foreach (KeyValuePair<int, StackLayout> entry in searchDepartmentPickers) {
					StackLayout currentPicker = entry.Value;

					if (entry.Key == dictionaryIndex) {
						currentPicker.IsVisible = true;
					} else {
						currentPicker.IsVisible = false;
					}
				}
			}
		}

		/// <summary>
		/// Sends a server-side search with the current _searchParameter on a background task after
		/// showing the busy state. The last flag is false for log-an-issue and true otherwise.
		/// </summary>
		public void DoSearch(ALCOrderDetailData data) {
			IsBusyLoading (true);
			Task.Run (() => {
				if (logAnIssue) {
					App.Session.RetrieveODDfromServer (this, data, _searchParameter, inventoryESR, false);
				} else {
					App.Session.RetrieveODDfromServer (this, data, _searchParameter, inventoryESR, true);
				}
			});
		}

		/// <summary>
		/// Rebuilds the whole search screen from data on the main thread. This matters because
		/// callers can invoke it from Task.Run. Each call resets the row maps, the department
		/// pickers and _selectedRecord, then replaces the page content.
		/// </summary>
		public void SelectCustomerWithSearch(ALCOrderDetailData data) {
			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomerWithSearch start");
			Device.BeginInvokeOnMainThread (() => {
				if (searchDepartmentPickers == null) {
					searchDepartmentPickers = new Dictionary<int, StackLayout> ();
				} else {
					searchDepartmentPickers.Clear ();
				}
				_selectedRecord = null;
				allSiteLayoutsDictionary = new  Dictionary<int, Dictionary<string, object>>();

				StackLayout layoutBase = new StackLayout ();
				layoutBase.Padding = new Thickness (5,10,5,10);
				layoutBase.HorizontalOptions = LayoutOptions.FillAndExpand;
				layoutBase.VerticalOptions = LayoutOptions.FillAndExpand;
				layoutBase.BackgroundColor = Definitions.Color245;
				layoutBase.Spacing = 0;

				//Page Title and Close Menu
				ALCContainer containerLayoutBase = new ALCContainer (layoutBase, Color.Black, ALCContainerType.Simple, borderTop:true);

				StackLayout layoutSearchRow = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Definitions.Color200,
					HeightRequest = 40,
					Spacing = 0
				};
				layoutSearchRow.Children.Add (new BoxView {
					WidthRequest = 1,
					BackgroundColor = Definitions.Color230,
					HeightRequest = 40,
				});
				Label labelSearch = new Label {
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00132"),
					VerticalOptions = LayoutOptions.Center
				};

				Entry inputSearch = new Entry {
					Placeholder = Definitions.Translation("TR-00132"),
					Text = _searchParameter == null ? "" : _searchParameter,
					WidthRequest = 150,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.Center
				};

				ALCButtonHack buttonSearch = new ALCButtonHack {
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Definitions.ColorBrandBlue,
					WidthRequest = 45,
					Spacing = 0,
					Padding = new Thickness(0,3,0,0)
				};
				// The filter button only re-renders locally with the trimmed text against the data
				// already held. It makes no server request.
				buttonSearch.Clicked += (object sender, EventArgs args) => {
					inputSearch.Unfocus();
					IsBusyLoading (true);
					_searchParameter = inputSearch.Text.Trim();
					SelectCustomerWithSearch(data);
				};
				Image imageSearch1 = new Image {
					Aspect = Aspect.AspectFit,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					WidthRequest = 30,
					HeightRequest = 30,
					Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.filter_icon.png")
				};
				buttonSearch.Children.Clear();
				buttonSearch.Children.Add (new BoxView{HeightRequest = 3, HorizontalOptions=LayoutOptions.CenterAndExpand});
				buttonSearch.Children.Add (imageSearch1);

				ALCButtonHack buttonSearch2 = new ALCButtonHack {
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Definitions.ColorBrandBlue,
					WidthRequest = 45,
					Spacing = 0,
					Padding = new Thickness(0,3,0,0)
				};
				// The magnifier button trims the text into _searchParameter and hands off to
				// DoSearch for a server query.
				buttonSearch2.Clicked += (object sender, EventArgs args) => {
					inputSearch.Text.Contains("\'");
					inputSearch.Unfocus();
					_searchParameter = inputSearch.Text.Trim();
					DoSearch(data);
				};
				Image imageSearch2 = new Image {
					Aspect = Aspect.AspectFit,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					WidthRequest = 30,
					HeightRequest = 30,
					Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.magnifying_glass_icon.png")
				};
				buttonSearch2.Children.Clear();
				buttonSearch2.Children.Add (new BoxView{HeightRequest = 3, HorizontalOptions=LayoutOptions.CenterAndExpand});
				buttonSearch2.Children.Add (imageSearch2);

				layoutSearchRow.Children.Add (new BoxView{WidthRequest = 10});
				layoutSearchRow.Children.Add (labelSearch);
				layoutSearchRow.Children.Add (new BoxView{WidthRequest = 5});
				layoutSearchRow.Children.Add (inputSearch);
				layoutSearchRow.Children.Add (new BoxView {
					WidthRequest = 5,
					HorizontalOptions = LayoutOptions.CenterAndExpand
				});
				layoutSearchRow.Children.Add (new BoxView {
					WidthRequest = 1,
					BackgroundColor = Color.Black,
					HorizontalOptions = LayoutOptions.End
				});
				layoutSearchRow.Children.Add (buttonSearch);
				layoutSearchRow.Children.Add (buttonSearch2);

				Definitions.AddHorizontalSeparatorLine (containerLayoutBase.Canvas, Color.Black);
				containerLayoutBase.Canvas.Children.Add (layoutSearchRow);
				Definitions.AddHorizontalSeparatorLine (containerLayoutBase.Canvas, Color.Black);

				StackLayout layoutBuildsRow9 = new StackLayout{
					Orientation = StackOrientation.Horizontal
				};
				// Its state is read from and written to the "RefreshServitrax" app setting as the
				// strings "true" and "false".
				Switch inventorySwitch = new Switch {
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					IsToggled = (DependencyService.Get<IApp>().GetSettings("RefreshServitrax") == "true") ? true : false
				};
				inventorySwitch.Toggled += (object sender, ToggledEventArgs e) => {
					bool switchState = e.Value;
					DependencyService.Get<IApp>().SetSettings("RefreshServitrax", (switchState?"true":"false"));
				};
				Label inventoryLabel = new Label {
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					Text = Definitions.Translation("TR-00211")
				};
				layoutBuildsRow9.Children.Add (inventorySwitch);
				layoutBuildsRow9.Children.Add (inventoryLabel);

				_userType = App.Session.GetUserType ();
				// The refresh switch row appears only for ESR users in inventory mode who are not
				// logging an issue.
				if (_userType == ALCUserType.ALC_ESR_User && inventoryESR && !logAnIssue) {
					containerLayoutBase.Canvas.Children.Add (layoutBuildsRow9);
				}
				Definitions.AddHorizontalSeparatorLine (containerLayoutBase.Canvas, Color.Black);


				Definitions.AddHorizontalSeparator (layoutBase, 20);


				Dictionary<string, ALCSite> allSitesCustomerDictionary = new Dictionary<string, ALCSite> ();

				myCustomersDictionary = (data.SiteMyCustomersRecords != null) ? data.SiteMyCustomersRecords : new Dictionary<string, ALCSite>();
				globalCustomersDictionary = (data.SiteGlobalCustomersRecords != null) ? data.SiteGlobalCustomersRecords : new Dictionary<string, ALCSite>();

				StackLayout scrollableLayout = new StackLayout {
					HorizontalOptions = LayoutOptions.Fill,
				};
				ScrollView scrollView = new ScrollView {
					HorizontalOptions = LayoutOptions.Fill,
					Orientation = ScrollOrientation.Vertical,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Content = scrollableLayout,
					IsClippedToBounds = true
				};
				layoutBase.Children.Add (scrollView);


				// Pass 0 renders the my-customers section and pass 1 the global section, each in
				// its own container inside the scroll view.
				for (int sectionType = 0; sectionType < 2; sectionType++) {
					ALCContainer containerLayout;
					if (sectionType == 0) {
						containerHeaderMyClients = new ALCContainer (scrollableLayout, Color.Black, ALCContainerType.Simple, borderTop:true);
						containerLayout = containerHeaderMyClients;
					} else {
						containerLayout = new ALCContainer (scrollableLayout, Color.Black, ALCContainerType.Simple, borderTop:true);
					}

					//Type of results section.
					StackLayout layoutCustomerTypeRow = new StackLayout {
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.Fill,
						WidthRequest = 300,
						BackgroundColor = Definitions.Color200
					};

					string labelText = (sectionType == 0) ? Definitions.Translation ("TR-00134") : Definitions.Translation ("TR-00135");
					Label customerTypeLabel = new Label {
						TextColor = Color.FromHex ("333333"),
						Text = labelText,
						FontAttributes = FontAttributes.Bold,
						FontSize = 14,
						HorizontalOptions = LayoutOptions.Start,
						VerticalOptions = LayoutOptions.Center
					};
					// Starts at the section's total and drops by one for each record the filter
					// hides. Example: 10 records with 3 matches leaves the label at 3.
					int resultsCount = (sectionType == 0) ? myCustomersDictionary.Count : globalCustomersDictionary.Count;

					string customerCountContent = (sectionType == 0) ? myCustomersDictionary.Count.ToString () : globalCustomersDictionary.Count.ToString ();
					Label customerCountLabel = new Label {
						TextColor = Color.FromHex("333333"),
						Text = customerCountContent,
						FontAttributes = FontAttributes.Bold,
						FontSize = 14,
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.Center
					};
					layoutCustomerTypeRow.Children.Add (new BoxView{WidthRequest = 10});
						layoutCustomerTypeRow.Children.Add (customerTypeLabel);
						layoutCustomerTypeRow.Children.Add (new BoxView {
						WidthRequest = 10,
						HorizontalOptions = LayoutOptions.CenterAndExpand
					});
					layoutCustomerTypeRow.Children.Add (customerCountLabel);
					layoutCustomerTypeRow.Children.Add (new BoxView{WidthRequest = 10});

					Definitions.AddHorizontalSeparatorLine (containerLayout.Canvas, Color.Black);
					containerLayout.Canvas.Children.Add (layoutCustomerTypeRow);
					Definitions.AddHorizontalSeparatorLine (containerLayout.Canvas, Color.Black);


					Dictionary<string, ALCSite> originDictionary = (sectionType == 0) ? myCustomersDictionary : globalCustomersDictionary;
					// Rows are ordered by Name.
					foreach (KeyValuePair<string, ALCSite> entry in originDictionary.OrderBy (item => item.Value.Name)) {
						ALCSite s = entry.Value;
						// A record is kept when the text occurs, ignoring case under the current
						// culture, in Number, Name, a non-empty AccountNumber, AddressCity or
						// AddressStreet. Example: "main" keeps a site on "12 Main St".
						if (!string.IsNullOrEmpty(_searchParameter)) {
							bool applyFilter = false;
							if (s.Number.IndexOf (_searchParameter, StringComparison.CurrentCultureIgnoreCase) != -1) {
								applyFilter = true;
							}
							if (s.Name.IndexOf (_searchParameter, StringComparison.CurrentCultureIgnoreCase) != -1) {
								applyFilter = true;
							}
							if (s.AccountNumber != null && s.AccountNumber != "" && s.AccountNumber.IndexOf (_searchParameter, StringComparison.CurrentCultureIgnoreCase) != -1) {
								applyFilter = true;
							}
							if (s.AddressCity.IndexOf (_searchParameter, StringComparison.CurrentCultureIgnoreCase) != -1) {
								applyFilter = true;
							}
							if (s.AddressStreet.IndexOf (_searchParameter, StringComparison.CurrentCultureIgnoreCase) != -1) {
								applyFilter = true;
							}
							if (!applyFilter) {
								resultsCount--;
								customerCountLabel.Text = resultsCount.ToString ();
								continue;
							}
						}
						// Collects the shown sites by id, so a site listed in both sections is
						// stored once.
						if (!allSitesCustomerDictionary.ContainsKey (s.id)) {
							allSitesCustomerDictionary.Add (s.id, s);
						}
						var siteRowLayout = new ExtendedStackLayout {
							HorizontalOptions = LayoutOptions.FillAndExpand,
							Spacing = 0,
							Padding = new Thickness(5, 0, 5, 0)
						};
						// The index is the count before the add. Example: with 4 rows in the first
						// section, the first global row gets index 4.
						siteRowLayout.dictionaryTag = allSiteLayoutsDictionary.Count;
						allSiteLayoutsDictionary.Add(allSiteLayoutsDictionary.Count, new Dictionary<string, object>() {
							{ "siteRecord", s },
							{ "layout", siteRowLayout },
						});

						var searchCustomerSiteTap = new TapGestureRecognizer();
						// The handler reads the index back from the sender's dictionaryTag instead
						// of capturing s.
						searchCustomerSiteTap.Tapped += (sender, e) => {
							ExtendedStackLayout searchCustomerTappedSite = sender as ExtendedStackLayout;
							SelectSite(searchCustomerTappedSite.dictionaryTag);				
						};
						siteRowLayout.GestureRecognizers.Add (searchCustomerSiteTap);

						Label searchNameLabel = new Label {
							TextColor = Color.FromHex ("333333"),
							Text = s.AccountNumber + " - " + s.Name,
							FontSize = 14,
							HorizontalOptions = LayoutOptions.Fill,
							VerticalOptions = LayoutOptions.FillAndExpand
						};
						siteRowLayout.Children.Add (searchNameLabel);
						Label searchAddressLabel = new Label {
							TextColor = Color.FromHex("333333"),
							Text = s.Address_NoCountryAndZip,
							LineBreakMode = LineBreakMode.WordWrap,
							HorizontalOptions = LayoutOptions.Fill,
							FontSize = 14
						};
						siteRowLayout.Children.Add (searchAddressLabel);
						//Add Department Picker
						if (data.DepartmentsWithSitesRecords.ContainsKey (s.id)) {
							List<ALCDepartment> currentSiteDepartmentList = data.DepartmentsWithSitesRecords [s.id];
							layoutSiteRow_Picker = new StackLayout {
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.Fill
							};

							Picker departmentForSitePicker = new Picker {
								Title = Definitions.Translation ("TR-00019"),
								VerticalOptions = LayoutOptions.CenterAndExpand,
							};
							departmentForSitePicker.WidthRequest = 280;
							foreach (ALCDepartment department in currentSiteDepartmentList) {
								departmentForSitePicker.Items.Add (department.Name);
							}
							// Maps the chosen name back to its department id. With duplicate names
							// the last match wins.
							departmentForSitePicker.SelectedIndexChanged += (sender, args) => {
								if (departmentForSitePicker.SelectedIndex != -1) {
									string key = departmentForSitePicker.Items[departmentForSitePicker.SelectedIndex];
									foreach (ALCDepartment e in currentSiteDepartmentList) {
										if (e.Name == key) {
											//_selectedDepartment will equal id or  e.Name == "-- All --".
											_selectedDepartment = e.id;
										}
									}
								}
							};
							layoutSiteRow_Picker.Children.Add (departmentForSitePicker);
							siteRowLayout.Children.Add (layoutSiteRow_Picker);
							searchDepartmentPickers.Add (siteRowLayout.dictionaryTag, layoutSiteRow_Picker);
							// Notice: Department for site picker IsVisible is false.
							layoutSiteRow_Picker.IsVisible = false;
						}

						Definitions.AddHorizontalSeparatorLine (containerLayout.Canvas, Definitions.Color200);
						containerLayout.Canvas.Children.Add (siteRowLayout);

					}
					// The no-results row depends on the unfiltered dictionary being empty, not on
					// every row being filtered out. In the global section, a different message is
					// shown when globalCustomersLimitExceeded is set.
					if (originDictionary.Count == 0) {
						string sectionTypeRowLabel;
						if (sectionType == 0) {
							sectionTypeRowLabel = Definitions.Translation ("TR-00136");
						} else {
							if (data.globalCustomersLimitExceeded) {
								sectionTypeRowLabel = Definitions.Translation ("TR-00183");
							} else {
								sectionTypeRowLabel = Definitions.Translation ("TR-00137");
							}
						}

						StackLayout layoutNoResultsRow = new StackLayout {
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest = 30
						};
						Label labelNoResultsRow = new Label {
							TextColor = Color.FromHex("333333"),
							Text = sectionTypeRowLabel,
							FontSize = 14,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.CenterAndExpand
						};
						layoutNoResultsRow.Children.Add (new BoxView{WidthRequest = 10});
						layoutNoResultsRow.Children.Add (labelNoResultsRow);
						containerLayout.Canvas.Children.Add (layoutNoResultsRow);


					}

					Definitions.AddHorizontalSeparatorLine (containerLayout.Canvas, Color.Black);
				}


				Definitions.AddHorizontalSeparator (layoutBase, 15);

					ALCButton buttonNext = new ALCButton {
						Text = " " + Definitions.Translation ("TR-00138") + " ",
						HorizontalOptions = LayoutOptions.Fill,
						VerticalOptions = LayoutOptions.End
					};
					// Requires a site from either source, warning otherwise. It then opens
					// PG_LogAnIssue, PG_Order or PG_Inventory for ESR users outside pickup, or
					// PG_OrderDetails for everyone else.
					buttonNext.Clicked += async (object sender, EventArgs args) => {
						if (siteObj == null && _selectedRecord == null) {
							await DisplayAlert (Definitions.Translation ("TR-00036"), Definitions.Translation ("TR-00139"), Definitions.Translation ("TR-00032"));
						} else {
							if (logAnIssue) {
								Dictionary<string, object> parameters = new Dictionary<string, object> {
									{
										"siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord
									}
								};
								var logAnIssuePage = (Page)Activator.CreateInstance (typeof(PG_LogAnIssue), parameters);
								await Navigation.PushAsync (logAnIssuePage, true);
							} else if (_userType == ALCUserType.ALC_ESR_User && (!App.Session.esrPickup)) {
								if (_selectedRecord == null) {
									//selected from Popup
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj. 2");
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.LocationID 2 = " + siteObj.LocationID);
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.Calendar 2 = " + siteObj.Calendar);
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.NextDelivery 2 = " + siteObj.NextDelivery);
								} else {
									//selected from Search.
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord. 2");
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.LocationID 2 = " + _selectedRecord.LocationID);
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.Calendar 2 = " + _selectedRecord.Calendar);
									DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.NextDelivery 2 = " + _selectedRecord.NextDelivery);
								}

								Dictionary<string, object> parameters = new Dictionary<string, object> {
									{ "siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord },
									{ "orderDetailData", data },
								};
								if (!String.IsNullOrEmpty(_selectedDepartment)) {
									parameters.Add ("selectedDepartment", _selectedDepartment);
								}
								if (_preorderedItems != null) {
									parameters.Add("predefinedOrderItems", _preorderedItems);
								}
								// In inventory mode, the same data also goes as
								// "inventoryRenderData", and "inventoryESR" receives the chosen
								// site's id.
								if (inventoryESR) {
									parameters.Add("inventoryRenderData", data);
									parameters.Add("inventoryESR", (_selectedRecord != null)?_selectedRecord.id:siteObj.id);

									var orderPage = (Page)Activator.CreateInstance (typeof(PG_Inventory), parameters);
									await Navigation.PushAsync (orderPage, true);

								} else {
									var orderPage = (Page)Activator.CreateInstance (typeof(PG_Order), parameters);
									await Navigation.PushAsync (orderPage, true);
								}
							} else {
								// The non-ESR destination gets this page as "sourcePage" and the
								// item dictionary, which is never null because of the property
								// getter.
								Dictionary<string, object> parameters = new Dictionary<string, object> {
									{
										"sourcePage", this
									},
									{ "itemDictionary", itemDictionary },
									{
										"siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord
									},
								};
								//We only want to pass if this is NOT null so that if it is empty, it will default to "default" (depot sales clerk) or "none" (ESR)
								if (returnSiteId != null) {
									parameters.Add ("returnSiteId", returnSiteId );
								}
								var orderDetailsPage = (Page)Activator.CreateInstance (typeof(PG_OrderDetails), parameters);
								await Navigation.PushAsync (orderDetailsPage, true);
							}
						}
					};
					layoutBase.Children.Add (buttonNext);
				// The top menu wraps layoutBase, and its layoutBase becomes the page content,
				// replacing whatever was shown before.
				ALCTopMenu tempTopMenu = new ALCTopMenu (this, layoutBase, this.Title, false, null, true, true);
				this.Content = tempTopMenu.layoutBase;
			});
		}

		/// <summary>
		/// Builds the picker view from data.SiteRecords. The controls are built on the calling
		/// thread, and only the final content assignment is marshalled to the main thread.
		/// </summary>
		public void SelectCustomer(ALCOrderDetailData data) {
			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer start");
			StackLayout layoutBase = new StackLayout ();
			layoutBase.Padding = new Thickness (10,5,10,5);
			layoutBase.HorizontalOptions = LayoutOptions.Fill;

			sitePicker = new Picker{
				Title = Definitions.Translation("TR-00140"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
			};

			// Records with this RecordType value are left out of the picker for every user type.
			foreach (KeyValuePair<string, ALCSite> entry in data.SiteRecords) {
				if (entry.Value.RecordType == "012d0000000T5ehAAC") {
					continue;
				}
				// Depot clerks do not see sites with the two listed account numbers.
				if (_userType == ALCUserType.DepotClerk_User) {
					var s = entry.Value;
					if (s.AccountNumber != "138009" && s.AccountNumber != "138012") {
						sitePicker.Items.Add (s.Name);

						// The site whose id equals returnSiteId is preselected and becomes
						// siteObj, so Next works without any user action.
						if (returnSiteId == s.id) {
							sitePicker.SelectedIndex = sitePicker.Items.Count - 1;
							siteObj = s;
						}
					}
				} else {
					var s = entry.Value;
					sitePicker.Items.Add (s.Name);
					if (returnSiteId == s.id) {
						sitePicker.SelectedIndex = sitePicker.Items.Count - 1;
						siteObj = s;
					}
				}
			}

			// Maps the chosen name back to a site, with the last match winning for duplicate
			// names. For ESR users the department row is hidden first and is rebuilt and shown
			// only when the new site has departments.
			sitePicker.SelectedIndexChanged += (sender, args) => {
				if (_userType == ALCUserType.ALC_ESR_User) {
					layoutSiteRow_Picker.IsVisible = false;
				}
				if (sitePicker.SelectedIndex != -1) {
					string key = sitePicker.Items[sitePicker.SelectedIndex];
					foreach (KeyValuePair<string, ALCSite> entry in data.SiteRecords) {
						ALCSite s = entry.Value;
						if (s.Name == key) {
							siteObj = s;
						}
					}
					if (_userType == ALCUserType.ALC_ESR_User && siteObj != null) {
						_selectedDepartment = null;
						if (data.DepartmentsWithSitesRecords.ContainsKey (siteObj.id)) {
							_selectedSiteDepartmentList = data.DepartmentsWithSitesRecords [siteObj.id];
							SetupDepartmentPicker ();
						}
					}
				}
			};
			// The picker itself stays hidden. The visible control is siteEntry, and focusing it
			// opens the PG_OrderDetails_Add modal with this page and the picker's item names, then
			// drops focus so the modal is not reopened straight away.
			sitePicker.IsVisible = false;

			siteEntry = new Entry  {
			};
			layoutBase.Children.Add (siteEntry);
			// Shows the preselected site's name, if any.
			if (sitePicker.SelectedIndex != -1) {
				siteEntry.Text = sitePicker.Items [sitePicker.SelectedIndex];
			}

			siteEntry.Placeholder = Definitions.Translation ("TR-00008");

			siteEntry.Focused += (object sender, FocusEventArgs e) => {
				Navigation.PushModalAsync(new PG_OrderDetails_Add(this,sitePicker.Items.ToList()));
				siteEntry.Unfocus();
			};

			layoutBase.Children.Add (sitePicker);
			// ESR users get a department picker row, hidden until a site with departments is
			// selected.
			if (_userType == ALCUserType.ALC_ESR_User) {
				departmentsForSitePicker = new Picker {
					Title = Definitions.Translation("TR-00019"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
				};
				departmentsForSitePicker.SelectedIndexChanged += (sender, args) => {
					if (departmentsForSitePicker.SelectedIndex != -1) {
						var key = departmentsForSitePicker.Items[departmentsForSitePicker.SelectedIndex];
						foreach (ALCDepartment e in _selectedSiteDepartmentList) {
							if (e.Name == key) {
								//_selectedDepartment will equal id or  e.Name == "-- All --".
								_selectedDepartment = e.id;
							}
						}
					}
				};

				layoutSiteRow_Picker = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Fill
				};
				layoutSiteRow_Picker.Children.Add (departmentsForSitePicker);
				layoutBase.Children.Add (layoutSiteRow_Picker);
				layoutSiteRow_Picker.IsVisible = false;
			}
			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 1");
			// For ESR users the button renders the search view from the data already held. For
			// depot clerks it sets _runSearch and requests data again, so InitializeSelectCustomer
			// routes to the search view.
			if (_userType == ALCUserType.DepotClerk_User || _userType == ALCUserType.ALC_ESR_User) {
				ALCButton buttonSearch = new ALCButton {
					Text = " " + Definitions.Translation("TR-00141") + " ",
					HorizontalOptions = LayoutOptions.StartAndExpand
				};
				buttonSearch.Clicked += (object sender, EventArgs args) => {
					IsBusyLoading (true);
					if (_userType == ALCUserType.ALC_ESR_User) {
						_runSearch = true;
						Task.Run (() => {
							SelectCustomerWithSearch (data);
						});
					}
					if (_userType == ALCUserType.DepotClerk_User) {
						_runSearch = true;
						Task.Run (() => {
							App.Session.RetrieveOrderDetailData (this, null, null, null, null, false, null);
						});
					}
				};
				layoutBase.Children.Add (buttonSearch);

			}

			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 2");

			ALCButton buttonNext = new ALCButton {
				Text = " " + Definitions.Translation("TR-00138") + " ",
				HorizontalOptions = LayoutOptions.Fill
			};
			// Follows the same destination rules as the search view's Next handler and first
			// records a navigation event.
			buttonNext.Clicked += async (object sender, EventArgs args) => {
				GASConnect.Track_App_Event ("Navigation", "Click", "Select_Custom_Next", 54);

				if (siteObj == null && _selectedRecord == null) {
					await DisplayAlert (Definitions.Translation ("TR-00036"), Definitions.Translation ("TR-00139"), Definitions.Translation ("TR-00032"));
				} else {
					if (this.logAnIssue) {
						Dictionary<string, object> parameters = new Dictionary<string, object> {
							{
								"siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord
							}
						};
						var logAnIssuePage = (Page)Activator.CreateInstance (typeof(PG_LogAnIssue), parameters);
						await Navigation.PushAsync (logAnIssuePage, true);
					} else if (_userType == ALCUserType.ALC_ESR_User && (!App.Session.esrPickup)) {
						if (_selectedRecord == null) {
							//selected from Popup
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.");
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.LocationID = " + siteObj.LocationID);
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.Calendar = " + siteObj.Calendar);
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] siteObj.NextDelivery = " + siteObj.NextDelivery);
						} else {
							//selected from Search.
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.");
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.LocationID = " + _selectedRecord.LocationID);
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.Calendar = " + _selectedRecord.Calendar);
							DependencyService.Get<IApp> ().WriteToConsole ("[ALC_ESR PG_SelectCustomer] _selectedRecord.NextDelivery = " + _selectedRecord.NextDelivery);
						}
						Dictionary<string, object> parameters = new Dictionary<string, object> {
							{
								"siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord
							}
						};
						if (!String.IsNullOrEmpty(_selectedDepartment)) {
							parameters.Add ("selectedDepartment", _selectedDepartment);
						}
						// Unlike the search view, "selectedDepartment" is added before
						// "orderDetailData". The order of keys has no effect on dictionary
						// lookups.
						parameters.Add ("orderDetailData", data);
						if (_preorderedItems != null) {
							parameters.Add("predefinedOrderItems", _preorderedItems);
						}
						if (inventoryESR) {
							parameters.Add("inventoryRenderData", data );
							parameters.Add("inventoryESR", (_selectedRecord != null)?_selectedRecord.id:siteObj.id );
							var inventoryPage = (Page)Activator.CreateInstance (typeof(PG_Inventory), parameters);
							await Navigation.PushAsync (inventoryPage, true);
						} else {
							var orderPage = (Page)Activator.CreateInstance (typeof(PG_Order), parameters);
							await Navigation.PushAsync (orderPage, true);
						}
					} else {
						Dictionary<string, object> parameters = new Dictionary<string, object> {
							{
								"sourcePage", this
							},
							{ "itemDictionary", itemDictionary },
							{
								"siteObj", (_selectedRecord == null) ? siteObj:_selectedRecord
							}
						};
						//We only want to pass if this is NOT null so that if it is empty, it will default to "default" (depot sales clerk) or "none" (ESR)
						if (returnSiteId != null) {
							parameters.Add ("returnSiteId", returnSiteId );
						}

						var orderDetailsPage = (Page)Activator.CreateInstance (typeof(PG_OrderDetails), parameters);
						await Navigation.PushAsync (orderDetailsPage, true);
					}
				}
			};
			layoutBase.Children.Add (buttonNext);

			//TopMenu
			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 3");
			// The last argument differs from the search view's top menu (false here, true there).
			ALCTopMenu TopMenu = new ALCTopMenu (this, layoutBase, this.Title, false, null, true, false);
			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 4");

			// Runs on the main thread because this method can be reached from background tasks.
			Device.BeginInvokeOnMainThread (() => {
				this.Content = TopMenu.layoutBase;
			});

			DependencyService.Get<IApp> ().WriteToConsole ("[PG_SelectCustomer] SelectCustomer done.");
		}
		/// <summary>
		/// Requires departmentsForSitePicker and layoutSiteRow_Picker from the ESR picker view. It
		/// refills the picker from _selectedSiteDepartmentList, clears its selection and shows the
		/// row.
		/// </summary>
		private void SetupDepartmentPicker(){

			departmentsForSitePicker.Items.Clear ();
			if (_selectedSiteDepartmentList != null) {
				foreach (ALCDepartment department in _selectedSiteDepartmentList) {
					departmentsForSitePicker.Items.Add (department.Name);
				}
			}
			departmentsForSitePicker.SelectedIndex = -1;
			layoutSiteRow_Picker.IsVisible = true;

		}

		/// <summary>
		/// Sets needResetMyCustomers to true when the text has at least 3 characters and to false
		/// otherwise. Example: "ab" gives false and "abc" gives true.
		/// </summary>
		private void RenderMyCustomers(ALCOrderDetailData data,string liveSearchParameter) {
			if (liveSearchParameter.Length < 3) {
				if (needResetMyCustomers) {
					needResetMyCustomers = false;
				}
			} else {
				needResetMyCustomers = true;
			}


		}


	}
}
