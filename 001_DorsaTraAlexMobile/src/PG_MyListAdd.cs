/*
 * A search-and-pick page that lets the user choose catalogue items, either for a PG_MyList page
 * (favourites or a site list) or for a PG_LogAnIssue page. DisplayMyListAdd rebuilds the whole
 * page on the main thread from a given item list, and the constructor calls it with null. The
 * search button builds a WHERE clause from the typed words and starts
 * App.Session.RetrieveItemsByClause on a background task, passing this page. Tapping rows toggles
 * their selection in allItemsLayoutsDictionary. AddSelectedToFavourites then either hands the
 * chosen records to the issue page or asks the session to add their ids, and favoriteHandle
 * handles the outcome of that request.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using Plugin.Settings;
using System.Threading.Tasks;
using Plugin.Settings.Abstractions;
using Rg.Plugins.Popup.Services;
using Plugin.Media;

namespace DorsaTra.AlexMobile
{
	public class PG_MyListAdd: ALCBasePage
	{
		/// <summary>
		/// Set only when the page is opened from PG_MyList; favoriteHandle relies on it.
		/// </summary>
		PG_MyList myListPage;
		PG_LogAnIssue logAnIssuePage;
		/// <summary>
		/// Copied from the calling PG_MyList and compared with the string "false" to pick the add
		/// button's label; it stays null when the page is opened from PG_LogAnIssue.
		/// </summary>
		public string siteId;
		/// <summary>
		/// Null until a result list is given, which is different from an empty list: null shows the
		/// TR-00208 message and empty shows TR-00024.
		/// </summary>
		List<ALCItem> sfdcItemList;
		/// <summary>
		/// Kept across rebuilds so the entry box shows the last search, and reused to filter the
		/// returned items locally.
		/// </summary>
		string _searchParameter;

		/// <summary>
		/// Keyed by row number from 0; each value holds "itemRecord" and "layout", plus
		/// "selectedState" ("true" or "false" as strings) once the row has been tapped.
		/// </summary>
		Dictionary<int, Dictionary<string, object>> allItemsLayoutsDictionary;

		public PG_MyListAdd (object parameters = null)
		{
			// With no parameter the page gets no title, content or list.
			if (parameters == null)
				return;
			
			//MISC
			Title = Definitions.Translation ("TR-00177");
			Icon = new FileImageSource {File = "iconUpdate.png"};
			BackgroundColor = Definitions.ALCPageBackground250;

			// Any parameter that is not a PG_LogAnIssue is cast to PG_MyList, so another type
			// throws InvalidCastException here.
			if (parameters.GetType () == typeof(PG_LogAnIssue)) {
				logAnIssuePage = (PG_LogAnIssue)parameters;
			} else {
				myListPage = (PG_MyList)parameters;
				siteId = myListPage.siteListAdd;
			}

			//START STATIC ITEM LIST
			DisplayMyListAdd (null);
		}

		public void DisplayMyListAdd(List<ALCItem> resultItemList)
		{
			Device.BeginInvokeOnMainThread(() =>
				{
					// Assigned inside the main-thread callback, so the field changes only when the
					// rebuild actually runs.
					sfdcItemList = resultItemList;

					// Recreated on every rebuild, so selections and row tags from an earlier list
					// are dropped.
					allItemsLayoutsDictionary = new Dictionary<int, Dictionary<string, object>>();
					StackLayout main_frame=new StackLayout
					{
						Padding = new Thickness(5,10,5,10),
						HorizontalOptions = LayoutOptions.Fill,
						BackgroundColor = Definitions.Color245,
						Orientation = StackOrientation.Vertical,
						Spacing=0
					};

					ALCContainer mainALCContainer = new ALCContainer (main_frame, Color.Black);

					//search bar
					var searchStacklayout = new StackLayout {
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						BackgroundColor = Definitions.Color200,
						HeightRequest = 40,
						Spacing = 0
					};
					searchStacklayout.Children.Add (new BoxView
						{
							WidthRequest = 1,
							BackgroundColor = Definitions.Color230,
							HeightRequest = 40
						});

					var searchLabel = new Label {
						TextColor = Color.FromHex ("333333"),
						Text = Definitions.Translation ("TR-00132"),
						VerticalOptions = LayoutOptions.Center	
					};

					var inputSearch = new Entry
					{
						Placeholder = Definitions.Translation("TR-00132"),
						Text = (_searchParameter == null)? "" : _searchParameter,
						WidthRequest = 150,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						VerticalOptions = LayoutOptions.Center
					};

					//search btn
					ALCButtonHack btnSearch = new ALCButtonHack {
						HorizontalOptions = LayoutOptions.EndAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = 45,
						Spacing = 0,
						Padding=new Thickness(0,0,0,0),
						BackgroundColor = Definitions.ColorBrandBlue
					};


					btnSearch.Clicked += (sender, args) => {
						GASConnect.Track_App_Event("Navigation", "Click", "Commande_Item_Search", 43);
						// The entry's text is saved before the check, so a blank search still
						// clears the stored parameter for the next rebuild.
						_searchParameter = inputSearch.Text;

						if (string.IsNullOrEmpty(_searchParameter)){
							DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00180"), Definitions.Translation("TR-00032"));
							return;
						}
						// Words are split on single spaces, and each word must appear in the name,
						// Description__c or Harmony_Item__c field. For "ab cd" the clause becomes
						// "WHERE (…'%ab%'…) AND (…'%cd%'…) ". Two spaces in a row yield an empty
						// word and '%%'.
						string searchParameterString = "WHERE ";
						foreach(string searchWord in _searchParameter.Split(' '))
						{
							// Backslashes are doubled before quotes are escaped, so the backslash
							// added in front of a quote is not doubled again.
							string safeWord = searchWord.Replace("\\", "\\\\").Replace("'", "\\'");
							searchParameterString += "(Name LIKE '%" + safeWord + "%' OR Description__c LIKE '%" + safeWord + "%' OR Harmony_Item__c LIKE '%" + safeWord + "%') AND ";
						}
						// Drops the trailing "AND " (four characters) and leaves the space after
						// the last closing parenthesis.
						searchParameterString = searchParameterString.Remove(searchParameterString.Length - 4);

						// Hidden so the search cannot be started again while the request runs; the
						// next rebuild creates a new visible button.
						btnSearch.IsVisible = false;
						// The request is capped at 150 items and receives this page, so the work
						// runs off the UI thread.
						Task.Run(() => App.Session.RetrieveItemsByClause(this, searchParameterString, 150));
						IsBusyLoading (true, false);
					};

					var searchImage = new Image {
						WidthRequest = 30,
						HeightRequest = 30,
						Aspect = Aspect.AspectFit,
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Center
					};
					searchImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.magnifying_glass_icon.png");
					//Button Interiors
					btnSearch.Children.Clear ();
					btnSearch.Children.Add (new BoxView {HeightRequest=3, HorizontalOptions=LayoutOptions.CenterAndExpand});
					btnSearch.Children.Add (searchImage);
					//Adding views to layouts
					searchStacklayout.Children.Add (new BoxView {
						WidthRequest = 10
					});
					searchStacklayout.Children.Add (searchLabel);
					searchStacklayout.Children.Add (new BoxView {
						WidthRequest = 5
					});
					searchStacklayout.Children.Add (inputSearch);
					searchStacklayout.Children.Add (new BoxView {
						WidthRequest = 5,
						HorizontalOptions = LayoutOptions.CenterAndExpand
					});
					searchStacklayout.Children.Add (new BoxView {
						WidthRequest = 1,
						BackgroundColor = Color.Black,
						HorizontalOptions =LayoutOptions.End
					});
					searchStacklayout.Children.Add (btnSearch);


					Definitions.AddHorizontalSeparatorLine (mainALCContainer.Canvas, Color.Black,1);
					mainALCContainer.Canvas.Children.Add (searchStacklayout);
					Definitions.AddHorizontalSeparatorLine (mainALCContainer.Canvas, Color.Black,1);
					Definitions.AddHorizontalSeparator (main_frame, 20);


					//Add all to favourites btn
					if (sfdcItemList != null && sfdcItemList.Count > 0)
					{
						// The add button exists only when there are items to choose from.
						var buttonStack = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest = 50
						};

						//buttons
						ALCButtonCustom addSelectedButton = new ALCButtonCustom
						{
							HorizontalOptions = LayoutOptions.End,
							VerticalOptions = LayoutOptions.Center,
							BackgroundColor = Definitions.ColorBrandBlue,
							TextColor = Color.White,
							BorderRadius = 0,
							BorderWidth = 0,
							HeightRequest = 40
						};


						// The label follows the caller: issue page first, then a site list (siteId
						// not "false"), otherwise favourites.
						if (logAnIssuePage != null) {
							addSelectedButton.Text = Definitions.Translation ("TR-00249");		
						} else if (siteId != "false") {
							addSelectedButton.Text = Definitions.Translation ("TR-00210");		
						} else {
							addSelectedButton.Text = Definitions.Translation ("TR-00179");
						}	

						addSelectedButton.Clicked += (sender, args) =>
						{
							GASConnect.Track_App_Event("Navigation", "Click", "Commande_Item_Ajoutez", 44);
							AddSelectedToFavourites();
						};

						//add views to layouts

						buttonStack.Children.Add(new BoxView
							{
								MinimumWidthRequest = 10
							});
						buttonStack.Children.Add (addSelectedButton);

						main_frame.Children.Add(buttonStack);
					}

					// A second bordered section in the same frame holds the filter header and the
					// item rows.
					ALCContainer listALCContainer = new ALCContainer (main_frame, Color.Black);

					var filterStacklayout = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.Fill,
						WidthRequest = 300,
						BackgroundColor = Definitions.Color200,
					};

					//Filter by
					var filterLabel = new Label {
						TextColor = Color.FromHex ("333333"),
						Text = Definitions.Translation ("TR-00178"),
						FontAttributes=FontAttributes.Bold,
						FontSize=14,
						HorizontalOptions=LayoutOptions.Start,
						VerticalOptions = LayoutOptions.Center	
					};

					filterStacklayout.Children.Add (new BoxView
						{
							WidthRequest = 10
						});
					filterStacklayout.Children.Add (filterLabel);

					filterStacklayout.Children.Add (new BoxView {
						WidthRequest = 10,
						HorizontalOptions = LayoutOptions.CenterAndExpand
					});

					Definitions.AddHorizontalSeparatorLine (listALCContainer.Canvas, Color.Black,1);
					listALCContainer.Canvas.Children.Add (filterStacklayout);
					Definitions.AddHorizontalSeparatorLine (listALCContainer.Canvas, Color.Black,1);


					// This branch shows the first view, before any search has returned a list.
					if (sfdcItemList == null) {
						string rr_ius_t = Definitions.Translation ("TR-00208");
						StackLayout myFavoritesLayoutStackUpper = new StackLayout {
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest = 30
						};
						var myFavoritesLayoutLabelUpper = new Label {
							TextColor = Color.FromHex ("333333"),
							Text = rr_ius_t,
							FontSize = 14,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.CenterAndExpand,
						};
						myFavoritesLayoutStackUpper.Children.Add (new BoxView {
							WidthRequest = 10
						});
						myFavoritesLayoutStackUpper.Children.Add (myFavoritesLayoutLabelUpper);

						listALCContainer.Canvas.Children.Add (myFavoritesLayoutStackUpper);
					} else {
						foreach (var recordIter1 in sfdcItemList) {
							// Rows are listed only while a search parameter is set. Locally, an
							// item is kept if any one word matches, which is looser than the
							// server clause, where every word must match.
							if (!string.IsNullOrEmpty(_searchParameter)){
								bool searchStatus = false;
								foreach (string searchString in _searchParameter.Split (' '))
								{
									// All three fields must be non-null here, or IndexOf throws.
									// Like the other two fields, HarmonyItem is compared
									// ordinally, ignoring case.
									if (recordIter1.Name.IndexOf (searchString, StringComparison.OrdinalIgnoreCase) != -1
										|| recordIter1.HarmonyItem.IndexOf (searchString, StringComparison.OrdinalIgnoreCase) != -1
										|| recordIter1.Description.IndexOf (searchString, StringComparison.OrdinalIgnoreCase) != -1)
										searchStatus = true;
								}

								if (searchStatus) {
									// Items already on the calling list are skipped only when
									// the page was opened from PG_MyList.
									if (App.Session.siteListBtnClicked) {
										// Items are matched by Name against either the site list
										// or the favourites list of the calling page, chosen by
										// the session's siteListBtnClicked flag.
										if ((myListPage != null) && (myListPage.SiteList_ItemNames != null) && (logAnIssuePage == null) && (myListPage.SiteList_ItemNames.Contains (recordIter1.Name))) {
											continue;
										}
									} else {
										if ((myListPage != null) && (myListPage.favoriteProductsList_ItemNames != null) && (logAnIssuePage == null) && (myListPage.favoriteProductsList_ItemNames.Contains (recordIter1.Name))) {
											continue;
										}
									}

									ExtendedStackLayout currentItemTempStackLayout = new ExtendedStackLayout
									{
										HorizontalOptions = LayoutOptions.FillAndExpand,
										Spacing = 0,
										BackgroundColor = Color.White
									};

									// The tag is the count before the insert, so kept rows get
									// keys 0, 1, 2… in display order and skipped items use no key.
									currentItemTempStackLayout.dictionaryTag = allItemsLayoutsDictionary.Count;
									allItemsLayoutsDictionary.Add (allItemsLayoutsDictionary.Count, new Dictionary<string, object> { { "itemRecord", recordIter1 }, { "layout", currentItemTempStackLayout } });

									TapGestureRecognizer TapGestureRecognizerRow = new TapGestureRecognizer();
									TapGestureRecognizerRow.Tapped += (s, e) => {
										// The sender is the row layout this recognizer is attached
										// to, so its tag finds the row's dictionary entry.
										ExtendedStackLayout button = s as ExtendedStackLayout;
										SelectItem (button.dictionaryTag);
									};

									currentItemTempStackLayout.GestureRecognizers.Add (TapGestureRecognizerRow);

									StackLayout currentItemTempStackLayoutRow0 = new StackLayout
									{
										Orientation = StackOrientation.Horizontal,
										HorizontalOptions = LayoutOptions.Fill
									};

									// For Name "A1", HarmonyItem "H9" and Description "Pump", this
									// shows "A1 (H9): Pump", cut off at the end if too long.
									var itemFounded = new Label {
										TextColor = Color.FromHex ("333333"),
										Text = string.Format("{0} ({1}): {2}",recordIter1.Name,recordIter1.HarmonyItem,recordIter1.Description),
										FontSize = 14,
										HorizontalOptions = LayoutOptions.FillAndExpand,
										VerticalOptions = LayoutOptions.Start,
										LineBreakMode=LineBreakMode.TailTruncation,
									};

									currentItemTempStackLayoutRow0.Children.Add (new BoxView {
										WidthRequest = 5
									});
									currentItemTempStackLayoutRow0.Children.Add (itemFounded);
									currentItemTempStackLayoutRow0.Children.Add(new BoxView
										{
											WidthRequest = 5
										});

									currentItemTempStackLayout.Children.Add (currentItemTempStackLayoutRow0);

									// A light separator goes before each row.
									Definitions.AddHorizontalSeparatorLine(listALCContainer.Canvas, Definitions.Color200);
									listALCContainer.Canvas.Children.Add (currentItemTempStackLayout);
								}
							}
						}

						// Only an empty result shows TR-00024. A non-empty result whose items are
						// all filtered out or skipped shows no rows and no message.
						if (sfdcItemList.Count == 0) {
							string rr_ius_t = Definitions.Translation ("TR-00024");
							StackLayout myFavoritesLayoutStackUpper = new StackLayout {
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								HeightRequest = 30
							};
							var myFavoritesLayoutLabelUpper = new Label {
								TextColor = Color.FromHex ("333333"),
								Text = rr_ius_t,
								FontSize = 14,
								HorizontalOptions = LayoutOptions.Start,
								VerticalOptions = LayoutOptions.CenterAndExpand,
							};
							myFavoritesLayoutStackUpper.Children.Add (new BoxView {
								WidthRequest = 10
							});
							myFavoritesLayoutStackUpper.Children.Add (myFavoritesLayoutLabelUpper);
							listALCContainer.Canvas.Children.Add (myFavoritesLayoutStackUpper);
						}
					}
					Definitions.AddHorizontalSeparatorLine (listALCContainer.Canvas, Color.Black,1);

					//Constructing main UI
					ALCTopMenu topMenu = new ALCTopMenu (this, main_frame, Title);
					// The page content is replaced on every rebuild rather than updated.
					Content = topMenu.layoutBase;

				});
		}
		/// <summary>
		/// Toggles one row. On the first tap the state is created as "false" and then flipped, so
		/// the row turns green and is marked "true"; the next tap turns it white and "false".
		/// Unknown indexes are ignored.
		/// </summary>
		void SelectItem (int dictionaryIndex)
		{
			if (!allItemsLayoutsDictionary.ContainsKey (dictionaryIndex))
				return;

			foreach (var recordIter1 in allItemsLayoutsDictionary) {
				if (recordIter1.Key == dictionaryIndex) {
					Dictionary < string, object > currlItemDictionary = recordIter1.Value;

					if ((currlItemDictionary.ContainsKey ("itemRecord")) && (currlItemDictionary.ContainsKey ("layout"))) {
						bool currItemSelectedState = false;

						if (!currlItemDictionary.ContainsKey ("selectedState")) {					
							currlItemDictionary.Add ("selectedState", "false");
						} else {
							// Anything other than "false", including a non-string value, counts as
							// selected.
							currItemSelectedState = currlItemDictionary ["selectedState"] as string == "false" ? false : true;
						}

						ExtendedStackLayout currLayout = (currlItemDictionary ["layout"] as ExtendedStackLayout);

						if (currItemSelectedState) {
							currLayout.BackgroundColor = Color.White;
							currlItemDictionary ["selectedState"] = "false";
						} else {
							// The selected tint; AddSelectedToFavourites reads only the "true"
							// state, not the color.
							currLayout.BackgroundColor = Color.FromRgba (187, 219, 184, 255);
							currlItemDictionary ["selectedState"] = "true";
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the rows whose state is "true". Rows never tapped have no state key and are
		/// left out.
		/// </summary>
		void AddSelectedToFavourites()
		{
			List<string> favAddItemIdsList = new List<string>();
			List<ALCItem> favAddItemRecordList = new List<ALCItem>();
			foreach (var recordIter1 in allItemsLayoutsDictionary)
			{
				Dictionary<string, object> currlItemDictionary = recordIter1.Value;

				if ((currlItemDictionary.ContainsKey("itemRecord")) && (currlItemDictionary.ContainsKey("layout")) && (currlItemDictionary.ContainsKey("selectedState")) && (currlItemDictionary["selectedState"] as string == "true"))
				{
					ALCItem currentRecord = currlItemDictionary["itemRecord"] as ALCItem;
					// Ids are gathered on every path, because the empty check below relies on them
					// even when full records are what get used.
					favAddItemIdsList.Add(currentRecord.id);

					if (logAnIssuePage != null)
						favAddItemRecordList.Add(currentRecord);
				}
			}

			// With nothing selected, the user gets an alert and nothing is sent.
			if (favAddItemIdsList.Count == 0)
			{
				DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00091"), Definitions.Translation("TR-00032"));
				return;
			}

			// For the issue page the selected records are passed straight back and the page
			// closes; no session call is made.
			if (logAnIssuePage != null) {
				logAnIssuePage.RenderNewItems (favAddItemRecordList);
				RootPage.getInstance().NavigateBack();
				return;
			}

			// Adds the ids for the site in siteId; the outcome is handled by favoriteHandle.
			App.Session.HandleFavoriteItem(true, favAddItemIdsList, this, null, siteId);
		}

		/// <summary>
		/// On success the calling list is refreshed before this page is popped; myListPage is set
		/// here because only the PG_MyList path sends the add request. On failure the page stays
		/// open and shows an error alert.
		/// </summary>
		public void favoriteHandle(bool success, string createdFavRecordId=null)
		{
			if (success)
			{
				myListPage.RefreshFavouritesList();
				RootPage.getInstance().NavigateBack();
				return;
			}

			DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
		}
	}
}
