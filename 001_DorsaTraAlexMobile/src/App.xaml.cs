/*
 * Boots the Xamarin.Forms application, sends notification payloads from launch and resume to order
 * screens, and passes barcode scan results to the page they were taken for, alongside the plain
 * data classes these flows carry. The constructor creates the shared session, loads user and
 * settings through the platform IApp service and builds the root page. It then either acts on
 * launch parameters or starts session initialization on a background task. OnSleep and OnResume
 * stop and restore a web video, and on resume they read intent extras split on "###,###" to show
 * an order prompt or open the order page, then offer a version upgrade when more than a day has
 * passed since the last prompt. ScanComplete runs its work on the main thread, and for self-audit
 * it collapses marker barcodes per inventory item into counted entries before navigating.
 */
using DorsaTra.AlexMobile;
using Plugin.Settings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace DorsaTra.AlexMobile {
    public class App : Application {
        /// <summary>
        /// Set by GetMainPage. Every NavigateTo call in this class goes through it, so the
        /// constructor assigns it before any notification or scan is handled.
        /// </summary>
        public static RootPage RootPageInstance;
        /// <summary>
        /// Created once in the constructor from CurrentSession.Instance(). It also holds the flags
        /// that ScanComplete and the notification handlers read and write, such as scannedCodes,
        /// auditInventoryRetrieved and openCartFromNotification.
        /// </summary>
        public static CurrentSession Session;
        public static Dalvotra.SalesforceConnect.SalesForceClient Salesforce;
        /// <summary>
        /// OnSleep blanks this view's Source to stop what it shows. OnResume restores videourl only
        /// when videostart is true.
        /// </summary>
        public static ALCWebView videoView;
        public static string videourl;
        public static bool videostart=false;
        /// <summary>
        /// Stays false from OnSleep until the last statement of OnResume.
        /// </summary>
        public static bool AppIsRunning = true;
        public static string DebugFile = "debug.txt";
        protected override void OnSleep() {

            // Guarded because no video view may exist yet; clearing Source unloads the current
            // video content.
            if(videoView!=null)
            {
                videoView.Source = "";
            }
            AppIsRunning = false;
        }
        protected override void OnResume()
        {
            if (videostart && videoView != null)
            {
                videoView.Source = videourl;
            }
            List<ALCItem> OutstandingRecordsFavourites = new List<ALCItem>();
            DependencyService.Get<IApp>().GetNetworkStatus();
            // The Android branch treats the exact string "false" as having no payload to act on.
            string notificationString = DependencyService.Get<IApp>().GetIntentExtras();
            if (Device.OS == TargetPlatform.Android)
            {
                if (notificationString != "false")
                {
                    // Fields are separated by "###,###". For example,
                    // "notificationWithAppRunning###,###S1###,###Text" splits into [tag, "S1",
                    // "Text"]: index 1 is the site and index 2 is the message, matching
                    // DisplayYesNoAlert's (title, message, site) order.
                    string[] arrayNotificationString = notificationString.Split(new string[] { "###,###" }, StringSplitOptions.None);
                    if (arrayNotificationString[0] == "notificationWithAppRunning")
                    {
                        // The title defaults to French, and both "En" and "Tr" switch it to
                        // English.
                        string title = "Placer une commande";
                        if (Definitions.GetLanguageToUse("default").ToString() == "En")
                        {
                            title = "Place an order";
                        }
                        if (Definitions.GetLanguageToUse("default").ToString() == "Tr")
                        {
                            title = "Place an order";
                        }
                        // Not awaited: the async void alert stays open while OnResume carries on
                        // to the version check.
                        DisplayYesNoAlert(title, arrayNotificationString[2], arrayNotificationString[1]);
                    }
                    else if (arrayNotificationString[0] == "OpenPrefilledCart")
                    {
                        // Guests and signed-out users get a translated alert instead of the order
                        // page.
                        if (Session.GetUserType() == ALCUserType.Guest_User || Session.GetUserType() == ALCUserType.NotLoggedIn)
                        {
                            App.GetMainPage().DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00301"), "OK");
                        }
                        else
                        {
                            RootPageInstance.NavigateTo(new MenuItem()
                            {
                                Title = "Order",
                                IconSource = "iconUpdate.png",
                                TargetType = typeof(PG_Order)
                            }, new Dictionary<string, object>() { { "notificationOrder", "true" }, { "siteId", arrayNotificationString[1] } });
                        }

                    }
                    // Runs for any tag once a non-"false" payload was read, so a later resume does
                    // not act on the same extras again.
                    DependencyService.Get<IApp>().ClearIntentExtras();
                }
            }
            else
            {
                //Handle other platforms
                string[] arrayNotificationString = notificationString.Split(new string[] { "###,###" }, StringSplitOptions.None);
                // Other platforms only act on OpenPrefilledCart. A string with no separator splits
                // into a single element equal to the whole string, so it matches no tag and only
                // the clearing below runs.
                if (arrayNotificationString[0] == "OpenPrefilledCart")
                {
                    if (Session.GetUserType() == ALCUserType.Guest_User || Session.GetUserType() == ALCUserType.NotLoggedIn)
                    {
                        App.GetMainPage().DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00301"), "OK");
                    }
                    else
                    {
                        RootPageInstance.NavigateTo(new MenuItem()
                        {
                            Title = "Order",
                            IconSource = "iconUpdate.png",
                            TargetType = typeof(PG_Order)
                        }, new Dictionary<string, object>() { { "notificationOrder", "true" } , { "siteId", arrayNotificationString[1] } });
                    }

                }
                DependencyService.Get<IApp>().ClearIntentExtras();
            }

            // Skipped when the user's UseOfflineMode value is "true". The store check runs on a
            // thread-pool task, so OnResume returns without waiting for it.
            if ((string)Session.CurrentUser["UseOfflineMode"] != "true")
            {
                Task.Run(() =>
                {
                    if (DependencyService.Get<IApp>().StoreVersionCheck())
                    {
                        //check time
                        string lastPopUpTime = DependencyService.Get<IApp>().GetSettings("LastPopUpTime");
                        // A stored value of "0" goes straight to the prompt in the else branch.
                        if (lastPopUpTime != "0")
                        {
                            DateTime dtOut;
                            // If parsing fails, dtOut stays DateTime.MinValue, so the test below
                            // passes and the prompt shows. Example: last prompt at 09:00 the day
                            // before and now 10:00 gives 09:00 + 1 day < 10:00, so the prompt
                            // shows; at 08:00 it does not.
                            DateTime.TryParse(lastPopUpTime, out dtOut);
                            if (dtOut.AddDays(1) < DateTime.Now)
                            {
                                RootPage.getInstance().DisplayVersionUpgradePrompt();
                                // Written with the current culture's DateTime.ToString format,
                                // which TryParse above reads back under the same culture.
                                DependencyService.Get<IApp>().SetSettings("LastPopUpTime", DateTime.Now.ToString());
                            }
                        }
                        else
                        {
                            RootPage.getInstance().DisplayVersionUpgradePrompt();
                            DependencyService.Get<IApp>().SetSettings("LastPopUpTime", DateTime.Now.ToString());
                        }
                    }
                }); 
            }
            App.AppIsRunning = true;
        }

        /// <summary>
        /// async void so the resume and constructor paths can fire it without awaiting.
        /// DisplayAlert returns true when the first translated button is pressed: then the site is
        /// stored on the session and the order page opens for it. The other button does nothing.
        /// </summary>
        public async void DisplayYesNoAlert(string title, string message, string site)
        {
            DependencyService.Get<IApp>().WriteToConsole("=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-= Displaying Notification Alert");
            // Logs to the console first so the notification path can be followed in device output.
            if (await App.GetMainPage().DisplayAlert(title, message, Definitions.Translation("TR-00057"), Definitions.Translation("TR-00049")))
            {
                Session.defaultSiteSetFromNotification = site;

                RootPageInstance.NavigateTo(new MenuItem()
                {
                    Title = "Order",
                    IconSource = "iconUpdate.png",
                    TargetType = typeof(PG_Order)
                }, new Dictionary<string, object>() { { "notificationOrder", "true" }, { "siteId", site } });
            }
        }

        /// <summary>
        /// Adds nothing to the base handling of app links.
        /// </summary>
        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
        }
        /// <summary>
        /// parameters is optional. When given, element 0 is either a tag or a site id, and the
        /// branches below read elements 1 and 2 by position without checking the array length.
        /// </summary>
        public App(string[] parameters = null)
        {
            // Order matters: the session is created before LoadCurrentUser and LoadCustomSettings
            // run, and MainPage is set through GetMainPage before any branch below calls
            // RootPageInstance.NavigateTo.
            DependencyService.Get<IApp>().SetDebugModeOn(false);
            Session = CurrentSession.Instance();
            Session.ShowVersionUpgradePopup = true;
            DependencyService.Get<IApp>().LoadCurrentUser();
            DependencyService.Get<IApp>().LoadCustomSettings();
            MainPage = GetMainPage();
            DependencyService.Get<IApp>().RequestPermissions();

            // Examples: ["OpenPrefilledCart", id] stores id for the cart,
            // ["notificationWithAppRunning", site, message] shows the yes/no prompt, [x,
            // "notificationWithAppClosed"] passes x to InitializeSalesforce, and any other array
            // opens the order page with element 0 as siteId.
            if (parameters != null)
            {
                if (parameters[0] == "OpenPrefilledCart")
                {
                    DependencyService.Get<IApp>().DebugToConsole("Starting App with OpenPrefilledCart parameter.");
                    Session.openCartFromNotification = true;
                    Session.openCartFromNotificationId = parameters[1];
                    // Only Android starts session initialization on this path; other platforms
                    // skip it here.
                    if (Device.RuntimePlatform == "Android")
                    {
                        Task.Run(() =>
                        {
                            Session.InitializeSalesforce();
                        });
                    }
                }
                else if (parameters[0] == "notificationWithAppRunning")
                {
                    string title = "Placer une commande";
                    if (Definitions.GetLanguageToUse("default").ToString() == "En")
                    {
                        title = "Place an order";
                    }
                    if (Definitions.GetLanguageToUse("default").ToString() == "Tr")
                    {
                        title = "Place an order";
                    }
                   DisplayYesNoAlert(title, parameters[2], parameters[1]);      
                }
                else if (parameters[1] == "notificationWithAppClosed")
                {
                    Task.Run(() =>
                    {
                        Session.InitializeSalesforce(true, parameters[0]);
                    });
                }
                else
                {
                    // In this fallback, element 0 is used directly as the site id.
                    RootPageInstance.NavigateTo(new MenuItem()
                    {
                        Title = "Order",
                        IconSource = "iconUpdate.png",
                        TargetType = typeof(PG_Order)
                    }, new Dictionary<string, object>() { { "notificationOrder", "true" }, { "siteId", parameters[0] } });
                }
            }
            else
            {
                // Without parameters, initialization runs on a background task so the constructor
                // returns without waiting for it.
                Task.Run(() =>
                {
                   Session.InitializeSalesforce();
                });     
            }
            
        }

        /// <summary>
        /// Also reassigns RootPageInstance from RootPage.getInstance(), so the static field and
        /// MainPage refer to the same page object.
        /// </summary>
        public static Page GetMainPage()
        {
            RootPageInstance = RootPage.getInstance();
            return RootPageInstance;
        }

        /// <summary>
        /// Appends a time-stamped line to the file of that name in the app's own folder.
        /// </summary>
        public static void AppDebugInFile(string file, string message)
        {
            // A file name that includes subfolders works, because CreateDirectory first makes any
            // folders that are missing.
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), file);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            // AppendAllText creates the file if it does not exist. Each line starts with a local
            // timestamp to the millisecond.
            System.IO.File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
        }

        public static void RefreshMenu()
        {
            RootPageInstance.refreshMaster();
        }

        /// <summary>
        /// pg names the page the scan was taken for. All work is queued with
        /// BeginInvokeOnMainThread, so the method returns before any navigation happens. For
        /// self-audit, a call with retrievedInventory false carries scanned codes, and a call with
        /// true marks that the inventory has arrived; Session flags decide which of the two
        /// navigates.
        /// </summary>
        public static void ScanComplete(object scannedCodes, Type pg, string siteId = null, bool retrievedInventory = false, Object currentPage = null)
        {
            Type currentPG = pg;
            Type elem = typeof(PG_SelfAudit);
            Device.BeginInvokeOnMainThread(() =>
            {
                if (pg == typeof(PG_BarcodeDetail))
                {
                    // The barcode detail page gets the raw scannedCodes under "scannedCodes" and
                    // "scan" as its source.
                    Dictionary<string, object> queryList = new Dictionary<string, object>();
                    queryList.Add("source", "scan");
                    queryList.Add("scannedCodes", scannedCodes);
                    RootPageInstance.NavigateTo(new MenuItem()
                    {
                        Title = "Barcode Detail",
                        IconSource = "iconScan.png",
                        TargetType = typeof(PG_BarcodeDetail)
                    }, queryList, false);
                }
                else if (pg == typeof(PG_Update))
                {
                    // Navigates only once both session flags are set, otherwise this call has no
                    // effect. What is passed is Session.barcodesForUpdate, not scannedCodes.
                    if (Session.allBarcodesRetrieved && Session.doneScannig)
                    {
                        RootPageInstance.NavigateTo(new MenuItem()
                        {
                            Title = "Update",
                            IconSource = "iconUpdate.png",
                            TargetType = typeof(PG_Update)
                        }, new Dictionary<string, object>() { { "barcodes", Session.barcodesForUpdate }, { "fromBarcodeDetail", "false" } });
                    }
                }
                else if (pg == typeof(PG_SelfAudit))
                {
                    // Processes the inventory only on the inventory-arrival call, and only if
                    // auditingSite has been filled.
                    if (Session.auditingSite != null && retrievedInventory == true)
                    {
                        foreach (ALC_InventorySite site in Session.auditingSite)
                        {
                            foreach (ALC_InventoryDepartments dept in site.Departments)
                            {
                                foreach (ALC_InventoryItems item in dept.Items)
                                {
                                    // Rebuilds each item's barcode list. Regular barcodes keep a
                                    // count of 1, and marker values merge into one entry per kind.
                                    // Example: [A, positiveBBD, NoBarcodesBalance, negativeBBD]
                                    // becomes [A(1), "No Barcode"(2), "No Ballance"(1)].
                                    List<ALCBarcode> list = new List<ALCBarcode>();

                                    foreach (ALCBarcode barc in item.Barcodes)
                                    {
                                        if (barc.Barcode == "NoBarcodesBalance" || barc.Barcode == "positiveBBD")
                                        {
                                            // Searches the list being built, not the item's
                                            // original barcodes, so each merged entry appears once
                                            // per item.
                                            int index = list.FindIndex(a => a.Barcode == "No Barcode");
                                            if (index != -1)
                                                list[index].AuditNoBarcodeCount += 1;
                                            else
                                            {
                                                // The first marker object is renamed and reused as
                                                // the merged entry, so that ALCBarcode instance is
                                                // changed in place.
                                                barc.Barcode = "No Barcode";
                                                barc.AuditNoBarcodeCount = 1;
                                                list.Add(barc);
                                            }
                                        }
                                        else if (barc.Barcode == "NoBalancesBarcode" || barc.Barcode == "negativeBBD")
                                        {
                                            int index = list.FindIndex(a => a.Barcode == "No Ballance");
                                            if (index != -1)
                                                list[index].AuditNoBarcodeCount += 1;
                                            else
                                            {
                                                barc.Barcode = "No Ballance";
                                                barc.AuditNoBarcodeCount = 1;
                                                list.Add(barc);
                                            }
                                        }
                                        else
                                        {
                                            barc.AuditNoBarcodeCount = 1;
                                            list.Add(barc);
                                        }
                                    }
                                    // Replaces the item's list, so the merged counts are what the
                                    // self-audit page later reads from the session.
                                    item.Barcodes = list;
                                }
                            }
                        }
                        // Set only after every site, department and item has been walked.
                        Session.auditInventoryProcessed = true;
                    }
                    if (!retrievedInventory)
                    {
                        // Inventory not yet retrieved: keep the codes on the session for the later
                        // inventory-arrival call to use.
                        if (Session.auditInventoryRetrieved == false)
                        {
                            Session.scannedCodes = scannedCodes;
                        }
                        else
                        {
                            RootPageInstance.NavigateTo(new MenuItem()
                            {
                                Title = "Self_Audit",
                                IconSource = "iconUpdate.png",
                                TargetType = typeof(PG_SelfAudit)
                            }, new Dictionary<string, object>() { { "barcodes", scannedCodes }, { "fromBarcodeDetail", "false" } , { "siteId", siteId } });
                            // Home is shown in the background only after this navigation; the
                            // self-audit path skips the general call at the end.
                            RootPage.getInstance().DisplayHomeInBg();
                        }
                    }
                    else
                    {
                        // Inventory has arrived. Navigate only if a scan already stashed its
                        // codes; otherwise nothing happens here, and a later scan call navigates
                        // if Session.auditInventoryRetrieved is true by then.
                        if (Session.scannedCodes != null)
                        {
                            RootPageInstance.NavigateTo(new MenuItem()
                            {
                                Title = "Self_Audit",
                                IconSource = "iconUpdate.png",
                                TargetType = typeof(PG_SelfAudit)
                            }, new Dictionary<string, object>() { { "barcodes", Session.scannedCodes }, { "fromBarcodeDetail", "false" }, { "siteId", siteId } });
                            RootPage.getInstance().DisplayHomeInBg();
                        }
                    }

                }
                else if (pg == typeof(PG_LogAnIssue))
                {
                    (currentPage as PG_LogAnIssue).RenderNewBarcodes(scannedCodes);
                }

                // Every page type except self-audit gets the home page shown in the background
                // here, including barcode detail, update and log-an-issue.
                if (pg != typeof(PG_SelfAudit))
                {
                    RootPage.getInstance().DisplayHomeInBg();
                }
            });
        }
    }

    /// <summary>
    /// Top of the inventory tree that ScanComplete walks: site, then departments, then items, then
    /// barcodes.
    /// </summary>
    public class ALC_InventorySite
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public int Count { get; set; }
        public int FullCount { get; set; }
        public int EmptyCount { get; set; }
        public int AuditScannedCount { get; set; }
        public List<ALC_InventoryDepartments> Departments { get; set; }
    }

    public class ALC_InventoryDepartments
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public int FullCount { get; set; }
        public int EmptyCount { get; set; }
        public int AuditScannedCount { get; set; }
        public bool AuditShow { get; set; }
        /// <summary>
        /// Walked by ScanComplete item by item.
        /// </summary>
        public List<ALC_InventoryItems> Items { get; set; }
    }

    public class ALC_InventoryItems
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string CylinderPicture { get; set; }
        public string CylinderColor { get; set; }
        public string ShortDescription { get; set; }
        public string Description { get; set; }
        public string DescriptionFR { get; set; }
        public string HItem { get; set; }
        public int Count { get; set; }
        public int FullCount { get; set; }
        public int EmptyCount { get; set; }
        public int EndBalance { get; set; }
        public int AuditScannedCount { get; set; }
        public bool AuditShow { get; set; }
        /// <summary>
        /// For self-audit, ScanComplete replaces this list with the merged one.
        /// </summary>
        public List<ALCBarcode> Barcodes { get; set; }
    }

    /// <summary>
    /// One scanned cylinder barcode with its item details. The same type also stands for the merged
    /// "No Barcode" and "No Ballance" entries in self-audit.
    /// </summary>
    public class ALCBarcode
    {
        public string Icon { get; set; }
        public string Barcode { get; set; }
        public string BarcodeId { get; set; }
        public string ItemFavoriteId { get; set; }
        public string ItemId { get; set; }
        public string ItemNumber { get; set; }
        public string ItemBoth { get; set; }
        public string ItemCylinderPicture { get; set; }
        public string ItemCylinderColor { get; set; }
        public string ItemShortDescription { get; set; }
        public string ItemDescription { get; set; }
        public string ItemMSDS { get; set; }
        public string ItemTS { get; set; }
        public string PrivateTS { get; set; }
        public string ItemCertificate { get; set; }
        public string ItemType { get; set; }
        public string ItemLinkPicture { get; set; }
        public string ItemLotNumber { get; set; }
        public string DeliveredDate { get; set; }
        public string ExpiryDate { get; set; }
        public object Item { get; set; }
        public object BarcodeHistory { get; set; }
        public ALCSite SiteObject { get; set; }
        public string Location { get; set; }
        public string Pressure { get; set; }
        public string LastUpdatedDate { get; set; }
        public string HarmonyItemNumber { get; set; }
        public string Status { get; set; }
        public string SiteForBH { get; set; }
        public string ProductionCertificate { get; set; }
        public bool IsDamaged { get; set; }
        public bool ServitraxSyncTimeout { get; set; }
        public int AuditScannedCount { get; set; }
        /// <summary>
        /// Set by ScanComplete: 1 for a regular barcode, or the number of merged markers for a "No
        /// Barcode" or "No Ballance" entry.
        /// </summary>
        public int AuditNoBarcodeCount { get; set; }
        public bool Full { get; set; }
    }

    public class ALCBarcodeHistory
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string Barcode { get; set; }
        public string Site { get; set; }
        public string User { get; set; }
        public string Department { get; set; }
        public string Pressure { get; set; }
        public string Timestamp { get; set; }
        public string GPSLocation { get; set; }
        public string Contact { get; set; }
        public string Comment { get; set; }
        public string Status { get; set; }
        public string DoneByContact { get; set; }
        public string AdvancedExpiry { get; set; }
    }


    /// <summary>
    /// Item record that carries a barcode id, a site id and a favourite target quantity alongside
    /// the product fields.
    /// </summary>
    public class ALCItem
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string ItemBoth { get; set; }
        public string CertificateOfConformance { get; set; }
        public string Description { get; set; }
        public string DescriptionFR { get; set; }
        public string MSDS { get; set; }
        public string TechnicalSheet { get; set; }
        public string UPC { get; set; }
        public string ShipmentMethod { get; set; }
        public string HarmonyItem { get; set; }
        public string PrimaryUOM { get; set; }
        public string ItemType { get; set; }
        public string Servitrax { get; set; }
        public string Icon { get; set; }
        public string BarcodeId { get; set; }
        public string BarcodeName { get; set; }
        public string BarcodeVariableVolume { get; set; }
        public string SiteId { get; set; }
        public string ItemCylinderPicture { get; set; }
        public string ItemCylinderColor { get; set; }
        public string ItemShortDescription { get; set; }
        public string ItemListDescription { get; set; }
        public string FavouriteTargetQuantity { get; set; }
        public bool ItemNeedsRefresh { get; set; }
    }

    public class ALCOrder
    {
        public string AccountNumber { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public string OrderDate { get; set; }
        public string OrderTakenBy { get; set; }
        public string OrderTakenByName { get; set; }
        public string Status { get; set; }
        public string Site { get; set; }
        public string SiteName { get; set; }
        public string SiteNumber { get; set; }
        public string PaymentMethod { get; set; }
        public string ShipmentMethod { get; set; }
        public string Warehouse { get; set; }
        public string PO { get; set; }
        public string DocumentNumber { get; set; }
        public string Approval { get; set; }
        public string Total { get; set; }
        /// <summary>
        /// Lines of the order, keyed by string.
        /// </summary>
        public Dictionary<string, ALCOrderLineItem> LineItems { get; set; }
    }

    public class ALCOrderLineItem
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string Order { get; set; }
        public string OrderTotal { get; set; }
        public string OrderSubTotal { get; set; }
        public string OrderName { get; set; }
        public string OrderDocumentNumber { get; set; }
        public string OrderPaymentMethod { get; set; }
        public string OrderSite { get; set; }
        public string OrderSiteName { get; set; }
        public string OrderSiteAccountOracleNumber { get; set; }
        public string OrderOracleTotal { get; set; }
        public string OracleErrorMessage { get; set; }
        public string Item { get; set; }
        public string Quantity { get; set; }
        public double OrderedQuantity { get; set; }
        public string OnHandQuantity { get; set; }
        public string Volume { get; set; }
        public double ReturnedQuantity { get; set; }
        public string ShippedQuantity { get; set; }
        public string[] Barcode { get; set; }
        public string UnitPrice { get; set; }
        public string ExtendedPrice { get; set; }
        public ALCItem ItemObject { get; set; }
        public List<ALCItem> ItemObjectList { get; set; }
        public ALCOrderLineItemType ItemType { get; set; }
        public string ItemBothName { get; set; }
    }

    public class ALCDepartment
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string Contact { get; set; }
        public string Site { get; set; }
        public string GPSLocation { get; set; }
        public bool Active { get; set; }
    }


    public class ALCFavoriteProduct
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string Item { get; set; }
        public string ItemName { get; set; }
        public string ItemBoth { get; set; }
        public string ItemCertificateOfConformance { get; set; }
        public string ItemDescription { get; set; }
        public string ItemDescriptionFR { get; set; }
        public string ItemHarmonyItem { get; set; }
        public string ItemIcon { get; set; }
        public string ItemType { get; set; }
        public string ItemMSDS { get; set; }
        public string ItemPrimaryUOM { get; set; }
        public string ItemServitrax { get; set; }
        public string ItemTechnicalSheet { get; set; }
        public string ItemUPC { get; set; }
        public string ItemCylinderPicture { get; set; }
        public string ItemCylinderColor { get; set; }
        public string ItemShortDescription { get; set; }
        public string ItemListDescription { get; set; }
        public string User { get; set; }
        public string Site { get; set; }
        public string Department { get; set; }
        public string TargetQuantity { get; set; }
    }

    public class ALCNotifies
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Lookup tables for order entry: method and warehouse maps keyed by string, and site maps
    /// split into separate customer groups.
    /// </summary>
    public class ALCOrderDetailData
    {
        public Dictionary<string, string> ShipmentMethods { get; set; }
        public Dictionary<string, string> PaymentMethods { get; set; }
        public Dictionary<string, ALCSite> SiteRecords { get; set; }
        public Dictionary<string, ALCSite> SiteMyCustomersRecords { get; set; }
        public Dictionary<string, ALCSite> SiteGlobalCustomersRecords { get; set; }
        public Dictionary<string, ALCSite> SiteRadiusCustomersRecords { get; set; }
        /// <summary>
        /// Departments grouped under a string key, one list per key.
        /// </summary>
        public Dictionary<string, List<ALCDepartment>> DepartmentsWithSitesRecords { get; set; }
        public Dictionary<string, string> WarehouseRecords { get; set; }
        public Dictionary<string, ALCWarehouseLocation> WarehouseLocation { get; set; }
        public bool globalCustomersLimitExceeded { get; set; }
    }
    public class ALCWarehouseLocation
    {
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public double Distance { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Zipcode { get; set; }
        public bool PickupLocation { get; set; }
    }

    /// <summary>
    /// Customer site. The two address properties below assemble text from its separate address
    /// parts.
    /// </summary>
    public class ALCSite
    {
        public string id { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string PORequired { get; set; }
        public string AccountNumber { get; set; }
        public string AddressStreet { get; set; }
        public string AddressCity { get; set; }
        public string AddressProvince { get; set; }
        public string AddressCountry { get; set; }
        public string AddressPostalCode { get; set; }
        public string LocationID { get; set; }
        public string Calendar { get; set; }
        public string NextDelivery { get; set; }
        public string RecordType { get; set; }
        public string Warehouse { get; set; }

        public string GeoPosition { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string PaymentTerms { get; set; }

        //Address format
        public string Address
        {
            // Appends the non-empty parts in the order street, city, province, country, postal
            // code, with separator placed before every part except the street. Null or empty parts
            // are left out, and when all parts are empty the result is "".
            get
            {
                var separator = "";
                var address = "";
                address += (string.IsNullOrEmpty(AddressStreet) ? "" : AddressStreet);
                address += (string.IsNullOrEmpty(AddressCity) ? "" : (separator + AddressCity));
                address += (string.IsNullOrEmpty(AddressProvince) ? "" : (separator + AddressProvince));
                address += (string.IsNullOrEmpty(AddressCountry) ? "" : (separator + AddressCountry));
                address += (string.IsNullOrEmpty(AddressPostalCode) ? "" : (separator + AddressPostalCode));
                return address;
            }
        }

        public string Address_NoCountryAndZip
        {
            // Same assembly as Address, but it stops after the province and leaves out the country
            // and postal code.
            get
            {
                var separator = "";
                var address = "";
                address += (string.IsNullOrEmpty(AddressStreet) ? "" : AddressStreet);
                address += (string.IsNullOrEmpty(AddressCity) ? "" : (separator + AddressCity));
                address += (string.IsNullOrEmpty(AddressProvince) ? "" : (separator + AddressProvince));
                return address;
            }
        }
    }
}
