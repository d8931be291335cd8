/*
 * Builds the side-menu page and the types behind it. MenuPage turns each MenuListData entry into a
 * tappable row and records each row's layout and label in two parallel lists. On a tap it looks
 * the entry up by the row's position and hands it to RootPage navigation, and HighlighMenuItem
 * later recolours the rows by that same position. Below the scrolling rows sits a black footer
 * with the user's name and a preferences link that depends on the user type. MenuItem is the entry
 * record, and MenuListView shows the same entries as a plain list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class MenuPage : ContentPage
	{
		/// <summary>
		/// Row layouts in display order; index i matches entry i of the list built in the
		/// constructor and label i of menuItemLabelsList.
		/// </summary>
		public List<StackLayout> menuItemLayoutsList
		{
			get;
			set;
		}

		/// <summary>
		/// Row labels, kept parallel to menuItemLayoutsList so text can be recoloured by the same
		/// index.
		/// </summary>
		public List<Label> menuItemLabelsList
		{
			get;
			set;
		}

		/// <summary>
		/// Highlights the row at index with a light grey background and dark text, and resets every
		/// other row to transparent with white text. The default -1, 0 and any out-of-range value
		/// select no row, so every row is reset and the home row is never highlighted. For example,
		/// index 2 highlights the third row. If the layout list is null, it returns without
		/// changes.
		/// </summary>
		public void HighlighMenuItem(int index=-1){
			
			if(menuItemLayoutsList == null)
			{
				return;
			}
			var i = 0;
			foreach (var menuLayoutItem in menuItemLayoutsList)
			{
				if(i == index && index != 0)
				{				
					menuLayoutItem.BackgroundColor = Color.FromHex("D1D1D1");
					menuItemLabelsList[i].TextColor = Color.FromHex("333333");
				}
				else
				{
					menuLayoutItem.BackgroundColor = Color.Transparent;
					menuItemLabelsList[i].TextColor = Color.FromHex("ffffff");
				}
				i++;
			}
		}

		public MenuPage( string selectMenu = "" )
		{
			Icon = (FileImageSource)"iconSettings.png";
			Title = Definitions.Translation( "TR-00161", "default" );

			BackgroundColor = Color.FromHex("222222");

			var hStackMenuContainer = new StackLayout()
			{
				Spacing = 0
			};
			hStackMenuContainer.Padding = new Thickness (0, 30, 0, 1);
			hStackMenuContainer.VerticalOptions = LayoutOptions.FillAndExpand;

			// The user type is read once and used both to build the entries and to choose the
			// footer contents.
			ALCUserType userType = App.Session.GetUserType();

			List<MenuItem> data = new MenuListData( userType );

			int menuItemCounter = 0;

			// Both lists are null on a new instance, so these checks create them before the loop
			// fills them.
			if(menuItemLayoutsList == null)
			{
				menuItemLayoutsList = new List<StackLayout> ();
			}

			if(menuItemLabelsList == null)
			{
				menuItemLabelsList = new List<Label> ();
			}

			foreach (var item in data)
			{ 
				var menuItemLayout = new StackLayout
				{
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.Fill,
					Orientation = StackOrientation.Horizontal,
					HeightRequest = 50
				};
				menuItemLayoutsList.Add (menuItemLayout);

				var recognizerMenuItem = new TapGestureRecognizer
				{
				};

				// The row position is stored as its StyleId string so the tap handler can recover
				// which entry was tapped; the fourth row gets "3" and opens data[3].
				menuItemLayout.StyleId = (menuItemCounter).ToString();
				menuItemCounter++;

				recognizerMenuItem.Tapped += (s, e) => 
				{
					// The sender is the row layout the recognizer is attached to. Its StyleId is
					// parsed back to an int to index data, the same list the rows were built from.
					var index = System.Convert.ToInt32( (s as StackLayout).StyleId );
					var selectedMenuItem = data[index];

					// The tapped entry's title is stored on PG_Confirmation before navigating.
					PG_Confirmation.displayOrederInfo = selectedMenuItem.Title;

					// The entry's parameters and inventoryESR flag go with it, and the row
					// position is passed as menuItemIndex.
					RootPage.getInstance().NavigateTo(selectedMenuItem, selectedMenuItem.Parameters != null ? selectedMenuItem.Parameters:null, autoStopCamera: false, menuItemIndex: index, inventoryESR: selectedMenuItem.inventoryESR ? selectedMenuItem.inventoryESR : false, showNavigationBack: true);
				};
				menuItemLayout.GestureRecognizers.Add(recognizerMenuItem);
					
				// Each row is a 10-unit brand-colour bar, then a 25-unit spacer, then the bold
				// title label.
				menuItemLayout.Children.Add (new BoxView{WidthRequest = 10, BackgroundColor = Definitions.ColorBrandBlue});
				menuItemLayout.Children.Add (new BoxView{WidthRequest = 25});

				var menuItemLabel = new Label
				{
					TextColor = Color.FromHex("ffffff"),
					Text = item.Title,
					FontAttributes = FontAttributes.Bold,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center
				};

				// The label is added in the same iteration as its layout, which keeps both lists
				// the same length and order.
				menuItemLabelsList.Add (menuItemLabel);

				menuItemLayout.Children.Add (menuItemLabel);
				hStackMenuContainer.Children.Add (menuItemLayout);

				// A 1-unit grey separator follows every row, including the last one.
				Definitions.AddHorizontalSeparatorLine (hStackMenuContainer, Color.Gray, 1);
			}

			var vStackMenuContainer = new StackLayout ()
			{
				Spacing = 0
			};
			vStackMenuContainer.VerticalOptions = LayoutOptions.FillAndExpand;
			// Only the rows scroll; the footer added after this stays outside the scroll view.
			var menuScrollView = new ScrollView 
			{ 
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = ScrollOrientation.Vertical,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Content = hStackMenuContainer
			};
			vStackMenuContainer.Children.Add (menuScrollView);

			var footerStackLayout = new StackLayout(){
													VerticalOptions = LayoutOptions.FillAndExpand,
													HorizontalOptions = LayoutOptions.Fill,
													Padding = new Thickness(20, 0, 20, 0),
													Spacing = 15,
													BackgroundColor = Color.FromHex("000000")};

			vStackMenuContainer.Children.Add(footerStackLayout);

			var footerMyPreferencesStackLayout = new StackLayout()
			{
													VerticalOptions = LayoutOptions.StartAndExpand,
													HorizontalOptions = LayoutOptions.Fill,
													Orientation = StackOrientation.Horizontal,
													HeightRequest = 50
			};

			var footerMyPreferencesStackLayoutGestureRecognizer = new TapGestureRecognizer
			{
			};

			// Opens preferences with menuItemIndex -1, a value that matches no row position.
			footerMyPreferencesStackLayoutGestureRecognizer.Tapped += (s, e) => 
			{
				MenuItem myPreferencesItem = new MenuItem()
				{
					Title = Definitions.Translation("TR-00072"),
					IconSource = "iconMyPreferences.png",
					TargetType = typeof(PG_MyPreferences)
				};
				RootPage.getInstance().NavigateTo(myPreferencesItem, null, autoStopCamera:false, menuItemIndex: -1, showNavigationBack: true);
			};
			// The preferences tap handler and the user icon are attached only for a signed-in,
			// non-guest user. Otherwise this footer row holds only the label, which is emptied
			// further down for guests.
			if(App.Session.UserIsLoggedIn () && (userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn))
			{
				footerMyPreferencesStackLayout.GestureRecognizers.Add(footerMyPreferencesStackLayoutGestureRecognizer);
			}

			var footerMyPreferencesImage = new Image()
			{
				Aspect = Aspect.AspectFit ,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Fill
			};
			footerMyPreferencesImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.menuUserIcon.png");

			if(App.Session.UserIsLoggedIn () && (userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn))
			{
				footerMyPreferencesStackLayout.Children.Add(footerMyPreferencesImage);
			}

			// The label is a translated prefix and a line break. It then gets the full name when
			// the user dictionary has one, or a translated fallback when the dictionary is null. A
			// dictionary that lacks the name key leaves only the prefix.
			var labelText = Definitions.Translation("TR-00162") + " " + "\n ";

			var currentUserDictionary = App.Session.RetrieveCurrentUserDictionary();

			if(currentUserDictionary != null)
			{
				if(currentUserDictionary.ContainsKey("UserInfo_userFullName"))
				{
					labelText += currentUserDictionary["UserInfo_userFullName"];
				}

			}
			else
			{
				labelText += Definitions.Translation("TR-00163");
			}


			// Guests and signed-out users get an empty label, overriding whatever was built above.
			if(userType == ALCUserType.Guest_User || userType == ALCUserType.NotLoggedIn)
			{
				labelText = "";
			}

			var footerMyPreferencesLabel = new Label
			{
				TextColor = Color.FromHex("ffffff"),
				Text = labelText,
				FontAttributes = FontAttributes.Bold,
				FontSize = 14,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};

			footerMyPreferencesStackLayout.Children.Add(footerMyPreferencesLabel);

			footerStackLayout.Children.Add(footerMyPreferencesStackLayout);

			// A guest whose session counts as logged in gets a separate preferences row with its
			// own icon and label, because the row above has no tap handler for guests.
			if(App.Session.UserIsLoggedIn () && userType == ALCUserType.Guest_User)
			{
				var footerPreferencesStackLayout = new StackLayout()
					{
						VerticalOptions = LayoutOptions.StartAndExpand,
						HorizontalOptions = LayoutOptions.Fill,
						Orientation = StackOrientation.Horizontal,
						HeightRequest = 50
					};

				var footerPreferencesStackLayoutGestureRecognizer = new TapGestureRecognizer
				{
				};

				footerPreferencesStackLayoutGestureRecognizer.Tapped += (s, e) => 
				{

					MenuItem myPreferencesItem = new MenuItem()
					{
						Title = Definitions.Translation("TR-00072"),
						IconSource = "iconMyPreferences.png",
						TargetType = typeof(PG_MyPreferences)
					};
					RootPage.getInstance().NavigateTo(myPreferencesItem, null, autoStopCamera:false, menuItemIndex: -1, showNavigationBack:true);
				};

				footerPreferencesStackLayout.GestureRecognizers.Add(footerPreferencesStackLayoutGestureRecognizer);

				var footerPreferencesImage = new Image()
				{
					Aspect = Aspect.AspectFit ,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Fill
				};
				footerPreferencesImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.menuPreferencesIcon.png");

				footerPreferencesStackLayout.Children.Add(footerPreferencesImage);

				var footerPreferencesLabel = new Label
				{
					TextColor = Color.FromHex("ffffff"),
					Text = Definitions.Translation("TR-00072"),
					FontAttributes = FontAttributes.Bold,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center
				};

				footerPreferencesStackLayout.Children.Add(footerPreferencesLabel);

				footerStackLayout.Children.Add(footerPreferencesStackLayout);
			}

			Content = vStackMenuContainer;
		}
	}

	/// <summary>
	/// Menu entry record: Title is shown on the row, and TargetType and Parameters are handed to
	/// RootPage navigation when the row is tapped.
	/// </summary>
	public class MenuItem
	{
		public string Title { get; set; }
		public string IconSource { get; set; }
		public Type TargetType { get; set; }
		public Dictionary<string,object> Parameters { get; set; }
		/// <summary>
		/// Read by MenuPage's tap handler; MenuListData never sets it, so every entry built there
		/// leaves it false.
		/// </summary>
		public bool inventoryESR { get; set; }
		public string AutomationId { get; set; }
	}

	public class MenuListView : ListView
	{
		public MenuListView()
		{
			// Builds the same entries as MenuPage does, for the session's user type.
			var ITEMS = new MenuListData( App.Session.GetUserType() );

			ItemsSource = ITEMS;

			VerticalOptions = LayoutOptions.FillAndExpand;
			BackgroundColor = Color.Transparent;
			// Preselects the home entry, which MenuListData always adds first, so index 0 exists.
			SelectedItem = ITEMS[0];

			ItemTemplate = new DataTemplate( () =>
				{
					var imageCell = new ImageCell ();
					imageCell.SetBinding<MenuItem>(Xamarin.Forms.ImageCell.TextProperty, vm => vm.Title);

					// Every cell shows the same embedded user icon; the entry's IconSource is not
					// bound.
					imageCell.ImageSource = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.menuUserIcon.png");

					return imageCell;
				});
		}
	}
}
