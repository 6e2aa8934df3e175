// SQL Server 的替身：把代码里的 T-SQL 改写成 SQLite 的，让结果与 SQL Server 相同（DAL/Common 的 SQL 原文不改）
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        private static readonly Regex Dbo = new Regex(@"\bdbo\.", RegexOptions.IgnoreCase);
        private static readonly Regex ConvertVarchar = new Regex(@"\bconvert\s*\(\s*n?varchar\s*(\(\s*\d+\s*\))?\s*,\s*([^()]+?)\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bselect(\s+distinct)?\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex SelectOrParen = new Regex(@"\bselect\b|[()]", RegexOptions.IgnoreCase);
        private static readonly Regex Placeholder = new Regex("\u0001(\\d+)\u0002");
        private static readonly Regex WholeNumber = new Regex(@"^(0|[1-9][0-9]{0,17})$");
        private static readonly Regex DateLike = new Regex(@"^\d{1,4}[-/.]\d{1,2}[-/.]\d{1,4}\.?(\s.*)?$");

        public static string ToSqlite(string sql)
        {
            // 字符串常量先换成占位符，下面的改写只动常量以外的部分
            List<string> literals = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] != '\'')
                {
                    sb.Append(sql[i]);
                    continue;
                }
                int j = i + 1;
                while (j < sql.Length && !(sql[j] == '\'' && (j + 1 == sql.Length || sql[j + 1] != '\'')))
                {
                    j += sql[j] == '\'' ? 2 : 1;
                }
                literals.Add(Literal(sql.Substring(i + 1, Math.Min(j, sql.Length) - i - 1)));
                sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                i = j;
            }
            string s = Dbo.Replace(sb.ToString(), "");
            // SQLite has no CONVERT function, so convert(varchar(n), x) becomes cast(x as text)
            // and the length is dropped; the pattern only matches arguments without parentheses.
            s = ConvertVarchar.Replace(s, "cast($2 as text)");
            s = s.Replace("+", "||");
            List<string> statements = new List<string>();
            foreach (string statement in Split(s))
            {
                statements.Add(TopToLimit(statement));
            }
            return Placeholder.Replace(string.Join(";\n", statements.ToArray()), m => literals[int.Parse(m.Groups[1].Value)]);
        }

        // '16' 按数字比较（bb.No>'0'），按当前区域格式写的日期（DateTime.Now）改成 yyyy-MM-dd HH:mm:ss
        private static string Literal(string text)
        {
            if (WholeNumber.IsMatch(text))
            {
                return " " + text + " ";
            }
            DateTime d;
            if (DateLike.IsMatch(text) && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            return "'" + text + "'";
        }

        // 一批里的几条 select 在括号外的 select 处分开
        private static IEnumerable<string> Split(string s)
        {
            int depth = 0, start = 0;
            foreach (Match m in SelectOrParen.Matches(s))
            {
                if (m.Value == "(") depth++;
                else if (m.Value == ")") depth--;
                else if (depth == 0 && s.Substring(start, m.Index - start).Trim().Length > 0)
                {
                    yield return s.Substring(start, m.Index - start);
                    start = m.Index;
                }
            }
            yield return s.Substring(start);
        }

        // select [distinct] top N … 改成 … limit N，放在这条 select 的末尾（第一个不配对的右括号或语句结束）
        private static string TopToLimit(string s)
        {
            Match m;
            while ((m = Top.Match(s)).Success)
            {
                int start = m.Index + m.Length, end = start, depth = 0;
                for (; end < s.Length; end++)
                {
                    if (s[end] == '(') depth++;
                    else if (s[end] == ')' && depth-- == 0) break;
                }
                // SQLite has no TOP, so N moves to a LIMIT at the end of that select; for example,
                // select top 3 a from t becomes select a from t limit 3.
                s = s.Substring(0, m.Index) + "select" + m.Groups[1].Value + " " + s.Substring(start, end - start)
                    + " limit " + m.Groups[2].Value + " " + s.Substring(end);
            }
            return s;
        }
    }
}
