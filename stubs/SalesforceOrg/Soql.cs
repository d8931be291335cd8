// Stand-in for the org's SOQL: SELECT fields FROM type [WHERE ...] [ORDER BY ...] [LIMIT n], with =, !=, LIKE, AND, OR, NOT and parentheses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SalesforceOrg
{
    public class Soql
    {
        public List<string> Fields = new List<string>();
        public string From;
        Func<OrgData, Dictionary<string, string>, bool> where = (org, r) => true;
        readonly List<KeyValuePair<string, bool>> orderBy = new List<KeyValuePair<string, bool>>();
        int limit = int.MaxValue;

        readonly List<string> tokens = new List<string>();
        int pos;

        /// <summary>Parses the query; a FormatException tells what is malformed.</summary>
        public Soql(string query)
        {
            foreach (Match m in Regex.Matches(query, "'(?:\\\\.|[^'\\\\])*'|[\\w.]+|!=|<=|>=|[(),=<>]|\\S"))
                tokens.Add(m.Value);
            Expect("SELECT");
            do Fields.Add(Next()); while (Accept(","));
            Expect("FROM");
            From = Next();
            if (Accept("WHERE")) where = Or();
            if (Accept("ORDER"))
            {
                Expect("BY");
                do
                {
                    string path = Next();
                    bool desc = Accept("DESC");
                    if (!desc) Accept("ASC");
                    // The FIRST or LAST after NULLS is read and then ignored, while SOQL applies
                    // it.
                    if (Accept("NULLS")) Next();
                    orderBy.Add(new KeyValuePair<string, bool>(path, desc));
                } while (Accept(","));
            }
            if (Accept("LIMIT")) limit = int.Parse(Next());
            if (pos < tokens.Count) throw new FormatException("unexpected token: " + tokens[pos]);
        }

        public List<Dictionary<string, string>> Run(OrgData org, List<Dictionary<string, string>> table)
        {
            IEnumerable<Dictionary<string, string>> rows = table.Where(r => where(org, r));
            IOrderedEnumerable<Dictionary<string, string>> sorted = null;
            foreach (var key in orderBy)
            {
                Func<Dictionary<string, string>, string> value = r => org.Value(r, key.Key);
                // Values are compared as text ignoring case, whatever the field type, so 10 sorts
                // before 9. SOQL orders numbers and dates by their value.
                sorted = sorted == null
                    ? (key.Value ? rows.OrderByDescending(value, StringComparer.OrdinalIgnoreCase) : rows.OrderBy(value, StringComparer.OrdinalIgnoreCase))
                    : (key.Value ? sorted.ThenByDescending(value, StringComparer.OrdinalIgnoreCase) : sorted.ThenBy(value, StringComparer.OrdinalIgnoreCase));
            }
            return (sorted ?? rows).Take(limit).ToList();
        }

        Func<OrgData, Dictionary<string, string>, bool> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var l = left; var r = And();
                left = (org, rec) => l(org, rec) || r(org, rec);
            }
            return left;
        }

        Func<OrgData, Dictionary<string, string>, bool> And()
        {
            var left = Condition();
            while (Accept("AND"))
            {
                var l = left; var r = Condition();
                left = (org, rec) => l(org, rec) && r(org, rec);
            }
            return left;
        }

        Func<OrgData, Dictionary<string, string>, bool> Condition()
        {
            if (Accept("NOT"))
            {
                var inner = Condition();
                return (org, rec) => !inner(org, rec);
            }
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            string path = Next(), op = Next().ToUpperInvariant(), literal = Next();
            string value = Literal(literal);
            switch (op)
            {
                case "=": return (org, rec) => Same(org.Value(rec, path), value);
                case "!=": return (org, rec) => !Same(org.Value(rec, path), value);
                case "LIKE":
                    // Literal has already dropped the backslashes, so \% and \_ still act as
                    // wildcards here, while in SOQL they match a plain % or _.
                    var pattern = new Regex("^" + Regex.Escape(value ?? "").Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    return (org, rec) => pattern.IsMatch(org.Value(rec, path) ?? "");
                // Only =, != and LIKE are supported. The <, >, <=, >= and IN operators, which SOQL
                // accepts, end in this FormatException.
                default: throw new FormatException("unsupported operator: " + op);
            }
        }

        static bool Same(string a, string b)
        {
            return string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b) || string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        static string Literal(string token)
        {
            if (token.Equals("null", StringComparison.OrdinalIgnoreCase)) return null;
            if (!token.StartsWith("'")) return token;
            var sb = new StringBuilder();
            for (int i = 1; i < token.Length - 1; i++)
            {
                if (token[i] == '\\' && i + 1 < token.Length - 1) i++;
                sb.Append(token[i]);
            }
            return sb.ToString();
        }

        string Next()
        {
            if (pos >= tokens.Count) throw new FormatException("unexpected end of query");
            return tokens[pos++];
        }

        bool Accept(string word)
        {
            if (pos < tokens.Count && tokens[pos].Equals(word, StringComparison.OrdinalIgnoreCase))
            {
                pos++;
                return true;
            }
            return false;
        }

        void Expect(string word)
        {
            if (!Accept(word)) throw new FormatException("expecting '" + word + "' at " + (pos < tokens.Count ? tokens[pos] : "end"));
        }
    }
}
