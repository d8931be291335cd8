/*
 * Fetches one order-detail payload from a custom Salesforce SOAP web service and converts it into
 * an ALCOrderDetailData object, which is then handed to whichever page asked for it. The first
 * returned record carries packed payment and shipment strings plus several embedded record lists:
 * all sites, my-customer sites, global-customer sites, radius-customer sites, departments and
 * warehouses. Each list is normalised to an array, mapped into site, department or warehouse
 * dictionaries, and stored on the result. For End_User sessions opened from the order pages,
 * warehouse distances are computed with the haversine formula. That calculation reads, and in one
 * branch overwrites, the shared session fields _userPosition, _warehouseLatitude and
 * _warehouseLongitude. Results leave only through a type-matched callback on sourcePage; a failed
 * call returns without calling the page at all.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using Dalvotra.SalesforceConnect;
using Plugin.Settings.Abstractions;

using Plugin.Settings;

namespace DorsaTra.AlexMobile
{
    public partial class CurrentSession
    {
        /// <summary>
        /// Being async void with no await in its body, this runs to completion on the caller's
        /// thread, and callers can neither await it nor catch its exceptions. The only output is
        /// the callback to sourcePage at the end. A null refreshInServirtrax means the stored
        /// "RefreshServitrax" setting is used instead. Empty location or site-id arguments are sent
        /// to the service as the literal text "null", not omitted.
        /// </summary>
        public async void RetrieveOrderDetailData(Object sourcePage, String returnSiteId = null, String retrieveSites = null, 
            String longitude = null, String latitude = null, Boolean inventoryESR = false, String refreshInServirtrax = null)
        {
            DebugToConsole("RetrieveOrderDetailData start.");

            // An explicit argument, even an empty string, takes precedence over the setting; only
            // a null argument falls back to the value from DependencyService.
            String refreshServitrax = (refreshInServirtrax == null) ? DependencyService.Get<IApp>().GetSettings("RefreshServitrax") : refreshInServirtrax;

            DebugToConsole("Refresh in Servitrax = " + refreshServitrax);

            var orderDetailData = new ALCOrderDetailData();

            // All parameters travel as strings. inventoryESR becomes "True" or "False" through
            // Boolean.ToString. retrieveSites is passed through unchanged, so it may be null,
            // while the three nullable location and site arguments are replaced with "null" when
            // they are null or empty.
            var result = Salesforce.SoapAPI.CallCustomWebService("RetrieveOrderDetailData", new Dictionary<string, string> {
                { "userType", App.Session.GetUserType().ToString() },
                { "returnSiteId", String.IsNullOrEmpty(returnSiteId) ? "null" : returnSiteId },
                { "retrieveSites",  retrieveSites },
                { "longitude", String.IsNullOrEmpty(longitude) ? "null" : longitude },
                { "latitude", String.IsNullOrEmpty(latitude) ? "null" : latitude },
                { "inventoryESR", inventoryESR.ToString() },
                { "refreshServitrax", refreshServitrax }
             });

            // On a transport failure or a service-reported error, only the error details are
            // logged. The partly built orderDetailData is discarded and sourcePage gets no
            // callback, so the page stays in whatever loading state it was in.
            if (!result.Success || result.HasError)
            {
                DebugToConsole("SoapPod queryResult.DisplayErrorInDetails = " + result.DisplayErrorInDetails);
                return;
            }

            // The response is expected to be a QueryResult whose records hold the whole payload in
            // a single record.
            var qr = (result.ResponseObject as QueryResult);

            DebugToConsole("SoapPod qr.size [" + qr.size + "]");

            // When no record comes back, the method skips all parsing but still reaches the page
            // dispatch below, handing the page an ALCOrderDetailData with none of its collections
            // assigned.
            if (qr.size > 0)
            {
                //Take the first only

	            SalesforceRecord theValues = qr.records [0];

	            // Payments, Shipments & Sites

	            String paymentMethod = ((theValues.fieldDictionary.ContainsKey ("PaymentMethod")) ? theValues ["PaymentMethod"] : "") as string;

	            // A missing PaymentMethod or ShipmentMethod key yields an empty string. Splitting
	            // that gives one empty part, which the two-part check below skips, so the result
	            // is an empty dictionary rather than an error.
	            String shipMethod = ((theValues.fieldDictionary.ContainsKey ("ShipmentMethod")) ? theValues ["ShipmentMethod"] : "") as string;

                // The service reports a truncated global-customer search through this flag.
                String globalCustomerTooManyResults = ((theValues.fieldDictionary.ContainsKey("globalCustomersTooManyResults")) ? theValues["globalCustomersTooManyResults"] : "") as string;
                orderDetailData.globalCustomersLimitExceeded = false;
                // Only the exact lowercase text "true" sets the flag; "True", "1" or a missing key
                // all leave it false.
                if (!String.IsNullOrEmpty(globalCustomerTooManyResults) && globalCustomerTooManyResults == "true")
                {
                    // Too many records for a Global Customer search.
                    orderDetailData.globalCustomersLimitExceeded = true;
                }

                // The service returns a single SalesforceRecord, not an array, when a list has
                // exactly one element. In that case it is wrapped in a one-element array so the
                // loops below can treat both shapes the same way. A missing key leaves the array
                // null, and its count is then 0.
                object[] siteArray = null;
	
	            if (theValues.fieldDictionary.ContainsKey ("SiteList")) {

		            if (!theValues.fieldDictionary ["SiteList"].GetType ().IsArray) {

			            siteArray = new object[] { theValues ["SiteList"] as SalesforceRecord };

		            } else {
			
			            siteArray = ((theValues.fieldDictionary.ContainsKey ("SiteList")) ? 
                                                    theValues ["SiteList"] : null) as object[];

		            }

	            }

                // Same single-record-or-array normalisation as SiteList, applied to the
                // my-customers list.
                object[] siteArrayMyCustomers = null;

                if (theValues.fieldDictionary.ContainsKey("SiteListMyCustomers"))
                {

                    if (!theValues.fieldDictionary["SiteListMyCustomers"].GetType().IsArray)
                    {

                        siteArrayMyCustomers = new object[] { theValues["SiteListMyCustomers"] as SalesforceRecord };

                    }
                    else
                    {

                        siteArrayMyCustomers = ((theValues.fieldDictionary.ContainsKey("SiteListMyCustomers")) ?
                                                  theValues["SiteListMyCustomers"] : null) as object[];

                    }

                }

                // Same normalisation for the global-customers list, whose size is capped by the
                // service as signalled by globalCustomersLimitExceeded.
                object[] siteArrayGlobalCustomers = null;

                if (theValues.fieldDictionary.ContainsKey("SiteListGlobalCustomers"))
                {

                    if (!theValues.fieldDictionary["SiteListGlobalCustomers"].GetType().IsArray)
                    {

                        siteArrayGlobalCustomers = new object[] { theValues["SiteListGlobalCustomers"] as SalesforceRecord };

                    }
                    else
                    {

                        siteArrayGlobalCustomers = ((theValues.fieldDictionary.ContainsKey("SiteListGlobalCustomers")) ?
                                                  theValues["SiteListGlobalCustomers"] : null) as object[];

                    }

                }

                // Same normalisation for the radius-customers list.
                object[] siteArrayRadiusCustomers = null;

                if (theValues.fieldDictionary.ContainsKey("SiteListRadiusCustomers"))
                {

                    if (!theValues.fieldDictionary["SiteListRadiusCustomers"].GetType().IsArray)
                    {

                        siteArrayRadiusCustomers = new object[] { theValues["SiteListRadiusCustomers"] as SalesforceRecord };

                    }
                    else
                    {

                        siteArrayRadiusCustomers = ((theValues.fieldDictionary.ContainsKey("SiteListRadiusCustomers")) ?
                                                  theValues["SiteListRadiusCustomers"] : null) as object[];

                    }

                }

                // Same normalisation for departments; these are grouped by their Site__c value
                // further down.
                object[] departmentsWithSiteList = null;

	            if (theValues.fieldDictionary.ContainsKey ("DepartmentsWithSiteList")) {

		            if (!theValues.fieldDictionary ["DepartmentsWithSiteList"].GetType ().IsArray) {

			            departmentsWithSiteList = new object[] { theValues ["DepartmentsWithSiteList"] as SalesforceRecord };

		            } else {
			
			            departmentsWithSiteList = ((theValues.fieldDictionary.ContainsKey ("DepartmentsWithSiteList")) ? 
                                                    theValues ["DepartmentsWithSiteList"] : null) as object[];

		            }

	            }

	            // Same normalisation for warehouses. This array is read twice below: once for the
	            // short-to-long name map and once for distance calculations.
	            object[] warehouseList = null;
	
	            if (theValues.fieldDictionary.ContainsKey ("WarehouseList")) {
		
		            if (!theValues.fieldDictionary ["WarehouseList"].GetType ().IsArray) {
			
			            warehouseList = new object[] { theValues ["WarehouseList"] as SalesforceRecord };
		
		            } else {
			
			            warehouseList = ((theValues.fieldDictionary.ContainsKey ("WarehouseList")) ? theValues ["WarehouseList"] : null) as object[];
		
		            }
	
	            }

	            // A null array counts as 0, so every mapping loop below is guarded by its count
	            // instead of a null check.
	            int siteCount = (siteArray != null) ? siteArray.Length : 0;
                int sitesMyCustomersCount = (siteArrayMyCustomers != null) ? siteArrayMyCustomers.Length : 0;
                int sitesGlobalCustomersCount = (siteArrayGlobalCustomers != null) ? siteArrayGlobalCustomers.Length : 0;
                int sitesRadiusCustomersCount = (siteArrayRadiusCustomers != null) ? siteArrayRadiusCustomers.Length : 0;
                int departmentsWithSiteCount = (departmentsWithSiteList != null) ? departmentsWithSiteList.Length : 0;
	            int warehouseCount = (warehouseList != null) ? warehouseList.Length : 0;

	            // Diagnostic output only; these lines do not affect the data produced.
	            DebugToConsole ("PaymentMethod [" + paymentMethod + "]");
	            DebugToConsole ("ShipmentMethod [" + shipMethod + "]");
	            DebugToConsole ("siteArray [" + siteCount.ToString() + "]");
                DebugToConsole ("siteArrayMyCustomers [" + sitesMyCustomersCount.ToString() + "]");
                DebugToConsole ("siteArrayGlobalCustomers [" + sitesGlobalCustomersCount.ToString() + "]");
                DebugToConsole ("siteArrayRadiusCustomers [" + sitesRadiusCustomersCount.ToString() + "]");
                DebugToConsole ("departmentsWithSiteList [" + departmentsWithSiteCount.ToString() + "]");
	            DebugToConsole ("warehouseList [" + warehouseCount.ToString() + "]");

	            // Payment Methods
	
	            var paymentMethods = new Dictionary<string, string> { };

	            // Payment methods are packed as "label,code" pairs joined by '|'. For example,
	            // "Cash,CA|Credit Card,CC" becomes {"CA": "Cash", "CC": "Credit Card"}, keyed by
	            // the second part. Any piece without exactly one comma, such as "Cash" or "a,b,c",
	            // is dropped.
	            foreach (var aPayment in paymentMethod.Split('|')) {

		            var paymentParts = aPayment.Split (',');

		            if (paymentParts.Length == 2) {

			            // Dictionary.Add throws if the same code appears twice in the packed
			            // string.
			            paymentMethods.Add (paymentParts [1], paymentParts [0]);

		            }
	            }

	            orderDetailData.PaymentMethods = paymentMethods;

	            // Shipment Methods

	            var shipmentMethods = new Dictionary<string, string> { };
	
	            // Shipment methods use the same "label,code|label,code" packing, and the same rule
	            // applies: a piece is kept only if it splits into exactly two parts.
	            foreach (var aShipmentMethod in shipMethod.Split('|')) {
		
		            var shipmentParts = aShipmentMethod.Split (',');
		
		            if (shipmentParts.Length == 2) {

			            shipmentMethods.Add (shipmentParts [1], shipmentParts [0]);

		            }
	            }
	
	            orderDetailData.ShipmentMethods = shipmentMethods;

	            // ##### Site List #####

	            var siteRecords = new Dictionary<string, ALCSite> { };

                // The user type is read once here and decides two things: whether site coordinates
                // are parsed, and whether warehouse distances are built at all.
                ALCUserType userType = GetUserType();

                if (siteCount > 0) {
		
		            // Each element is cast to SalesforceRecord by the foreach. Any field missing
		            // from a record is left null, or empty for the street address.
		            foreach (SalesforceRecord record in siteArray) {
			
			            var newSite = new ALCSite ();
			
			            // The Salesforce record id is the dictionary key for this site.
			            newSite.id = record.SFDC_ID;
			            newSite.Name = ((record.fieldDictionary.ContainsKey ("Name")) ? record.fieldDictionary ["Name"] : null) as string;
			            // Number is filled from the same Name field as Name, so the two always
			            // hold the same text.
			            newSite.Number = ((record.fieldDictionary.ContainsKey ("Name")) ? record.fieldDictionary ["Name"] : null) as string;
                        var accountRecord = ((record.fieldDictionary.ContainsKey ("Account__r")) ? record ["Account__r"] : null) as SalesforceRecord;
                        // The account number comes from the nested Account__r record. It stays
                        // null if either that record or its Oracle_Account_Number__c field is
                        // absent.
                        newSite.AccountNumber = (accountRecord != null && accountRecord.fieldDictionary.ContainsKey("Oracle_Account_Number__c")) ? accountRecord["Oracle_Account_Number__c"] as string : null;
                        newSite.AddressStreet = ((record.fieldDictionary.ContainsKey ("Address__c")) ? record.fieldDictionary ["Address__c"] : "") as string;
			            // City, province, country and postal code each carry a leading ", " when
			            // present and are "" when absent. Concatenating street and parts then
			            // gives "12 Main St, Town, ON, CA, A1A 1A1", with no stray separators for
			            // missing parts.
			            newSite.AddressCity = ((record.fieldDictionary.ContainsKey ("City__c")) ? ", " + record.fieldDictionary ["City__c"] : "");
			            newSite.AddressProvince = ((record.fieldDictionary.ContainsKey ("Province__c")) ? ", " + record.fieldDictionary ["Province__c"] : "");
			            newSite.AddressCountry = ((record.fieldDictionary.ContainsKey ("Address_Country__c")) ? ", " + record.fieldDictionary ["Address_Country__c"] : "");
			            newSite.AddressPostalCode = ((record.fieldDictionary.ContainsKey ("Postal_Code__c")) ? ", " + record.fieldDictionary ["Postal_Code__c"] : "");
			            newSite.PORequired = ((record.fieldDictionary.ContainsKey ("PO_Required__c")) ? record.fieldDictionary ["PO_Required__c"] : null) as string;
			            newSite.LocationID = ((record.fieldDictionary.ContainsKey ("Location_ID__c")) ? record.fieldDictionary ["Location_ID__c"] : null) as string;
			            newSite.Calendar = ((record.fieldDictionary.ContainsKey ("Calendar__c")) ? record.fieldDictionary ["Calendar__c"] : null) as string;
			            newSite.NextDelivery = ((record.fieldDictionary.ContainsKey ("Next_Delivery__c")) ? record.fieldDictionary ["Next_Delivery__c"] : null) as string;
                        newSite.RecordType = ((record.fieldDictionary.ContainsKey("RecordTypeId")) ? record.fieldDictionary["RecordTypeId"] : null) as string;
                        // Warehouse holds the same Location_ID__c value as LocationID. The
                        // warehouse-distance branch below matches a warehouse's long name against
                        // LocationID.
                        newSite.Warehouse = ((record.fieldDictionary.ContainsKey("Location_ID__c")) ? record.fieldDictionary["Location_ID__c"] : null) as string;
                        newSite.PaymentTerms = ((record.fieldDictionary.ContainsKey("Payment_Terms__c")) ? record.fieldDictionary["Payment_Terms__c"] : null) as string;

                        // Coordinates are only read for End_User sessions, and only in this main
                        // site list. They feed the per-site warehouse distances computed later.
                        if (userType == ALCUserType.End_User)
                        {
                            // Location_Long_Lat__c arrives as a nested record whose latitude and
                            // longitude fields are strings.
                            var locationLongLat = ((record.fieldDictionary.ContainsKey("Location_Long_Lat__c")) ? record["Location_Long_Lat__c"] : null) as SalesforceRecord;
                            var lat = (locationLongLat != null && locationLongLat.fieldDictionary.ContainsKey("latitude")) ? locationLongLat["latitude"] as string : null;
                            var lon = (locationLongLat != null && locationLongLat.fieldDictionary.ContainsKey("longitude")) ? locationLongLat["longitude"] as string : null;
                            if (lat != null)
                            {
                                try
                                {
                                    // InvariantCulture parsing makes "45.5" read as 45.5 even on
                                    // devices whose locale uses a decimal comma. A malformed value
                                    // is logged and leaves Latitude unset, without stopping the
                                    // loop.
                                    newSite.Latitude = Double.Parse(lat, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (Exception exc)
                                {
                                    Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole(exc.ToString());
                                }
                            }
                            if (lon != null)
                            {
                                try
                                {
                                    // Longitude is parsed independently, so a site can end up with
                                    // one coordinate set and the other not.
                                    newSite.Longitude = Double.Parse(lon, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (Exception exc)
                                {
                                    Xamarin.Forms.DependencyService.Get<IApp>().WriteToConsole(exc.ToString());
                                }
                            }
                        }

			            // Sites are keyed by id, and Add throws if the service returns the same id
			            // twice in this list.
			            siteRecords.Add (newSite.id, newSite);
			
		            }

	            }

	            // Always assigned when a record came back, even if empty, so pages can enumerate
	            // it without a null check.
	            orderDetailData.SiteRecords = siteRecords;

                // My-customer sites use the same field mapping as the main site list, except that
                // Warehouse and coordinates are never filled here.
                var siteMyCustomersRecords = new Dictionary<string, ALCSite>{
                };

                if (sitesMyCustomersCount > 0)
                {

                    foreach (SalesforceRecord record in siteArrayMyCustomers)
                    {

                        var newSite = new ALCSite();

                        newSite.id = record.SFDC_ID;
                        newSite.Name = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        newSite.Number = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        var accountRecord = ((record.fieldDictionary.ContainsKey ("Account__r")) ? record ["Account__r"] : null) as SalesforceRecord;
                        newSite.AccountNumber = (accountRecord != null && accountRecord.fieldDictionary.ContainsKey("Oracle_Account_Number__c")) ? accountRecord["Oracle_Account_Number__c"] as string : null;
                        newSite.AddressStreet = ((record.fieldDictionary.ContainsKey("Address__c")) ? record.fieldDictionary["Address__c"] : "") as string;
                        newSite.AddressCity = ((record.fieldDictionary.ContainsKey("City__c")) ? ", " + record.fieldDictionary["City__c"] : "");
                        newSite.AddressProvince = ((record.fieldDictionary.ContainsKey("Province__c")) ? ", " + record.fieldDictionary["Province__c"] : "");
                        newSite.AddressCountry = ((record.fieldDictionary.ContainsKey("Address_Country__c")) ? ", " + record.fieldDictionary["Address_Country__c"] : "");
                        newSite.AddressPostalCode = ((record.fieldDictionary.ContainsKey("Postal_Code__c")) ? ", " + record.fieldDictionary["Postal_Code__c"] : "");
                        newSite.PORequired = ((record.fieldDictionary.ContainsKey("PO_Required__c")) ? record.fieldDictionary["PO_Required__c"] : null) as string;
                        newSite.LocationID = ((record.fieldDictionary.ContainsKey("Location_ID__c")) ? record.fieldDictionary["Location_ID__c"] : null) as string;
                        newSite.Calendar = ((record.fieldDictionary.ContainsKey("Calendar__c")) ? record.fieldDictionary["Calendar__c"] : null) as string;
                        newSite.NextDelivery = ((record.fieldDictionary.ContainsKey("Next_Delivery__c")) ? record.fieldDictionary["Next_Delivery__c"] : null) as string;
                        newSite.RecordType = ((record.fieldDictionary.ContainsKey("RecordTypeId")) ? record.fieldDictionary["RecordTypeId"] : null) as string;
                        newSite.PaymentTerms = ((record.fieldDictionary.ContainsKey("Payment_Terms__c")) ? record.fieldDictionary["Payment_Terms__c"] : null) as string;

                        siteMyCustomersRecords.Add(newSite.id, newSite);

                    }

                }

                // Stored even when empty, just like SiteRecords.
                orderDetailData.SiteMyCustomersRecords = siteMyCustomersRecords;

                // Global-customer sites use the same reduced mapping: no Warehouse and no
                // coordinates.
                var siteGlobalCustomersRecords = new Dictionary<string, ALCSite>
                {
                };

                if (sitesGlobalCustomersCount > 0)
                {

                    foreach (SalesforceRecord record in siteArrayGlobalCustomers)
                    {

                        var newSite = new ALCSite();

                        newSite.id = record.SFDC_ID;
                        newSite.Name = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        newSite.Number = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        var accountRecord = ((record.fieldDictionary.ContainsKey("Account__r")) ? record["Account__r"] : null) as SalesforceRecord;
                        newSite.AccountNumber = (accountRecord != null && accountRecord.fieldDictionary.ContainsKey("Oracle_Account_Number__c")) ? accountRecord["Oracle_Account_Number__c"] as string : null;
                        newSite.AddressStreet = ((record.fieldDictionary.ContainsKey("Address__c")) ? record.fieldDictionary["Address__c"] : "") as string;
                        newSite.AddressCity = ((record.fieldDictionary.ContainsKey("City__c")) ? ", " + record.fieldDictionary["City__c"] : "");
                        newSite.AddressProvince = ((record.fieldDictionary.ContainsKey("Province__c")) ? ", " + record.fieldDictionary["Province__c"] : "");
                        newSite.AddressCountry = ((record.fieldDictionary.ContainsKey("Address_Country__c")) ? ", " + record.fieldDictionary["Address_Country__c"] : "");
                        newSite.AddressPostalCode = ((record.fieldDictionary.ContainsKey("Postal_Code__c")) ? ", " + record.fieldDictionary["Postal_Code__c"] : "");
                        newSite.PORequired = ((record.fieldDictionary.ContainsKey("PO_Required__c")) ? record.fieldDictionary["PO_Required__c"] : null) as string;
                        newSite.LocationID = ((record.fieldDictionary.ContainsKey("Location_ID__c")) ? record.fieldDictionary["Location_ID__c"] : null) as string;
                        newSite.Calendar = ((record.fieldDictionary.ContainsKey("Calendar__c")) ? record.fieldDictionary["Calendar__c"] : null) as string;
                        newSite.NextDelivery = ((record.fieldDictionary.ContainsKey("Next_Delivery__c")) ? record.fieldDictionary["Next_Delivery__c"] : null) as string;
                        newSite.RecordType = ((record.fieldDictionary.ContainsKey("RecordTypeId")) ? record.fieldDictionary["RecordTypeId"] : null) as string;
                        newSite.PaymentTerms = ((record.fieldDictionary.ContainsKey("Payment_Terms__c")) ? record.fieldDictionary["Payment_Terms__c"] : null) as string;

                        siteGlobalCustomersRecords.Add(newSite.id, newSite);

                    }

                }

                // This may be a truncated list; check globalCustomersLimitExceeded before treating
                // it as complete.
                orderDetailData.SiteGlobalCustomersRecords = siteGlobalCustomersRecords;

                // Radius-customer sites also use the reduced mapping.
                var siteRadiusCustomersRecords = new Dictionary<string, ALCSite>
                {
                };

                if (sitesRadiusCustomersCount > 0)
                {

                    foreach (SalesforceRecord record in siteArrayRadiusCustomers)
                    {

                        var newSite = new ALCSite();

                        newSite.id = record.SFDC_ID;
                        newSite.Name = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        newSite.Number = ((record.fieldDictionary.ContainsKey("Name")) ? record.fieldDictionary["Name"] : null) as string;
                        var accountRecord = ((record.fieldDictionary.ContainsKey("Account__r")) ? record["Account__r"] : null) as SalesforceRecord;
                        newSite.AccountNumber = (accountRecord != null && accountRecord.fieldDictionary.ContainsKey("Oracle_Account_Number__c")) ? accountRecord["Oracle_Account_Number__c"] as string : null;
                        newSite.AddressStreet = ((record.fieldDictionary.ContainsKey("Address__c")) ? record.fieldDictionary["Address__c"] : "") as string;
                        newSite.AddressCity = ((record.fieldDictionary.ContainsKey("City__c")) ? ", " + record.fieldDictionary["City__c"] : "");
                        newSite.AddressProvince = ((record.fieldDictionary.ContainsKey("Province__c")) ? ", " + record.fieldDictionary["Province__c"] : "");
                        newSite.AddressCountry = ((record.fieldDictionary.ContainsKey("Address_Country__c")) ? ", " + record.fieldDictionary["Address_Country__c"] : "");
                        newSite.AddressPostalCode = ((record.fieldDictionary.ContainsKey("Postal_Code__c")) ? ", " + record.fieldDictionary["Postal_Code__c"] : "");
                        newSite.PORequired = ((record.fieldDictionary.ContainsKey("PO_Required__c")) ? record.fieldDictionary["PO_Required__c"] : null) as string;
                        newSite.LocationID = ((record.fieldDictionary.ContainsKey("Location_ID__c")) ? record.fieldDictionary["Location_ID__c"] : null) as string;
                        newSite.Calendar = ((record.fieldDictionary.ContainsKey("Calendar__c")) ? record.fieldDictionary["Calendar__c"] : null) as string;
                        newSite.NextDelivery = ((record.fieldDictionary.ContainsKey("Next_Delivery__c")) ? record.fieldDictionary["Next_Delivery__c"] : null) as string;
                        newSite.RecordType = ((record.fieldDictionary.ContainsKey("RecordTypeId")) ? record.fieldDictionary["RecordTypeId"] : null) as string;
                        newSite.PaymentTerms = ((record.fieldDictionary.ContainsKey("Payment_Terms__c")) ? record.fieldDictionary["Payment_Terms__c"] : null) as string;

                        siteRadiusCustomersRecords.Add(newSite.id, newSite);

                    }

                }

                // Stored even when empty.
                orderDetailData.SiteRadiusCustomersRecords = siteRadiusCustomersRecords;

                // ##### Department List (sorted by Site) #####
                var departmentsWithSitesRecords = new Dictionary<string, List<ALCDepartment>> { };

                if (departmentsWithSiteCount > 0)
                {

                    // Departments are grouped into lists keyed by their Site__c id. For example,
                    // three records with Site__c values A, A and B give {A: [d1, d2], B: [d3]},
                    // each list kept in record order.
                    foreach (SalesforceRecord record in departmentsWithSiteList)
                    {
                        // Assign a site > department list
                        var newDepartment = new ALCDepartment();
                        newDepartment.id = record.SFDC_ID;
                        newDepartment.Name = ((record.fieldDictionary.ContainsKey("Name")) ? record["Name"] : "") as string;
                        // The "_DEFAULT" texts are placeholder strings shown when the service
                        // omits a field; they are not real values.
                        newDepartment.Contact = ((record.fieldDictionary.ContainsKey("Contact__r.Name")) ? record["Contact__r.Name"] : "Contact__r.Name_DEFAULT") as string;
                        newDepartment.Site = ((record.fieldDictionary.ContainsKey("Site__r.Name")) ? record["Site__r.Name"] : "Site__r.Name_DEFAULT") as string;
                        newDepartment.GPSLocation = ((record.fieldDictionary.ContainsKey("GPS_Location__c")) ? record["GPS_Location__c"] : "GPS_Location__c_DEFAULT") as string;

                        var siteValue = ((record.fieldDictionary.ContainsKey("Site__c")) ? record["Site__c"] : "") as string;

                        // A department with no Site__c value is built but never stored, so it does
                        // not appear in the result.
                        if (!String.IsNullOrEmpty(siteValue))
                        {
                            if (!departmentsWithSitesRecords.ContainsKey(siteValue))
                            {
                                departmentsWithSitesRecords.Add(siteValue, new List<ALCDepartment> { });
                            }
                            List<ALCDepartment> departments = departmentsWithSitesRecords[siteValue];
                            departments.Add(newDepartment);
                            departmentsWithSitesRecords[siteValue] = departments;
                        }
                    }

                }

                // Keys are site ids, not site names.
                orderDetailData.DepartmentsWithSitesRecords = departmentsWithSitesRecords;

                // Maps each warehouse short name to its long name.
                var warehouseRecords = new Dictionary<string, string> { };

	            if (warehouseCount > 0) {
		
		            foreach (SalesforceRecord record in warehouseList) {
			
			            String shortName = ((record.fieldDictionary.ContainsKey ("Short_Name__c")) ? record ["Short_Name__c"] : "") as string;
			
			            String longName = ((record.fieldDictionary.ContainsKey ("Long_Name__c")) ? record ["Long_Name__c"] : "") as string;

			            // Entries missing either name are skipped. A repeated short name
			            // overwrites the earlier one through the indexer, so the last occurrence
			            // wins and nothing throws.
			            if (!String.IsNullOrEmpty (shortName) && !String.IsNullOrEmpty (longName)) {

                            warehouseRecords [shortName] = longName;

			            }
			
		            }
		
	            }

	            orderDetailData.WarehouseRecords = warehouseRecords;

                var warehouseLocation = new Dictionary<string, ALCWarehouseLocation> { };

	            // Distances are only built for End_User sessions that have at least one warehouse.
	            // Otherwise WarehouseLocation stays an empty dictionary.
	            if (warehouseCount > 0 && userType == ALCUserType.End_User)
                {
                   
                    // Exact type comparison: a subclass of one of these order pages does not
                    // qualify, and a null sourcePage skips the block.
                    if (sourcePage != null && (sourcePage.GetType() == typeof(PG_Order) || sourcePage.GetType() == typeof(PG_OrderDetails) || sourcePage.GetType() == typeof(PG_OrderSummary)))
                    {
                        foreach (SalesforceRecord record in warehouseList)
                        {

                            String shortName = ((record.fieldDictionary.ContainsKey("Short_Name__c")) ? record["Short_Name__c"] : "") as string;

                            String longName = ((record.fieldDictionary.ContainsKey("Long_Name__c")) ? record["Long_Name__c"] : "") as string;

                            String address = ((record.fieldDictionary.ContainsKey("Address__c")) ? record["Address__c"] : "") as string;
                            String city = ((record.fieldDictionary.ContainsKey("City__c")) ? record["City__c"] : "") as string;
                            String state = ((record.fieldDictionary.ContainsKey("Province__c")) ? record["Province__c"] : "") as string;
                            String zipcode = ((record.fieldDictionary.ContainsKey("Zip_Code__c")) ? record["Zip_Code__c"] : "") as string;

                            String warehouseLatitude = ((record.fieldDictionary.ContainsKey("Latitude__c")) ? record["Latitude__c"] : "") as string;
                            String warehouseLongitude = ((record.fieldDictionary.ContainsKey("Longitude__c")) ? record["Longitude__c"] : "") as string;
                            String pickupLocation = ((record.fieldDictionary.ContainsKey("Pickup_Location__c")) ? record["Pickup_Location__c"] : "") as string;


                            // Reset for each warehouse record. In the per-site loop below, a parse
                            // failure therefore leaves the value from the previous site, or 0 for
                            // the first site.
                            double sitetoWarehouseMetres = 0;

                            // When _userPosition is set, the stored session point in
                            // _warehouseLatitude and _warehouseLongitude is the reference, and one
                            // entry is produced per warehouse.
                            if (_userPosition)
                            {
                                // This is the reference point's latitude in radians, the first
                                // cosine term of the haversine formula.
                                double degrees = ConvertToRadians(_warehouseLatitude);
                                // The non-short-circuit & evaluates both checks, but the result is
                                // the same as &&: both coordinates must be non-empty to compute a
                                // distance.
                                if (!String.IsNullOrEmpty(warehouseLatitude) & !String.IsNullOrEmpty(warehouseLongitude))
                                {
                                    try
                                    {
                                        // siteLatitude and siteLongitude hold this warehouse
                                        // record's own parsed coordinates. A parse failure jumps
                                        // to the catch and leaves the distance at 0.
                                        double siteLatitude = double.Parse(warehouseLatitude, System.Globalization.CultureInfo.InvariantCulture);
                                        double siteLongitude = double.Parse(warehouseLongitude, System.Globalization.CultureInfo.InvariantCulture);

                                        double rad2 = ConvertToRadians(siteLatitude);
                                        // 6371000 is the mean Earth radius in metres, so the
                                        // result is in metres.
                                        int r = 6371000;
                                        var distLat = ConvertToRadians(siteLatitude - _warehouseLatitude);
                                        var distLon = ConvertToRadians(siteLongitude - _warehouseLongitude);
                                        // Haversine term. For two points 1° apart in latitude on
                                        // the same meridian, distLat is about 0.017453 rad and a
                                        // is about 0.00007615.
                                        var a = Math.Sin(distLat / 2d) * Math.Sin(distLat / 2d) + Math.Cos(degrees) * Math.Cos(rad2) * Math.Sin(distLon / 2d) * Math.Sin(distLon / 2d);
                                        // Continuing that example, c is about 0.017453 rad, and r
                                        // * c gives about 111195 metres.
                                        var c = 2d * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1d - a));
                                        sitetoWarehouseMetres = (r * c);
                                    }
                                    catch (Exception exc)
                                    {

                                    }

                                }

                                // An entry is created even when the coordinates are missing, with
                                // Distance 0 and the raw latitude and longitude strings kept as
                                // received.
                                var newWarehouseLocation = new ALCWarehouseLocation()
                                {
                                    Latitude = warehouseLatitude,
                                    Longitude = warehouseLongitude,
                                    Distance = sitetoWarehouseMetres,
                                    ShortName = shortName,
                                    Address = address,
                                    City = city,
                                    Province = state,
                                    Zipcode = zipcode,
                                    LongName = longName,
                                    PickupLocation = (pickupLocation == "true" || pickupLocation == "True" || pickupLocation == "TRUE") ? true : false
                                };

                                // Keyed by short name, so the first warehouse with a given short
                                // name is kept and later duplicates are ignored.
                                if (!warehouseLocation.ContainsKey(shortName))
                                {
                                    warehouseLocation.Add(shortName, newWarehouseLocation);
                                }
                            }
                            else
                            {
                                // can't use userposition, so let's iterate site list and calculate the distance between the warehouse and the site, and thus,
                                // this warehouse and the the current long lat of the app/user
                                foreach (ALCSite site in orderDetailData.SiteRecords.Values)
                                {

                                    // Without a user position, each site's parsed coordinates
                                    // become the reference point. This overwrites the shared
                                    // _warehouseLatitude and _warehouseLongitude fields, which
                                    // afterwards hold the last site visited.
                                    _warehouseLatitude = 0;
                                    _warehouseLongitude = 0;

                                    _warehouseLatitude = site.Latitude;
                                    _warehouseLongitude = site.Longitude;

                                    // Sites whose coordinates were never parsed contribute
                                    // whatever Latitude and Longitude their ALCSite holds by
                                    // default.
                                    double degrees = ConvertToRadians(_warehouseLatitude);

                                    // As in the first branch, both warehouse coordinates must be
                                    // present before a distance is attempted.
                                    if (!String.IsNullOrEmpty(warehouseLatitude) & !String.IsNullOrEmpty(warehouseLongitude))
                                    {
                                        try
                                        {
                                            double siteLatitude = double.Parse(warehouseLatitude, System.Globalization.CultureInfo.InvariantCulture);
                                            double siteLongitude = double.Parse(warehouseLongitude, System.Globalization.CultureInfo.InvariantCulture);

                                            double rad2 = ConvertToRadians(siteLatitude);
                                            int r = 6371000;
                                            var distLat = ConvertToRadians(siteLatitude - _warehouseLatitude);
                                            var distLon = ConvertToRadians(siteLongitude - _warehouseLongitude);
                                            var a = Math.Sin(distLat / 2d) * Math.Sin(distLat / 2d) + Math.Cos(degrees) * Math.Cos(rad2) * Math.Sin(distLon / 2d) * Math.Sin(distLon / 2d);
                                            var c = 2d * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1d - a));
                                            // The same haversine calculation, now from this site
                                            // to the current warehouse, in metres.
                                            sitetoWarehouseMetres = (r * c);
                                        }
                                        catch (Exception exc)
                                        {

                                        }

                                    }

                                    // This variant fills only coordinates, distance, short name
                                    // and pickup flag. Address, city, province, zip code and long
                                    // name stay unset.
                                    var newWarehouseLocation = new ALCWarehouseLocation()
                                    {
                                        Latitude = warehouseLatitude,
                                        Longitude = warehouseLongitude,
                                        Distance = sitetoWarehouseMetres,
                                        ShortName = shortName,
                                        PickupLocation = (pickupLocation == "true" || pickupLocation == "True" || pickupLocation == "TRUE") ? true : false
                                    };

                                    // Entries here are keyed by site name, and only where the
                                    // warehouse's long name equals that site's LocationID. The
                                    // first match per site name wins, so each site gets at most
                                    // one warehouse.
                                    if (!warehouseLocation.ContainsKey(site.Name) && longName == site.LocationID)
                                    {
                                        warehouseLocation.Add(site.Name, newWarehouseLocation);
                                    }

                                }
                            }

                        }

                    }

                }

                // Only assigned inside the record branch; with zero records the page receives this
                // property unset.
                orderDetailData.WarehouseLocation = warehouseLocation;
            }

	        DebugToConsole ("RetrieveOrderDetailData done.");
	
	        // Dispatch uses independent exact-type checks, so at most one callback fires. A page
	        // of any other type, or a subclass of these, receives nothing.
	        if (sourcePage != null) {

                // The order details page renders the data directly.
                if (sourcePage.GetType() == typeof(PG_OrderDetails))
                {

                    (sourcePage as PG_OrderDetails).DisplayData (orderDetailData);

	            } 
	
	            // The customer selection page is initialised with the data and null as its second
	            // argument.
	            if (sourcePage.GetType () == typeof(PG_SelectCustomer)) {
		
		            DebugToConsole ("RetrieveOrderDetailData going to PG_SelectCustomer.");
		            (sourcePage as PG_SelectCustomer).InitializeSelectCustomer (orderDetailData, null);

	            } 
	
                // The preferences page displays the data through its own method.
                if (sourcePage.GetType() == typeof(PG_MyPreferences))
                {

                    (sourcePage as PG_MyPreferences).DisplayPreferences(orderDetailData);

                }

                // For the sell page, the background-loading state is switched off first, and only
                // then is the data stored on the page.
                if (sourcePage.GetType() == typeof(PG_Sell))
                {
                    PG_Sell mysPage = (sourcePage as PG_Sell);
                    mysPage.LoadingODDinBackground(false);
                    mysPage.SetBackgroudOOD(orderDetailData);

                }
            }

        }
	
	}
}
