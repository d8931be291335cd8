/*
 * Declares the contracts that shared code calls for platform and backend work, plus the related
 * value enums. IApp covers storage, login, scanning, record retrieval and creation, GPS, PDFs,
 * audit persistence and diagnostics. Smaller interfaces cover text measurement, connectivity,
 * geolocation and network reachability. Many IApp members return void and take the requesting page
 * object as a parameter rather than returning data, while the GPS lookups return Task<Position>.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
  /// <summary>
  /// Collects device and backend operations behind one contract, so pages depend only on these
  /// signatures.
  /// </summary>
  public interface IApp
  {
    // Data storage methods
    GuestUserData                          LoadGuestUserData();
    /// <summary>
    /// Guest data, the current SalesforceUser and custom settings each have a Load/Save/Clear trio,
    /// so what Save stores is what the matching Load reads back.
    /// </summary>
    void                                   SaveGuestUserData(GuestUserData guestUserData);
    void                                   ClearGuestUserData();
    Dalvotra.SalesforceConnect.SalesforceUser      LoadCurrentUser();
    void                                   SaveCurrentUser(Dalvotra.SalesforceConnect.SalesforceUser user);
    void                                   ClearCurrentUser();
    /// <summary>
    /// A second custom settings group exists further down (GetCustomSettings,
    /// GetSavedCustomSettings, SaveCustomSettings), and RetrieveCustomSettings/SetCustomSettings
    /// work by name. These are separate members, so saving through one is not shown to update
    /// another.
    /// </summary>
    string                                 LoadCustomSettings();
    void                                   SaveCustomSettingsToDB(string customSettings);
    void                                   ClearCustomSettings();
    void                                   GetNetworkStatus();
    /// <summary>
    /// Returns object, so callers must cast the result to whatever type they expect.
    /// </summary>
    object                                 ParseLoginJson(string jsonToParse);
    string                                 RetrieveCustomSettings(string name);
    void                                   SetCustomSettings(string name, string value);
    bool                                   GetIsAppInProduction();
    void                                   ResetPreferenceSettings();
    void                                   ClearWebViewCache();
    /// <summary>
    /// All six counters are plain ints in a fixed order, so swapping two arguments still compiles
    /// and records the counts under the wrong category.
    /// </summary>
    void                                   AddTrackingDetail(int barcodeScans, int documentsDownloaded, int inventoryDetailsAccess, int moveOPerations, int orders, int updateOperations);

    // Platform
    ALCMobileOS                            GetPlatformType();

    // Utility
    string                                 RetrieveDeviceLanguage();
    void                                   CallPhone(string phoneNumber);
    void                                   OpenPDF(string pdfLink, string pdfName);

    // Initialization
    void                                   InitializeSalesforce();

    // Login
    bool                                   UserIsLoggedIn();
    void                                   UserLogIn();

    // Scanning
    void                                   StartScanner(bool isMultiple, Type pg, List<string> currentBarcodes = null, string longitude = null, string latitude = null, string siteId = null, object currentPage = null);
    void                                   RetrieveBarcodeHistory(string barcode,       PG_BarcodeHistory page);

    // List of department/sites
    List<ALCDepartment>                    RetrieveDepartments(string reduceToSite);
    /// <summary>
    /// Every filter is optional and defaults to null.
    /// </summary>
    List<ALCNotifies>                      RetrieveNotifies(string returnSiteId = null, string selectedDepartmentId = null, string selectedSiteId = null);

    // Creating and retrieving records
    void                                   CreateSfdcRecords(List<Dictionary<string, string>> recs, object pg = null);
    void                                   CreateSfdcContactRecord(PG_CreateContact                        pg,             Dictionary<string, string> record );
    void                                   CreateSfdcContactRecordOnSignup(PG_SignUp                       pg,             Dictionary<string, string> record );
    void                                   CreateSfdcDepartmentRecord(PG_CreateDepartment                  pg,             Dictionary<string, string> record );

    // Setting stuff
    string                                 GetSettings(string settingsKey);
    /// <summary>
    /// Accepts any object, yet GetSettings returns a string, so callers read values back as text.
    /// </summary>
    void                                   SetSettings(string settingsKey, object settingsValue);

    // Inventory/Order detail stuff
    void                                   RetrieveOrderHistory(PG_OrderHistory orderHistoryPage);
    void                                   RetrieveInventory(PG_Inventory inventoryPage, InventoryRenderData inventoryRenderData);
    List<ALC_InventorySite>                RetrieveAuditInventory(InventoryRenderData inventoryRenderData);
    void                                   RetrieveBarcode(string barcode, PG_BarcodeDetail pg);
    /// <summary>
    /// maxLimit defaults to 0 when omitted.
    /// </summary>
    void                                   RetrieveItemsByClause(object sourcePage, string whereClause, int maxLimit = 0);
    void                                   RetrieveItems(PG_Order orderPage);
    void                                   RetrieveItemsForDepartment(PG_Order orderPage, string selectedDepartment);
    /// <summary>
    /// The member is spelled RetieveFavorites; callers and implementations must use that exact
    /// spelling.
    /// </summary>
    void                                   RetieveFavorites(PG_MyList myListPage, bool searchForSiteList, string siteId);
    void                                   HandleFavoriteItem(bool newState, List<string> favItemRecordIds, object page, string favRecordId = null, string siteId = null);
    void                                   AddItemToOrderScan(PG_Order orderPage);
    void                                   AddItemToOrderScanFromList(List<string> barcodes, PG_Order orderPage);
    void                                   AddItemToSellScan(PG_Sell sellPage, ALCDCUSellType selltype);
    /// <summary>
    /// The list variant takes codes already scanned, whereas AddItemToSellScan takes only the page
    /// and sell type.
    /// </summary>
    void                                   AddItemToSellScanFromList(List<string> scannedCodes, PG_Sell sellPage, ALCDCUSellType selltype);
    
    // Order Detail
    void                                   RetrieveOrderDetailData(object page, string returnSiteId = null, string retrieveSites = null, string longitude = null, string latitude = null, bool inventoryESR = false);
    void                                   RetrieveODDfromServer(object page, ALCOrderDetailData data, string searchParameter, bool inventoryESR = false);

    void                                   PlaceEUOrder(PG_OrderSummary orderSummaryPage, ALCOrderSummaryData data);

    // End User order
    void                                   SendOrderNotification(PG_OrderSummary page, string selectedContactId, string newOrderId );

    // Update
    void                                   SendUpdateNotification(object page, string selectedContactId, string newRecordsList );

    // Signature capture
    void                                   StartSignatureCapture(PG_OrderSummary page);
    void                                   StartSignatureCaptureAudit(PG_SelfAudit page);

    // GPS check
    void                                   GetGPSCoordinates(PG_SelectCustomer page, bool inventoryESR = false);

    // PDF and sending thereof
    string                                 createPDF(string webUrl, object pg, Dictionary<string, object> pocoWeb = null);

    // Asychronous calls
    Task<Position>                         GetGPSCoordinatesBarcodeHistory();
    /// <summary>
    /// The two GPS members are asynchronous, while GetGPSCoordinates above is void and receives the
    /// page instead.
    /// </summary>
    Task<Position>                         CheckGPSPositionAvailability();

    // Console output for debugging
    void                                   WriteToConsole(string msg);
    void                                   DebugToConsole(string msg);
    void                                   SetDebugModeOn(bool state);
    bool                                   IsDebug();

    Size                                   GetScreenSize();
    string                                 GetBuildNumber();

    // Retrieve all accessible sites
    List<ALCSite>                          RetrieveAccessibleSites();

    // For Google Play review - set lat lng for GPS
    void 				                           SetMockGPS(string longitude, string latitude);

    // Linking to other apps
    void                                   SendMail(string link, string subject);
    void                                   CreateAuditCase(PG_SelfAudit page, string matchedBarcodes, string excededBarcodes, string notFoundBarcodes, string comments);

    // Inventory audit
    Dictionary<string,
      Dictionary<string,
        Dictionary<string, List<ALCBarcode>>>> GetSavedBarcodes();
    void                                       SaveScannedBarcodes(Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> addedBarcodes);
    List<ALC_InventorySite>                    GetMasterMap();
    /// <summary>
    /// Pairs with GetMasterMap, using the same List&lt;ALC_InventorySite&gt; type as
    /// RetrieveAuditInventory.
    /// </summary>
    void                                       SaveMasterMap(List<ALC_InventorySite> masterMap);
    string                                     GetAuditComment();
    void                                       SaveAuditComment(string comment);

    // For getting extra custom settings from webview
    string                                     GetCustomSettings();
    string                                     GetSavedCustomSettings();
    void                                       SaveCustomSettings(string customSettings);

    // For notifications from web view
    string                                     GetIntentExtras();
    /// <summary>
    /// Pairs with GetIntentExtras; extras are read as one string.
    /// </summary>
    void                                       ClearIntentExtras();

    void                                       RequestPermissions();
    bool                                       StoreVersionCheck();
    bool                                       InitializeChat();
  }

  public interface ITextMeter
  {
    /// <summary>
    /// fontName is optional; width and fontSize are doubles and the measured size comes back as a
    /// double.
    /// </summary>
    double MeasureTextSize(string text, double width, double fontSize, string fontName = null);
  }

  /// <summary>
  /// CheckNetworkConnection returns nothing; IsConnected is the only value this interface exposes.
  /// </summary>
  public interface INetworkConnection
  {
    bool IsConnected { get; }
    void CheckNetworkConnection();
  }

  public enum GeolocationError
  {
    PositionUnavailable,
    Unauthorized
  }

  /// <summary>
  /// The GetPositionAsync overloads combine an int timeout, a CancellationToken and an
  /// includeHeading flag. StartListening with StopListening covers continuous updates, which arrive
  /// through PositionChanged, while failures arrive through PositionError.
  /// </summary>
  public interface IGeolocator
  {
    double DesiredAccuracy { get; set; }
    bool IsListening { get; }
    bool SupportsHeading { get; }
    bool IsGeolocationAvailable { get; }
    bool IsGeolocationEnabled { get; }
    event EventHandler<PositionErrorEventArgs> PositionError;
    event EventHandler<PositionEventArgs> PositionChanged;
    Task<Position> GetPositionAsync(int timeout);
    Task<Position> GetPositionAsync(int timeout, bool includeHeading);
    Task<Position> GetPositionAsync(System.Threading.CancellationToken cancelToken);
    Task<Position> GetPositionAsync(System.Threading.CancellationToken cancelToken, bool includeHeading);
    Task<Position> GetPositionAsync(int timeout, System.Threading.CancellationToken cancelToken);
    Task<Position> GetPositionAsync(int timeout, System.Threading.CancellationToken cancelToken, bool includeHeading);
    /// <summary>
    /// minTime is unsigned and minDistance is a double.
    /// </summary>
    void StartListening(uint minTime, double minDistance);
    void StartListening(uint minTime, double minDistance, bool includeHeading);
    void StopListening();
  }

  /// <summary>
  /// Network status enumeration
  /// </summary>
  public enum NetworkStatus
  {
    /// <summary>
    /// Internet connection is not available
    /// </summary>
    NotReachable,

    /// <summary>
    /// Internet reachable via cellular network
    /// </summary>
    ReachableViaCarrierDataNetwork,

    /// <summary>
    /// Internet reachable via wifi
    /// </summary>
    ReachableViaWiFiNetwork,

    /// <summary>
    /// Seems you're not using any of the usual adapters.
    /// </summary>
    ReachableViaUnknownNetwork
  }

  /// <summary>
  /// Reachability checks are asynchronous with a TimeSpan timeout, while InternetConnectionStatus
  /// answers synchronously.
  /// </summary>
  public interface INetwork
  {
    /// <summary>
    /// Checks whether provided host is reachable.
    /// </summary>
    /// <param name="host">The host address to ping</param>
    /// <param name="timeout">Timeout</param>
    Task<bool> IsReachable(string host, TimeSpan timeout);

    /// <summary>
    /// Checks whether provided host is reachable via wifi.
    /// </summary>
    /// <param name="host">The host address to ping</param>
    /// <param name="timeout">Timeout</param>
    Task<bool> IsReachableByWifi(string host, TimeSpan timeout);
    NetworkStatus InternetConnectionStatus();
    /// <summary>
    /// Changes arrive with the new NetworkStatus value, so subscribers need not call
    /// InternetConnectionStatus again.
    /// </summary>
    event Action<NetworkStatus> ReachabilityChanged;
  }
}
