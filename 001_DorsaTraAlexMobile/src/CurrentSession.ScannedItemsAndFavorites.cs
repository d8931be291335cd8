/*
 * Turns scanned barcode strings and saved favorites into item objects and hands them to the sell,
 * order and favorites pages. The three scan methods each send the joined codes to the ScanBarcode
 * web service in one call. They copy each returned barcode record and its nested item record into
 * an ALCItem and pass the whole list to the page, either as a manual, a scanned or a refresh
 * addition. The sell scan first checks connectivity and the user's offline setting, and falls back
 * to adding raw codes for depot clerks. The favorites methods query the user's Favorite_Product__c
 * records, keep them in favoriteProductsGlobal under a "mylist" key (plus "sitelist" on request)
 * and then display them.
 */
using Dalvotra.SalesforceConnect;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile {
    public partial class CurrentSession
    {
        /// <summary>
        /// Chooses between an online lookup and an offline fallback. The lookup runs only when
        /// connected and either offline mode is "false", or it is "true" and the page's refresh was
        /// tapped. Any other UseOfflineMode value, or offline mode without a refresh, skips the
        /// lookup and reaches the depot clerk branch below. isManual only decides which page method
        /// receives the list; the lookup itself is identical.
        /// </summary>
        public void AddItemToSellScanFromList(List<string> scannedCodes, PG_Sell sellPage, ALCDCUSellType selltype, bool isManual = false)
        {
            List<ALCItem> scannedProducts = new List<ALCItem>(); 
            // Called before IsConnected is read below, so the connectivity check follows this
            // status request.
            DependencyService.Get<IApp>().GetNetworkStatus();
            //If connected, search product in salesforce
            if (IsConnected)
            {
                //if the user is not in offline mode, or a refresh was requested
                if (((string)CurrentUser["UseOfflineMode"] == "false") || (((string)CurrentUser["UseOfflineMode"] == "true") && sellPage.refreshTapped))
                {
                    // With no codes the service is not called, but the page below still receives
                    // the empty list.
                    if (scannedCodes.Count > 0)
                    {
                        //SOAP callout
                        string longitude = null;
                        // Longitude and latitude are sent as null values in the parameter
                        // dictionary; the keys are still present in the request.
                        string latitude = null;

                        // All codes go in one request as a comma-joined string, e.g. codes "A1"
                        // and "B2" are sent as "A1,B2", so one round trip covers the whole scan.
                        // The user type string travels with them.
                        SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("ScanBarcode", new Dictionary<string, string>() {
                            { "barcodeString", string.Join(",", scannedCodes) },
                            { "userType", App.Session.GetUserType().ToString() }, { "longitude", longitude }, { "latitude", latitude }});

                        var scanResponse = pod.ResponseObject as ScanBarcodeResponse;
                        // A response of another type, or none, leaves scannedProducts empty rather
                        // than throwing.
                        if (scanResponse != null)
                        {
                            var barcodes = scanResponse.records;
                            if (scanResponse.size > 0)
                            {
                                foreach (SalesforceRecord barcode in barcodes)
                                {
                                    SalesforceRecord item = null;
                                    // Barcode records lacking the "Item_r" key are skipped
                                    // entirely and add nothing to the list, so the result can be
                                    // shorter than the number of codes scanned.
                                    if (barcode.fieldDictionary.ContainsKey("Item_r"))
                                    {
                                        // item stays null if the field holds something other than
                                        // a SalesforceRecord. Every item field below then falls
                                        // back to "", while the barcode fields are still filled.
                                        item = barcode["Item_r"] as SalesforceRecord;
                                        ALCItem newItem = new ALCItem();
                                        // The item id prefers the barcode's own Item__c value,
                                        // then the nested record's SFDC_ID, else null.
                                        newItem.id = barcode.fieldDictionary.ContainsKey("Item__c") ? (barcode.fieldDictionary["Item__c"] as string) : (((item != null) && (item.SFDC_ID != null)) ? item.SFDC_ID : null);
                                        // Each item field uses "" when missing. The trailing "as
                                        // String" turns a non-string value into null rather than
                                        // failing.
                                        newItem.Name = (item != null && item.fieldDictionary.ContainsKey("Name") ? item["Name"] : "") as String;
                                        newItem.ItemBoth = (item != null && item.fieldDictionary.ContainsKey("Item_both__c") ? item["Item_both__c"] : "") as String;
                                        newItem.CertificateOfConformance = (item != null && item.fieldDictionary.ContainsKey("Certificate_of_Conformance__c") ? item["Certificate_of_Conformance__c"] : "") as String;
                                        newItem.Description = (item != null && item.fieldDictionary.ContainsKey(_ItemDescription) ? item[_ItemDescription] : "") as String;
                                        newItem.DescriptionFR = (item != null && item.fieldDictionary.ContainsKey("Description_FR__c") ? item["Description_FR__c"] : "") as String;
                                        newItem.HarmonyItem = (item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c") ? item["Harmony_Item__c"] : "") as String;
                                        newItem.Icon = (item != null && item.fieldDictionary.ContainsKey("Icon__c") ? item["Icon__c"] : "") as String;
                                        newItem.ItemType = (item != null && item.fieldDictionary.ContainsKey("Item_Type__c") ? item["Item_Type__c"] : "") as String;
                                        newItem.MSDS = (item != null && item.fieldDictionary.ContainsKey("MSDS__c") ? item["MSDS__c"] : "") as String;
                                        newItem.PrimaryUOM = (item != null && item.fieldDictionary.ContainsKey("Primary_UOM__c") ? item["Primary_UOM__c"] : "") as String;
                                        newItem.Servitrax = (item != null && item.fieldDictionary.ContainsKey("Servitrax__c") ? item["Servitrax__c"] : "") as String;
                                        newItem.TechnicalSheet = (item != null && item.fieldDictionary.ContainsKey("Technical_Sheet__c") ? item["Technical_Sheet__c"] : "") as String;
                                        newItem.UPC = (item != null && item.fieldDictionary.ContainsKey("UPC__c") ? item["UPC__c"] : "") as String;
                                        newItem.BarcodeId = barcode.SFDC_ID;
                                        // A barcode without a Name shows the placeholder " - NA -
                                        // " instead of an empty label.
                                        newItem.BarcodeName = barcode.fieldDictionary.ContainsKey("Name") ? barcode.fieldDictionary["Name"] as string : " - NA - ";
                                        newItem.BarcodeVariableVolume = barcode.fieldDictionary.ContainsKey("Variable_Volume_c") ? barcode.fieldDictionary["Variable_Volume_c"] as string : null;
                                        newItem.SiteId = barcode.fieldDictionary.ContainsKey("Site_c") ? barcode.fieldDictionary["Site_c"] as string : null;
                                        newItem.ItemCylinderPicture = (item != null && item.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? item["Cylinder_Picture__c"] : "") as String;
                                        newItem.ItemCylinderColor = (item != null && item.fieldDictionary.ContainsKey("Gas_Color__c") ? item["Gas_Color__c"] : "") as String;
                                        newItem.ItemShortDescription = (item != null && item.fieldDictionary.ContainsKey(_ItemShortDescription) ? item[_ItemShortDescription]: "") as String;
                                        scannedProducts.Add(newItem);
                                    }
                                }
                            }
                        }
                    }
                    // The page is told about the lookup result even when it is empty, so it can
                    // react to a scan that matched nothing.
                    if (sellPage != null)
                    {
                        if (isManual)
                            sellPage.AddItemFromManual(scannedProducts, selltype.ToString());
                        else
                            sellPage.AddItem(scannedProducts, selltype.ToString());
                    }
                    // Returning here keeps the connected online path from also running the depot
                    // clerk fallback below.
                    return;
                }
            }
            //Otherwise, only a Depot Clerk can add the scanned codes without searching salesforce
            if (this.GetUserType() == ALCUserType.DepotClerk_User && sellPage != null)
            {
                // Without a lookup only raw code strings exist, so the page receives the codes
                // themselves instead of ALCItem objects. Other user types get nothing added.
                sellPage.AddItemNoNetwork(scannedCodes, selltype.ToString());
            }
        }

        /// <summary>
        /// Repeats the ScanBarcode lookup for a refresh. It does not look at the offline setting
        /// and has no depot clerk fallback, so when not connected the page receives nothing at all.
        /// </summary>
        public void AddItemAfterRefresh(List<string> scannedCodes, PG_Sell sellPage, ALCDCUSellType selltype)
        {
            List<ALCItem> scannedProducts = new List<ALCItem>();
            // Requested before IsConnected is checked, the same order as in the sell scan.
            DependencyService.Get<IApp>().GetNetworkStatus();
            //If connected, search product in salesforce
            if (IsConnected)
            {
                // An empty code list skips the callout, but a connected session still calls
                // AddItemOnRefresh with an empty list.
                if (scannedCodes.Count > 0)
                {
                    //SOAP callout
                    string longitude = null;
                    string latitude = null;

                    // Same request shape as the sell scan: one comma-joined barcode string, the
                    // user type, and null coordinates.
                    SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("ScanBarcode", new Dictionary<string, string>() {
                            { "barcodeString", string.Join(",", scannedCodes) },
                            { "userType", App.Session.GetUserType().ToString() }, { "longitude", longitude }, { "latitude", latitude }});

                    var scanResponse = pod.ResponseObject as ScanBarcodeResponse;
                    if (scanResponse != null)
                    {
                        var barcodes = scanResponse.records;
                        if (scanResponse.size > 0)
                        {
                            foreach (SalesforceRecord barcode in barcodes)
                            {
                                SalesforceRecord item = null;
                                // Records without "Item_r" are dropped, so the refreshed list
                                // holds only barcodes that carry an item.
                                if (barcode.fieldDictionary.ContainsKey("Item_r"))
                                {
                                    item = barcode["Item_r"] as SalesforceRecord;
                                    ALCItem newItem = new ALCItem();
                                    // Same id rule as the sell scan: the barcode's Item__c first,
                                    // then the item's SFDC_ID, else null.
                                    newItem.id = barcode.fieldDictionary.ContainsKey("Item__c") ? (barcode.fieldDictionary["Item__c"] as string) : (((item != null) && (item.SFDC_ID != null)) ? item.SFDC_ID : null);
                                    newItem.Name = (item != null && item.fieldDictionary.ContainsKey("Name") ? item["Name"] : "") as String;
                                    newItem.CertificateOfConformance = (item != null && item.fieldDictionary.ContainsKey("Certificate_of_Conformance__c") ? item["Certificate_of_Conformance__c"] : "") as String;
                                    newItem.Description = (item != null && item.fieldDictionary.ContainsKey(_ItemDescription) ? item[_ItemDescription] : "") as String;
                                    newItem.DescriptionFR = (item != null && item.fieldDictionary.ContainsKey("Description_FR__c") ? item["Description_FR__c"] : "") as String;
                                    newItem.HarmonyItem = (item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c") ? item["Harmony_Item__c"] : "") as String;
                                    newItem.ItemBoth = (item != null && item.fieldDictionary.ContainsKey("Item_both__c") ? item["Item_both__c"] : "") as String;
                                    newItem.Icon = (item != null && item.fieldDictionary.ContainsKey("Icon__c") ? item["Icon__c"] : "") as String;
                                    newItem.ItemType = (item != null && item.fieldDictionary.ContainsKey("Item_Type__c") ? item["Item_Type__c"] : "") as String;
                                    newItem.MSDS = (item != null && item.fieldDictionary.ContainsKey("MSDS__c") ? item["MSDS__c"] : "") as String;
                                    newItem.PrimaryUOM = (item != null && item.fieldDictionary.ContainsKey("Primary_UOM__c") ? item["Primary_UOM__c"] : "") as String;
                                    newItem.Servitrax = (item != null && item.fieldDictionary.ContainsKey("Servitrax__c") ? item["Servitrax__c"] : "") as String;
                                    newItem.TechnicalSheet = (item != null && item.fieldDictionary.ContainsKey("Technical_Sheet__c") ? item["Technical_Sheet__c"] : "") as String;
                                    newItem.UPC = (item != null && item.fieldDictionary.ContainsKey("UPC__c") ? item["UPC__c"] : "") as String;
                                    newItem.BarcodeId = barcode.SFDC_ID;
                                    // Missing barcode names get the same " - NA - " placeholder as
                                    // in the sell scan.
                                    newItem.BarcodeName = barcode.fieldDictionary.ContainsKey("Name") ? barcode.fieldDictionary["Name"] as string : " - NA - ";
                                    newItem.BarcodeVariableVolume = barcode.fieldDictionary.ContainsKey("Variable_Volume_c") ? barcode.fieldDictionary["Variable_Volume_c"] as string : null;
                                    newItem.SiteId = barcode.fieldDictionary.ContainsKey("Site_c") ? barcode.fieldDictionary["Site_c"] as string : null;
                                    newItem.ItemCylinderPicture = (item != null && item.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? item["Cylinder_Picture__c"] : "") as String;
                                    newItem.ItemCylinderColor = (item != null && item.fieldDictionary.ContainsKey("Gas_Color__c") ? item["Gas_Color__c"] : "") as String;
                                    newItem.ItemShortDescription = (item != null && item.fieldDictionary.ContainsKey(_ItemShortDescription) ? item[_ItemShortDescription] : "") as String;
                                    scannedProducts.Add(newItem);
                                }
                            }
                        }
                    }
                }
                if (sellPage != null)
                {
                    // Results go to AddItemOnRefresh, not AddItem, so the page can treat refreshed
                    // rows apart from fresh scans.
                    sellPage.AddItemOnRefresh(scannedProducts, selltype.ToString());
                }
            }
        }
        /// <summary>
        /// Order-side scan. It calls the service without reading network status or the offline
        /// setting, and the mapping here does not set BarcodeVariableVolume.
        /// </summary>
        public void AddItemToOrderScanFromList(List<string> scannedCodes, PG_Order orderPage, bool isManual = false)
        {
            List<ALCItem> scannedProducts = new List<ALCItem>();
            // As with the other scans, no codes means no callout, and an empty list still reaches
            // the page.
            if (scannedCodes.Count > 0)
            {
                //SOAP callout
                string longitude = null;
                string latitude = null;

                // The same single ScanBarcode request as the sell methods, with the codes joined
                // by commas.
                SoapPod pod = Salesforce.SoapAPI.CallCustomWebService("ScanBarcode", new Dictionary<string, string>() {
                            { "barcodeString", string.Join(",", scannedCodes) },
                            { "userType", App.Session.GetUserType().ToString() }, { "longitude", longitude }, { "latitude", latitude }});

                var scanResponse = pod.ResponseObject as ScanBarcodeResponse;
                // A failed or mistyped response leaves the list empty; the page is still called
                // below.
                if (scanResponse != null)
                {
                    var barcodes = scanResponse.records;

                    if (scanResponse.size > 0)
                    {
                        foreach (SalesforceRecord barcode in barcodes)
                        {
                            SalesforceRecord item = null;
                            // Only barcode records carrying "Item_r" become items; the others are
                            // silently skipped.
                            if (barcode.fieldDictionary.ContainsKey("Item_r"))
                            {
                                item = barcode["Item_r"] as SalesforceRecord;
                                ALCItem newItem = new ALCItem();
                                newItem.id = barcode.fieldDictionary.ContainsKey("Item__c") ? (barcode.fieldDictionary["Item__c"] as string) : (((item != null) && (item.SFDC_ID != null)) ? item.SFDC_ID : null);
                                newItem.Name = (item != null && item.fieldDictionary.ContainsKey("Name") ? item["Name"] : "") as String;
                                newItem.ItemBoth = (item != null && item.fieldDictionary.ContainsKey("Item_both__c") ? item["Item_both__c"] : "") as String;
                                newItem.CertificateOfConformance = (item != null && item.fieldDictionary.ContainsKey("Certificate_of_Conformance__c") ? item["Certificate_of_Conformance__c"] : "") as String;
                                newItem.Description = (item != null && item.fieldDictionary.ContainsKey(_ItemDescription) ? item[_ItemDescription] : "") as String;
                                newItem.DescriptionFR = (item != null && item.fieldDictionary.ContainsKey("Description_FR__c") ? item["Description_FR__c"] : "") as String;
                                newItem.HarmonyItem = (item != null && item.fieldDictionary.ContainsKey("Harmony_Item__c") ? item["Harmony_Item__c"] : "") as String;
                                newItem.Icon = (item != null && item.fieldDictionary.ContainsKey("Icon__c") ? item["Icon__c"] : "") as String;
                                newItem.ItemType = (item != null && item.fieldDictionary.ContainsKey("Item_Type__c") ? item["Item_Type__c"] : "") as String;
                                newItem.MSDS = (item != null && item.fieldDictionary.ContainsKey("MSDS__c") ? item["MSDS__c"] : "") as String;
                                newItem.PrimaryUOM = (item != null && item.fieldDictionary.ContainsKey("Primary_UOM__c") ? item["Primary_UOM__c"] : "") as String;
                                newItem.Servitrax = (item != null && item.fieldDictionary.ContainsKey("Servitrax__c") ? item["Servitrax__c"] : "") as String;
                                newItem.TechnicalSheet = (item != null && item.fieldDictionary.ContainsKey("Technical_Sheet__c") ? item["Technical_Sheet__c"] : "") as String;
                                newItem.UPC = (item != null && item.fieldDictionary.ContainsKey("UPC__c") ? item["UPC__c"] : "") as String;
                                newItem.BarcodeId = barcode.SFDC_ID;
                                // The placeholder keeps the barcode label non-empty when the
                                // record has no Name.
                                newItem.BarcodeName = barcode.fieldDictionary.ContainsKey("Name") ? barcode.fieldDictionary["Name"] as string : " - NA - ";
                                newItem.SiteId = barcode.fieldDictionary.ContainsKey("Site_c") ? barcode.fieldDictionary["Site_c"] as string : null;
                                newItem.ItemCylinderPicture = (item != null && item.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? item["Cylinder_Picture__c"] : "") as String;
                                newItem.ItemCylinderColor = (item != null && item.fieldDictionary.ContainsKey("Gas_Color__c") ? item["Gas_Color__c"] : "") as String;
                                newItem.ItemShortDescription = (item != null && item.fieldDictionary.ContainsKey(_ItemShortDescription) ? item[_ItemShortDescription] : "") as String;
                                scannedProducts.Add(newItem);
                            }
                        }
                    }
                }
            }
            // isManual picks AddItemFromManual over AddItem; unlike the sell page, no sell type
            // string is passed.
            if (orderPage != null)
            {
                if (isManual)
                    orderPage.AddItemFromManual(scannedProducts);
                else
                    orderPage.AddItem(scannedProducts);
            }
        }
        
        /// <summary>
        /// Always loads the current user's own list. When searchForSiteList is true it also loads
        /// the list for siteId. Both lists are keyed by "mylist" and "sitelist" in one dictionary.
        /// </summary>
        public void RetieveFavorites(PG_MyList myListPage, Boolean searchForSiteList, string siteId)
        {
            List<ALCFavoriteProduct> productsMyList = SFGetFavorites();

            Dictionary<String, List<ALCFavoriteProduct>> products = new Dictionary<string, List<ALCFavoriteProduct>>();
            // "mylist" is always present, so page code can rely on that key; "sitelist" exists
            // only when requested.
            products.Add("mylist", productsMyList);
            if (searchForSiteList)
            {
                List<ALCFavoriteProduct> productsSiteList = SFGetFavoritesSiteList(siteId);
                products.Add("sitelist", productsSiteList);
            }
            // The dictionary is stored on the session before being displayed, so other code
            // reading favoriteProductsGlobal sees the same lists the page shows.
            this.favoriteProductsGlobal = products;
            myListPage.displayFavorites(products);
        }
        /// <summary>
        /// Queries the current user's favorite products sorted by item name and maps each record to
        /// an ALCFavoriteProduct. A failed query or zero rows yields an empty list, never null.
        /// </summary>
        public List<ALCFavoriteProduct> SFGetFavorites()
        {
            #region favorites
            // The user id is escaped for a single-quoted SOQL literal. Backslashes are doubled
            // first, then quotes get a backslash; in the other order the quote's new backslash
            // would itself be doubled, leaving the quote unescaped. Example: O'Hara becomes
            // O\'Hara. A null id becomes '' and matches only favorites with an empty User__c.
            var queryString = @"SELECT Id, Name, Department__c, Item__c, Item__r.Name, Item__r.Item_both__c, Item__r.Certificate_of_Conformance__c, Item__r.Description__c, Item__r.Description_FR__c, Item__r.Harmony_Item__c, Item__r.Icon__c, Item__r.Item_Type__c, Item__r.MSDS__c, Item__r.Primary_UOM__c, Item__r.Servitrax__c, Item__r.Technical_Sheet__c, Item__r.UPC__c, Item__r.Cylinder_Picture__c, Item__r.Gas_Color__c, Item__r.Short_Description__c, Item__r.Short_Description_FR__c, Site__c, Target_Quantity__c, User__c, List_Description__c FROM Favorite_Product__c WHERE User__c ='" + (App.Session.CurrentUser.UserInfo.userId ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") + "' ORDER BY Item__r.Name ASC";
            SoapPod pod = null;

            pod = Salesforce.SoapAPI.Query(queryString);

            List<ALCFavoriteProduct> newFavoriteProducts= new List<ALCFavoriteProduct>();
            // Both flags are checked: a pod that reports success but also carries an error is
            // treated as a failure and returns the empty list.
            if (pod.Success && !pod.HasError)
            {
                var result = pod.ResponseObject as QueryResult;
                // result is used without a null check, so this relies on a successful query
                // returning a QueryResult.
                if (result.size > 0)
                {
                    foreach (SalesforceRecord favorite in result.records)
                    {
                        ALCFavoriteProduct favProduct = new ALCFavoriteProduct();
                        favProduct.id = favorite.SFDC_ID;
                        favProduct.Name = (favorite.fieldDictionary.ContainsKey("Name") ? favorite["Name"] : "") as String;
                        // Missing lookup fields are filled with marker strings such as
                        // "Department__c.DEFAULT" rather than "", so a blank value and a missing
                        // field can be told apart later.
                        favProduct.Department = (favorite.fieldDictionary.ContainsKey("Department__c") ? favorite["Department__c"] : "Department__c.DEFAULT") as String;
                        favProduct.Item = (favorite.fieldDictionary.ContainsKey("Item__c") ? favorite["Item__c"] : "Item__c.DEFAULT") as String;
                        // The nested item is read under "Item__r", matching the relationship name
                        // selected in the query; when absent every Item* field below falls back to
                        // "".
                        var itemObject = favorite.fieldDictionary.ContainsKey("Item__r") ? favorite.fieldDictionary["Item__r"] as SalesforceRecord : null;
                        favProduct.ItemName = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Name") ? itemObject["Name"] : "") as String;
                        favProduct.ItemBoth = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Item_both__c") ? itemObject["Item_both__c"] : "") as String;
                        favProduct.ItemCertificateOfConformance = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Certificate_of_Conformance__c") ? itemObject["Certificate_of_Conformance__c"] : "") as String;
                        // The description key comes from _ItemDescription, the same key the scan
                        // methods use, so favorites and scanned items read the same description
                        // field.
                        favProduct.ItemDescription = (itemObject != null && itemObject.fieldDictionary.ContainsKey(_ItemDescription) ? itemObject[_ItemDescription] : "") as String;
                        favProduct.ItemDescriptionFR = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Description_FR__c") ? itemObject["Description_FR__c"] : "") as String;
                        favProduct.ItemHarmonyItem = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Harmony_Item__c") ? itemObject["Harmony_Item__c"] : "") as String;
                        favProduct.ItemIcon = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Icon__c") ? itemObject["Icon__c"] : "") as String;
                        favProduct.ItemType = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Item_Type__c") ? itemObject["Item_Type__c"] : "") as String;
                        favProduct.ItemMSDS = (itemObject != null && itemObject.fieldDictionary.ContainsKey("MSDS__c") ? itemObject["MSDS__c"] : "") as String;
                        favProduct.ItemPrimaryUOM = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Primary_UOM__c") ? itemObject["Primary_UOM__c"] : "") as String;
                        favProduct.ItemServitrax = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Servitrax__c") ? itemObject["Servitrax__c"] : "") as String;
                        favProduct.ItemTechnicalSheet = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Technical_Sheet__c") ? itemObject["Technical_Sheet__c"] : "") as String;
                        favProduct.ItemUPC = (itemObject != null && itemObject.fieldDictionary.ContainsKey("UPC__c") ? itemObject["UPC__c"] : "") as String;
                        favProduct.ItemCylinderPicture = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? itemObject["Cylinder_Picture__c"] : "") as String;
                        favProduct.ItemCylinderColor = (itemObject != null && itemObject.fieldDictionary.ContainsKey("Gas_Color__c") ? itemObject["Gas_Color__c"] : "") as String;
                        favProduct.ItemShortDescription = (itemObject != null && itemObject.fieldDictionary.ContainsKey(_ItemShortDescription) ? itemObject[_ItemShortDescription] : "") as String;
                        favProduct.Site = (favorite.fieldDictionary.ContainsKey("Site__c") ? favorite["Site__c"] : "Site__c.DEFAULT") as String;
                        // A missing target quantity defaults to the string "1", so a favorite
                        // always has a quantity to show.
                        favProduct.TargetQuantity = (favorite.fieldDictionary.ContainsKey("Target_Quantity__c") ? favorite["Target_Quantity__c"] : "1") as String;
                        favProduct.User = (favorite.fieldDictionary.ContainsKey("User__c") ? favorite["User__c"] : "User__c.DEFAULT") as String;
                        // The list description is read from the favorite record itself, not from
                        // the nested item.
                        favProduct.ItemListDescription = (favorite.fieldDictionary.ContainsKey("List_Description__c") ? favorite["List_Description__c"] : "") as String;
                        newFavoriteProducts.Add(favProduct);
                    }
                }
            }
            // Records keep the query's ORDER BY Item__r.Name order, so the page gets favorites
            // already sorted by item name.
            return newFavoriteProducts;
            #endregion
        }
    }

}
