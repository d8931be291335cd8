/*
 * Shows a drill-down inventory page that goes from sites, to the departments or items of one site,
 * to the other grouping, and finally to the barcodes of one item; it also starts audit scanning
 * and opens order pages. The constructor resets the shared audit state in App.Session and starts a
 * background RetrieveInventory with the render data it was given. DisplayInventory then takes the
 * retrieved list of sites and builds rows for the current inventoryLevel on the main thread. Each
 * tapped row pushes a new page of this class whose render data is one level deeper, so the whole
 * path is carried in siteId, departmentId and itemId. The audit inventory is fetched in the
 * background from three places, and each fetch folds every item's placeholder barcodes into
 * counted "No Barcode" and "No Ballance" entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// Inventory page that is created once per drill-down level. It keeps that level's state in
    /// inventoryRenderData, while audit and scan state lives in App.Session and so is shared by
    /// every page on the path.
    /// </summary>
    public class PG_Inventory : ALCBasePage
    {
        public PG_Home homePageLoader;
        /// <summary>
        /// Site id that StartAudit passes to the audit fetch and to StartScan. DisplayInventory
        /// fills it from the site list, and a tap on a site row overwrites it with the tapped site
        /// before navigating.
        /// </summary>
        public string auditingSite;
        /// <summary>
        /// Set once for each site row at level 0, so after rendering it holds the id of the last
        /// site in descending-count order.
        /// </summary>
        public string replenishSite;
        /// <summary>
        /// Chooses whether levels 1 and 2 group by item first or by department first. It is re-read
        /// from the LayoutByItem setting at the start of every DisplayInventory call, so the
        /// setting decides and this field only caches it.
        /// </summary>
        public bool layoutByItem;
        /// <summary>
        /// Items keyed by site id and then by item id. Level 1 in by-item mode reads it, and so
        /// does the title of a level 2 by-item page. The current site id must already be a key
        /// before such a render, or the indexer throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, Dictionary<string, ALC_InventoryItems>> inventoryItemsBI = new Dictionary<string, Dictionary<string, ALC_InventoryItems>>();
        /// <summary>
        /// Departments keyed by site id, then by item id, then by a third key. Level 2 in by-item
        /// mode lists the Values of the innermost dictionary for the current site and item, sorted
        /// by Count.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, ALC_InventoryDepartments>>> inventoryDepartmentsBI = new Dictionary<string, Dictionary<string, Dictionary<string, ALC_InventoryDepartments>>>();
        public Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> inventoryBarcodesBI = new Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>>();

        /// <summary>
        /// Navigation state of this page: inventoryLevel (0 sites, 1 the first grouping of one
        /// site, 2 the second grouping, 3 the barcodes of one item), siteId, departmentId, itemId,
        /// and the data last passed to DisplayInventory. It stays null when the constructor
        /// receives parameters without an inventoryRenderData entry.
        /// </summary>
        public InventoryRenderData inventoryRenderData;

        /// <summary>
        /// Opens self-audit scanning. If a saved audit exists, it hands over to the confirmation
        /// dialog and returns. Otherwise it clears the session's scanned barcodes, starts a
        /// background fetch of the audit inventory for auditingSite, and opens the scanner at once
        /// with the busy indicator on.
        /// </summary>
        public void StartAudit()
        {
            // Master map of a saved audit, read through the platform IApp service.
            var inventoryItems = DependencyService.Get<IApp>().GetMasterMap();
            var getAuditComment = DependencyService.Get<IApp>().GetAuditComment();
            
            // && binds tighter than ||, so this reads as (the saved map has at least one entry) or
            // (the saved comment is non-empty), and either counts as an audit in progress.
            // Example: an empty map with comment "x" still prompts.
            if (inventoryItems != null && inventoryItems.Count() > 0 || (getAuditComment != null && getAuditComment != "") )
            {
                // DisplayYesNoAlert is async void, so this call returns as soon as the dialog is
                // shown. The return keeps StartScan below from also running on this path.
                DisplayYesNoAlert();
                return;
            }
            else
            {
                // Fresh scan collections for a new audit, replacing whatever an earlier scan left
                // in the session.
                App.Session.allScannedBarcodes = new List<Dictionary<string, string>>();
                App.Session.scannedUniqueBarcodes = new Dictionary<string, string>();
                // This local shadows the inventoryRenderData field, so the fetch uses a new object
                // whose only set value is siteId, and the page's own navigation state is not
                // touched.
                var inventoryRenderData = new InventoryRenderData();
                var usertype = App.Session.GetUserType();
                inventoryRenderData.siteId = auditingSite;
                // The task is not awaited, so StartScan and IsBusyLoading below run at once, while
                // the audit inventory may still be loading into App.Session.auditingSite.
                Task.Run(() =>
                {
                    // Skipped when the session already holds the audit inventory. The constructor
                    // clears this flag for every new page.
                    if (!App.Session.auditInventoryRetrieved)
                    {   
                        // The result replaces the session-wide site list; null leaves nothing to
                        // regroup.
                        App.Session.auditingSite = App.Session.RetrieveAuditInventory(inventoryRenderData);

                        if (App.Session.auditingSite != null) {
                            foreach (var site in App.Session.auditingSite)
                            {
                                foreach (var departement in site.Departments)
                                {
                                    foreach (var item in departement.Items)
                                    {
                                        // Rebuilds each item's barcode list. Real barcodes are
                                        // kept one per entry with count 1, while placeholder
                                        // entries are folded into at most one "No Barcode" and one
                                        // "No Ballance" entry, whose AuditNoBarcodeCount is the
                                        // number of placeholders merged. Example: [A, positiveBBD,
                                        // NoBarcodesBalance, negativeBBD] becomes [A(1), No
                                        // Barcode(2), No Ballance(1)].
                                        List<ALCBarcode> listBarcodes = new List<ALCBarcode>();

                                        foreach (var b in item.Barcodes)
                                        {
                                            // The first matching placeholder object is itself
                                            // renamed and kept as the group entry; later matches
                                            // only raise its count and are left out of the new
                                            // list.
                                            if (b.Barcode == "NoBarcodesBalance" || b.Barcode == "positiveBBD")
                                            {
                                                // listBarcodes starts empty for each item, so
                                                // FindIndex returns -1 until this item's group entry
                                                // has been added.
                                                var index = listBarcodes.FindIndex(a => a.Barcode == "No Barcode");
                                                if (index != -1) {
                                                    listBarcodes[index].AuditNoBarcodeCount++;
                                                } else {
                                                    b.Barcode = "No Barcode";
                                                    b.AuditNoBarcodeCount = 1;
                                                    listBarcodes.Add(b);
                                                }
                                            }
                                            else if (b.Barcode == "NoBalancesBarcode" || b.Barcode == "negativeBBD")
                                            {
                                                // The same folding for the other placeholder pair,
                                                // under the label "No Ballance", spelled exactly as
                                                // it is matched here.
                                                var index = listBarcodes.FindIndex(a => a.Barcode == "No Ballance");
                                                if (index != -1) {
                                                    listBarcodes[index].AuditNoBarcodeCount++;
                                                } else {
                                                    b.Barcode = "No Ballance";
                                                    b.AuditNoBarcodeCount = 1;
                                                    listBarcodes.Add(b);
                                                }
                                            } else {
                                                b.AuditNoBarcodeCount = 1;
                                                listBarcodes.Add(b);
                                            }
                                        }

                                        // Assigned back onto the item object held in
                                        // App.Session.auditingSite, so any later reader of that
                                        // list gets the grouped barcodes.
                                        item.Barcodes = listBarcodes;
                                    }
                                }
                            }
                        }
                    }
                });
            }
            // Reached only when no saved audit exists. It passes auditingSite, which the
            // confirmation path's StartScan call does not.
            App.Session.StartScan(true, typeof(PG_SelfAudit), null, auditingSite);
            IsBusyLoading(true);
        }
        /// <summary>
        /// Asks whether to discard the saved audit; DisplayAlert resolves true for the accept
        /// button. Accept clears all saved audit state and restarts the way StartAudit does. Cancel
        /// keeps the saved master map and comment and opens PG_SelfAudit directly to continue.
        /// </summary>
        private async void DisplayYesNoAlert()
        {
            if (await DisplayAlert(Definitions.Translation("TR-00218"), 
                                   Definitions.Translation("TR-00222"), 
                                   Definitions.Translation("TR-00223"),
                                   Definitions.Translation("TR-00101"))) {
                
                // Clears the scanned list and the unique-barcode map, then saves an empty comment
                // and a null master map so that StartAudit's check finds no saved audit next time.
                App.Session.allScannedBarcodes = new List<Dictionary<string, string>>();
                App.Session.scannedUniqueBarcodes = new Dictionary<string, string>();
                DependencyService.Get<IApp>().SaveAuditComment("");
                DependencyService.Get<IApp>().SaveMasterMap(null);
                // This local again shadows the field, and only its siteId is set.
                var inventoryRenderData = new InventoryRenderData();
                var usertype = App.Session.GetUserType();
                inventoryRenderData.siteId = auditingSite;

                Task.Run(() =>
                {
                    // Cleared here, so the check below always passes and the audit inventory is
                    // fetched again even when this session has already loaded it.
                    App.Session.auditInventoryRetrieved = false;
                    if (!App.Session.auditInventoryRetrieved)
                    {
                        // Same placeholder regrouping as in StartAudit.
                        App.Session.auditingSite = App.Session.RetrieveAuditInventory(inventoryRenderData);

                        if (App.Session.auditingSite != null) {
                            foreach (var site in App.Session.auditingSite) 
                            {
                                foreach (var departement in site.Departments) 
                                {
                                    foreach (var item in departement.Items) 
                                    {
                                        List<ALCBarcode> listBarcodes = new List<ALCBarcode>();

                                        foreach (var b in item.Barcodes) 
                                        {
                                            if (b.Barcode == "NoBarcodesBalance" || b.Barcode == "positiveBBD") 
                                            {
                                                var index = listBarcodes.FindIndex(a => a.Barcode == "No Barcode");
                                                if (index != -1) {
                                                    listBarcodes[index].AuditNoBarcodeCount++;
                                                } else {
                                                    b.Barcode = "No Barcode";
                                                    b.AuditNoBarcodeCount = 1;
                                                    listBarcodes.Add(b);
                                                }
                                            } 
                                            else if (b.Barcode == "NoBalancesBarcode" || b.Barcode == "negativeBBD") 
                                            {
                                                var index = listBarcodes.FindIndex(a => a.Barcode == "No Ballance");
                                                if (index != -1) {
                                                    listBarcodes[index].AuditNoBarcodeCount++;
                                                } else {
                                                    b.Barcode = "No Ballance";
                                                    b.AuditNoBarcodeCount = 1;
                                                    listBarcodes.Add(b);
                                                }
                                            } else {
                                                b.AuditNoBarcodeCount = 1;
                                                listBarcodes.Add(b);
                                            }
                                        }

                                        item.Barcodes = listBarcodes;
                                    }
                                }
                            }
                        }
                    }
                });

                // The fetch above is not awaited, so the scanner opens while the data may still be
                // loading.
                IsBusyLoading(true);
                App.Session.StartScan(true, typeof(PG_SelfAudit));
            }
            else 
                await Navigation.PushAsync(new PG_SelfAudit());
        }

        #region Constructors
        /// <summary>
        /// Resets the session's audit state (site list, site name, retrieved flag, scanned codes)
        /// for each new page. It then starts RetrieveInventory in the background with this page and
        /// the render data chosen from the parameters. If parameters are given, they must be a
        /// Dictionary&lt;string, object&gt;, or the cast throws InvalidCastException.
        /// </summary>
        public PG_Inventory(object parameters = null) {
            App.Session.auditingSite = new List<ALC_InventorySite>();
            App.Session.auditingSiteName = "";
            // Cleared so that DisplayInventory fetches the audit inventory again for this page's
            // level.
            App.Session.auditInventoryRetrieved = false;
            App.Session.scannedCodes = null;
            // Default title and tab icon. DisplayInventory may later replace Title with a site,
            // department or item name.
            Title = Definitions.Translation("TR-00053");
            Icon = "iconInventory.png";
            IsBusyLoading(true);

            if (parameters != null) {
                var parametersDico = (Dictionary<string, object>) parameters;

                // siteObj must hold an ALCSite. Its id, name and number are copied into a new
                // inventory site with Count 0, which becomes the session's selected audit site.
                if (parametersDico.ContainsKey("siteObj")) {
                    var fullSite = (parametersDico["siteObj"] as ALCSite);
                    ALC_InventorySite siteInv = new ALC_InventorySite();
                    siteInv.Id = fullSite.id;
                    siteInv.Count = 0;
                    siteInv.Name = fullSite.Name;
                    siteInv.Number = fullSite.Number;

                    App.Session.selectedAuditSite = siteInv;
                }

                // Without an inventoryRenderData entry the constructor stops here: the field stays
                // null and no inventory is retrieved.
                if (!parametersDico.ContainsKey("inventoryRenderData"))
                    return;

                inventoryRenderData = parametersDico["inventoryRenderData"] as InventoryRenderData;

                // inventoryESR overrides the passed render data with a new one holding only the
                // given value, as text, for siteId.
                if (parametersDico.ContainsKey("inventoryESR"))
                {
                    inventoryRenderData = new InventoryRenderData();
                    inventoryRenderData.siteId = parametersDico["inventoryESR"].ToString();                   
                }

                // Retrieving Inventory
                Task.Run(() =>
                {
                    // RetrieveInventory receives the page itself together with its render data.
                    App.Session.RetrieveInventory(this, inventoryRenderData);
                });
            }
            else
            {
                // Without parameters, the retrieval uses a freshly constructed render data.
                inventoryRenderData = new InventoryRenderData();
                // Retrieving Inventory
                Task.Run(() =>
                {
                    App.Session.RetrieveInventory(this, inventoryRenderData);
                });
            }
        }
        #endregion

        /// <summary>
        /// Builds the right-hand quantity cell: a 60 by 50 StackLayout holding a RelativeLayout,
        /// which centers a 40 by 40 bold label. The label is placed at (parent width / 2 - 20,
        /// parent height / 2 - 20), and this centers it because 20 is half its size. In the 60 by
        /// 50 box that position is (10, 5).
        /// </summary>
        private StackLayout SetQuantity(string qty){
            var qtyStackLayout = new StackLayout() {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest=60, HeightRequest = 50
            };

            // The RelativeLayout lets the label be placed by constraints inside the fixed box.
            RelativeLayout lblQty = new RelativeLayout() { WidthRequest = 60, HeightRequest = 50 };

            qtyStackLayout.Children.Add(lblQty);

            var lbl_qty = new Label(){
                TextColor = Definitions.ColorBrandBlue,
                Text = qty,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center, 
                VerticalOptions = LayoutOptions.Center,
                WidthRequest=40,
                HeightRequest=40
            };
            lbl_qty.HorizontalTextAlignment = TextAlignment.Center;
            lbl_qty.VerticalTextAlignment = TextAlignment.Center;

            // Text longer than three characters gets the smaller font so it fits the 40-point
            // label: "999" stays at 18, while "F:12" drops to 12.
            if (qty.ToString().Length > 3)
                lbl_qty.FontSize = 12;
            
            lblQty.Children.Add(lbl_qty, Constraint.RelativeToParent((parent) => { return parent.Width / 2 - 20; }),
                Constraint.RelativeToParent((parent) => { return parent.Height / 2 - 20; }),
                null, null);

            return qtyStackLayout;
        }

        /// <summary>
        /// Renders the current level from inventoryData, which must be a
        /// List&lt;ALC_InventorySite&gt;; the as cast yields null for any other type, and the
        /// ordering below then throws. It may start a background audit fetch, picks the effective
        /// level and site, and builds all rows on the main thread before wrapping them in
        /// ALCTopMenu as the page Content. The by-item switch calls it again.
        /// </summary>
        public void DisplayInventory(object inventoryData)
        {
            // The setting is stored as text, and only exactly "true" turns the by-item layout on.
            layoutByItem = (DependencyService.Get<IApp>().GetSettings("LayoutByItem") == "true") ? true : false;
            // Local copy of the level. It may be raised below without changing the render data,
            // and child pages get one more than this copy.
            var inventoryLevel = inventoryRenderData.inventoryLevel;
            Task.Run(() =>
            {
                // This test reads the render data's level, not the local copy. So level 0 never
                // triggers an audit fetch, even when a single site is shown as level 1.
                if (!App.Session.auditInventoryRetrieved && inventoryRenderData.inventoryLevel != 0)
                {
                    App.Session.auditingSite = App.Session.RetrieveAuditInventory(inventoryRenderData);

                    if (App.Session.auditingSite != null) {
                        foreach (var site in App.Session.auditingSite)
                        {
                            foreach (var departement in site.Departments)
                            {
                                foreach (var item in departement.Items)
                                {
                                    List<ALCBarcode> listBarcodes = new List<ALCBarcode>();

                                    foreach (var b in item.Barcodes)
                                    {
                                        if (b.Barcode == "NoBarcodesBalance" || b.Barcode == "positiveBBD")
                                        {
                                            var index = listBarcodes.FindIndex(a => a.Barcode == "No Barcode");
                                            if (index != -1) {
                                                listBarcodes[index].AuditNoBarcodeCount++;
                                            } else {
                                                b.Barcode = "No Barcode";
                                                b.AuditNoBarcodeCount = 1;
                                                listBarcodes.Add(b);
                                            }
                                        }
                                        else if (b.Barcode == "NoBalancesBarcode" || b.Barcode == "negativeBBD")
                                        {
                                            var index = listBarcodes.FindIndex(a => a.Barcode == "No Ballance");
                                            if (index != -1) {
                                                listBarcodes[index].AuditNoBarcodeCount++;
                                            } else {
                                                b.Barcode = "No Ballance";
                                                b.AuditNoBarcodeCount = 1;
                                                listBarcodes.Add(b);
                                            }
                                        } else {
                                            b.AuditNoBarcodeCount = 1;
                                            listBarcodes.Add(b);
                                        }
                                    }

                                    item.Barcodes = listBarcodes;
                                }
                            }
                        }
                    }
                }
            });
            // Stored so that the switch handler can render again from the same data.
            inventoryRenderData.inventoryData = inventoryData;
            var inventoryDataSites = inventoryData as List<ALC_InventorySite>;
            // Order inventoryDataSites
            inventoryDataSites = inventoryDataSites.OrderByDescending(x => x.Count).ToList();

            // User type is read once here; the level 3 markers use this value, while the other
            // branches query it again.
            var userType = App.Session.GetUserType();
            // With a single site at level 0, end users and depot clerks skip the site list. The
            // local level becomes 1 and siteId is set, so the page shows that site's first
            // grouping, and taps lead to level 2.
            if (inventoryDataSites.Count == 1)
            {
                if (inventoryLevel == 0)
                {
                    // If one site - skip to depts
                    if (userType == ALCUserType.End_User || userType == ALCUserType.DepotClerk_User)
                    {
                        inventoryLevel = 1;
                        inventoryRenderData.siteId = inventoryDataSites[0].Id;
                    }
                }
            }

            // Level for pages pushed by a tap on a row. Example: a page shown at level 1 pushes
            // children at level 2.
            var newInventoryLevel = inventoryLevel + 1;
            // Sum shown in the footer. Which counts go into it depends on the level and the user
            // type, as noted at each addition.
            var totalCount = 0;

            // Views are built on the main thread, as Xamarin.Forms requires for changing them. A
            // return inside this lambda ends only the rendering and leaves Content unchanged.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.BackgroundColor = Definitions.ALCPageBackground250;

                // The switch row is hidden by default and made visible only at level 1.
                var layoutSwitchByItem = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Padding = new Thickness(5, 5, 5, 5),
                    IsVisible = false
                };
                layoutSwitchByItem.Children.Add(new Label() { 
                    Text = Definitions.Translation("TR-00277"), 
                    VerticalOptions = LayoutOptions.CenterAndExpand
                });

                // The switch starts from the cached setting value.
                var itemSwitch = new Switch
                {
                    IsToggled = layoutByItem
                };

                layoutSwitchByItem.Children.Add(itemSwitch);

                #region fonction changement layout par item ou par produit
                // Writes the opposite of the cached layoutByItem to the setting, resets the render
                // data to level 1 with no department or item, and renders again from the same
                // data; the new call re-reads the setting. Example: a by-department page (false)
                // writes "true" and then lists items.
                itemSwitch.Toggled += (sender, e) =>
                {
                    var toggleItems = (layoutByItem == true) ? "false" : "true";

                    DependencyService.Get<IApp>().SetSettings("LayoutByItem", toggleItems);
                    inventoryRenderData.inventoryLevel = 1;
                    inventoryRenderData.departmentId = null;
                    inventoryRenderData.itemId = null;
                    DisplayInventory(inventoryData);
                };
                #endregion

                // Rows are stacked with no spacing, so the alternating backgrounds touch.
                var layoutLines = new StackLayout()
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    Spacing = 0
                };

                //Layout Header
                var lbl_title = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00024"),
                    FontAttributes = FontAttributes.Bold,
                };
                // The first data row removes this header label (see first), so it stays on screen
                // only when no row is produced.
                layoutLines.Children.Add(lbl_title);

                // True until the first row is built; that row clears layoutLines once.
                var first = true;

                // Layout Body (DATA)
                if (App.Session.GetUserType() == ALCUserType.ALC_ESR_User) {
                    // For ESR users, every site in turn overwrites the ESRAuditSite setting,
                    // auditingSite and the session site name. The last site in descending-count
                    // order, the one with the smallest Count, is the one kept.
                    foreach (var site in inventoryDataSites) {
                        DependencyService.Get<IApp>().SetSettings("ESRAuditSite", site.Id);
                        auditingSite = site.Id;
                        App.Session.auditingSiteName = site.Name;
                    }
                } else if (inventoryDataSites.Count == 1) {
                    // Otherwise a single site becomes the audit site; with several sites,
                    // auditingSite keeps its earlier value.
                    auditingSite = inventoryDataSites[0].Id;
                    App.Session.auditingSiteName = inventoryDataSites[0].Name;
                }

                // Level 0 shows one row per site, starting with the darker background.
                if (inventoryLevel == 0)
                {
                    var isSiteDisplayDataEven = true;
                    foreach (var site in inventoryDataSites)
                    {
                        replenishSite = site.Id;

                        if (first)
                        {
                            layoutLines.Children.Clear();
                            first = false;
                        }

                        var lineLayout = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(5, 5, 5, 5),
                            BackgroundColor = (isSiteDisplayDataEven) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                        };

                        var layoutLabels = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand
                        };
                        // Flipped right after the colour is chosen, so rows go E5E5E5, FAFAFA,
                        // E5E5E5 and so on.
                        isSiteDisplayDataEven = !isSiteDisplayDataEven;
                        // Label Name of site
                        var lbl_name1 = new Label()
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = site.Name,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 16,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                        };

                        layoutLabels.Children.Add(lbl_name1);
                        // The expanding BoxView pushes the quantity cells to the right edge of the
                        // row.
                        layoutLabels.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                        lineLayout.Children.Add(layoutLabels);

                       
                        // Depot clerks get two cells, full and empty counts, prefixed F:/E: in
                        // English and P:/V: in any other language. Other users get one cell with
                        // Count.
                        if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                        {
                            if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                            {
                                var fullStackLayout = SetQuantity("F:" + site.FullCount.ToString()); 
                                lineLayout.Children.Add(fullStackLayout);

                                var emptyStackLayout = SetQuantity("E:" + site.EmptyCount.ToString()); 
                                lineLayout.Children.Add(emptyStackLayout); 
                            }
                            else
                            {
                                var fullStackLayout = SetQuantity("P:" + site.FullCount.ToString()); 
                                lineLayout.Children.Add(fullStackLayout);

                                var emptyStackLayout = SetQuantity("V:" + site.EmptyCount.ToString()); 
                                lineLayout.Children.Add(emptyStackLayout); 
                            }
                        }
                        else
                        {
                            var stackLayout = SetQuantity(site.Count.ToString()); 
                            lineLayout.Children.Add(stackLayout);
                        }

                        // At site level, Count is added for every user type, depot clerks
                        // included, unlike at the deeper levels.
                        totalCount += site.Count;

                        #region Gesture TAP Navigation (Inventory)
                        var gesture_goto_child = new TapGestureRecognizer();
                        // The tap updates auditingSite on this page and then pushes a new page at
                        // the next level for the tapped site.
                        gesture_goto_child.Tapped += async (s, e) =>
                        {
                            auditingSite = site.Id;
                            await Navigation.PushAsync(new PG_Inventory(new Dictionary<string, object>()
                            {
                                { "inventoryRenderData", new InventoryRenderData() { inventoryLevel = newInventoryLevel, siteId = site.Id} }
                            }));
                        };
                        lineLayout.GestureRecognizers.Add(gesture_goto_child);
                        #endregion

                        layoutLines.Children.Add(lineLayout);
                    }
                }
                else if (inventoryLevel > 0)
                {
                    // Level 1 needs exactly one site in the data; otherwise rendering stops and
                    // Content is not replaced.
                    if (inventoryLevel == 1)
                    {
                        // Dept LEVEL!!!!
                        // If there's only one site, then display the items and depts without the headers
                        if (inventoryDataSites.Count != 1) return;

                        layoutSwitchByItem.IsVisible = true;

                        // By item: the site's items from inventoryItemsBI, ordered by Count with
                        // the largest first.
                        if (layoutByItem)
                        {
                            var oddEvenLine = true;
                            // The indexer needs siteId to be a key already; this test guards only
                            // against a null value.
                            if (inventoryItemsBI[inventoryRenderData.siteId] != null)
                            {
                                foreach (var item in inventoryItemsBI[inventoryRenderData.siteId].Values.OrderByDescending(x => x.Count))
                                {
                                    // Items whose end balance and count are both zero are hidden,
                                    // and the title is set only when at least one item shows.
                                    if (item.EndBalance != 0 || item.Count != 0)
                                    {
                                        Title = inventoryDataSites[0].Name;
                                        if (first)
                                        {
                                            layoutLines.Children.Clear();
                                            first = false;
                                        }

                                        var lineLayout = new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.Fill,
                                            WidthRequest = 300,
                                            HeightRequest = 65,
                                            Padding = new Thickness(5, 5, 5, 5),
                                            BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                        };
                                        oddEvenLine = !oddEvenLine;

                                        // CYLINDER ICON !
                                        var typeIcon = Definitions.GetCylinderIcon(item.CylinderPicture, item.CylinderColor);
                                        // The cylinder icon gets a fixed 36 by 65 box at the start
                                        // of the 65-high row.
                                        typeIcon.HorizontalOptions = LayoutOptions.Start;
                                        typeIcon.VerticalOptions = LayoutOptions.End;
                                        typeIcon.WidthRequest = 36;
                                        typeIcon.HeightRequest = 65;
                                        lineLayout.Children.Add(typeIcon);

                                        // Layout Label
                                        var layoutLabels = new StackLayout()
                                        {
                                            HorizontalOptions = LayoutOptions.StartAndExpand,
                                            WidthRequest = 250
                                        };

                                        var labelsLayout = new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            HeightRequest = 50
                                        };

                                        var lbl_name = new Label()
                                        {
                                            TextColor = Color.FromHex("333333"),
                                            Text = item.Name,
                                            FontSize = 16,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.CenterAndExpand
                                        };

                                        var lbl_description = new Label()
                                        {
                                            TextColor = Color.FromHex("333333"),
                                            Text = item.ShortDescription,
                                            FontSize = 14,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.CenterAndExpand
                                        };

                                        layoutLabels.Children.Add(lbl_name);
                                        layoutLabels.Children.Add(lbl_description);
                                        labelsLayout.Children.Add(layoutLabels);
                                        labelsLayout.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                                        lineLayout.Children.Add(labelsLayout);

                                        // Depot clerk rows show full and empty counts, as at site
                                        // level, but do not add to totalCount.
                                        if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                                        {
                                            if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                            {
                                                var fullStackLayout = SetQuantity("F:" + item.FullCount.ToString()); 
                                                lineLayout.Children.Add(fullStackLayout);

                                                var emptyStackLayout = SetQuantity("E:" + item.EmptyCount.ToString()); 
                                                lineLayout.Children.Add(emptyStackLayout); 
                                            }
                                            else
                                            {
                                                var fullStackLayout = SetQuantity("P:" + item.FullCount.ToString()); 
                                                lineLayout.Children.Add(fullStackLayout);

                                                var emptyStackLayout = SetQuantity("V:" + item.EmptyCount.ToString()); 
                                                lineLayout.Children.Add(emptyStackLayout); 
                                            }
                                        }
                                        else
                                        {
                                            // Only users other than depot clerks add item counts
                                            // to the total at this level.
                                            lineLayout.Children.Add(SetQuantity(item.Count.ToString()));
                                            totalCount += item.Count;
                                        }

                                        #region Gesture TAP Navigation (item)
                                        var gesture_goto_child = new TapGestureRecognizer();
                                        // The tap writes the new level and item id into this
                                        // page's own render data, then pushes a child with its own
                                        // render data carrying site, department and item. A null
                                        // render data ends the tap without navigating.
                                        gesture_goto_child.Tapped += async (s, e) =>
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Liste_Item", 45);
                                            if (inventoryRenderData != null)
                                            {
                                                inventoryRenderData.inventoryLevel = newInventoryLevel;
                                                inventoryRenderData.itemId = item.Id;
                                            }
                                            else
                                                return;
                                            await Navigation.PushAsync(new PG_Inventory(new Dictionary<string, object>()
                                            {
                                                { "inventoryRenderData", new InventoryRenderData() { inventoryLevel = newInventoryLevel, siteId = inventoryRenderData.siteId, departmentId = inventoryRenderData.departmentId, itemId = item.Id } }
                                            }));
                                        };
                                        lineLayout.GestureRecognizers.Add(gesture_goto_child);
                                        #endregion

                                        layoutLines.Children.Add(lineLayout);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // By department: the single site's departments, ordered by Count.
                            var site = inventoryDataSites[0];

                            var oddEvenLine = true;
                            // A null department list leaves only the header on the page.
                            if (site.Departments != null)
                            {
                                foreach (var department in site.Departments.OrderByDescending(x => x.Count))
                                {
                                    // Set Page Title
                                    Title = site.Name;

                                    // Build layoutBase list
                                    if (first)
                                    {
                                        layoutLines.Children.Clear();
                                        first = false;
                                    }

                                    var lineLayout = new StackLayout()
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50,
                                        Padding = new Thickness(5, 5, 5, 5),
                                        BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                    };
                                    oddEvenLine = !oddEvenLine;

                                    var layoutLabels = new StackLayout()
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50
                                    };
                                    // Department ids starting with "NA" show the TR-00062 text
                                    // instead of their name. Substring(0, 2) needs ids of at least
                                    // two characters.
                                    var lbl_name = new Label()
                                    {
                                        TextColor = Color.FromHex("333333"),
                                        Text = (department.Id.Substring(0, 2) == "NA") ? Definitions.Translation("TR-00062") : department.Name,
                                        FontAttributes = FontAttributes.Bold,
                                        FontSize = 16,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                    };

                                    layoutLabels.Children.Add(lbl_name);
                                    layoutLabels.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                                    lineLayout.Children.Add(layoutLabels);

                                    if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                                    {
                                        if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                        {
                                            var fullStackLayout = SetQuantity("F:" + department.FullCount.ToString()); 
                                            lineLayout.Children.Add(fullStackLayout);

                                            var emptyStackLayout = SetQuantity("E:" + department.EmptyCount.ToString()); 
                                            lineLayout.Children.Add(emptyStackLayout); 
                                        }
                                        else
                                        {
                                            var fullStackLayout = SetQuantity("P:" + department.FullCount.ToString()); 
                                            lineLayout.Children.Add(fullStackLayout);

                                            var emptyStackLayout = SetQuantity("V:" + department.EmptyCount.ToString()); 
                                            lineLayout.Children.Add(emptyStackLayout); 
                                        }
                                    }
                                    else
                                    {
                                        // Same total rule as the item rows: only users other than
                                        // depot clerks add.
                                        var stackLayout = SetQuantity(department.Count.ToString()); 
                                        lineLayout.Children.Add(stackLayout);
                                        totalCount += department.Count;
                                    }

                                    #region Gesture TAP Navigation (Items in dept)
                                    var gesture_goto_child = new TapGestureRecognizer();
                                    // Logs the shown department label, records the department on
                                    // this page's render data and pushes the next level with the
                                    // site and the department.
                                    gesture_goto_child.Tapped += async (s, e) =>
                                    {
                                        GASConnect.Track_App_Event("Navigation", "Click", lbl_name.Text, 32);
                                        if (inventoryRenderData != null)
                                        {
                                            inventoryRenderData.inventoryLevel = newInventoryLevel;
                                            inventoryRenderData.departmentId = department.Id;
                                        }
                                        else
                                            return;
                                        await Navigation.PushAsync(new PG_Inventory(new Dictionary<string, object>()
                                        {
                                            { "inventoryRenderData", new InventoryRenderData() { inventoryLevel = newInventoryLevel, siteId = inventoryRenderData.siteId, departmentId = department.Id} }
                                        }));
                                    };
                                    lineLayout.GestureRecognizers.Add(gesture_goto_child);
                                    #endregion

                                    layoutLines.Children.Add(lineLayout);
                                }
                            }
                        }
                    }
                    else if (inventoryLevel > 1)
                    {
                        // Level 2 is the second grouping. A by-item page lists the departments for
                        // the chosen item, and a by-department page lists the items of the chosen
                        // department.
                        if (inventoryLevel == 2)
                        {
                            // Item LEVEL1!!!!
                            // If there's only one site, then display the items and depts without the headers
                            if (layoutByItem)
                            {
                                var oddEvenLine = true;
                                // siteId and itemId must already be keys in
                                // inventoryDepartmentsBI, and itemId must also be in
                                // inventoryItemsBI for the title.
                                foreach (var department in inventoryDepartmentsBI[inventoryRenderData.siteId][inventoryRenderData.itemId].Values.OrderByDescending(x => x.Count))
                                {
                                    Title = inventoryItemsBI[inventoryRenderData.siteId][inventoryRenderData.itemId].Name;
                                    if (first)
                                    {
                                        layoutLines.Children.Clear();
                                        first = false;
                                    }

                                    var lineLayout = new StackLayout()
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50,
                                        Padding = new Thickness(5, 5, 5, 5),
                                        BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                    };
                                    oddEvenLine = !oddEvenLine;

                                    var layoutLabels = new StackLayout()
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50
                                    };
                                    var lbl_name = new Label()
                                    {
                                        TextColor = Color.FromHex("333333"),
                                        Text = (department.Id.Substring(0, 2) == "NA") ? Definitions.Translation("TR-00062") : department.Name,
                                        FontAttributes = FontAttributes.Bold,
                                        FontSize = 16,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                    };

                                    layoutLabels.Children.Add(lbl_name);
                                    layoutLabels.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                                    lineLayout.Children.Add(layoutLabels);

                                    // Depot clerks again get full and empty cells without adding
                                    // to the total.
                                    if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                                    {
                                        if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                        {
                                            var fullStackLayout = SetQuantity("F:" + department.FullCount.ToString()); 
                                            lineLayout.Children.Add(fullStackLayout);

                                            var emptyStackLayout = SetQuantity("E:" + department.EmptyCount.ToString()); 
                                            lineLayout.Children.Add(emptyStackLayout); 
                                        }
                                        else
                                        {
                                            var fullStackLayout = SetQuantity("P:" + department.FullCount.ToString()); 
                                            lineLayout.Children.Add(fullStackLayout);

                                            var emptyStackLayout = SetQuantity("V:" + department.EmptyCount.ToString()); 
                                            lineLayout.Children.Add(emptyStackLayout); 
                                        }
                                    }
                                    else
                                    {
                                        var stackLayout = SetQuantity(department.Count.ToString()); 
                                        lineLayout.Children.Add(stackLayout);
                                        totalCount += department.Count;
                                    }

                                    #region Gesture TAP Navigation (item)
                                    var gesture_goto_child = new TapGestureRecognizer();
                                    // The level 3 child receives the site, the item and the
                                    // department together.
                                    gesture_goto_child.Tapped += async (s, e) =>
                                    {
                                        GASConnect.Track_App_Event("Navigation", "Click", lbl_name.Text, 32);
                                        if (inventoryRenderData != null)
                                        {
                                            inventoryRenderData.inventoryLevel = newInventoryLevel;
                                            inventoryRenderData.departmentId = department.Id;
                                        }
                                        else
                                            return;
                                        await Navigation.PushAsync(new PG_Inventory(new Dictionary<string, object>()
                                        {
                                            { "inventoryRenderData", new InventoryRenderData() { inventoryLevel = newInventoryLevel, siteId = inventoryRenderData.siteId, itemId = inventoryRenderData.itemId, departmentId = department.Id} }
                                        }));
                                    };
                                    lineLayout.GestureRecognizers.Add(gesture_goto_child);
                                    #endregion

                                    layoutLines.Children.Add(lineLayout);
                                }
                            }
                            else
                            {
                                // By department, this page's data must hold exactly one site with
                                // exactly one department; any other shape ends rendering with
                                // Content unchanged.
                                if (inventoryDataSites.Count != 1) return;

                                var site = inventoryDataSites[0];
                                if (site.Departments.Count != 1) return;

                                var department = site.Departments[0];
                                var oddEvenLine = true;

                                foreach (var item in department.Items.OrderByDescending(x => x.Count))
                                {
                                    // Same hiding rule as at level 1: an item needs a nonzero end
                                    // balance or count to show.
                                    if (item.EndBalance != 0 || item.Count != 0)
                                    {
                                        // The title uses the department label, with the same "NA"
                                        // rule.
                                        Title = department.Id.Substring(0, 2) == "NA" ? Definitions.Translation("TR-00062") : department.Name;
                                        if (first)
                                        {
                                            layoutLines.Children.Clear();
                                            first = false;
                                        }

                                        var lineLayout = new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.Fill,
                                            WidthRequest = 300,
                                            HeightRequest = 65,
                                            Padding = new Thickness(5, 5, 5, 5),
                                            BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                        };
                                        oddEvenLine = !oddEvenLine;

                                        // CYLINDER ICON !
                                        var typeIcon = Definitions.GetCylinderIcon(item.CylinderPicture, item.CylinderColor);
                                        typeIcon.HorizontalOptions = LayoutOptions.Start;
                                        typeIcon.VerticalOptions = LayoutOptions.End;
                                        typeIcon.WidthRequest = 36;
                                        typeIcon.HeightRequest = 65;
                                        lineLayout.Children.Add(typeIcon);

                                        // Layout Label
                                        var layoutLabels = new StackLayout()
                                        {
                                            HorizontalOptions = LayoutOptions.StartAndExpand,
                                            WidthRequest = 250
                                        };

                                        var labelsLayout = new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            HeightRequest = 50
                                        };

                                        var lbl_name = new Label()
                                        {
                                            TextColor = Color.FromHex("333333"),
                                            Text = item.Name,
                                            FontSize = 16,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.CenterAndExpand
                                        };

                                        var lbl_description = new Label()
                                        {
                                            TextColor = Color.FromHex("333333"),
                                            Text = item.ShortDescription,
                                            FontSize = 14,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.CenterAndExpand
                                        };

                                        layoutLabels.Children.Add(lbl_name);
                                        layoutLabels.Children.Add(lbl_description);
                                        labelsLayout.Children.Add(layoutLabels);
                                        labelsLayout.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                                        lineLayout.Children.Add(labelsLayout);

                                        if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                                        {
                                            if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                            {
                                                var fullStackLayout = SetQuantity("F:" + item.FullCount.ToString()); 
                                                lineLayout.Children.Add(fullStackLayout);

                                                var emptyStackLayout = SetQuantity("E:" + item.EmptyCount.ToString()); 
                                                lineLayout.Children.Add(emptyStackLayout); 
                                            }
                                            else
                                            {
                                                var fullStackLayout = SetQuantity("P:" + item.FullCount.ToString()); 
                                                lineLayout.Children.Add(fullStackLayout);

                                                var emptyStackLayout = SetQuantity("V:" + item.EmptyCount.ToString()); 
                                                lineLayout.Children.Add(emptyStackLayout); 
                                            }
                                        }
                                        else
                                        {
                                            lineLayout.Children.Add(SetQuantity(item.Count.ToString()));
                                            totalCount += item.Count;
                                        }

                                        #region Gesture TAP Navigation (item)
                                        var gesture_goto_child = new TapGestureRecognizer();
                                        // Pushes level 3 with the site, department and item; this
                                        // page's render data is updated the same way first.
                                        gesture_goto_child.Tapped += async (s, e) =>
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Liste_Item", 45);

                                            if (inventoryRenderData != null)
                                            {
                                                inventoryRenderData.inventoryLevel = newInventoryLevel;
                                                inventoryRenderData.itemId = item.Id;
                                            }
                                            else
                                                return;
                                            await Navigation.PushAsync(new PG_Inventory(new Dictionary<string, object>()
                                            {
                                                { "inventoryRenderData", new InventoryRenderData() { inventoryLevel = newInventoryLevel, siteId = inventoryRenderData.siteId, departmentId = inventoryRenderData.departmentId, itemId = item.Id} }
                                            }));
                                        };
                                        lineLayout.GestureRecognizers.Add(gesture_goto_child);
                                        #endregion

                                        layoutLines.Children.Add(lineLayout);
                                    }
                                }
                            }
                        }
                        else if (inventoryLevel > 2)
                        {
                            // Level 3 lists one item's barcodes. The data must be exactly one
                            // site, one department and one item, or rendering stops with Content
                            // unchanged. Levels above 3 build no rows, so only the header shows.
                            if (inventoryLevel == 3)
                            {
                                if (inventoryDataSites.Count != 1) return;

                                var site = inventoryDataSites[0];
                                if (site.Departments.Count != 1) return;

                                var department = site.Departments[0];
                                if (department.Items.Count != 1) return;

                                var item = department.Items[0];
                                // The title is the item name, replaced by the department label in
                                // by-item mode.
                                Title = item.Name;
                                if (layoutByItem)
                                {
                                    Title = department.Id.Substring(0, 2) == "NA" ? Definitions.Translation("TR-00062") : department.Name;
                                }
                                var oddEvenLine = true;
                                // Full barcodes come first (true sorts above false when
                                // descending), then the newest DeliveredDate first within each
                                // group.
                                if (item.Barcodes != null && item.Barcodes.Count > 0)
                                {
                                    // Branded inventory
                                    foreach (var barcode in item.Barcodes.OrderByDescending(X => X.Full).ThenByDescending(Y => Y.DeliveredDate))
                                    {
                                        if (first)
                                        {
                                            layoutLines.Children.Clear();
                                            first = false;
                                        }

                                        var lineLayout = new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            HeightRequest = 50,
                                            Padding = new Thickness(5, 5, 5, 5),
                                            BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                        };
                                        oddEvenLine = !oddEvenLine;

                                        var lblTag = new Label { TextColor = Color.FromHex("333333"), Text = barcode.Barcode, FontAttributes = FontAttributes.Bold, FontSize = 16, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                                        lineLayout.Children.Add(lblTag);

                                        // Depot clerks see one full or empty marker per barcode
                                        // (F/E in English, P/V otherwise); other users get no
                                        // quantity cell.
                                        if (userType == ALCUserType.DepotClerk_User)
                                        {
                                            if (barcode.Full)
                                            {
                                                if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                                    lineLayout.Children.Add(SetQuantity("F"));
                                                else
                                                    lineLayout.Children.Add(SetQuantity("P"));
                                            }
                                            else if (Definitions.GetLanguage (App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.En)
                                                lineLayout.Children.Add(SetQuantity("E"));
                                            else
                                                lineLayout.Children.Add(SetQuantity("V"));
                                        }

                                        var gesture_goto_child = new TapGestureRecognizer();
                                        // Opens the detail page for just this barcode, with source
                                        // set to "inventory".
                                        gesture_goto_child.Tapped += async (s, e) =>
                                        {
                                            GASConnect.Track_App_Event("Navigation", "Click", "Liste_Item_Détail", 46);

                                            Dictionary<string, object> navigationData = new Dictionary<string, object>();
                                            navigationData.Add("source", "inventory");
                                            navigationData.Add("scannedCodes", new List<ALCBarcode>() { barcode });

                                            await Navigation.PushAsync(new PG_BarcodeDetail(navigationData));
                                        };
                                        lineLayout.GestureRecognizers.Add(gesture_goto_child);
                                        // Each barcode row adds one to the total, whatever the
                                        // user type.
                                        totalCount++;
                                        layoutLines.Children.Add(lineLayout);
                                    }
                                }

                                // NA endbalance display
                                if (item.EndBalance != 0 && inventoryRenderData.departmentId != null && inventoryRenderData.departmentId.Substring(0, 2) == "NA" && App.Session.GetUserType() != ALCUserType.DepotClerk_User)
                                {
                                    // Reached when the item's end balance is nonzero, the render
                                    // data's department id starts with "NA" and the user is not a
                                    // depot clerk. It adds one row labelled TR-00199 with the end
                                    // balance as its quantity, and it clears the header if no
                                    // barcode row came before.
                                    if (first)
                                    {
                                        layoutLines.Children.Clear();
                                        first = false;
                                    }

                                    // Uses the current alternation value so the colour continues
                                    // after the barcode rows. This is the last row, so the flag is
                                    // not flipped.
                                    var lineLayout = new StackLayout() {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50,
                                        Padding = new Thickness(5, 5, 5, 5),
                                        BackgroundColor = (oddEvenLine) ? Color.FromHex("E5E5E5") : Color.FromHex("FAFAFA")
                                    };

                                    var layoutLabels = new StackLayout() {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HeightRequest = 50
                                    };
                                    var lbl_name = new Label() {
                                        TextColor = Color.FromHex("333333"),
                                        Text = Definitions.Translation("TR-00199"),
                                        FontAttributes = FontAttributes.Bold,
                                        FontSize = 16,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                    };

                                    layoutLabels.Children.Add(lbl_name);
                                    layoutLabels.Children.Add(new BoxView() { HorizontalOptions = LayoutOptions.EndAndExpand, MinimumWidthRequest = 5 });
                                    lineLayout.Children.Add(layoutLabels);

                                    var stackLayout = SetQuantity(item.EndBalance.ToString());
                                    lineLayout.Children.Add(stackLayout);
                                    layoutLines.Children.Add(lineLayout);
                                    // The whole end balance goes into the total. Example: three
                                    // barcode rows and an end balance of 2 give a total of 5.
                                    totalCount += item.EndBalance;
                                }
                            }
                        }
                    }
                }

                // Footer label: empty at level 0 and TR-00223 at deeper levels. It uses the local
                // level, so a single-site page shown as level 1 also gets it.
                var totalText = "";
                if (inventoryLevel != 0)
                    totalText = Definitions.Translation("TR-00223");

                // ALCTopMenu receives the rows, the current Title, the total and its label, and
                // the switch row; its layoutBase becomes the page Content.
                var topMenu = new ALCTopMenu(this, layoutLines, this.Title, false, null, true, false, totalCount, totalText, layoutSwitchByItem);
                Content = topMenu.layoutBase;
            });
        }

        #region NOQTMANAGEMENT
        /// <summary>
        /// Opens the order page in depot-replenishment mode. When saved line items exist, it asks
        /// whether to start over. Only a yes resets GlobalLineItems and GlobalOrder; a no keeps
        /// them and still opens the order page.
        /// </summary>
        public async void ReplenishSiteInventory(){
            var clearCurrentReplenish = false;
            // The prompt appears only when the line-item store already holds saved lines;
            // otherwise nothing is reset.
            if (GlobalLineItems.getInstance().savedLineItems.Count > 0)
                clearCurrentReplenish = await DisplayAlert(Definitions.Translation("TR-00056"), Definitions.Translation ("TR-00238"), Definitions.Translation ("TR-00056"), Definitions.Translation ("TR-00101"));
            if (clearCurrentReplenish) {
                GlobalLineItems.resetInstance ();
                GlobalOrder.resetInstance();
            }

            // Both mode flags are set before PG_Order is created and pushed, and replenishment
            // turns hard-goods mode off.
            App.Session.replenishingDepot = true;
            App.Session.orderHardGoods = false;
            // PushAsync is not awaited, so the method ends as soon as navigation starts.
            Navigation.PushAsync (new PG_Order ());
        }

        /// <summary>
        /// Same flow as ReplenishSiteInventory, but in hard-goods mode. replenishingDepot is
        /// cleared before the prompt, and orderHardGoods is set after it.
        /// </summary>
        public async void OrderHardGoods(){
            App.Session.replenishingDepot = false;
            var clearCurrentReplenish = false;
            if (GlobalLineItems.getInstance().savedLineItems.Count > 0)
                clearCurrentReplenish = await DisplayAlert(Definitions.Translation("TR-00056"), Definitions.Translation ("TR-00238"), Definitions.Translation ("TR-00056"), Definitions.Translation ("TR-00101"));
            if (clearCurrentReplenish) {
                GlobalLineItems.resetInstance ();
                GlobalOrder.resetInstance();
            }

            App.Session.orderHardGoods = true;
            Navigation.PushAsync (new PG_Order ());
        }
        #endregion
    }
}
