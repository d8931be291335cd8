/*
 * Builds a favourites page that shows a personal list of favourite items and, when opened from a
 * PG_Order page, a second site list behind two tabs. The constructor picks which site to load for
 * the current user type, then RefreshFavouritesList either draws from the session-wide cache
 * App.Session.favoriteProductsGlobal or starts a background retrieval, passing this page along.
 * displayFavorites takes a dictionary keyed "mylist" and "sitelist", sorts each list by ItemName,
 * splits rows into a cylinder block (ItemType "CG") and a product block, and builds the whole view
 * on the main thread. Whether a parameter object was given sets the mode: without one, rows can be
 * unfavourited and their list description edited; with one, rows carry an add button that hands an
 * ALCItem to the calling PG_Order or PG_Sell page. favoriteHandle takes a success flag and
 * refreshes on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Plugin.Settings.Abstractions;
using Plugin.Settings;

namespace DorsaTra.AlexMobile
{
    public partial class PG_MyList : ALCBasePage
    {
        /// <summary>
        /// Public; created empty at the start of each displayFavorites call and filled with the
        /// ItemName of every personal-list row as it is built, so it ends up in the same sorted
        /// order as the rows. It stays empty when "mylist" maps to null, because the build returns
        /// before the row loop.
        /// </summary>
        public List<string> favoriteProductsList_ItemNames;
        /// <summary>
        /// Public; replaced only when the dictionary has a "sitelist" key, and filled in the
        /// dictionary's own order rather than the sorted display order. If a later call lacks that
        /// key, the names from the earlier call stay in place; before any such call it is null.
        /// </summary>
        public List<string> SiteList_ItemNames;
        /// <summary>
        /// Constructor argument, kept for the page's lifetime. When it is non-null, the constructor
        /// and displayFavorites both cast it to Dictionary&lt;string, object&gt;, so any other type
        /// fails there. Null means managing mode (remove icons, editable list descriptions);
        /// non-null means picking mode (add buttons and read-only descriptions).
        /// </summary>
        private object _parameters;
        /// <summary>
        /// Set in displayFavorites when the "page" entry's runtime type is exactly PG_Order; picked
        /// items are passed to its AddItem with true as the second argument.
        /// </summary>
        private PG_Order sourceOrderPage;
        /// <summary>
        /// Set when the "page" entry's runtime type is exactly PG_Sell; picked items go to its
        /// AddItem together with sourceSellType.
        /// </summary>
        private PG_Sell sourceSellPage;
        /// <summary>
        /// Copied from the "type" entry with an "as string" cast, so it stays null when the entry
        /// is missing or is not a string, and that null is then passed to PG_Sell.AddItem.
        /// </summary>
        private string sourceSellType;
        /// <summary>
        /// Resolved in the constructor for each user type. It is sent to the retrieval as the
        /// literal "null" when null or empty, compared against "Site_" to choose the site-list
        /// message, and copied into siteListAdd when the site list's add button is pressed.
        /// </summary>
        private string siteId;
        /// <summary>
        /// True only when the constructor takes its parameterised branch; forwarded unchanged to
        /// App.Session.RetieveFavorites.
        /// </summary>
        private bool searchForSiteList;
        private bool showAdvancedDescription = true;
        /// <summary>
        /// Public string that holds either the literal "false" or the current siteId. The site
        /// list's add button sets it to siteId just before pushing PG_MyListAdd, and clicking the
        /// personal-list tab sets it back to "false".
        /// </summary>
        public string siteListAdd = "false";
        /// <summary>
        /// Created only when the owner page is a PG_Order. Both tab handlers and the final
        /// tab-state block restyle this button and btnTabMyList as a pair: white with dark text
        /// marks the active tab, grey with white text the inactive one.
        /// </summary>
        ALCButton btnTabSiteList;
        ALCButton btnTabMyList;
        /// <summary>
        /// Root of the personal-list section. Like siteLayout and tabbedLayout, it is rebuilt on
        /// every displayFavorites call, and the tab click handlers read these fields only at click
        /// time, so they always work on the current build.
        /// </summary>
        StackLayout layout;
        StackLayout siteLayout;
        StackLayout tabbedLayout;

        /// <summary>
        /// Sets the page title, icon and background, resolves siteId and the site-list flag from
        /// the user type and the parameters, then starts loading data through
        /// RefreshFavouritesList.
        /// </summary>
        public PG_MyList(object parameters = null)
        {
            Title = Definitions.Translation("TR-00065");
            Icon = "iconMyList.png";
            BackgroundColor = Definitions.ALCPageBackground250;

            _parameters = parameters;

            // The user type is read once and drives both the outer condition and the choice of
            // site source below.
            var userType = App.Session.GetUserType();

            // The site-aware path needs a parameter object and either an ESR or end user, or an
            // active hard-goods order for any user type. For example, a depot clerk with
            // orderHardGoods true and parameters enters here, while an end user with no parameters
            // falls through to the cache reset.
            if (_parameters != null && (userType == ALCUserType.ALC_ESR_User || userType == ALCUserType.End_User || App.Session.orderHardGoods))
            {
                searchForSiteList = true;

                // Precondition: a non-null parameter object must be a Dictionary<string, object>,
                // or this cast throws.
                Dictionary<string, object> parameterDict = (Dictionary<string, object>)_parameters;

                // ESR users take the site only from an explicit "siteObj" entry; without one,
                // siteId stays null and the retrieval is later told "null".
                if (userType == ALCUserType.ALC_ESR_User && parameterDict.ContainsKey("siteObj"))
                {
                    siteId = ((ALCSite)parameterDict["siteObj"]).id;
                }
                else if (userType == ALCUserType.End_User)
                {
                    // For end users each later source overrides the earlier one: stored
                    // Default_Site, then OrderSelectedSite unless it is exactly "Site_", then a
                    // non-empty site from a notification, then an explicit "siteObj". Example:
                    // Default_Site "A", OrderSelectedSite "B", no notification site and no siteObj
                    // gives siteId "B".
                    var defaultSiteIdLocal = DependencyService.Get<IApp>().GetSettings("Default_Site");

                    // A stored OrderSelectedSite equal to "Site_" is skipped, leaving the
                    // Default_Site value in place.
                    if (DependencyService.Get<IApp>().GetSettings("OrderSelectedSite") != "Site_")
                    {
                        defaultSiteIdLocal = DependencyService.Get<IApp>().GetSettings("OrderSelectedSite");
                    }

                    // Compared with "" only, so a null value here would also count as set and
                    // override the stored settings.
                    if (App.Session.defaultSiteSetFromNotification != "")
                    {
                        defaultSiteIdLocal = App.Session.defaultSiteSetFromNotification;
                    }

                    // An explicit site object from the caller has the final word over every stored
                    // or notification value.
                    if (parameterDict.ContainsKey("siteObj"))
                    {
                        defaultSiteIdLocal = ((ALCSite)parameterDict["siteObj"]).id;
                    }

                    siteId = defaultSiteIdLocal;
                }
                else if (userType == ALCUserType.DepotClerk_User && App.Session.orderHardGoods)
                {
                    // The "as string" cast leaves siteId null when the CurrentUser entry is
                    // missing or not a string, and the retrieval then receives "null".
                    siteId = App.Session.CurrentUser["ContactSiteId"] as string;
                }
            }
            else
            {
                // Replacing the cache with an empty dictionary makes the Count > 0 check in
                // RefreshFavouritesList fail, so this mode always fetches fresh data instead of
                // showing favourites cached by another mode.
                App.Session.favoriteProductsGlobal = new Dictionary<string, List<ALCFavoriteProduct>>();
            }

            // Runs after siteId and searchForSiteList are set, because the retrieval reads both.
            RefreshFavouritesList();
        }

        /// <summary>
        /// Public so favoriteHandle and other callers can rebuild the page. It redraws at once from
        /// the session cache when possible; otherwise it shows the busy indicator and hands the
        /// fetch to the session on a worker thread.
        /// </summary>
        public void RefreshFavouritesList()
        {
            // The cache is used only when it is non-null, non-empty, and the static
            // PG_Order._changedSite has an id equal to the empty string. Any other id forces a new
            // retrieval even if the cache is filled.
            if (App.Session.favoriteProductsGlobal != null && App.Session.favoriteProductsGlobal.Count > 0 && PG_Order._changedSite.id == "")
            {
                // Passes the shared cache dictionary itself; displayFavorites reads it but does
                // not change it.
                displayFavorites(App.Session.favoriteProductsGlobal);
            }
            else
            {
                // Turns on the busy indicator before the background call. Nothing in this file
                // turns it off, so that is left to the code that receives this page.
                IsBusyLoading(true);

                // The retrieval runs on a thread-pool thread so the UI is not blocked;
                // displayFavorites marshals its own UI work back to the main thread.
                Task.Run(() => {
                    // An empty or null siteId is sent as the four-character string "null" rather
                    // than as a null reference.
                    App.Session.RetieveFavorites(this, searchForSiteList, string.IsNullOrEmpty(siteId) ? "null" : siteId);
                });
            }
        }

        /// <summary>
        /// Public entry that takes the favourites dictionary, pulls out the "mylist" and "sitelist"
        /// lists, and rebuilds the full page content on the main thread. A missing "mylist" key
        /// gives an empty list, while a key that maps to null makes the personal section show only
        /// a message.
        /// </summary>
        public void displayFavorites(Dictionary<string, List<ALCFavoriteProduct>> favoriteProductsDictionary)
        {
            // Starts as an empty list so that a missing key or a null dictionary still reaches the
            // normal build path with zero rows.
            List<ALCFavoriteProduct> favoriteProductsList = new List<ALCFavoriteProduct>();
            favoriteProductsList_ItemNames = new List<string>();

            if (favoriteProductsDictionary != null && favoriteProductsDictionary.ContainsKey("mylist")){
                // If the key exists but its value is null, this null is kept and later triggers
                // the message-only early return.
                favoriteProductsList = favoriteProductsDictionary["mylist"];
            }

            // Defaults to an empty list; it becomes null only when "sitelist" is present with a
            // null value.
            List<ALCFavoriteProduct> favoriteProductsSiteList = new List<ALCFavoriteProduct>();

            if (favoriteProductsDictionary != null && favoriteProductsDictionary.ContainsKey("sitelist"))
            {
                favoriteProductsSiteList = favoriteProductsDictionary["sitelist"];
                SiteList_ItemNames = new List<string>();
                // Iterates the dictionary entry directly, so a null "sitelist" value would throw
                // here before the UI is built.
                foreach (ALCFavoriteProduct item in favoriteProductsDictionary["sitelist"])
                {
                    SiteList_ItemNames.Add(item.ItemName);
                }
            }

            // All view creation happens inside this main-thread callback, because displayFavorites
            // may be called from the background retrieval thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                var showTabs = false;
                var hasParentPage = false;

                // Reads the "page" entry to find out who opened this page. Only a PG_Order owner
                // enables the two tabs, but any "page" value turns on the top menu's alternate
                // layout.
                if(_parameters != null)
                {
                    var parameterDict = (Dictionary<string, object>)_parameters;

                    if (parameterDict.ContainsKey("page"))
                    {
                        var tabOwner = parameterDict["page"];

                        // Exact type comparison: a subclass of PG_Order does not match, so it
                        // would get neither tabs nor item forwarding.
                        if (tabOwner.GetType() == typeof(PG_Order))
                        {
                            sourceOrderPage = tabOwner as PG_Order;
                            hasParentPage = true;
                        }

                        // A PG_Sell owner gets item forwarding but no tabs, because hasParentPage
                        // stays false on this path.
                        if (tabOwner.GetType() == typeof(PG_Sell))
                        {
                            sourceSellPage = tabOwner as PG_Sell;

                            if (parameterDict.ContainsKey("type"))
                            {
                                sourceSellType = parameterDict["type"] as string;
                            }
                        }

                        // Set for any "page" entry, including one of neither type; it only changes
                        // how ALCTopMenu is built at the end.
                        showTabs = true;
                    }
                }

                // Outer container holding the tab bar, the site list and the personal list; it
                // becomes the page content only when the owner is a PG_Order.
                tabbedLayout = new StackLayout();
                tabbedLayout.Padding = new Thickness(0, 0, 0, 0);
                tabbedLayout.HorizontalOptions = LayoutOptions.Fill;
                tabbedLayout.BackgroundColor = Definitions.Color255;
                tabbedLayout.Spacing = 0;

                StackLayout tabContainer;
                Label tabLbl;
                ALCButtonCustom tabBtn;
                // Set when the site list is null or empty; it suppresses the cylinder and product
                // frames for the site section.
                bool isEmptySiteList = false;

                // Everything in this block (tab bar, site list, its add button) exists only for a
                // PG_Order owner; otherwise siteLayout and both tab buttons stay unset from this
                // call.
                if (hasParentPage)
                {
                    tabContainer = new StackLayout();
                    tabContainer.Padding = new Thickness(0, 0, 0, 0);
                    tabContainer.HorizontalOptions = LayoutOptions.Fill;
                    tabContainer.BackgroundColor = Definitions.Color255;
                    tabContainer.Spacing = 0;
                    tabContainer.Orientation = StackOrientation.Horizontal;

                    tabbedLayout.Children.Add(tabContainer);

                    // The personal-list tab; its label is padded with a space on each side.
                    btnTabMyList = new ALCButton
                    {
                        Text = " " + Definitions.Translation("TR-00065") + " ",
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        FontAttributes = FontAttributes.Bold,
                        HeightRequest = 50,
                        VerticalOptions = LayoutOptions.Center
                    };
                    btnTabMyList.BackgroundColor = Xamarin.Forms.Color.FromHex("ffffff");
                    btnTabMyList.TextColor = Xamarin.Forms.Color.FromHex("333333");
                    btnTabMyList.BorderRadius = 0;
                    // Shows the personal list, hides the site list and sets siteListAdd back to
                    // "false". It reads the layout field, which is assigned further down; that
                    // works because the handler only runs after the build is finished.
                    btnTabMyList.Clicked += (sender, args) =>
                    {
                        btnTabMyList.BackgroundColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabMyList.TextColor = Xamarin.Forms.Color.FromHex("333333");
                        btnTabSiteList.BackgroundColor = Xamarin.Forms.Color.FromHex("9f9f9f");
                        btnTabSiteList.TextColor = Xamarin.Forms.Color.FromHex("ffffff");
                        siteListAdd = "false";
                        layout.IsVisible = true;
                        siteLayout.IsVisible = false;
                    };

                    tabContainer.Children.Add(btnTabMyList);

                    // The site-list tab; its colours are set only by the final tab-state block,
                    // not in the initialiser.
                    btnTabSiteList = new ALCButton
                    {
                        Text = " " + Definitions.Translation("TR-00207") + " ",
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        FontAttributes = FontAttributes.Bold,
                        HeightRequest = 50,
                        VerticalOptions = LayoutOptions.Center
                    };
                    btnTabSiteList.BorderRadius = 0;
                    // Logs a navigation event, then swaps the tab styling and the visibility of
                    // the two sections; unlike the other tab it leaves siteListAdd unchanged.
                    btnTabSiteList.Clicked += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Liste_Site", 89);

                        btnTabMyList.BackgroundColor = Xamarin.Forms.Color.FromHex("9f9f9f");
                        btnTabMyList.TextColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabSiteList.BackgroundColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabSiteList.TextColor = Xamarin.Forms.Color.FromHex("333333");
                        layout.IsVisible = false;
                        siteLayout.IsVisible = true;
                    };

                    tabContainer.Children.Add(btnTabSiteList);

                    // A one-pixel black rule under the tab bar.
                    Definitions.AddHorizontalSeparatorLine(tabbedLayout, Color.Black, 1);

                    // Container for the whole site list, placed under the tab bar and above the
                    // personal list inside tabbedLayout.
                    siteLayout = new StackLayout();

                    siteLayout.Padding = new Thickness(5, 10, 5, 10);

                    siteLayout.HorizontalOptions = LayoutOptions.Fill;
                    siteLayout.BackgroundColor = Definitions.Color255;
                    siteLayout.Spacing = 0;

                    tabbedLayout.Children.Add(siteLayout);

                    // A single message label shared by the empty and unresolved-site cases; its
                    // text is changed to a different translation when siteId is "Site_".
                    tabLbl = new Label()
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00024")
                    };

                    // Add button for the site list, sized and coloured like the personal list's
                    // add button.
                    tabBtn = new ALCButtonCustom()
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    tabBtn.BorderRadius = 0;
                    tabBtn.BorderWidth = 0;
                    tabBtn.HeightRequest = 40;
                    tabBtn.Text = Definitions.Translation("TR-00177");

                    // Marks the site tab as the one to reopen and stores the current siteId in
                    // siteListAdd before pushing PG_MyListAdd with this page as its only
                    // constructor argument.
                    tabBtn.Clicked += async (object sender, EventArgs args) =>
                    {
                        siteListAdd = siteId;

                        // The final tab-state block of the next build reads this flag to decide
                        // whether the site tab is selected.
                        App.Session.siteListBtnClicked = true;

                        // Activator.CreateInstance picks the PG_MyListAdd constructor that takes
                        // one argument of this page's type; the push is animated.
                        await Navigation.PushAsync((Page)Activator.CreateInstance(typeof(PG_MyListAdd), new object[]{this}), true);
                    };

                    #region SiteList

                    // A null site list shows the message at once and skips the frames; an empty
                    // list also skips the frames but shows the message inside the header row
                    // instead.
                    if (favoriteProductsSiteList == null)
                    {
                        siteLayout.Children.Add(tabLbl);
                        isEmptySiteList = true;
                    }
                    else
                    {
                        if (favoriteProductsSiteList.Count == 0)
                        {
                            isEmptySiteList = true;
                        }
                    }

                    // When siteId is exactly "Site_", the message label gets a different bold text
                    // and no add button is offered.
                    if (siteId == "Site_")
                    {
                        tabLbl.Text = Definitions.Translation("TR-00102");
                        tabLbl.FontAttributes = FontAttributes.Bold;
                        siteLayout.Children.Add(tabLbl);
                    }
                    else
                    {
                        // Header row holding the empty-list message (when there are no entries)
                        // and the add button, followed by a ten-unit spacer.
                        var counterLayoutLargo = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        counterLayoutLargo.HorizontalOptions = LayoutOptions.FillAndExpand;
                        counterLayoutLargo.HeightRequest = 50;
                        siteLayout.Children.Add(counterLayoutLargo);

                        // Reads Count directly, so this path assumes favoriteProductsSiteList is
                        // not null.
                        if (favoriteProductsSiteList.Count == 0)
                        {
                            isEmptySiteList = true;
                            counterLayoutLargo.Children.Add(tabLbl);
                        }

                        counterLayoutLargo.Children.Add(tabBtn);

                        Definitions.AddHorizontalSeparator(siteLayout, 10);
                    }

                    // The cylinder and product frames for the site list are built only when there
                    // is at least one site entry.
                    if (isEmptySiteList == false)
                    {
                        // Builds a bordered box: one-pixel black BoxViews on the left and right of
                        // a vertical stack, with one-pixel black lines above and below the grey
                        // title row. Cylinder rows are appended inside counterLayout2.
                        var counterLayout = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0 };

                        counterLayout.Padding = new Thickness(0);

                        siteLayout.Children.Add(counterLayout);

                        BoxView boxview1 = new BoxView();
                        boxview1.WidthRequest = 1;
                        boxview1.BackgroundColor = Color.Black;

                        counterLayout.Children.Add(boxview1);

                        var counterLayout2 = new StackLayout() { Orientation = StackOrientation.Vertical };
                        counterLayout2.HorizontalOptions = LayoutOptions.FillAndExpand;
                        counterLayout2.Spacing = 0;

                        counterLayout.Children.Add(counterLayout2);

                        BoxView boxview2 = new BoxView();
                        boxview2.WidthRequest = 1;
                        boxview2.BackgroundColor = Color.Black;

                        counterLayout.Children.Add(boxview2);

                        BoxView boxview3 = new BoxView();
                        boxview3.HeightRequest = 1;
                        boxview3.BackgroundColor = Color.Black;
                        boxview3.HorizontalOptions = LayoutOptions.FillAndExpand;

                        counterLayout2.Children.Add(boxview3);

                        var siteCylindersTitleLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        siteCylindersTitleLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                        siteCylindersTitleLayout.BackgroundColor = Color.FromHex("c8c8c8");
                        siteCylindersTitleLayout.HeightRequest = 35;
                        siteCylindersTitleLayout.Padding = new Thickness(15, 0, 15, 0);

                        counterLayout2.Children.Add(siteCylindersTitleLayout);

                        var titleSiteCylinder = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = Definitions.Translation("TR-00066"),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                        };

                        siteCylindersTitleLayout.Children.Add(titleSiteCylinder);

                        // Starts at zero; each cylinder row placed in this frame adds one, and the
                        // label text is rewritten after the loop.
                        var counterSiteCylinders = 0;

                        var counterSiteCylinderLbl = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = counterSiteCylinders + " " + Definitions.Translation("TR-00067"),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            VerticalOptions = LayoutOptions.Center
                        };

                        siteCylindersTitleLayout.Children.Add(counterSiteCylinderLbl);

                        BoxView boxview4 = new BoxView();
                        boxview4.HeightRequest = 1;
                        boxview4.BackgroundColor = Color.Black;
                        boxview4.HorizontalOptions = LayoutOptions.FillAndExpand;

                        counterLayout2.Children.Add(boxview4);

                        // A 15-unit vertical gap between the cylinder frame and the product frame.
                        siteLayout.Children.Add(new BoxView()
                        {
                            HeightRequest = 15
                        });

                        // A second bordered box with the same construction, whose inner stack
                        // productsTitleLayout2 receives every non-"CG" site row.
                        var siteProductsTitleLayout = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0 };

                        siteProductsTitleLayout.Padding = new Thickness(0);

                        siteLayout.Children.Add(siteProductsTitleLayout);

                        BoxView boxview5 = new BoxView();
                        boxview5.WidthRequest = 1;
                        boxview5.BackgroundColor = Color.Black;

                        siteProductsTitleLayout.Children.Add(boxview5);

                        var productsTitleLayout2 = new StackLayout() { Orientation = StackOrientation.Vertical };
                        productsTitleLayout2.HorizontalOptions = LayoutOptions.FillAndExpand;
                        productsTitleLayout2.Spacing = 0;

                        siteProductsTitleLayout.Children.Add(productsTitleLayout2);

                        BoxView boxview6 = new BoxView();
                        boxview6.WidthRequest = 1;
                        boxview6.BackgroundColor = Color.Black;

                        siteProductsTitleLayout.Children.Add(boxview6);

                        BoxView boxview7 = new BoxView();
                        boxview7.HeightRequest = 1;
                        boxview7.BackgroundColor = Color.Black;
                        boxview7.HorizontalOptions = LayoutOptions.FillAndExpand;

                        productsTitleLayout2.Children.Add(boxview7);

                        var productsTitleRow = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        productsTitleRow.HorizontalOptions = LayoutOptions.FillAndExpand;
                        productsTitleRow.BackgroundColor = Color.FromHex("c8c8c8");
                        productsTitleRow.HeightRequest = 35;
                        productsTitleRow.Padding = new Thickness(15, 0, 15, 0);

                        productsTitleLayout2.Children.Add(productsTitleRow);

                        var titleSiteProducts = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = Definitions.Translation("TR-00068"),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                        };

                        productsTitleRow.Children.Add(titleSiteProducts);

                        // Counts site rows that are not "CG"; the label gets its final text after
                        // the loop.
                        var counterSiteProducts = 0;

                        var counterSiteProductsLbl = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = counterSiteProducts + " " + Definitions.Translation("TR-00063"),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            VerticalOptions = LayoutOptions.Center
                        };

                        productsTitleRow.Children.Add(counterSiteProductsLbl);

                        BoxView boxview8 = new BoxView();
                        boxview8.HeightRequest = 1;
                        boxview8.BackgroundColor = Color.Black;
                        boxview8.HorizontalOptions = LayoutOptions.FillAndExpand;

                        productsTitleLayout2.Children.Add(boxview8);

                        // Toggled once per row, so the rows alternate Color255 and Color245 in
                        // sorted order across both frames together, not within each frame.
                        bool oddSite = false;

                        var lang = Definitions.GetLanguageToUse();

                        // Text for the site rows is chosen by comparing this string with "En" and
                        // "Fr"; any other value gets the third set of fixed texts.
                        string langStr = lang.ToString();

                        // With more than 50 site entries each row is compact: name and button
                        // only, with no description block or list-description editor. At 50 or
                        // fewer, every row also gets descriptions and the list-description line.
                        if (favoriteProductsSiteList.Count > 50)
                        {
                            // OrderBy sorts by ItemName with the default string comparer and keeps
                            // equal names in their original order; cylinder and product rows share
                            // this sequence.
                            foreach(var favProducts in favoriteProductsSiteList.OrderBy(x => x.ItemName))
                            {
                                Color rowColor = oddSite ? Definitions.Color245 : Definitions.Color255;
                                oddSite = !oddSite;

                                var layoutItemSite = new StackLayout() { Orientation = StackOrientation.Horizontal };
                                layoutItemSite.HorizontalOptions = LayoutOptions.Fill;
                                layoutItemSite.BackgroundColor = rowColor;
                                layoutItemSite.HeightRequest = 40;
                                layoutItemSite.Padding = new Thickness(0, 5, 0, 5);

                                // Shows ItemBoth, not ItemName, even though rows are sorted by
                                // ItemName.
                                var itemLabelSite = new Label()
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = favProducts.ItemBoth,
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 14,
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Center
                                };

                                var removeFavoriteBtnSite = new ALCButtonCustom()
                                {
                                    HorizontalOptions = LayoutOptions.End,
                                    VerticalOptions = LayoutOptions.Center,
                                    BackgroundColor = Definitions.ColorBrandBlue,
                                    TextColor = Color.White
                                };
                                removeFavoriteBtnSite.BorderRadius = 0;
                                removeFavoriteBtnSite.BorderWidth = 0;
                                removeFavoriteBtnSite.HeightRequest = 40;

                                // In managing mode the row button removes the favourite; in
                                // picking mode it adds the item to the calling page.
                                if (_parameters == null)
                                {
                                    removeFavoriteBtnSite.Text = (langStr == "En" ? "Unfavorite" : (langStr == "Fr" ? "Supprimer" : "Sil"));

                                    // Logs a gas or product removal event depending on ItemType,
                                    // asks the session to unfavourite the entry by item id and
                                    // favourite record id, then hides this row without waiting for
                                    // the outcome.
                                    removeFavoriteBtnSite.Clicked += (sender, args) =>
                                    {
                                        if (favProducts.ItemType == "CG")
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Commande_Supprimer_Gaz", 41);
                                        } else
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Commande_Supprimer_Produits", 42);
                                        }

                                        // Passes false, a one-element list with the item id, this
                                        // page and the favourite record id.
                                        App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);

                                        layoutItemSite.IsVisible = false;
                                    };
                                }
                                else
                                {
                                    // In picking mode the label reads "+ " followed by the text
                                    // for the current language.
                                    removeFavoriteBtnSite.Text = "+ " + (langStr == "En" ? "Add" : (langStr == "Fr" ? "Ajouter" : "Ekle"));

                                    removeFavoriteBtnSite.Clicked += (sender, args) =>
                                    {
                                        // Copies every item field from the favourite into a new
                                        // ALCItem; BarcodeName is always set to " - NA - " because
                                        // a favourite has no scanned barcode.
                                        var selectedItem = new ALCItem();
                                        selectedItem.id = favProducts.Item;
                                        selectedItem.Name = favProducts.ItemName;
                                        selectedItem.ItemBoth = favProducts.ItemBoth;
                                        selectedItem.CertificateOfConformance = favProducts.ItemCertificateOfConformance;
                                        selectedItem.Description = favProducts.ItemDescription;
                                        selectedItem.DescriptionFR = favProducts.ItemDescriptionFR;
                                        selectedItem.HarmonyItem = favProducts.ItemHarmonyItem;
                                        selectedItem.Icon = favProducts.ItemIcon;
                                        selectedItem.ItemType = favProducts.ItemType;
                                        selectedItem.MSDS = favProducts.ItemMSDS;
                                        selectedItem.PrimaryUOM = favProducts.ItemPrimaryUOM;
                                        selectedItem.Servitrax = favProducts.ItemServitrax;
                                        selectedItem.TechnicalSheet = favProducts.ItemTechnicalSheet;
                                        selectedItem.UPC = favProducts.ItemUPC;
                                        selectedItem.ItemCylinderPicture = favProducts.ItemCylinderPicture;
                                        selectedItem.ItemCylinderColor = favProducts.ItemCylinderColor;
                                        selectedItem.ItemShortDescription = favProducts.ItemShortDescription;
                                        selectedItem.ItemListDescription = favProducts.ItemListDescription;
                                        selectedItem.BarcodeName = " - NA - ";

                                        // Not awaited: the pop starts, and the item is handed to
                                        // the owner page straight after in the same handler.
                                        Navigation.PopAsync();

                                        // At most one of the two owner fields is set, since the
                                        // "page" entry has a single exact type, so each click adds
                                        // the item once.
                                        if (sourceOrderPage != null)
                                        {
                                            sourceOrderPage.AddItem(new List<ALCItem>() { selectedItem }, true);
                                        }

                                        if (sourceSellPage != null)
                                        {
                                            sourceSellPage.AddItem(new List<ALCItem>() { selectedItem }, sourceSellType);
                                        }
                                    };
                                }

                                // Row layout: a 10-unit spacer, the name, an expanding gap that
                                // pushes the button to the right, the button, and a trailing
                                // 10-unit spacer.
                                layoutItemSite.Children.Add(new BoxView()
                                {
                                    WidthRequest = 10,
                                });

                                layoutItemSite.Children.Add(itemLabelSite);

                                layoutItemSite.Children.Add(new BoxView()
                                {
                                    WidthRequest = 10,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand
                                });

                                layoutItemSite.Children.Add(removeFavoriteBtnSite);

                                layoutItemSite.Children.Add(new BoxView()
                                {
                                    WidthRequest = 10,
                                });


                                // "CG" rows go into the cylinder frame and raise its count; every
                                // other ItemType goes into the product frame. Each row is followed
                                // by a one-pixel black line.
                                if (favProducts.ItemType == "CG")
                                {
                                    counterLayout2.Children.Add(layoutItemSite);

                                    BoxView boxLineSite = new BoxView();
                                    boxLineSite.HeightRequest = 1;
                                    boxLineSite.BackgroundColor = Color.Black;
                                    boxLineSite.HorizontalOptions = LayoutOptions.FillAndExpand;

                                    counterLayout2.Children.Add(boxLineSite);

                                    counterSiteCylinders++;
                                }
                                else
                                {
                                    productsTitleLayout2.Children.Add(layoutItemSite);

                                    BoxView boxLineSite = new BoxView();
                                    boxLineSite.HeightRequest = 1;
                                    boxLineSite.BackgroundColor = Color.Black;
                                    boxLineSite.HorizontalOptions = LayoutOptions.FillAndExpand;

                                    productsTitleLayout2.Children.Add(boxLineSite);

                                    counterSiteProducts++;
                                }
                            }
                        }
                        else
                        {
                            // Same sort order and routing as the compact branch, but each entry
                            // adds up to three stacked views: the name row, a description block
                            // and a list-description line.
                            foreach(var favProducts in favoriteProductsSiteList.OrderBy(x => x.ItemName))
                            {
                                Color rowColor = oddSite ? Definitions.Color245 : Definitions.Color255;
                                oddSite = !oddSite;

                                var layoutItemSite = new StackLayout() { Orientation = StackOrientation.Horizontal };
                                layoutItemSite.HorizontalOptions = LayoutOptions.Fill;
                                layoutItemSite.BackgroundColor = rowColor;
                                layoutItemSite.HeightRequest = 40;
                                layoutItemSite.Padding = new Thickness(0, 5, 0, 5);

                                // A five-unit left margin stands in for the leading spacer used in
                                // the compact rows.
                                var itemLabelSite = new Label()
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = favProducts.ItemBoth,
                                    Margin = new Thickness(5, 0, 0, 0),
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 14,
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Center
                                };

                                // Holds the short description and, when there is a full
                                // description, the hidden description block; padded ten units on
                                // each side and coloured like its row.
                                var innerItemLayout = new StackLayout();
                                innerItemLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                                innerItemLayout.BackgroundColor = rowColor;
                                innerItemLayout.Padding = new Thickness(10, 0, 10, 0);

                                // Starts hidden; tapping the name row toggles it.
                                var descriptionLayout = new StackLayout();
                                descriptionLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                                descriptionLayout.BackgroundColor = rowColor;
                                descriptionLayout.Padding = new Thickness(0, 0, 0, 0);
                                descriptionLayout.IsVisible = false;

                                // Horizontal line for the per-entry list description: an editable
                                // entry plus save button in managing mode, a read-only label in
                                // picking mode.
                                var listDescriptionLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                                listDescriptionLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                                listDescriptionLayout.BackgroundColor = rowColor;
                                listDescriptionLayout.Padding = new Thickness(10, 0, 10, 0);

                                // Flips descriptionLayout on each tap of the name row. If the
                                // entry has no full description, the hidden block is never placed,
                                // so tapping has no visible effect.
                                TapGestureRecognizer tapGestoreRecognizer = new TapGestureRecognizer();
                                tapGestoreRecognizer.Tapped += (object s, EventArgs e) =>
                                {
                                    if (descriptionLayout.IsVisible == true)
                                    {
                                        descriptionLayout.IsVisible = false;
                                    } else
                                    {
                                        descriptionLayout.IsVisible = true;
                                    }
                                };

                                layoutItemSite.GestureRecognizers.Add(tapGestoreRecognizer);

                                // A null or empty short description adds nothing, so
                                // innerItemLayout may stay empty.
                                if (!string.IsNullOrEmpty(favProducts.ItemShortDescription))
                                {
                                    var itemLabelShortDescription = new Label()
                                    {
                                        TextColor = Color.FromHex("333333"),
                                        Text = favProducts.ItemShortDescription,
                                        FontSize = 14,
                                        HorizontalOptions = LayoutOptions.Fill,
                                        VerticalOptions = LayoutOptions.Center
                                    };
                                    
                                    innerItemLayout.Children.Add(itemLabelShortDescription);
                                }

                                // The hidden block is added to innerItemLayout only when a full
                                // description exists.
                                if (!string.IsNullOrEmpty(favProducts.ItemDescription))
                                {
                                    var itemLabelDescription = new Label()
                                    {
                                        TextColor = Color.FromHex("333333"),
                                        Text = favProducts.ItemDescription,
                                        FontSize = 14,
                                        HorizontalOptions = LayoutOptions.Fill,
                                        VerticalOptions = LayoutOptions.Center
                                    };

                                    descriptionLayout.Children.Add(itemLabelDescription);

                                    innerItemLayout.Children.Add(descriptionLayout);
                                }

                                // Save button starts disabled and grey; it turns blue and enabled
                                // after any edit, and greys out again after saving.
                                ALCButtonCustom saveBtn = new ALCButtonCustom()
                                {
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Center,
                                    BackgroundColor = Definitions.Color220,
                                    TextColor = Color.FromHex("777777"),
                                    IsEnabled = false
                                };
                                saveBtn.BorderRadius = 0;
                                saveBtn.BorderWidth = 0;
                                saveBtn.HeightRequest = 40;
                                // Text chosen by the same En, Fr or other-language rule as the row
                                // buttons.
                                saveBtn.Text = langStr == "En" ? "Submit" : (langStr == "Fr" ? "Envoyer" : "Gönder");

                                // Only managing mode places the save button, ahead of the entry in
                                // the row.
                                if (_parameters == null)
                                {
                                    listDescriptionLayout.Children.Add(saveBtn);
                                }

                                // Read-only copy of the list description, shown in picking mode;
                                // null becomes "".
                                Label listDescriptionLabel = new Label()
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Text = string.IsNullOrEmpty(favProducts.ItemListDescription) ? "" : favProducts.ItemListDescription,
                                    FontSize = 14
                                };

                                // Editable list description for managing mode, starting with the
                                // stored text or "".
                                Entry listDescriptionEntry = new Entry()
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Placeholder = "Description",
                                    Text = string.IsNullOrEmpty(favProducts.ItemListDescription) ? "" : favProducts.ItemListDescription,
                                    FontSize = 14,
                                    PlaceholderColor = Color.Black
                                };

                                // Attached after Text is set in the initialiser, so the initial
                                // value does not enable the button; any later change, including
                                // typing back the same text, does.
                                listDescriptionEntry.TextChanged += (object sender, Xamarin.Forms.TextChangedEventArgs e) =>
                                    {
                                        saveBtn.BackgroundColor = Definitions.ColorBrandBlue;
                                        saveBtn.TextColor = Color.White;
                                        saveBtn.IsEnabled = true;
                                    };

                                // Sends the favourite record id and the entry's current text to
                                // the session, then disables the button until the next edit.
                                saveBtn.Clicked += (sender, e) =>
                                    {
                                        App.Session.UpdateListDescription(favProducts.id, listDescriptionEntry.Text);
                                        saveBtn.BackgroundColor = Definitions.Color220;
                                        saveBtn.TextColor = Color.FromHex("777777");
                                        saveBtn.IsEnabled = false;
                                    };

                                // Picking mode shows the label and managing mode shows the entry,
                                // never both.
                                if(_parameters != null){
                                    listDescriptionLayout.Children.Add(listDescriptionLabel);
                                } else {
                                    listDescriptionLayout.Children.Add(listDescriptionEntry); 
                                }
                                    
                                // In picking mode a line with no list description is hidden; in
                                // managing mode it stays visible so a description can be typed.
                                if(string.IsNullOrEmpty(favProducts.ItemListDescription) && _parameters != null){
                                    listDescriptionLayout.IsVisible = false;
                                } 
                                    

                                // Same remove-or-add button as the compact rows, built per entry
                                // so each handler captures its own favProducts and row.
                                var removeFavoriteBtnSite = new ALCButtonCustom()
                                {
                                    HorizontalOptions = LayoutOptions.End,
                                    VerticalOptions = LayoutOptions.Center,
                                    BackgroundColor = Definitions.ColorBrandBlue,
                                    TextColor = Color.White
                                };
                                removeFavoriteBtnSite.BorderRadius = 0;
                                removeFavoriteBtnSite.BorderWidth = 0;
                                removeFavoriteBtnSite.HeightRequest = 40;

                                if (_parameters == null)
                                {
                                    removeFavoriteBtnSite.Text = (langStr == "En" ? "Unfavorite" : (langStr == "Fr" ? "Supprimer" : "Sil"));

                                    // Logs a gas or product removal event, unfavourites by item id
                                    // and record id, then hides only the name row.
                                    removeFavoriteBtnSite.Clicked += (sender, args) =>
                                    {
                                        if (favProducts.ItemType == "CG")
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Commande_Supprimer_Gaz", 41);
                                        }
                                        else
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Commande_Supprimer_Produits", 42);
                                        }


                                        App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);

                                        layoutItemSite.IsVisible = false;
                                    };
                                }
                                else
                                {
                                    // Picking-mode label and handler mirror the compact branch:
                                    // copy the fields into an ALCItem, pop this page, then pass
                                    // the item to the owner.
                                    removeFavoriteBtnSite.Text = "+ " + (langStr == "En" ? "Add" : (langStr == "Fr" ? "Ajouter" : "Ekle"));

                                    removeFavoriteBtnSite.Clicked += (sender, args) =>
                                    {
                                        var selectedItem = new ALCItem();
                                        selectedItem.id = favProducts.Item;
                                        selectedItem.Name = favProducts.ItemName;
                                        selectedItem.ItemBoth = favProducts.ItemBoth;
                                        selectedItem.CertificateOfConformance = favProducts.ItemCertificateOfConformance;
                                        selectedItem.Description = favProducts.ItemDescription;
                                        selectedItem.DescriptionFR = favProducts.ItemDescriptionFR;
                                        selectedItem.HarmonyItem = favProducts.ItemHarmonyItem;
                                        selectedItem.Icon = favProducts.ItemIcon;
                                        selectedItem.ItemType = favProducts.ItemType;
                                        selectedItem.MSDS = favProducts.ItemMSDS;
                                        selectedItem.PrimaryUOM = favProducts.ItemPrimaryUOM;
                                        selectedItem.Servitrax = favProducts.ItemServitrax;
                                        selectedItem.TechnicalSheet = favProducts.ItemTechnicalSheet;
                                        selectedItem.UPC = favProducts.ItemUPC;
                                        selectedItem.ItemCylinderPicture = favProducts.ItemCylinderPicture;
                                        selectedItem.ItemCylinderColor = favProducts.ItemCylinderColor;
                                        selectedItem.ItemShortDescription = favProducts.ItemShortDescription;
                                        selectedItem.ItemListDescription = favProducts.ItemListDescription;
                                        selectedItem.BarcodeName = " - NA - ";

                                        Navigation.PopAsync();

                                        if (sourceOrderPage != null)
                                        {
                                            sourceOrderPage.AddItem(new List<ALCItem>() { selectedItem }, true);
                                        }

                                        if (sourceSellPage != null)
                                        {
                                            sourceSellPage.AddItem(new List<ALCItem>() { selectedItem }, sourceSellType);
                                        }
                                    };
                                }

                                // No leading spacer here; the label's margin gives the left inset.
                                layoutItemSite.Children.Add(itemLabelSite);

                                layoutItemSite.Children.Add(new BoxView()
                                {
                                    WidthRequest = 10,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                });

                                layoutItemSite.Children.Add(removeFavoriteBtnSite);

                                layoutItemSite.Children.Add(new BoxView()
                                {
                                    WidthRequest = 10
                                });

                                // Adds the name row, description block and list-description line
                                // as consecutive children, then a one-pixel rule, into the frame
                                // chosen by ItemType.
                                if (favProducts.ItemType == "CG")
                                {
                                    counterLayout2.Children.Add(layoutItemSite);
                                    counterLayout2.Children.Add(innerItemLayout);
                                    counterLayout2.Children.Add(listDescriptionLayout);

                                    BoxView boxLineSite = new BoxView();
                                    boxLineSite.HeightRequest = 1;
                                    boxLineSite.BackgroundColor = Color.Black;
                                    boxLineSite.HorizontalOptions = LayoutOptions.FillAndExpand;

                                    counterLayout2.Children.Add(boxLineSite);

                                    counterSiteCylinders++;
                                }
                                else
                                {
                                    productsTitleLayout2.Children.Add(layoutItemSite);
                                    productsTitleLayout2.Children.Add(innerItemLayout);
                                    productsTitleLayout2.Children.Add(listDescriptionLayout);

                                    BoxView boxLineSite = new BoxView();
                                    boxLineSite.HeightRequest = 1;
                                    boxLineSite.BackgroundColor = Color.Black;
                                    boxLineSite.HorizontalOptions = LayoutOptions.FillAndExpand;

                                    productsTitleLayout2.Children.Add(boxLineSite);

                                    counterSiteProducts++;
                                }
                            }
                        }

                        // Overwrites the placeholder counts with the final totals, with the
                        // cylinder word chosen by the En, Fr or other-language rule; for example 3
                        // "CG" entries in English give "3 Cylinders".
                        counterSiteCylinderLbl.Text = counterSiteCylinders + " " + (langStr == "En" ? "Cylinders" : (langStr == "Fr" ? "Bouteilles" : "Tüpler"));
                        // The product count always uses the fixed English suffix " Items",
                        // whatever the language.
                        counterSiteProductsLbl.Text = counterSiteProducts + " Items";
                    }

                    #endregion
                }

                // Personal-list container, rebuilt on every call; it is placed inside tabbedLayout
                // only for a PG_Order owner, otherwise it becomes the main layout on its own.
                layout = new StackLayout();

                layout.Padding = new Thickness(5, 10, 5, 10);

                layout.HorizontalOptions = LayoutOptions.Fill;
                layout.BackgroundColor = Definitions.Color255;
                layout.Spacing = 0;

                if (hasParentPage)
                {
                    tabbedLayout.Children.Add(layout);
                }

                // Message shown in place of the list when "mylist" maps to null; the same
                // translation key is used in favoriteHandle's failure alert.
                var favoriteProductsMessageLabel = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00023")
                };

                // Early exit: with a null personal list the page shows only the message, set
                // straight as Content without ALCTopMenu, and the tab-state block at the end is
                // skipped.
                if (favoriteProductsList == null)
                {
                    layout.Children.Add(favoriteProductsMessageLabel);

                    if (hasParentPage)
                    {
                        // For a PG_Order owner the already-built tab bar and site list stay
                        // visible above the message.
                        this.Content = tabbedLayout;
                    } else
                    {
                        this.Content = layout;
                    }

                    return;
                }

                // Row that right-aligns the personal list's add button by placing an expanding
                // BoxView before it.
                var addBtnLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                addBtnLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                addBtnLayout.HeightRequest = 50;

                var addBtn = new ALCButtonCustom()
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Definitions.ColorBrandBlue,
                    TextColor = Color.White
                };
                addBtn.BorderRadius = 0;
                addBtn.BorderWidth = 0;
                addBtn.HeightRequest = 40;
                addBtn.Text = Definitions.Translation("TR-00177");
                // Logs an event and clears siteListBtnClicked, so the page rebuilt after the add
                // page returns opens on the personal-list tab, then pushes PG_MyListAdd with this
                // page.
                addBtn.Clicked += async (object sender, EventArgs args) =>
                {
                    GASConnect.Track_App_Event("Navigation", "Click", "Ajoutez_Item", 33);

                    App.Session.siteListBtnClicked = false;

                    await Navigation.PushAsync((Page)Activator.CreateInstance(typeof(PG_MyListAdd), new object[] { this }), true);
                };

                addBtnLayout.Children.Add(new BoxView(){MinimumWidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand});
                addBtnLayout.Children.Add(addBtn);

                layout.Children.Add(addBtnLayout);

                Definitions.AddHorizontalSeparator(layout, 10);

                // Block for personal cylinder rows; its title, rows and rules all go into its
                // Canvas.
                var cylinderBlock = new ALCContainer(layout, Color.Black, 3);
                

                // Grey title row with 10-unit spacers at both ends and an expanding gap between
                // the title and the count.
                var cylindersTitleLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                cylindersTitleLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                cylindersTitleLayout.BackgroundColor = Color.FromHex("c8c8c8");
                cylindersTitleLayout.HeightRequest = 35;

                var titleCylinder = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00066"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };

                var counterCylinders = 0;

                // Starts as "0" plus the translated suffix and is rewritten each time a cylinder
                // row is added.
                var counterCylinderLbl = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = counterCylinders + " " + Definitions.Translation("TR-00067"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };

                cylindersTitleLayout.Children.Add(new BoxView() { WidthRequest = 10 });
                cylindersTitleLayout.Children.Add(titleCylinder);
                cylindersTitleLayout.Children.Add(new BoxView() { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                cylindersTitleLayout.Children.Add(counterCylinderLbl);
                cylindersTitleLayout.Children.Add(new BoxView() { WidthRequest = 10 });

                // The title row is framed above and below by one-pixel black rules inside the
                // cylinder block.
                Definitions.AddHorizontalSeparatorLine(cylinderBlock.Canvas, Color.Black, 1);



                
                cylinderBlock.Canvas.Children.Add(cylindersTitleLayout);
                Definitions.AddHorizontalSeparatorLine(cylinderBlock.Canvas, Color.Black, 1);

                // A 20-unit gap between the cylinder block and the product block.
                Definitions.AddHorizontalSeparator(layout, 20);

                // Block for every personal row whose ItemType is not "CG", built the same way as
                // the cylinder block.
                var productBlock = new ALCContainer(layout, Color.Black, 3);

                var productsTitleLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                productsTitleLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                productsTitleLayout.BackgroundColor = Color.FromHex("c8c8c8");
                productsTitleLayout.HeightRequest = 35;

                var titleProducts = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00068"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };

                var counterProducts = 0;

                var counterProductsLbl = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = counterProducts + " " + Definitions.Translation("TR-00063"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };

                productsTitleLayout.Children.Add(new BoxView() { WidthRequest = 10 });
                productsTitleLayout.Children.Add(titleProducts);
                productsTitleLayout.Children.Add(new BoxView() { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                productsTitleLayout.Children.Add(counterProductsLbl);
                productsTitleLayout.Children.Add(new BoxView() { WidthRequest = 10 });


                Definitions.AddHorizontalSeparatorLine(productBlock.Canvas, Color.Black, 1);

                productBlock.Canvas.Children.Add(productsTitleLayout);

                Definitions.AddHorizontalSeparatorLine(productBlock.Canvas, Color.Black, 1);

                // Row-colour toggle for the personal list, separate from the site list's toggle,
                // so both lists start with Color255.
                bool odd = false;

                // A light grey rule added to layout after both blocks are created.
                Definitions.AddHorizontalSeparatorLine(layout, Color.FromRgba(220, 220, 220, 255), 1);

                #region List
                // Over 50 personal entries give compact rows (name plus remove icon or add
                // button); 50 or fewer add descriptions and the list-description line. For
                // example, 51 entries give 51 compact rows and 50 entries give full rows.
                if (favoriteProductsList.Count > 50)
                {
                    // Sorted by ItemName; ItemNames are recorded in this same order at the end of
                    // each iteration.
                    foreach(var favProducts in favoriteProductsList.OrderBy(x => x.ItemName))
                    {
                        Color rowColor = odd ? Definitions.Color245 : Definitions.Color255;
                        odd = !odd;

                        var layoutItem = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        layoutItem.HorizontalOptions = LayoutOptions.Fill;
                        layoutItem.BackgroundColor = rowColor;
                        layoutItem.HeightRequest = 40;
                        layoutItem.Padding = new Thickness(0, 3, 0, 3);

                        var itemLabel = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = favProducts.ItemBoth,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center
                        };

                        var removeFavoriteBtn = new ALCButtonCustom()
                        {
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.Center,
                            BackgroundColor = Definitions.ColorBrandBlue,
                            TextColor = Color.White
                        };
                        removeFavoriteBtn.BorderRadius = 0;
                        removeFavoriteBtn.BorderWidth = 0;
                        removeFavoriteBtn.HeightRequest = 40;

                        // Label and behaviour depend on the mode; only the picking-mode version is
                        // placed in the row, further down.
                        if (_parameters == null)
                        {
                            removeFavoriteBtn.Text = Definitions.Translation("TR-00070");

                            removeFavoriteBtn.Clicked += (sender, args) =>
                            {
                                App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);
                                layoutItem.IsVisible = false;
                            };
                        }
                        else
                        {
                            // Picking mode: the handler copies the favourite into an ALCItem, pops
                            // this page without awaiting and forwards the item to whichever owner
                            // field is set.
                            removeFavoriteBtn.Text = "+ " + Definitions.Translation("TR-00071");

                            removeFavoriteBtn.Clicked += (sender, args) =>
                            {
                                var selectedItem = new ALCItem();
                                selectedItem.id = favProducts.Item;
                                selectedItem.Name = favProducts.ItemName;
                                selectedItem.ItemBoth = favProducts.ItemBoth;
                                selectedItem.CertificateOfConformance = favProducts.ItemCertificateOfConformance;
                                selectedItem.Description = favProducts.ItemDescription;
                                selectedItem.DescriptionFR = favProducts.ItemDescriptionFR;
                                selectedItem.HarmonyItem = favProducts.ItemHarmonyItem;
                                selectedItem.Icon = favProducts.ItemIcon;
                                selectedItem.ItemType = favProducts.ItemType;
                                selectedItem.MSDS = favProducts.ItemMSDS;
                                selectedItem.PrimaryUOM = favProducts.ItemPrimaryUOM;
                                selectedItem.Servitrax = favProducts.ItemServitrax;
                                selectedItem.TechnicalSheet = favProducts.ItemTechnicalSheet;
                                selectedItem.UPC = favProducts.ItemUPC;
                                selectedItem.ItemCylinderPicture = favProducts.ItemCylinderPicture;
                                selectedItem.ItemCylinderColor = favProducts.ItemCylinderColor;
                                selectedItem.ItemShortDescription = favProducts.ItemShortDescription;
                                selectedItem.ItemListDescription = favProducts.ItemListDescription;
                                selectedItem.BarcodeName = " - NA - ";

                                Navigation.PopAsync();

                                if (sourceOrderPage != null)
                                {
                                    sourceOrderPage.AddItem(new List<ALCItem>() { selectedItem }, true);
                                }

                                if (sourceSellPage != null)
                                {
                                    sourceSellPage.AddItem(new List<ALCItem>() { selectedItem }, sourceSellType);
                                }
                            };
                        }

                        // Remove icon loaded from an embedded resource at 35 by 35; in managing
                        // mode this icon is what the row shows.
                        var removeImage = new Image()
                        {
                            Aspect = Aspect.AspectFit,
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End
                        };

                        removeImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.removeIcon.png");
                        removeImage.WidthRequest = 35;
                        removeImage.HeightRequest = 35;

                        var removeFavoriteItemTap = new TapGestureRecognizer();
                        // Unfavourites the entry by item id and favourite record id, then hides
                        // the row at once without waiting for the session's result.
                        removeFavoriteItemTap.Tapped += (object s, EventArgs e) =>
                        {
                            App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);
                            layoutItem.IsVisible = false;
                        };

                        removeImage.GestureRecognizers.Add(removeFavoriteItemTap);

                        layoutItem.Children.Add(itemLabel);

                        layoutItem.Children.Add(new BoxView()
                        {
                            WidthRequest = 10,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        });

                        // Managing mode shows the remove icon; picking mode shows the add button.
                        if (_parameters == null)
                        {
                            layoutItem.Children.Add(removeImage);
                        } else
                        {
                            layoutItem.Children.Add(removeFavoriteBtn);
                        }

                        layoutItem.Children.Add(new BoxView()
                        {
                            WidthRequest = 10
                        });

                        // "CG" rows go to the cylinder block, all others to the product block;
                        // each row is wrapped in a grey rule and two 2-unit spacers.
                        if (favProducts.ItemType == "CG")
                        {
                            // This event is logged once for every cylinder row built, each time
                            // the page is rendered.
                            GASConnect.Track_App_Event("Navigation", "Click", "Ajoutez_Gaz", 34);

                            Definitions.AddHorizontalSeparatorLine(cylinderBlock.Canvas, Color.Gray, 1);

                            Definitions.AddHorizontalSeparator(cylinderBlock.Canvas, 2);

                            cylinderBlock.Canvas.Children.Add(layoutItem);

                            Definitions.AddHorizontalSeparator(cylinderBlock.Canvas, 2);

                            counterCylinders++;
                            // The count label is rewritten after each row, so it shows the final
                            // total once the loop ends.
                            counterCylinderLbl.Text = counterCylinders + " " + Definitions.Translation("TR-00067");
                        } else
                        {
                            GASConnect.Track_App_Event("Navigation", "Click", "Ajoutez_Produits", 35);

                            Definitions.AddHorizontalSeparatorLine(productBlock.Canvas, Color.Gray, 1);

                            Definitions.AddHorizontalSeparator(productBlock.Canvas, 2);

                            productBlock.Canvas.Children.Add(layoutItem);

                            Definitions.AddHorizontalSeparator(productBlock.Canvas, 2);

                            counterProducts++;
                            counterProductsLbl.Text = counterProducts + " " + Definitions.Translation("TR-00063");
                        }

                        // Recorded for every personal row, cylinder or product, in sorted order.
                        favoriteProductsList_ItemNames.Add(favProducts.ItemName);
                    }
                } else
                {
                    // Full rows for 50 or fewer entries; same sort, colour alternation, routing
                    // and counters as the compact branch.
                    foreach(var favProducts in favoriteProductsList.OrderBy(x => x.ItemName))
                    {
                        Color rowColor = odd ? Definitions.Color245 : Definitions.Color255;
                        odd = !odd;

                        var layoutItem = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        layoutItem.HorizontalOptions = LayoutOptions.Fill;
                        layoutItem.BackgroundColor = rowColor;
                        layoutItem.HeightRequest = 40;
                        layoutItem.Padding = new Thickness(0, 3, 0, 3);

                        var itemLabel = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = favProducts.ItemBoth,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center,
                            Margin = new Thickness(5, 0, 0, 0)
                        };

                        var innerItemLayout = new StackLayout();
                        innerItemLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                        innerItemLayout.BackgroundColor = rowColor;
                        innerItemLayout.Padding = new Thickness(10, 0, 10, 0);

                        // Unlike the site list, this description block sits directly in the
                        // block's Canvas and is added even when it has no text.
                        var descriptionLayout = new StackLayout();
                        descriptionLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                        descriptionLayout.BackgroundColor = rowColor;
                        descriptionLayout.Padding = new Thickness(10, 0, 10, 0);
                        descriptionLayout.IsVisible = false;

                        var listDescriptionLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        listDescriptionLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                        listDescriptionLayout.BackgroundColor = rowColor;
                        listDescriptionLayout.Padding = new Thickness(10, 0, 10, 0);

                        // Tapping the name row shows or hides the full description block below it.
                        TapGestureRecognizer tapGestoreRecognizer = new TapGestureRecognizer();
                        tapGestoreRecognizer.Tapped += (object s, EventArgs e) =>
                        {
                            if (descriptionLayout.IsVisible == true)
                            {
                                descriptionLayout.IsVisible = false;
                            } else
                            {
                                descriptionLayout.IsVisible = true;
                            }
                        };

                        layoutItem.GestureRecognizers.Add(tapGestoreRecognizer);

                        // The short description is always visible when present; the full
                        // description stays hidden until the row is tapped.
                        if (!string.IsNullOrEmpty(favProducts.ItemShortDescription))
                        {
                            var itemLabelShortDescription = new Label()
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = favProducts.ItemShortDescription,
                                FontSize = 14,
                                HorizontalOptions = LayoutOptions.Fill,
                                VerticalOptions = LayoutOptions.Center
                            };
                            
                            innerItemLayout.Children.Add(itemLabelShortDescription);
                        }

                        if (!string.IsNullOrEmpty(favProducts.ItemDescription))
                        {
                            var itemLabelDescription = new Label()
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = favProducts.ItemDescription,
                                FontSize = 14,
                                HorizontalOptions = LayoutOptions.Fill,
                                VerticalOptions = LayoutOptions.Center
                            };

                            descriptionLayout.Children.Add(itemLabelDescription);
                        }

                        // Starts disabled and grey, becomes active on the first edit, and is shown
                        // only in managing mode.
                        ALCButtonCustom saveBtn = new ALCButtonCustom()
                        {
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center,
                            BackgroundColor = Definitions.Color220,
                            TextColor = Color.FromHex("777777"),
                            IsEnabled = false
                        };
                        saveBtn.BorderRadius = 0;
                        saveBtn.BorderWidth = 0;
                        saveBtn.HeightRequest = 40;
                        saveBtn.Text = Definitions.Translation("TR-00213");

                        if (_parameters == null)
                        {
                            listDescriptionLayout.Children.Add(saveBtn);
                        }

                        Label listDescriptionLabel = new Label()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Text = string.IsNullOrEmpty(favProducts.ItemListDescription) ? "" : favProducts.ItemListDescription,
                            FontSize = 14
                        };

                        // Placeholder text comes from a translation key, unlike the site list's
                        // fixed placeholder.
                        Entry listDescriptionEntry = new Entry()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Placeholder = Definitions.Translation("TR-00236"),
                            Text = string.IsNullOrEmpty(favProducts.ItemListDescription) ? "" : favProducts.ItemListDescription,
                            FontSize = 14
                        };

                        // Any text change after setup activates the save button, because the
                        // handler is attached after the initial text is set.
                        listDescriptionEntry.TextChanged += (object sender, Xamarin.Forms.TextChangedEventArgs e) =>
                            {
                                saveBtn.BackgroundColor = Definitions.ColorBrandBlue;
                                saveBtn.TextColor = Color.White;
                                saveBtn.IsEnabled = true;
                            };

                        // Saves the current entry text under this favourite's record id, then
                        // greys the button out until the next edit.
                        saveBtn.Clicked += (sender, e) =>
                        {
                            App.Session.UpdateListDescription(favProducts.id, listDescriptionEntry.Text);
                            saveBtn.BackgroundColor = Definitions.Color220;
                            saveBtn.TextColor = Color.FromHex("777777");
                            saveBtn.IsEnabled = false;
                        };

                        // Read-only label in picking mode, editable entry in managing mode;
                        // picking-mode lines with no list description are then hidden.
                        if(_parameters != null){
                            listDescriptionLayout.Children.Add(listDescriptionLabel);
                        } else {
                            listDescriptionLayout.Children.Add(listDescriptionEntry); 
                        }
                            
                        if(string.IsNullOrEmpty(favProducts.ItemListDescription) && _parameters != null){
                            listDescriptionLayout.IsVisible = false;
                        } 

                        // Built and wired for both modes, but only placed in the row when picking
                        // mode applies.
                        var removeFavoriteBtn = new ALCButtonCustom()
                        {
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.Center,
                            BackgroundColor = Definitions.ColorBrandBlue,
                            TextColor = Color.White
                        };
                        removeFavoriteBtn.BorderRadius = 0;
                        removeFavoriteBtn.BorderWidth = 0;
                        removeFavoriteBtn.HeightRequest = 40;

                        if (_parameters == null)
                        {
                            removeFavoriteBtn.Text = Definitions.Translation("TR-00070");

                            removeFavoriteBtn.Clicked += (sender, args) =>
                            {
                                App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);
                                layoutItem.IsVisible = false;
                            };
                        }
                        else
                        {
                            removeFavoriteBtn.Text = "+ " + Definitions.Translation("TR-00071");

                            // Picking mode builds the ALCItem from the favourite's fields, pops
                            // this page without awaiting and forwards the item to the owner page.
                            removeFavoriteBtn.Clicked += (sender, args) =>
                            {
                                var selectedItem = new ALCItem();
                                selectedItem.id = favProducts.Item;
                                selectedItem.Name = favProducts.ItemName;
                                selectedItem.ItemBoth = favProducts.ItemBoth;
                                selectedItem.CertificateOfConformance = favProducts.ItemCertificateOfConformance;
                                selectedItem.Description = favProducts.ItemDescription;
                                selectedItem.DescriptionFR = favProducts.ItemDescriptionFR;
                                selectedItem.HarmonyItem = favProducts.ItemHarmonyItem;
                                selectedItem.Icon = favProducts.ItemIcon;
                                selectedItem.ItemType = favProducts.ItemType;
                                selectedItem.MSDS = favProducts.ItemMSDS;
                                selectedItem.PrimaryUOM = favProducts.ItemPrimaryUOM;
                                selectedItem.Servitrax = favProducts.ItemServitrax;
                                selectedItem.TechnicalSheet = favProducts.ItemTechnicalSheet;
                                selectedItem.UPC = favProducts.ItemUPC;
                                selectedItem.ItemCylinderPicture = favProducts.ItemCylinderPicture;
                                selectedItem.ItemCylinderColor = favProducts.ItemCylinderColor;
                                selectedItem.ItemShortDescription = favProducts.ItemShortDescription;
                                selectedItem.ItemListDescription = favProducts.ItemListDescription;
                                selectedItem.BarcodeName = " - NA - ";

                                Navigation.PopAsync();

                                if (sourceOrderPage != null)
                                {
                                    sourceOrderPage.AddItem(new List<ALCItem>() { selectedItem }, true);
                                }

                                if (sourceSellPage != null)
                                {
                                    sourceSellPage.AddItem(new List<ALCItem>() { selectedItem }, sourceSellType);
                                }
                            };
                        }

                        // Same 35 by 35 remove icon as the compact rows, placed only in managing
                        // mode.
                        var removeImage = new Image()
                        {
                            Aspect = Aspect.AspectFit,
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End
                        };
                        removeImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.removeIcon.png");
                        removeImage.WidthRequest = 35;
                        removeImage.HeightRequest = 35;

                        var removeFavoriteItemTap = new TapGestureRecognizer();
                        // Removes the favourite and hides just the name row; the description and
                        // list-description lines under it stay in place.
                        removeFavoriteItemTap.Tapped += (object s, EventArgs e) =>
                        {
                            App.Session.HandleFavoriteItem(false, new List<string> { favProducts.Item }, this, favProducts.id);
                            layoutItem.IsVisible = false;
                        };

                        removeImage.GestureRecognizers.Add(removeFavoriteItemTap);

                        layoutItem.Children.Add(itemLabel);

                        layoutItem.Children.Add(new BoxView()
                        {
                            WidthRequest = 10,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        });

                        if (_parameters == null)
                        {
                            layoutItem.Children.Add(removeImage);
                        } else
                        {
                            layoutItem.Children.Add(removeFavoriteBtn);
                        }

                        layoutItem.Children.Add(new BoxView()
                        {
                            WidthRequest = 10
                        });

                        // Logs the same gas or product event as the compact branch, then adds a
                        // grey rule, a spacer, the four stacked views and a closing spacer to the
                        // matching block.
                        if (favProducts.ItemType == "CG")
                        {
                            GASConnect.Track_App_Event("Navigation", "Click", "Ajoutez_Gaz", 34);

                            Definitions.AddHorizontalSeparatorLine(cylinderBlock.Canvas, Color.Gray, 1);

                            Definitions.AddHorizontalSeparator(cylinderBlock.Canvas, 2);

                            // The order here fixes the on-screen order: name row, short
                            // description, hidden full description, list-description line.
                            cylinderBlock.Canvas.Children.Add(layoutItem);
                            cylinderBlock.Canvas.Children.Add(innerItemLayout);
                            cylinderBlock.Canvas.Children.Add(descriptionLayout);
                            cylinderBlock.Canvas.Children.Add(listDescriptionLayout);

                            Definitions.AddHorizontalSeparator(cylinderBlock.Canvas, 2);

                            counterCylinders++;
                            counterCylinderLbl.Text = counterCylinders + " " + Definitions.Translation("TR-00067");
                        } else
                        {
                            GASConnect.Track_App_Event("Navigation", "Click", "Ajoutez_Produits", 35);

                            Definitions.AddHorizontalSeparatorLine(productBlock.Canvas, Color.Gray, 1);

                            Definitions.AddHorizontalSeparator(productBlock.Canvas, 2);

                            productBlock.Canvas.Children.Add(layoutItem);
                            productBlock.Canvas.Children.Add(innerItemLayout);
                            productBlock.Canvas.Children.Add(descriptionLayout);
                            productBlock.Canvas.Children.Add(listDescriptionLayout);

                            Definitions.AddHorizontalSeparator(productBlock.Canvas, 2);

                            counterProducts++;
                            counterProductsLbl.Text = counterProducts + " " + Definitions.Translation("TR-00063");
                        }

                        // Names are collected after routing, so the list holds every personal
                        // entry whether it went into the cylinder or product block.
                        favoriteProductsList_ItemNames.Add(favProducts.ItemName);
                    }
                }

                // An empty cylinder block gets a message label under its title instead of rows.
                if (counterCylinders == 0)
                {
                    var Nightmare = new Label()
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00024"),
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    cylinderBlock.Canvas.Children.Add(Nightmare);
                }

                // An empty product block gets the same kind of message label.
                if (counterProducts == 0)
                {
                    var Nightmare = new Label()
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00024"),
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    productBlock.Canvas.Children.Add(Nightmare);
                }

                // Closing black rules for the bottom of each block, added after all rows and
                // messages.
                Definitions.AddHorizontalSeparatorLine(cylinderBlock.Canvas, Color.Black, 1);

                Definitions.AddHorizontalSeparatorLine(productBlock.Canvas, Color.Black, 1);
                #endregion

                // With a "page" entry the top menu wraps tabbedLayout for a PG_Order owner or the
                // bare layout for a PG_Sell or other owner, built with extra arguments; otherwise
                // the default top menu wraps layout.
                if (showTabs)
                {
                    var topMenu = new ALCTopMenu(this, hasParentPage ? tabbedLayout : layout, Title, false, null, true);
                    // Content is replaced by the menu's layoutBase, so every refresh swaps in a
                    // complete new view.
                    this.Content = topMenu.layoutBase;
                }
                else{
                    var topMenu = new ALCTopMenu(this, layout, Title);
                    this.Content = topMenu.layoutBase;
                }

                // For a PG_Order owner the tab shown after a rebuild follows
                // App.Session.siteListBtnClicked: true reopens the site list, false the personal
                // list, and the tab colours are set to match.
                if (hasParentPage)
                {
                    if (App.Session.siteListBtnClicked)
                    {
                        layout.IsVisible = false;
                        siteLayout.IsVisible = true;
                        btnTabMyList.BackgroundColor = Xamarin.Forms.Color.FromHex("9f9f9f");
                        btnTabMyList.TextColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabSiteList.BackgroundColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabSiteList.TextColor = Xamarin.Forms.Color.FromHex("333333");
                    } else
                    {
                        layout.IsVisible = true;
                        siteLayout.IsVisible = false;
                        btnTabSiteList.BackgroundColor = Xamarin.Forms.Color.FromHex("9f9f9f");
                        btnTabSiteList.TextColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabMyList.BackgroundColor = Xamarin.Forms.Color.FromHex("ffffff");
                        btnTabMyList.TextColor = Xamarin.Forms.Color.FromHex("333333");
                    }
                }
            });
        }

        /// <summary>
        /// Takes a success flag and an optional created record id (unused here). On success it
        /// rebuilds the page via RefreshFavouritesList, which uses the cache only when it is
        /// non-empty and the PG_Order site id is empty; on failure it shows an alert and leaves the
        /// page unchanged.
        /// </summary>
        public void favoriteHandle(bool success, string createdFavRecordId = null)
        {
            if (success)
            {
                RefreshFavouritesList();
            }
            else
            {
                // The title, message and button text all come from translation keys; the call is
                // not awaited, so the method returns while the alert is still open.
                DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
            }
        }
    }
}
