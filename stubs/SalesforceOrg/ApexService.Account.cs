// Part of the Salesforce org stand-in: the Apex methods of the account jobs (sign-up, profile, notification settings, guest contact).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SalesforceOrg
{
    public static partial class ApexService
    {
        /// <summary>
        /// A sign-up request. A contact with the email already there, or an open sign-up case for it, is answered
        /// "Existing Contact"/"Existing Case" unless forcingCaseUpdate is "true" (then the case is opened or updated:
        /// "Case Updated"). Otherwise an account number of the org gets a new contact under that account ("Contact
        /// Created"), any other a case asking for access ("Case Created").
        /// </summary>
        static string RetrieveExistentContact(ApexCall call)
        {
            var org = call.Org;
            string email = call["email"] ?? "";
            var contact = org.Table("Contact").FirstOrDefault(c => string.Equals(org.Get(c, "Email"), email, StringComparison.OrdinalIgnoreCase));
            var signUp = org.Table("Case").FirstOrDefault(c => org.Get(c, "Origin") == "Mobile Sign Up" && org.Get(c, "Status") != "Closed"
                && string.Equals(org.Get(c, "SuppliedEmail"), email, StringComparison.OrdinalIgnoreCase));
            var request = new Dictionary<string, string>
            {
                { "Origin", "Mobile Sign Up" }, { "Status", "New" }, { "Subject", "Mobile app access request" },
                { "SuppliedName", call["firstName"] + " " + call["lastName"] }, { "SuppliedEmail", email },
                { "SuppliedPhone", call["phone"] }, { "Description", "Mobile: " + call["mobilePhone"] + ", zip code: " + call["zipCode"] + ", account #: " + call["accountNumber"] },
            };
            string status;
            if (contact != null || signUp != null)
            {
                if (call["forcingCaseUpdate"] != "true")
                    status = contact != null ? "Existing Contact" : "Existing Case";
                else
                {
                    if (contact != null)
                        request["ContactId"] = org.Get(contact, "Id");
                    if (signUp == null)
                        org.Insert("Case", request);
                    else
                        foreach (var field in request.Where(f => f.Key != "Status"))
                            signUp[field.Key] = field.Value;
                    status = "Case Updated";
                }
            }
            else
            {
                var account = org.Table("Account").FirstOrDefault(a => !string.IsNullOrEmpty(call["accountNumber"]) && org.Get(a, "Oracle_Account_Number__c") == call["accountNumber"]);
                if (account != null)
                {
                    org.Insert("Contact", new Dictionary<string, string>
                    {
                        { "FirstName", call["firstName"] }, { "LastName", call["lastName"] }, { "Name", call["firstName"] + " " + call["lastName"] },
                        { "AccountId", org.Get(account, "Id") }, { "Email", email }, { "Phone", call["phone"] }, { "MobilePhone", call["mobilePhone"] },
                        { "MailingPostalCode", call["zipCode"] }, { "Show_on_Mobile__c", "true" },
                    });
                    status = "Contact Created";
                }
                else
                {
                    org.Insert("Case", request);
                    status = "Case Created";
                }
            }
            return Response("RetrieveExistentContact", Soap.Field("result", status));
        }

        /// <summary>The session user's contact (null for a user without one, such as the guest API user).</summary>
        static Dictionary<string, string> UserContact(ApexCall call)
        {
            string type;
            return call.Org.Find(call.Org.Get(call.User, "ContactId"), out type);
        }

        /// <summary>The session user's names, email and phones, on the user and their contact.</summary>
        static string UpdateProfileSettings(ApexCall call)
        {
            var fields = new Dictionary<string, string>
            {
                { "FirstName", call["firstName"] }, { "LastName", call["lastName"] }, { "Name", call["firstName"] + " " + call["lastName"] },
                { "Email", call["email"] }, { "Phone", call["phone"] }, { "MobilePhone", call["mobilePhone"] },
            };
            var contact = UserContact(call);
            foreach (var record in new[] { call.User, contact }.Where(r => r != null))
                foreach (var field in fields)
                    record[field.Key] = field.Value;
            return Response("UpdateProfileSettings", Soap.Field("result", "true"));
        }

        /// <summary>The expiry notices of the session user's contact: receiveNotification (True/False) and expiryDays.</summary>
        static string UpdateNotificationSettings(ApexCall call)
        {
            var contact = UserContact(call);
            if (contact == null) return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            contact["Receives_advanced_expiry_notice__c"] = Checkbox(call["receiveNotification"]);
            if (int.TryParse(call["expiryDays"], out int days)) contact["Notification_before_expiry_date_days__c"] = days.ToString();
            return "";
        }

        /// <summary>One checkbox (field) of the session user's contact set to state (True/False).</summary>
        static string UpdateContactFields(ApexCall call)
        {
            var contact = UserContact(call);
            if (contact == null || call["field"] == null || !call["field"].EndsWith("__c")) return ApexFault("System.SObjectException: Invalid field " + call["field"] + " for Contact");
            contact[call["field"]] = Checkbox(call["state"]);
            return Response("UpdateContactFields", Soap.Field("result", "true"));
        }

        /// <summary>A guest's contact (found by email, else created, on no account) with their expiry-notice choice.</summary>
        static string CreateGuestUserContact(ApexCall call)
        {
            var org = call.Org;
            string email = call["email"] ?? "";
            var contact = org.Table("Contact").FirstOrDefault(c => string.Equals(org.Get(c, "Email"), email, StringComparison.OrdinalIgnoreCase))
                ?? org.Insert("Contact", new Dictionary<string, string> { { "Email", email } });
            contact["FirstName"] = call["firstName"];
            contact["LastName"] = call["lastName"];
            contact["Name"] = call["firstName"] + " " + call["lastName"];
            contact["Phone"] = call["phone"];
            contact["Receives_advanced_expiry_notice__c"] = Checkbox(call["receiveNotification"]);
            if (int.TryParse(call["expiryDays"], out int days)) contact["Notification_before_expiry_date_days__c"] = days.ToString();
            return "";
        }

        static string Checkbox(string value) => string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ? "true" : "false";
    }
}
