/*
 * Pulls item, favourite and order-history data from Salesforce and turns the generic response
 * records into ALCFavoriteProduct, ALCItem, ALCOrder and ALCOrderLineItem objects for the order,
 * list, barcode, history and POD pages. Every fetch goes through Salesforce.SoapAPI, either as a
 * named custom web service call or as a raw query, and a failed or errored response always yields
 * an empty list rather than an exception. The Retrieve… and PODRetrieveOrders methods are thin
 * bridges: they call the matching SF… fetcher synchronously and pass the result straight to a page
 * method. Favourites feed the item list: RetrieveItemsForDepartment rebuilds ALCItem objects from
 * favourite rows, and SFGetOrderHistoryList reuses favourites to fill each line item's list
 * description.
 */
using Dalvotra.SalesforceConnect;
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Threading;

namespace DorsaTra.AlexMobile
{
	public partial class CurrentSession
	{
        #region Retrieve Database READ Methods

        /// <summary>
        /// Fetches favourite rows for a site and department and copies each record, plus its
        /// embedded Item__r child record, into an ALCFavoriteProduct. A missing top-level field
        /// gets a fixed placeholder string, while a missing Item__r field becomes an empty string.
        /// </summary>
        public List<ALCFavoriteProduct> SFGetFavoritesSiteList(string siteId, string selectedDepartment = null)
        {
            SoapController soapAPI = Salesforce.SoapAPI;
            string functionName = "RetrieveFavoritesSiteList";
            Dictionary<string, string> functionParameters = new Dictionary<string, string>();
            // The user type is sent as its enum name text, so the server can answer differently
            // per role.
            functionParameters.Add("userType", App.Session.GetUserType().ToString());
            functionParameters.Add("siteId", siteId);
            // selectedDepartment may be null, and it is then stored as a null dictionary value
            // rather than being left out.
            functionParameters.Add("selectedDepartment", selectedDepartment);
            SoapPod res = soapAPI.CallCustomWebService(functionName, functionParameters);

            List<ALCFavoriteProduct> objs = new List<ALCFavoriteProduct>();

            // Success must be true and HasError false; any other combination returns the empty
            // list built just above.
            if ((!(res.Success && !(res.HasError))))
            {
                return objs;
            }

            QueryResult queryResult = (res.ResponseObject as QueryResult);
            // A result with size zero skips the loop and returns the empty list.
            if ((queryResult.size > 0))
            {
                foreach (SalesforceRecord sdo in queryResult.records)
                {
                    // The query results are passed back as a generic SalesforceRecord and can be queried as a Dictionary based on the queried fields
                    ALCFavoriteProduct marketo = new ALCFavoriteProduct();
                    marketo.id = sdo.SFDC_ID;
                    // The "as string" cast turns a present value that isn't a string into null
                    // rather than the fallback text.
                    marketo.Name = ((sdo.fieldDictionary.ContainsKey("Name")) ? sdo["Name"] : "") as string;
                    marketo.Department = ((sdo.fieldDictionary.ContainsKey("Department__c")) ? sdo["Department__c"] : "Department__c.DEFAULT") as string;
                    marketo.Item = ((sdo.fieldDictionary.ContainsKey("Item__c")) ? sdo["Item__c"] : "Item__c.DEFAULT") as string;

                    // Get Item childobject
                    SalesforceRecord ap = (((sdo.fieldDictionary.ContainsKey("Item__r")) ? sdo["Item__r"] : null) as SalesforceRecord);
                    marketo.ItemName = ((ap != null && ap.fieldDictionary.ContainsKey("Name")) ? ap["Name"] : "") as string;
                    marketo.ItemBoth = ((ap != null && ap.fieldDictionary.ContainsKey("Item_both__c")) ? ap["Item_both__c"] : "") as string;
                    marketo.ItemCertificateOfConformance = ((ap != null && ap.fieldDictionary.ContainsKey("Certificate_of_Conformance__c")) ? ap["Certificate_of_Conformance__c"] : "") as string;
                    // The key read here is whatever field name _ItemDescription holds, so the
                    // description language follows that field rather than a fixed name.
                    marketo.ItemDescription = ((ap != null && ap.fieldDictionary.ContainsKey(this._ItemDescription)) ? ap[this._ItemDescription] : "") as string;
                    marketo.ItemDescriptionFR = ((ap != null && ap.fieldDictionary.ContainsKey("Description_FR__c")) ? ap["Description_FR__c"] : "") as string;
                    marketo.ItemHarmonyItem = ((ap != null && ap.fieldDictionary.ContainsKey("Harmony_Item__c")) ? ap["Harmony_Item__c"] : "") as string;
                    marketo.ItemIcon = ((ap != null && ap.fieldDictionary.ContainsKey("Icon__c")) ? ap["Icon__c"] : "") as string;
                    marketo.ItemType = ((ap != null && ap.fieldDictionary.ContainsKey("Item_Type__c")) ? ap["Item_Type__c"] : "") as string;
                    marketo.ItemMSDS = ((ap != null && ap.fieldDictionary.ContainsKey("MSDS__c")) ? ap["MSDS__c"] : "") as string;
                    marketo.ItemPrimaryUOM = ((ap != null && ap.fieldDictionary.ContainsKey("Primary_UOM__c")) ? ap["Primary_UOM__c"] : "") as string;
                    marketo.ItemServitrax = ((ap != null && ap.fieldDictionary.ContainsKey("Servitrax__c")) ? ap["Servitrax__c"] : "") as string;
                    marketo.ItemTechnicalSheet = ((ap != null && ap.fieldDictionary.ContainsKey("Technical_Sheet__c")) ? ap["Technical_Sheet__c"] : "") as string;
                    marketo.ItemUPC = ((ap != null && ap.fieldDictionary.ContainsKey("UPC__c")) ? ap["UPC__c"] : "") as string;
                    marketo.ItemCylinderPicture = ((ap != null && ap.fieldDictionary.ContainsKey("Cylinder_Picture__c")) ? ap["Cylinder_Picture__c"] : "") as string;
                    marketo.ItemCylinderColor = ((ap != null && ap.fieldDictionary.ContainsKey("Gas_Color__c")) ? ap["Gas_Color__c"] : "") as string;
                    // As with the description, the short description key comes from
                    // _ItemShortDescription.
                    marketo.ItemShortDescription = ((ap != null && ap.fieldDictionary.ContainsKey(this._ItemShortDescription)) ? ap[this._ItemShortDescription] : "") as string;

                    marketo.Site = ((sdo.fieldDictionary.ContainsKey("Site__c")) ? sdo["Site__c"] : "Site__c.DEFAULT") as string;
                    // A missing target quantity defaults to the text "1", not to a placeholder
                    // like the other top-level fields.
                    marketo.TargetQuantity = ((sdo.fieldDictionary.ContainsKey("Target_Quantity__c")) ? sdo["Target_Quantity__c"] : "1") as string;
                    marketo.User = ((sdo.fieldDictionary.ContainsKey("User__c")) ? sdo["User__c"] : "User__c.DEFAULT") as string;

                    // The list description comes from the favourite record itself, not from the
                    // Item__r child.
                    marketo.ItemListDescription = ((sdo.fieldDictionary.ContainsKey("List_Description__c")) ? sdo["List_Description__c"] : "") as string;

                    // Add new object to collection
                    objs.Add(marketo);
                }
            }
            return objs;
        }

        /// <summary>
        /// Builds the order page's item catalogue from the department's favourites and splits it by
        /// item type before handing it to the page.
        /// </summary>
        public void RetrieveItemsForDepartment(PG_Order orderPage, string selectedDepartment)
        {
            // siteId is passed as a real null here, so only the department narrows the favourites.
            List<ALCFavoriteProduct> favs = this.SFGetFavoritesSiteList(null, selectedDepartment);
            List<ALCItem> items = new List<ALCItem>();

            foreach (ALCFavoriteProduct fav in favs)
            {
                ALCItem itemObj = new ALCItem();
                // The item id is the favourite's Item__c value, which is "Item__c.DEFAULT" when
                // that field was missing.
                itemObj.id = fav.Item;
                itemObj.Name = fav.ItemName;
                itemObj.ItemBoth = fav.ItemBoth;
                itemObj.CertificateOfConformance = fav.ItemCertificateOfConformance;
                itemObj.Description = fav.ItemDescription;
                itemObj.DescriptionFR = fav.ItemDescriptionFR;
                itemObj.HarmonyItem = fav.ItemHarmonyItem;
                itemObj.Icon = fav.ItemIcon;
                itemObj.ItemType = fav.ItemType;
                itemObj.MSDS = fav.ItemMSDS;
                itemObj.PrimaryUOM = fav.ItemPrimaryUOM;
                itemObj.Servitrax = fav.ItemServitrax;
                itemObj.TechnicalSheet = fav.ItemTechnicalSheet;
                itemObj.UPC = fav.ItemUPC;
                itemObj.ItemCylinderPicture = fav.ItemCylinderPicture;
                itemObj.ItemCylinderColor = fav.ItemCylinderColor;
                itemObj.ItemShortDescription = fav.ItemShortDescription;
                itemObj.ItemListDescription = fav.ItemListDescription;
                // The favourite's target quantity travels with the item, so the order page can use
                // it as the starting amount.
                itemObj.FavouriteTargetQuantity = fav.TargetQuantity;

                items.Add(itemObj);
            }

            Dictionary<string, List<ALCItem>> itemsDictionary = new Dictionary<string, List<ALCItem>>();
            List<ALCItem> gasItems = new List<ALCItem>();
            List<ALCItem> hardGoodItems = new List<ALCItem>();
            // Both keys are always present, even when empty, so the page can index "Gas" and
            // "HardGoods" without checking.
            itemsDictionary.Add("Gas", gasItems);
            itemsDictionary.Add("HardGoods", hardGoodItems);

            foreach (ALCItem thisItem in items)
            {
                // Only "CG" goes to Gas and only "HG" to HardGoods; any other type, including an
                // empty one, is dropped from what the page receives.
                if (thisItem.ItemType == "CG")
                {
                    itemsDictionary["Gas"].Add(thisItem);
                }
                else if (thisItem.ItemType == "HG")
                {
                    itemsDictionary["HardGoods"].Add(thisItem);
                }
            }

            orderPage.InitializeOrder(itemsDictionary);
        }

        /// <summary>
        /// Runs SFGetItems and sends the result to the calling page, picked by its exact runtime
        /// type.
        /// </summary>
        public void RetrieveItemsByClause(object sourcePage, string whereClause, int maxLimit = 0, string itemId = null)
        {
            List<ALCItem> items = SFGetItems(whereClause, maxLimit, itemId);

            if (sourcePage != null)
            {
                // GetType() == typeof matches the exact class only, so a subclass or any other
                // page type gets nothing; items may be null here when maxLimit was exceeded.
                if (sourcePage.GetType() == typeof(PG_MyListAdd))
                {
                    (sourcePage as PG_MyListAdd).DisplayMyListAdd(items);
                }
                if (sourcePage.GetType() == typeof(PG_BarcodeDetail))
                {
                    (sourcePage as PG_BarcodeDetail).GoToOrderScreen(null, items);
                }
            }
        }

        /// <summary>
        /// Loads items either by id through the RetrieveItemInfo service or by a query on Item__c,
        /// then maps each record to an ALCItem.
        /// </summary>
        public List<ALCItem> SFGetItems(string whereClause = "", int maxLimit = 0, string itemId = null)
        {
            SoapPod res = null;
            List<ALCItem> objs = new List<ALCItem>();

            // A non-null itemId takes priority, and whereClause is then ignored.
            if (itemId != null)
            {
                SoapController soapAPI = Salesforce.SoapAPI;
                string functionName = "RetrieveItemInfo";
                Dictionary<string, string> functionParameters = new Dictionary<string, string>();
                functionParameters.Add("itemId", itemId);
                res = soapAPI.CallCustomWebService(functionName, functionParameters);
                if ((!(res.Success && !(res.HasError))))
                {
                    return objs;
                }
            }
            else
            {
                // These fields are appended to the query's field list, so they need a leading
                // comma.
                string additionalFields = ", Cylinder_Picture__c, Gas_Color__c, Short_Description__c, Short_Description_FR__c";
                // whereClause is concatenated as-is after "FROM Item__c", so the caller must
                // supply the WHERE keyword and any quoting; for example "WHERE UPC__c = '123'"
                // gives "... FROM Item__c WHERE UPC__c = '123'", and an empty clause selects every
                // item.
                string query = "SELECT Id, Name, Certificate_of_Conformance__c, Description__c, Description_FR__c, Harmony_Item__c, Icon__c, Item_Type__c, Item_both__c, MSDS__c, Primary_UOM__c, Servitrax__c,Technical_Sheet__c, UPC__c " + additionalFields + " FROM Item__c " + whereClause;
                string name = null;
                string mode = null;
                // name and mode are null and the token is default, so this query cannot be
                // cancelled.
                res = Salesforce.SoapAPI.Query(query, name, mode, default(CancellationToken));
                if ((!(res.Success && !(res.HasError))))
                {
                    return objs;
                }
            }

            QueryResult queryResult = (res.ResponseObject as QueryResult);
            // maxLimit 0 turns the limit off; with maxLimit 1 and three results the method returns
            // null instead of a list, so callers must handle null as "too many matches".
            if (maxLimit > 0 && queryResult.size > maxLimit)
            {
                return null;
            }

            if ((queryResult.size > 0))
            {
                foreach (SalesforceRecord sdo in queryResult.records)
                {
                    // The query results are passed back as a generic SalesforceRecord and can be queried as a Dictionary based on the queried fields
                    ALCItem item = new ALCItem();
                    item.id = sdo.SFDC_ID;
                    item.Name = ((sdo.fieldDictionary.ContainsKey("Name")) ? sdo["Name"] : "") as string;
                    // Unlike favourites, a missing item field here becomes a "<field>.DEFAULT"
                    // placeholder rather than an empty string.
                    item.CertificateOfConformance = ((sdo.fieldDictionary.ContainsKey("Certificate_of_Conformance__c")) ? sdo["Certificate_of_Conformance__c"] : "Certificate_of_Conformance__c.DEFAULT") as string;
                    // The key read is _ItemDescription, but the placeholder text always names
                    // Description__c.
                    item.Description = ((sdo.fieldDictionary.ContainsKey(this._ItemDescription)) ? sdo[this._ItemDescription] : "Description__c.DEFAULT") as string;
                    item.DescriptionFR = ((sdo.fieldDictionary.ContainsKey("Description_FR__c")) ? sdo["Description_FR__c"] : "Description_FR__c.DEFAULT") as string;
                    item.HarmonyItem = ((sdo.fieldDictionary.ContainsKey("Harmony_Item__c")) ? sdo["Harmony_Item__c"] : "Harmony_Item__c.DEFAULT") as string;
                    item.ItemBoth = ((sdo.fieldDictionary.ContainsKey("Item_both__c")) ? sdo["Item_both__c"] : "Item_both__c.DEFAULT") as string;
                    item.Icon = ((sdo.fieldDictionary.ContainsKey("Icon__c")) ? sdo["Icon__c"] : "Icon__c.DEFAULT") as string;

                    item.ItemType = ((sdo.fieldDictionary.ContainsKey("Item_Type__c")) ? sdo["Item_Type__c"] : "Item_Type__c.DEFAULT") as string;
                    item.MSDS = ((sdo.fieldDictionary.ContainsKey("MSDS__c")) ? sdo["MSDS__c"] : "MSDS__c.DEFAULT") as string;
                    item.PrimaryUOM = ((sdo.fieldDictionary.ContainsKey("Primary_UOM__c")) ? sdo["Primary_UOM__c"] : "Primary_UOM__c.DEFAULT") as string;
                    item.Servitrax = ((sdo.fieldDictionary.ContainsKey("Servitrax__c")) ? sdo["Servitrax__c"] : "Servitrax__c.DEFAULT") as string;
                    item.TechnicalSheet = ((sdo.fieldDictionary.ContainsKey("Technical_Sheet__c")) ? sdo["Technical_Sheet__c"] : "Technical_Sheet__c.DEFAULT") as string;
                    item.UPC = ((sdo.fieldDictionary.ContainsKey("UPC__c")) ? sdo["UPC__c"] : "UPC__c.DEFAULT") as string;

                    // The picture, colour and short description fields fall back to empty strings,
                    // not placeholders.
                    item.ItemCylinderPicture = ((sdo.fieldDictionary.ContainsKey("Cylinder_Picture__c")) ? sdo["Cylinder_Picture__c"] : "") as string;
                    item.ItemCylinderColor = ((sdo.fieldDictionary.ContainsKey("Gas_Color__c")) ? sdo["Gas_Color__c"] : "") as string;
                    item.ItemShortDescription = ((sdo.fieldDictionary.ContainsKey(this._ItemShortDescription)) ? sdo[this._ItemShortDescription] : "") as string;

                    // Add new object to collection
                    objs.Add(item);
                }
            }
            return objs;
        }
        #endregion
        
        /// <summary>
        /// Fetches the order history synchronously and hands it straight to the history page.
        /// </summary>
        public void RetrieveOrderHistory(PG_OrderHistory orderHistoryPage)
        {
            List<ALCOrder> orders = SFGetOrderHistoryList();
            orderHistoryPage.DisplayOrderHistory(orders);
        }

        /// <summary>
        /// A null searchParameter shows the full order history; any other value, including an empty
        /// string, is sent to SFGetPODOrderList.
        /// </summary>
        public void PODRetrieveOrders(PG_POD pod, string searchParameter = null)
        {
            List<ALCOrder> orders = new List<ALCOrder>();

            if (searchParameter == null)
            {
                orders = this.SFGetOrderHistoryList();
            }
            else
            {
                orders = this.SFGetPODOrderList(searchParameter);
            }
            pod.DisplayOrders(orders);
        }

        /// <summary>
        /// Calls RetrieveOrderHistory and builds an ALCOrder per record, with its line items keyed
        /// by line item id and each line's item enriched with a list description taken from the
        /// favourites.
        /// </summary>
        public List<ALCOrder> SFGetOrderHistoryList()
        {
            SoapController soapAPI = Salesforce.SoapAPI;
            string functionName = "RetrieveOrderHistory";
            Dictionary<string, string> functionParameters = new Dictionary<string, string>();
            functionParameters.Add("userType", App.Session.GetUserType().ToString());
            SoapPod res = soapAPI.CallCustomWebService(functionName, functionParameters);

            List<ALCOrder> objs = new List<ALCOrder>();

            if ((!(res.Success && !(res.HasError))))
            {
                return objs;
            }
            QueryResult queryResult = (res.ResponseObject as QueryResult);
            if ((queryResult.size > 0))
            {
                // Both favourite lists are loaded once, only when there is at least one order, and
                // reused for every line item below.
                List<ALCFavoriteProduct> lst = this.SFGetFavorites();
                // The site id sent here is the literal text "null", not a null reference.
                List<ALCFavoriteProduct> sites = this.SFGetFavoritesSiteList("null");

                foreach (SalesforceRecord sdo in queryResult.records)
                {
                    // The query results are passed back as a generic SalesforceRecord and can be queried as a Dictionary based on the queried fields
                    ALCOrder olivieri = new ALCOrder();
                    olivieri.Approval = ((sdo.fieldDictionary.ContainsKey("Approval")) ? sdo["Approval"] : "") as string;
                    olivieri.Comment = ((sdo.fieldDictionary.ContainsKey("Comment")) ? sdo["Comment"] : "") as string;
                    olivieri.DocumentNumber = ((sdo.fieldDictionary.ContainsKey("DocumentNumber")) ? sdo["DocumentNumber"] : "") as string;
                    olivieri.OrderDate = ((sdo.fieldDictionary.ContainsKey("OrderCreatedDate")) ? sdo["OrderCreatedDate"] : "") as string;
                    olivieri.OrderTakenBy = ((sdo.fieldDictionary.ContainsKey("OrderTakenBy")) ? sdo["OrderTakenBy"] : "") as string;
                    olivieri.PaymentMethod = ((sdo.fieldDictionary.ContainsKey("PaymentMethod")) ? sdo["PaymentMethod"] : "") as string;
                    olivieri.PO = ((sdo.fieldDictionary.ContainsKey("PO")) ? sdo["PO"] : "") as string;
                    olivieri.ShipmentMethod = ((sdo.fieldDictionary.ContainsKey("ShipmentMethod")) ? sdo["ShipmentMethod"] : "") as string;
                    olivieri.Site = ((sdo.fieldDictionary.ContainsKey("Site")) ? sdo["Site"] : "") as string;
                    olivieri.Status = ((sdo.fieldDictionary.ContainsKey("Status")) ? sdo["Status"] : "") as string;
                    olivieri.Total = ((sdo.fieldDictionary.ContainsKey("Total")) ? sdo["Total"] : "") as string;
                    olivieri.Warehouse = ((sdo.fieldDictionary.ContainsKey("Warehouse")) ? sdo["Warehouse"] : "") as string;

                    // Get Order Items
                    object[] children = null;
                    if (sdo.fieldDictionary.ContainsKey("LineItems"))
                    {
                        // LineItems may arrive as a single record instead of an array, so a lone
                        // record is wrapped in a one-element array to give both shapes the same
                        // loop.
                        if (!sdo.fieldDictionary["LineItems"].GetType().IsArray)
                        {
                            children = new object[] { sdo["LineItems"] as SalesforceRecord };
                        }
                        else
                        {
                            // The key is already known to exist here, so the null branch of this
                            // conditional is never taken.
                            children = ((sdo.fieldDictionary.ContainsKey("LineItems")) ? sdo["LineItems"] : null) as object[];
                        }
                    }
                    // An order without line items still gets an empty dictionary assigned to
                    // LineItems below.
                    int nb_items = children != null ? children.Length : 0;
                    Dictionary<string, ALCOrderLineItem> OrderItems = new Dictionary<string, ALCOrderLineItem>();

                    if ((nb_items > 0))
                    {
                        foreach (SalesforceRecord fija in children)
                        {
                            ALCOrderLineItem tiest = new ALCOrderLineItem();
                            tiest.id = fija.SFDC_ID;
                            tiest.Name = ((fija.fieldDictionary.ContainsKey("Name")) ? fija["Name"] : "") as string;
                            // For depot clerks OrderedQuantity holds the shipped quantity instead
                            // of the ordered one.
                            if (App.Session.GetUserType() == ALCUserType.DepotClerk_User)
                            {
                                // A missing field counts as 0; a present value must be an
                                // invariant-culture number string, so "2.5" gives 2.5, and a
                                // non-numeric or non-string value makes Double.Parse throw.
                                tiest.OrderedQuantity = Double.Parse((fija.fieldDictionary.ContainsKey("Shipped_Quantity__c") ? fija["Shipped_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                tiest.OrderedQuantity = Double.Parse((fija.fieldDictionary.ContainsKey("Ordered_Quantity__c") ? fija["Ordered_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);
                            }
                            tiest.ReturnedQuantity = Double.Parse((fija.fieldDictionary.ContainsKey("Returned_Quantity__c") ? fija["Returned_Quantity__c"] : "0") as string, CultureInfo.InvariantCulture);

                            // Get Item childobject
                            SalesforceRecord dt = (((fija.fieldDictionary.ContainsKey("Item__r")) ? fija["Item__r"] : null) as SalesforceRecord);
                            ALCItem itemObj = new ALCItem();
                            // Without an Item__r child the line keeps a blank ALCItem rather than
                            // null.
                            if (dt != null)
                            {
                                itemObj.id = dt.SFDC_ID;
                                itemObj.Name = ((dt.fieldDictionary.ContainsKey("Name")) ? dt["Name"] : "") as string;
                                itemObj.ItemBoth = ((dt.fieldDictionary.ContainsKey("Item_both__c")) ? dt["Item_both__c"] : "") as string;
                                itemObj.HarmonyItem = ((dt.fieldDictionary.ContainsKey("Harmony_Item__c")) ? dt["Harmony_Item__c"] : "") as string;
                                itemObj.ItemCylinderPicture = ((dt.fieldDictionary.ContainsKey("Cylinder_Picture__c")) ? dt["Cylinder_Picture__c"] : "") as string;
                                itemObj.ItemCylinderColor = ((dt.fieldDictionary.ContainsKey("Gas_Color__c")) ? dt["Gas_Color__c"] : "") as string;
                                itemObj.ItemType = ((dt.fieldDictionary.ContainsKey("Item_Type__c")) ? dt["Item_Type__c"] : "") as string;
                                // Here the description and short description use the fixed names
                                // Description__c and Short_Description__c, not the
                                // _ItemDescription and _ItemShortDescription keys used elsewhere.
                                itemObj.Description = ((dt.fieldDictionary.ContainsKey("Description__c")) ? dt["Description__c"] : "") as string;
                                itemObj.DescriptionFR = ((dt.fieldDictionary.ContainsKey("Description_FR__c")) ? dt["Description_FR__c"] : "") as string;
                                itemObj.PrimaryUOM = ((dt.fieldDictionary.ContainsKey("Primary_UOM__c")) ? dt["Primary_UOM__c"] : "") as string;
                                itemObj.ItemShortDescription = ((dt.fieldDictionary.ContainsKey("Short_Description__c")) ? dt["Short_Description__c"] : "") as string;
                                // Favourites are matched to the line by item Name, not id; when
                                // several match, the last one wins.
                                foreach (ALCFavoriteProduct fav in lst)
                                {
                                    if (fav.ItemName == itemObj.Name)
                                    {
                                        itemObj.ItemListDescription = fav.ItemListDescription;
                                    }
                                }
                                // Site favourites run after the general favourites and overwrite
                                // the description only when theirs is non-empty; for example, if a
                                // general favourite gives "A" and a site entry gives "", the line
                                // keeps "A".
                                foreach (ALCFavoriteProduct s in sites)
                                {
                                    if (s.ItemName == itemObj.Name && !string.IsNullOrEmpty(s.ItemListDescription))
                                    {
                                        itemObj.ItemListDescription = s.ItemListDescription;
                                    }
                                }
                            }
                            tiest.ItemObject = itemObj;
                            // Keys are line item ids, so a duplicate id in one order makes
                            // Dictionary.Add throw.
                            OrderItems.Add(fija.SFDC_ID, tiest);
                        }
                    }
                    olivieri.LineItems = OrderItems;

                    olivieri.OrderTakenByName = ((sdo.fieldDictionary.ContainsKey("OrderTakenByName")) ? sdo["OrderTakenByName"] : "") as string;
                    olivieri.SiteName = ((sdo.fieldDictionary.ContainsKey("SiteName")) ? sdo["SiteName"] : "") as string;
                    olivieri.SiteNumber = ((sdo.fieldDictionary.ContainsKey("SiteNumber")) ? sdo["SiteNumber"] : "") as string;
                    olivieri.AccountNumber = ((sdo.fieldDictionary.ContainsKey("AccountNumber")) ? sdo["AccountNumber"] : "") as string;
                    olivieri.Name = ((sdo.fieldDictionary.ContainsKey("Name")) ? sdo["Name"] : "") as string;

                    // Add new object to collection
                    objs.Add(olivieri);
                }
            }
            return objs;
        }
    }
}
