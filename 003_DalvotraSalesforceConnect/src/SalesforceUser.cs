/*
 * Holds one signed-in Salesforce account and converts it to JSON and back. The constructor copies
 * OAuth reply keys into typed properties, and the indexer and otherFieldsDictionary carry
 * app-defined extra values. ToDictionary flattens user info and extras into prefixed strings for
 * display, and Serialize and Deserialize round-trip everything through the private StoredUser
 * contract. Extra field values are stored as strings, so after Deserialize a value reads back as a
 * string whatever type was put in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Dalvotra.SalesforceConnect
{
    /// <summary>
    /// One stored account: the OAuth values of its sign-in, its user info and the extra fields the
    /// app collects for it.
    /// </summary>
    public class SalesforceUser : ISalesforceUser
    {
        public SalesforceUser()
        {
            // Every constructor path runs this, so the indexer and Deserialize can add fields
            // without creating the dictionary first.
            otherFieldsDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// data holds the keys of an OAuth reply (access_token, instance_url, refresh_token) and
        /// may hold ClientId, ClientSecret, RedirectUrl, EnvironmentType and CustomEnvironmentUrl.
        /// </summary>
        public SalesforceUser(string username, IDictionary<string, string> data, GetUserInfoResult userInfo) : this()
        {
            Username = username;
            // A null map is swapped for an empty one, which leaves every string property below
            // null.
            data = data ?? new Dictionary<string, string>();
            SessionId = Value(data, "access_token");
            ServerUrl = Value(data, "instance_url");
            RefreshToken = Value(data, "refresh_token");
            ClientId = Value(data, "ClientId");
            ClientSecret = Value(data, "ClientSecret");
            RedirectUrl = Value(data, "RedirectUrl");
            CustomEnvironmentUrl = Value(data, "CustomEnvironmentUrl");
            SalesforceEnvironment environment;
            // TryParse fails on a missing (null) or unknown name without throwing, and
            // EnvironmentType then keeps its enum default.
            if (Enum.TryParse(Value(data, "EnvironmentType"), out environment))
            {
                EnvironmentType = environment;
            }
            UserInfo = userInfo;
        }

        /// <summary>
        /// A missing key reads as null instead of throwing KeyNotFoundException.
        /// </summary>
        private static string Value(IDictionary<string, string> data, string key)
        {
            string value;
            return data.TryGetValue(key, out value) ? value : null;
        }

        public string Username { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string RedirectUrl { get; set; }
        public SalesforceEnvironment EnvironmentType { get; set; }
        public string CustomEnvironmentUrl { get; set; }
        public string SessionId { get; set; }
        public string ServerUrl { get; set; }
        public string RefreshToken { get; set; }
        public GetUserInfoResult UserInfo { get; set; }
        public Dictionary<string, object> otherFieldsDictionary { get; set; }

        /// <summary>
        /// A missing key reads as null; assigning null removes the key.
        /// </summary>
        public object this[string fieldDictionaryKey]
        {
            get
            {
                object value;
                // Also tolerates otherFieldsDictionary having been set to null through its public
                // setter.
                return otherFieldsDictionary != null && otherFieldsDictionary.TryGetValue(fieldDictionaryKey, out value) ? value : null;
            }
            set
            {
                // The dictionary is recreated here for the same reason, so a write never fails on
                // a null dictionary.
                if (otherFieldsDictionary == null)
                {
                    otherFieldsDictionary = new Dictionary<string, object>();
                }
                if (value == null)
                {
                    otherFieldsDictionary.Remove(fieldDictionaryKey);
                }
                else
                {
                    otherFieldsDictionary[fieldDictionaryKey] = value;
                }
            }
        }

        /// <summary>
        /// The flat view the pages read: UserInfo_&lt;user info field&gt; and OFD_&lt;extra field&gt;.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            var result = new Dictionary<string, string>();
            if (UserInfo != null)
            {
                // Reflection reads every public property of GetUserInfoResult, so a property added
                // there appears here with no change to this method. Values are formatted with the
                // invariant culture, so a double 1.5 becomes "1.5" whatever the device locale.
                foreach (PropertyInfo property in typeof(GetUserInfoResult).GetProperties())
                {
                    object value = property.GetValue(UserInfo, null);
                    result["UserInfo_" + property.Name] = value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            if (otherFieldsDictionary != null)
            {
                foreach (KeyValuePair<string, object> field in otherFieldsDictionary)
                {
                    // Extra fields get their own prefix, so a key such as Email here cannot
                    // overwrite UserInfo_Email. For example, key Region with int 5 yields
                    // OFD_Region = "5".
                    result["OFD_" + field.Key] = field.Value == null ? null : Convert.ToString(field.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return result;
        }

        /// <summary>
        /// Plain data-contract shape for the JSON. The enum is kept as its name and extra values as
        /// strings, so every member has a fixed serializable type.
        /// </summary>
        [DataContract]
        private class StoredUser
        {
            [DataMember] public string Username;
            [DataMember] public string ClientId;
            [DataMember] public string ClientSecret;
            [DataMember] public string RedirectUrl;
            [DataMember] public string EnvironmentType;
            [DataMember] public string CustomEnvironmentUrl;
            [DataMember] public string SessionId;
            [DataMember] public string ServerUrl;
            [DataMember] public string RefreshToken;
            [DataMember] public GetUserInfoResult UserInfo;
            [DataMember] public Dictionary<string, string> OtherFields;
        }

        public string Serialize()
        {
            var stored = new StoredUser
            {
                Username = Username,
                ClientId = ClientId,
                ClientSecret = ClientSecret,
                RedirectUrl = RedirectUrl,
                EnvironmentType = EnvironmentType.ToString(),
                CustomEnvironmentUrl = CustomEnvironmentUrl,
                SessionId = SessionId,
                ServerUrl = ServerUrl,
                RefreshToken = RefreshToken,
                UserInfo = UserInfo,
                OtherFields = otherFieldsDictionary == null ? null : otherFieldsDictionary.ToDictionary(f => f.Key, f => f.Value == null ? null : Convert.ToString(f.Value, System.Globalization.CultureInfo.InvariantCulture))
            };
            using (var stream = new MemoryStream())
            {
                // UseSimpleDictionaryFormat writes OtherFields as a plain JSON object
                // {"key":"value"} rather than an array of Key/Value pairs. Deserialize must use
                // the same setting to read it back.
                new DataContractJsonSerializer(typeof(StoredUser), new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true }).WriteObject(stream, stored);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static SalesforceUser Deserialize(string serialized)
        {
            // Null or empty input yields null rather than an empty user, while malformed JSON
            // still throws from ReadObject.
            if (string.IsNullOrEmpty(serialized))
            {
                return null;
            }
            StoredUser stored;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(serialized)))
            {
                stored = (StoredUser)new DataContractJsonSerializer(typeof(StoredUser), new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true }).ReadObject(stream);
            }
            var user = new SalesforceUser
            {
                Username = stored.Username,
                ClientId = stored.ClientId,
                ClientSecret = stored.ClientSecret,
                RedirectUrl = stored.RedirectUrl,
                CustomEnvironmentUrl = stored.CustomEnvironmentUrl,
                SessionId = stored.SessionId,
                ServerUrl = stored.ServerUrl,
                RefreshToken = stored.RefreshToken,
                UserInfo = stored.UserInfo
            };
            SalesforceEnvironment environment;
            // Same rule as the constructor: an unknown or missing name leaves the enum default.
            if (Enum.TryParse(stored.EnvironmentType, out environment))
            {
                user.EnvironmentType = environment;
            }
            if (stored.OtherFields != null)
            {
                foreach (KeyValuePair<string, string> field in stored.OtherFields)
                {
                    // The parameterless constructor has already created the dictionary. It is
                    // filled directly rather than through the indexer, which would drop null
                    // values.
                    user.otherFieldsDictionary[field.Key] = field.Value;
                }
            }
            return user;
        }

        public override string ToString()
        {
            // Returns the same JSON text that Serialize produces, with every stored field.
            return Serialize();
        }
    }
}
