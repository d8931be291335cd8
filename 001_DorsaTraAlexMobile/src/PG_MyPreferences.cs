/*
 * Builds a settings page whose sections depend on the session's user type: an account form, a
 * guest form stored on the device, toggles kept in device settings, order defaults taken from
 * order detail data, a version label that unlocks debug tools, and links that open terms and
 * privacy documents. The constructor either builds the page at once without order data or starts a
 * background retrieval that receives the page. DisplayPreferences builds all content on the main
 * thread. It creates the entries, oldValue_ baselines and update button that the CheckForChanges
 * methods, SaveGuestUserData and ShowUpdateResult later read, so those methods rely on it having
 * run first.
 */
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.Settings.Abstractions;
using Plugin.Settings;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile
{
    public class PG_MyPreferences : ALCBasePage
    {
        /// <summary>
        /// Read once in the constructor and never changed afterwards. Every branch in
        /// DisplayPreferences that decides which sections appear tests this value, so a page keeps
        /// the layout of the user type it was created with.
        /// </summary>
        private ALCUserType _userType;
        private int debugCounter = 0;   // This counter increases every time we tap on the "Version XXX" label - allows us to unlock the toggle to activate debug mode
        private StackLayout layoutRow_Debug;   // This stacklayout is only visible AND functional when the debug switch is toggled ON
		/// <summary>
		/// True only while the visible form differs from its baseline. CheckForChanges or
		/// CheckForChanges_GuestUser set it, and SaveGuestUserData clears it. Both update buttons
		/// ignore clicks while it is false, so a gray button does nothing.
		/// </summary>
		private bool changesToUpdate;
		/// <summary>
		/// One field serves both forms. The account branch and the guest branch each assign a new
		/// button, and their user type conditions exclude each other, so a build assigns at most
		/// one. Its color mirrors changesToUpdate: gray when nothing differs, brand blue when there
		/// is something to send.
		/// </summary>
		private ALCButton btnUpdate;

		/// <summary>
		/// Baselines captured when a form is built. Each is compared by value with the current text
		/// of its entry to decide whether the update button is enabled; SaveGuestUserData moves
		/// them to the saved values.
		/// </summary>
		private string oldValue_UserFName;
		private string oldValue_UserLName;
		private string oldValue_Email;
		private string oldValue_Phone;
		private string oldValue_MobilePhone;

		/// <summary>
		/// Baselines read only by the guest comparison. The expiry days baseline is kept as text,
		/// so the comparison is textual: a stored 90 becomes "90", and typing "090" counts as a
		/// change even though it parses to the same number.
		/// </summary>
		private string oldValue_ExpiryDays;
		private bool oldValue_AddComment;
		private bool oldValue_ReceiveNotification;


		/// <summary>
		/// Assigned by whichever form is built. The CheckForChanges methods and SaveGuestUserData
		/// read these controls directly, so those methods must not run before DisplayPreferences
		/// has created the matching entries.
		/// </summary>
		private Entry userFNameText;
		private Entry userLNameText;
		private Entry userEmailText;
		private Entry userPhoneText;
		/// <summary>
		/// Created only by the account form. The guest form has no mobile phone entry, which is why
		/// CheckForChanges_GuestUser leaves this field out.
		/// </summary>
		private Entry userMobilePhoneText;

		/// <summary>
		/// Guest form controls. userAddCommentText is also assigned by the add-comment row built
		/// for end users and ESR users, and those user types never get the guest form.
		/// </summary>
		private Entry userExpiryDays;
		private Switch userAddCommentText;
		private Switch userReceiveNotification;


		/// <summary>
		/// Public, so code holding a reference to this page can reach the site entry and the hidden
		/// site picker. Both are assigned only when the default site row is built: order data
		/// present and the user is neither a depot clerk nor an ESR user.
		/// </summary>
		public Entry siteEntry;
		public ALCPicker picker_defaultSite;
		/// <summary>
		/// Latest text of the expiry-days entry. Its TextChanged handler keeps it current so the
		/// advanced-notice switch can send the days the user sees, even before the entry loses
		/// focus. Set to "90" on each build unless the user dictionary holds a value.
		/// </summary>
		public String receiveNotificationDays;
		/// <summary>
		/// Current state of the advanced-notice switch. SetNotificationSettings(bool) writes it and
		/// SetNotificationSettings(string) reads it, so each save sends both settings together.
		/// </summary>
		public bool receivesAdvancedNotifications;
		/// <summary>
		/// Content saved just before an Android document is generated, so showPreviousContent can
		/// put it back. It stays null until then, and in that case showPreviousContent does
		/// nothing.
		/// </summary>
		View currentView;
		/// <summary>
		/// The parameters argument is not read. After setting title, icon and background and
		/// starting the loader, the constructor takes one of three paths. Logged-in depot clerks
		/// and ESR users, and end users, start a background retrieval of order detail data with
		/// this page passed in, and return without building content. Every other case builds the
		/// page immediately with null order data, which leaves out the default site row and every
		/// order-defaults row.
		/// </summary>
		public PG_MyPreferences(object parameters = null)
        {
            Title = Definitions.Translation("TR-00072");
            Icon = "iconMyPreferences.png";
            BackgroundColor = Definitions.ALCPageBackground250;
            // Reset only here, so each new page needs its own run of taps on the version label;
            // rebuilding the content through DisplayPreferences keeps the count.
            debugCounter = 0;
            // Started before the user type branch, so it is already showing while a background
            // retrieval runs.
            this.IsBusyLoading(true);   // We start the loader

            // Read before the logged-in check, because the end-user branch below uses it without
            // checking the login state.
            _userType = App.Session.GetUserType();
            if (App.Session.UserIsLoggedIn())
            {
                // Only reached when the session reports a logged-in user. A depot clerk or ESR
                // user who is not logged in falls through to the checks below.
                if (_userType == ALCUserType.DepotClerk_User || _userType == ALCUserType.ALC_ESR_User)
                {
                    Task.Run(() =>
                    {
                        // Runs off the UI thread so the constructor returns at once.
                        // DisplayPreferences marshals itself onto the main thread, so it can be
                        // invoked from this background work once data arrives.
                        App.Session.RetrieveOrderDetailData(this);
                    });
                    return;
                }
            }

            // Unlike the branch above, this test does not call UserIsLoggedIn, so any session
            // reporting an end user takes this path.
            if (_userType == ALCUserType.End_User)
            {
                Task.Run(() =>
                {
                    // Same retrieval as above with two extra arguments, null and "true"; the
                    // session decides what they select.
                    App.Session.RetrieveOrderDetailData(this, null, "true");
                });
                return;
            }

            // Reached by guests, users who are not logged in, and any other user type not caught
            // above. With null order data the site row stays an empty layout and the whole
            // order-defaults block is skipped.
            this.DisplayPreferences(null);
        }

        /// <summary>
        /// Builds the whole page into one vertical stack and installs it as Content through
        /// ALCTopMenu. orderDetailsData may be null; every use of it sits behind a null check.
        /// Sections are appended in a fixed order: account or guest form, preferences header, site
        /// row, add-comment, reminder and certificate switches, advanced notice and expiry days,
        /// scan instructions, receive email, order defaults, version row, debug tools, document
        /// links. Each run creates new controls and reassigns the shared fields.
        /// </summary>
        public void DisplayPreferences(ALCOrderDetailData orderDetailsData)
        {
            // The whole build runs inside BeginInvokeOnMainThread because callers may be on a
            // background task. Controls have to be created, and Content replaced, on the UI
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                RootPage.getInstance().DisplayHomeInBg();
                // Root stack that each section is appended to in order; ALCTopMenu wraps it at the
                // end.
                StackLayout layoutBase = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(5, 10, 5, 10)
                };

                // Dictionary of string fields for the current user. Every read from it below is
                // behind ContainsKey and falls back to an empty string, a default value or false,
                // so missing keys do not throw.
                var currentUser = App.Session.RetrieveCurrentUserDictionary();
                // Only display user information (Section is called "Account") if user is connected (Not guest User)
                if (_userType != ALCUserType.NotLoggedIn && _userType != ALCUserType.Guest_User && _userType != ALCUserType.ALC_ESR_User)
                {
                    // Account section header followed by a one-pixel gray rule; the same kind of
                    // rule separates most rows below.
                    Label labelAccountSection = new Label { TextColor = Color.Blue, Text = Definitions.Translation("TR-00253") };
                    layoutBase.Children.Add(labelAccountSection);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Last name, first name
                    var layoutRow_Profile11 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // The first-name label and its entry are each added straight to layoutBase as
                    // separate rows. layoutRow_Profile11 ends up holding only the last-name column
                    // between two spacers.
                    var layoutRow_Profile11Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    layoutRow_Profile11Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00039"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Profile11Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Profile11Left);
                    StackLayout layoutRow_Profile11Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    // The entry text and the baseline on the next line use the same expression, so
                    // they start equal and the button starts gray. Example: a missing first name
                    // gives "" for both, and typing one character makes CheckForChanges enable the
                    // button.
                    userFNameText = new Entry() { TextColor = Color.FromHex("333333"), Text = (currentUser.ContainsKey("OFD_UserFirstName") ? currentUser["OFD_UserFirstName"] : ""), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_UserFName = currentUser.ContainsKey("OFD_UserFirstName") ? currentUser["OFD_UserFirstName"] : "";
					// The handler is attached after the initial text is set, so building the entry
					// does not trigger a comparison. After that, each edit re-runs CheckForChanges
					// over all five account fields.
					userFNameText.TextChanged += (sender, e) =>
					{
						CheckForChanges();
					};


                    layoutRow_Profile11Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile11Right.Children.Add(userFNameText);
                    layoutRow_Profile11Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Profile11Right);

                    // Last name
                    var layoutRow_Profile12 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    // Last name follows the first-name pattern: entry text and baseline come from
                    // the same key, and the handler is attached after the text is set.
                    userLNameText = new Entry() { TextColor = Color.FromHex("333333"), Text = (currentUser.ContainsKey("OFD_UserLastName") ? currentUser["OFD_UserLastName"] : ""), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_UserLName = currentUser.ContainsKey("OFD_UserLastName") ? currentUser["OFD_UserLastName"] : "";
					userLNameText.TextChanged += (sender, e) =>
					{
						CheckForChanges();
					};
					layoutRow_Profile12.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00041"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Profile12.Children.Add(userLNameText);
                    layoutRow_Profile11.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile11.Children.Add(layoutRow_Profile12);
                    layoutRow_Profile11.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Profile11);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Email Address
                    var layoutRow_Profile13 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Profile13Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Start
                    };
                    layoutRow_Profile13Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00047"), VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Profile13Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile13.Children.Add(layoutRow_Profile13Left);
                    StackLayout layoutRow_Profile13Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    // Unlike the guest email entry, this one keeps the default keyboard; the value
                    // is still compared as plain text.
                    userEmailText = new Entry() { TextColor = Color.FromHex("333333"), Text = (currentUser.ContainsKey("OFD_UserEmail") ? currentUser["OFD_UserEmail"] : ""), VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_Email = currentUser.ContainsKey("OFD_UserEmail") ? currentUser["OFD_UserEmail"] : "";
					userEmailText.TextChanged += (sender, e) =>
					{
						CheckForChanges();
					};
					layoutRow_Profile13Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile13Right.Children.Add(userEmailText);
                    layoutRow_Profile13Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile13.Children.Add(layoutRow_Profile13Right);
                    layoutBase.Children.Add(layoutRow_Profile13);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Phone
                    var layoutRow_Profile14 = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Profile14Left = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.End
                    };
                    // This row, labeled TR-00045, holds the mobile phone entry, and the next row,
                    // labeled TR-00043, holds userPhoneText. UpdateProfileSettings receives phone
                    // before mobile phone, so that argument order must stay matched to the entries
                    // if the rows are rearranged.
                    layoutRow_Profile14Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00045"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_Profile14Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile14.Children.Add(layoutRow_Profile14Left);
                    StackLayout layoutRow_Profile14Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    // Mobile phone entry, compared as one of the five account fields and sent as
                    // the last argument of the profile update.
                    userMobilePhoneText = new Entry() { TextColor = Color.FromHex("333333"), Text = (currentUser.ContainsKey("OFD_UserMobilePhone") ? currentUser["OFD_UserMobilePhone"] : ""), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_MobilePhone = currentUser.ContainsKey("OFD_UserMobilePhone") ? currentUser["OFD_UserMobilePhone"] : "";
					userMobilePhoneText.TextChanged += (sender, e) =>
					{
						CheckForChanges();
					};
					layoutRow_Profile14Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile14Right.Children.Add(userMobilePhoneText);
                    layoutRow_Profile14Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile14.Children.Add(layoutRow_Profile14Right);
                    layoutBase.Children.Add(layoutRow_Profile14);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Work Phone
                    var layoutRow_Profile15 = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Profile15Left = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.End
                    };
                    layoutRow_Profile15Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00043"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_Profile15Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile15.Children.Add(layoutRow_Profile15Left);
                    StackLayout layoutRow_Profile15Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    userPhoneText = new Entry() { TextColor = Color.FromHex("333333"), Text = (currentUser.ContainsKey("OFD_UserPhone") ? currentUser["OFD_UserPhone"] : ""), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_Phone = currentUser.ContainsKey("OFD_UserPhone") ? currentUser["OFD_UserPhone"] : "";
					userPhoneText.TextChanged += (sender, e) =>
					{
						CheckForChanges();
					};
					layoutRow_Profile15Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile15Right.Children.Add(userPhoneText);
                    layoutRow_Profile15Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Profile15.Children.Add(layoutRow_Profile15Right);
                    layoutBase.Children.Add(layoutRow_Profile15);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Account Number
                    var layoutRow_Profile17 = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };

                    var layoutRow_Profile17Left = new StackLayout
                    {
                        Padding = new Thickness(20, 10),
                        HorizontalOptions = LayoutOptions.StartAndExpand,

                    };
                    var Account = new Label
                    {
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.StartAndExpand,

                    };
                    // Read-only account number. It shows "Account#: " followed by the stored
                    // value, or just the prefix when the key is missing.
                    Account.Text = "Account#: " + (currentUser.ContainsKey("OFD_Oracle_Account_Number__c") ? currentUser["OFD_Oracle_Account_Number__c"] : "");
                    layoutRow_Profile17Left.Children.Add(Account);
                    layoutRow_Profile17.Children.Add(layoutRow_Profile17Left);

                    // Starts gray to match changesToUpdate being false; CheckForChanges recolors
                    // it on every edit.
                    btnUpdate = new ALCButton
                    {
                        Text = " " + Definitions.Translation("TR-00205") + " ",
                        HorizontalOptions = LayoutOptions.Fill,
                        BorderRadius = 15,
                        BackgroundColor = Color.Gray
                    };
                    btnUpdate.Clicked += (sender, args) =>
                    {
                        // Clicks while the form matches its baselines are ignored. Otherwise the
                        // five current texts go to the session in the order first name, last name,
                        // email, phone, mobile phone, with this page passed along.
                        if (changesToUpdate)
                        {
                            App.Session.UpdateProfileSettings(this, userFNameText.Text, userLNameText.Text, userEmailText.Text, userPhoneText.Text, userMobilePhoneText.Text);
                        }
                    };
                    layoutRow_Profile17.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.FillAndExpand });
                    layoutRow_Profile17.Children.Add(btnUpdate);
                    layoutRow_Profile17.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutBase.Children.Add(layoutRow_Profile17);
                    layoutBase.Children.Add(new BoxView { HeightRequest = 10 });


                }

                // Default Site
                StackLayout layoutRow_3 = new StackLayout();
                // Built only when order data is present and the user is neither a depot clerk nor
                // an ESR user. In every other case the empty layout created above is still added
                // under the preferences header, so nothing shows in its place.
                if (orderDetailsData != null && _userType != ALCUserType.DepotClerk_User && _userType != ALCUserType.ALC_ESR_User)
                {
                    // ESR user doesn't have access to other site and order history functionality
                    layoutRow_3 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };


                    StackLayout layoutRow_3Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand
                    };
                    layoutRow_3Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00075"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_3Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_3.Children.Add(layoutRow_3Left);
                    // Stored site id from device settings, compared below with each site's id.
                    String defaultSite = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("Default_Site");

                    // The picker is filled but hidden; it holds the list of names and the current
                    // index. siteEntry is what the user sees and taps.
                    picker_defaultSite = new ALCPicker { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.Center, BackgroundColor = Definitions.Color245 };
                    // Items are added in the dictionary's enumeration order. When a site's id
                    // equals the stored id, its index is taken as Items.Count - 1 right after the
                    // add. Example: sites A, B, C with the stored id matching B gives
                    // SelectedIndex 1 and title B. With no match SelectedIndex stays -1.
                    foreach (KeyValuePair<string, ALCSite> site in orderDetailsData.SiteRecords)
                    {
                        ALCSite thisSite = site.Value;
                        picker_defaultSite.Items.Add(thisSite.Name);
                        if (defaultSite == thisSite.id)
                        {
                            picker_defaultSite.SelectedIndex = (picker_defaultSite.Items.Count - 1);
                            picker_defaultSite.Title = thisSite.Name;
                        }
                    }

                    // Attached after the initial selection is set, so restoring the stored site
                    // neither tracks an event nor rewrites the setting. On a real change the
                    // chosen name is mapped back to an id by comparing names. Each site with that
                    // name writes its id, so with duplicate names the last one enumerated is kept.
                    picker_defaultSite.SelectedIndexChanged += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Paramétres", "Click", "Site", 82);
                        String selectedSite = picker_defaultSite.Items[picker_defaultSite.SelectedIndex];
                        foreach (KeyValuePair<string, ALCSite> site in orderDetailsData.SiteRecords)
                        {
                            ALCSite thisSite = site.Value;
                            if (selectedSite == thisSite.Name)
                            {
                                Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("Default_Site", thisSite.id);
                            }
                        }
                    };
                    picker_defaultSite.IsVisible = false;

                    siteEntry = new Entry();
                    // Shows the restored site name only when a stored id matched. Otherwise the
                    // entry stays empty and its placeholder shows.
                    if (picker_defaultSite.SelectedIndex != -1)
                    {
                        siteEntry.Text = picker_defaultSite.Items[picker_defaultSite.SelectedIndex];
                    }
                    siteEntry.Placeholder = Definitions.Translation("TR-00008");
                    // Focusing the entry opens a modal list built from the picker's names, with
                    // this page passed in. Unfocusing right away lets a later tap focus it again
                    // and reopen the list. PushModalAsync is not awaited, so Unfocus runs while
                    // the modal is still opening.
                    siteEntry.Focused += (sender, e) =>
                    {
                        Navigation.PushModalAsync(new PG_OrderDetails_Add(this, picker_defaultSite.Items.ToList()));
                        siteEntry.Unfocus();
                    };

                    layoutRow_3.Children.Add(picker_defaultSite);
                    layoutRow_3.Children.Add(siteEntry);
                }

                // Guest user profile
                if (_userType == ALCUserType.Guest_User)
                {
                    // Guest values come from device storage. When none exist yet, a blank
                    // GuestUserData is created and saved at once, so the form and later loads
                    // start from a stored record.
                    GuestUserData guestUserData = Xamarin.Forms.DependencyService.Get<IApp>().LoadGuestUserData();
                    if (guestUserData == null)
                    {
                        guestUserData = new GuestUserData();
                        Xamarin.Forms.DependencyService.Get<IApp>().SaveGuestUserData(guestUserData);
                    }

                    // First name, last name
                    var layoutRow_Guest11 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Guest11Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    layoutRow_Guest11Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00039"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Guest11Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Guest11Left);
                    var layoutRow_Guest11Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    // Entries start from the stored guest values and the baselines copy the same
                    // values, so the button starts gray. Guest edits call
                    // CheckForChanges_GuestUser, which also compares the two switches and the
                    // expiry days.
                    userFNameText = new Entry() { TextColor = Color.FromHex("333333"), Text = guestUserData.FirstName, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_UserFName = guestUserData.FirstName;
                    userFNameText.TextChanged += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_Guest11Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest11Right.Children.Add(userFNameText);
                    layoutRow_Guest11Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Guest11Right);

                    var layoutRow_Guest12 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    userLNameText = new Entry() { TextColor = Color.FromHex("333333"), Text = guestUserData.LastName, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_UserLName = guestUserData.LastName;
                    userLNameText.TextChanged += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_Guest12.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00041"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Guest12.Children.Add(userLNameText);
                    layoutRow_Guest11.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest11.Children.Add(layoutRow_Guest12);
                    layoutRow_Guest11.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutBase.Children.Add(layoutRow_Guest11);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Email Address
                    var layoutRow_Guest13 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Guest13Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Start
                    };
                    layoutRow_Guest13Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00047"), VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = 12 });
                    layoutRow_Guest13Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest13.Children.Add(layoutRow_Guest13Left);
                    var layoutRow_Guest13Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    userEmailText = new Entry() { TextColor = Color.FromHex("333333"), Text = guestUserData.Email, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, Keyboard = Keyboard.Email };
                    oldValue_Email = guestUserData.Email;
                    userEmailText.TextChanged += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_Guest13Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest13Right.Children.Add(userEmailText);
                    layoutRow_Guest13Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest13.Children.Add(layoutRow_Guest13Right);
                    layoutBase.Children.Add(layoutRow_Guest13);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Phone
                    var layoutRow_Guest14 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_Guest14Left = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.End
                    };
                    layoutRow_Guest14Left.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00043"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_Guest14Left.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest14.Children.Add(layoutRow_Guest14Left);
                    var layoutRow_Guest14Right = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                    userPhoneText = new Entry() { TextColor = Color.FromHex("333333"), Text = guestUserData.Phone, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    oldValue_Phone = guestUserData.Phone;
                    userPhoneText.TextChanged += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_Guest14Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest14Right.Children.Add(userPhoneText);
                    layoutRow_Guest14Right.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Guest14.Children.Add(layoutRow_Guest14Right);
                    layoutBase.Children.Add(layoutRow_Guest14);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Add comment
                    var layoutRow_GuestComment = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_GuestCommentLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    // Switch state is set in the initializer before Toggled is attached, so
                    // building the switch does not count as a change.
                    userAddCommentText = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = guestUserData.AddComment };
                    oldValue_AddComment = guestUserData.AddComment;
                    userAddCommentText.Toggled += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_GuestCommentLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestCommentLeft.Children.Add(userAddCommentText);
                    layoutRow_GuestCommentLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestComment.Children.Add(layoutRow_GuestCommentLeft);
                    var layoutRow_GuestCommentRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_GuestCommentRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00273"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_GuestCommentRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestComment.Children.Add(layoutRow_GuestCommentRight);
                    layoutBase.Children.Add(layoutRow_GuestComment);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Receive advanced notification
                    var layoutRow_GuestNotification = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_GuestNotificationLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    userReceiveNotification = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = guestUserData.ReceiveAdvancedNotification };
                    oldValue_ReceiveNotification = guestUserData.ReceiveAdvancedNotification;
                    userReceiveNotification.Toggled += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_GuestNotificationLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestNotificationLeft.Children.Add(userReceiveNotification);
                    layoutRow_GuestNotificationLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestNotification.Children.Add(layoutRow_GuestNotificationLeft);
                    var layoutRow_GuestNotificationRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_GuestNotificationRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00276"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_GuestNotificationRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestNotification.Children.Add(layoutRow_GuestNotificationRight);
                    layoutBase.Children.Add(layoutRow_GuestNotification);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Notification days before expiry
                    var layoutRow_GuestExpiry = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_GuestExpiryLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    // The stored integer is shown as text with a numeric keyboard.
                    // SaveGuestUserData parses the text again and catches text that does not
                    // parse.
                    userExpiryDays = new Entry { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, Text = guestUserData.AdvancedNotificationDays.ToString(), Keyboard = Keyboard.Numeric, WidthRequest = 50 };
                    oldValue_ExpiryDays = guestUserData.AdvancedNotificationDays.ToString();
                    userExpiryDays.TextChanged += (sender, e) =>
                    {
                        CheckForChanges_GuestUser();
                    };
                    layoutRow_GuestExpiryLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestExpiryLeft.Children.Add(userExpiryDays);
                    layoutRow_GuestExpiryLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestExpiry.Children.Add(layoutRow_GuestExpiryLeft);
                    var layoutRow_GuestExpiryRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_GuestExpiryRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00275"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_GuestExpiryRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_GuestExpiry.Children.Add(layoutRow_GuestExpiryRight);
                    layoutBase.Children.Add(layoutRow_GuestExpiry);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });

                    // Update button
                    var layoutRow_GuestUpdate = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // Starts gray; CheckForChanges_GuestUser recolors it as the guest fields
                    // change.
                    btnUpdate = new ALCButton
                    {
                        Text = " " + Definitions.Translation("TR-00205") + " ",
                        HorizontalOptions = LayoutOptions.Fill,
                        BorderRadius = 15,
                        BackgroundColor = Color.Gray
                    };
                    btnUpdate.Clicked += (sender, args) =>
                    {
                        // Same gate as the account button, but the save is local first:
                        // SaveGuestUserData stores the record, moves the baselines, and then
                        // creates a contact in the background.
                        if (changesToUpdate)
                        {
                            SaveGuestUserData();
                        }
                    };
                    layoutRow_GuestUpdate.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.FillAndExpand });
                    layoutRow_GuestUpdate.Children.Add(btnUpdate);
                    layoutRow_GuestUpdate.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutBase.Children.Add(layoutRow_GuestUpdate);
                    layoutBase.Children.Add(new BoxView { HeightRequest = 10 });
                }

                // Notification days before expiry
                var layoutRow_ExpiryDays = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Definitions.Color245
                };
                // Defaults to "90" when the user dictionary has no days field. The value is kept
                // as text, exactly as stored.
                receiveNotificationDays = "90";
                if (currentUser.ContainsKey("OFD_Notification_before_expiry_date_days__c"))
                {
                    receiveNotificationDays = currentUser["OFD_Notification_before_expiry_date_days__c"];
                }
                // Built for every user type, but added to the page further down only for types
                // other than ESR and guest.
                Entry receiveNotificationDateEntry = new Entry { Keyboard = Keyboard.Numeric, Text = receiveNotificationDays, WidthRequest = 50 };
                // Leaving the entry saves the days through SetNotificationSettings(string). Typing
                // alone only updates receiveNotificationDays.
                receiveNotificationDateEntry.Unfocused += (sender, e) =>
                {
                    SetNotificationSettings(receiveNotificationDateEntry.Text);
                };
                // Keeps the field current so a switch toggle sends the days now on screen.
                // Example: the user types 30 and toggles the switch without leaving the entry;
                // SetNotificationSettings(true) then sends "True" with "30".
                receiveNotificationDateEntry.TextChanged += (sender, e) =>
                {
                    receiveNotificationDays = receiveNotificationDateEntry.Text;
                };
                layoutRow_ExpiryDays.Children.Add(new BoxView { WidthRequest = 10 });
                layoutRow_ExpiryDays.Children.Add(receiveNotificationDateEntry);
                layoutRow_ExpiryDays.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                layoutRow_ExpiryDays.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00275"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                layoutRow_ExpiryDays.Children.Add(new BoxView { WidthRequest = 10 });

                // Receive advanced expiry notice
                var layoutRow_ReceiveNotification = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Definitions.Color245
                };
                // Reset on every build, then set to true only for the exact spellings "true",
                // "True" or "TRUE". Any other value, such as "yes" or "tRue", leaves it false.
                receivesAdvancedNotifications = false;
                if (currentUser.ContainsKey("OFD_Receives_advanced_expiry_notice__c"))
                {
                    if (currentUser["OFD_Receives_advanced_expiry_notice__c"] == "true" || currentUser["OFD_Receives_advanced_expiry_notice__c"] == "True" || currentUser["OFD_Receives_advanced_expiry_notice__c"] == "TRUE")
                    {
                        receivesAdvancedNotifications = true;
                    }
                }
                // IsToggled is set in the initializer, before Toggled is attached, so showing the
                // stored state does not send a save.
                Switch switch_ReceiveNotification = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = receivesAdvancedNotifications };
                switch_ReceiveNotification.WidthRequest = 100;
                switch_ReceiveNotification.HeightRequest = 25;
                // Takes the new state from the event value. SetNotificationSettings(bool) sends it
                // in the background together with the current days text.
                switch_ReceiveNotification.Toggled += (sender, e) =>
                {
                    bool isToggled = e.Value;
                    SetNotificationSettings(isToggled);
                };
                layoutRow_ReceiveNotification.Children.Add(new BoxView { WidthRequest = 10 });
                layoutRow_ReceiveNotification.Children.Add(switch_ReceiveNotification);
                layoutRow_ReceiveNotification.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                layoutRow_ReceiveNotification.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00276"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                layoutRow_ReceiveNotification.Children.Add(new BoxView { WidthRequest = 10 });

                // Scan barcode instructions
                var layoutRow_ScanInstructions = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Definitions.Color245
                };
                Switch switch_ScanInstructions = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // Device setting stored as the strings "true" and "false". Any other or missing
                // value shows the switch off.
                switch_ScanInstructions.IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("ScanBarcodeInstructions") == "true";
                switch_ScanInstructions.WidthRequest = 100;
                switch_ScanInstructions.HeightRequest = 25;
                // Each toggle calls GASConnect.Track_App_Event with fixed arguments and writes the
                // new state straight to device settings. This row has no update button.
                switch_ScanInstructions.Toggled += (sender, e) =>
                {
                    GASConnect.Track_App_Event("Paramétres", "Click", "Conseils_Scan", 80);
                    bool isToggled = e.Value;
                    Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("ScanBarcodeInstructions", isToggled ? "true" : "false");
                };
                layoutRow_ScanInstructions.Children.Add(new BoxView { WidthRequest = 10 });
                layoutRow_ScanInstructions.Children.Add(switch_ScanInstructions);
                layoutRow_ScanInstructions.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                layoutRow_ScanInstructions.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00073"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                layoutRow_ScanInstructions.Children.Add(new BoxView { WidthRequest = 10 });

                // A black rule and a spacer close the account or guest part before the preferences
                // header.
                layoutBase.Children.Add(new BoxView { Color = Color.Black, HeightRequest = 1 });
                layoutBase.Children.Add(new BoxView { HeightRequest = 10 });

                Label labelPreferencesSection = new Label { TextColor = Color.Blue, Text = Definitions.Translation("TR-00254") };
                layoutBase.Children.Add(labelPreferencesSection);
                layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                // Added even when the site row was never built; in that case it is an empty
                // layout.
                layoutBase.Children.Add(layoutRow_3);

                // Add comment
                if (_userType == ALCUserType.End_User || _userType == ALCUserType.ALC_ESR_User)
                {
                    // End users and ESR users get the add-comment switch in the preferences
                    // section instead of in a guest form. It uses the same guest record store,
                    // creating and saving a blank record when none exists.
                    GuestUserData guestUserData = Xamarin.Forms.DependencyService.Get<IApp>().LoadGuestUserData();
                    if (guestUserData == null)
                    {
                        guestUserData = new GuestUserData();
                        Xamarin.Forms.DependencyService.Get<IApp>().SaveGuestUserData(guestUserData);
                    }
                    var layoutRow_AddComment = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 5, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_AddCommentLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    userAddCommentText = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = guestUserData.AddComment };
                    oldValue_AddComment = guestUserData.AddComment;
                    // This row has no update button: each toggle writes the new state into the
                    // loaded record and saves it immediately. The handler keeps the instance
                    // loaded during this build and saves that same instance each time.
                    userAddCommentText.Toggled += (sender, e) =>
                    {
                        guestUserData.AddComment = userAddCommentText.IsToggled;
                        Xamarin.Forms.DependencyService.Get<IApp>().SaveGuestUserData(guestUserData);
                    };
                    layoutRow_AddCommentLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_AddCommentLeft.Children.Add(userAddCommentText);
                    layoutRow_AddCommentLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_AddComment.Children.Add(layoutRow_AddCommentLeft);
                    var layoutRow_AddCommentRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_AddCommentRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00273"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_AddCommentRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_AddComment.Children.Add(layoutRow_AddCommentRight);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_AddComment);
                }

                // Order reminder and certificate of analysis
                if (_userType == ALCUserType.End_User)
                {
                    var layoutRow_OrderReminder = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 5, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_OrderReminderLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    bool receiveOrderReminder = false;
                    // Accepts the same three spellings as the advanced-notice field; a missing key
                    // means off.
                    if (currentUser.ContainsKey("OFD_Receive_Order_Reminder__c"))
                    {
                        if (currentUser["OFD_Receive_Order_Reminder__c"] == "true" || currentUser["OFD_Receive_Order_Reminder__c"] == "True" || currentUser["OFD_Receive_Order_Reminder__c"] == "TRUE")
                        {
                            receiveOrderReminder = true;
                        }
                    }
                    Switch rorSwitch = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = receiveOrderReminder };
                    // Sends bool.ToString(), that is "True" or "False", which is one of the
                    // spellings accepted when the field is read back. The call runs on a
                    // background task, so the switch shows the new state without waiting for the
                    // outcome.
                    rorSwitch.Toggled += (sender, e) =>
                    {
                        Task.Run(() =>
                        {
                            App.Session.UpdateContactFields(rorSwitch.IsToggled.ToString(), "Receive_Order_Reminder__c");
                        });
                    };
                    layoutRow_OrderReminderLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_OrderReminderLeft.Children.Add(rorSwitch);
                    layoutRow_OrderReminderLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_OrderReminder.Children.Add(layoutRow_OrderReminderLeft);
                    var layoutRow_OrderReminderRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_OrderReminderRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00302"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_OrderReminderRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_OrderReminder.Children.Add(layoutRow_OrderReminderRight);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_OrderReminder);

                    var layoutRow_Certificate = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 5, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    var layoutRow_CertificateLeft = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand };
                    bool receiveCertificate = false;
                    if (currentUser.ContainsKey("OFD_Receive_Certificate_of_Analysis__c"))
                    {
                        if (currentUser["OFD_Receive_Certificate_of_Analysis__c"] == "true" || currentUser["OFD_Receive_Certificate_of_Analysis__c"] == "True" || currentUser["OFD_Receive_Certificate_of_Analysis__c"] == "TRUE")
                        {
                            receiveCertificate = true;
                        }
                    }
                    Switch rcoaSwitch = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand, IsToggled = receiveCertificate };
                    rcoaSwitch.Toggled += (sender, e) =>
                    {
                        // Same pattern as the order reminder switch, for the certificate field
                        // name.
                        Task.Run(() =>
                        {
                            App.Session.UpdateContactFields(rcoaSwitch.IsToggled.ToString(), "Receive_Certificate_of_Analysis__c");
                        });
                    };
                    layoutRow_CertificateLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_CertificateLeft.Children.Add(rcoaSwitch);
                    layoutRow_CertificateLeft.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Certificate.Children.Add(layoutRow_CertificateLeft);
                    var layoutRow_CertificateRight = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
                    layoutRow_CertificateRight.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00303"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_CertificateRight.Children.Add(new BoxView { WidthRequest = 10, HeightRequest = 10 });
                    layoutRow_Certificate.Children.Add(layoutRow_CertificateRight);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_Certificate);
                }

                // Advanced notice and expiry days rows appear for every type except ESR and guest;
                // guests set the same two options in their own form.
                if (_userType != ALCUserType.ALC_ESR_User && _userType != ALCUserType.Guest_User)
                {
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_ReceiveNotification);
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_ExpiryDays);
                }

                layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                // The scan instructions row is added for every user type.
                layoutBase.Children.Add(layoutRow_ScanInstructions);

                // Receive email
                if (_userType == ALCUserType.End_User)
                {
                    var layoutRow_ReceiveEmail = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // Device setting "ReceiveEmail", read and written as "true" or "false"; this
                    // row appears only for end users.
                    Switch switch_ReceiveEmail = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                    switch_ReceiveEmail.IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("ReceiveEmail") == "true";
                    switch_ReceiveEmail.WidthRequest = 100;
                    switch_ReceiveEmail.HeightRequest = 25;
                    switch_ReceiveEmail.Toggled += (sender, e) =>
                    {
                        bool isToggled = e.Value;
                        Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("ReceiveEmail", isToggled ? "true" : "false");
                    };
                    layoutRow_ReceiveEmail.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutRow_ReceiveEmail.Children.Add(switch_ReceiveEmail);
                    layoutRow_ReceiveEmail.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutRow_ReceiveEmail.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00237"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_ReceiveEmail.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_ReceiveEmail);
                }

                // All rows from here to the version row need order data. With null order data, the
                // order list, warehouse, payment, shipment, GPS and profile link rows are all left
                // out.
                if (orderDetailsData != null)
                {
                    // Order from my list
                    var layoutRow_OrderFromMyList = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // Device setting "OrderFromMyList", using the same "true"/"false" convention;
                    // each change also calls GASConnect.Track_App_Event.
                    Switch switch_OrderFromMyList = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                    switch_OrderFromMyList.IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("OrderFromMyList") == "true";
                    switch_OrderFromMyList.WidthRequest = 100;
                    switch_OrderFromMyList.HeightRequest = 25;
                    switch_OrderFromMyList.Toggled += (sender, e) =>
                    {
                        GASConnect.Track_App_Event("Paramétres", "Click", "Commander_Liste", 81);
                        bool isToggled = e.Value;
                        Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("OrderFromMyList", isToggled ? "true" : "false");
                    };
                    layoutRow_OrderFromMyList.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutRow_OrderFromMyList.Children.Add(switch_OrderFromMyList);
                    layoutRow_OrderFromMyList.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutRow_OrderFromMyList.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00074"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_OrderFromMyList.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_OrderFromMyList);

                    // Warehouse
                    StackLayout layoutRow_Warehouse = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // The warehouse picker lists the warehouse keys and stores the chosen key.
                    // When the stored key exists in the records it becomes the picker title;
                    // otherwise the title is the translated label. No SelectedIndex is set, so the
                    // current choice shows only as the title.
                    String defaultWarehouse = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("Warehouse");
                    Dictionary<string, string> warehouseRecords = orderDetailsData.WarehouseRecords;
                    String defaultWarehouseString = warehouseRecords.ContainsKey(defaultWarehouse) ? defaultWarehouse : Definitions.Translation("TR-00194");

                    Picker picker_defaultWarehouse = new Picker { Title = defaultWarehouseString, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, WidthRequest = 125 };
                    foreach (KeyValuePair<string, string> warehouse in warehouseRecords)
                    {
                        picker_defaultWarehouse.Items.Add(warehouse.Key);
                    }
                    picker_defaultWarehouse.SelectedIndexChanged += (sender, args) =>
                    {
                        String selectedWarehouse = picker_defaultWarehouse.Items[picker_defaultWarehouse.SelectedIndex];
                        Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("Warehouse", selectedWarehouse);
                    };
                    layoutRow_Warehouse.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutRow_Warehouse.Children.Add(picker_defaultWarehouse);
                    layoutRow_Warehouse.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutRow_Warehouse.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00194"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_Warehouse.Children.Add(new BoxView { WidthRequest = 10 });
                    // Built for every user with order data, but added to the page only for ESR
                    // users.
                    if (_userType == ALCUserType.ALC_ESR_User)
                    {
                        layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                        layoutBase.Children.Add(layoutRow_Warehouse);
                    }

                    // Payment method
                    StackLayout layoutRow_4 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    // The payment and shipment pickers show dictionary values but store keys, so
                    // each handler maps the chosen display text back to its key.
                    Dictionary<string, string> paymentMethodRecords = orderDetailsData.PaymentMethods;
                    String defaultPaymentMethod = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("Default_PaymentMethod");
                    String defaultPaymentMethodString = paymentMethodRecords.ContainsKey(defaultPaymentMethod) ? paymentMethodRecords[defaultPaymentMethod] : Definitions.Translation("TR-00078");

                    Picker picker_defaultPaymentMethod = new Picker { Title = defaultPaymentMethodString, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, WidthRequest = 125 };
                    foreach (KeyValuePair<string, string> paymentMethod in paymentMethodRecords)
                    {
                        picker_defaultPaymentMethod.Items.Add(paymentMethod.Value);
                        // && binds tighter than ||, so this reads: the stored key equals this key,
                        // or (the key is "On account" and the user is an end user or depot clerk
                        // and the stored value is "Payment_"). Example: stored "Payment_", an end
                        // user, records {"Card":"Card", "On account":"Account"} selects index 1. A
                        // stored "Card" selects index 0 for any user type.
                        if (defaultPaymentMethod == paymentMethod.Key || (paymentMethod.Key == "On account" && (_userType == ALCUserType.End_User || _userType == ALCUserType.DepotClerk_User)) && (defaultPaymentMethod == "Payment_"))
                        {
                            picker_defaultPaymentMethod.SelectedIndex = (picker_defaultPaymentMethod.Items.Count - 1);
                        }
                    }
                    // Attached after the initial index is set, so preselection does not fire it.
                    // If two methods share a display value, each match writes its key and the last
                    // one enumerated is kept.
                    picker_defaultPaymentMethod.SelectedIndexChanged += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Paramétres", "Click", "Méthode_Paiement", 83);
                        String selectedPaymentMethodString = picker_defaultPaymentMethod.Items[picker_defaultPaymentMethod.SelectedIndex];
                        foreach (KeyValuePair<string, string> paymentMethod in paymentMethodRecords)
                        {
                            if (selectedPaymentMethodString == paymentMethod.Value)
                            {
                                Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("Default_PaymentMethod", paymentMethod.Key);
                            }
                        }
                    };
                    layoutRow_4.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutRow_4.Children.Add(picker_defaultPaymentMethod);
                    layoutRow_4.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutRow_4.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00076"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_4.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_4);

                    // Shipment method
                    var layoutRow_Debug_24 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        Padding = new Thickness(0, 0, 0, 0),
                        BackgroundColor = Definitions.Color245
                    };
                    Dictionary<string, string> shipmentMethodRecords = orderDetailsData.ShipmentMethods;
                    String defaultShipmentMethod = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("Default_ShipmentMethod");
                    // The title shows the display value of the stored key, or the translated label
                    // when that key is absent.
                    String defaultShipmentMethodString = shipmentMethodRecords.ContainsKey(defaultShipmentMethod) ? shipmentMethodRecords[defaultShipmentMethod] : Definitions.Translation("TR-00079");

                    Picker picker_defaultShipmentMethod = new Picker { Title = defaultShipmentMethodString, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, WidthRequest = 125 };
                    foreach (KeyValuePair<string, string> shipmentMethod in shipmentMethodRecords)
                    {
                        // Users other than ESR only get values whose first three characters are
                        // not "AL-"; ESR users get every value.
                        if (_userType != ALCUserType.ALC_ESR_User)
                        {
                            // ESR user doesn't have access to AL Truck and Depot Pickup delivery method
                            if (shipmentMethod.Value.Substring(0, 3) != "AL-")
                            {
                                picker_defaultShipmentMethod.Items.Add(shipmentMethod.Value);
                            }
                        }
                        else
					    {
						    picker_defaultShipmentMethod.Items.Add(shipmentMethod.Value);
					    }
                        // Grouped by precedence, this reads: the stored key equals this key, or
                        // (key "AL Truck" and an end user and stored "Shipment_"), or (key "Depot
                        // Pickup" and a depot clerk and stored "Shipment_"). The index used is
                        // Items.Count - 1 at that moment.
                        if (defaultShipmentMethod == shipmentMethod.Key || (shipmentMethod.Key == "AL Truck" && _userType == ALCUserType.End_User) && (defaultShipmentMethod == "Shipment_") || (shipmentMethod.Key == "Depot Pickup" && _userType == ALCUserType.DepotClerk_User) && (defaultShipmentMethod == "Shipment_"))
                        {
                            picker_defaultShipmentMethod.SelectedIndex = (picker_defaultShipmentMethod.Items.Count - 1);
                        }
                    }
                    // Same mapping as for payment: display text back to key, and the last matching
                    // key is kept when display values repeat.
                    picker_defaultShipmentMethod.SelectedIndexChanged += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Paramétres", "Click", "Méthode_Expédition", 84);
                        String selectedShipmentMethodString = picker_defaultShipmentMethod.Items[picker_defaultShipmentMethod.SelectedIndex];
                        foreach (KeyValuePair<string, string> shipmentMethod in shipmentMethodRecords)
                        {
                            if (selectedShipmentMethodString == shipmentMethod.Value)
                            {
                                Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("Default_ShipmentMethod", shipmentMethod.Key);
                            }
                        }
                    };
                    layoutRow_Debug_24.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutRow_Debug_24.Children.Add(picker_defaultShipmentMethod);
                    layoutRow_Debug_24.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    layoutRow_Debug_24.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00077"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                    layoutRow_Debug_24.Children.Add(new BoxView { WidthRequest = 10 });
                    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                    layoutBase.Children.Add(layoutRow_Debug_24);

				    // User - Use GPS
				    if (_userType == ALCUserType.ALC_ESR_User)
				    {
					    StackLayout layoutRow_Debug_ESRUserGPS = new StackLayout()
					    {
						    Orientation = StackOrientation.Horizontal,
						    HorizontalOptions = LayoutOptions.Fill,
						    Padding = new Thickness(0, 0, 0, 0),
						    BackgroundColor = Definitions.Color245
					    };
					    Switch switch_Debug_ESRUserGPS = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
					    // ESR users only: device setting "Default_UseGPS", read and written as
					    // "true" or "false".
					    switch_Debug_ESRUserGPS.IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("Default_UseGPS") == "true";
					    switch_Debug_ESRUserGPS.WidthRequest = 100;
					    switch_Debug_ESRUserGPS.HeightRequest = 25;
					    switch_Debug_ESRUserGPS.Toggled += (sender, e) =>
					    {
						    bool isToggled = e.Value;
						    Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("Default_UseGPS", isToggled ? "true" : "false");
					    };
					    layoutRow_Debug_ESRUserGPS.Children.Add(new BoxView { WidthRequest = 10 });
					    layoutRow_Debug_ESRUserGPS.Children.Add(switch_Debug_ESRUserGPS);
					    layoutRow_Debug_ESRUserGPS.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
					    layoutRow_Debug_ESRUserGPS.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00172"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
					    layoutRow_Debug_ESRUserGPS.Children.Add(new BoxView { WidthRequest = 10 });
					    layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
					    layoutBase.Children.Add(layoutRow_Debug_ESRUserGPS);
				    }

				    // Profile settings link
                    if (currentUser.ContainsKey("UserInfo_userId"))
                    {
                        // Added only when the user dictionary has a user id, because that id is
                        // placed in the address the button opens.
                        var layoutRow_Profile16 = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Fill,
                            Padding = new Thickness(0, 0, 0, 0),
                            BackgroundColor = Definitions.Color245
                        };

                        // create goto profile button with text that navigates you directly to the user profile page on salesforce to edit the information stored there.
                        var goProfile = new ALCButton
                        {
                            Text = " " + Definitions.Translation("TR-00198") + " ",
                            HorizontalOptions = LayoutOptions.Fill,
                            BorderRadius = 15
                        };
                        // Tracks an event, then builds a dictionary holding a title, an address
                        // containing the user id, and webType "link". It creates PG_StoreLocator
                        // through Activator; the dictionary is not an object array, so it is
                        // passed as the single constructor argument. The push is awaited.
                        goProfile.Clicked += async (sender, args) =>
                            {
                                GASConnect.Track_App_Event("Paramétres", "Click", "Paramétres", 84);
                                Dictionary<string, object> pocoUrl = new Dictionary<string, object>();
                                // updates profile picture and information directly through salesforce use browsingInApp=true.
                                pocoUrl.Add("title", Definitions.Translation("TR-00198"));
                                pocoUrl.Add("webUrl", "https://portal.example/s/settings/" + currentUser["UserInfo_userId"] + "?browsingInApp=true");
                                pocoUrl.Add("webType", "link");
                                Page page = (Page)Activator.CreateInstance(typeof(PG_StoreLocator), pocoUrl);
                                await Navigation.PushAsync(page);
                            };

                        layoutRow_Profile16.Children.Add(new BoxView { WidthRequest = 10 });
                        layoutRow_Profile16.Children.Add(goProfile);
                        layoutRow_Profile16.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                        layoutRow_Profile16.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00198"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                        layoutRow_Profile16.Children.Add(new BoxView { WidthRequest = 10 });

                        layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                        layoutBase.Children.Add(layoutRow_Profile16);
                    }
                }

                // Row holding two spacers and an empty BoxView ahead of the version label.
                var layoutRow_CustomLogo = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Definitions.Color245
                };
                layoutRow_CustomLogo.Children.Add(new BoxView { WidthRequest = 10 });
                layoutRow_CustomLogo.Children.Add(new BoxView { });

                layoutRow_CustomLogo.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });

                // Shows the build number from the platform service; taps on it drive the debug
                // unlock below.
                Label labelVersion = new Label { TextColor = Color.FromHex("333333"), Text = "Version " + Xamarin.Forms.DependencyService.Get<IApp>().GetBuildNumber(), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 };
                var tapGestureRecognizer = new TapGestureRecognizer();
                // Trace from debugCounter 0: taps one to five each increment and return, reaching
                // 5. The sixth tap fails the first test, passes the second and shows
                // layoutRow_Debug, and every later tap shows it again. layoutRow_Debug is assigned
                // after this handler is created, but the handler runs only on a tap, when the
                // field is already set.
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    if (debugCounter < 5)
                    {
                        // After 5 taps, we unlock the "Debug Mode" activation Toggle
                        debugCounter++;
                        return;
                    }

                    if (debugCounter == 5)
                    {
                        layoutRow_Debug.IsVisible = true;
                    }
                };

                labelVersion.GestureRecognizers.Add(tapGestureRecognizer);

                layoutRow_CustomLogo.Children.Add(labelVersion);
                layoutRow_CustomLogo.Children.Add(new BoxView { WidthRequest = 10 });

                layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                layoutBase.Children.Add(layoutRow_CustomLogo);

                // Debug - Use Mock GPS
                layoutRow_Debug = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Definitions.Color230,
                    IsVisible = Xamarin.Forms.DependencyService.Get<IApp>().IsDebug()
                };
                // The debug row starts visible only when the platform reports debug mode.
                // Otherwise it stays hidden until the version label unlock.
                layoutBase.Children.Add(new BoxView { Color = Color.FromRgb(200, 200, 200), HeightRequest = 1 });
                layoutBase.Children.Add(layoutRow_Debug);

                var layoutRow_DebugSwitches = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0)
                };

                Switch switch_Debug = new Switch { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // Reflects and sets the platform debug flag directly. Toggling it does not change
                // this row's visibility.
                switch_Debug.IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().IsDebug();
                switch_Debug.WidthRequest = 100;
                switch_Debug.HeightRequest = 25;
                switch_Debug.Toggled += (sender, e) =>
                {
                    bool isToggled = e.Value;
                    Xamarin.Forms.DependencyService.Get<IApp>().SetDebugModeOn(isToggled);
                };

                layoutRow_DebugSwitches.Children.Add(new BoxView { WidthRequest = 10 });
                layoutRow_DebugSwitches.Children.Add(switch_Debug);
                layoutRow_DebugSwitches.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                layoutRow_DebugSwitches.Children.Add(new Label { TextColor = Color.FromHex("333333"), Text = "Activate Debug Mode", VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 12 });
                layoutRow_DebugSwitches.Children.Add(new BoxView { WidthRequest = 10 });

                layoutRow_Debug.Children.Add(layoutRow_DebugSwitches);

                // Debug - Location
                var layoutRow_DebugLocation = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0, 0, 0, 0)
                };

                // Prefilled coordinates. The entries are not validated; the button below passes
                // their raw texts to SetMockGPS, longitude first, then latitude.
                Entry layoutRow_DebugLocation_Longitude = new Entry { Placeholder = "Longitute", Text = "-73.572861", HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, WidthRequest = 150 };
                Entry layoutRow_DebugLocation_Latitude = new Entry { Placeholder = "Latitude", Text = "45.501246", HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, WidthRequest = 150 };

                layoutRow_DebugLocation.Children.Add(new BoxView { WidthRequest = 5 });
                layoutRow_DebugLocation.Children.Add(layoutRow_DebugLocation_Longitude);
                layoutRow_DebugLocation.Children.Add(new BoxView { WidthRequest = 5 });
                layoutRow_DebugLocation.Children.Add(layoutRow_DebugLocation_Latitude);
                layoutRow_DebugLocation.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });

                layoutRow_Debug.Children.Add(new BoxView { Color = Color.Gray, HeightRequest = 1 });
                layoutRow_Debug.Children.Add(layoutRow_DebugLocation);

                // Clicking only sends the coordinates; it does not turn debug mode on.
                ALCButton switch_MockMPS = new ALCButton { Text = "Set Mock GPS", HorizontalOptions = LayoutOptions.Fill, BorderRadius = 15 };
                switch_MockMPS.Clicked += (sender, args) =>
                    {
                        Xamarin.Forms.DependencyService.Get<IApp>().SetMockGPS(layoutRow_DebugLocation_Longitude.Text, layoutRow_DebugLocation_Latitude.Text);
                    };
                layoutRow_Debug.Children.Add(switch_MockMPS);
                var user = App.Session.RetrieveCurrentUserDictionary();
                var termsOfService = "";
                var privacyPolicy = "";

                // Get PDF urls from saved preferences
                var settings = Xamarin.Forms.DependencyService.Get<IApp>().GetSavedCustomSettings();
                var customSettings = string.IsNullOrEmpty(settings) ? null : settings;
                if (!string.IsNullOrEmpty(customSettings))
                {

                    // The saved custom settings are one string of fields joined by "[[!]]". Empty
                    // fields are kept so each field stays at its position.
                    string[] split = customSettings.Split(new string[] { "[[!]]" }, StringSplitOptions.None);

                    // Check if string split contains all information
                    if (split.Length > 5)
                    {
                        // At least six fields are needed because indices 4 and 5 are read.
                        // Example: "a[[!]]b[[!]]c[[!]]d[[!]]t[[!]]p" splits into six fields,
                        // giving terms "t" and privacy "p"; five fields leave both empty.
                        termsOfService = split[4];
                        privacyPolicy = split[5];
                    }

                }

                // Two centered columns, pinned to the bottom of the page, hold the terms label and
                // the privacy label.
                StackLayout popUpLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Padding = new Thickness(5, 20, 5, 0)
                };
                StackLayout leftLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                StackLayout rightLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };

                Label servicesLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = Definitions.Translation("TR-00219"),
                    TextColor = Color.FromRgba(0, 122, 255, 255)
                };
                // Shared web parameters for the document labels. The webUrl entry starts empty and
                // the iOS path fills it.
                Dictionary<string, object> pocoWeb = new Dictionary<string, object>();
                pocoWeb.Add("title", "Pdf");
                pocoWeb.Add("webType", "pdf");
                pocoWeb.Add("webUrl", "");
                var servicesTapGestureR = new TapGestureRecognizer();
                // A value equal to the literal text "null" is skipped. On iOS, createPDF returns a
                // relative address that goes into pocoWeb. On Android, the current Content is
                // saved for showPreviousContent and the loader is shown before createPDF runs with
                // this page.
                servicesTapGestureR.Tapped += async (s, e) =>
                {
                    if (termsOfService != "null")
                    {
                        if (Device.OS == TargetPlatform.iOS)
                        {
                            string relativeURL = DependencyService.Get<IApp>().createPDF(termsOfService, this);
                            pocoWeb["webUrl"] = relativeURL;
                        }
                        else if (Device.OS == TargetPlatform.Android)
                        {
                            currentView = Content;
                            this.IsBusyLoading(true);
                            DependencyService.Get<IApp>().createPDF(termsOfService, this);
                        }

                    }
                };
                // The tap handler is attached only when the field is non-empty, so a missing
                // document leaves a plain label.
                if (!string.IsNullOrEmpty(termsOfService))
                {
                    servicesLabel.GestureRecognizers.Add(servicesTapGestureR);
                }
                leftLayout.Children.Add(servicesLabel);

                Label privacyLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, Text = Definitions.Translation("TR-00220"), TextColor = Color.FromRgba(0, 122, 255, 255) };
                var privacyTapGestureR = new TapGestureRecognizer();
                // Same steps as the terms label, using the privacy field.
                privacyTapGestureR.Tapped += async (s, e) =>
                {
                    if (privacyPolicy != "null")
                    {
                        if (Device.OS == TargetPlatform.iOS)
                        {
                            string relativeURL = DependencyService.Get<IApp>().createPDF(privacyPolicy, this);
                            pocoWeb["webUrl"] = relativeURL;
                        }
                        else if (Device.OS == TargetPlatform.Android)
                        {
                            currentView = Content;
                            this.IsBusyLoading(true);
                            DependencyService.Get<IApp>().createPDF(privacyPolicy, this);
                        }

                    }
                };
                if (!string.IsNullOrEmpty(privacyPolicy))
                {
                    privacyLabel.GestureRecognizers.Add(privacyTapGestureR);
                }
                rightLayout.Children.Add(privacyLabel);
                popUpLayout.Children.Add(leftLayout);
                popUpLayout.Children.Add(rightLayout);

                layoutBase.Children.Add(popUpLayout);


                // ALCTopMenu receives the page, the built stack, the title and a false flag, and
                // supplies its own layoutBase as the page content.
                ALCTopMenu layoutTop = new ALCTopMenu(this, layoutBase, Title, false);
                // Content is replaced as the last step, so the previous content stays until the
                // whole page is built.
                Content = layoutTop.layoutBase;
            });
        }

        /// <summary>
        /// Puts back the content saved by the Android document path. It is public, so code outside
        /// this class can call it. With nothing saved, Content is left alone.
        /// </summary>
        public void showPreviousContent()
        {
            if (currentView != null)
            {
                Content = currentView;
            }
        }


		/// <summary>
		/// Compares the five account entries with their baselines by value. Any single difference
		/// makes the button brand blue and enables the update; returning every field to its
		/// baseline makes it gray again. Example: baseline email "a@b", typed "a@bc" enables it,
		/// and deleting the "c" disables it. It reads all five entries, so it needs the account
		/// form built.
		/// </summary>
		public void CheckForChanges()
		{
			// Before updating values, we analyze if there are any differences with the previous values we got from "Profile" route
			if(oldValue_UserFName == userFNameText.Text
			   && oldValue_UserLName == userLNameText.Text
			   && oldValue_Email == userEmailText.Text
			   && oldValue_Phone == userPhoneText.Text
			   && oldValue_MobilePhone == userMobilePhoneText.Text)
			{
				btnUpdate.BackgroundColor = Color.Gray;
				this.changesToUpdate = false;
			}
			else
			{
				btnUpdate.BackgroundColor = Definitions.ColorBrandBlue;
				this.changesToUpdate = true;
			}
		}

		/// <summary>
		/// Guest variant: compares four texts, two switches and the expiry text, and leaves out
		/// mobile phone, which the guest form lacks. It reads userExpiryDays and both switches, so
		/// it needs the guest form built.
		/// </summary>
		public void CheckForChanges_GuestUser()
		{
			// Before updating values, we analyze if there are any differences with the previous values we got from "Profile" route
			if(oldValue_UserFName == userFNameText.Text
			   && oldValue_UserLName == userLNameText.Text
			   && oldValue_Email == userEmailText.Text
			   && oldValue_Phone == userPhoneText.Text
			   && oldValue_AddComment == userAddCommentText.IsToggled
			   && oldValue_ReceiveNotification == userReceiveNotification.IsToggled
			   && oldValue_ExpiryDays == userExpiryDays.Text)
			{
				btnUpdate.BackgroundColor = Color.Gray;
				this.changesToUpdate = false;
			}
			else
			{
				btnUpdate.BackgroundColor = Definitions.ColorBrandBlue;
				this.changesToUpdate = true;
			}
		}

		/// <summary>
		/// Builds a new record from the form with Id fixed at 1 and saves it on the device. It then
		/// moves every baseline to the saved values, grays the button, and last starts contact
		/// creation in the background.
		/// </summary>
		public void SaveGuestUserData()
		{
			GuestUserData newGuestUserData = new GuestUserData()
			{
				AddComment = userAddCommentText.IsToggled,
				Email = userEmailText.Text,
				FirstName = userFNameText.Text,
				Id = 1,
				LastName = userLNameText.Text,
				Phone = userPhoneText.Text
			};

			try
			{
				// Text that does not parse, such as "" or "1a", or a number too large for Int32,
				// is caught and logged. The record then keeps the days value a new GuestUserData
				// starts with.
				newGuestUserData.AdvancedNotificationDays = Int32.Parse(userExpiryDays.Text);
			} 
			catch(Exception e)
			{
				Xamarin.Forms.DependencyService.Get<IApp>().DebugToConsole("[AP] [SaveGuestUserData] Error: "+ e.ToString());
			}

			newGuestUserData.ReceiveAdvancedNotification = userReceiveNotification.IsToggled;

			// Saved before the baselines are moved, so if this call throws, the button stays
			// enabled and the form still counts as changed.
			Xamarin.Forms.DependencyService.Get<IApp>().SaveGuestUserData(newGuestUserData);

			// Baselines take the typed text, not the parsed number, so the guest comparison sees
			// no change right after a save even when the days text did not parse.
			this.oldValue_UserFName = userFNameText.Text;
			this.oldValue_UserLName = userLNameText.Text;
			this.oldValue_Email = userEmailText.Text;
			this.oldValue_Phone = userPhoneText.Text;
			this.oldValue_AddComment = userAddCommentText.IsToggled;
			this.oldValue_ReceiveNotification = userReceiveNotification.IsToggled;
			this.oldValue_ExpiryDays = userExpiryDays.Text;

			// changesToUpdate is reset here, since the saved values are now the baseline.
			this.changesToUpdate = false;
			btnUpdate.BackgroundColor = Color.Gray;

			// Contact creation runs in the background with the record just saved; the page does
			// not wait for it.
			Task.Run(() =>
			{
				App.Session.CreateGuestUserContact(newGuestUserData);
			});
		}

		/// <summary>
		/// This method displays a message on the UI relating to the success of the User Profile update (failure or success).
		/// </summary>
		/// <param name="state">State.</param>
		public void ShowUpdateResult(bool state)
		{
			// On success the button turns gray, an alert shows the success text, and the session
			// collects the remaining user fields. DisplayAlert is not awaited, so the method
			// returns while the alert is still open.
			if(state)
			{
				btnUpdate.BackgroundColor = Color.Gray;
				DisplayAlert(Definitions.Translation("TR-00253"), Definitions.Translation("TR-00255"), Definitions.Translation("TR-00032"));
				App.Session.CollectOtherUserFields();
			}
			else
			{
				// Failure shows only the failure alert and leaves changesToUpdate and the button
				// color as they were, so a click on Update sends the same values again.
				DisplayAlert(Definitions.Translation("TR-00253"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
			}

		}

		/// <summary>
		/// This method calls the function to save notification settings on their side (Salesforce)
		/// </summary>
		/// <param name="state">State.</param>
		public void SetNotificationSettings(bool state)
		{
			// The field is set first so a later days save sends this state too. The days text is
			// copied into a local before the task starts, so the background call sends the value
			// current at toggle time even if the entry changes meanwhile.
			receivesAdvancedNotifications = state;
			string currentDays = receiveNotificationDays;
			Task.Run(() =>
			{
				// The switch state is sent together with the current days value of the entry.
				App.Session.SaveNotificationSettings(state.ToString(), currentDays);
			});
		}

		/// <summary>
		/// Called when the days entry loses focus. It loads the stored guest record on every call
		/// and parses the text into it when the text is not null. The switch state is copied into a
		/// local before the task starts, and the raw text goes to the session together with it.
		/// </summary>
		public void SetNotificationSettings(string days)
		{
			GuestUserData saveData = Xamarin.Forms.DependencyService.Get<IApp>().LoadGuestUserData();

			if(days != null)
			{
				try
				{
					// Example: "45" gives 45. "45.5" throws FormatException and an overflowing
					// number throws OverflowException; both are caught and logged.
					int tempDays = Int32.Parse(days);
					saveData.AdvancedNotificationDays = tempDays;
				}
				catch(Exception e)
				{
					Xamarin.Forms.DependencyService.Get<IApp>().DebugToConsole("[AP] [SetNotificationSettings] Error: " + e.ToString());
				} 
			}

			bool currentState = receivesAdvancedNotifications;
			Task.Run(() =>
			{
				// The raw text is sent even when it does not parse, together with the current
				// switch value.
				App.Session.SaveNotificationSettings(currentState.ToString(), days);
			});
		}
	}
}
