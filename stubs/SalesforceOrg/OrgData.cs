// Stand-in for the Salesforce org's data: records by object type (org.json), ids, sessions and lookups.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace SalesforceOrg
{
    /// <summary>
    /// Loads org.json into in-memory tables of string-valued records and serves the stub's reads,
    /// writes and sessions from them. Records, picklists and defaults come from the file, while
    /// access and refresh tokens exist only in memory and are lost when the process ends. Value
    /// follows a dotted path through Parent, which turns a relationship name into its lookup field
    /// and then searches every table with Find. Insert copies the given fields, gives the copy a
    /// new Id from a per-instance counter and appends it to that object's table.
    /// </summary>
    public class OrgData
    {
        class OrgFile
        {
            public Dictionary<string, string> keyPrefixes { get; set; }
            public Dictionary<string, List<Dictionary<string, string>>> picklists { get; set; }
            public Dictionary<string, Dictionary<string, string>> defaults { get; set; }
            public Dictionary<string, List<Dictionary<string, string>>> records { get; set; }
        }

        class Session
        {
            public string UserId;
            public DateTime Expires;
        }

        readonly Dictionary<string, string> keyPrefixes;
        readonly Dictionary<string, List<Dictionary<string, string>>> picklists;
        readonly Dictionary<string, Dictionary<string, string>> defaults;
        readonly Dictionary<string, Session> accessTokens = new Dictionary<string, Session>();
        readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        int nextId = 1;

        public Dictionary<string, List<Dictionary<string, string>>> Records { get; }

        public OrgData(string path)
        {
            var file = JsonSerializer.Deserialize<OrgFile>(File.ReadAllText(path));
            keyPrefixes = file.keyPrefixes ?? new Dictionary<string, string>();
            picklists = file.picklists;
            defaults = file.defaults;
            Records = file.records;
        }

        public List<Dictionary<string, string>> Table(string objectType)
        {
            List<Dictionary<string, string>> table;
            return objectType != null && Records.TryGetValue(objectType, out table) ? table : null;
        }

        public string Get(Dictionary<string, string> record, string field)
        {
            string value;
            return record != null && record.TryGetValue(field, out value) ? value : null;
        }

        public Dictionary<string, string> Organization => Records["Organization"][0];

        public int SessionSecondsValid => int.Parse(Get(Organization, "SessionSecondsValid"));

        /// <summary>Finds a record by Id in every table; type is the table it lies in.</summary>
        public Dictionary<string, string> Find(string id, out string type)
        {
            type = null;
            if (string.IsNullOrEmpty(id)) return null;
            foreach (var table in Records)
            {
                var record = table.Value.FirstOrDefault(r => string.Equals(Get(r, "Id"), id, StringComparison.OrdinalIgnoreCase));
                if (record != null)
                {
                    type = table.Key;
                    return record;
                }
            }
            return null;
        }

        /// <summary>Follows a relationship: Item__r reads the lookup Item__c, Contact and Owner read ContactId and OwnerId.</summary>
        public Dictionary<string, string> Parent(Dictionary<string, string> record, string relationship, out string type)
        {
            string lookup = relationship.EndsWith("__r") ? relationship.Substring(0, relationship.Length - 1) + "c" : relationship + "Id";
            return Find(Get(record, lookup), out type);
        }

        /// <summary>The value of a field path such as Name or Contact.Account.Owner.Name.</summary>
        public string Value(Dictionary<string, string> record, string path)
        {
            var parts = path.Split('.');
            string type;
            for (int i = 0; i < parts.Length - 1 && record != null; i++)
            {
                record = Parent(record, parts[i], out type);
            }
            return Get(record, parts[parts.Length - 1]);
        }

        /// <summary>A picklist (Object.Field) as "label,value|...": the labels in lang (else en), the values open to every user type or to userType.</summary>
        public string Picklist(string field, string lang, string userType)
        {
            return string.Join("|", picklists[field].Where(v => Get(v, "userType") == null || Get(v, "userType") == userType).Select(v => (Get(v, lang) ?? Get(v, "en")) + "," + Get(v, "value")));
        }

        /// <summary>Fills the fields a new record of objectType lacks with the org's defaults; "=path" takes the value at that path from the record.</summary>
        public Dictionary<string, string> WithDefaults(string objectType, Dictionary<string, string> fields)
        {
            Dictionary<string, string> given;
            if (defaults.TryGetValue(objectType, out given))
                foreach (var d in given.Where(d => Get(fields, d.Key) == null))
                    fields[d.Key] = d.Value.StartsWith("=") ? Value(fields, d.Value.Substring(1)) : d.Value;
            return fields;
        }

        public Dictionary<string, string> Insert(string objectType, Dictionary<string, string> fields)
        {
            string prefix;
            if (!keyPrefixes.TryGetValue(objectType, out prefix)) prefix = "a0Z";
            var record = new Dictionary<string, string>(fields);
            // The last three characters are always AAA here, whereas Salesforce derives the suffix
            // of an 18-character Id from the letter case of its first 15.
            record["Id"] = prefix + "9" + (nextId++).ToString("D11") + "AAA";
            Records[objectType].Add(record);
            return record;
        }

        public bool Delete(string id)
        {
            string type;
            var record = Find(id, out type);
            return record != null && Records[type].Remove(record);
        }

        public Dictionary<string, string> UserByUsername(string username)
        {
            return Records["User"].FirstOrDefault(u => string.Equals(Get(u, "Username"), username, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A new access token for the user, valid for the org's session length.</summary>
        public string OpenSession(string userId)
        {
            string token = Get(Organization, "Id").Substring(0, 15) + "!" + NewToken();
            accessTokens[token] = new Session { UserId = userId, Expires = DateTime.UtcNow.AddSeconds(SessionSecondsValid) };
            return token;
        }

        public string NewRefreshToken(string userId)
        {
            string token = NewToken();
            refreshTokens[token] = userId;
            return token;
        }

        /// <summary>The user of a live session, or null for an unknown or expired one.</summary>
        public Dictionary<string, string> SessionUser(string accessToken)
        {
            Session session;
            if (accessToken == null || !accessTokens.TryGetValue(accessToken, out session)) return null;
            if (session.Expires < DateTime.UtcNow)
            {
                accessTokens.Remove(accessToken);
                return null;
            }
            string type;
            return Find(session.UserId, out type);
        }

        public string RefreshTokenUser(string refreshToken)
        {
            string userId;
            return refreshToken != null && refreshTokens.TryGetValue(refreshToken, out userId) ? userId : null;
        }

        static string NewToken()
        {
            return Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
        }
    }
}
