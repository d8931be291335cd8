/*
 * Wraps four custom Salesforce SOAP web services for the session. Each method builds a
 * string-to-string payload and calls CallCustomWebService on Salesforce.SoapAPI synchronously.
 * When the result reports failure or an error, the method logs it through DebugToConsole. The two
 * retrieval methods then read the response as a ScanBarcodeResponse and copy record fields into
 * ALC_PO or ALCOrderLineItem objects, turning null values into empty strings or "0.00". Only
 * CreatePORecord stops on failure; the others fall through and read whatever the response holds.
 */
using System.Threading;

using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Collections.Generic;
using Dalvotra.SalesforceConnect;


namespace DorsaTra.AlexMobile{
    public partial class CurrentSession{
        

        /// <summary>
        /// Returns the PO records for one site. A failed call is only logged, and the method goes
        /// on to read the response. When ResponseObject is not a ScanBarcodeResponse or its size is
        /// zero, the method returns an empty list rather than null, so a caller sees the same
        /// result for a failed call and for a site with no POs.
        /// </summary>
        public List<ALC_PO> SetPORecords(string site){

            Dalvotra.SalesforceConnect.SoapController soapController = Salesforce.SoapAPI;
            string customWebService = "RetrievePORecords";
            var payload = new Dictionary<string, string> {
                { "site", site}
            };

            // A token built with new has no source and can never be cancelled, so this call cannot
            // be cut short from here.
            CancellationToken tokenSource = new CancellationToken();
          
            Dalvotra.SalesforceConnect.SoapPod queryResult = soapController.CallCustomWebService(
                customWebService,
                payload, tokenSource);
            if (!queryResult.Success || queryResult.HasError)
            {
                DebugToConsole("SoapPod queryResult.SetPORecords = " + queryResult.DisplayErrorInDetails);
            }
            List<ALC_PO> poList = new List<ALC_PO>();
            // The as cast yields null instead of throwing when the response has another type, and
            // the null check below turns that case into an empty list.
            Dalvotra.SalesforceConnect.ScanBarcodeResponse scanBarcodeResponse = queryResult.ResponseObject as Dalvotra.SalesforceConnect.ScanBarcodeResponse;
            if (scanBarcodeResponse != null) {
                if (scanBarcodeResponse.size > 0) {
                    foreach (var record in scanBarcodeResponse.records) {
                        ALC_PO poRecord = new ALC_PO();
                        poRecord.id = record.SFDC_ID;
                        // Unlike GetOrderLineItemRecords, these lookups index the key directly
                        // with no ContainsKey check. A null value becomes an empty string, and a
                        // value that is not a string becomes null through the as cast.
                        poRecord.Account = (record.fieldDictionary["Account__c"] != null ? record.fieldDictionary["Account__c"] : "") as string;
                        poRecord.PONumber = (record.fieldDictionary["Name"] != null?record.fieldDictionary["Name"] : "") as string;
                        poRecord.PO = (record.fieldDictionary["PO__c"] != null?record.fieldDictionary["PO__c"]:"") as string;
                        poRecord.Site = (record.fieldDictionary["Site__c"] != null?record.fieldDictionary["Site__c"] : "") as string;
                        poList.Add(poRecord);

                    }
                }

            }
            return poList;
        }

        /// <summary>
        /// Sends the four values to the "CreatePORecord" web service. A failed call is logged and
        /// null is returned; a successful call returns an empty list.
        /// </summary>
        public List<ALC_PO> CreatePORecord(string POName, string SiteId, string AccountNumber, string DepartmentId) {

            Dalvotra.SalesforceConnect.SoapController soapController = Salesforce.SoapAPI;
            string customWebService = "CreatePORecord";
            var payload = new Dictionary<string, string> {
                { "po_name", POName},
                { "siteId", SiteId},
                { "accountNumber", AccountNumber},
                { "departmentId", DepartmentId}
            };

            CancellationToken tokenSource = new CancellationToken();

            Dalvotra.SalesforceConnect.SoapPod queryResult = soapController.CallCustomWebService(
                customWebService,
                payload, tokenSource);
            if (!queryResult.Success || queryResult.HasError)
            {
                DebugToConsole("[DS] [CurrentSession] [CreatePORecord] queryResult = " + queryResult.DisplayErrorInDetails);
                return null;
            }

            // Nothing is read from the response, so the empty list only marks success; callers
            // tell the outcomes apart by null versus non-null, not by contents.
            return new List<ALC_PO>();
        }


        /// <summary>
        /// Returns the line items of one order. Each becomes one ALCOrderLineItem that flattens
        /// fields from the line item, its related Order, the order's Site, the site's Account and
        /// the Item. As in SetPORecords, a failed call is only logged, and the result is an empty
        /// list when there is nothing to read.
        /// </summary>
        public List<ALCOrderLineItem> GetOrderLineItemRecords(string OrderId) {
            List<ALCOrderLineItem> alcOrderLineItemRecords = new List<ALCOrderLineItem>();
          
            Dalvotra.SalesforceConnect.SoapController soapController = Salesforce.SoapAPI;
            string customWebService = "GetOrderLineItemRecordsInfo";
            var payload = new Dictionary<string, string> {
                { "orderId", OrderId}
            };

            CancellationToken tokenSource = new CancellationToken();

            Dalvotra.SalesforceConnect.SoapPod queryResult = soapController.CallCustomWebService(
                customWebService,
                payload, tokenSource);
            if (!queryResult.Success || queryResult.HasError)
            {
                DebugToConsole("[DS] [CurrentSession] [GetOrderLineItemRecord] queryResult.SetPORecords = " + queryResult.DisplayErrorInDetails);
            }
            Dalvotra.SalesforceConnect.ScanBarcodeResponse scanBarcodeResponse = queryResult.ResponseObject as Dalvotra.SalesforceConnect.ScanBarcodeResponse;
            if (scanBarcodeResponse != null && scanBarcodeResponse.size > 0)
            {
                foreach (var record in scanBarcodeResponse.records) {
                    ALCOrderLineItem alcOrderLineItem = new ALCOrderLineItem();
                    // Every lookup checks ContainsKey first and then null, so a missing key and a
                    // null value both give the fallback: "" for text fields, "0.00" for UnitPrice
                    // and the order totals. For example, a record without Unit_Price__c gets
                    // UnitPrice "0.00", while one without Variable_volume__c gets Volume "".
                    alcOrderLineItem.Name = (record.fieldDictionary.ContainsKey("Name") ? record.fieldDictionary["Name"]!= null ? record.fieldDictionary["Name"] : "" : "") as string;
                    alcOrderLineItem.Quantity = (record.fieldDictionary.ContainsKey("Quantity__c") ? record.fieldDictionary["Quantity__c"] != null ? record.fieldDictionary["Quantity__c"] : "" : "") as string;
                    alcOrderLineItem.Volume = (record.fieldDictionary.ContainsKey("Variable_volume__c") ? record.fieldDictionary["Variable_volume__c"] != null ? record.fieldDictionary["Variable_volume__c"] : "" : "") as string;
                    alcOrderLineItem.ExtendedPrice = (record.fieldDictionary.ContainsKey("Extended_Price__c") ? record.fieldDictionary["Extended_Price__c"] != null ? record.fieldDictionary["Extended_Price__c"] : "" : "") as string;
                    alcOrderLineItem.UnitPrice = (record.fieldDictionary.ContainsKey("Unit_Price__c") ? record.fieldDictionary["Unit_Price__c"] != null ? record.fieldDictionary["Unit_Price__c"] : "0.00" : "0.00") as string;

                    // Order__r holds a nested SalesforceRecord. When it is absent or null, none of
                    // the Order* fields below are set on this item.
                    if (record.fieldDictionary.ContainsKey("Order__r") && record.fieldDictionary["Order__r"] != null) {
                        SalesforceRecord orderSFRecord = record.fieldDictionary["Order__r"] as SalesforceRecord;
                        alcOrderLineItem.OrderName = (orderSFRecord.fieldDictionary.ContainsKey("Name") ? orderSFRecord.fieldDictionary["Name"] != null ? orderSFRecord.fieldDictionary["Name"] : "" : "") as string;                  
                        alcOrderLineItem.OrderTotal = (orderSFRecord.fieldDictionary.ContainsKey("Total__c") ? orderSFRecord.fieldDictionary["Total__c"] != null ? orderSFRecord.fieldDictionary["Total__c"] : "0.00" : "0.00") as string;
                        alcOrderLineItem.OrderSubTotal = (orderSFRecord.fieldDictionary.ContainsKey("Subtotal__c") ? orderSFRecord.fieldDictionary["Subtotal__c"] != null ? orderSFRecord.fieldDictionary["Subtotal__c"] : "0.00" : "0.00") as string;
                        alcOrderLineItem.OrderDocumentNumber = (orderSFRecord.fieldDictionary.ContainsKey("Document_Number__c") ? orderSFRecord.fieldDictionary["Document_Number__c"] != null ? orderSFRecord.fieldDictionary["Document_Number__c"] : "" : "") as string;
                        alcOrderLineItem.OrderPaymentMethod = (orderSFRecord.fieldDictionary.ContainsKey("Payment_Method__c") ? orderSFRecord.fieldDictionary["Payment_Method__c"] != null ? orderSFRecord.fieldDictionary["Payment_Method__c"] : "" : "") as string;
                        alcOrderLineItem.OrderSite = (orderSFRecord.fieldDictionary.ContainsKey("Site__c") ? orderSFRecord.fieldDictionary["Site__c"] != null ? orderSFRecord.fieldDictionary["Site__c"] : "" : "") as string;
                        alcOrderLineItem.OrderOracleTotal = (orderSFRecord.fieldDictionary.ContainsKey("Total_Oracle__c") ? orderSFRecord.fieldDictionary["Total_Oracle__c"] != null ? orderSFRecord.fieldDictionary["Total_Oracle__c"] : "" : "") as string;
                        alcOrderLineItem.OracleErrorMessage = (orderSFRecord.fieldDictionary.ContainsKey("Oracle_Error_Message__c") ? orderSFRecord.fieldDictionary["Oracle_Error_Message__c"] != null ? orderSFRecord.fieldDictionary["Oracle_Error_Message__c"] : "" : "") as string;


                        // The site and its account sit two more levels down the same chain. So
                        // OrderSiteAccountOracleNumber is set only when Order__r, Site__r and
                        // Account__r are all present and non-null.
                        if (orderSFRecord.fieldDictionary.ContainsKey("Site__r") && orderSFRecord.fieldDictionary["Site__r"] != null) {
                            SalesforceRecord siteSFRecord = orderSFRecord.fieldDictionary["Site__r"] as SalesforceRecord;
                            alcOrderLineItem.OrderSiteName = (siteSFRecord.fieldDictionary.ContainsKey("Name") ? siteSFRecord.fieldDictionary["Name"] != null ? siteSFRecord.fieldDictionary["Name"] : "" : "") as string;

                            if (siteSFRecord.fieldDictionary.ContainsKey("Account__r") && siteSFRecord.fieldDictionary["Account__r"] != null)
                            {
                                SalesforceRecord siteAccountSFRecord = siteSFRecord.fieldDictionary["Account__r"] as SalesforceRecord;
                                alcOrderLineItem.OrderSiteAccountOracleNumber = (siteAccountSFRecord.fieldDictionary.ContainsKey("Oracle_Account_Number__c") ? siteAccountSFRecord.fieldDictionary["Oracle_Account_Number__c"] != null ? siteAccountSFRecord.fieldDictionary["Oracle_Account_Number__c"] : "" : "") as string;
                            }

                        }

                    }
                    // The Item relation is read independently of the order chain, so an item can
                    // get Item even when its order fields stay unset.
                    if (record.fieldDictionary.ContainsKey("Item__r") && record.fieldDictionary["Item__r"] != null) {
                        SalesforceRecord itemRecord = record.fieldDictionary["Item__r"] as SalesforceRecord;
                        alcOrderLineItem.Item = (itemRecord.fieldDictionary.ContainsKey("Item_both__c") ? itemRecord.fieldDictionary["Item_both__c"] != null ? itemRecord.fieldDictionary["Item_both__c"] : "" : "") as string;
                    }

                    alcOrderLineItemRecords.Add(alcOrderLineItem);

                }



            }

            return alcOrderLineItemRecords;
        }


        /// <summary>
        /// Asks the server to send a notification with the given text, adding the current user's
        /// type from App.Session as a string. Nothing is returned, so a failure shows only in the
        /// debug log.
        /// </summary>
        public void SendNotificationToUser(string plainText)
        {

            Dalvotra.SalesforceConnect.SoapController soapController = Salesforce.SoapAPI;
            string customWebService = "SendNotificationToUser";

            var payload = new Dictionary<string, string> {
                { "plainText", plainText }
                ,{"userType", App.Session.GetUserType().ToString()}
            };

            CancellationToken tokenSource = new CancellationToken();

            Dalvotra.SalesforceConnect.SoapPod queryResult = soapController.CallCustomWebService(
                customWebService,
                payload, tokenSource);
            if (!queryResult.Success || queryResult.HasError)
            {
                DebugToConsole("[DS] [CurrentSession] [GetOrderLineItemRecord] queryResult.SetPORecords = " + queryResult.DisplayErrorInDetails);
            }
        }
    }

}
