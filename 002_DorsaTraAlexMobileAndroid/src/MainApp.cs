/*
 * Implements the Android side of IApp, which Xamarin.Forms' DependencyService hands to shared code
 * because of the assembly attribute. Local data is kept in two places, both guarded by one static
 * lock. The first is SQLite tables that each hold at most one row: the signed-in user as JSON, the
 * custom settings string and guest details. The second is a JSON key/value file of preferences
 * with built-in defaults. Members that start activities, read the display or query the store
 * dereference mainActivity, so it must be assigned first. Scan and signature results come back
 * later through App.ScanComplete or the requesting page, and most business calls pass straight to
 * App.Session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Dalvotra.SalesforceConnect;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using Xamarin.Forms;
using Xamarin.Google.Android.Play.Core.AppUpdate;

[assembly: Dependency(typeof(DorsaTra.AlexMobile.Android.MainApp))]

namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// The Android platform services behind IApp. The stored user, custom settings and guest data
    /// live in the app's SQLite database and the settings in a small file, both in the app's files
    /// folder; business calls hand on to CurrentSession.
    /// </summary>
    public class MainApp : IApp
    {
        /// <summary>
        /// A single lock serves both the database and the settings file, and it is static so every
        /// instance and thread queues on it; C# locks are reentrant, so a locked method may call
        /// another.
        /// </summary>
        static readonly object storeLock = new object();
        /// <summary>
        /// Fallbacks that GetSettings returns for keys missing from the settings file, so deleting
        /// the file makes these the live values.
        /// </summary>
        static readonly Dictionary<string, string> settingDefaults = new Dictionary<string, string>
        {
            { "Default_Site", "Site_" },
            { "OrderSelectedSite", "Site_" },
            { "Default_PaymentMethod", "Payment_" },
            { "Default_ShipmentMethod", "Shipment_" },
            { "LastPopUpTime", "0" }
        };

        /// <summary>
        /// This class never assigns it; every member that starts an activity, reads display metrics
        /// or queries the store dereferences it and throws while it is null.
        /// </summary>
        public MainActivity mainActivity;

        /// <summary>
        /// Off until SetDebugModeOn(true), and it gates DebugToConsole only.
        /// </summary>
        bool debugMode;
        /// <summary>
        /// Set by SetMockGPS; while it is non-null it replaces every real GPS reading.
        /// </summary>
        Position mockPosition;
        /// <summary>
        /// Held in memory only, so it lasts as long as this instance and is never written to the
        /// database.
        /// </summary>
        List<ALC_InventorySite> masterMap;
        /// <summary>
        /// The page that asked for the latest signature; a second request made before the capture
        /// returns overwrites the first.
        /// </summary>
        object signaturePage;

        /// <summary>
        /// The instance DependencyService hands out for IApp.
        /// </summary>
        public static MainApp getInstance()
        {
            // The assembly attribute registers MainApp for IApp, so the cast holds, and callers
            // get the shared instance rather than a new one.
            return (MainApp)DependencyService.Get<IApp>();
        }

        #region Data storage

        static string FilesDir
        {
            get { return global::Android.App.Application.Context.FilesDir.AbsolutePath; }
        }

        static T WithDatabase<T>(Func<SQLiteConnection, T> work)
        {
            lock (storeLock)
            {
                // A fresh connection is opened for each call and closed before the lock is
                // released; work must finish reading (for example with FirstOrDefault) before it
                // returns, because nothing tied to db survives disposal.
                using (var db = new SQLiteConnection(System.IO.Path.Combine(FilesDir, "alexmobile.db3")))
                {
                    // CreateTable runs on every call so the tables exist on first use; on an
                    // existing table it keeps the rows.
                    db.CreateTable<ALCSQLiteClasses.ALUsers>();
                    db.CreateTable<ALCSQLiteClasses.CustomSettings>();
                    db.CreateTable<ALCSQLiteClasses.GuestUserData>();
                    return work(db);
                }
            }
        }

        /// <summary>
        /// Each table holds at most one row: saving replaces it.
        /// </summary>
        static void Replace<T>(T row) where T : new()
        {
            WithDatabase(db =>
            {
                // Delete and insert share one transaction, so a failed insert leaves the old row
                // instead of an empty table.
                db.RunInTransaction(() =>
                {
                    db.DeleteAll<T>();
                    db.Insert(row);
                });
                // WithDatabase needs a result; this 0 is discarded.
                return 0;
            });
        }

        static T First<T>() where T : new()
        {
            // Null when the table is empty, which is how the Load methods tell that nothing was
            // ever saved.
            return WithDatabase(db => db.Table<T>().FirstOrDefault());
        }

        static void Clear<T>()
        {
            WithDatabase(db => db.DeleteAll<T>());
        }

        public GuestUserData LoadGuestUserData()
        {
            var row = First<ALCSQLiteClasses.GuestUserData>();
            if (row == null)
            {
                return null;
            }
            // Copies the row into the shared model so callers never hold the SQLite class.
            return new GuestUserData
            {
                Id = row.Id,
                FirstName = row.FirstName,
                LastName = row.LastName,
                Email = row.Email,
                Phone = row.Phone,
                AddComment = row.AddComment,
                ReceiveAdvancedNotification = row.ReceiveAdvancedNotification,
                AdvancedNotificationDays = row.AdvancedNotificationDays
            };
        }

        public void SaveGuestUserData(GuestUserData guestUserData)
        {
            // Id is left out of the copy, so an Id read by LoadGuestUserData is not written back.
            Replace(new ALCSQLiteClasses.GuestUserData
            {
                FirstName = guestUserData.FirstName,
                LastName = guestUserData.LastName,
                Email = guestUserData.Email,
                Phone = guestUserData.Phone,
                AddComment = guestUserData.AddComment,
                ReceiveAdvancedNotification = guestUserData.ReceiveAdvancedNotification,
                AdvancedNotificationDays = guestUserData.AdvancedNotificationDays
            });
        }

        public void ClearGuestUserData()
        {
            // The table is emptied, so the next LoadGuestUserData returns null.
            Clear<ALCSQLiteClasses.GuestUserData>();
        }

        public SalesforceUser LoadCurrentUser()
        {
            var row = First<ALCSQLiteClasses.ALUsers>();
            // The user round-trips through its own JSON, so the row's Username column is never
            // read back here.
            return row == null ? null : SalesforceUser.Deserialize(row.JsonData);
        }

        public void SaveCurrentUser(SalesforceUser user)
        {
            // A null user throws here, before any row is deleted.
            Replace(new ALCSQLiteClasses.ALUsers { Username = user.Username, JsonData = user.Serialize() });
        }

        public void ClearCurrentUser()
        {
            Clear<ALCSQLiteClasses.ALUsers>();
        }

        public string LoadCustomSettings()
        {
            var row = First<ALCSQLiteClasses.CustomSettings>();
            // Null means nothing was saved, which differs from a saved empty string.
            return row == null ? null : row.CustomSettingsString;
        }

        public void SaveCustomSettingsToDB(string customSettings)
        {
            Replace(new ALCSQLiteClasses.CustomSettings { CustomSettingsString = customSettings });
        }

        public void ClearCustomSettings()
        {
            Clear<ALCSQLiteClasses.CustomSettings>();
        }

        /// <summary>
        /// The "[[!]]"-joined custom settings string the home page and preferences read.
        /// </summary>
        public string GetSavedCustomSettings()
        {
            // Reads the same SQLite row that SaveCustomSettings writes.
            return LoadCustomSettings();
        }

        public void SaveCustomSettings(string customSettings)
        {
            SaveCustomSettingsToDB(customSettings);
        }

        public string GetCustomSettings()
        {
            // Asks the session instead of the local table, so the result can differ from
            // GetSavedCustomSettings.
            return App.Session.GetCustomSettings();
        }

        public string RetrieveCustomSettings(string name)
        {
            // Despite the name, this reads the preferences file through GetSettings, not the
            // custom settings table.
            return GetSettings(name);
        }

        public void SetCustomSettings(string name, string value)
        {
            // Writes one key of the preferences file and leaves the custom settings table
            // untouched.
            SetSettings(name, value);
        }

        static string SettingsFile
        {
            get { return System.IO.Path.Combine(FilesDir, "settings.json"); }
        }

        static Dictionary<string, string> ReadSettings()
        {
            // A missing file reads as no keys; callers hold storeLock, so no SetSettings can write
            // between the existence check and the read.
            return File.Exists(SettingsFile)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(SettingsFile))
                : new Dictionary<string, string>();
        }

        /// <summary>
        /// A key never set reads as its default: the "Site_", "Payment_" and "Shipment_" markers
        /// for no choice, "0" for a prompt never shown, else the empty string.
        /// </summary>
        public string GetSettings(string settingsKey)
        {
            lock (storeLock)
            {
                string value;
                // The file value wins, an absent key falls through to settingDefaults, and after
                // that to "". For example, an unset "Default_Site" gives "Site_", after
                // SetSettings("Default_Site", "a01") it gives "a01", and an unknown key gives "".
                if (ReadSettings().TryGetValue(settingsKey, out value) || settingDefaults.TryGetValue(settingsKey, out value))
                {
                    return value;
                }
                return "";
            }
        }

        public void SetSettings(string settingsKey, object settingsValue)
        {
            lock (storeLock)
            {
                var settings = ReadSettings();
                // Invariant culture keeps stored values locale-free: 1.5 is saved as "1.5" even on
                // a French device, and true becomes "True".
                settings[settingsKey] = Convert.ToString(settingsValue, CultureInfo.InvariantCulture);
                // The whole dictionary is rewritten each time, so doing the read, change and write
                // under one lock stops concurrent setters from dropping each other's keys.
                File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(settings));
            }
        }

        /// <summary>
        /// At log out every preference returns to its default.
        /// </summary>
        public void ResetPreferenceSettings()
        {
            lock (storeLock)
            {
                // File.Delete does not throw when the file is absent, so a repeated reset does
                // nothing.
                File.Delete(SettingsFile);
            }
        }

        public void ClearWebViewCache()
        {
            // Only cookies are removed, and the null callback means nothing waits for the removal
            // to finish.
            global::Android.Webkit.CookieManager.Instance.RemoveAllCookies(null);
        }

        public object ParseLoginJson(string jsonToParse)
        {
            var json = JObject.Parse(jsonToParse);
            // ToObject maps fields by name; if errorDescription is still null, the raw
            // "error_description" field fills it, and it stays null when that field is missing
            // too.
            var login = json.ToObject<LoginObject>();
            if (login.errorDescription == null)
            {
                login.errorDescription = (string)json["error_description"];
            }
            return login;
        }

        public bool GetIsAppInProduction()
        {
            return true;
        }

        #endregion

        #region Device

        public void GetNetworkStatus()
        {
            // Nothing is returned; the result lands in App.Session.IsConnected.
            App.Session.IsConnected = mainActivity.isOnline();
        }

        public ALCMobileOS GetPlatformType()
        {
            return ALCMobileOS.Android;
        }

        /// <summary>
        /// The device locale's language, e.g. "fr" for fr_CA.
        /// </summary>
        public string RetrieveDeviceLanguage()
        {
            return Java.Util.Locale.Default.Language;
        }

        public Size GetScreenSize()
        {
            var metrics = mainActivity.Resources.DisplayMetrics;
            // Dividing pixels by density gives device-independent units, as Xamarin.Forms lays
            // out; for example, 1080 × 2340 px at density 3 gives 360 × 780.
            return new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
        }

        public string GetBuildNumber()
        {
            // This is the assembly version, not the package version code that StoreVersionCheck
            // compares.
            return typeof(MainApp).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Whether the store lists a newer version code than the installed one (called off the UI thread).
        /// </summary>
        public bool StoreVersionCheck()
        {
            // Tasks.Await blocks until Play answers, which is why this must be called off the UI
            // thread.
            var info = (AppUpdateInfo)Xamarin.Google.Android.Play.Core.Tasks.Tasks.Await(AppUpdateManagerFactory.Create(mainActivity).AppUpdateInfo);
            // A store code of 42 against an installed 41 gives true, and equal codes give false.
            return info.AvailableVersionCode() > mainActivity.PackageManager.GetPackageInfo(mainActivity.PackageName, 0).VersionCode;
        }

        /// <summary>
        /// Asks for the camera and location; MainActivity.OnRequestPermissionsResult hears the answer.
        /// </summary>
        public void RequestPermissions()
        {
            // Request code 0 is the value the result callback receives for this request.
            mainActivity.RequestPermissions(new[] { global::Android.Manifest.Permission.Camera, global::Android.Manifest.Permission.AccessFineLocation }, 0);
        }

        public void SetMockGPS(string longitude, string latitude)
        {
            double lon, lat;
            // The && is evaluated before ?:, so both values must parse under invariant rules
            // ("45.5" works, "45,5" does not). If either fails, the mock is cleared and real GPS
            // readings return.
            mockPosition = double.TryParse(longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out lon)
                && double.TryParse(latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                ? new Position { Longitude = lon, Latitude = lat }
                : null;
        }

        /// <summary>
        /// The mock position once SetMockGPS set one, else the GPS provider's last fix; null when
        /// there is none.
        /// </summary>
        public Task<Position> GetGPSCoordinatesBarcodeHistory()
        {
            if (mockPosition != null)
            {
                return Task.FromResult(mockPosition);
            }
            // Nothing new is requested from the GPS, so the last fix may be old, and the returned
            // task is already complete.
            var locationManager = (LocationManager)global::Android.App.Application.Context.GetSystemService(Context.LocationService);
            var fix = locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
            return Task.FromResult(fix == null ? null : new Position { Latitude = fix.Latitude, Longitude = fix.Longitude });
        }

        public Task<Position> CheckGPSPositionAvailability()
        {
            // Gives the same reading as GetGPSCoordinatesBarcodeHistory, mock position included.
            return GetGPSCoordinatesBarcodeHistory();
        }

        /// <summary>
        /// Being async void, it gives the caller no task, and the session call runs only after the
        /// position has been read.
        /// </summary>
        public async void GetGPSCoordinates(PG_SelectCustomer page, bool inventoryESR = false)
        {
            var position = await GetGPSCoordinatesBarcodeHistory();
            // Coordinates are passed as invariant strings, both null when there is no fix, with no
            // site id or site list.
            App.Session.RetrieveOrderDetailData(page, null, null,
                position == null ? null : position.Longitude.ToString(CultureInfo.InvariantCulture),
                position == null ? null : position.Latitude.ToString(CultureInfo.InvariantCulture),
                inventoryESR);
        }

        /// <summary>
        /// The debug console is the device log (standard error), not the screen.
        /// </summary>
        public void WriteToConsole(string msg)
        {
            Console.Error.WriteLine(msg);
        }

        public void DebugToConsole(string msg)
        {
            if (debugMode)
            {
                WriteToConsole(msg);
            }
        }

        public void SetDebugModeOn(bool state)
        {
            debugMode = state;
        }

        public bool IsDebug()
        {
            return debugMode;
        }

        #endregion

        #region Intents

        public string GetIntentExtras()
        {
            // Null or empty reads as "false", the same marker callers see after ClearIntentExtras.
            return string.IsNullOrEmpty(MainActivity.FCMNotificationReceived) ? "false" : MainActivity.FCMNotificationReceived;
        }

        public void ClearIntentExtras()
        {
            // Resets a static field on MainActivity that every instance shares.
            MainActivity.FCMNotificationReceived = "false";
        }

        void View(string uri)
        {
            // Hands the URI to whichever app handles viewing it.
            mainActivity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri)));
        }

        /// <summary>
        /// Opens the document in the device's PDF viewer, then gives the calling page its content
        /// back.
        /// </summary>
        public string createPDF(string webUrl, object pg, Dictionary<string, object> pocoWeb = null)
        {
            View(webUrl);
            // Reflection looks for a public parameterless showPreviousContent on the page's type;
            // pages without one are left as they are.
            var restore = pg == null ? null : pg.GetType().GetMethod("showPreviousContent", Type.EmptyTypes);
            if (restore != null)
            {
                // The method is invoked on the main thread because it changes page content.
                Device.BeginInvokeOnMainThread(() => restore.Invoke(pg, null));
            }
            return webUrl;
        }

        public void OpenPDF(string pdfLink, string pdfName)
        {
            View(pdfLink);
        }

        public void SendMail(string link, string subject)
        {
            // Escaping keeps a "&" or "?" in the subject or body from splitting the mailto query;
            // for example, "A&B" becomes "A%26B", and null becomes empty.
            mainActivity.StartActivity(new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse(
                "mailto:?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(link ?? ""))));
        }

        public void CallPhone(string phoneNumber)
        {
            // ActionDial opens the dialer with the number filled in, and the user still places the
            // call.
            mainActivity.StartActivity(new Intent(Intent.ActionDial, global::Android.Net.Uri.Parse("tel:" + phoneNumber)));
        }

        #endregion

        #region Scanner

        Task<ScanResult> Scan(bool isMultiple, Type pg, List<string> currentBarcodes)
        {
            // Both session flags are reset before each scan so state from an earlier scan does not
            // carry over.
            App.Session.doneScannig = false;
            App.Session.allBarcodesRetrieved = false;
            // Each scan gets a new scanner, seeded with the codes already on the page.
            var scanner = new BarcodeEvsanix();
            scanner.SetPreexistingBarcodes(currentBarcodes);
            return scanner.ScanAsync(mainActivity, isMultiple, pg);
        }

        /// <summary>
        /// Scans, looks the codes up and hands them to App.ScanComplete. For PG_Update the scanner
        /// looks each new code up itself into Session.barcodesForUpdate, which keeps just the
        /// current codes when a new scan starts.
        /// </summary>
        public async void StartScanner(bool isMultiple, Type pg, List<string> currentBarcodes = null, string longitude = null, string latitude = null, string siteId = null, object currentPage = null)
        {
            if (pg == typeof(PG_Update))
            {
                // Keeps only the entries whose Barcode is still in currentBarcodes, and a null
                // list empties it; for example, entries A, B and C with current [A, C] leave A and
                // C.
                App.Session.barcodesForUpdate.RemoveAll(b => currentBarcodes == null || !currentBarcodes.Contains(b.Barcode));
            }
            // Because of ConfigureAwait(false), everything after this line, App.ScanComplete
            // included, may run off the UI thread.
            var result = await Scan(isMultiple, pg, currentBarcodes).ConfigureAwait(false);
            if (pg == typeof(PG_Update))
            {
                // The scan result is not read on this path; the list the scanner filled is passed
                // on as it is.
                App.ScanComplete(App.Session.barcodesForUpdate, pg, siteId, false, currentPage);
                return;
            }
            var codes = result.Barcodes ?? new List<string>();
            // An empty scan skips the lookup, and a null lookup result becomes an empty list, so
            // ScanComplete always receives a list.
            var scanned = codes.Count > 0 ? App.Session.SFGetBarcodesInfo(codes, pg, longitude, latitude) : null;
            App.ScanComplete(scanned ?? new List<ALCBarcode>(), pg, siteId, false, currentPage);
        }

        public async void AddItemToOrderScan(PG_Order orderPage)
        {
            var result = await Scan(true, typeof(PG_Order), null).ConfigureAwait(false);
            // Null barcodes become an empty list, so the session call always runs.
            App.Session.AddItemToOrderScanFromList(result.Barcodes ?? new List<string>(), orderPage);
        }

        public async void AddItemToSellScan(PG_Sell sellPage, ALCDCUSellType selltype)
        {
            var result = await Scan(true, typeof(PG_Sell), null).ConfigureAwait(false);
            App.Session.AddItemToSellScanFromList(result.Barcodes ?? new List<string>(), sellPage, selltype);
        }

        /// <summary>
        /// No scanning happens here; the codes are already given.
        /// </summary>
        public void AddItemToOrderScanFromList(List<string> barcodes, PG_Order orderPage)
        {
            App.Session.AddItemToOrderScanFromList(barcodes, orderPage);
        }

        public void AddItemToSellScanFromList(List<string> scannedCodes, PG_Sell sellPage, ALCDCUSellType selltype)
        {
            App.Session.AddItemToSellScanFromList(scannedCodes, sellPage, selltype);
        }

        #endregion

        #region Signature

        public void StartSignatureCapture(PG_OrderSummary page)
        {
            // Saved for SignatureCaptured, which receives the image from the SignatureCapture
            // activity.
            signaturePage = page;
            mainActivity.StartActivity(new Intent(mainActivity, typeof(SignatureCapture)));
        }

        public void StartSignatureCaptureAudit(PG_SelfAudit page)
        {
            signaturePage = page;
            mainActivity.StartActivity(new Intent(mainActivity, typeof(SignatureCapture)));
        }

        /// <summary>
        /// The SignatureCapture activity's image, as PNG base64, goes to the page that asked for it.
        /// </summary>
        public void SignatureCaptured(Bitmap signature)
        {
            string base64;
            using (var png = new MemoryStream())
            {
                // PNG is lossless, so the quality value of 100 does not change the output.
                signature.Compress(Bitmap.CompressFormat.Png, 100, png);
                base64 = Convert.ToBase64String(png.ToArray());
            }
            // The page is copied before queuing so a later StartSignatureCapture cannot redirect
            // this image.
            var page = signaturePage;
            Device.BeginInvokeOnMainThread(() =>
            {
                // A null page or a page of any other type receives nothing.
                if (page is PG_OrderSummary)
                {
                    ((PG_OrderSummary)page).ProcessSignature(base64, signature.Width, signature.Height);
                }
                else if (page is PG_SelfAudit)
                {
                    ((PG_SelfAudit)page).ProcessSignature(base64, signature.Width, signature.Height);
                }
            });
        }

        #endregion

        #region Inventory audit

        public List<ALC_InventorySite> GetMasterMap()
        {
            // Null until SaveMasterMap runs, and it returns the caller's own list rather than a
            // copy.
            return masterMap;
        }

        public void SaveMasterMap(List<ALC_InventorySite> masterMap)
        {
            this.masterMap = masterMap;
        }

        public string GetAuditComment()
        {
            // The audit comment and saved barcodes are kept by the session, not in this class's
            // stores.
            return App.Session.GetAuditComment();
        }

        public void SaveAuditComment(string comment)
        {
            App.Session.SaveAuditComment(comment);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> GetSavedBarcodes()
        {
            return App.Session.GetSavedBarcodes();
        }

        public void SaveScannedBarcodes(Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> addedBarcodes)
        {
            App.Session.SaveScannedBarcodes(addedBarcodes);
        }

        public void CreateAuditCase(PG_SelfAudit page, string matchedBarcodes, string excededBarcodes, string notFoundBarcodes, string comments)
        {
            // The session call's last three arguments are always null from here.
            App.Session.CreateAuditCase(page, matchedBarcodes, excededBarcodes, notFoundBarcodes, comments, null, null, null);
        }

        #endregion

        #region Handed on to CurrentSession

        public void AddTrackingDetail(int barcodeScans, int documentsDownloaded, int inventoryDetailsAccess, int moveOPerations, int orders, int updateOperations)
        {
            App.Session.AddTrackingDetail(barcodeScans, documentsDownloaded, inventoryDetailsAccess, moveOPerations, orders, updateOperations);
        }

        public void InitializeSalesforce()
        {
            App.Session.InitializeSalesforce();
        }

        public bool UserIsLoggedIn()
        {
            return App.Session.UserIsLoggedIn();
        }

        public void UserLogIn()
        {
            // Navigation is queued to the main thread, so this returns before the login page
            // appears.
            Device.BeginInvokeOnMainThread(() => RootPage.getInstance().NavigateTo(new MenuItem { TargetType = typeof(PG_Login) }));
        }

        public void RetrieveBarcodeHistory(string barcode, PG_BarcodeHistory page)
        {
            App.Session.RetrieveBarcodeHistory(barcode, page);
        }

        public List<ALCDepartment> RetrieveDepartments(string reduceToSite)
        {
            return App.Session.RetrieveDepartmentList(reduceToSite);
        }

        public List<ALCNotifies> RetrieveNotifies(string returnSiteId = null, string selectedDepartmentId = null, string selectedSiteId = null)
        {
            return App.Session.RetrieveNotifiesList(returnSiteId, selectedDepartmentId, selectedSiteId);
        }

        public void CreateSfdcRecords(List<Dictionary<string, string>> recs, object pg = null)
        {
            App.Session.CreateSfdcRecords(recs, pg);
        }

        public void CreateSfdcContactRecord(PG_CreateContact pg, Dictionary<string, string> record)
        {
            App.Session.CreateSfdcContactRecord(pg, record);
        }

        public void CreateSfdcContactRecordOnSignup(PG_SignUp pg, Dictionary<string, string> record)
        {
            App.Session.CreateSfdcContactRecordOnSignup(pg, record);
        }

        public void CreateSfdcDepartmentRecord(PG_CreateDepartment pg, Dictionary<string, string> record)
        {
            App.Session.CreateSfdcDepartmentRecord(pg, record);
        }

        public void RetrieveOrderHistory(PG_OrderHistory orderHistoryPage)
        {
            App.Session.RetrieveOrderHistory(orderHistoryPage);
        }

        public void RetrieveInventory(PG_Inventory inventoryPage, InventoryRenderData inventoryRenderData)
        {
            App.Session.RetrieveInventory(inventoryPage, inventoryRenderData);
        }

        public List<ALC_InventorySite> RetrieveAuditInventory(InventoryRenderData inventoryRenderData)
        {
            return App.Session.RetrieveAuditInventory(inventoryRenderData);
        }

        public void RetrieveBarcode(string barcode, PG_BarcodeDetail pg)
        {
            App.Session.RetrieveBarcode(barcode, pg);
        }

        public void RetrieveItemsByClause(object sourcePage, string whereClause, int maxLimit = 0)
        {
            App.Session.RetrieveItemsByClause(sourcePage, whereClause, maxLimit);
        }

        public void RetrieveItems(PG_Order orderPage)
        {
            App.Session.RetrieveItems(orderPage);
        }

        public void RetrieveItemsForDepartment(PG_Order orderPage, string selectedDepartment)
        {
            App.Session.RetrieveItemsForDepartment(orderPage, selectedDepartment);
        }

        public void RetieveFavorites(PG_MyList myListPage, bool searchForSiteList, string siteId)
        {
            App.Session.RetieveFavorites(myListPage, searchForSiteList, siteId);
        }

        public void HandleFavoriteItem(bool newState, List<string> favItemRecordIds, object page, string favRecordId = null, string siteId = null)
        {
            App.Session.HandleFavoriteItem(newState, favItemRecordIds, page, favRecordId, siteId);
        }

        public void RetrieveOrderDetailData(object page, string returnSiteId = null, string retrieveSites = null, string longitude = null, string latitude = null, bool inventoryESR = false)
        {
            App.Session.RetrieveOrderDetailData(page, returnSiteId, retrieveSites, longitude, latitude, inventoryESR);
        }

        public void RetrieveODDfromServer(object page, ALCOrderDetailData data, string searchParameter, bool inventoryESR = false)
        {
            App.Session.RetrieveODDfromServer(page, data, searchParameter, inventoryESR);
        }

        public void PlaceEUOrder(PG_OrderSummary orderSummaryPage, ALCOrderSummaryData data)
        {
            // The session's third argument is always null from here.
            App.Session.PlaceEUOrder(orderSummaryPage, data, null);
        }

        public void SendOrderNotification(PG_OrderSummary page, string selectedContactId, string newOrderId)
        {
            App.Session.SendOrderNotification(page, selectedContactId, newOrderId);
        }

        public void SendUpdateNotification(object page, string selectedContactId, string newRecordsList)
        {
            App.Session.SendUpdateNotification(page, selectedContactId, newRecordsList);
        }

        public List<ALCSite> RetrieveAccessibleSites()
        {
            return App.Session.RetrieveAccessibleSites();
        }

        public bool InitializeChat()
        {
            // .Result blocks the calling thread until chat setup finishes, and a failure surfaces
            // as an AggregateException.
            return App.Session.InitializeChat().Result;
        }

        #endregion
    }
}
