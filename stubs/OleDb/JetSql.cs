// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// the rules that turn the Jet SQL the program writes into SQLite SQL. Each rule is one regular expression,
// applied outside the quoted text literals; they are listed in Translate in the order they run.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private const RegexOptions Ci = RegexOptions.IgnoreCase;

        private static readonly Regex TextLiteral = new Regex("'(?:[^']|'')*'");
        private static readonly Regex GuidLiteral = new Regex(@"\{[0-9A-Fa-f]{8}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{12}\}");
        private static readonly Regex DateLiteral = new Regex("#([^#\r\n]+)#");
        private static readonly Regex DeleteStar = new Regex(@"\bDelete\s+\*\s+From\b", Ci);
        private static readonly Regex SelectTop = new Regex(@"\bSelect\s+Top\s+(\d+)\s+", Ci);
        private static readonly Regex TextJoin = new Regex(@"(?<=\u0002\s*)\+|\+(?=\s*\u0001)|(?<=\bCStr\s*\([^()]*\)\s*)\+", Ci);
        private static readonly Regex CStr = new Regex(@"\bCStr\s*\(([^()]*)\)", Ci);
        private static readonly Regex OriginalName = new Regex(@"\bOriginal_\w+");
        private static readonly Regex Parameter = new Regex(@"\?(\d*)");
        private static readonly Regex Masked = new Regex("\u0001(\\d+)\u0002");
        private static readonly Regex ExecArgument = new Regex(@"'(?:[^']|'')*'|\?");

        // Jet SQL -> SQLite SQL; the '?' parameters become @p0, @p1, ... in order ('?N' in stored query
        // texts becomes @p(N-1)); count is the number of parameter values the text takes.
        public static string Translate(string sql, out int count)
        {
            List<string> literals = new List<string>();
            string s = TextLiteral.Replace(sql, delegate(Match m) { return Mask(literals, m.Value); });

            // {guid} unquoted -> '{guid}' (GUIDs are kept as lower-case text in braces)
            s = GuidLiteral.Replace(s, delegate(Match m) { return Mask(literals, "'" + m.Value.ToLowerInvariant() + "'"); });
            // #date# (month/day/year, else the culture's text) or #h:m# for a time -> 'yyyy-MM-dd HH:mm:ss'
            s = DateLiteral.Replace(s, delegate(Match m) { return Mask(literals, "'" + ParseDate(m.Groups[1].Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'"); });
            // Delete * From -> Delete From
            s = DeleteStar.Replace(s, "Delete From");
            // Select Top n ... -> Select ... LIMIT n (at the end of that select)
            s = MoveTop(s);
            // '+' beside a text literal or after CStr(...) joins text -> ||
            s = TextJoin.Replace(s, "||");
            // CStr(x) -> CAST(x AS TEXT)
            s = CStr.Replace(s, "CAST($1 AS TEXT)");
            // a bare Original_X name is a parameter, as Jet takes unknown names
            s = OriginalName.Replace(s, "?");
            // ? -> @pN
            int next = 0;
            int used = 0;
            s = Parameter.Replace(s, delegate(Match m)
            {
                int n = m.Groups[1].Value == "" ? next++ : int.Parse(m.Groups[1].Value) - 1;
                used = Math.Max(used, n + 1);
                return "@p" + n;
            });
            count = used;
            return Masked.Replace(s, delegate(Match m) { return literals[int.Parse(m.Groups[1].Value)]; });
        }

        // The arguments written after "Exec name": '?' takes the next parameter value, the rest are text literals.
        public static List<object> ExecArguments(string text, List<object> values)
        {
            List<object> args = new List<object>();
            int next = 0;
            foreach (Match m in ExecArgument.Matches(text))
            {
                if (m.Value == "?")
                    args.Add(values[next++]);
                else
                    args.Add(m.Value.Substring(1, m.Value.Length - 2).Replace("''", "'"));
            }
            return args;
        }

        private static string Mask(List<string> literals, string literal)
        {
            literals.Add(literal);
            return "\u0001" + (literals.Count - 1) + "\u0002";
        }

        // Jet reads a #date# as month/day/year first (the invariant culture), else in the local way;
        // it keeps a time alone as that time on 30/12/1899
        private static DateTime ParseDate(string text)
        {
            TimeSpan t;
            DateTime d;
            text = text.Trim();
            if (text.Contains(":") && !text.Contains("/") && !text.Contains("-") && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out t))
                return new DateTime(1899, 12, 30).Add(t);
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }

        private static string MoveTop(string s)
        {
            Match m = SelectTop.Match(s);
            while (m.Success)
            {
                int end = m.Index + "Select ".Length;
                s = s.Substring(0, m.Index) + "Select " + s.Substring(m.Index + m.Length);
                // the select ends at the ')' closing its level or at the end of the text
                int depth = 0;
                while (end < s.Length && !(depth == 0 && s[end] == ')'))
                {
                    if (s[end] == '(')
                        depth++;
                    else if (s[end] == ')')
                        depth--;
                    end++;
                }
                s = s.Substring(0, end) + " LIMIT " + m.Groups[1].Value + s.Substring(end);
                m = SelectTop.Match(s);
            }
            return s;
        }
    }
}
