// Stand-in for the org's SOAP wire format: lenient request reading and replies in the shape the app's parser takes.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace SalesforceOrg
{
    public static class Soap
    {
        public const string PartnerNs = "urn:partner.soap.sforce.com";
        public const string ApexNs = "http://soap.sforce.com/schemas/class/MobileAppGuestUserWebService";

        public static string Envelope(string ns, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns=\"" + ns
                + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soapenv:Body>" + body + "</soapenv:Body></soapenv:Envelope>";
        }

        public static string Fault(string code, string message)
        {
            // Every fault here is typed UnexpectedErrorFault. The partner API uses its own fault
            // types for some codes, such as MalformedQueryFault for MALFORMED_QUERY and
            // InvalidSObjectFault for INVALID_TYPE.
            return "<soapenv:Fault><faultcode>sf:" + code + "</faultcode><faultstring>" + Escape(code + ": " + message) + "</faultstring><detail><UnexpectedErrorFault xsi:type=\"UnexpectedErrorFault\"><exceptionCode>"
                + code + "</exceptionCode><exceptionMessage>" + Escape(message) + "</exceptionMessage></UnexpectedErrorFault></detail></soapenv:Fault>";
        }

        public static string Escape(string value)
        {
            return SecurityElement.Escape(value ?? "");
        }

        public static string Field(string name, string value)
        {
            return value == null ? "<" + name + " xsi:nil=\"true\"/>" : "<" + name + ">" + Escape(value) + "</" + name + ">";
        }

        /// <summary>
        /// Writes a record: Id first, then the field paths in order; a path such as Item__r.Name becomes a nested
        /// record with xsi:type. Partner replies carry xsi:type="sObject" and a type element, Apex replies the type name.
        /// </summary>
        public static void Record(StringBuilder sb, OrgData org, string element, string type, Dictionary<string, string> record, IEnumerable<string> paths, bool partner)
        {
            sb.Append("<" + element + " xsi:type=\"" + (partner ? "sObject" : type) + "\">");
            if (partner) sb.Append(Field("type", type));
            sb.Append(Field("Id", org.Get(record, "Id")));
            var groups = new List<KeyValuePair<string, List<string>>>();
            foreach (var path in paths.Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                int dot = path.IndexOf('.');
                string head = dot < 0 ? path : path.Substring(0, dot);
                var group = groups.FirstOrDefault(g => g.Key == head);
                if (group.Key == null)
                {
                    group = new KeyValuePair<string, List<string>>(head, new List<string>());
                    groups.Add(group);
                }
                if (dot >= 0) group.Value.Add(path.Substring(dot + 1));
            }
            foreach (var group in groups)
            {
                if (group.Value.Count == 0)
                {
                    if (group.Key != "Id") sb.Append(Field(group.Key, org.Get(record, group.Key)));
                    continue;
                }
                string parentType;
                var parent = org.Parent(record, group.Key, out parentType);
                // An Apex sObject carries the id field of each parent it was queried through (Site__c with Site__r.Name).
                string lookup = group.Key.EndsWith("__r") ? group.Key.Substring(0, group.Key.Length - 1) + "c" : null;
                if (!partner && lookup != null && !groups.Any(g => g.Key == lookup)) sb.Append(Field(lookup, org.Get(record, lookup)));
                if (parent == null) sb.Append(Field(group.Key, null));
                else Record(sb, org, group.Key, parentType, parent, group.Value, partner);
            }
            sb.Append("</" + element + ">");
        }

        public static string SessionId(string request)
        {
            var match = Regex.Match(request, "<sessionId>(.*?)</sessionId>", RegexOptions.Singleline);
            return match.Success ? match.Groups[1].Value.Trim() : null;
        }

        /// <summary>The local name of the body's first element, and its inner text as sent (the app doesn't escape values).</summary>
        public static string Operation(string request, out string inner)
        {
            inner = "";
            var body = Regex.Match(request, "<(\\w+:)?Body\\b[^>]*>", RegexOptions.Singleline);
            if (!body.Success) return null;
            var op = new Regex("\\G\\s*<(?:(\\w+):)?(\\w+)\\b[^>]*?(/?)>", RegexOptions.Singleline).Match(request, body.Index + body.Length);
            if (!op.Success) return null;
            if (op.Groups[3].Value != "/")
            {
                string end = "</" + (op.Groups[1].Success ? op.Groups[1].Value + ":" : "") + op.Groups[2].Value + ">";
                int start = op.Index + op.Length, stop = request.LastIndexOf(end);
                if (stop >= start) inner = request.Substring(start, stop - start);
            }
            return op.Groups[2].Value;
        }

        /// <summary>The parameter elements in order, &lt;name&gt;value&lt;/name&gt;, each value up to its first closing tag.</summary>
        public static Dictionary<string, string> Parameters(string inner)
        {
            var result = new Dictionary<string, string>();
            var open = new Regex("\\G\\s*<(\\w+)\\s*(/?)>", RegexOptions.Singleline);
            int pos = 0;
            Match match;
            while ((match = open.Match(inner, pos)).Success)
            {
                string name = match.Groups[1].Value;
                pos = match.Index + match.Length;
                if (match.Groups[2].Value == "/")
                {
                    result[name] = "";
                    continue;
                }
                int stop = inner.IndexOf("</" + name + ">", pos);
                if (stop < 0) break;
                result[name] = WebUtility.HtmlDecode(inner.Substring(pos, stop - pos));
                pos = stop + name.Length + 3;
            }
            return result;
        }
    }
}
