/*
 * Runs a customer/site search against the Salesforce custom web service RetrieveOrderDetailData
 * and copies the first returned record into the caller's ALCOrderDetailData. The caller's object
 * is changed in place. Payment and shipment methods are parsed from pipe-delimited strings, four
 * site lists become dictionaries of ALCSite keyed by record id, and departments are grouped by the
 * id of their site. After a successful call, the filled data is passed back to the source page
 * when that page is exactly a PG_SelectCustomer, so that page is initialized only after every
 * dictionary has been assigned. On a failed or errored call nothing is changed and the page is not
 * called.
 */
using System;
using System.Collections.Generic;
using Dalvotra.SalesforceConnect;
using Xamarin.Forms;
using Plugin.Settings;
using Plugin.Media;
using ZXing.Net.Mobile.Forms;
using ZXing;
using Plugin.Settings.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Pages;
using XamForms.Controls;

namespace DorsaTra.AlexMobile
{
    public partial class CurrentSession
    {
        /// <summary>
        /// The service call is synchronous, so the caller blocks until the response arrives. When
        /// refreshInServitrax is false, "false" is sent regardless of the app setting. inventoryESR
        /// is sent through bool.ToString(), so the service receives "True" or "False" with a
        /// capital first letter. searchParameter is passed through unchanged and also forwarded to
        /// the page at the end.
        /// </summary>
        public void RetrieveODDfromServer(object sourcePage, ALCOrderDetailData orderDetailData, string searchParameter, bool inventoryESR = false, bool refreshInServitrax = true)
        {
            string refreshServitrax;
            if(refreshInServitrax)
            {
                // The stored setting value is sent as it is, with no parsing or case
                // normalisation, so the service sees exactly what was saved under
                // RefreshServitrax.
                refreshServitrax = DependencyService.Get<IApp>().GetSettings("RefreshServitrax");
            }
            else
            {
                refreshServitrax = "false";
            }
            // Every value is sent as a string. returnSiteId, longitude and latitude go as the
            // literal text "null", and retrieveSites is always "true", so this search never
            // filters by location or by a returned site.
            SoapPod wserv = Salesforce.SoapAPI.CallCustomWebService("RetrieveOrderDetailData", new Dictionary<string, string>()
            {
                { "userType", App.Session.GetUserType().ToString() },
                { "returnSiteId", "null" },
                { "retrieveSites", "true" },
                { "longitude", "null" },
                { "latitude", "null" },
                { "searchParameter", searchParameter },
                { "inventoryESR", inventoryESR.ToString() },
                { "refreshServitrax", refreshServitrax }
            });

            // Everything below, including the page callback, sits inside this check, so a failed
            // or errored call leaves orderDetailData exactly as it was.
            if (wserv.Success && !wserv.HasError)
            {
                Dalvotra.SalesforceConnect.QueryResult qr = wserv.ResponseObject as Dalvotra.SalesforceConnect.QueryResult;

                // Only the first record is read. When the query returns no records, the fields of
                // orderDetailData keep their previous values, but the page callback further down
                // still runs.
                if (qr.size > 0)
                {
                    Dalvotra.SalesforceConnect.SalesforceRecord retrievedRecord = qr.records[0];
                    // A missing PaymentMethod or ShipmentMethod key yields "", which Split turns
                    // into a single empty entry. That entry has one part, not two, so it adds
                    // nothing and the resulting dictionary is empty.
                    string paymentMethodList = (retrievedRecord.fieldDictionary.ContainsKey("PaymentMethod") ? retrievedRecord["PaymentMethod"] : "") as string;
                    string shipMethodList = (retrievedRecord.fieldDictionary.ContainsKey("ShipmentMethod") ? retrievedRecord["ShipmentMethod"] : "") as string;
                    string globalCustomersTooManyResults = (retrievedRecord.fieldDictionary.ContainsKey("globalCustomersTooManyResults") ? retrievedRecord["globalCustomersTooManyResults"] : "") as string;

                    // The flag is reset on each call so an earlier true does not carry over. Only
                    // the exact lowercase text "true" sets it, so "True" or "1" leave it false.
                    orderDetailData.globalCustomersLimitExceeded = false;
                    if (!string.IsNullOrEmpty(globalCustomersTooManyResults) && globalCustomersTooManyResults == "true")
                    {
                        orderDetailData.globalCustomersLimitExceeded = true;
                    }

                    object[] allSites = null;
                    // The service may return a list field either as an array or as a single
                    // record. A single record is wrapped in a one-element array so the mapping
                    // loops below handle both shapes the same way. A missing key leaves allSites
                    // null.
                    if (retrievedRecord.fieldDictionary.ContainsKey("SiteList"))
                    {
                        if (!retrievedRecord.fieldDictionary["SiteList"].GetType().IsArray)
                        {
                            allSites = new object[] { retrievedRecord["SiteList"] as SalesforceRecord };
                        }
                        else
                        {
                            allSites = (retrievedRecord.fieldDictionary.ContainsKey("SiteList") ? retrievedRecord["SiteList"] : null) as object[];
                        }
                    }
                    
                    // Same wrapping as for SiteList, applied to the my-customers list.
                    object[] mySites = null;
                    if (retrievedRecord.fieldDictionary.ContainsKey("SiteListMyCustomers"))
                    {
                        if (!retrievedRecord.fieldDictionary["SiteListMyCustomers"].GetType().IsArray)
                        {
                            mySites = new object[] { retrievedRecord["SiteListMyCustomers"] as SalesforceRecord };
                        }
                        else
                        {
                            mySites = (retrievedRecord.fieldDictionary.ContainsKey("SiteListMyCustomers") ? retrievedRecord["SiteListMyCustomers"] : null) as object[];
                        }
                    }

                    // Same wrapping, applied to the global-customers list.
                    object[] gSites = null;
                    if (retrievedRecord.fieldDictionary.ContainsKey("SiteListGlobalCustomers"))
                    {
                        if (!retrievedRecord.fieldDictionary["SiteListGlobalCustomers"].GetType().IsArray)
                        {
                            gSites = new object[] { retrievedRecord["SiteListGlobalCustomers"] as SalesforceRecord };
                        }
                        else
                        {
                            gSites = (retrievedRecord.fieldDictionary.ContainsKey("SiteListGlobalCustomers") ? retrievedRecord["SiteListGlobalCustomers"] : null) as object[];
                        }
                    }

                    // Same wrapping, applied to the radius-customers list.
                    object[] rSites = null;
                    if (retrievedRecord.fieldDictionary.ContainsKey("SiteListRadiusCustomers"))
                    {
                        if (!retrievedRecord.fieldDictionary["SiteListRadiusCustomers"].GetType().IsArray)
                        {
                            rSites = new object[] { retrievedRecord["SiteListRadiusCustomers"] as SalesforceRecord };
                        }
                        else
                        {
                            rSites = (retrievedRecord.fieldDictionary.ContainsKey("SiteListRadiusCustomers") ? retrievedRecord["SiteListRadiusCustomers"] : null) as object[];
                        }
                    }

                    // Department records go through the same single-or-array wrapping before being
                    // grouped by site below.
                    object[] deptSiteL = null;

                    if (retrievedRecord.fieldDictionary.ContainsKey("DepartmentsWithSiteList"))
                    {
                        if (!retrievedRecord.fieldDictionary["DepartmentsWithSiteList"].GetType().IsArray)
                        {
                            deptSiteL = new object[] { retrievedRecord["DepartmentsWithSiteList"] as SalesforceRecord };
                        }
                        else
                        {
                            deptSiteL = (retrievedRecord.fieldDictionary.ContainsKey("DepartmentsWithSiteList") ? retrievedRecord["DepartmentsWithSiteList"] : null) as object[];
                        }
                    }

                    // An absent list counts as length 0. Its loop is then skipped, but an empty
                    // dictionary is still assigned, so after a non-empty response these properties
                    // are never left null by this method.
                    int allSitesLength = (allSites != null) ? allSites.Length : 0;
                    int siteMyCustomersLength = (mySites != null) ? mySites.Length : 0;
                    int siteGlobalCustomersLength = (gSites != null) ? gSites.Length : 0;
                    int siteRadiusCustomersLength = (rSites != null) ? rSites.Length : 0;
                    int deptSiteLength = (deptSiteL != null) ? deptSiteL.Length : 0;
                    
                    // Each pipe-separated entry is expected as "label,key" and stored with the
                    // second part as the key. For example, "Cash,01|Card,02" becomes
                    // {"01":"Cash","02":"Card"}. Entries without exactly one comma, such as "" or
                    // "a,b,c", are skipped. Two entries with the same second part make
                    // Dictionary.Add throw ArgumentException.
                    Dictionary<string, string> paymentMethods = new Dictionary<string, string>();
                    foreach (string payment in paymentMethodList.Split('|'))
                    {
                        string[] sites = payment.Split(',');
                        if (sites.Length == 2)
                        {
                            paymentMethods.Add(sites[1], sites[0]);
                        }
                    }
                    orderDetailData.PaymentMethods = paymentMethods;

					// Shipment methods use the same "label,key" pipe format and the same rules for
					// malformed entries and repeated keys as the payment methods above.
					Dictionary<string, string> shippingMethods = new Dictionary<string, string>();
					foreach (string shipMethod in shipMethodList.Split('|'))
					{
						string[] shipM = shipMethod.Split(',');
						if (shipM.Length == 2)
						{
							shippingMethods.Add(shipM[1], shipM[0]);
						}
					}
					orderDetailData.ShipmentMethods = shippingMethods;

                    // Sites are keyed by their Salesforce record id, so an id repeated within one
                    // list makes Add throw. The four site loops use identical field mapping, so a
                    // change to one mapping has to be repeated in all four to keep the
                    // dictionaries consistent.
                    Dictionary<string, ALCSite> sitesRecords = new Dictionary<string, ALCSite>();
                    if (allSitesLength > 0)
                    {
                        
                        // The foreach casts each element to SalesforceRecord. Wrapped single
                        // values and array members are therefore expected to be records.
                        foreach (SalesforceRecord sItem in allSites)
                        {
                             ALCSite newSite = new ALCSite();
                            
                            newSite.id = sItem.SFDC_ID;

                            // Name and Number are both filled from the same "Name" field. A
                            // missing key or a non-string value gives null.
                            newSite.Name = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;
                            newSite.Number = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;

                            // The account number comes from the related Account__r record nested
                            // inside the site. It is null when that relation or its
                            // Oracle_Account_Number__c field is absent.
                            var account = sItem.fieldDictionary.ContainsKey("Account__r") ? sItem["Account__r"] as SalesforceRecord : null;
                            newSite.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? account["Oracle_Account_Number__c"] as string : null;

                            // The street is stored bare, while city, province, country and postal
                            // code each get a leading ", ". Concatenating the five in order
                            // therefore gives "Street, City, Province, Country, Postal", and
                            // absent parts contribute "". A missing street is "" rather than null.
                            newSite.AddressStreet = sItem.fieldDictionary.ContainsKey("Address__c") ? (sItem.fieldDictionary["Address__c"] as string) : "";
                            // String concatenation converts the value to text, so a non-string
                            // value is kept as its string form instead of becoming null, unlike
                            // the "as string" fields.
                            newSite.AddressCity = sItem.fieldDictionary.ContainsKey("City__c") ? ", " + sItem.fieldDictionary["City__c"] : "";
                            newSite.AddressProvince = sItem.fieldDictionary.ContainsKey("Province__c") ? ", " + sItem.fieldDictionary["Province__c"] : "";
                            newSite.AddressCountry = sItem.fieldDictionary.ContainsKey("Address_Country__c") ? ", " + sItem.fieldDictionary["Address_Country__c"] : "";
                            newSite.AddressPostalCode = sItem.fieldDictionary.ContainsKey("Postal_Code__c") ? ", " + sItem.fieldDictionary["Postal_Code__c"] : "";

                            // The remaining fields are copied as strings with no parsing.
                            // PORequired, Calendar and NextDelivery keep the service's text form,
                            // and each is null when the key is missing.
                            newSite.PORequired = sItem.fieldDictionary.ContainsKey("PO_Required__c") ? sItem.fieldDictionary["PO_Required__c"] as string : null;
                            newSite.LocationID = sItem.fieldDictionary.ContainsKey("Location_ID__c") ? sItem.fieldDictionary["Location_ID__c"] as string : null;

                            newSite.Calendar = sItem.fieldDictionary.ContainsKey("Calendar__c") ? sItem.fieldDictionary["Calendar__c"] as string : null;
                            newSite.NextDelivery = sItem.fieldDictionary.ContainsKey("Next_Delivery__c") ? sItem.fieldDictionary["Next_Delivery__c"] as string : null;

                            newSite.PaymentTerms = sItem.fieldDictionary.ContainsKey("Payment_Terms__c") ? sItem.fieldDictionary["Payment_Terms__c"] as string : null;
                            
                            sitesRecords.Add(newSite.id, newSite);
                        }
                    }
                    // This replaces any earlier SiteRecords, even with an empty dictionary when
                    // SiteList was absent.
                    orderDetailData.SiteRecords = sitesRecords;

                    // My-customers sites are mapped field for field like the main site list into
                    // their own dictionary, with the same repeated-id rule.
                    Dictionary<string, ALCSite> sitesMyCustomersRecords = new Dictionary<string, ALCSite>();
                    if (siteMyCustomersLength > 0)
                    {
                        // Elements are cast to SalesforceRecord here as well, so every entry in
                        // this list must be a record.
                        foreach (SalesforceRecord sItem in mySites)
                        {
                            ALCSite newSite = new ALCSite();

                            newSite.id = sItem.SFDC_ID;

                            newSite.Name = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;
                            newSite.Number = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;

                            var account = sItem.fieldDictionary.ContainsKey("Account__r") ? sItem["Account__r"] as SalesforceRecord : null;
                            newSite.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? account["Oracle_Account_Number__c"] as string : null;

                            newSite.AddressStreet = sItem.fieldDictionary.ContainsKey("Address__c") ? (sItem.fieldDictionary["Address__c"] as string) : "";
                            newSite.AddressCity = sItem.fieldDictionary.ContainsKey("City__c") ? ", " + sItem.fieldDictionary["City__c"] : "";
                            newSite.AddressProvince = sItem.fieldDictionary.ContainsKey("Province__c") ? ", " + sItem.fieldDictionary["Province__c"] : "";
                            newSite.AddressCountry = sItem.fieldDictionary.ContainsKey("Address_Country__c") ? ", " + sItem.fieldDictionary["Address_Country__c"] : "";
                            newSite.AddressPostalCode = sItem.fieldDictionary.ContainsKey("Postal_Code__c") ? ", " + sItem.fieldDictionary["Postal_Code__c"] : "";

                            newSite.PORequired = sItem.fieldDictionary.ContainsKey("PO_Required__c") ? sItem.fieldDictionary["PO_Required__c"] as string : null;
                            newSite.LocationID = sItem.fieldDictionary.ContainsKey("Location_ID__c") ? sItem.fieldDictionary["Location_ID__c"] as string : null;

                            newSite.Calendar = sItem.fieldDictionary.ContainsKey("Calendar__c") ? sItem.fieldDictionary["Calendar__c"] as string : null;
                            newSite.NextDelivery = sItem.fieldDictionary.ContainsKey("Next_Delivery__c") ? sItem.fieldDictionary["Next_Delivery__c"] as string : null;

                            newSite.PaymentTerms = sItem.fieldDictionary.ContainsKey("Payment_Terms__c") ? sItem.fieldDictionary["Payment_Terms__c"] as string : null;

                            // Keyed by record id; the same site can also appear in the other three
                            // dictionaries, because each list is built independently.
                            sitesMyCustomersRecords.Add(newSite.id, newSite);
                        }
                    }
                    // Assigned even when empty, replacing the previous my-customers result.
                    orderDetailData.SiteMyCustomersRecords = sitesMyCustomersRecords;

                    // Global-customers sites follow the same mapping. The
                    // globalCustomersLimitExceeded flag set above lets consumers tell a capped
                    // list from a complete one.
                    Dictionary<string, ALCSite> siteGlobalCustomersRecords = new Dictionary<string, ALCSite>();
                    if (siteGlobalCustomersLength > 0)
                    {
                        foreach (SalesforceRecord sItem in gSites)
                        {
                            ALCSite newSite = new ALCSite();

                            newSite.id = sItem.SFDC_ID;

                            newSite.Name = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;
                            newSite.Number = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;

                            var account = sItem.fieldDictionary.ContainsKey("Account__r") ? sItem["Account__r"] as SalesforceRecord : null;
                            newSite.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? account["Oracle_Account_Number__c"] as string : null;

                            newSite.AddressStreet = sItem.fieldDictionary.ContainsKey("Address__c") ? (sItem.fieldDictionary["Address__c"] as string) : "";
                            newSite.AddressCity = sItem.fieldDictionary.ContainsKey("City__c") ? ", " + sItem.fieldDictionary["City__c"] : "";
                            newSite.AddressProvince = sItem.fieldDictionary.ContainsKey("Province__c") ? ", " + sItem.fieldDictionary["Province__c"] : "";
                            newSite.AddressCountry = sItem.fieldDictionary.ContainsKey("Address_Country__c") ? ", " + sItem.fieldDictionary["Address_Country__c"] : "";
                            newSite.AddressPostalCode = sItem.fieldDictionary.ContainsKey("Postal_Code__c") ? ", " + sItem.fieldDictionary["Postal_Code__c"] : "";

                            newSite.PORequired = sItem.fieldDictionary.ContainsKey("PO_Required__c") ? sItem.fieldDictionary["PO_Required__c"] as string : null;
                            newSite.LocationID = sItem.fieldDictionary.ContainsKey("Location_ID__c") ? sItem.fieldDictionary["Location_ID__c"] as string : null;

                            newSite.Calendar = sItem.fieldDictionary.ContainsKey("Calendar__c") ? sItem.fieldDictionary["Calendar__c"] as string : null;
                            newSite.NextDelivery = sItem.fieldDictionary.ContainsKey("Next_Delivery__c") ? sItem.fieldDictionary["Next_Delivery__c"] as string : null;

                            newSite.PaymentTerms = sItem.fieldDictionary.ContainsKey("Payment_Terms__c") ? sItem.fieldDictionary["Payment_Terms__c"] as string : null;

                            siteGlobalCustomersRecords.Add(newSite.id, newSite);
                        }
                    }
                    // Assigned even when empty, replacing the previous global-customers result.
                    orderDetailData.SiteGlobalCustomersRecords = siteGlobalCustomersRecords;

                    // Radius-customers sites follow the same mapping into a fourth dictionary.
                    Dictionary<string, ALCSite> siteRadiusCustomersRecords = new Dictionary<string, ALCSite>();
                    if (siteRadiusCustomersLength > 0)
                    {
                        foreach (SalesforceRecord sItem in rSites)
                        {
                            ALCSite newSite = new ALCSite();

                            newSite.id = sItem.SFDC_ID;

                            newSite.Name = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;
                            newSite.Number = sItem.fieldDictionary.ContainsKey("Name") ? sItem.fieldDictionary["Name"] as string : null;

                            var account = sItem.fieldDictionary.ContainsKey("Account__r") ? sItem["Account__r"] as SalesforceRecord : null;
                            newSite.AccountNumber = account != null && account.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? account["Oracle_Account_Number__c"] as string : null;

                            newSite.AddressStreet = sItem.fieldDictionary.ContainsKey("Address__c") ? (sItem.fieldDictionary["Address__c"] as string) : "";
                            newSite.AddressCity = sItem.fieldDictionary.ContainsKey("City__c") ? ", " + sItem.fieldDictionary["City__c"] : "";
                            newSite.AddressProvince = sItem.fieldDictionary.ContainsKey("Province__c") ? ", " + sItem.fieldDictionary["Province__c"] : "";
                            newSite.AddressCountry = sItem.fieldDictionary.ContainsKey("Address_Country__c") ? ", " + sItem.fieldDictionary["Address_Country__c"] : "";
                            newSite.AddressPostalCode = sItem.fieldDictionary.ContainsKey("Postal_Code__c") ? ", " + sItem.fieldDictionary["Postal_Code__c"] : "";

                            newSite.PORequired = sItem.fieldDictionary.ContainsKey("PO_Required__c") ? sItem.fieldDictionary["PO_Required__c"] as string : null;
                            newSite.LocationID = sItem.fieldDictionary.ContainsKey("Location_ID__c") ? sItem.fieldDictionary["Location_ID__c"] as string : null;

                            newSite.Calendar = sItem.fieldDictionary.ContainsKey("Calendar__c") ? sItem.fieldDictionary["Calendar__c"] as string : null;
                            newSite.NextDelivery = sItem.fieldDictionary.ContainsKey("Next_Delivery__c") ? sItem.fieldDictionary["Next_Delivery__c"] as string : null;

                            newSite.PaymentTerms = sItem.fieldDictionary.ContainsKey("Payment_Terms__c") ? sItem.fieldDictionary["Payment_Terms__c"] as string : null;

                            siteRadiusCustomersRecords.Add(newSite.id, newSite);
                        }
                    }
                    // Assigned even when empty, replacing the previous radius-customers result.
                    orderDetailData.SiteRadiusCustomersRecords = siteRadiusCustomersRecords;

                    // Departments are grouped by the id of their parent site, so one key holds
                    // every department returned for that site, in response order.
                    Dictionary<string, List<ALCDepartment>> deptSitesRecords = new Dictionary<string, List<ALCDepartment>>();
                    if (deptSiteLength > 0)
                    {
                        foreach (SalesforceRecord sItem in deptSiteL)
                        {
                            ALCDepartment newDeptSite = new ALCDepartment();

                            newDeptSite.id = sItem.SFDC_ID;

                            // The dotted keys "Contact__r.Name" and "Site__r.Name" are looked up
                            // as flat keys in the record's field dictionary. When a key is
                            // missing, the stored value is the literal placeholder text such as
                            // "Contact__r.Name_DEFAULT", not null or "".
                            newDeptSite.Name = (sItem.fieldDictionary.ContainsKey("Name") ? sItem["Name"] : "") as string;
                            newDeptSite.Contact = (sItem.fieldDictionary.ContainsKey("Contact__r.Name") ? sItem["Contact__r.Name"] : "Contact__r.Name_DEFAULT") as string;
                            newDeptSite.Site = (sItem.fieldDictionary.ContainsKey("Site__r.Name") ? sItem["Site__r.Name"] : "Site__r.Name_DEFAULT") as string;
                            newDeptSite.GPSLocation = (sItem.fieldDictionary.ContainsKey("GPS_Location__c") ? sItem["GPS_Location__c"] : "GPS_Location__c_DEFAULT") as string;

                            // The site id read here is the grouping key. A department with no
                            // Site__c, or an empty one, is left out of the result.
                            string siteRecordID = (sItem.fieldDictionary.ContainsKey("Site__c") ? sItem["Site__c"] : "") as string;

                            if (!string.IsNullOrEmpty(siteRecordID))
                            {
                                // The first department seen for a site creates that site's list,
                                // and later ones are appended to it.
                                if (!deptSitesRecords.ContainsKey(siteRecordID))
                                {
                                    deptSitesRecords.Add(siteRecordID, new List<ALCDepartment>());
                                }

                                // The list is a reference type, so adding to deptList updates the
                                // list already held in the dictionary.
                                List<ALCDepartment> deptList = deptSitesRecords[siteRecordID];
                                deptList.Add(newDeptSite);
                                deptSitesRecords[siteRecordID] = deptList;
                            }
                        }
                    }
                    // Assigned even when empty, replacing the previous department grouping.
                    orderDetailData.DepartmentsWithSitesRecords = deptSitesRecords;
                }

                // The exact-type comparison matches only PG_SelectCustomer itself, not a subclass
                // of it. This runs after every assignment above, and it also runs when the query
                // returned no records, in which case the page receives the unchanged data.
                if (sourcePage != null && sourcePage.GetType() == typeof(PG_SelectCustomer))
                {
                    (sourcePage as PG_SelectCustomer).InitializeSelectCustomer(orderDetailData, searchParameter);
                }
            }
        }
    }
}
