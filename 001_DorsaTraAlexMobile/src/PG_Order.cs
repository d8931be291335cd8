/*
 * Builds an order-entry screen that shows two item lists, one for items whose ItemType is "CG" and
 * one for all other items, each with a quantity editor per row. Items reach the lists through the
 * constructor (depot replenishment, notification favourites, predefined items), through
 * AddItem/AddItemFromManual, and through restored entries in the GlobalLineItems singleton. Each
 * line item is kept in three places: itemDictionary keyed by item id, and the order's LineItems
 * and GlobalLineItems.savedLineItems, both keyed by item Name. InitializeOrder rebuilds the whole
 * page content on the main thread after every change to these lists. Checkout either opens the
 * details page at once or, for End_User, waits for the background GPS lookup in WarehousePosition
 * to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using Newtonsoft.Json;
using System.Globalization;

namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// The page keeps its item lists and line items in fields, so they survive each full rebuild of
    /// Content done by InitializeOrder.
    /// </summary>
    public class PG_Order : ALCBasePage
    {
        /// <summary>
        /// Line items keyed by item id. A row's line item is created once on first render and then
        /// reused on later rebuilds. The checkout handler refuses an order while this dictionary is
        /// empty.
        /// </summary>
        Dictionary<string, ALCOrderLineItem> _itemDictionary;
        /// <summary>
        /// Created empty on first read. Assigning null through the setter only means the next read
        /// creates a fresh empty dictionary.
        /// </summary>
        public Dictionary<string, ALCOrderLineItem> itemDictionary
        {
            get
            {
                if (_itemDictionary == null)
                    _itemDictionary = new Dictionary<string, ALCOrderLineItem>();
                return _itemDictionary;
            }
            set
            {
                _itemDictionary = value;
            }
        }

        //---------- LISTA DE PRODUTOS DO TIPO GAS ---------//
        List<ALCItem> _gasesList;
        /// <summary>
        /// Items whose ItemType is "CG". The rows are drawn sorted by Name, and the header shows
        /// this list's Count at render time.
        /// </summary>
        public List<ALCItem> gasesList
        {
            get
            {
                if (_gasesList == null)
                    _gasesList = new List<ALCItem>();
                return _gasesList;
            }
            set
            {
                _gasesList = value;
            }
        }

        //---------- LISTA DE PRODUTOS DO TIPO HARD GOODS ---------//
        public List<ALCItem> _hardgoodsList;
        /// <summary>
        /// Every item whose ItemType is not "CG". Like the gas list, it is created lazily on first
        /// read.
        /// </summary>
        public List<ALCItem> hardgoodsList
        {
            get
            {
                if (_hardgoodsList == null)
                    _hardgoodsList = new List<ALCItem>();
                return _hardgoodsList;
            }
            set
            {
                _hardgoodsList = value;
            }
        }

        /// <summary>
        /// The order whose LineItems dictionary holds the page's line items by Name. It is created
        /// lazily and has no setter.
        /// </summary>
        ALCOrder _newOrder;
        /// <summary>
        /// Read-only accessor. Only its LineItems dictionary is used on this page.
        /// </summary>
        ALCOrder newOrder
        {
            get
            {
                if (_newOrder == null)
                    _newOrder = new ALCOrder();
                return _newOrder;
            }
        }
        /// <summary>
        /// The order's line items keyed by item Name, created on first access if absent. Quantity
        /// handlers index this dictionary and GlobalLineItems.savedLineItems by the same Name, so
        /// both must hold that key whenever a row is edited.
        /// </summary>
        Dictionary<string, ALCOrderLineItem> newOrderLineItems
        {
            get
            {
                if(newOrder.LineItems == null)
                    newOrder.LineItems = new Dictionary<string, ALCOrderLineItem>();
                return newOrder.LineItems;
            }
        }

        /// <summary>
        /// Set from the "siteObj" parameter and null when that key is absent. Its id selects the
        /// site favourites list, and it is forwarded to the list and checkout pages for
        /// ALC_ESR_User.
        /// </summary>
        ALCSite _siteObj;
        /// <summary>
        /// Read once from the session in the constructor. It decides whether favourites are
        /// refreshed, how far "-" may lower a quantity, and how checkout navigates.
        /// </summary>
        ALCUserType _userType;

        /* Agendamento */
        ALCOrderDetailData _odd;
        // *** ALTERACAO PARA SITE-DEPARTMENT *** /
        string _selectedDepartment;
        // *** ALTERACAO PARA SITE-DEPARTMENT *** /

        //Notifications
        Dictionary<string, List<ALCItem>> _predefinedItems;
        /// <summary>
        /// Set by every AddItem call. While true, InitializeOrder leaves the session favourites
        /// untouched.
        /// </summary>
        bool _fromMyList = false;

        /// <summary>
        /// Raised when checkout is pressed. It is cleared when the order is empty, or after
        /// WarehousePosition navigates to the details page.
        /// </summary>
        bool _checkoutTapped;
        /// <summary>
        /// True while the background GPS lookup in WarehousePosition is running. Checkout
        /// navigation is held back until it turns false.
        /// </summary>
        bool fetchingUserPosition;
        /// <summary>
        /// Checkout properties stored for End_User, so that WarehousePosition can open the details
        /// page once the position lookup ends.
        /// </summary>
        Dictionary<string, object> orderDetailsParams;
        /// <summary>
        /// Read once in the constructor. Row and button heights use the smaller values on iOS and
        /// the larger ones on other platforms.
        /// </summary>
        ALCMobileOS platformOS;
        /// <summary>
        /// The root stack of the current content, replaced on each InitializeOrder.
        /// WarehousePosition passes it to IsBusyLoading when it hides the busy state.
        /// </summary>
        StackLayout layout;

        /// <summary>
        /// Work runs in this order: optional depot replenishment list, position lookup, page
        /// header, parameter capture, notification favourites, and finally a background load that
        /// fills the lists.
        /// </summary>
        public PG_Order(object parameters = null)
        {
            // Both flags start false, so WarehousePosition cannot navigate until checkout is
            // pressed and any GPS lookup has finished.
            _checkoutTapped = false;
            fetchingUserPosition = false;

            // Replenishing a depot resets the global order and pre-fills the page with the
            // transfer site's favourites, each reduced by the stock the site already holds.
            if (App.Session.replenishingDepot)
            {
                GlobalOrder.resetInstance();
                // The transfer site id comes from the current user's
                // "ContactSiteDepotTransferSite" entry. The same id supplies the favourites here
                // and the inventory query below.
                List<ALCFavoriteProduct> favoritesFromSite = App.Session.SFGetFavoritesSiteList(App.Session.CurrentUser["ContactSiteDepotTransferSite"] as string);
                InventoryRenderData ird = new InventoryRenderData();
                ird.siteId = App.Session.CurrentUser["ContactSiteDepotTransferSite"] as string;
                // The inventory query uses the department id "NA_" followed by the site id, for
                // example "NA_" + "S1" gives "NA_S1".
                ird.departmentId = "NA_" + ird.siteId;
                List<ALC_InventorySite> inventoryItems = App.Session.SFGetInventoryList(ird);
                // Full counts are summed per item id across every inventory record and department.
                // For example, one id with FullCount 3 in one department and 4 in another gives 7.
                Dictionary<string, int> quantitiesInDestination = new Dictionary<string, int>();
                foreach (var inventoryItem in inventoryItems)
                {
                    foreach (var dept in inventoryItem.Departments)
                    {
                        foreach (var i in dept.Items)
                        {
                            if (!quantitiesInDestination.ContainsKey(i.Id))
                            {
                                quantitiesInDestination.Add(i.Id, i.FullCount);
                            }
                            else
                            {
                                int q = quantitiesInDestination[i.Id];
                                quantitiesInDestination[i.Id] = q + i.FullCount;
                            }
                        }
                    }
                }
                // One ALCItem is built from each site favourite. Its FavouriteTargetQuantity then
                // becomes the amount still needed at the destination.
                List<ALCItem> itemsTransferList = new List<ALCItem>();
                foreach (ALCFavoriteProduct fp in favoritesFromSite)
                {
                    ALCItem item = new ALCItem();
                    item.id = fp.Item;
                    item.Description = fp.ItemDescription;
                    item.DescriptionFR = fp.ItemDescriptionFR;
                    item.FavouriteTargetQuantity = fp.TargetQuantity;
                    item.HarmonyItem = fp.ItemHarmonyItem;
                    item.Icon = fp.ItemIcon;
                    item.ItemCylinderColor = fp.ItemCylinderColor;
                    item.ItemCylinderPicture = fp.ItemCylinderPicture;
                    item.ItemListDescription = fp.ItemListDescription;
                    item.ItemShortDescription = fp.ItemShortDescription;
                    item.ItemType = fp.ItemType;
                    item.MSDS = fp.ItemMSDS;
                    item.Name = fp.ItemName;
                    item.ItemBoth = fp.ItemBoth;
                    item.SiteId = fp.Site;
                    item.Servitrax = fp.ItemServitrax;
                    // The remaining need is the target minus the destination stock, floored at
                    // zero. Target "10" with 7 held gives "3", and with 12 held gives "0". A
                    // target that is not an integer, or an id missing from the inventory, keeps
                    // its original text.
                    int w;
                    if (quantitiesInDestination.ContainsKey(item.id) && int.TryParse(item.FavouriteTargetQuantity, out w))
                    {
                        if (w < quantitiesInDestination[item.id])
                            item.FavouriteTargetQuantity = "0";
                        else
                            item.FavouriteTargetQuantity = (w - quantitiesInDestination[item.id]).ToString();
                    }

                    // Items that need nothing are dropped. The check is a string comparison, so
                    // only the exact text "0" is excluded.
                    if (item.FavouriteTargetQuantity != "0")
                        itemsTransferList.Add(item);
                }
                // Passing true sets _fromMyList, so the rebuild triggered by AddItem skips the
                // favourites refresh.
                this.AddItem(itemsTransferList, true);
            }
            // Clearing _userPosition before WarehousePosition makes the call below always start a
            // fresh GPS lookup in the background.
            App.Session.defaultSiteSetFromNotification = "";
            App.Session._userPosition = false;
            WarehousePosition();

            // Writes "Site_" to the "OrderSelectedSite" setting each time the page is constructed.
            Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("OrderSelectedSite", "Site_");
            Title = Definitions.Translation("TR-00057"); //"Order Entry";
            Icon = "iconOrder.png";
            BackgroundColor = Definitions.ALCPageBackground250;

            // The platform type is cached here; later layout code reads the field instead of
            // asking the service again.
            platformOS = DependencyService.Get<IApp>().GetPlatformType();
            /*Captura de Dados Estruturados */

            _userType = App.Session.GetUserType();

            // Keys read from the parameter dictionary are siteObj, orderDetailData,
            // selectedDepartment and predefinedOrderItems. A missing key leaves its field null.
            if (parameters != null)
            {
                var dicParam = parameters as Dictionary<string, object>;
                if (dicParam.ContainsKey("siteObj"))
                {
                    _siteObj = dicParam["siteObj"] as ALCSite;
                }
                if (dicParam.ContainsKey("orderDetailData"))
                {
                    _odd = dicParam["orderDetailData"] as ALCOrderDetailData;
                }
                /* *** Inicio alteração para Site-Departamento *** */
                if (dicParam.ContainsKey("selectedDepartment"))
                {
                    _selectedDepartment = dicParam["selectedDepartment"] as string;
                }
                /* *** fim alteração para Site-Departamento *** */
                if (dicParam.ContainsKey("predefinedOrderItems"))
                {
                    // The predefined items are expected under the keys "Gas" and "HardGoods",
                    // which are the only keys InitializeOrder reads.
                    _predefinedItems = dicParam["predefinedOrderItems"] as Dictionary<string, List<ALCItem>>;
                }
            }

            /* Fim Captura de Dados Estruturados */
            bool orderFromMyList = false;
            if (parameters != null)
            {
                Dictionary<string, object> dictParameters = parameters as Dictionary<string, object>;
                // A notification order turns the notified site's favourites into predefined items,
                // merged into any predefinedOrderItems already captured.
                if (dictParameters.ContainsKey("notificationOrder"))
                {
                    if (dictParameters.ContainsKey("siteId"))
                    {
                        // Remembered in the session as the site set by the notification. It is
                        // reset to empty for parameter sets without "notificationOrder".
                        App.Session.defaultSiteSetFromNotification = dictParameters["siteId"] as string;
                        string sideId = dictParameters["siteId"] as string;
                        List<ALCFavoriteProduct> favoriteRecordsSiteList = App.Session.SFGetFavoritesSiteList(sideId);
                        Xamarin.Forms.DependencyService.Get<IApp>().DebugToConsole("[AP] [PG_Order] sideId = " + sideId);
                        Xamarin.Forms.DependencyService.Get<IApp>().DebugToConsole("[AP] [PG_Order] favoriteRecordsSiteList.Count = " + favoriteRecordsSiteList.Count);

                        // Both keys are created only when the site has favourites, so an empty
                        // favourites list leaves _predefinedItems as it was, possibly null.
                        if (favoriteRecordsSiteList.Count > 0)
                        {
                            if (_predefinedItems == null)
                                _predefinedItems = new Dictionary<string, List<ALCItem>>();
                            if (!_predefinedItems.ContainsKey("Gas"))
                                _predefinedItems.Add("Gas", new List<ALCItem>());
                            if (!_predefinedItems.ContainsKey("HardGoods"))
                                _predefinedItems.Add("HardGoods", new List<ALCItem>());

                            foreach(ALCFavoriteProduct favoriteProduct in favoriteRecordsSiteList)
                            {
                                ALCItem newItem = new ALCItem();
                                newItem.id = favoriteProduct.Item;
                                newItem.Name = favoriteProduct.ItemName;
                                newItem.ItemBoth = favoriteProduct.ItemBoth;
                                newItem.CertificateOfConformance = favoriteProduct.ItemCertificateOfConformance;
                                newItem.Description = favoriteProduct.ItemDescription;
                                newItem.DescriptionFR = favoriteProduct.ItemDescriptionFR;
                                newItem.HarmonyItem = favoriteProduct.ItemHarmonyItem;
                                newItem.Icon = favoriteProduct.ItemIcon;
                                newItem.ItemType = favoriteProduct.ItemType;
                                newItem.MSDS = favoriteProduct.ItemMSDS;
                                newItem.PrimaryUOM = favoriteProduct.ItemPrimaryUOM;
                                newItem.Servitrax = favoriteProduct.ItemServitrax;
                                newItem.TechnicalSheet = favoriteProduct.ItemTechnicalSheet;
                                newItem.UPC = favoriteProduct.ItemUPC;
                                newItem.FavouriteTargetQuantity = favoriteProduct.TargetQuantity;
                                newItem.ItemCylinderPicture = favoriteProduct.ItemCylinderPicture;
                                newItem.ItemCylinderColor = favoriteProduct.ItemCylinderColor;
                                newItem.ItemShortDescription = favoriteProduct.ItemShortDescription;
                                newItem.ItemListDescription = favoriteProduct.ItemListDescription;
                                // Every item built from a notification favourite gets this fixed
                                // BarcodeName text.
                                newItem.BarcodeName = " - NA - ";

                                // Favourites with target "0" are skipped. The rest go to "Gas"
                                // when ItemType is "CG", and to "HardGoods" otherwise.
                                if (favoriteProduct.TargetQuantity != "0")
                                {
                                    if (favoriteProduct.ItemType == "CG")
                                        _predefinedItems["Gas"].Add(newItem);
                                    else
                                        _predefinedItems["HardGoods"].Add(newItem);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any parameter set without "notificationOrder" clears the notification site.
                    App.Session.defaultSiteSetFromNotification = "";
                }
            }
            else
            {
                // Only "true", "True" or "TRUE" count as true; any other text, null included,
                // gives false.
                string orderFromMyListAsString = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("OrderFromMyList");
                orderFromMyList = (orderFromMyListAsString == "true" || orderFromMyListAsString == "True" || orderFromMyListAsString == "TRUE");
            }

            // Loading runs off the UI thread. A selected department takes priority, then a my-list
            // reload when nothing is predefined, and otherwise the page is built directly.
            // InitializeOrder posts its work to the main thread, so it can be called from here.
            Task.Run(() =>
                {
                    // *** INICIO ALTERACAO PARA SITE-DEPARTMENT ***
                    if (!string.IsNullOrEmpty(_selectedDepartment))
                    {
                        /* Re-sincronizar os produtos para o departamento selecionado */
                        App.Session.RetrieveItemsForDepartment(this, _selectedDepartment);
                    }
                    else if (orderFromMyList && _predefinedItems == null)
                    {
                        // Taken only when the setting says to order from the list and no
                        // predefined items exist. The session receives this page.
                        App.Session.RetrieveItems(this);
                    }
                    else
                    {
                        // Both branches amount to InitializeOrder(_predefinedItems); a null
                        // argument only means nothing is merged into the lists.
                        if (_predefinedItems != null)
                        {
                            InitializeOrder(_predefinedItems);
                        }
                        else
                        {
                            InitializeOrder(null);
                        }
                    }
                    // *** FIM ALTERACAO PARA SITE-DEPARTMENT ***
                });
        }

        /// <summary>
        /// An empty list shows an alert, but AddItem still runs, so _fromMyList is updated and the
        /// page is rebuilt anyway.
        /// </summary>
        public void AddItemFromManual(List<ALCItem> newItems, bool fromMyList = false)
        {
            // DisplayAlert is not awaited, so the rebuild below starts while the alert is showing.
            if(newItems.Count == 0)
            {
                DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00307"), Definitions.Translation("TR-00032"));
            }

            AddItem(newItems, fromMyList);
        }
        /// <summary>
        /// Items whose id already has a line item are not added again; their names are gathered
        /// into one alert. The rest go to the list of their type, deduplicated by id within this
        /// batch and by List.Contains (ALCItem equality) against what is already listed.
        /// </summary>
        public void AddItem(List<ALCItem> newItems, bool fromMyList = false)
        {
            // Overwritten on every call, so a later call with the default false turns the
            // favourites refresh back on.
            _fromMyList = fromMyList;
            string sourceStr = "";
            int count = 0;

            List<string> gasIds = new List<string>();
            List<string> hgIds = new List<string>();

            foreach (ALCItem it in newItems)
            {
                if(itemDictionary.ContainsKey(it.id))
                {
                    // Names are joined with commas in batch order. For example, two known items
                    // named A and B give "A,B", and count ends at 2.
                    sourceStr = sourceStr + (count > 0 ? "," : "") + it.Name;
                    count++;
                }
                else if(it.ItemType == "CG")
                {
                    // gasIds only tracks ids seen in this batch. Contains on the list compares
                    // ALCItem objects, not ids.
                    if (!gasIds.Contains(it.id))
                    {
                        if (!gasesList.Contains(it))
                            gasesList.Add(it);
                        gasIds.Add(it.id);
                    }
                }
                else
                {
                    if (!hgIds.Contains(it.id))
                    {
                        if (!hardgoodsList.Contains(it))
                            hardgoodsList.Add(it);
                        hgIds.Add(it.id);
                    }
                }

            }
            // One alert lists every duplicate name; the text is passed as an argument to the
            // translated message.
            if (!string.IsNullOrEmpty(sourceStr))
            {
                DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00143", null, new List<string>() { sourceStr }), Definitions.Translation("TR-00032"));
            }
            
            // Always rebuilds with no extra items, since the new items were already added to the
            // lists above.
            InitializeOrder(null);
        }

        /// <summary>
        /// Removes one item everywhere it is kept. The list entry is found by Name, the
        /// itemDictionary entry by id, and the order and global entries by Name, before the page is
        /// rebuilt.
        /// </summary>
        public void DeleteItem(ALCItem itemToDelete)
        {
            if (itemToDelete.ItemType == "CG")
            {
                // FindIndex returns the first entry with the same Name, so only one list entry is
                // removed.
                int index = gasesList.FindIndex(a => a.Name == itemToDelete.Name);
                gasesList.RemoveAt(index);
            }
            else
            {
                int index = hardgoodsList.FindIndex(a => a.Name == itemToDelete.Name);
                hardgoodsList.RemoveAt(index);
            }

            itemDictionary.Remove(itemToDelete.id);
            newOrderLineItems.Remove(itemToDelete.Name);
            // Removing the entry from the global store stops the next InitializeOrder from
            // restoring it into the lists.
            GlobalLineItems.getInstance().savedLineItems.Remove(itemToDelete.Name);

            InitializeOrder(null);
        }

        /// <summary>
        /// All work is posted to the main thread, because it builds views and replaces Content.
        /// Steps: refresh favourites, merge paramDictionary, restore saved line items, log both
        /// lists, then rebuild every view.
        /// </summary>
        public void InitializeOrder(Dictionary<string, List<ALCItem>> paramDictionary)
        {
            Device.BeginInvokeOnMainThread(() =>
                {
                    // The session favourites (personal list and site list) are refreshed unless
                    // items came from a list or the user is a depot clerk or end user. Without
                    // _siteObj (a notification order) the site list is the user's sites'.
                    if (!_fromMyList && _userType != ALCUserType.DepotClerk_User && _userType != ALCUserType.End_User)
                    {
                        App.Session.favoriteProductsGlobal = new Dictionary<string, List<ALCFavoriteProduct>>() {
                            { "mylist", App.Session.SFGetFavorites () },
                            { "sitelist", App.Session.SFGetFavoritesSiteList (_siteObj?.id) }                        
                    };
                    }

                    // Predefined items are merged only if the same object is not already in the
                    // list. The "Gas" and "HardGoods" keys are each optional.
                    if (paramDictionary != null)
                    {
                        if (paramDictionary.ContainsKey("Gas"))
                        {
                            foreach (ALCItem it in paramDictionary["Gas"])
                            {
                                if (!gasesList.Contains(it))
                                    gasesList.Add(it);
                            }
                        }

                        if (paramDictionary.ContainsKey("HardGoods"))
                        {
                            foreach (ALCItem it in paramDictionary["HardGoods"])
                            {
                                if (!hardgoodsList.Contains(it))
                                    hardgoodsList.Add(it);
                            }
                        }
                    }

                    // Restores line items kept in the global store across page instances. Each one
                    // not already in the order by Name is added to the order, and its item is
                    // listed unless an item with the same id is already present.
                    if (GlobalLineItems.getInstance().savedLineItems.Count > 0)
                    {
                        foreach (var item in GlobalLineItems.getInstance().savedLineItems.Values)
                        {
                            if (!newOrderLineItems.ContainsKey(item.Name))
                            {
                                newOrderLineItems.Add(item.Name, item);

                                if (item.ItemType == ALCOrderLineItemType.Gas)
                                {
                                    // The saved quantity is written back as the item's target with
                                    // invariant formatting; 2.5 becomes "2.5". The row rendering
                                    // below then parses that text as the starting quantity for a
                                    // new line item.
                                    item.ItemObject.FavouriteTargetQuantity = item.OrderedQuantity.ToString(CultureInfo.InvariantCulture);
                                    gasesList.Where(p => p.id == item.ItemObject.id).ToList();
                                    if (!gasesList.Contains(item.ItemObject))
                                    {
                                        /* Validacao adicional se existe o produto com o mesmo id na lista de items */
                                        if (gasesList.Where(p1 => p1.id == item.ItemObject.id).Count() == 0)
                                        {
                                            gasesList.Add(item.ItemObject);
                                        }
                                    }
                                }
                                else
                                {
                                    // Same restore step for hard goods: the target text comes from
                                    // the saved quantity, and the item is listed only if no listed
                                    // item shares its id.
                                    item.ItemObject.FavouriteTargetQuantity = item.OrderedQuantity.ToString(CultureInfo.InvariantCulture);
                                    if (!hardgoodsList.Contains(item.ItemObject))
                                    {
                                        /* Validacao adicional se existe o produto com o mesmo id na lista de items */
                                        if (hardgoodsList.Where(p1 => p1.id == item.ItemObject.id).Count() == 0)
                                        {
                                            hardgoodsList.Add(item.ItemObject);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Builds a log line where each entry is prefixed with " ,". For example, items
                    // Argon (id 12) and Helium (id 34) give " ,Argon[12] ,Helium[34]".
                    String strLista = "";
                    foreach (ALCItem it in gasesList)
                    {
                        strLista = strLista + " ," + it.Name + "[" + it.id + "]";
                    }
                    App.AppDebugInFile(App.DebugFile, "InitializeOrder :: gasesList :: " + strLista);
                    strLista = "";
                    foreach (ALCItem it in hardgoodsList)
                    {
                        strLista = strLista + " ," + it.Name + "[" + it.id + "]";
                    }
                    App.AppDebugInFile(App.DebugFile, "InitializeOrder :: hardgoodsList :: " + strLista);

                    // A new popup host is made on each rebuild. Quantity dialogs show in it, and
                    // it is passed to ALCTopMenu, which decides the final Content.
                    var popUpLayout = new PopupLayout();
                    // The new root stack replaces the field, so the busy-state call in
                    // WarehousePosition uses the latest layout.
                    layout = new StackLayout
                    {
                        Padding = new Thickness(0, 10, 0, 0),
                        HorizontalOptions = LayoutOptions.Fill,
                        Spacing = 0
                    };

                    //------------------------INSTRUCOES DE USO DA PAGINA -------------------//
                    StackLayout instructionsLayout = new StackLayout
                    {
                        Padding = new Thickness(5, 10, 5, 10),
                        HorizontalOptions = LayoutOptions.Fill,
                        Spacing = 0
                    };

                    Label instructionsTitle = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00080"), //"Instructions"
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 16
                    };

                    Label instructions = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        LineBreakMode = LineBreakMode.WordWrap,
                        FontSize = 12
                    };
                    instructions.Text = Definitions.Translation("TR-00081");

                    Definitions.AddHorizontalSeparator(instructionsLayout, 2);
                    instructionsLayout.Children.Add(instructionsTitle);
                    Definitions.AddHorizontalSeparator(instructionsLayout, 2);
                    instructionsLayout.Children.Add(instructions);
                    Definitions.AddHorizontalSeparator(instructionsLayout, 20);

                    layout.Children.Add(instructionsLayout);


                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 000");

                    /* Criar Container (Lista de Itens Gas) */
                    ALCContainer gasCanvas = new ALCContainer(layout: layout, WidthBorderType: 3, radius: 0, focusFlag: true);

                    StackLayout gasHeader = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.FromHex("e6e6e6"),
                        HeightRequest = 50
                    };

                    Label gasesTitle = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00066"), //"Specialty Gases",
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 16,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    // The count is taken before the rows are drawn, from the list as merged and
                    // restored above.
                    string gasesItemCount = gasesList.Count + " " + Definitions.Translation("TR-00067"); //"item(s)";
                    Label gasesNumberOfItems = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = gasesItemCount,
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center
                    };

                    gasHeader.Children.Add(new BoxView { WidthRequest = 10 });
                    gasHeader.Children.Add(gasesTitle);
                    gasHeader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    gasHeader.Children.Add(gasesNumberOfItems);
                    gasHeader.Children.Add(new BoxView { WidthRequest = 10 });

                    gasCanvas.Canvas.Children.Add(gasHeader);
                    Definitions.AddHorizontalSeparatorLine(gasCanvas.Canvas, Color.Black, 1);

                    // Rows are drawn in Name order. A row reuses its itemDictionary line item by
                    // id, so quantities edited earlier survive the rebuild.
                    foreach (ALCItem item in gasesList.OrderBy(x => x.Name))
                    {

                        //******* Criar o item na lista de gases ********//

                        ALCOrderLineItem newLineItem = null;

                        if (itemDictionary.ContainsKey(item.id))
                        {
                            newLineItem = itemDictionary[item.id];
                        }
                        else
                        {
                            newLineItem = new ALCOrderLineItem();
                            // A new line item starts at the item's target quantity, parsed with
                            // invariant culture, or at 1 when the target is empty. A target of
                            // "2.5" gives 2.5.
                            newLineItem.OrderedQuantity = string.IsNullOrEmpty(item.FavouriteTargetQuantity) ? 1 : double.Parse(item.FavouriteTargetQuantity, CultureInfo.InvariantCulture);
                            newLineItem.Name = item.Name;
                            newLineItem.ItemObject = item;
                            newLineItem.ItemType = ALCOrderLineItemType.Gas;
                            if (!itemDictionary.ContainsKey(item.id))
                            {
                                itemDictionary.Add(item.id, newLineItem);
                            }

                            // The order and the global store get the line item together, under the
                            // same Name, and only when the order has no entry with that Name.
                            if (!newOrderLineItems.ContainsKey(item.Name))
                            {
                                newOrderLineItems.Add(item.Name, newLineItem);
                                GlobalLineItems.getInstance().savedLineItems.Add(item.Name, newLineItem);
                            }
                        }

                        #region Criando Layout
                        StackLayout itemLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Fill,
                            WidthRequest = 300,
                            BackgroundColor = Definitions.Color245,
                            HeightRequest = 100,
                            Spacing = 0
                        };

                        // The row icon is built from the item's cylinder picture and colour.
                        Image itemImage = Definitions.GetCylinderIcon(item.ItemCylinderPicture, item.ItemCylinderColor, false);
                        itemImage.HorizontalOptions = LayoutOptions.Start;
                        itemImage.VerticalOptions = LayoutOptions.End;
                        itemImage.WidthRequest = 50;
                        itemImage.HeightRequest = 90;

                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING
                        itemLayout.Children.Add(itemImage);
                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING

                        StackLayout textOuterLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = 140
                        };

                        textOuterLayout.Children.Add(new BoxView { HeightRequest = 10 }); //PADDING

                        Label itemName = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = item.ItemBoth,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            VerticalOptions = LayoutOptions.Start
                        };

                        textOuterLayout.Children.Add(itemName);

                        // The detail line is the short description, " - ", then the primary unit
                        // of measure, or nothing after the dash when that unit is null.
                        Label itemDetail = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = item.ItemShortDescription + " - " + (item.PrimaryUOM != null ? item.PrimaryUOM : ""),
                            FontSize = 12,
                            LineBreakMode = LineBreakMode.WordWrap,
                            VerticalOptions = LayoutOptions.Start
                        };

                        textOuterLayout.Children.Add(itemDetail);

                        // The list description line is added only when it has text.
                        if (!string.IsNullOrEmpty(item.ItemListDescription))
                        {
                            Label itemListDescriptionDetail = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = item.ItemListDescription,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.WordWrap,
                                VerticalOptions = LayoutOptions.Start
                            };

                            textOuterLayout.Children.Add(itemListDescriptionDetail);
                        }

                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING
                        itemLayout.Children.Add(textOuterLayout);
                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING

                        StackLayout qtyOuterLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = 80,
                            HeightRequest = 100
                        };

                        RelativeLayout implimentedImageView = new RelativeLayout();
                        implimentedImageView.WidthRequest = 80;
                        implimentedImageView.HeightRequest = 100;

                        AbsoluteLayout containerQty = new AbsoluteLayout();
                        containerQty.WidthRequest = 80;
                        containerQty.HeightRequest = 80;


                        // A background image and the quantity label share the same bounds (15, 15,
                        // 50, 50) in the 80 by 80 container, so the number is drawn over the
                        // image.
                        Image imageGasqty = new Image { Aspect = Aspect.AspectFit };
                        imageGasqty.WidthRequest = 50;
                        imageGasqty.HeightRequest = 50;
                        imageGasqty.HorizontalOptions = LayoutOptions.Center;
                        imageGasqty.VerticalOptions = LayoutOptions.Center;
                        imageGasqty.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png");
                        qtyOuterLayout.Children.Add(containerQty);
                        AbsoluteLayout.SetLayoutBounds(imageGasqty, new Rectangle(15, 15, 50, 50));
                        AbsoluteLayout.SetLayoutFlags(imageGasqty, AbsoluteLayoutFlags.None);
                        containerQty.Children.Add(imageGasqty);

                        // A zero quantity is stored and shown as 1, because 0.0 formats as "0".
                        // Negative quantities are left as they are.
                        if (newLineItem.OrderedQuantity.ToString() == "0")
                        {
                            newLineItem.OrderedQuantity = 1;
                        }

                        Label lblItemQty = new Label
                        {
                            TextColor = Definitions.ColorBrandBlue,
                            Text = newLineItem.OrderedQuantity.ToString(),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 18,
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            WidthRequest = 50,
                            HeightRequest = 50,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center
                        };

                        AbsoluteLayout.SetLayoutBounds(lblItemQty, new Rectangle(15, 15, 50, 50));
                        AbsoluteLayout.SetLayoutFlags(lblItemQty, AbsoluteLayoutFlags.None);
                        containerQty.Children.Add(lblItemQty);

                        var TapGestItemQty = new TapGestureRecognizer();
                        // Tapping the quantity area opens a dialog with "-", a numeric entry, "+"
                        // and OK. All of them edit this row's captured line item and then copy the
                        // value into the order and global stores.
                        TapGestItemQty.Tapped += (s, e) =>
                        {

                            GASConnect.Track_App_Event("Navigation", "Click", "Changez_Quantité_Gaz", 90);

                            // The overlay fills the screen with a translucent black background,
                            // and the dialog strip spans the full screen width.
                            var screenSize = DependencyService.Get<IApp>().GetScreenSize();
                            var parentcontainer = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                WidthRequest = screenSize.Width,
                                HeightRequest = screenSize.Height,
                                BackgroundColor = Color.FromRgba(0, 0, 0, 175),
                            };
                            var dialogHeight = 80;
                            var container = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                WidthRequest = screenSize.Width,
                                HeightRequest = dialogHeight,
                                BackgroundColor = Definitions.Color200
                            };

                            // The spacer puts the dialog in the vertical middle: screen height 800
                            // with dialog height 80 gives 400 - 40 = 360.
                            parentcontainer.Children.Add(new BoxView { HeightRequest = (int)(screenSize.Height / 2 - dialogHeight / 2) });
                            parentcontainer.Children.Add(container);

                            StackLayout controls = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                MinimumWidthRequest = 120,
                                Orientation = StackOrientation.Horizontal
                            };

                            // The entry starts with the order's current quantity, or "1" when the
                            // Name is not in the order or the quantity is 0.
                            var qtyTextField = new Entry()
                            {
                                Placeholder = Definitions.Translation("TR-00082"),
                                Text = (newOrderLineItems.ContainsKey(item.Name) && newOrderLineItems[item.Name].OrderedQuantity.ToString() != "0") ? newOrderLineItems[item.Name].OrderedQuantity.ToString() : "1"
                            };
                            qtyTextField.WidthRequest = 70;
                            qtyTextField.HeightRequest = 40;
                            qtyTextField.VerticalOptions = LayoutOptions.Center;
                            qtyTextField.HorizontalOptions = LayoutOptions.Center;
                            var inputItemQty = qtyTextField;
                            inputItemQty.Keyboard = Keyboard.Numeric;
                            // Commas become dots before parsing, so "2,5" reads as 2.5. Empty text
                            // sets quantity 0 and writes "0" back. Text ending in "." is parsed
                            // but not rewritten or stored, so typing can go on from "2." to "2.5".
                            // Text that fails to parse reverts to the previous text.
                            inputItemQty.TextChanged += (sender, args) =>
                            {
                                var sentBy = sender as Entry;
                                try
                                {
                                    var inputValue = args.NewTextValue as string;
                                    inputValue = inputValue.Replace(",", ".");

                                    if (string.IsNullOrEmpty(inputValue))
                                    {
                                        // Only the captured line item gets 0 here. The order and
                                        // global stores keep their previous value until a complete
                                        // number is entered.
                                        newLineItem.OrderedQuantity = 0;
                                        sentBy.Text = newLineItem.OrderedQuantity.ToString();
                                    }
                                    else
                                    {
                                        newLineItem.OrderedQuantity = double.Parse(inputValue, CultureInfo.InvariantCulture);
                                        if (inputValue.Substring(inputValue.Length - 1, 1) != ".")
                                        {
                                            // Rewriting Text fires this handler again with the
                                            // formatted value, which parses to the same number.
                                            sentBy.Text = newLineItem.OrderedQuantity.ToString();

                                            newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                            GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                        }
                                    }

                                    // The label always shows the order's stored value, so after
                                    // text ending in "." it still shows the last complete number.
                                    lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                }
                                catch (Exception)
                                {
                                    sentBy.Text = args.OldTextValue;
                                }
                            };

                            ALCButton dec = new ALCButton { Text = "-", HorizontalOptions = LayoutOptions.Start, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            // A quantity of 1 or more drops by 1. Below 1, a DepotClerk_User stays
                            // put, while other users keep lowering it into negatives; at 0.5 a
                            // clerk stays at 0.5, and others go to -0.5.
                            dec.Clicked += (sender, args) =>
                            {
                                if (newLineItem.OrderedQuantity < 1)
                                {
                                    if (_userType != ALCUserType.DepotClerk_User)
                                        newLineItem.OrderedQuantity = newLineItem.OrderedQuantity - 1;
                                }
                                else
                                {
                                    newLineItem.OrderedQuantity = newLineItem.OrderedQuantity - 1;
                                }
                                newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                // Setting the entry text also runs the TextChanged handler, which
                                // parses the same value again.
                                inputItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                            };

                            controls.Children.Add(new BoxView { WidthRequest = 20 });
                            controls.Children.Add(dec);
                            controls.Children.Add(inputItemQty);

                            ALCButton inc = new ALCButton { Text = "+", HorizontalOptions = LayoutOptions.End, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            // Raises the quantity by exactly 1, so 2.5 becomes 3.5. The new value
                            // is copied to the order and global stores, the entry and the label.
                            inc.Clicked += (sender, args) =>
                            {
                                newLineItem.OrderedQuantity = newLineItem.OrderedQuantity + 1;
                                newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                inputItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                            };

                            controls.Children.Add(inc);
                            ALCButton okBtn = new ALCButton { Text = Definitions.Translation("TR-00032"), HorizontalOptions = LayoutOptions.End, WidthRequest = 60, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            // OK removes the item when the entry reads exactly "0", which also
                            // rebuilds the page, and then closes the dialog in either case.
                            okBtn.Clicked += (sender, args) =>
                            {

                                GASConnect.Track_App_Event("Navigation", "Click", "Commande_Confirmez_Quantité", 37);

                                if (inputItemQty.Text == "0")
                                {
                                    DeleteItem(item);
                                }
                                popUpLayout.DismissPopup();
                            };
                            controls.Children.Add(new BoxView { WidthRequest = 10 });
                            controls.Children.Add(okBtn);
                            controls.Children.Add(new BoxView { WidthRequest = 20 });
                            Definitions.AddHorizontalSeparatorLine(container, Color.Black, 1);
                            container.Children.Add(controls);
                            Definitions.AddHorizontalSeparatorLine(container, Color.Black, 1);
                            // The dialog strip is passed to Add on parentcontainer a second time
                            // before the overlay is shown in the popup host.
                            parentcontainer.Children.Add(container);
                            popUpLayout.ShowPopup(parentcontainer);
                        };
                        // The tap area is the whole 80-wide quantity column, not only the number.
                        qtyOuterLayout.GestureRecognizers.Add(TapGestItemQty);

                        itemLayout.Children.Add(qtyOuterLayout);

                        // Each row is preceded by a one-pixel gray line inside the gas container.
                        Definitions.AddHorizontalSeparatorLine(gasCanvas.Canvas, Color.Gray, 1);
                        gasCanvas.Canvas.Children.Add(itemLayout);
                        #endregion

                    }

                    // caso nao tenha produtos a serem listados
                    if (gasesList.Count == 0)
                    {
                        StackLayout layoutTextEmptyList = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HeightRequest = 30,
                            BackgroundColor = Color.White
                        };

                        Label textEmptyList = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = Definitions.Translation("TR-00083"),
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        };

                        layoutTextEmptyList.Children.Add(new BoxView { WidthRequest = 10 });
                        layoutTextEmptyList.Children.Add(textEmptyList);
                        gasCanvas.Canvas.Children.Add(layoutTextEmptyList);
                    }

                    // The manual-entry row is built hidden. The Manual button toggles it, and a
                    // successful submit hides it again.
                    Definitions.AddHorizontalSeparatorLine(gasCanvas.Canvas, Color.Black, 1);
                    StackLayout layoutManualEntryGas = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Color.FromHex("d1d1d1"),
                        HeightRequest = this.platformOS == ALCMobileOS.iOS ? 50 : 75
                    };
                    Definitions.AddHorizontalSeparatorLine(layout, Color.White, 1);

                    Label labelManualEntry = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00069"), VerticalOptions = LayoutOptions.Center };
                    Entry inputNewItemGas = new Entry { Placeholder = Definitions.Translation("TR-00069"), Text = "" };

                    inputNewItemGas.WidthRequest = 150;
                    inputNewItemGas.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 45;
                    inputNewItemGas.VerticalOptions = LayoutOptions.Center;
                    inputNewItemGas.HorizontalOptions = LayoutOptions.Fill;

                    // Input is forced to upper case. Setting Text fires the handler again with
                    // text already in upper case, so it settles after one extra pass.
                    inputNewItemGas.TextChanged += (sender, args) =>
                    {
                        string text = args.NewTextValue.ToUpper();
                        (sender as Entry).Text = text;
                    };

                    //***BUTTON SMALL ***//Manual Gas Entry
                    ALCButton smallButton = new ALCButton { Text = Definitions.Translation("TR-00071"), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, BackgroundColor = Definitions.ColorBrandBlue };
                    smallButton.BorderRadius = 10;
                    smallButton.BorderWidth = 0;
                    smallButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 45;
                    smallButton.MinimumWidthRequest = 60;
                    // Submit checks for empty input first and alerts without changing anything.
                    // Otherwise it hides the row, refreshes network status, asks the session to
                    // look up the typed code for this page when connected, and alerts when
                    // offline. The input is cleared in both cases.
                    smallButton.Clicked += (sender, args) =>
                    {

                        GASConnect.Track_App_Event("Navigation", "Click", "Confirmez_Ajout_Gaz", 36);

                        if (string.IsNullOrEmpty(inputNewItemGas.Text))
                        {
                            DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00085"), Definitions.Translation("TR-00032"));
                            return;
                        }
                        layoutManualEntryGas.IsVisible = !layoutManualEntryGas.IsVisible;

                        // The status refresh comes before the IsConnected check, which reads the
                        // session's flag.
                        DependencyService.Get<IApp>().GetNetworkStatus();

                        if (App.Session.IsConnected)
                        {

                            App.Session.AddItemToOrderScanFromList(new List<string> { inputNewItemGas.Text }, this, true);
                        }
                        else
                        {
                            DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00271"), Definitions.Translation("TR-00032"));
                        }

                        inputNewItemGas.Text = "";

                    };

                    layoutManualEntryGas.Children.Add(new BoxView { WidthRequest = 5 });
                    layoutManualEntryGas.Children.Add(labelManualEntry);
                    layoutManualEntryGas.Children.Add(inputNewItemGas);
                    layoutManualEntryGas.Children.Add(new BoxView { WidthRequest = 5 });
                    layoutManualEntryGas.Children.Add(smallButton);
                    layoutManualEntryGas.Children.Add(new BoxView { WidthRequest = 5, HorizontalOptions = LayoutOptions.End });
                    layoutManualEntryGas.IsVisible = false;

                    layout.Children.Add(layoutManualEntryGas);


                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 004");

                    StackLayout layoutBtnsGas = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal,
                        HeightRequest =this.platformOS == ALCMobileOS.iOS ? 30 : 45
                    };

                    ALCButtonCustom gasScanButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00055") + " ", //"Scan",
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    gasScanButton.BorderRadius = 0;
                    gasScanButton.BorderWidth = 0;
                    gasScanButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;

                    // Scanning shows the busy indicator, then hands this page to the platform scan
                    // service. The busy state is not cleared in this handler.
                    gasScanButton.Clicked += (sender, args) =>
                    {

                        GASConnect.Track_App_Event("Navigation", "Click", "Gaz_Scannez", 25);

                        IsBusyLoading(true);
                        DependencyService.Get<IApp>().AddItemToOrderScan(this);
                    };

                    layoutBtnsGas.Children.Add(new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent });
                    layoutBtnsGas.Children.Add(gasScanButton);


                    ALCButtonCustom gasListButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00086") + " ", ////List
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    gasListButton.BorderRadius = 0;
                    gasListButton.BorderWidth = 0;
                    gasListButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;
                    // Opens the list page with this page under "page". siteObj is added for
                    // ALC_ESR_User, and for End_User when the shared _changedSite has a non-empty
                    // id. siteListBtnClicked is reset first.
                    gasListButton.Clicked += async (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Gaz_Liste", 26);

                        var ordProperties = new Dictionary<string, object>();

                        ordProperties.Add("page", this);
                        if (_userType == ALCUserType.ALC_ESR_User)
                        {
                            ordProperties.Add("siteObj", _siteObj);
                        }
                        if(_userType == ALCUserType.End_User && !string.IsNullOrEmpty(_changedSite.id))
                        {
                            ordProperties.Add("siteObj", _changedSite);
                        }

                        App.Session.siteListBtnClicked = false;
                        // The list page is created through Activator with the properties
                        // dictionary as its only constructor argument.
                        Page page = (Page)Activator.CreateInstance(typeof(PG_MyList), new Object[] { ordProperties });
                        await Navigation.PushAsync(page, true);
                    };
                    layoutBtnsGas.Children.Add(gasListButton);

                    ALCButtonCustom gasAddButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00087") + " ", //Manual
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    gasAddButton.BorderRadius = 0;
                    gasAddButton.BorderWidth = 0;
                    gasAddButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;
                    // Only toggles the visibility of the manual-entry row; nothing is sent until
                    // its submit button is pressed.
                    gasAddButton.Clicked += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Gaz_Manuel", 27);
                        layoutManualEntryGas.IsVisible = !layoutManualEntryGas.IsVisible;
                    };
                    layoutBtnsGas.Children.Add(gasAddButton);

                    // The gas scan, list and manual buttons sit in a row below the gas container.
                    layout.Children.Add(layoutBtnsGas);

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 014");

                    Definitions.AddHorizontalSeparator(layout, 15);

                    /* Criar Container (Lista de Itens Hard Goods) */
                    ALCContainer hgCanvas = new ALCContainer(layout: layout, WidthBorderType: 3, radius: 0, focusFlag: true);

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 017");

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 019");

                    StackLayout hardGoodsHeader = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.FromHex("e6e6e6"),
                        HeightRequest = 50
                    };

                    Label hardGoodsTitle = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00068"), //"Hard Goods",
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };

                    // Uses the hardgoodsList count at render time, with a translated suffix.
                    string hardGoodsItemCount = hardgoodsList.Count + " " + Definitions.Translation("TR-00063"); //"item(s)";
                    Label hardGoodsNumberOfItems = new Label
                    {
                        TextColor = Color.FromHex("333333"),
                        Text = hardGoodsItemCount,
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 14,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center
                    };

                    hardGoodsHeader.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING
                    hardGoodsHeader.Children.Add(hardGoodsTitle);
                    hardGoodsHeader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand }); //PADDING
                    hardGoodsHeader.Children.Add(hardGoodsNumberOfItems);
                    hardGoodsHeader.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING

                    hgCanvas.Canvas.Children.Add(hardGoodsHeader);
                    Definitions.AddHorizontalSeparatorLine(hgCanvas.Canvas, Color.Black, 1);

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 025");



                    //////// Item Loop ///////////


                    foreach (ALCItem item in hardgoodsList.OrderBy(x => x.Name))
                    {

                        //******* Criar o item na lista de hard goods ********//

                        ALCOrderLineItem newLineItem = null;

                        // As with gases, an existing line item is reused by id. A new one starts
                        // at the parsed target, or 1, and is typed HardGoods.
                        if (itemDictionary.ContainsKey(item.id))
                        {
                            newLineItem = itemDictionary[item.id];
                        }
                        else
                        {
                            newLineItem = new ALCOrderLineItem();
                            newLineItem.OrderedQuantity = string.IsNullOrEmpty(item.FavouriteTargetQuantity) ? 1 : double.Parse(item.FavouriteTargetQuantity, CultureInfo.InvariantCulture);
                            newLineItem.Name = item.Name;
                            newLineItem.ItemObject = item;
                            newLineItem.ItemType = ALCOrderLineItemType.HardGoods;
                            if (!itemDictionary.ContainsKey(item.id))
                            {
                                itemDictionary.Add(item.id, newLineItem);
                            }

                            // The order and global store entries are added together under the item
                            // Name, so later handlers can index both by that key.
                            if (!newOrderLineItems.ContainsKey(item.Name))
                            {
                                newOrderLineItems.Add(item.Name, newLineItem);
                                GlobalLineItems.getInstance().savedLineItems.Add(item.Name, newLineItem);
                            }
                        }

                        #region Criando Layout
                        StackLayout itemLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Fill,
                            WidthRequest = 300,
                            BackgroundColor = Definitions.Color245,
                            HeightRequest = 100,
                            Spacing = 0
                        };

                        // Hard goods rows use the same cylinder icon call as gas rows.
                        Image itemImage = Definitions.GetCylinderIcon(item.ItemCylinderPicture, item.ItemCylinderColor, false);
                        itemImage.HorizontalOptions = LayoutOptions.Start;
                        itemImage.VerticalOptions = LayoutOptions.End;
                        itemImage.WidthRequest = 50;
                        itemImage.HeightRequest = 90;

                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING
                        itemLayout.Children.Add(itemImage);
                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING

                        StackLayout textOuterLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = 140
                        };

                        textOuterLayout.Children.Add(new BoxView { HeightRequest = 10 }); //PADDING

                        Label itemName = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = item.ItemBoth,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 14,
                            VerticalOptions = LayoutOptions.Start
                        };

                        textOuterLayout.Children.Add(itemName);

                        Label itemDetail = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = item.ItemShortDescription + " - " + (item.PrimaryUOM != null ? item.PrimaryUOM : ""),
                            FontSize = 12,
                            LineBreakMode = LineBreakMode.WordWrap,
                            VerticalOptions = LayoutOptions.Start
                        };

                        textOuterLayout.Children.Add(itemDetail);

                        if (!string.IsNullOrEmpty(item.ItemListDescription))
                        {
                            Label itemListDescriptionDetail = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = item.ItemListDescription,
                                FontSize = 12,
                                LineBreakMode = LineBreakMode.WordWrap,
                                VerticalOptions = LayoutOptions.Start
                            };

                            textOuterLayout.Children.Add(itemListDescriptionDetail);
                        }

                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING
                        itemLayout.Children.Add(textOuterLayout);
                        itemLayout.Children.Add(new BoxView { WidthRequest = 10 }); //PADDING

                        StackLayout qtyOuterLayout = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = 80,
                            HeightRequest = 100
                        };

                        RelativeLayout implimentedImageViewHard = new RelativeLayout();
                        implimentedImageViewHard.WidthRequest = 80;
                        implimentedImageViewHard.HeightRequest = 100;


                        AbsoluteLayout containerQtyHard = new AbsoluteLayout();
                        containerQtyHard.WidthRequest = 80;
                        containerQtyHard.HeightRequest = 80;

                        Image imageHardGoodqty = new Image { Aspect = Aspect.AspectFit };
                        imageHardGoodqty.WidthRequest = 50;
                        imageHardGoodqty.HeightRequest = 50;
                        imageHardGoodqty.HorizontalOptions = LayoutOptions.Center;
                        imageHardGoodqty.VerticalOptions = LayoutOptions.Center;
                        imageHardGoodqty.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png");

                        qtyOuterLayout.Children.Add(containerQtyHard);
                        AbsoluteLayout.SetLayoutBounds(imageHardGoodqty, new Rectangle(15, 15, 50, 50));
                        AbsoluteLayout.SetLayoutFlags(imageHardGoodqty, AbsoluteLayoutFlags.None);
                        containerQtyHard.Children.Add(imageHardGoodqty);

                        // As in the gas rows, a quantity that formats as "0" is raised to 1 before
                        // display.
                        if (newLineItem.OrderedQuantity.ToString() == "0")
                        {
                            newLineItem.OrderedQuantity = 1;
                        }

                        Label lblItemQty = new Label
                        {
                            TextColor = Definitions.ColorBrandBlue,
                            Text = newLineItem.OrderedQuantity.ToString(),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 18,
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            WidthRequest = 50,
                            HeightRequest = 50,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center
                        };

                        AbsoluteLayout.SetLayoutBounds(lblItemQty, new Rectangle(15, 15, 50, 50));
                        AbsoluteLayout.SetLayoutFlags(lblItemQty, AbsoluteLayoutFlags.None);
                        containerQtyHard.Children.Add(lblItemQty);

                        var TapGestItemQty = new TapGestureRecognizer();
                        // The dialog is the same as the gas dialog, except for the tracking label
                        // and the OK check, which reads the row label instead of the entry.
                        TapGestItemQty.Tapped += (s, e) =>
                        {

                            GASConnect.Track_App_Event("Navigation", "Click", "Changez_Quantité_Produits", 90);

                            var screenSize = DependencyService.Get<IApp>().GetScreenSize();
                            var parentcontainer = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                WidthRequest = screenSize.Width,
                                HeightRequest = screenSize.Height,
                                BackgroundColor = Color.FromRgba(0, 0, 0, 175),
                            };
                            var dialogHeight = 80;
                            var container = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                WidthRequest = screenSize.Width,
                                HeightRequest = dialogHeight,
                                BackgroundColor = Definitions.Color200
                            };

                            // Same centring as for gases: half the screen height minus half of the
                            // 80-unit dialog.
                            parentcontainer.Children.Add(new BoxView { HeightRequest = (int)(screenSize.Height / 2 - dialogHeight / 2) });
                            parentcontainer.Children.Add(container);

                            StackLayout controls = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                MinimumWidthRequest = 120,
                                Orientation = StackOrientation.Horizontal
                            };

                            var qtyTextField = new Entry()
                            {
                                Placeholder = Definitions.Translation("TR-00082"),
                                Text = (newOrderLineItems.ContainsKey(item.Name) && newOrderLineItems[item.Name].OrderedQuantity.ToString() != "0") ? newOrderLineItems[item.Name].OrderedQuantity.ToString() : "1"
                            };
                            qtyTextField.WidthRequest = 70;
                            qtyTextField.HeightRequest = 40;
                            qtyTextField.VerticalOptions = LayoutOptions.Center;
                            qtyTextField.HorizontalOptions = LayoutOptions.Center;

                            var inputItemQty = qtyTextField;
                            inputItemQty.Keyboard = Keyboard.Numeric;
                            // Same parsing rules as the gas entry: a comma is read as a dot, empty
                            // input gives 0, a trailing dot defers storing, and a parse failure
                            // restores the old text.
                            inputItemQty.TextChanged += (sender, args) =>
                            {
                                var sentBy = sender as Entry;
                                try
                                {
                                    var inputValue = args.NewTextValue as string;
                                    inputValue = inputValue.Replace(",", ".");
                                    if (string.IsNullOrEmpty(inputValue))
                                    {
                                        newLineItem.OrderedQuantity = 0;
                                        sentBy.Text = newLineItem.OrderedQuantity.ToString();
                                    }
                                    else
                                    {
                                        // As in the gas handler, a complete typed value also
                                        // updates the order and the global store.
                                        newLineItem.OrderedQuantity = double.Parse(inputValue, CultureInfo.InvariantCulture);
                                        if (inputValue.Substring(inputValue.Length - 1, 1) != ".")
                                        {
                                            sentBy.Text = newLineItem.OrderedQuantity.ToString();
                                            newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                            GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                        }
                                    }

                                    lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                }
                                catch (Exception)
                                {
                                    sentBy.Text = args.OldTextValue;
                                }
                            };

                            ALCButton dec = new ALCButton { Text = "-", HorizontalOptions = LayoutOptions.Start, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            // Same rule as for gases: a DepotClerk_User cannot lower a quantity
                            // that is already below 1.
                            dec.Clicked += (sender, args) =>
                            {
                                if (newLineItem.OrderedQuantity < 1)
                                {
                                    if (_userType != ALCUserType.DepotClerk_User)
                                        newLineItem.OrderedQuantity = newLineItem.OrderedQuantity - 1;
                                }
                                else
                                {
                                    newLineItem.OrderedQuantity = newLineItem.OrderedQuantity - 1;
                                }
                                newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                inputItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                            };

                            controls.Children.Add(new BoxView { WidthRequest = 20 });
                            controls.Children.Add(dec);
                            controls.Children.Add(inputItemQty);

                            ALCButton inc = new ALCButton { Text = "+", HorizontalOptions = LayoutOptions.End, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            // Adds 1 and copies the value to both stores and to the two displayed
                            // texts.
                            inc.Clicked += (sender, args) =>
                            {
                                newLineItem.OrderedQuantity = newLineItem.OrderedQuantity + 1;
                                newOrderLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                GlobalLineItems.getInstance().savedLineItems[newLineItem.Name].OrderedQuantity = newLineItem.OrderedQuantity;
                                inputItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                                lblItemQty.Text = newOrderLineItems[newLineItem.Name].OrderedQuantity.ToString();
                            };

                            controls.Children.Add(inc);
                            ALCButton okBtn = new ALCButton { Text = Definitions.Translation("TR-00032"), HorizontalOptions = LayoutOptions.End, WidthRequest = 60, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
                            okBtn.Clicked += (sender, args) =>
                            {

                                GASConnect.Track_App_Event("Navigation", "Click", "Commande_Confirmez_Quantité", 37);

                                // The label shows the order's stored value, so an item is removed
                                // only when "0" has reached the order store through "-" or a
                                // complete typed entry.
                                if (lblItemQty.Text == "0")
                                {
                                    DeleteItem(item);
                                }
                                popUpLayout.DismissPopup();
                            };
                            controls.Children.Add(new BoxView { WidthRequest = 10 });
                            controls.Children.Add(okBtn);
                            controls.Children.Add(new BoxView { WidthRequest = 20 });
                            Definitions.AddHorizontalSeparatorLine(container, Color.Black, 1);
                            container.Children.Add(controls);
                            Definitions.AddHorizontalSeparatorLine(container, Color.Black, 1);
                            parentcontainer.Children.Add(container);
                            popUpLayout.ShowPopup(parentcontainer);
                        };
                        qtyOuterLayout.GestureRecognizers.Add(TapGestItemQty);

                        itemLayout.Children.Add(qtyOuterLayout);

                        Definitions.AddHorizontalSeparatorLine(hgCanvas.Canvas, Color.Gray, 1);
                        hgCanvas.Canvas.Children.Add(itemLayout);
                        #endregion
                    }

                    // caso nao tenha produtos a serem listados
                    if (hardgoodsList.Count == 0)
                    {
                        StackLayout layoutTextEmptyList = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HeightRequest = 30
                        };

                        Label textEmptyList = new Label
                        {
                            TextColor = Color.FromHex("333333"),
                            Text = Definitions.Translation("TR-00088"),
                            FontSize = 14,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        };

                        layoutTextEmptyList.Children.Add(new BoxView { WidthRequest = 10 });
                        layoutTextEmptyList.Children.Add(textEmptyList);
                        hgCanvas.Canvas.Children.Add(layoutTextEmptyList);
                    }

                    Definitions.AddHorizontalSeparatorLine(hgCanvas.Canvas, Color.Black, 1);
                    StackLayout layoutManualEntryHG = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Color.FromHex("d1d1d1"),
                        HeightRequest = this.platformOS == ALCMobileOS.iOS ? 50 : 75
                    };
                    Label labelManualEntry2 = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00069"), VerticalOptions = LayoutOptions.Center };


                    Entry inputNewItemHG = new Entry { Placeholder = Definitions.Translation("TR-00069"), Text = "" };
                    inputNewItemHG.WidthRequest = 150;
                    inputNewItemHG.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 45;
                    inputNewItemHG.VerticalOptions = LayoutOptions.Center;
                    inputNewItemHG.HorizontalOptions = LayoutOptions.Fill;

                    // Hard goods input is upper-cased the same way as the gas input.
                    inputNewItemHG.TextChanged += (sender, args) =>
                    {
                        string text = args.NewTextValue.ToUpper();
                        (sender as Entry).Text = text;
                    };

                    //***BUTTON SMALL ***//Manual HG Entry
                    ALCButton smallButton2 = new ALCButton { Text = Definitions.Translation("TR-00071"), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, BackgroundColor = Definitions.ColorBrandBlue };
                    smallButton2.BorderRadius = 10;
                    smallButton2.BorderWidth = 0;
                    smallButton2.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 45;
                    smallButton2.MinimumWidthRequest = 60;

                    // Same flow as the gas submit. Both pass the typed code to the same session
                    // lookup, so the section used does not decide the item's list; AddItem sorts
                    // it by ItemType.
                    smallButton2.Clicked += (sender, args) =>
                    {

                        GASConnect.Track_App_Event("Navigation", "Click", "Confirmez_Ajout_Produits", 36);

                        if (string.IsNullOrEmpty(inputNewItemHG.Text))
                        {
                            DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00085"), Definitions.Translation("TR-00032"));

                            return;
                        }
                        layoutManualEntryHG.IsVisible = !layoutManualEntryHG.IsVisible;

                        DependencyService.Get<IApp>().GetNetworkStatus();

                        if (App.Session.IsConnected)
                        {

                            App.Session.AddItemToOrderScanFromList(new List<string> { inputNewItemHG.Text }, this, true);
                        }

                        else
                        {
                            DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00271"), Definitions.Translation("TR-00032"));
                        }

                        inputNewItemHG.Text = "";
                    };

                    layoutManualEntryHG.Children.Add(new BoxView { WidthRequest = 5 });
                    layoutManualEntryHG.Children.Add(labelManualEntry2);
                    layoutManualEntryHG.Children.Add(inputNewItemHG);
                    layoutManualEntryHG.Children.Add(new BoxView { WidthRequest = 5 });
                    layoutManualEntryHG.Children.Add(smallButton2);
                    layoutManualEntryHG.Children.Add(new BoxView { WidthRequest = 5, HorizontalOptions = LayoutOptions.End });


                    layoutManualEntryHG.IsVisible = false;
                    layout.Children.Add(layoutManualEntryHG);

                    StackLayout layoutBtnsHG = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        Orientation = StackOrientation.Horizontal,
                        HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 45
                    };

                    Button HGScanButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00055") + " ", //"Scan",
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    HGScanButton.BorderRadius = 0;
                    HGScanButton.BorderWidth = 0;
                    HGScanButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;

                    // Same as the gas scan button: it shows the busy state and hands this page to
                    // the scan service.
                    HGScanButton.Clicked += (sender, args) =>
                    {

                        GASConnect.Track_App_Event("Navigation", "Click", "Produits_Scannez", 28);
                        IsBusyLoading(true);
                        DependencyService.Get<IApp>().AddItemToOrderScan(this);
                    };

                    layoutBtnsHG.Children.Add(new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent });
                    layoutBtnsHG.Children.Add(HGScanButton);

                    Button HGListButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00086") + " ", //"List",
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    HGListButton.BorderRadius = 0;
                    HGListButton.BorderWidth = 0;
                    HGListButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;

                    // Same properties and navigation as the gas list button, including the shared
                    // _changedSite rule for End_User.
                    HGListButton.Clicked += async (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Produits_Liste", 29);

                        var ordProperties = new Dictionary<string, object>();

                        ordProperties.Add("page", this);


                        if (_userType == ALCUserType.ALC_ESR_User)
                        {
                            ordProperties.Add("siteObj", _siteObj);
                        }
                        if (_userType == ALCUserType.End_User && !string.IsNullOrEmpty(_changedSite.id))
                        {
                            ordProperties.Add("siteObj", _changedSite);
                        }

                        App.Session.siteListBtnClicked = false;
                        Page page = (Page)Activator.CreateInstance(typeof(PG_MyList), new Object[] { ordProperties });
                        await Navigation.PushAsync(page, true);
                    };

                    layoutBtnsHG.Children.Add(HGListButton);

                    Button HGAddButton = new ALCButtonCustom
                    {
                        Text = "+ " + Definitions.Translation("TR-00087") + " ", //"Manual",
                        HorizontalOptions = LayoutOptions.Fill,
                        BackgroundColor = Definitions.ColorBrandBlue,
                        TextColor = Color.White
                    };
                    HGAddButton.BorderRadius = 0;
                    HGAddButton.BorderWidth = 0;
                    HGAddButton.HeightRequest = this.platformOS == ALCMobileOS.iOS ? 30 : 40;

                    // Toggles the hard goods manual-entry row only.
                    HGAddButton.Clicked += (sender, args) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Produits_Manuel", 30);

                        layoutManualEntryHG.IsVisible = !layoutManualEntryHG.IsVisible;
                    };

                    layoutBtnsHG.Children.Add(HGAddButton);

                    layout.Children.Add(layoutBtnsHG);

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 042");

                    Definitions.AddHorizontalSeparator(layout, 25);

                    // The checkout button sits alone in a gray band at the bottom of the page.
                    StackLayout ordButtonView = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.FromHex("e6e6e6"),
                        HeightRequest = 120
                    };


                    ALCButton ordButton = new ALCButton
                    {
                        Text = " " + Definitions.Translation("TR-00090") + " ", //Proceed to Checkout
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = 280,
                        HeightRequest = 60,
                        BorderRadius = 15
                    };

                    App.AppDebugInFile(App.DebugFile, "[PG_Order_OnAppearing] Point 043");

                    // The tracking event runs first, then _checkoutTapped is raised before the
                    // empty-order check so that WarehousePosition can see it. The properties
                    // always hold sourcePage and itemDictionary; ALC_ESR_User also gets
                    // orderDetailData, siteObj and, if one is set, the department.
                    ordButton.Clicked += async (sender, args) =>
                    {

                        GASConnect.Track_App_Event("Navigation", "Click", "Passer_Commande", 31);

                        _checkoutTapped = true;

                        // Checkout is refused when no line item exists, and _checkoutTapped is
                        // cleared again.
                        if (itemDictionary.Count == 0)
                        {
                            _checkoutTapped = false;
                            await DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00091"), Definitions.Translation("TR-00032"));
                            return;
                        }

                        var ordProperties = new Dictionary<string, object>();
                        ordProperties.Add("sourcePage", this);
                        ordProperties.Add("itemDictionary", itemDictionary);



                        if (_userType == ALCUserType.ALC_ESR_User)
                        {
                            ordProperties.Add("orderDetailData", _odd);
                            ordProperties.Add("siteObj", _siteObj);
                            /* *** Inicio alteração para Site-Departamento *** */
                            if (!string.IsNullOrEmpty(_selectedDepartment))
                            {
                                ordProperties.Add("selectedDepartment", _selectedDepartment);
                            }
                            /* *** fim alteração para Site-Departamento *** */
                        }
                        // Users other than End_User open the details page at once. End_User hands
                        // the properties to WarehousePosition, which navigates immediately if the
                        // GPS lookup has ended, or shows the busy state and waits for the lookup
                        // to call back.
                        if (_userType != ALCUserType.End_User)
                        {
                            Page page = (Page)Activator.CreateInstance(typeof(PG_OrderDetails), new Object[] { ordProperties });
                            await Navigation.PushAsync(page, true);
                        }
                        else
                        {
                            orderDetailsParams = ordProperties;
                            WarehousePosition(true);
                        }
                    };

                    ordButtonView.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
                    ordButtonView.Children.Add(ordButton);
                    ordButtonView.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });

                    layout.Children.Add(ordButtonView);

                    // The top menu wraps the root layout and the popup host. Its usePopLayout flag
                    // picks which of its views becomes the page Content.
                    ALCTopMenu topMenu = new ALCTopMenu(this, layout, Title, true, popUpLayout);
                    if (topMenu.usePopLayout)
                    {
                        Content = topMenu.popLayout;
                    }
                    else
                    {
                        Content = topMenu.layoutBase;
                    }
                }); //fim do Device.BeginInvokeOnMainThread(()
        }

        /// <summary>
        /// Has two modes. With nextPage false, it starts a background GPS lookup unless a position
        /// is already known. With nextPage true, it opens the details page for End_User once
        /// checkout is pressed and no lookup is running. Checkout and the end of the lookup each
        /// call the nextPage mode, so whichever happens last triggers navigation.
        /// </summary>
        public async void WarehousePosition(bool nextPage = false)
        {
            Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("[WarehousePosition] called.");
            if (nextPage)
            {
                // Navigation does not depend on a position having been found: a failed lookup
                // clears fetchingUserPosition too, so checkout still proceeds.
                if (_checkoutTapped && !fetchingUserPosition && _userType == ALCUserType.End_User)
                {
                    // Navigation is posted to the main thread, because this call can come from the
                    // background lookup task.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        IsBusyLoading(false, false, layout);
                        Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("Position aquired. Navigating.");
                        Page page = (Page)Activator.CreateInstance(typeof(PG_OrderDetails), new Object[] { orderDetailsParams });
                        await Navigation.PushAsync(page, true);
                        // Both flags are cleared after the push, so a later checkout on this page
                        // has to pass the same checks again.
                        _checkoutTapped = false;
                        fetchingUserPosition = false;
                    });
                }
                else if (_checkoutTapped && _userType == ALCUserType.End_User)
                {
                    IsBusyLoading(true);
                    Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("Position not yet aquired. Waiting.");
                }
            }
            else
            {
                Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("Continue button not yet pushed.");
                // The lookup runs on a worker thread and waits on the task's Result, so the UI
                // thread is not held.
                Task.Run(() =>
                {
                    if (!App.Session._userPosition)
                    {
                        // Raised before the lookup so that a checkout in the meantime waits
                        // instead of navigating.
                        fetchingUserPosition = true;
                        Position GpsPosition = Xamarin.Forms.DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory().Result;

                        Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("GpsPosition received");
                        Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole("GpsPosition = " + GpsPosition);

                        // A position is stored in the session with _userPosition set true. A null
                        // position leaves _userPosition false, so the next constructor-started
                        // call fetches again.
                        if (GpsPosition != null)
                        {
                            App.Session._warehouseLatitude = GpsPosition.Latitude;
                            App.Session._warehouseLongitude = GpsPosition.Longitude;
                            App.Session._userPosition = true;
                        }
                        else
                        {
                            App.Session._userPosition = false;
                        }

                        // Cleared before the callback so the nextPage check can pass if checkout
                        // was already pressed.
                        fetchingUserPosition = false;
                        WarehousePosition(true);
                    }
                });
            }
        }
        /// <summary>
        /// Static, so every page instance shares it. The list buttons forward it as siteObj for
        /// End_User whenever its id is not empty.
        /// </summary>
        public static ALCSite _changedSite = new ALCSite();
    }
}
