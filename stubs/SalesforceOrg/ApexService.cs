// Stand-in for the org's Apex class MobileAppGuestUserWebService: a table of methods by name, each computed from the org's data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SalesforceOrg
{
    /// <summary>One call: the org, the session's user and the parameters as sent.</summary>
    public class ApexCall
    {
        public OrgData Org;
        public Dictionary<string, string> User;
        public Dictionary<string, string> Parameters;

        public string this[string name] => Parameters.TryGetValue(name, out var value) ? value : null;
    }

    public static partial class ApexService
    {
        /// <summary>
        /// Method name -> handler: every static method of this partial class that takes an ApexCall and returns a string
        /// is the Apex method of its name (ApexService.&lt;Area&gt;.cs files add the methods of their jobs). A handler returns
        /// the body's content: its &lt;MethodResponse&gt; element, "" for an empty body, or a fault.
        /// </summary>
        public static readonly Dictionary<string, Func<ApexCall, string>> Methods = typeof(ApexService)
            .GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
            .Where(m => m.ReturnType == typeof(string) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(ApexCall))
            .ToDictionary(m => m.Name, m => (Func<ApexCall, string>)m.CreateDelegate(typeof(Func<ApexCall, string>)));

        public static string Handle(ApexCall call, string method)
        {
            Func<ApexCall, string> handler;
            if (method == null || !Methods.TryGetValue(method, out handler))
                return Soap.Fault("INVALID_OPERATION", "No such operation '" + method + "' on MobileAppGuestUserWebService");
            return handler(call);
        }

        public static string Response(string method, string inner)
        {
            return "<" + method + "Response>" + inner + "</" + method + "Response>";
        }

        /// <summary>An exception thrown inside the Apex method, as Salesforce reports it.</summary>
        public static string ApexFault(string message)
        {
            return "<soapenv:Fault><faultcode>soapenv:Server</faultcode><faultstring>" + Soap.Escape(message) + "</faultstring></soapenv:Fault>";
        }

        /// <summary>The home and legal texts of the asked language (En, Fr, Tr; else En), joined by [[!]].</summary>
        static string GetCustomSettings(ApexCall call)
        {
            var settings = call.Org.Table("ALC_Custom_Settings__c");
            var row = settings.FirstOrDefault(s => string.Equals(call.Org.Get(s, "Language__c"), call["lang"], StringComparison.OrdinalIgnoreCase))
                ?? settings.First(s => call.Org.Get(s, "Language__c") == "En");
            string[] fields = { "Home_Image_URL__c", "Home_Title__c", "Home_Text__c", "Home_Image_Link__c", "Terms_PDF__c", "Privacy_PDF__c" };
            return Response("GetCustomSettings", Soap.Field("result", string.Join("[[!]]", fields.Select(f => call.Org.Get(row, f)))));
        }

        /// <summary>The asked fields of the user userId (paths through Contact, Account, Site__r...), MobileServitraxData__c, and Contact.Site__c (SOQL fills the lookup of the Site__r it traverses).</summary>
        static string QueryUserFields(ApexCall call)
        {
            string type;
            var user = call.Org.Find(call["userId"], out type);
            if (type != "User") return ApexFault("System.QueryException: List has no rows for assignment to SObject");
            var sb = new StringBuilder();
            Soap.Record(sb, call.Org, "result", "User", user, (call["fields"] ?? "").Split(',').Append("MobileServitraxData__c").Append("Contact.Site__c"), false);
            return Response("QueryUserFields", sb.ToString());
        }

        /// <summary>Keeps the push token of the session's user (an empty token clears it); the app reads no reply.</summary>
        static string UpdateFirebaseToken(ApexCall call)
        {
            call.User["Firebase_Token__c"] = call["gcmToken"];
            if (call["platform"] != null) call.User["Firebase_Platform__c"] = call["platform"];
            return "";
        }

        /// <summary>Adds the usage counters of the session's user to their tracking record.</summary>
        static string AddTrackingDetail(ApexCall call)
        {
            var table = call.Org.Table("Tracking_Detail__c");
            string userId = call.Org.Get(call.User, "Id");
            var row = table.FirstOrDefault(t => call.Org.Get(t, "User__c") == userId)
                ?? call.Org.Insert("Tracking_Detail__c", new Dictionary<string, string> { { "User__c", userId } });
            foreach (string counter in new[] { "bs", "dd", "ida", "mo", "o", "uo" })
            {
                int add, total;
                int.TryParse(call[counter], out add);
                int.TryParse(call.Org.Get(row, counter), out total);
                row[counter] = (total + add).ToString();
            }
            return "<AddTrackingDetailResponse/>";
        }

        /// <summary>Creates a record of objectType, with the org's defaults, for each entry of createObjs' createList; answers each new Id with success.</summary>
        static string ALCCreate(ApexCall call)
        {
            if (call.Org.Table(call["objectType"]) == null)
                return ApexFault("System.TypeException: Invalid sObject type: " + call["objectType"]);
            List<Dictionary<string, JsonElement>> list;
            try
            {
                list = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, JsonElement>>>>(call["createObjs"] ?? "")["createList"];
            }
            catch (Exception e) when (e is JsonException || e is KeyNotFoundException)
            {
                return ApexFault("System.JSONException: " + e.Message);
            }
            var sb = new StringBuilder();
            foreach (var entry in list)
            {
                var fields = entry.ToDictionary(f => f.Key, f => f.Value.ValueKind == JsonValueKind.Null ? null : f.Value.ToString());
                var record = call.Org.Insert(call["objectType"], call.Org.WithDefaults(call["objectType"], fields));
                sb.Append("<result>" + Soap.Field("Id", record["Id"]) + Soap.Field("success", "true") + "</result>");
            }
            return Response("ALCCreate", sb.ToString());
        }
    }
}
