using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using System.Globalization;
using Rg.Plugins.Popup.Extensions;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// The page's public members are the surface that other pages and session calls use. PG_Update
	/// receives the page as "updatePage", PG_Move receives it as a constructor argument, and
	/// AddCommentModal receives it together with the chosen status.
	/// </summary>
	public class PG_BarcodeDetail : ALCBasePage
	{
		/// <summary>
		/// Holds the status strings that this page compares with record.Status and passes to
		/// CreateBarcodeHistory. Each property returns a fixed literal, and assigning to it has no
		/// effect. The values must match the literals "Full", "In use" and "Empty" that
		/// DisplayBarcodeDetail checks when it first paints the status buttons.
		/// </summary>
		public struct BarcodeStatus
		{
			public static string Full
			{
				get { return "Full"; }
				set { }
			}
			public static string InUse
			{
				get { return "In use"; }
				set { }
			}
			public static string Empty
			{
				get { return "Empty"; }
				set { }
			}
			/// <summary>
			/// Unknown is the value a status tap sends when the tapped status is already the
			/// current one. SetStatus then paints all buttons in their plain images.
			/// </summary>
			public static string Unknown
			{
				get { return "Unknown"; }
				set { }
			}
		}
		/// <summary>
		/// Copied from record.SiteObject only when that is not null, so it keeps its previous value
		/// otherwise. The move picker adds its id as Site__c to the new barcode history record.
		/// </summary>
		public ALCSite _siteRecord;

		/// <summary>
		/// Read from the session once before the UI block and again inside it. It decides which
		/// rows, switches and footer buttons exist and which flag goes to CreateBarcodeHistory.
		/// </summary>
		ALCUserType userType;
        /// <summary>
        /// One instance serves the whole page. It is pushed as a popup before each background
        /// status or expiry call, and DisplayBHResult and DisplayAdvancedNotificationResult pop it
        /// through its own Navigation.
        /// </summary>
        TransparentSpinner _transparentSpinner = new TransparentSpinner(false);
        /// <summary>
        /// The single record the page shows, taken as element 0 of the scanned list. Status,
        /// location, pressure, favorite id and last update date are changed on it in place by the
        /// handlers and callbacks.
        /// </summary>
        public ALCBarcode record;
		/// <summary>
		/// Loaded on the UI thread for the record's site id, or with null when there is no site. It
		/// fills the move picker and maps department names back to ids in the picker handler and in
		/// UpdateRecordInfo.
		/// </summary>
		public List<ALCDepartment> departmentList;

		/// <summary>
		/// True when record.ItemFavoriteId is non-empty. A favorite tap sends the negated value,
		/// and favoriteHandle flips this field and swaps the star image.
		/// </summary>
		bool isFavorite;
		/// <summary>
		/// Value of the "source" parameter. Only "inventory" changes behaviour, by fetching the
		/// barcode again instead of rendering the passed records.
		/// </summary>
		string pageReference;
		Image favIcon;
		/// <summary>
		/// Snapshot of Content taken just before IsBusyLoading replaces the screen for reorder and
		/// flag actions. UpdateRecordInfo, RecordsUpdated and ReOrder put it back.
		/// </summary>
		View previousContent;
		/// <summary>
		/// Last choice made in the flag action sheet. RecordsUpdated reads it to decide whether a
		/// finished record creation means "damaged" handling, a reorder, or an error alert.
		/// </summary>
		CylinderFlagAction action;
		/// <summary>
		/// Set only in the Android PDF branches before the busy indicator is shown.
		/// showPreviousContent puts it back, and does nothing while it is null.
		/// </summary>
		View currentView;

		/// <summary>
		/// Exposed so that SetStatus and the tap handlers can swap their images. Each is created
		/// anew every time DisplayBarcodeDetail builds the view.
		/// </summary>
		public Image fullBtn;
		public Image inUseBtn;
		public Image emptyBtn;

        /// <summary>
        /// Comment is reset to "" before a status history record is sent without a comment.
        /// oldBarcodeStatus is not assigned in this page.
        /// </summary>
        public string Comment, oldBarcodeStatus;

        /// <summary>
        /// Keeps the unwrapped content stack after ALCTopMenu wraps it into Content.
        /// </summary>
        public StackLayout oldLayout;

        /// <summary>
        /// Alternates on each guest expiry toggle that is refused, so the warning alert shows once
        /// even though resetting the switch raises Toggled a second time. The trace is at
        /// ProcessExpiryNotice.
        /// </summary>
        bool expirySwitchToggled = true;
        /// <summary>
        /// Chooses between the default status images and the "_fr" variants. It is true only when
        /// the "default" language is "En".
        /// </summary>
        bool isEnglish = false;
        /// <summary>
        /// Starts as null, becomes "NA" when the access rows are built, and is then updated from
        /// the department list. It is sent as Department__c in every barcode history record this
        /// page creates, so it can still be "NA" or null at that point.
        /// </summary>
        string selectedDepartmentId = null;

        /// <summary>
        /// Created only when an expiry switch row is built, for a guest or for a user with access.
        /// ProcessExpiryNotice and DisplayAdvancedNotificationResult read and set it.
        /// </summary>
        Switch receiveExpiryNotice;
        Label lblBarcodeLastUpdatedLable;

        /// <summary>
        /// These rows and labels stay null unless the access branch of DisplayBarcodeDetail builds
        /// them. UpdateRecordInfo checks each one for null before using it, so it works for both
        /// layouts.
        /// </summary>
        StackLayout layoutItemDetails_Row8 = null;
        StackLayout layoutItemDetails_Row9 = null;
        StackLayout layoutItemDetails_Row10 = null;
        StackLayout layoutItemDetails_Row12 = null;
        Label lblBarcodePressureLable = null;

		/// <summary>
		/// Never added to a layout. It holds the bare location text so it can be compared with
		/// department names, while lblBarcodeLocationLable shows the captioned text.
		/// </summary>
		public Label lblBarcodeLocation = null;
        Label lblBarcodeLocationLable  = null;
		/// <summary>
		/// Set just before DisplayAdvancedNotificationResult reverts the switch after a failure.
		/// The next ProcessExpiryNotice call then clears it instead of sending another request.
		/// </summary>
		bool displayingExpiryResult = false;

		/// <summary>
		/// The parameters must be a Dictionary&lt;string, object&gt; holding "source" and
		/// "scannedCodes". Without them the constructor returns before any content is set. The
		/// language flag is set first, so it holds even for an empty page.
		/// </summary>
		public PG_BarcodeDetail(object parameters = null)
		{
			//Check the language in use
			if (Definitions.GetLanguageToUse ("default").ToString () == "En") 
			{
				isEnglish = true;
			}

			//Parameters are : scanned barcodes, source(from barcode scanning or from inventory page), 
			if (parameters == null)
				return;

			Icon = "iconScan.png";
			BackgroundColor = Definitions.ALCPageBackground250;

			// A direct cast, so any other non-null parameter type throws InvalidCastException
			// here.
			var param                           = (Dictionary<string, object>)parameters;
			// Both keys are required. If either is missing, the page keeps its icon and background
			// but gets no content.
			if (!param.ContainsKey("source") || !param.ContainsKey("scannedCodes"))
				return;
			pageReference                       = param["source"] as string;
			var barcodeRecords                  = param["scannedCodes"] as List<ALCBarcode>;

			// For the inventory source only the first scanned code's Barcode string is used, and
			// the lookup runs on a worker thread with this page as an argument. The records passed
			// in are not drawn.
			if (pageReference == "inventory") 
			{
				//Track Tablet view on PG_Inventory
				App.Session.AddTrackingDetail (0, 0, 1, 0, 0, 0);

				Task.Run (() => 
					{
						App.Session.RetrieveBarcode (barcodeRecords [0].Barcode, this);
					});
			}
			else 
			{
				// Any other source renders the passed records directly on the calling thread, and
				// the view itself is built on the UI thread.
				DisplayBarcodeDetail (barcodeRecords);
			}			
		}

		/// <summary>
		/// Works in two phases. Session queries for the expiry switch state run on the calling
		/// thread, then every view is built inside BeginInvokeOnMainThread, so the method can be
		/// called from a worker thread. Only the first record in the list is shown.
		/// </summary>
		public void DisplayBarcodeDetail(List<ALCBarcode> barcodeRecords)
		{
            // Decides the starting state of whichever expiry switch gets built later. Both the
            // guest switch and the user switch read it.
            bool expiryNoticeChecked = false;

			// An empty list shows only the translated TR-00003 message under the top menu and
			// returns, leaving record unset.
			if (barcodeRecords.Count == 0)
			{
				var mainStack = new StackLayout();
				mainStack.HorizontalOptions = LayoutOptions.Center;
				mainStack.Padding = new Thickness(0, 10, 0, 0);
				mainStack.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00003"), FontAttributes = FontAttributes.Bold });
				var alcMenu = new ALCTopMenu(this, mainStack, Title ?? "");
				Content = alcMenu.layoutBase;
				return;
			}
			else
			{
				// Any records after the first are ignored.
				record = barcodeRecords[0];
                var barcodeRecordHistories = new List<ALCBarcodeHistory>();

				userType = App.Session.GetUserType();

                //Display/Hide receive expiry notice for end user
                if (App.Session.CurrentUser.otherFieldsDictionary.ContainsKey("ContactId"))
                {
                    // For a user linked to a non-empty ContactId whose record has both a site and
                    // an expiry date, the switch starts on in either of two cases: the user
                    // dictionary holds exactly "true" for the advanced expiry preference, or at
                    // least one barcode history entry for advanced expiry exists.
                    if (App.Session.CurrentUser.otherFieldsDictionary["ContactId"] != "")
                    {
                        if (record.SiteObject != null)
                        {
                            if (record.ExpiryDate != null)
                            {
                                barcodeRecordHistories = App.Session.SFGetBarcodeHistoryforAdvancedExpiry(record);
                                Dictionary<string, string> userInfoDict = App.Session.RetrieveCurrentUserDictionary();

                                if(userInfoDict.ContainsKey("OFD_Receives_advanced_expiry_notice__c"))
                                {
                                    // Only the lowercase "true" counts here. The lock check in the
                                    // access branch also accepts "True" and "TRUE".
                                    if(userInfoDict["OFD_Receives_advanced_expiry_notice__c"] == "true")
                                    {
                                        expiryNoticeChecked = true;
                                    }
                                }

                                //Check if adv noty is true in BH
                                if(barcodeRecordHistories.Count > 0)
                                {
                                    expiryNoticeChecked = true;
                                }
                            }
                        }
                    }
                }

                // A guest has no user preference to read, so only existing advanced-expiry history
                // for a record with an expiry date turns the switch on.
                if (userType == ALCUserType.Guest_User)
                {
                    //Let ExpiryNoticeChecked to true if there is historic of barcode for advance expiry or for alcmobile access request
                    if (record.ExpiryDate != null)
                    {
                        if(App.Session.SFGetBarcodeHistoryforAdvancedExpiry(record).Count > 0)
                        {
                            expiryNoticeChecked = true;
                        }
                    }
                }
            }

            // From here on, all work touches views, so it is queued on the UI thread. The method
            // returns before the view exists.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The title falls back to the item number when the barcode is empty or equals the
                // placeholder "[COD_NoBarcode]". The same placeholder test later decides whether
                // the status row and the move bar appear.
                Title = String.IsNullOrEmpty(record.Barcode) || record.Barcode == "[COD_NoBarcode]" ? record.ItemNumber : record.Barcode;

                departmentList = App.Session.RetrieveDepartmentList(record.SiteObject != null ? record.SiteObject.id : null);
                
                // Runs when ServitraxSyncTimeout is set on the record. The alert is not awaited.
                // When the last update date parses, the message gains the translated TR-00233 text
                // and the local time; if the date does not parse, the catch leaves the base
                // message as it is.
                if (record.ServitraxSyncTimeout)
                {
                    var message = Definitions.Translation("TR-00232");

                    //modification formatting des dates recuperées dans archive
                    if (record.LastUpdatedDate != null && record.LastUpdatedDate != "")
                    {
                        try {
                            //modification formatting des dates récuperée dans archive
                            DateTime parsedIsoDateLastUpdated = DateTime.ParseExact(record.LastUpdatedDate, "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
                            DateTime localDateLastUpdated = System.TimeZoneInfo.ConvertTime(parsedIsoDateLastUpdated.ToUniversalTime(), System.TimeZoneInfo.Local);

                            message = message + ". " + Definitions.Translation("TR-00233") + " " + localDateLastUpdated.ToString("dd MMM yyyy HH:mm");
                        }
                        catch (Exception e) { }
                    }

                    DisplayAlert("", message, "OK");
                }

                // Stays "" when the date is missing or does not match "yyyy-MM-ddTHH:mm:ss.fffZ".
                // An empty value later hides rows 10 and 12 and shows "-" in the date label.
                string lastDate = "";
                if (!string.IsNullOrEmpty(record.LastUpdatedDate))
                {
                    try {
                        //modification formatting des dates récuperées dans archive
                        DateTime parsedIsoDateLastUpdated = DateTime.ParseExact(record.LastUpdatedDate, "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
                        DateTime localDateLastUpdated = System.TimeZoneInfo.ConvertTime(parsedIsoDateLastUpdated.ToUniversalTime(), System.TimeZoneInfo.Local);
                        lastDate = localDateLastUpdated.ToString("dd MMM yyyy HH:mm");
                    }
                    catch (Exception e) { }
                }

                // Delivery and expiry dates are expected as "yyyy-MM-dd" and shown as "dd MMM
                // yyyy". A value that fails to parse leaves "", so the delivery row shows "-" and
                // the expiry row is left out.
                string deliveredDate = "";
                if (!string.IsNullOrEmpty(record.DeliveredDate))
                {
                    try {
                        //modification formatting des dates récuperés dans archive
                        DateTime parsedIsoDateDelivered = DateTime.ParseExact(record.DeliveredDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        deliveredDate = parsedIsoDateDelivered.ToString("dd MMM yyyy");
                    }
                    catch (Exception e) { }
                }

                string expiryDate = "";
                if (!string.IsNullOrEmpty(record.ExpiryDate))
                {
                    try {
                        //modification formatting des dates récuperés dans archive
                        DateTime parsedIsoDateExpiry = DateTime.ParseExact(record.ExpiryDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        expiryDate = parsedIsoDateExpiry.ToString("dd MMM yyyy");
                    }
                    catch (Exception e) { }
                }

                // Read again inside the UI block, so the layout uses the type at the moment the
                // view is built.
                userType = App.Session.GetUserType();

                //case of 1 barcode
                bool userHasAccess = false;

                // _siteRecord is only ever set from here, so a record without a site leaves any
                // earlier value in place.
                if (record.SiteObject != null)
                {
                    _siteRecord = record.SiteObject;
                }
       
                // Access to the detailed rows and the footer needs a logged-in End_User or
                // ALC_ESR_User and a record with a site. A guest is forced back to no access
                // below, whatever the earlier checks gave.
                if (App.Session.UserIsLoggedIn())
                {
                    if (userType == ALCUserType.End_User || userType == ALCUserType.ALC_ESR_User)
                    {
                        if (userType != ALCUserType.DepotClerk_User)
                        {
                            if (record.SiteObject != null)
                            {
                                userHasAccess = true;
                            }
                        }
                    }
                }

                if (userType == ALCUserType.Guest_User)
                {
                    userHasAccess = false;
                }

                // Layout tree: content holds topBoxStackView2, which clips its child
                // topBoxStackView, and that child holds the item header, document bar, status row,
                // detail rows and pickers. The separators and the footer bar are appended to
                // content itself.
                var content = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var topBoxStackView = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var topBoxStackView2 = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    IsClippedToBounds = true
                };

                topBoxStackView2.Children.Add(topBoxStackView);
                content.Children.Add(topBoxStackView2);

                var blueContentStackView = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0)
                };

                topBoxStackView.Children.Add(blueContentStackView);

                #region item info
                // Without an item number the header is one bold translated label with extra
                // padding. No favorite icon is created in this case.
                if (record.ItemNumber == null)
                {
                    var layoutItemDetails_Row2 = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00200"), FontAttributes = FontAttributes.Bold, FontSize = 16, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };

                    blueContentStackView.Padding = new Thickness(10, 20, 10, 20);
                    blueContentStackView.Children.Add(layoutItemDetails_Row2);

                }
                else
                {
                    //line 1 : store code + barcodeNumber + ...
                    var layoutItemDetails_Row1 = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Center, Padding = 0 };
                    // Row 1 always carries the item number. The short description and the long
                    // description rows are only added when their text is non-empty.
                    var codeItemCell = new Label { TextColor = Color.FromHex("333333"), Text = record.ItemNumber, FontAttributes = FontAttributes.Bold, FontSize = 16, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
                    var layoutItemDetails_Row2 = new Label { TextColor = Color.FromHex("333333"), Text = record.ItemShortDescription, FontSize = 16, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
                    var layoutItemDetails_Row3 = new Label { TextColor = Color.FromHex("333333"), Text = record.ItemDescription, FontSize = 14, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, LineBreakMode = LineBreakMode.WordWrap };
                    var itemInfoCell = new StackLayout() { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.StartAndExpand, Padding = new Thickness(5, 0) };

                    //line 2 : short description
                    //line 3 : description
                    itemInfoCell.Children.Add(layoutItemDetails_Row1);

                    if (!string.IsNullOrEmpty(record.ItemShortDescription))
                    {
                        itemInfoCell.Children.Add(layoutItemDetails_Row2);
                    }

                    if (!string.IsNullOrEmpty(record.ItemDescription))
                    {
                        itemInfoCell.Children.Add(layoutItemDetails_Row3);
                    }

                    // The star image is chosen from the resource name by appending "On" or "Off"
                    // to favStar.
                    isFavorite = !String.IsNullOrEmpty(record.ItemFavoriteId);
                    favIcon = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
                    favIcon.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStar" + (isFavorite ? "On" : "Off") + ".png");
                    var favoriteTapped = new TapGestureRecognizer();
                    // The tap sends the opposite of the current favorite state, the item id and
                    // the existing favorite id to the session. The icon is not changed here;
                    // favoriteHandle swaps it.
                    favoriteTapped.Tapped += (s, e) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Favori", 93);
                        App.Session.HandleFavoriteItem(!isFavorite, new List<string> { record.ItemId }, this, record.ItemFavoriteId);
                    };
                    favIcon.GestureRecognizers.Add(favoriteTapped);

                    blueContentStackView.Children.Add(new BoxView { WidthRequest = 5 });

                    // The cylinder icon needs both a picture and a colour. It gets a fixed 50 by
                    // 90 size request and sits at the left, before the item text.
                    if ((!string.IsNullOrEmpty(record.ItemCylinderPicture)) && (!string.IsNullOrEmpty(record.ItemCylinderColor)))
                    {
                        var cylinderIcon = Definitions.GetCylinderIcon(record.ItemCylinderPicture, record.ItemCylinderColor, false);
                        cylinderIcon.HorizontalOptions = LayoutOptions.Start;
                        cylinderIcon.VerticalOptions = LayoutOptions.End;
                        cylinderIcon.WidthRequest = 50;
                        cylinderIcon.HeightRequest = 90;

                        blueContentStackView.Children.Add(cylinderIcon);
                    }

                    // Only logged-in End_User, DepotClerk_User and ALC_ESR_User see the star.
                    // Other types never get it added to row 1.
                    if (App.Session.UserIsLoggedIn())
                    {
                        if (userType == ALCUserType.End_User || userType == ALCUserType.DepotClerk_User || userType == ALCUserType.ALC_ESR_User)
                        {
                            layoutItemDetails_Row1.Children.Add(favIcon);
                        }
                    }
                    layoutItemDetails_Row1.Children.Add(codeItemCell);

                    // An empty right-aligned slot on row 1, attached for every user type except
                    // guests.
                    var layoutItemDetails_Row1a = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Start
                    };

                    if(userType != ALCUserType.Guest_User)
                    {
                        layoutItemDetails_Row1.Children.Add(layoutItemDetails_Row1a);
                    }

                    blueContentStackView.Children.Add(new BoxView { WidthRequest = 5, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    blueContentStackView.Children.Add(itemInfoCell);

                    blueContentStackView.Children.Add(new BoxView { WidthRequest = 5 });

                }


                #endregion

                // A black bar 50 high that holds whichever of the MSDS, TS and certificate buttons
                // apply. Each button fills and expands, so they share the width equally.
                var barcodeContentStackView = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 50,
                    BackgroundColor = Color.Black,
                    Padding = new Thickness(0),
                    Spacing = 0
                };

                topBoxStackView.Children.Add(barcodeContentStackView);

                #region state & barcode
                // Exact string matches against record.Status. Any other value, including null or
                // "Unknown", leaves all three flags false.
                bool Full = false;
                bool InUse = false;
                bool Empty = false;

                if (record.Status == "Full")
                {
                    Full = true;
                }

                if (record.Status == "In use")
                {
                    InUse = true;
                }

                if (record.Status == "Empty")
                {
                    Empty = true;
                }

                // The status row is shown to users with access, or to anyone when the record has a
                // real barcode. It is built either way, so the button fields are always assigned.
                var statusView = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Padding = (Thickness)0,
                    Spacing = 0
                };

                if ((userHasAccess) || (!String.IsNullOrEmpty(record.Barcode) && record.Barcode != "[COD_NoBarcode]"))
                {
                    topBoxStackView.Children.Add(statusView);
                }

                // Full image: Active when the status is Full, Half when it is In use, and plain
                // otherwise. For example, an In use record gets Full_Half, or Full_Half_fr when
                // the language is not English.
                fullBtn = new Image() { VerticalOptions = LayoutOptions.Center };
                fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full" + (!isEnglish ? "_fr" : "") + ".png");
                fullBtn.HeightRequest = 40;
                statusView.Children.Add(fullBtn);

                if (Full)
                {
                    fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Active" + (!isEnglish ? "_fr" : "") + ".png");
                }

                if (InUse)
                {
                    fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Half" + (!isEnglish ? "_fr" : "") + ".png");
                }

                inUseBtn = new Image() { VerticalOptions = LayoutOptions.Center };
                inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse" + (!isEnglish ? "_fr" : "") + ".png");
                inUseBtn.HeightRequest = 40;
                statusView.Children.Add(inUseBtn);

                // With a site, the In use image is Active for In use and Half for Empty. Without a
                // site, the NoSite variants are used and Empty has no half form.
                if (record.SiteObject != null)
                {
                    if (InUse)
                    {
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Active" + (!isEnglish ? "_fr" : "") + ".png");
                    }

                    if (Empty)
                    {
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Half" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                }
                else
                {
                    if (InUse)
                    {
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Active_NoSite" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else
                    {
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_NoSite" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                }

                // The Empty image is always set, but the button is added to the row only when
                // SiteForBH is not null. SetStatus relies on this when it skips the empty image in
                // the no-site branch.
                emptyBtn = new Image() { VerticalOptions = LayoutOptions.Center };
                emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty" + (!isEnglish ? "_fr" : "") + ".png");
                emptyBtn.HeightRequest = 40;

                if (record.SiteForBH != null)
                {
                    statusView.Children.Add(emptyBtn);
                }

                if (Empty)
                {
                    emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty_Active" + (!isEnglish ? "_fr" : "") + ".png");
                }

                // Calling SetStatus without the history flag only repaints. It overwrites the
                // images chosen above with the ones it picks for the current status.
                SetStatus(record.Status);

                // Each tap toggles that status. For example, tapping Full on a Full record sends
                // "Unknown", and tapping it on an In use record sends "Full". SetStatus then
                // creates the history record, and the images change only after DisplayBHResult
                // reports success.
                var authorFullTapGestureRecognizer = new TapGestureRecognizer();
                authorFullTapGestureRecognizer.Tapped += (sender, e) =>
                {
                    SetStatus(record.Status == BarcodeStatus.Full ? BarcodeStatus.Unknown : BarcodeStatus.Full, true);
                };
                fullBtn.GestureRecognizers.Add(authorFullTapGestureRecognizer);

                var authorInUseTapGestureRecognizer = new TapGestureRecognizer();
                authorInUseTapGestureRecognizer.Tapped += (sender, e) =>
                {
                    SetStatus(record.Status == BarcodeStatus.InUse ? BarcodeStatus.Unknown : BarcodeStatus.InUse, true);
                };
                inUseBtn.GestureRecognizers.Add(authorInUseTapGestureRecognizer);

                var authorEmptyTapGestureRecognizer = new TapGestureRecognizer();
                authorEmptyTapGestureRecognizer.Tapped += (sender, e) =>
                {
                    SetStatus(record.Status == BarcodeStatus.Empty ? BarcodeStatus.Unknown : BarcodeStatus.Empty, true);
                };
                emptyBtn.GestureRecognizers.Add(authorEmptyTapGestureRecognizer);

                //Receive expiry notice as guest
                if (userType == ALCUserType.Guest_User)
                {
                    // Guests get their own expiry switch only when the record has a non-empty
                    // expiry date. Its Toggled handler sends every change to ProcessExpiryNotice.
                    if(record.ExpiryDate != null && record.ExpiryDate != "")
                    {
                        var advancedNotificationStackview = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        };

                        topBoxStackView.Children.Add(advancedNotificationStackview);

                        receiveExpiryNotice = new Switch { IsToggled = expiryNoticeChecked };
                        Label receiveExpiryNoticeText = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00278"), FontSize = 16, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };

                        advancedNotificationStackview.Children.Add(receiveExpiryNoticeText);
                        advancedNotificationStackview.Children.Add(receiveExpiryNotice);

                        receiveExpiryNotice.Toggled += (sender, args) =>
                        {
                            ProcessExpiryNotice();
                        };
                    }
                }

                // Attached only for users who are neither guests nor depot clerks and have no
                // access. Later the item picture and the catalog web view are placed into it.
                var itemDetailsCommentsStackView = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                if ((userType != ALCUserType.Guest_User) && (userType != ALCUserType.DepotClerk_User) && (!userHasAccess))
                {
                    topBoxStackView.Children.Add(itemDetailsCommentsStackView);
                }

                #endregion

                #region ItemImage
                //Add button MSDS if available
                if (!String.IsNullOrEmpty(record.ItemMSDS))
                {
                    // The MSDS button exists only when the record has an MSDS link.
                    var btnMSDS = new ALCButtonHack { Text = Definitions.Translation("TR-00004"), HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black };
                    btnMSDS.SetParameters(Color.White, 1, 50, 18, true, 0, true);

                    // Each document button follows the same sequence: an analytics event, a
                    // console log line, a tracking detail sent on a worker thread, and then a
                    // platform-specific open.
                    btnMSDS.Clicked += async (sender, args) => {

                        GASConnect.Track_App_Event("Navigation", "Téléchargement", "Item_Signalétique", 47);

                        Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("btnMSDS clicked with link : " + record.ItemMSDS);

                        Task.Run(() => {
                            App.Session.AddTrackingDetail(0, 1, 0, 0, 0, 0);
                        });

                        // p1 holds the page parameters for viewing the document. On iOS it is
                        // handed to createPDF; on Android createPDF receives only the link and the
                        // page.
                        Dictionary<string, object> p1 = new Dictionary<string, object>() { { "title", "Pdf" }, { "webUrl", record.ItemMSDS }, { "originalWebUrl", record.ItemMSDS }, { "webType", "pdf" }, { "itemName", record.ItemNumber }, { "pdfType", Definitions.Translation("TR-00004") } };

                        if (Device.OS == TargetPlatform.iOS)
                        {
                            // The ".pdf" test is a case-sensitive check of the last four
                            // characters. For example, a link ending in ".PDF" is not matched and
                            // goes to PG_StoreLocator with p1 instead of createPDF.
                            if (record.ItemMSDS.Substring(record.ItemMSDS.Length - 4) == ".pdf")
                            {
                                Xamarin.Forms.DependencyService.Get<IApp>().createPDF(record.ItemMSDS, this, p1);
                            }
                            else
                            {
                                // Activator.CreateInstance with a one-element argument array
                                // selects the PG_StoreLocator constructor that takes the parameter
                                // dictionary.
                                Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                await Navigation.PushAsync(p2);
                            }
                        }
                        else if (Device.OS == TargetPlatform.Android)
                        {
                            if (record.ItemMSDS.Substring(record.ItemMSDS.Length - 4) == ".pdf")
                            {
                                // On Android the current content is saved before the busy
                                // indicator replaces it, so showPreviousContent can put it back
                                // after the PDF step.
                                currentView = Content;
                                IsBusyLoading(true, false, null, null);
                                Xamarin.Forms.DependencyService.Get<IApp>().createPDF(record.ItemMSDS, this);
                            }
                            else
                            {
                                Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                await Navigation.PushAsync(p2);
                            }
                        }
                    };
                    barcodeContentStackView.Children.Add(btnMSDS);
                }

                //Add button TS if available - Display all TS is set to yes OR if it is a private TS
                if (!String.IsNullOrEmpty(record.ItemTS))
                {
                    // The TS button has the same handler shape as MSDS, using the ItemTS link and
                    // the translated TR-00005 label.
                    var btnTS = new ALCButtonHack { Text = Definitions.Translation("TR-00005"), HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black };
                    btnTS.SetParameters(Color.White, 1, 50, 18, true, 0, true);
                    btnTS.Clicked += async (sender, args) =>
                        {

                            GASConnect.Track_App_Event("Navigation", "Téléchargement", "Item_Technique", 48);

                            Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("btnTS clicked with link : " + record.ItemTS);

                            Task.Run(() =>
                            {
                                App.Session.AddTrackingDetail(0, 1, 0, 0, 0, 0);
                            });

                            Dictionary<string, object> p1 = new Dictionary<string, object>() { { "title", "Pdf" }, { "webUrl", record.ItemTS }, { "originalWebUrl", record.ItemTS }, { "webType", "pdf" }, { "itemName", record.ItemNumber }, { "pdfType", Definitions.Translation("TR-00005") } };

                            if (Device.OS == TargetPlatform.iOS)
                            {
                                if (record.ItemTS.Substring(record.ItemTS.Length - 4) == ".pdf")
                                {
                                    Xamarin.Forms.DependencyService.Get<IApp>().createPDF(record.ItemTS, this, p1);
                                }
                                else
                                {
                                    Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                    await Navigation.PushAsync(p2);
                                }
                            }
                            else if (Device.OS == TargetPlatform.Android)
                            {
                                if (record.ItemTS.Substring(record.ItemTS.Length - 4) == ".pdf")
                                {
                                    currentView = Content;
                                    IsBusyLoading(true, false, null, null);
                                    Xamarin.Forms.DependencyService.Get<IApp>().createPDF(record.ItemTS, this);
                                }
                                else
                                {
                                    Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                    await Navigation.PushAsync(p2);
                                }
                            }
                        };

                    // A private TS button is added only when the session's displayAllTS is "true".
                    // A non-private TS is always added.
                    if (record.PrivateTS == "true")
                    {
                        if (App.Session.displayAllTS == "true")
                        {
                            barcodeContentStackView.Children.Add(btnTS);
                        }
                    }
                    else
                    {
                        barcodeContentStackView.Children.Add(btnTS);
                    }
                }

                //Add button Certificate if available
                if ((!String.IsNullOrEmpty(record.ItemCertificate)) || (!String.IsNullOrEmpty(record.ProductionCertificate)))
                {
                    // Shown when either certificate link exists. The handler prefers
                    // ProductionCertificate and falls back to ItemCertificate.
                    var btnCertificate = new ALCButtonHack { Text = Definitions.Translation("TR-00006"), HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black };
                    btnCertificate.SetParameters(Color.White, 1, 50, 18, false, 0, true);
                    btnCertificate.Clicked += async (sender, args) =>
                        {

                            GASConnect.Track_App_Event("Navigation", "Téléchargement", "Item_Certificat", 88);

                            Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("btnCertificate clicked with link : " + record.ItemCertificate);

                            Task.Run(() =>
                            {
                                App.Session.AddTrackingDetail(0, 1, 0, 0, 0, 0);
                            });

                            string target_url;

                            if (!String.IsNullOrEmpty(record.ProductionCertificate))
                            {
                                target_url = record.ProductionCertificate;
                            }
                            else
                            {
                                target_url = record.ItemCertificate;
                            }

                            Dictionary<string, object> p1 = new Dictionary<string, object>() { { "title", "Pdf" }, { "webUrl", target_url }, { "originalWebUrl", target_url }, { "webType", "pdf" }, { "itemName", record.ItemNumber }, { "pdfType", Definitions.Translation("TR-00006") } };

                            if (Device.OS == TargetPlatform.iOS)
                            {
                                if (target_url.Substring(target_url.Length - 4) == ".pdf")
                                {
                                    Xamarin.Forms.DependencyService.Get<IApp>().createPDF(target_url, this, p1);
                                }
                                else
                                {
                                    Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                    await Navigation.PushAsync(p2);
                                }
                            }
                            else if (Device.OS == TargetPlatform.Android)
                            {
                                if (target_url.Substring(target_url.Length - 4) == ".pdf")
                                {
                                    currentView = Content;
                                    IsBusyLoading(true, false, null, null);
                                    Xamarin.Forms.DependencyService.Get<IApp>().createPDF(target_url, this);
                                }
                                else
                                {
                                    Page p2 = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), new object[] { p1 });
                                    await Navigation.PushAsync(p2);
                                }
                            }
                        };
                    barcodeContentStackView.Children.Add(btnCertificate);
                }

                #endregion

                // The detail rows and the move picker are built only for users with access.
                // Because access requires a site, record.SiteObject is non-null throughout this
                // block.
                if ((userHasAccess) && (userType != ALCUserType.Guest_User))
                {
                    var fullStackView = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(10, 5, 0, 0),
                        Spacing = 0
                    };
                    topBoxStackView.Children.Add(fullStackView);
                    topBoxStackView.Children.Add(blueContentStackView);

                    // The left column stacks site, delivery, expiry, expiry switch, location,
                    // pressure and last update rows in that order.
                    var leftStackView = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start,
                        MinimumWidthRequest = 210
                    };

                    fullStackView.Children.Add(leftStackView);

                    // These labels are replaced further down. Creating them first means they are
                    // non-null even if later steps change.
                    lblBarcodeLocation = new Label();
                    lblBarcodeLocationLable = new Label();
                    lblBarcodeLastUpdatedLable = new Label();
                 
                    //site
                    var itemDetails_RowSite = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(itemDetails_RowSite);

                    // Every caption is "translated caption : value", with "-" shown for an empty
                    // value.
                    var itemDetails_SiteLabel = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00008") + " : " + (String.IsNullOrEmpty(record.SiteObject.Name) ? "-" : record.SiteObject.Name),
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    itemDetails_RowSite.Children.Add(itemDetails_SiteLabel);

                    //delivery date
                    var itemDetails_RowDelivered = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(itemDetails_RowDelivered);

                    var itemDetails_DeliveredLabel = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00009") + " : " + (String.IsNullOrEmpty(deliveredDate) ? "-" : deliveredDate),
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };
                    itemDetails_RowDelivered.Children.Add(itemDetails_DeliveredLabel);

                    //expiry date
                    if (!String.IsNullOrEmpty(expiryDate))
                    {
                        var itemDetails_RowExpiry = new StackLayout()
                        {
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        leftStackView.Children.Add(itemDetails_RowExpiry);

                        var itemDetails_ExpiryLabel = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = Definitions.Translation("TR-00010") + " : " + (String.IsNullOrEmpty(expiryDate) ? "-" : expiryDate),
                            FontSize = 16,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center
                        };

                        itemDetails_RowExpiry.Children.Add(itemDetails_ExpiryLabel);
                    }

                    //Receive expiry notice checkbox and listener
                    if ((userType == ALCUserType.End_User) || (userType == ALCUserType.DepotClerk_User))
                    {
                        // If the user dictionary holds the advanced expiry preference as "true",
                        // "True" or "TRUE", the switch is built disabled, so the user cannot
                        // change it here.
                        bool expiryNoticeCannotBeModified = false;
                        Dictionary<string, string> userInfoDict = App.Session.RetrieveCurrentUserDictionary();

                        if (userInfoDict.ContainsKey("OFD_Receives_advanced_expiry_notice__c"))
                        {
                            //Receive_Advanced_Notice preference cannot be modified
                            if ((userInfoDict["OFD_Receives_advanced_expiry_notice__c"] == "true") || (userInfoDict["OFD_Receives_advanced_expiry_notice__c"] == "True") || (userInfoDict["OFD_Receives_advanced_expiry_notice__c"] == "TRUE"))
                            {
                                expiryNoticeCannotBeModified = true;
                            }
                        }

                        // The switch row also needs a site and a non-empty expiry date. Its
                        // starting state comes from expiryNoticeChecked, computed before the UI
                        // block.
                        if (record.SiteObject != null)
                        {
                            if (record.ExpiryDate != null && record.ExpiryDate != "")
                            {
                                var receiveExpiryNoticeStackview = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.Start
                                };

                                leftStackView.Children.Add(receiveExpiryNoticeStackview);

                                var itemDetails_ReceiveNoticeLabel = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = Definitions.Translation("TR-00278"),
                                    FontSize = 16,
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Center
                                };

                                receiveExpiryNoticeStackview.Children.Add(itemDetails_ReceiveNoticeLabel);

                                receiveExpiryNotice = new Switch { IsToggled = expiryNoticeChecked, IsEnabled = expiryNoticeCannotBeModified ? false : true };

                                receiveExpiryNoticeStackview.Children.Add(receiveExpiryNotice);

                                receiveExpiryNotice.Toggled += (sender, args) =>
								{
									ProcessExpiryNotice();
                                };
                            }
                        }
                    }

                    //location
                    layoutItemDetails_Row8 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(layoutItemDetails_Row8);

                    lblBarcodeLocationLable = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00011") + " : " + record.Location,
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    layoutItemDetails_Row8.Children.Add(lblBarcodeLocationLable);

                    if (String.IsNullOrEmpty(record.Location))
                    {
                        layoutItemDetails_Row8.IsVisible = false;
                    }

                    //pressure
                    lblBarcodeLocation = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = record.Location,
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    // Row 9 shows the pressure and is visible only when record.Pressure is
                    // non-empty.
                    layoutItemDetails_Row9 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(layoutItemDetails_Row9);

                    lblBarcodePressureLable = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00012") + " : " + (String.IsNullOrEmpty(record.Pressure) ? "-" : record.Pressure),
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    layoutItemDetails_Row9.Children.Add(lblBarcodePressureLable);
                    if (!String.IsNullOrEmpty(record.Pressure))
                    {
                        layoutItemDetails_Row9.IsVisible = true;
                    }
                    else
                    {
                        layoutItemDetails_Row9.IsVisible = false;
                    }

                    // Row 10 puts the translated caption and the formatted last update date side
                    // by side. Row 12 stays empty, but its visibility always follows row 10.
                    layoutItemDetails_Row10 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(layoutItemDetails_Row10);

                    var itemDetails_RowDateLable = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00013") + " : ",
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    layoutItemDetails_Row10.Children.Add(itemDetails_RowDateLable);

                    layoutItemDetails_Row12 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Start
                    };

                    leftStackView.Children.Add(layoutItemDetails_Row12);

                    lblBarcodeLastUpdatedLable = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = (String.IsNullOrEmpty(lastDate) ? "-" : lastDate),
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    layoutItemDetails_Row10.Children.Add(lblBarcodeLastUpdatedLable);

                    // Both rows hide when lastDate is empty, which covers a missing date and a
                    // date that fails to parse.
                    if (!String.IsNullOrEmpty(lastDate))
                    {
                        layoutItemDetails_Row10.IsVisible = true;
                        layoutItemDetails_Row12.IsVisible = true;
                    } else {
                        layoutItemDetails_Row10.IsVisible = false;
                        layoutItemDetails_Row12.IsVisible = false;
                    }

                    // The picker starts hidden. Both the selected name and the selected id start
                    // as "NA", and stay so when no department matches the current location.
                    var moveToPicker = new Picker { Title = Definitions.Translation("TR-00014"), VerticalOptions = LayoutOptions.CenterAndExpand };
                    moveToPicker.IsVisible = false;
                    var selectedDepartmentName = "NA";
                    selectedDepartmentId = "NA";

                    foreach (var department in departmentList)
                    {
                        moveToPicker.Items.Add(department.Name);
                        if (lblBarcodeLocation.Text == department.Name)
                        {
                            // The matching department's index is the current item count minus one.
                            // For example, with departments A, B and C and location "B", index 1
                            // is selected after B is added. If names repeat, the last match wins.
                            moveToPicker.SelectedIndex = moveToPicker.Items.Count - 1;
                            selectedDepartmentName = department.Name;
                            selectedDepartmentId = department.id;
                        }
                    }

                    // On leaving the picker, the chosen name is mapped back to an id, with the
                    // last matching department winning. A confirmation is asked only when the name
                    // differs from the current location. On "yes", the record and labels change at
                    // once and a Barcode_History__c record is sent with the department, a UTC
                    // timestamp, the site and the user when known.
                    moveToPicker.Unfocused += async (sender, args) =>
                    {
                        
                            if (moveToPicker.SelectedIndex != -1)
                            {
                                selectedDepartmentName = moveToPicker.Items[moveToPicker.SelectedIndex];
                                foreach (var department in departmentList)
                                {
                                    if (department.Name == selectedDepartmentName)
                                    {
                                        selectedDepartmentId = department.id;
                                    }
                                }
                            }

                            if (lblBarcodeLocation.Text != selectedDepartmentName)
                            {
                                // TR-00016 receives the old location and the new department name
                                // as its two substitutions.
                                var result = await DisplayAlert(Definitions.Translation("TR-00015"), Definitions.Translation("TR-00016", null, new List<String>() { lblBarcodeLocation.Text, selectedDepartmentName }), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018"));
                                if (result)
                                {
                                    record.Location = selectedDepartmentName;
                                    // A move clears the pressure, so the pressure caption shows
                                    // "-".
                                    record.Pressure = "";
                                    lblBarcodePressureLable.Text = Definitions.Translation("TR-00012") + " : " + (String.IsNullOrEmpty(record.Pressure) ? "-" : record.Pressure);
                                    lblBarcodeLocationLable.Text = Definitions.Translation("TR-00019") + " : " + selectedDepartmentName;
                                    // The displayed time uses the full month name "dd MMMM yyyy
                                    // HH:mm", unlike the abbreviated month used when the page is
                                    // built.
                                    DateTime current = System.TimeZoneInfo.ConvertTime(DateTime.UtcNow, System.TimeZoneInfo.Local);
                                    lblBarcodeLastUpdatedLable.Text = current.ToString("dd MMMM yyyy HH:mm");

                                //Add BH
                                Dictionary<string, string> newBarcodeHistoryRecord = new Dictionary<string, string> { { "objectAPIName", "Barcode_History__c" },
                                    { "Barcode__c", record.BarcodeId },
                                    { "Department__c", selectedDepartmentId },
                                    { "Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff")} };

                                    if (_siteRecord != null)
                                    {
                                        newBarcodeHistoryRecord.Add("Site__c", _siteRecord.id);
                                    }

                                    var currentUser = App.Session.RetrieveCurrentUserDictionary();
                                    if (currentUser != null)
                                    {
                                        if (currentUser.ContainsKey("UserInfo_userId"))
                                        {
                                            newBarcodeHistoryRecord.Add("User__c", currentUser["UserInfo_userId"]);
                                        }
                                    }

                                    // null is passed instead of this page, unlike the flag
                                    // actions, which pass the page so that RecordsUpdated receives
                                    // the result.
                                    App.Session.CreateSfdcRecords(new List<Dictionary<string, string>> { newBarcodeHistoryRecord }, null);
                                }
                            }
                    };

                    // The picker is added to the top stack even though it stays hidden.
                    topBoxStackView.Children.Add(moveToPicker);
                }

                //Barcode Details
                if (!String.IsNullOrEmpty(record.ItemLinkPicture))
                {
                    //Open ItemLink.
                    Image itemImageView = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.EndAndExpand, HorizontalOptions = LayoutOptions.Fill };

                    //IMAGE
                    itemImageView.Source = ImageSource.FromUri(new Uri(record.ItemLinkPicture));

                    // The item picture is placed in itemDetailsCommentsStackView, which is
                    // attached only for users without access who are neither guests nor depot
                    // clerks.
                    itemDetailsCommentsStackView.Children.Add(itemImageView);

                    if (userHasAccess)
                    {
                        Definitions.AddHorizontalSeparator(content, 15);
                    }
                }

                // With access and an item picture, this adds a second separator after the one
                // above, so the gap doubles.
                if (userHasAccess)
                {
                    Definitions.AddHorizontalSeparator(content, 15);
                }

                // The footer bar holds order, move, flag and history actions for End_User and
                // ALC_ESR_User with access. Each action is a stack with an icon and a caption, and
                // the tap recognizer sits on the stack.
                if (userHasAccess)
                {
                    if (((userType == ALCUserType.End_User) || (userType == ALCUserType.ALC_ESR_User)) && (userHasAccess))
                    {
                        var parentStackView = new StackLayout() {
                            Orientation = StackOrientation.Horizontal,
                            VerticalOptions = LayoutOptions.End,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.FromHex("f6f6f6"),
                            HeightRequest = 68
                        };

                        Definitions.AddHorizontalSeparatorLine(content, Color.Gray, 1);
                        content.Children.Add(parentStackView);

                        var TSOrderStackView = new StackLayout()
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 10, 5, 0),
                            AutomationId = "barcodeDetails_orderBtn"
                        };

                        var barcodeDetailOrderImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
                        barcodeDetailOrderImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.barcodeDetail_order.png");
                        TSOrderStackView.Children.Add(barcodeDetailOrderImage);

                        var btnSpecificOrderLabel = new ALCButtonHack {
                            Text = Definitions.Translation("TR-00057"),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.Transparent,
                        };

                        // The caption font shrinks for long translations. For example, a
                        // 10-character caption gets size 12 and a 5-character one gets 16. The
                        // same rule is used for every footer caption.
                        btnSpecificOrderLabel.SetParameters(Color.Transparent, 0, 0, Definitions.Translation("TR-00057").Length > 7 ? 12 : 16, false, 0, false);
                        // The button is only a caption. Taps are handled by the gesture recognizer
                        // on the surrounding stack, so the caption lets them through.
                        btnSpecificOrderLabel.InputTransparent = true;

                        TSOrderStackView.Children.Add(btnSpecificOrderLabel);

                        var TSOrderListener = new TapGestureRecognizer();

                        // The current view is saved before the busy indicator replaces it, so
                        // ReOrder can restore it. ReOrder then runs on a worker thread.
                        TSOrderListener.Tapped += (s, e) => {
                            GASConnect.Track_App_Event("Navigation", "Click", "Item_Commandez", 49);
                            previousContent = Content;
                            IsBusyLoading(true, false, null, null);
                            Task.Run(() => { ReOrder(); });
                        };

                        TSOrderStackView.GestureRecognizers.Add(TSOrderListener);

                        // The order action appears only when Can_Order__c is non-null and its text
                        // is not exactly "false". For example, "true" shows it, while a null value
                        // or "false" hides it.
                        if (CurrentSession.Instance().CurrentUser["Can_Order__c"] != null)
                        {
                            if (CurrentSession.Instance().CurrentUser["Can_Order__c"].ToString() != "false")
                            {
                                parentStackView.Children.Add(TSOrderStackView);
                            }
                        }

                        var moveStackView = new StackLayout()
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 10, 5, 0),
                            AutomationId = "barcodeDetails_moveBtn"
                        };

                        var barcodeDetailMoveImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
                        barcodeDetailMoveImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.barcodeDetail_move.png");
                        moveStackView.Children.Add(barcodeDetailMoveImage);

                        var btnMoveLabel = new ALCButtonHack {
                            Text = Definitions.Translation("TR-00020"),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.Transparent
                        };

                        btnMoveLabel.SetParameters(Color.Transparent, 0, 0, Definitions.Translation("TR-00020").Length > 7 ? 12 : 16, false, 0, false);
                        btnMoveLabel.InputTransparent = true;

                        moveStackView.Children.Add(btnMoveLabel);

                        var moveListener = new TapGestureRecognizer();

                        moveListener.Tapped += async (s, e) => {
                            // Before PG_Update opens, the session's departmentsForUpdate is loaded
                            // for this site. The page is passed as "updatePage", together with a
                            // one-barcode list and "fromBarcodeDetail" set to "true".
                            App.Session.departmentsForUpdate = App.Session.RetrieveDepartmentList(record.SiteObject.id);
                            GASConnect.Track_App_Event("Navigation", "Click", "Item_Déplacer", 50);
                            Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetails] => btn_Move 1 start.");
                            var updateParameters = new Dictionary<string, object>() {
                                { "barcodes", new List<ALCBarcode>() { record } },
                                { "fromBarcodeDetail", "true" },
                                { "updatePage", this }
                            };
                            Page p = (Page)Activator.CreateInstance(typeof(PG_Update), new object[] { updateParameters });
                            await Navigation.PushAsync(p);
                        };

                        moveStackView.GestureRecognizers.Add(moveListener);
                        parentStackView.Children.Add(moveStackView);

                        var flagCylinderStackView = new StackLayout()
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 10, 5, 0),
                            AutomationId = "barcodeDetails_flagBtn"
                        };

                        var barcodeDetailFlagImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
                        barcodeDetailFlagImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.barcodeDetail_flag.png");
                        flagCylinderStackView.Children.Add(barcodeDetailFlagImage);

                        var btnFlagCylinderLabel = new ALCButtonHack {
                            Text = Definitions.Translation("TR-00190"),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.Transparent
                        };

                        btnFlagCylinderLabel.SetParameters(Color.Transparent, 0, 0, Definitions.Translation("TR-00190").Length > 7 ? 12 : 16, false, 0, false);
                        btnFlagCylinderLabel.InputTransparent = true;

                        flagCylinderStackView.Children.Add(btnFlagCylinderLabel);

                        var flagCylinderListener = new TapGestureRecognizer();

                        // The action sheet offers all three choices only when Can_Order__c is
                        // exactly "true"; otherwise it offers only the damaged choice. The choice
                        // is matched against the translated texts, and cancel or any other result
                        // sets action to Cancel, so nothing else happens.
                        flagCylinderListener.Tapped += async (s, e) => {
                            GASConnect.Track_App_Event("Navigation", "Click", "Item_Signaler", 51);
                            var selection = "";
                            if ((string)CurrentSession.Instance().CurrentUser["Can_Order__c"] == "true")
                            {
                                selection = await DisplayActionSheet(Definitions.Translation("TR-00190"), Definitions.Translation("TR-00049"), null, Definitions.Translation("TR-00191"), Definitions.Translation("TR-00192"), Definitions.Translation("TR-00193"));
                            }
                            else
                            {
                                selection = await DisplayActionSheet(Definitions.Translation("TR-00190"), Definitions.Translation("TR-00049"), null, Definitions.Translation("TR-00191"));
                            }

                            if (selection == Definitions.Translation("TR-00191"))
                            {
                                GASConnect.Track_App_Event("Navigation", "Click", "Bouteille_Endommagée", 63);
                                action = CylinderFlagAction.Damaged;
                            }
                            else if (selection == Definitions.Translation("TR-00192"))
                            {
                                GASConnect.Track_App_Event("Navigation", "Click", "Bouteille_Moins_25", 64);
                                action = CylinderFlagAction.AlmostEmptyAndReorder;
                            }
                            else if (selection == Definitions.Translation("TR-00193"))
                            {
                                GASConnect.Track_App_Event("Navigation", "Click", "Bouteille_Réapprovisionner", 65);
                                action = CylinderFlagAction.Reorder;    
                            }
                            else
                            {
                                action = CylinderFlagAction.Cancel;
                                GASConnect.Track_App_Event("Navigation", "Click", "Bouteille_Annuler", 65);
                            }

                            if (action == CylinderFlagAction.Damaged)
                            {
                                // A damaged flag sends a Barcode_History__c record with Damaged__c
                                // "true", the current department id, and the site and user when
                                // known. Because this page is passed as the callback,
                                // RecordsUpdated sees action Damaged when the call ends.
                                Dictionary<string, string> newBarcodeHistoryRecord = new Dictionary<string, string> {
                                    { "objectAPIName", "Barcode_History__c" },
                                    { "Barcode__c", record.BarcodeId },
                                    { "Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff") },
                                    { "Damaged__c", "true" },
                                    { "Department__c", selectedDepartmentId }
                                };

                                if (record.SiteObject != null)
                                {
                                    newBarcodeHistoryRecord.Add("Site__c", record.SiteObject.id);
                                }

                                var currentUser = App.Session.RetrieveCurrentUserDictionary();
                                if (currentUser != null)
                                {
                                    if (currentUser.ContainsKey("UserInfo_userId"))
                                    {
                                        newBarcodeHistoryRecord.Add("User__c", currentUser["UserInfo_userId"]);
                                    }
                                }

                                previousContent = Content;
                                // IsDamaged is set on the record before the server call returns,
                                // so it stays set even if creation fails.
                                record.IsDamaged = true;
                                IsBusyLoading(true, false, null, null);
                                // The GPS lookup and the record creation run off the UI thread
                                // after the busy indicator is shown.
                                Task.Run(async () => {
                                    var position = await DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory();
                                    if (position != null)
                                    {
                                        // Coordinates are written with a dot decimal separator
                                        // whatever the device culture. For example, a latitude
                                        // printed as "45,5" under a comma culture is sent as
                                        // "45.5".
                                        newBarcodeHistoryRecord.Add("GPS_Location__latitude__s", position.Latitude.ToString().Replace(",","."));
                                        newBarcodeHistoryRecord.Add("GPS_Location__longitude__s", position.Longitude.ToString().Replace(",", "."));
                                    }

                                    App.Session.CreateSfdcRecords(new List<Dictionary<string, string>> { newBarcodeHistoryRecord }, this);
                                });
                            }
                            else if (action == CylinderFlagAction.AlmostEmptyAndReorder)
                            {
                                // The almost-empty choice sends a history record with Pressure__c
                                // "25", the department, the site, the user and GPS. Once it
                                // completes, RecordsUpdated sees AlmostEmptyAndReorder and starts
                                // ReOrder.
                                previousContent = Content;
                                IsBusyLoading(true, false, null, null);
                                Task.Run(async () =>
                                {
                                    Dictionary<string, string> newBarcodeHistoryRecord = new Dictionary<string, string>
                                    {
                                        {"objectAPIName", "Barcode_History__c" },
                                        {"Barcode__c", record.BarcodeId },
                                        {"Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff")},
                                        {"Pressure__c", "25"},
                                        {"Department__c", selectedDepartmentId }
                                    };

                                    if (record.SiteObject != null)
                                    {
                                        newBarcodeHistoryRecord.Add("Site__c", record.SiteObject.id);
                                    }

                                    var currentUser = App.Session.RetrieveCurrentUserDictionary();
                                    if (currentUser != null)
                                    {
                                        if (currentUser.ContainsKey("UserInfo_userId")) {
                                            newBarcodeHistoryRecord.Add("User__c", currentUser["UserInfo_userId"]);
                                        }
                                    }

                                    var position = await DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory();
                                    if (position != null)
                                    {
                                        newBarcodeHistoryRecord.Add("GPS_Location__latitude__s", position.Latitude.ToString().Replace(",", "."));
                                        newBarcodeHistoryRecord.Add("GPS_Location__longitude__s", position.Longitude.ToString().Replace(",", "."));
                                    }

                                    App.Session.CreateSfdcRecords(new List<Dictionary<string, string>> { newBarcodeHistoryRecord }, this);

                                });
                            }
                            else if (action == CylinderFlagAction.Reorder)
                            {
                                // The plain reorder choice skips history and goes straight to
                                // ReOrder on a worker thread.
                                previousContent = Content;
                                IsBusyLoading(true, false, null, null);
                                Task.Run(() => 
                                {
                                    ReOrder();
                                });
                            }
                        };
                        flagCylinderStackView.GestureRecognizers.Add(flagCylinderListener);
                        parentStackView.Children.Add(flagCylinderStackView);

                        var barcodeDetailHistoryStackView = new StackLayout()
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 10, 5, 0),
                            AutomationId = "barcodeDetails_historyBtn"
                        };

                        var barcodeDetailHistoryImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
                        barcodeDetailHistoryImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.barcodeDetail_history.png");
                        barcodeDetailHistoryStackView.Children.Add(barcodeDetailHistoryImage);

                        var btnHistoryLabel = new ALCButtonHack {
                            Text = Definitions.Translation("TR-00021"),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.Transparent
                        };

                        btnHistoryLabel.SetParameters(Color.Transparent, 0, 0, Definitions.Translation("TR-00021").Length > 7 ? 12 : 16, false, 0, false);
                        btnHistoryLabel.InputTransparent = true;

                        barcodeDetailHistoryStackView.Children.Add(btnHistoryLabel);

                        var barcodeDetailHistoryParser = new TapGestureRecognizer();

                        barcodeDetailHistoryParser.Tapped += async (s, e) => {
                            GASConnect.Track_App_Event("Navigation", "Click", "Item_Historique", 52);
                            // The history page receives the barcode string, not the record.
                            Page p = (Page)Activator.CreateInstance(typeof(PG_BarcodeHistory), new object[] { record.Barcode });
                            await Navigation.PushAsync(p);
                        };

                        barcodeDetailHistoryStackView.GestureRecognizers.Add(barcodeDetailHistoryParser);
                        parentStackView.Children.Add(barcodeDetailHistoryStackView);
                    }
                }
                else if ((userType != ALCUserType.Guest_User) && (userType != ALCUserType.DepotClerk_User))
                {
                    // Users without access who are neither guests nor depot clerks see the catalog
                    // web page. The user's language maps to "fr" for French and "en" for anything
                    // else, including a missing language key.
                    var userLang = "en";
                    Dictionary<string, string> user = App.Session.RetrieveCurrentUserDictionary();
                    if (user != null)
                    {
                        if (user.ContainsKey("UserInfo_userLanguage"))
                        {
                            userLang = user["UserInfo_userLanguage"];
                        }
                    }

					var lang = Definitions.GetLanguage(userLang);
					String locale;
					switch (lang)
					{
						case ALCLanguage.Fr: locale = "fr";
							break;
						case ALCLanguage.En:
						default:
							locale = "en";
							break;
					}
					userLang = locale;

                    // The catalog address carries the locale and the record's HarmonyItemNumber as
                    // its query parameters.
                    var webViewUrl = $"http://catalog-cms.example/index.php?locale={userLang}&sku={record.HarmonyItemNumber}";

					var webView = new ALCWebView { Source = new UrlWebViewSource { Url = webViewUrl }, VerticalOptions = LayoutOptions.FillAndExpand };
					var barcodeContent = new StackLayout{ HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand};
					barcodeContent.Children.Add(webView);
					var webBarCodeDetailStackView = barcodeContent;
					itemDetailsCommentsStackView.Children.Add(webBarCodeDetailStackView);

					// These users get a single centred move action, and only for a real barcode.
					// It opens PG_Move with this page as its only constructor argument.
					if (!String.IsNullOrEmpty(record.Barcode) && record.Barcode != "[COD_NoBarcode]")
					{
						var parentStackView = new StackLayout() {
							Orientation = StackOrientation.Horizontal,
							VerticalOptions = LayoutOptions.End,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Color.FromHex("f6f6f6"),
							HeightRequest = 68
						};

						Definitions.AddHorizontalSeparatorLine(content, Color.Gray, 1);
						content.Children.Add(parentStackView);

						var moveStackView = new StackLayout()
						{
							Spacing = 0,
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							Padding = new Thickness(5, 10, 5, 0)
						};

						var barcodeDetailMoveImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 30, HeightRequest = 30 };
						moveStackView.Children.Add(barcodeDetailMoveImage);

						var btnMoveLabel = new ALCButtonHack {
							Text = Definitions.Translation("TR-00020"),
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							BackgroundColor = Color.Transparent
						};

						btnMoveLabel.SetParameters(Color.Transparent, 0, 0, Definitions.Translation("TR-00020").Length > 7 ? 12 : 16, false, 0, false);
						btnMoveLabel.InputTransparent = true;

						moveStackView.Children.Add(btnMoveLabel);

						var moveListener = new TapGestureRecognizer();

						moveListener.Tapped += async (s, e) => {
							GASConnect.Track_App_Event("Navigation", "Click", "Item_Déplacer", 50);
							Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetails] => btn_Move 1 start.");
							Page p = (Page)Activator.CreateInstance(typeof(PG_Move), new object[] { this });
							await Navigation.PushAsync(p);
						};

						moveStackView.GestureRecognizers.Add(moveListener);
						barcodeDetailMoveImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.barcodeDetail_move.png");
						parentStackView.Children.Add(moveStackView);
					}
                }
                else
                {
					// Guests and depot clerks get the same catalog page, as a plain WebView placed
					// directly in the top stack rather than in itemDetailsCommentsStackView.
					var userLang = "en";
					Dictionary<string, string> user = App.Session.RetrieveCurrentUserDictionary();
					if (user != null)
					{
						if (user.ContainsKey("UserInfo_userLanguage"))
						{
							userLang = user["UserInfo_userLanguage"];
						}
					}

					var lang = Definitions.GetLanguage(userLang);
					String locale;
					switch (lang)
					{
						case ALCLanguage.Fr: locale = "fr";
							break;
						case ALCLanguage.En:
						default:
							locale = "en";
							break;
					}
					userLang = locale;

                    var webViewUrl = $"http://catalog-cms.example/index.php?locale={userLang}&sku={record.HarmonyItemNumber}";
                    WebView webView = new WebView { Source = new UrlWebViewSource { Url = webViewUrl }, VerticalOptions = LayoutOptions.FillAndExpand };
                    var barcodeContent = new StackLayout{ HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand};
                    barcodeContent.Children.Add(webView);
                    var webBarCodeDetailStackView = barcodeContent;
                    topBoxStackView.Children.Add(webBarCodeDetailStackView);
                }

                // The content stack is wrapped by ALCTopMenu, and its layoutBase becomes the page
                // content. oldLayout keeps the unwrapped stack.
                var alcMenu = new ALCTopMenu(this, content, Title, false, null, true, true);
                oldLayout = content;
                Content = alcMenu.layoutBase;
            });
        }

        /// <summary>
        /// Flips the favorite state held on the page. Leaving favorites clears
        /// record.ItemFavoriteId; becoming a favorite stores the id passed in. The star image is
        /// then swapped to match.
        /// </summary>
        public void favoriteHandle(bool success, String createdFavRecordId = null)
        {
            if (isFavorite)
            {
                record.ItemFavoriteId = null;
                isFavorite = false;
            }
            else
            {
                record.ItemFavoriteId = createdFavRecordId;
                isFavorite = true;
            }

            favIcon.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStar" + (isFavorite ? "On" : "Off") + ".png");
        }

		/// <summary>
		/// Applies a location, pressure and last update date on the UI thread, restoring
		/// previousContent first when it is set. A null or empty argument leaves that part
		/// unchanged. RecordsUpdated calls it with only a date.
		/// </summary>
		public void UpdateRecordInfo(String selectedLocation, String selectedPressure, String selectedLastUpdatedDate)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (previousContent != null)
				{
					Content = previousContent;
				}
                                                                                               
				if (!String.IsNullOrEmpty(selectedLocation))
				{
					// The location is applied only when row 8 exists, meaning the access layout
					// was built. Without it the record keeps its old location.
					if (layoutItemDetails_Row8 != null)
					{
						layoutItemDetails_Row8.IsVisible = true;
						record.Location = selectedLocation;

						if (lblBarcodeLocationLable != null)
						{
							lblBarcodeLocationLable.Text = Definitions.Translation("TR-00011") + " : " + record.Location;
						}

						if (lblBarcodeLocation != null)
						{
							lblBarcodeLocation.Text = record.Location;
						}

						// Resolves the department id for the new location, with the last matching
						// name winning. It compares against lblBarcodeLocation when that label
						// exists and against the raw selectedLocation otherwise.
						foreach (var department in departmentList)
						{
							if (lblBarcodeLocation != null)
							{ //Normal Barcode Detail
								if (lblBarcodeLocation.Text == department.Name)
								{
									selectedDepartmentId = department.id;
								}
							}
							else
							{ //Barcode Detail from Inventory
								if (selectedLocation == department.Name)
								{
									selectedDepartmentId = department.id;
								}
							}
						}
					}
				}

                //No need to check for selectedLocation as , in all cases, we need to update the pressure
  		        if (!String.IsNullOrEmpty(selectedPressure))
                {
                    // "BLANK" means clear the pressure. For example, passing "BLANK" stores "",
                    // hides row 9 and sets the caption to end in "-".
                    record.Pressure = selectedPressure == "BLANK" ? "" : selectedPressure;
                    if (!String.IsNullOrEmpty(record.Pressure))
                    {
                        if (layoutItemDetails_Row9 != null)
                        {
                            layoutItemDetails_Row9.IsVisible = true;
                        }
                    }
                    else
                    {
                        if (layoutItemDetails_Row9 != null)
                        {
                            layoutItemDetails_Row9.IsVisible = false;
                        }
                    }

                    if (lblBarcodePressureLable != null)
                    {
                        lblBarcodePressureLable.Text = Definitions.Translation("TR-00012") + " : " + (String.IsNullOrEmpty(record.Pressure) ? "-" : record.Pressure);
                    }
                }

				string selectedLastDate = "";
                if (!String.IsNullOrEmpty(selectedLastUpdatedDate))
				{
					// The raw value is stored on the record before parsing, so the record keeps it
					// even when it does not match "yyyy-MM-ddTHH:mm:ss.fffZ". In that case the
					// label is left as it was and rows 10 and 12 are hidden.
					record.LastUpdatedDate = selectedLastUpdatedDate;

                    try
                    {
                        //modification formatting des dates récuperées dans archive
                        DateTime parsedIsoDateLastUpdated = DateTime.ParseExact(record.LastUpdatedDate, "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
                        DateTime localDateLastUpdated = System.TimeZoneInfo.ConvertTime(parsedIsoDateLastUpdated.ToUniversalTime(), System.TimeZoneInfo.Local);
                        selectedLastDate = localDateLastUpdated.ToString("dd MMM yyyy HH:mm");

						if (lblBarcodeLastUpdatedLable != null)
                        {
                            lblBarcodeLastUpdatedLable.Text = selectedLastDate;
						}
                    }
                    catch (Exception e) { }

					if (!String.IsNullOrEmpty(selectedLastDate))
					{
						if (layoutItemDetails_Row10 != null)
						{
							layoutItemDetails_Row10.IsVisible = true;
						}

						if (layoutItemDetails_Row12 != null)
						{
							layoutItemDetails_Row12.IsVisible = true;
						}
					}
					else
					{
	                    if (layoutItemDetails_Row10 != null)
	                    {
							layoutItemDetails_Row10.IsVisible = false;
						}

	                    if (layoutItemDetails_Row12 != null)
	                    {
	                        layoutItemDetails_Row12.IsVisible = false;
	                    }
	                }
				}
			});
		}

		/// <summary>
		/// Handles the end of a history record creation that was started with this page as the
		/// callback, choosing its path from the last flag action. Only the Damaged path checks
		/// state.
		/// </summary>
		public void RecordsUpdated(bool state)
		{
			Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetail] [RecordsUpdated] start");

			Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetail] [RecordsUpdated] action = "+action.ToString());
			if (action == CylinderFlagAction.Damaged)
			{
				if (previousContent != null)
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						Content = previousContent;
					});
				}
				Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetail] [RecordsUpdated] state = " + state.ToString());
				if (state)
				{					
					SetAsDamaged();
					// The timestamp is formatted with the same "yyyy-MM-ddTHH:mm:ss.fffZ" pattern
					// that UpdateRecordInfo parses, so rows 10 and 12 show the new time.
					UpdateRecordInfo(null, null, DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));

					// The notification describes a barcode that did not move: MovedFrom and
					// MovedTo are both the current location, and the update type is the translated
					// damaged label. Site uses SiteObject.id, which the flag bar only exists for.
					var updatedBarcode = new ALCUpdatedBarcode();
					updatedBarcode.Barcode = record.Barcode;
					updatedBarcode.ItemNumber = record.ItemNumber;
					updatedBarcode.MovedFrom = record.Location;
					updatedBarcode.MovedTo = record.Location;
					updatedBarcode.Pressure = record.Pressure;
					updatedBarcode.Site = record.SiteObject.id;
					updatedBarcode.UpdateType = Definitions.Translation("TR-00191");

					App.Session.SendUpdateNotification(this, "null", Definitions.CreateUpdatedBarcodesString(new List<ALCUpdatedBarcode>() { updatedBarcode }));
				}
				else
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00155"), Definitions.Translation("TR-00032"));
					});
				}
			}
			else if (action == CylinderFlagAction.AlmostEmptyAndReorder)
			{
				// The almost-empty flag continues into the reorder flow on a worker thread.
				Task.Run(() => { ReOrder(); });				
			}
			else
			{                
				// Any other action, including Reorder and Cancel, shows the translated error
				// alert.
				Device.BeginInvokeOnMainThread(() =>
				{
                    DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00155"), Definitions.Translation("TR-00032"));
				});
			}
		}

		public void SetAsDamaged()
		{
		}

		/// <summary>
		/// Builds the "Gas" and "HardGoods" buckets that GoToOrderScreen expects. Item type "CG"
		/// goes to Gas and "HG" to HardGoods. Any other type, or a missing Item together with an
		/// empty ItemId, shows the error alert and restores previousContent. When only ItemId is
		/// known, the items are requested from the session instead.
		/// </summary>
		void ReOrder()
		{
			var itemsForOrderDictionary 		= new Dictionary<string, List<ALCItem>>();
			var gasItems 						= new List<ALCItem>();
			var hardGoodsItems 					= new List<ALCItem>();
			itemsForOrderDictionary.Add("Gas", gasItems);
			itemsForOrderDictionary.Add("HardGoods", hardGoodsItems);

			//Check if items are available in Items table
			if (record.Item != null)
			{
				var item = record.Item as ALCItem;
				if (item.ItemType == "CG")
				{
					itemsForOrderDictionary["Gas"].Add(item);
				}
				else if (item.ItemType == "HG")
				{
					itemsForOrderDictionary["HardGoods"].Add(item);
				}
				else
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00155"), Definitions.Translation("TR-00032"));

						if (previousContent != null)
						{
							Device.BeginInvokeOnMainThread(() =>
							{
								Content = previousContent;
							});
						}
					});
				}
			}
			else
			{
				if (String.IsNullOrEmpty(record.ItemId))
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00155"), Definitions.Translation("TR-00032"));

						if (previousContent != null)
						{
							Device.BeginInvokeOnMainThread(() =>
							{
								Content = previousContent;
							});
						}
					});
				}
				else
				{
					//Retrieve  items from SFC webservice
					var escapedItemId = record.ItemId.Replace("\\", "\\\\").Replace("'", "\\'");
					// The id is escaped before it is embedded in the quoted WHERE clause: a
					// backslash becomes two backslashes, and a single quote gets a backslash in
					// front. The session call receives this page. The screen is restored right
					// away and the method returns without navigating.
					App.Session.RetrieveItemsByClause(this, "WHERE Id='" + escapedItemId + "'", 0, record.ItemId);
					if (previousContent != null)
					{
						Device.BeginInvokeOnMainThread(() =>
						{
							Content = previousContent;
						});
					}
					return;
				}
			}

			//Go to orders page to order the cylinder
			GoToOrderScreen(itemsForOrderDictionary, null);
		}

		/// <summary>
		/// Either argument may be null. A null dictionary becomes empty Gas and HardGoods buckets,
		/// and items in itemsRecords are sorted into them by type, with types other than "CG" and
		/// "HG" dropped. The buckets go as "predefinedOrderItems" to PG_Sell for depot clerks,
		/// PG_SelectCustomer for ALC_ESR users and PG_Order for everyone else.
		/// </summary>
		public void GoToOrderScreen(Dictionary<string, List<ALCItem>> itemsForOrderDictionary = null, List<ALCItem> itemsRecords = null)
		{			
			if (itemsForOrderDictionary == null)
			{
				itemsForOrderDictionary 			= new Dictionary<string, List<ALCItem>>();
				var gasItems 						= new List<ALCItem>();
				var hardGoodsItems 					= new List<ALCItem>();
				itemsForOrderDictionary.Add("Gas", gasItems);
				itemsForOrderDictionary.Add("HardGoods", hardGoodsItems);
			}

			if (itemsRecords != null)
			{
				foreach (ALCItem item in itemsRecords)
				{
					if (item.ItemType == "CG")
					{
						itemsForOrderDictionary["Gas"].Add(item);
					}
					else if (item.ItemType == "HG")
					{
						itemsForOrderDictionary["HardGoods"].Add(item);
					}
				}
			}

			var paramDictionary = new Dictionary<string, Object>();
			paramDictionary.Add("predefinedOrderItems", itemsForOrderDictionary);

			Device.BeginInvokeOnMainThread(() =>
			{
				var shortcutMenuItem = new MenuItem()
				{
					Title = Definitions.Translation("TR-00057"),       // ORDER
					IconSource = "iconScan.png",
					TargetType = userType == ALCUserType.DepotClerk_User ? typeof(PG_Sell) : userType == ALCUserType.ALC_ESR_User ? typeof(PG_SelectCustomer) : typeof(PG_Order)
				};

				// Navigation goes through the root page's menu handling on the UI thread rather
				// than pushing onto this page's stack.
				RootPage.getInstance().NavigateTo(shortcutMenuItem, paramDictionary);
			});       
		}

		/// <summary>
		/// Reports the result of an update notification with a success or failure alert. It
		/// switches to the UI thread itself, so it can be called from a worker thread.
		/// </summary>
		public void NotificationStatus(bool state)
		{
			Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[PG_BarcodeDetail] [NotificationStatus] state = " + state.ToString());
			Device.BeginInvokeOnMainThread(async () =>
				{
				if (state)
				{
					await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00156"), Definitions.Translation("TR-00032"));
				}
				else
				{
					await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00157"), Definitions.Translation("TR-00032"));
				}
			});
		}       

        /// <summary>
        /// Restores the view saved by the Android PDF branches. It does nothing when no PDF was
        /// opened on Android.
        /// </summary>
        public void showPreviousContent()
        {
            if (currentView != null)
            {
                Content = currentView;
            }
        }

        /// <summary>
        /// Has two modes. With createBHRecord, it only starts a server history record and does not
        /// repaint; DisplayBHResult repaints after success. Without it, it only repaints the three
        /// status images for status. The last CreateBarcodeHistory argument is "true" for guests
        /// and "false" for everyone else.
        /// </summary>
        public void SetStatus(string status, bool createBHRecord = false)
        {
            // Loaded on every call, including repaint-only calls. The End_User and ALC_ESR_User
            // branches also read its AddComment flag.
            GuestUserData guestUser = Xamarin.Forms.DependencyService.Get<IApp>().LoadGuestUserData();

            if (createBHRecord)
            {
                //Create popup for comment
                if (userType == ALCUserType.Guest_User)
                {
                    // A guest needs stored guest data with a non-empty email and last name;
                    // otherwise the translated TR-00274 alert is shown and nothing is sent. With
                    // AddComment set, the comment popup takes over and CreateBHWithComment can
                    // finish the work.
                    if (guestUser != null)
                    {
                        if ((guestUser.Email != null) && (guestUser.Email != "") && (guestUser.LastName != null) && (guestUser.LastName != ""))
                        {
                            if (guestUser.AddComment)
                            {
                                Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, new AddCommentModal(this, status));
                            }
                            else
                            {
                                Comment = "";
                                Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                                Task.Run(() =>
                                {
                                    App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, Comment, "true");
                                });
                            }
                        }
                        else
                        {
                            DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00274"), Definitions.Translation("TR-00032"));
                        }
                    }
                    else
                    {
                        DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00274"), Definitions.Translation("TR-00032"));
                    }
                }
                else if ((userType == ALCUserType.End_User) || (userType == ALCUserType.ALC_ESR_User))
                {
                    // For these user types, missing guest data means no comment popup: an empty
                    // comment is sent straight away.
                    if (guestUser != null)
                    {
                        if (guestUser.AddComment)
                        {
                            Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, new AddCommentModal(this, status));
                        }
                        else
                        {
                            Comment = "";
                            Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                            Task.Run(() =>
                            {
                                App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, Comment, "false");
                            });
                        }
                    }
                    else
                    {

                        Comment = "";
                        Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                        Task.Run(() =>
                        {
                            App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, Comment, "false");
                        });
                    }
                }
                else
                {
                    // Any other user type sends the status with an empty comment, whatever the
                    // guest data holds.
                    Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                    Task.Run(() =>
                    {
                        App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, "", "false");
                    });
                }
            }
            else 
            {
                // With SiteForBH set, all three buttons are on screen, so each case sets all three
                // images. A status that matches none, such as "Unknown" or null, paints all three
                // plain.
                if (record.SiteForBH != null)
                {
                    if (status == BarcodeStatus.Full)
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Active" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse" + (!isEnglish ? "_fr" : "") + ".png");
                        emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else if (status == BarcodeStatus.InUse)
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Half" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Active" + (!isEnglish ? "_fr" : "") + ".png");
                        emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else if (status == BarcodeStatus.Empty)
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Half" + (!isEnglish ? "_fr" : "") + ".png");
                        emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty_Active" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else    //init without status
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse" + (!isEnglish ? "_fr" : "") + ".png");
                        emptyBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Empty" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                }
                else
                {
                    // Without SiteForBH the empty button is not in the row, so only two images
                    // change. An "Empty" status falls through to the plain images.
                    if (status == BarcodeStatus.Full)
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Active" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_NoSite" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else if (status == BarcodeStatus.InUse)
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full_Half" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_Active_NoSite" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                    else    //init without status
                    {
                        fullBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.Full" + (!isEnglish ? "_fr" : "") + ".png");
                        inUseBtn.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.Full_InUse_Empty.InUse_NoSite" + (!isEnglish ? "_fr" : "") + ".png");
                    }
                }
            }
        }


        /// <summary>
        /// Entry point for the comment popup. It shows the spinner, then sends the status and
        /// comment on a worker thread, flagged "true" for guests and "false" for everyone else.
        /// </summary>
        public void CreateBHWithComment(String comment, string status)
        {
            Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
            Task.Run(() =>
            {
                if (userType == ALCUserType.Guest_User)
                {
                    App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, comment, "true");
                }
                else
                {
                    App.Session.CreateBarcodeHistory(this, record.BarcodeId, status, comment, "false");
                }
            });
        }

        /// <summary>
        /// Pops the spinner first on every result. On success the record takes the new status and
        /// the buttons are repainted; for example, "Unknown" paints every button plain. On failure
        /// the record and images stay as they were and the translated error alert is shown.
        /// </summary>
        public void DisplayBHResult(bool result, string status = null)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _transparentSpinner.Navigation.PopPopupAsync();
                if (result)
                {
                    record.Status = status;
                    SetStatus(record.Status);
                }
                else
                {
                    DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
                }
            });
        }

		/// <summary>
		/// Runs on every Toggled event of whichever expiry switch was built. Trace for a guest
		/// without an email who turns the switch on: the flag is true, so it becomes false, the
		/// alert shows and the switch is set off; that raises Toggled again, the flag goes back to
		/// true and the switch is set off again with no further event.
		/// </summary>
		public void ProcessExpiryNotice()
		{
			if (!displayingExpiryResult)
			{                
				//Create popup for email address
				if (userType == ALCUserType.Guest_User)
				{
					GuestUserData guestUser = Xamarin.Forms.DependencyService.Get<IApp>().LoadGuestUserData();

					if (guestUser != null)
					{
                        if ((guestUser.Email != null) && (guestUser.Email != "") && (guestUser.LastName != null) && (guestUser.LastName != ""))
                        {
                            Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                            Task.Run(() =>
                            {
                                // The switch state is read on the worker thread when the task
                                // runs, not when the tap happened.
                                App.Session.SetAdvancedNotificationStatus(this, record, receiveExpiryNotice.IsToggled, guestUser);
                            });
                        }
                        else
                        {
                            if (expirySwitchToggled)
                            {
                                expirySwitchToggled = false;
                                DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00274"), Definitions.Translation("TR-00032"));
                            }
                            else
                            {
                                expirySwitchToggled = true;
                            }

                            receiveExpiryNotice.IsToggled = false;
                        }
					}
					else
					{
                        if (expirySwitchToggled)
                        {
                            expirySwitchToggled = false;
                            DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00274"), Definitions.Translation("TR-00032"));
                        }
                        else
                        {
                            expirySwitchToggled = true;
                        }

                        receiveExpiryNotice.IsToggled = false;
					}
				}
				else
				{
                	// Users other than guests send their choice without guest data. The spinner is
                	// popped in DisplayAdvancedNotificationResult.
                	Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, _transparentSpinner);
                	Task.Run(() => {
                    	App.Session.SetAdvancedNotificationStatus(this, record, receiveExpiryNotice.IsToggled, null);
                	});
				}
			}
			else
			{
				// A Toggled event raised by the failure rollback lands here. Clearing the flag
				// lets the next real tap send a request.
				displayingExpiryResult = false;
			}
		}

		/// <summary>
		/// On failure the flag is set before the switch is flipped back, because flipping it raises
		/// Toggled and ProcessExpiryNotice must ignore that one event. On success nothing changes
		/// besides popping the spinner.
		/// </summary>
		public void DisplayAdvancedNotificationResult(bool result)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_transparentSpinner.Navigation.PopPopupAsync();
				if (!result)
				{
					displayingExpiryResult = true;
					DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
					receiveExpiryNotice.IsToggled = !receiveExpiryNotice.IsToggled;
				}
			});
		}
	}
}
