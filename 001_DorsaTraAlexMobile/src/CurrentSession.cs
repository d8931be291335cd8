/*
 * Holds the app's session-wide state in one lazily created instance: flags and collections for
 * inventory audits, lock-down work, chat polling and offline scans, plus the connection to
 * Salesforce. InitializeSalesforce builds the client options, choosing production or sandbox from
 * the platform service. It wires the user load/save and JSON parsing delegates, publishes the
 * client through the Salesforce property (which stores it on App.Salesforce), validates the
 * connection, fetches custom settings and then tells the root page. Login state and user type are
 * read from that shared client. IsLoggedIn needs a client that reports online, and GetUserType
 * further maps the current user's refresh token and community role.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Newtonsoft.Json.Linq;
using Dalvotra.SalesforceConnect;
using ZXing.Net.Mobile.Forms;
using Rg.Plugins.Popup.Services;
using System.Threading;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile
{
    public partial class CurrentSession
    {
        #region Variables & Properties

        #region Tokens
        string _gcmToken;
        string _apnsToken;
        #endregion

        #region Fields
       
        public string defaultSiteSetFromNotification = "";

        public double _warehouseLatitude;
        public double _warehouseLongitude;
        public bool _userPosition;
        public bool retrievedSalesforceData;
        public bool notificationShown;
       
        public Position GpsPosition;
        public bool siteListBtnClicked;
        public bool openCartFromNotification;
        public string displayAllTS = "false";
        #region Audit Variables

        /// <summary>
        /// Starts as an empty site object rather than null, so code reading the selected audit site
        /// before one is chosen gets an instance.
        /// </summary>
        public ALC_InventorySite selectedAuditSite = new ALC_InventorySite();
        public string lastScannedItem = "";
        public bool auditInventoryRetrieved;
        public object scannedCodes;
        public bool auditInventoryProcessed;
        
        public bool doneScannig;
        #endregion
        public string openCartFromNotificationId = "";
        public List<ALC_InventorySite> _auditingSite = new List<ALC_InventorySite>();
        #endregion

        #region Lock-down Variables
        public bool departmentsRetrieved;
        /// <summary>
        /// Kept private so writes go through allBarcodesRetrieved, whose setter also triggers
        /// navigation.
        /// </summary>
        bool _allBarcodesRetrieved;
        public bool replenishingDepot;
        public ALCSite replenishDepotSite;
        public bool orderHardGoods;
        public bool esrPickup;
        #endregion

        #region Offline Sales variables
        public bool IsConnected;
        #endregion

        #region Predefined Variables

        public string auditingSiteName = "";
        public int scannedCodesCount;
        public List<Dictionary<string, string>> allScannedBarcodes = new List<Dictionary<string, string>>();
        public Dictionary<string, string> scannedUniqueBarcodes = new Dictionary<string, string>();
        public List<ALCBarcode> barcodesForUpdate = new List<ALCBarcode>();
        public List<ALCDepartment> departmentsForUpdate = new List<ALCDepartment>();
        public Dictionary<string, List<ALCFavoriteProduct>> favoriteProductsGlobal = new Dictionary<string, List<ALCFavoriteProduct>>();
        public Dictionary<string, ALCItem> depotOfflineScanMap = new Dictionary<string, ALCItem>();
        public Type currentMenuType;
        #endregion

        #region Chat
        public string chatEndpoint = "https://d.la1-c2-frf.salesforceliveagent.com/";
        public string chatOrgId = "YOUR_CHAT_ORG_ID";
        public string chatDeploymentId = "YOUR_CHAT_DEPLOYMENT_ID";
        public string chatButtonId = "YOUR_CHAT_BUTTON_ID";
        public string chatKey = "";
        public string chatSessionId = "";
        /// <summary>
        /// Starts as the four-letter text "null", not a null reference.
        /// </summary>
        public string chatAffinityToken = "null";
        public string chatAPIVersion = "30";
        /// <summary>
        /// Starts at -1 before any chat acknowledgement number is stored.
        /// </summary>
        public int chatAck = -1;
        public int chatClientPollTimeout;        
        public bool cancelMessagePolling;
        #endregion

        #region Salesforce
        /// <summary>
        /// Backing store for Instance(); created on the first call and shared afterwards.
        /// </summary>
        private static CurrentSession _instance;
        private SalesForceClient _salesforce;
        public string mainAppUrlProduction = "https://portal.example/services/oauth2/authorize";
        public string mainAppUrlSandbox = "https://dev-portal.example/services/oauth2/authorize";
        public string TOKEN_URL_PRODUCTION = "https://login.salesforce.com/services/oauth2/token";
        public string TOKEN_URL_SANDBOX = "https://test.salesforce.com/services/oauth2/token";
        #endregion

        #region Version Upgrade
        public bool ShowVersionUpgradePopup = false;
        #endregion

        #region Barcode Auditing
        /// <summary>
        /// Nested by three string keys down to a list of barcodes; SaveScannedBarcodes stores the
        /// caller's dictionary by reference, so later changes the caller makes are visible through
        /// GetSavedBarcodes.
        /// </summary>
        Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> AuditAddedBarcodes;
        string SelfAuditComment;
        #endregion

        #region New Enviroment Variable
        public bool appModeIsProduction;

        #endregion

        #endregion


        #region Getter and Setters
        public List<ALC_InventorySite> auditingSite
        {
            get
            {
                return this._auditingSite;
            }

            set
            {
                this._auditingSite = value;
            }
        }

        /// <summary>
        /// Every assignment calls NavigateToUpdatePage, whether the value is true, false or
        /// unchanged.
        /// </summary>
        public bool allBarcodesRetrieved
        {
            get
            {
                return this._allBarcodesRetrieved;
            }

            set
            {
                this._allBarcodesRetrieved = value;

                NavigateToUpdatePage();

            }
        }
        /// <summary>
        /// Reads and writes App.Salesforce rather than a field of this class, so every holder of
        /// App.Salesforce sees the same client; the private setter keeps assignment inside this
        /// class.
        /// </summary>
        public SalesForceClient Salesforce
        {
            get
            {
                return App.Salesforce;
            }
            private set
            {
               App.Salesforce = value;
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Lazy creation: the first call builds the instance, and every later call returns that
        /// same object.
        /// </summary>
        public static CurrentSession Instance()
        {
         
            if (_instance == null)
            {
                _instance = new CurrentSession();
            }
            return _instance;
        } 
        #endregion
        
        #region Item Description

        /// <summary>
        /// Picks the Salesforce field name by user language: French users get Description_FR__c,
        /// all other languages Description__c. It reads App.Session.CurrentUser, so a current user
        /// must exist.
        /// </summary>
        string _ItemDescription
        {
            get
            {
                return Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.Fr ? "Description_FR__c" : "Description__c";
            }
        }
        string _ItemShortDescription
        {
            get
            {
                return Definitions.GetLanguage(App.Session.CurrentUser.UserInfo.userLanguage) == ALCLanguage.Fr ? "Short_Description_FR__c" : "Short_Description__c";
            }
        }
        #endregion
        #region Audit Inventory Barcodes
        public void SaveScannedBarcodes(Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> scannedBarcodes)
        {
            AuditAddedBarcodes = scannedBarcodes;
        }
        public Dictionary<string, Dictionary<string, Dictionary<string, List<ALCBarcode>>>> GetSavedBarcodes()
        {
            return AuditAddedBarcodes;
        }
        #endregion
        #region Audit Inventory Comment
        public void SaveAuditComment(string comment)
        {
            SelfAuditComment = comment;
        }
        public string GetAuditComment()
        {
            return SelfAuditComment;
        }
        #endregion
        #region SalesforceAuthentication and initialization

        /// <summary>
        /// Runs in a fixed order: options, logging, client initialization, delegates, publishing
        /// the client, connection validation, custom settings, and finally the root page. goToOrder
        /// and siteId are only passed through to SalesforceInitialized.
        /// </summary>
        public void InitializeSalesforce(bool goToOrder = false, string siteId = "")
        {
            // Read first because it selects the environment in the options below and is copied
            // onto the SOAP API.
            appModeIsProduction = DependencyService.Get<IApp>().GetIsAppInProduction();
          
            //Connect to Salesforce
            string clientId = "YOUR_CLIENT_ID";
            string clientSecret = "YOUR_CLIENT_SECRET";
            string redirectUrl = "sfdc://success";

            SalesForceClientOptions options = new SalesForceClientOptions(clientId, clientSecret, redirectUrl, (appModeIsProduction == true) ? SalesforceEnvironment.CustomLinkProduction : SalesforceEnvironment.CustomLinkSandbox, mainAppUrlProduction, mainAppUrlSandbox, "MobileAppGuestUserWebService", SalesforceEnvironment.Production);
            //Set Authenticated Guest User, used on every running time.
            options.SetAuthenticatedGuestUserProduction(new SalesForceConnectAuthenticatedGuestUser("apiuser@vendor.example", "YOUR_GUEST_USER_PASSWORD", "YOUR_GUEST_USER_SECURITY_TOKEN", SalesforceEnvironment.Production)); //Production
            options.SetAuthenticatedGuestUserSandbox(new SalesForceConnectAuthenticatedGuestUser("apiuser@vendor.example", "YOUR_SANDBOX_GUEST_USER_PASSWORD", "YOUR_SANDBOX_GUEST_USER_SECURITY_TOKEN", SalesforceEnvironment.Sandbox)); //Sandbox
            options.Language = "en";
            var deviceLanguage = "en";
            if (deviceLanguage.Length > 2)
            {
                deviceLanguage = deviceLanguage.Substring(0, 2);
            }

            if (deviceLanguage != "en" && deviceLanguage != "fr" && deviceLanguage != "tr")
            {
                options.Language = "en";
            }
            options.Language = deviceLanguage;

            // App.Salesforce, the client shared app-wide, is assigned only once it holds the stored
            // user: a GetUserType meanwhile (the push token's service) would validate an empty
            // client and sign the guest in over the restored user.
            SalesForceClient client = SalesForceClient.Instance();

            // Set before Initialize so logging during initialization already goes to the console
            // delegate.
            SalesForceConnectUtilities.SetConsoleLogDelegate(DependencyService.Get<IApp>().DebugToConsole);
            SalesForceConnectUtilities.useConsoleInsteadOfDebug = true;

            client.Initialize(options);

            // The JSON parser and production flag are set on the SOAP API only when it exists
            // after initialization.
            if(client != null && client.SoapAPI != null)
            {
                client.SoapAPI.SetJsonParser(DependencyService.Get<IApp>().ParseLoginJson);
                client.SoapAPI.appModeIsProduction = appModeIsProduction;
            }

            // The load and save delegates are set before the client is published and validated, so
            // validation can restore a stored user through LoadUser.
            client.Authenticator.SetLoadUserDelegate(LoadUser);
            client.Authenticator.SetSaveUserDelegate(SaveUser);
            Salesforce = client;

            Salesforce.ValidateConnection();

            // With no stored settings, they are fetched and saved synchronously, so they exist
            // before the root page is told. When a copy exists, the refresh runs on a background
            // task, and the save may finish after SalesforceInitialized has run.
            if (DependencyService.Get<IApp>().LoadCustomSettings() == null)
            {
                var activate = GetCustomSettings();
                DependencyService.Get<IApp>().SaveCustomSettingsToDB(activate);

            }
            else
            {
                Task.Run(() =>
                {
                    var activate = GetCustomSettings();
                    DependencyService.Get<IApp>().SaveCustomSettingsToDB(activate);
                });
            }

            App.RootPageInstance.SalesforceInitialized(goToOrder, siteId);
        }

        public void RefreshAccessToken()
        {
            // Same validation as during initialization, but with the arguments false and true.
            Salesforce.ValidateConnection(false, true);
        }
        #endregion

        #region Custom Settings
        
        /// <summary>
        /// Calls the GetCustomSettings web service with the current user's language and returns the
        /// last "status" value found across the records. For example, two records with status "A"
        /// then "B" give "B". If the response is not a QueryResult, is empty or has no status, the
        /// result is "".
        /// </summary>
        public string GetCustomSettings()
        {
            var result = "";
            var returnObject = Salesforce.SoapAPI.CallCustomWebService("GetCustomSettings", new Dictionary<string, string>() { { "lang", Definitions.GetLanguage(CurrentUser.UserInfo.userLanguage).ToString() } }).ResponseObject as QueryResult;

            if (returnObject != null && returnObject.size > 0)
            {
                foreach (SalesforceRecord row in returnObject.records)
                {
                    if (row.fieldDictionary.ContainsKey("status"))
                    {
                        // The as cast gives null when the status value is not a string, and that
                        // null replaces any earlier result.
                        result = row.fieldDictionary["status"] as string;
                    }
                }
            }
            return result;
        }
        
        #endregion
        #region Session
        /// <summary>
        /// Returns the same value as IsLoggedIn.
        /// </summary>
        public bool UserIsLoggedIn()
        {
            if (this.IsLoggedIn() == false)
                return false;
            return true;
        }

        public bool IsLoggedIn()
        {
            if (Salesforce == null)
                return false;

            return Salesforce.IsOnline();
        }

        /// <summary>
        /// Checks run in order: no online client, then no current user, both give NotLoggedIn. An
        /// empty refresh token means a guest, and otherwise the community role decides. For
        /// example, a user with a refresh token and role "Depot Clerk" yields DepotClerk_User.
        /// </summary>
        public ALCUserType GetUserType()
        {
            if (IsLoggedIn() == false)
                return ALCUserType.NotLoggedIn;

            if (CurrentUser == null)
                return ALCUserType.NotLoggedIn;

            if (String.IsNullOrEmpty(CurrentUser.RefreshToken))
                return ALCUserType.Guest_User;

            // A missing or non-string role becomes null and falls to the default, which is
            // NotLoggedIn.
            switch (CurrentUser["Community_Role__c"] as string)
            {
                case "End User":
                    return ALCUserType.End_User;
                case "Depot Clerk":
                    return ALCUserType.DepotClerk_User;
                case "ALC ESR":
                    return ALCUserType.ALC_ESR_User;
                default:

                    return ALCUserType.NotLoggedIn;
            }
        }

        public Dictionary<string, string> RetrieveCurrentUserDictionary()
        {
            // Returns null when there is no client, or when the current user is not a
            // SalesforceUser.
            if (Salesforce == null)
                return null;

            return (CurrentUser as SalesforceUser)?.ToDictionary();
        }


        /// <summary>
        /// Unlike IsLoggedIn, there is no null check on Salesforce, so using this before
        /// InitializeSalesforce has assigned the client throws a NullReferenceException.
        /// </summary>
        public ISalesforceUser CurrentUser
        {
            get { return Salesforce.Authenticator.CurrentUser; }
            set { Salesforce.Authenticator.CurrentUser = value; }
        }

        /// <summary>
        /// Forwards to the authenticator's options, with the same dependency on an assigned client
        /// as CurrentUser.
        /// </summary>
        public SalesForceClientOptions Options
        {
            get { return Salesforce.Authenticator.Options; }
            set { Salesforce.Authenticator.Options = value; }
        }

        #endregion
    }
}
