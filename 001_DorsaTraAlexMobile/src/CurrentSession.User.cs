using Dalvotra.SalesforceConnect;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;

#if __IOS__
using ZXing.Mobile;
#elif __ANDROID__
using ZXing.Mobile;
#elif WINDOWS_UAP
#endif

using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public partial class CurrentSession
    {
        public void CollectOtherUserFields()
        {
            string fieldsToRetrieve = "FirstName,LastName,Community_Role__c,Allow_Create_Contact__c,Allow_Create_Department__c,Use_Offline_Mode__c,ContactId,Email,Phone,MobilePhone,Contact.Account.Oracle_Account_Number__c,Contact.Account.Owner.Phone,Contact.MailingState, Contact.Account.Display_all_technical_sheets__c, Contact.Account.Owner.Name, Contact.Site__r.Name, Contact.Site__r.Id, Contact.Site__r.Internal_Organization__c, Contact.Site__r.Owner.Phone, Contact.Site__r.Owner.Name, Contact.Site__r.Depot_Transfer_Site__c, Contact.Site__r.Depot_Transfer_Site__r.Name, Contact.Site__r.Depot_Transfer_Site__r.Location_ID__c, Contact.Can_Order__c, Country, Contact.Receives_advanced_expiry_notice__c, Contact.Notification_before_expiry_date_days__c,Contact.Receive_Order_Reminder__c, Contact.Receive_Certificate_of_Analysis__c";
            SoapPod serviceRequest = null;

            serviceRequest = SalesForceClient.Instance().SoapAPI.CallCustomWebService("QueryUserFields", new Dictionary<string, string> { { "fields", fieldsToRetrieve }, { "userId", CurrentUser.UserInfo.userId }, { "inUserDeviceLanguage", (Options.Language == null) ? "null" : Options.Language } });
            if (serviceRequest.Success == false || serviceRequest.HasError == true)
            {
                return;
            }
            SalesforceRecord qr = serviceRequest.ResponseObject as SalesforceRecord;
            if (qr != null && qr.fieldDictionary.ContainsKey("result"))
            {
                SalesforceRecord r = qr["result"] as SalesforceRecord;
                if ((Dictionary<string, object>)CurrentUser.otherFieldsDictionary == null)
                {
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[otherFieldsDictionary] IS NULL.");
                }

                if (r.fieldDictionary.ContainsKey("MobileServitraxData__c"))
                {
                    CurrentUser["MobileServitraxData__c"] = r["MobileServitraxData__c"] as string;
                }
                if (r.fieldDictionary.ContainsKey("Community_Role__c"))
                {
                    CurrentUser["Community_Role__c"] = r["Community_Role__c"] as string;
                }
                switch (CurrentUser["Community_Role__c"] as string)
                {
                    case "End User":
                        CurrentUser.UserInfo.userLanguage = CurrentUser.UserInfo.userLanguage;
                        break;
                    case "Depot Clerk":
                        CurrentUser.UserInfo.userLanguage = CurrentUser.UserInfo.userLanguage;
                        break;
                    case "ALC ESR":
                        CurrentUser.UserInfo.userLanguage = CurrentUser.UserInfo.userLanguage;
                        break;
                    default:
                        CurrentUser.UserInfo.userLanguage = Options.Language;
                        break;
                }

                if (r.fieldDictionary.ContainsKey("Allow_Create_Contact__c"))
                {
                    CurrentUser["Allow_Create_Contact__c"] = r["Allow_Create_Contact__c"] as string;
                }
                if (r.fieldDictionary.ContainsKey("Allow_Create_Department__c"))
                {
                    CurrentUser["Allow_Create_Department__c"] = r["Allow_Create_Department__c"] as string;
                }

                if (r.fieldDictionary.ContainsKey("Country"))
                {
                    CurrentUser["Country"] = r["Country"];
                }

                if (r.fieldDictionary.ContainsKey("ContactId"))
                {
                    CurrentUser["ContactId"] = r["ContactId"] as string;
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactId] Set = " + CurrentUser["ContactId"]);
                }
                else
                {
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactId] NOT FOUND.");
                }

                if (r.fieldDictionary.ContainsKey("FirstName"))
                {
                    CurrentUser["UserFirstName"] = r["FirstName"] as string;
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserFirstName] Set = " + CurrentUser["UserFirstName"]);
                }
                else
                {
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserFirstName] NOT FOUND.");
                }

                if (r.fieldDictionary.ContainsKey("LastName"))
                {
                    CurrentUser["UserLastName"] = r["LastName"] as string;
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserLastName] Set = " + CurrentUser["UserLastName"]);
                }
                else
                {
                    SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserLastName] NOT FOUND.");
                }

                if (r.fieldDictionary.ContainsKey("Phone"))
                {
                    CurrentUser["UserPhone"] = r["Phone"] as string;
                }
                else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserPhone] Not found"); }

                if (r.fieldDictionary.ContainsKey("MobilePhone"))
                {
                    CurrentUser["UserMobilePhone"] = r["MobilePhone"] as string;
                }
                else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserMobilePhone] Not found"); }

                if (r.fieldDictionary.ContainsKey("Email"))
                {
                    CurrentUser["UserEmail"] = r["Email"] as string;
                }
                else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserEmail] Not found"); }

                if (r.fieldDictionary.ContainsKey("Use_Offline_Mode__c"))
                {
                    CurrentUser["UseOfflineMode"] = r["Use_Offline_Mode__c"] as string;
                }
                else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[UserEmail] Not found"); }


                if (r.fieldDictionary.ContainsKey("Contact"))
                {
                    SalesforceRecord recordContact = r["Contact"] as SalesforceRecord;

                    if (recordContact.fieldDictionary.ContainsKey("Receives_advanced_expiry_notice__c"))
                    {
                        CurrentUser["Receives_advanced_expiry_notice__c"] = recordContact["Receives_advanced_expiry_notice__c"] as string;
                    }
                    else
                    {
                        CurrentUser["Receives_advanced_expiry_notice__c"] = "false";
                    }

                    if (recordContact.fieldDictionary.ContainsKey("Receive_Order_Reminder__c"))
                    {
                        CurrentUser["Receive_Order_Reminder__c"] = recordContact["Receive_Order_Reminder__c"] as string;
                    }
                    else
                    {
                        CurrentUser["Receive_Order_Reminder__c"] = "false";
                    }

                    if (recordContact.fieldDictionary.ContainsKey("Receive_Certificate_of_Analysis__c"))
                    {
                        CurrentUser["Receive_Certificate_of_Analysis__c"] = recordContact["Receive_Certificate_of_Analysis__c"] as string;
                    }
                    else
                    {
                        CurrentUser["Receive_Certificate_of_Analysis__c"] = "false";
                    }

                    
                    if (recordContact.fieldDictionary.ContainsKey("Notification_before_expiry_date_days__c"))
                    {
                        CurrentUser["Notification_before_expiry_date_days__c"] = recordContact["Notification_before_expiry_date_days__c"] as string;
                    }
                    else
                    {
                        CurrentUser["Notification_before_expiry_date_days__c"] = "90";

                    }
                    
                    if (recordContact.fieldDictionary.ContainsKey("MailingState"))
                    {
                        CurrentUser["ContactState"] = recordContact["MailingState"] as string;
                        SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactState] Set = " + CurrentUser["ContactState"]);
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactState] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("Can_Order__c"))
                    {
                        CurrentUser["Can_Order__c"] = recordContact["Can_Order__c"] as string;
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[Can_Order__c] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("Phone"))
                    {
                        CurrentUser["ContactPhone"] = recordContact["Phone"] as string;
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactPhone] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("MobilePhone"))
                    {
                        CurrentUser["ContactMobilePhone"] = recordContact["MobilePhone"] as string;
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactMobilePhone] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("Email"))
                    {
                        CurrentUser["ContactEmail"] = recordContact["Email"] as string;
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[ContactEmail] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("Account"))
                    {
                        SalesforceRecord recordContactAccount = recordContact["Account"] as SalesforceRecord;

                        if (recordContactAccount.fieldDictionary.ContainsKey("Owner"))
                        {
                            SalesforceRecord recordContactAccountOwner = recordContactAccount["Owner"] as SalesforceRecord;

                            if (recordContactAccountOwner.fieldDictionary.ContainsKey("Phone"))
                            {
                                CurrentUser["ContactAccountOwnerPhone"] = recordContactAccountOwner["Phone"] as string;
                                SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccountOwner[Phone] Set = " + CurrentUser["ContactAccountOwnerPhone"]);
                            }
                            else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccountOwner[Phone] Not found"); }

                            if (recordContactAccountOwner.fieldDictionary.ContainsKey("Name"))
                            {
                                CurrentUser["ContactAccountOwnerName"] = recordContactAccountOwner["Name"] as string;
                                SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccountOwner[Name] Set = " + CurrentUser["ContactAccountOwnerName"]);
                            }
                            else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccountOwner[Name] Not found"); }
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccount[Owner] Not found"); }

                        //Display_all_technical_sheets__c
                        if (recordContactAccount.fieldDictionary.ContainsKey("Display_all_technical_sheets__c"))
                        {
                            displayAllTS = recordContactAccount.fieldDictionary["Display_all_technical_sheets__c"] as string;
                        }

                        //Oracle_Account_Number__c
                        if (recordContactAccount.fieldDictionary.ContainsKey("Oracle_Account_Number__c"))
                        {
                            CurrentUser["Oracle_Account_Number__c"] = recordContactAccount.fieldDictionary["Oracle_Account_Number__c"] as string;
                        }
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContact[Account] Not found"); }

                    if (recordContact.fieldDictionary.ContainsKey("Site__r"))
                    {
                        if (recordContact != null && recordContact.fieldDictionary.ContainsKey("Site__c"))
                        {
                            CurrentUser["ContactSiteId"] = recordContact["Site__c"] as string;
                            SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[ContactSiteId] Set = " + CurrentUser["ContactSiteId"]);
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[ContactSiteId] Not found"); }

                        SalesforceRecord recordContactSite = recordContact["Site__r"] as SalesforceRecord;

                        if (recordContactSite != null && recordContactSite.fieldDictionary.ContainsKey("Internal_Organization__c"))
                        {
                            CurrentUser["ContactSiteInternationalOrganization"] = recordContactSite["Internal_Organization__c"] as string;
                            SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[Internal_Organization__c] Set = " + CurrentUser["ContactSiteInternationalOrganization"]);
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[Internal_Organization__c] Not found"); }

                        if (recordContactSite != null && recordContactSite.fieldDictionary.ContainsKey("Name"))
                        {
                            CurrentUser["ContactSiteName"] = recordContactSite["Name"] as string;
                            SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[ContactSiteName] Set = " + CurrentUser["ContactSiteName"]);
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[ContactSiteName] Not found"); }

                        if (recordContactSite != null && recordContactSite.fieldDictionary.ContainsKey("Depot_Transfer_Site__c"))
                        {
                            CurrentUser["ContactSiteDepotTransferSite"] = recordContactSite["Depot_Transfer_Site__c"] as string;
                            SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[Depot_Transfer_Site__c] Set = " + CurrentUser["ContactSiteDepotTransferSite"]);
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSite[Depot_Transfer_Site__c] Not found"); }

                        if (recordContactSite != null && recordContactSite.fieldDictionary.ContainsKey("Depot_Transfer_Site__r"))
                        {
                            SalesforceRecord recordContactSiteDepotTransferSite = recordContactSite["Depot_Transfer_Site__r"] as SalesforceRecord;
                            if (recordContactSiteDepotTransferSite != null && recordContactSiteDepotTransferSite.fieldDictionary.ContainsKey("Location_ID__c"))
                            {
                                CurrentUser["ContactSiteDepotTransferSiteWarehouse"] = recordContactSiteDepotTransferSite["Location_ID__c"] as string;
                            }
                        }

                        if (recordContactSite.fieldDictionary.ContainsKey("Owner"))
                        {
                            SalesforceRecord recordContactSiteOwner = recordContactSite["Owner"] as SalesforceRecord;

                            if (recordContactSiteOwner.fieldDictionary.ContainsKey("Phone"))
                            {
                                CurrentUser["ContactSiteOwnerPhone"] = recordContactSiteOwner["Phone"] as string;
                                SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSiteOwner[Phone] Set = " + CurrentUser["ContactSiteOwnerPhone"]);
                            }
                            else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSiteOwner[Phone] Not found"); }

                            if (recordContactSiteOwner.fieldDictionary.ContainsKey("Name"))
                            {
                                CurrentUser["ContactSiteOwnerName"] = recordContactSiteOwner["Name"] as string;
                                SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSiteOwner[Name] Set = " + CurrentUser["ContactSiteOwnerName"]);
                            }
                            else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactSiteOwner[Name] Not found"); }
                        }
                        else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContactAccount[Owner] Not found"); }
                    }
                    else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] recordContact[Site__c] Not found"); }
                }
                else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] CurrentUser[Contact] Not found"); }

            }
            else { SalesForceConnectUtilities.SFCDebug("[CollectOtherUserFields] qr[result] Not found"); }
            UpdateUserGCMToken(_gcmToken, Device.OS == TargetPlatform.Android ? "Android" : "iOS");
        }

        public void SaveUser(string user)
        {
            SalesforceUser userTemp = SalesforceUser.Deserialize(user);
            CurrentUser = userTemp;
            DependencyService.Get<IApp>().SaveCurrentUser(userTemp);
            System.Threading.Tasks.Task.Run(() =>
                        {
                            GetDepotOfflineData();
                        });
        }

        public void GetDepotOfflineData()
        {
            if (GetUserType() == ALCUserType.DepotClerk_User)
            {
                InventoryRenderData inventoryDataContainer = new InventoryRenderData();
                List<ALC_InventorySite> serverAllData = SFGetAuditInventoryList(inventoryDataContainer);
                List<string> barcodeList = new List<string>();
                foreach (ALC_InventorySite site in serverAllData)
                {
                    foreach (ALC_InventoryDepartments department in site.Departments)
                    {
                        foreach (ALC_InventoryItems items in department.Items)
                        {
                            foreach (ALCBarcode b in items.Barcodes)
                            {
                                barcodeList.Add(b.Barcode);
                            }
                        }
                    }
                }

                if (barcodeList.Count > 0)
                {
                    SoapPod serviceRequest = Salesforce.SoapAPI.CallCustomWebService("RetrieveBarcodesForOffline", new Dictionary<string, string>
                        { 
                            { "barcodeString", String.Join(",", barcodeList) },
                            { "userType", App.Session.GetUserType().ToString() }
                        });
                    ScanBarcodeResponse customOuput = serviceRequest.ResponseObject as ScanBarcodeResponse;
                    if (customOuput != null)
                    {
                        SalesforceRecord[] recordsOuput = customOuput.records;
                        if (customOuput.size > 0)
                        {
                            foreach (SalesforceRecord item in recordsOuput)
                            {
                                SalesforceRecord Item_r = null;
                                if (item.fieldDictionary.ContainsKey("Item_r"))
                                {
                                    Item_r = item["Item_r"] as SalesforceRecord;

                                    ALCItem tempItem = null;

                                    tempItem = new ALCItem();
                                    tempItem.id = item.fieldDictionary.ContainsKey("Item__c") ? item.fieldDictionary["Item__c"] as string : Item_r != null && Item_r.SFDC_ID != null ? Item_r.SFDC_ID : null;
                                    tempItem.Name = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Name") ? Item_r["Name"] : "") as string;
                                    tempItem.CertificateOfConformance = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Certificate_of_Conformance__c") ? Item_r["Certificate_of_Conformance__c"] : "") as string;
                                    tempItem.Description = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey(_ItemDescription) ? Item_r[_ItemDescription] : "") as string;
                                    tempItem.DescriptionFR = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Description_FR__c") ? Item_r["Description_FR__c"] : "") as string;
                                    tempItem.HarmonyItem = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Harmony_Item__c") ? Item_r["Harmony_Item__c"] : "") as string;
                                    tempItem.Icon = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Icon__c") ? Item_r["Icon__c"] : "") as string;
                                    tempItem.ItemType = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Item_Type__c") ? Item_r["Item_Type__c"] : "") as string;
                                    tempItem.MSDS = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("MSDS__c") ? Item_r["MSDS__c"] : "") as string;
                                    tempItem.PrimaryUOM = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Primary_UOM__c") ? Item_r["Primary_UOM__c"] : "") as string;
                                    tempItem.Servitrax = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Servitrax__c") ? Item_r["Servitrax__c"] : "") as string;
                                    tempItem.TechnicalSheet = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Technical_Sheet__c") ? Item_r["Technical_Sheet__c"] : "") as string;
                                    tempItem.UPC = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("UPC__c") ? Item_r["UPC__c"] : "") as string;
                                    tempItem.ItemBoth = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Item_both__c") ? Item_r["Item_both__c"] : "") as string;
                                    tempItem.BarcodeId = item.SFDC_ID;
                                    tempItem.BarcodeName = item.fieldDictionary.ContainsKey("Name") ? item.fieldDictionary["Name"] as string : " - NA - ";
                                    tempItem.BarcodeVariableVolume = item.fieldDictionary.ContainsKey("Variable_Volume_c") ? item.fieldDictionary["Variable_Volume_c"] as string : null;
                                    tempItem.SiteId = item.fieldDictionary.ContainsKey("Site_c") ? item.fieldDictionary["Site_c"] as string : null;
                                    tempItem.ItemCylinderPicture = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Cylinder_Picture__c") ? Item_r["Cylinder_Picture__c"] : "") as string;
                                    tempItem.ItemCylinderColor = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey("Gas_Color__c") ? Item_r["Gas_Color__c"] : "") as string;
                                    tempItem.ItemShortDescription = (Item_r == null ? "" : Item_r.fieldDictionary.ContainsKey(_ItemShortDescription) ? Item_r[_ItemShortDescription] : "") as string;

                                    if (item.fieldDictionary.ContainsKey("Name") && !App.Session.depotOfflineScanMap.ContainsKey(item.fieldDictionary["Name"] as string))
                                    {
                                        App.Session.depotOfflineScanMap.Add(item.fieldDictionary["Name"] as string, tempItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public string LoadUser()
        {
            SalesforceUser user = DependencyService.Get<IApp>().LoadCurrentUser();
            if (user != null)
            {
                return user.Serialize();
            }
            return null;
        }

        public bool isSessionLive()
        {
            if (String.IsNullOrEmpty(CurrentUser.ServerUrl)) { return false; }
            return IsLoggedIn();
        }

        public void LogOut(PG_LogOut pg)
        {
            RemoveUserGCMToken();
            DependencyService.Get<IApp>().WriteToConsole("RemoveUserGCMToken");
            DependencyService.Get<IApp>().ClearCurrentUser();
            DependencyService.Get<IApp>().WriteToConsole("SetSettings");
            DependencyService.Get<IApp>().ResetPreferenceSettings();
            DependencyService.Get<IApp>().WriteToConsole("ResetPreferenceSettings");
            Salesforce.LogOut();
            DependencyService.Get<IApp>().WriteToConsole("LogOut");
            Device.BeginInvokeOnMainThread(() =>
            {
                DependencyService.Get<IApp>().ClearWebViewCache();
                DependencyService.Get<IApp>().WriteToConsole("ClearWebViewCache");
                RootPage.getInstance().refreshMaster(null);
                DependencyService.Get<IApp>().WriteToConsole("refreshMaster");
            });
            DependencyService.Get<IApp>().WriteToConsole("end");
        }
    }
}
