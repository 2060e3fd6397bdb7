// STAND-IN: not the Jet OLE DB provider. It turns the Access (Jet) SQL that BririMex writes into
// SQLite SQL, and registers the Access functions it calls (IIF, CDATE, FORMAT, DATEADD ...) as
// SQLite functions through Mono.Data.Sqlite. Compiled into the library only off Windows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Translate makes three passes over a statement. A regex adds a column list to INSERT ...
    /// SELECT. A tokenizer turns quoted and #date# literals into quoted SQLite text and pairs each
    /// parenthesis with its match. A rewrite swaps Access words and the &amp; and + operators for
    /// SQLite forms, or for calls to the nested function classes. Dates move through both SQL and
    /// those functions as IsoFormat text, and ToDate reads them back. RegisterFunctions registers
    /// every nested SqliteFunction class once, by reflection.
    /// </summary>
    internal static class JetSql
    {
        public const string IsoFormat = "yyyy-MM-dd HH:mm:ss";

        private enum Kind { Word, Number, Text, Other, Param }

        private class Token
        {
            public Kind Kind;
            public string Text;
            public int Match = -1;
            public int GroupStart = -1;
            public Token(Kind kind, string text) { Kind = kind; Text = text; }
        }

        /// <summary>
        /// Access SQL to SQLite SQL. Placeholders (? and @Name) come back as ? in the order they
        /// stand, as Jet binds them by position.
        /// </summary>
        public static string Translate(string strSql)
        {
            List<Token> tokens = Tokenize(NameInsertColumns(strSql));
            Rewrite(tokens);
            StringBuilder sb = new StringBuilder();
            foreach (Token t in tokens) sb.Append(t.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Jet fills INSERT INTO t SELECT a, b AS c ... by the names of the selected columns;
        /// SQLite by position, so the names become the column list.
        /// </summary>
        private static string NameInsertColumns(string strSql)
        {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(strSql,
                @"^(\s*INSERT\s+INTO\s+[\w\[\]]+)(\s+SELECT\s+)(?!\*)(.*?)(\s+FROM\s.*)$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!m.Success || m.Groups[3].Value.Contains("(")) return strSql;
            IEnumerable<string> names = m.Groups[3].Value.Split(',').Select(item =>
            {
                // The name is the last word: the alias after AS, or the column after its table.
                string[] words = item.Trim().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string strName = words[words.Length - 1];
                return "[" + strName.Substring(strName.LastIndexOf('.') + 1).Trim('[', ']') + "]";
            });
            return m.Groups[1].Value + " (" + string.Join(", ", names) + ")" + m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value;
        }

        private static List<Token> Tokenize(string s)
        {
            List<Token> list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (c == '\'' || c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Token(Kind.Text, Quote(NormalizeDateText(sb.ToString()))));
                }
                else if (c == '#')
                {
                    int end = s.IndexOf('#', i + 1);
                    string strDate = s.Substring(i + 1, end - i - 1);
                    i = end + 1;
                    list.Add(new Token(Kind.Text, Quote(ParseJetDate(strDate).ToString(IsoFormat, CultureInfo.InvariantCulture))));
                }
                else if (c == '[')
                {
                    int end = s.IndexOf(']', i);
                    i = end + 1;
                    list.Add(new Token(Kind.Word, s.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    list.Add(new Token(Kind.Param, "?"));
                }
                else if (c == '@' && i + 1 < s.Length && (char.IsLetter(s[i + 1]) || s[i + 1] == '_'))
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    list.Add(new Token(Kind.Param, "?"));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    list.Add(new Token(Kind.Word, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    list.Add(new Token(Kind.Number, s.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    list.Add(new Token(Kind.Other, c.ToString()));
                }
            }
            Stack<int> open = new Stack<int>();
            for (int k = 0; k < list.Count; k++)
            {
                if (list[k].Kind != Kind.Other) continue;
                if (list[k].Text == "(") open.Push(k);
                else if (list[k].Text == ")" && open.Count > 0) { int o = open.Pop(); list[o].Match = k; list[k].Match = o; }
            }
            return list;
        }

        private static string Quote(string strText)
        {
            return "'" + strText.Replace("'", "''") + "'";
        }

        private static bool Is(Token t, string strText)
        {
            return t != null && t.Kind == Kind.Word && string.Equals(t.Text, strText, StringComparison.OrdinalIgnoreCase);
        }

        private static Token At(List<Token> tokens, int i)
        {
            return i >= 0 && i < tokens.Count ? tokens[i] : null;
        }

        /// <summary>Index of the next token that is neither white space nor blanked out, or -1.</summary>
        private static int Next(List<Token> tokens, int i, int step)
        {
            for (i += step; i >= 0 && i < tokens.Count; i += step)
                if (tokens[i].Text.Length > 0 && !(tokens[i].Kind == Kind.Other && char.IsWhiteSpace(tokens[i].Text[0]))) return i;
            return -1;
        }

        private static void Rewrite(List<Token> tokens)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                if (t.Kind != Kind.Word) continue;
                Token prev = At(tokens, Next(tokens, i, -1));
                Token next = At(tokens, Next(tokens, i, 1));
                bool bIsCall = next != null && next.Text == "(";
                bool bQualified = prev != null && prev.Text == ".";
                if (bQualified) continue;
                string strUpper = t.Text.ToUpperInvariant();
                if (!bIsCall && (strUpper == "TRUE" || strUpper == "YES")) t.Text = "-1";
                else if (!bIsCall && (strUpper == "FALSE" || strUpper == "NO")) t.Text = "0";
                else if (!bIsCall && strUpper == "NOW") t.Text = "NOW()";
                else if (bIsCall && strUpper == "ISNULL") t.Text = "JETISNULL";
                else if (strUpper == "DELETE" && next != null && next.Text == "*")
                    tokens[Next(tokens, i, 1)].Text = "";
                else if (strUpper == "TOP" && Is(prev, "SELECT") && next != null && next.Kind == Kind.Number)
                {
                    // SQLite's LIMIT gives exactly n rows. Access's TOP n also returns rows that
                    // tie with the last one in the ORDER BY, and TOP n PERCENT is a percentage
                    // there; here the number becomes a plain row limit either way.
                    string strLimit = next.Text;
                    t.Text = "";
                    next.Text = "";
                    int intEnd = tokens.Count - 1;
                    while (intEnd >= 0 && (tokens[intEnd].Text == ";" || tokens[intEnd].Text.Trim().Length == 0)) intEnd--;
                    tokens.Insert(intEnd + 1, new Token(Kind.Other, " LIMIT " + strLimit));
                }
                else if (strUpper == "INDEX" && (Is(prev, "CREATE") || Is(prev, "UNIQUE")))
                {
                    // Access scopes index names to their table; SQLite to the database.
                    int intName = Next(tokens, i, 1);
                    int intOn = Next(tokens, intName, 1);
                    int intTable = Next(tokens, intOn, 1);
                    if (intTable > 0 && Is(tokens[intOn], "ON"))
                        tokens[intName].Text = tokens[intTable].Text.Trim('[', ']') + "_" + tokens[intName].Text.Trim('[', ']');
                }
            }
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Other) continue;
                if (tokens[i].Text == "&")
                {
                    WrapOperands(tokens, i, "IFNULL(", ",'')", "||");
                }
                else if (tokens[i].Text == "+")
                {
                    // + joins text in Access, and adds a time to a date.
                    int a = Next(tokens, i, -1), b = Next(tokens, i, 1);
                    if (a >= 0 && b >= 0 && (IsTextOperand(tokens, a, true) || IsTextOperand(tokens, b, false)))
                    {
                        int intStart = OperandStart(tokens, a), intEnd = OperandEnd(tokens, b);
                        tokens[intStart].Text = "JETPLUS(" + tokens[intStart].Text;
                        tokens[i].Text = ",";
                        tokens[intEnd].Text = tokens[intEnd].Text + ")";
                        tokens[intEnd].GroupStart = intStart;
                    }
                }
            }
        }

        private static bool IsTextOperand(List<Token> tokens, int i, bool bLeft)
        {
            if (tokens[i].Kind == Kind.Text) return true;
            int intStart = bLeft ? OperandStart(tokens, i) : i;
            string strWord = tokens[intStart].Text.ToUpperInvariant();
            return strWord == "CSTR" || strWord == "IIF" || strWord == "FORMAT" || strWord.StartsWith("JETPLUS(");
        }

        /// <summary>First token of the operand that ends at token i.</summary>
        private static int OperandStart(List<Token> tokens, int i)
        {
            if (tokens[i].GroupStart >= 0) return tokens[i].GroupStart;
            if (tokens[i].Kind == Kind.Other && tokens[i].Match >= 0 && tokens[i].Match < i)
            {
                i = tokens[i].Match;
                if (i > 0 && tokens[i - 1].Kind == Kind.Word) return i - 1;
                return i;
            }
            while (i >= 2 && tokens[i - 1].Text == "." && tokens[i - 2].Kind == Kind.Word) i -= 2;
            return i;
        }

        /// <summary>Last token of the operand that starts at token i.</summary>
        private static int OperandEnd(List<Token> tokens, int i)
        {
            if (tokens[i].Kind == Kind.Word && i + 1 < tokens.Count && tokens[i + 1].Match > i + 1) return tokens[i + 1].Match;
            if (tokens[i].Kind == Kind.Other && tokens[i].Match > i) return tokens[i].Match;
            while (i + 2 < tokens.Count && tokens[i + 1].Text == "." && tokens[i + 2].Kind == Kind.Word) i += 2;
            return i;
        }

        private static void WrapOperands(List<Token> tokens, int i, string strBefore, string strAfter, string strOperator)
        {
            int a = Next(tokens, i, -1), b = Next(tokens, i, 1);
            int intStartA = OperandStart(tokens, a), intEndB = OperandEnd(tokens, b);
            tokens[intStartA].Text = strBefore + tokens[intStartA].Text;
            tokens[a].Text = tokens[a].Text + strAfter;
            tokens[b].Text = strBefore + tokens[b].Text;
            tokens[intEndB].Text = tokens[intEndB].Text + strAfter;
            tokens[i].Text = strOperator;
        }

        /// <summary>
        /// Text written in the program's general date format (as DateTime.ToString() gives it)
        /// goes in as ISO date text, as Jet would store a date.
        /// </summary>
        public static string NormalizeDateText(string strText)
        {
            DateTime dte;
            if (strText.Length >= 8 && char.IsDigit(strText[0]) &&
                DateTime.TryParseExact(strText, CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns('G'), CultureInfo.CurrentCulture, DateTimeStyles.None, out dte))
                return dte.ToString(IsoFormat, CultureInfo.InvariantCulture);
            return strText;
        }

        /// <summary>A #date# literal: US order first, as Jet reads it, then the current culture.</summary>
        public static DateTime ParseJetDate(string strDate)
        {
            DateTime dte;
            if (DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out dte)) return TimeOnly(strDate, dte);
            return TimeOnly(strDate, DateTime.Parse(strDate, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault));
        }

        /// <summary>Jet keeps a time on its own as a time on 30 December 1899.</summary>
        private static DateTime TimeOnly(string strDate, DateTime dte)
        {
            return dte.Date == DateTime.MinValue.Date && strDate.Contains(":") ? new DateTime(1899, 12, 30) + dte.TimeOfDay : dte;
        }

        /// <summary>A date from a value as SQLite holds it (ISO text, culture text or a number).</summary>
        public static DateTime? ToDate(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is DateTime) return (DateTime)value;
            if (value is long || value is double) return new DateTime(1899, 12, 30).AddDays(Convert.ToDouble(value));
            string s = value.ToString();
            DateTime dte;
            if (DateTime.TryParseExact(s, new[] { IsoFormat, "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss.FFFFFFF" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dte)) return dte;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dte)) return dte;
            return null;
        }

        public static string Iso(DateTime dte)
        {
            return dte.ToString(IsoFormat, CultureInfo.InvariantCulture);
        }

        private static bool registered;

        public static void RegisterFunctions()
        {
            if (registered) return;
            registered = true;
            foreach (Type t in typeof(JetSql).GetNestedTypes(System.Reflection.BindingFlags.NonPublic))
                if (typeof(SqliteFunction).IsAssignableFrom(t)) SqliteFunction.RegisterFunction(t);
        }

        private static bool Truth(object v)
        {
            if (v == null || v is DBNull) return false;
            if (v is string) { double d; return double.TryParse((string)v, NumberStyles.Any, CultureInfo.InvariantCulture, out d) && d != 0; }
            return Convert.ToDouble(v) != 0;
        }

        [SqliteFunction(Name = "IIF", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class FnIif : SqliteFunction
        {
            public override object Invoke(object[] a) { return Truth(a[0]) ? a[1] : a[2]; }
        }

        [SqliteFunction(Name = "NOW", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class FnNow : SqliteFunction
        {
            public override object Invoke(object[] a) { return Iso(DateTime.Now); }
        }

        [SqliteFunction(Name = "CDATE", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnCDate : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? dte = ToDate(a[0]);
                if (a[0] is DBNull) return DBNull.Value;
                if (dte == null) throw new InvalidCastException("Data type mismatch in criteria expression.");
                return Iso(dte.Value);
            }
        }

        [SqliteFunction(Name = "CSTR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnCStr : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is double) return ((double)a[0]).ToString(CultureInfo.CurrentCulture);
                return a[0] is DBNull ? (object)DBNull.Value : a[0].ToString();
            }
        }

        [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnLen : SqliteFunction
        {
            public override object Invoke(object[] a) { return a[0] is DBNull ? (object)DBNull.Value : (long)a[0].ToString().Length; }
        }

        [SqliteFunction(Name = "JETISNULL", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnIsNull : SqliteFunction
        {
            public override object Invoke(object[] a) { return a[0] is DBNull || a[0] == null ? -1L : 0L; }
        }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnYear : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return d == null ? (object)DBNull.Value : (long)d.Value.Year; }
        }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FnMonth : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return d == null ? (object)DBNull.Value : (long)d.Value.Month; }
        }

        [SqliteFunction(Name = "DATESERIAL", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class FnDateSerial : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                // Months and days past their range roll over as in Access: (2023, 14, 1) gives
                // 2024-02-01. Years are taken as given, so a year of 24 stays year 24, while
                // Access maps two-digit years into the range 1930 to 2029.
                return Iso(new DateTime(Convert.ToInt32(a[0]), 1, 1).AddMonths(Convert.ToInt32(a[1]) - 1).AddDays(Convert.ToInt32(a[2]) - 1));
            }
        }

        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class FnDateAdd : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? d = ToDate(a[2]);
                if (d == null) return DBNull.Value;
                int n = Convert.ToInt32(a[1]);
                switch (a[0].ToString().ToLowerInvariant())
                {
                    case "yyyy": return Iso(d.Value.AddYears(n));
                    case "q": return Iso(d.Value.AddMonths(3 * n));
                    case "m": return Iso(d.Value.AddMonths(n));
                    case "ww": return Iso(d.Value.AddDays(7 * n));
                    case "h": return Iso(d.Value.AddHours(n));
                    case "n": return Iso(d.Value.AddMinutes(n));
                    case "s": return Iso(d.Value.AddSeconds(n));
                    // Any other interval adds days. Access does the same for y, d and w, but
                    // raises an error for an interval it does not know.
                    default: return Iso(d.Value.AddDays(n));
                }
            }
        }

        /// <summary>
        /// FORMAT with a date pattern gives the date at that precision. Access compares that
        /// text with dates as a date, so it comes back as ISO date text, which SQLite compares the
        /// same way. Numbers are formatted with the .NET pattern.
        /// </summary>
        [SqliteFunction(Name = "FORMAT", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class FnFormat : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is DBNull) return DBNull.Value;
                string strPattern = a[1].ToString();
                if (strPattern.IndexOfAny(new[] { 'y', 'M', 'd' }) >= 0)
                {
                    DateTime? d = ToDate(a[0]);
                    if (d == null) return a[0].ToString();
                    return Iso(strPattern.IndexOfAny(new[] { 'h', 'H', 'm', 's' }) >= 0 ? d.Value : d.Value.Date);
                }
                double dbl;
                if (double.TryParse(a[0].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out dbl))
                    return dbl.ToString(strPattern, CultureInfo.CurrentCulture);
                return a[0].ToString();
            }
        }

        /// <summary>Access's + : joins text, adds a time to a date, or adds numbers.</summary>
        [SqliteFunction(Name = "JETPLUS", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class FnPlus : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
                if (a[0] is string && a[1] is string)
                {
                    DateTime? d1 = ToDate(a[0]), d2 = ToDate(a[1]);
                    string s0 = (string)a[0], s1 = (string)a[1];
                    // Two texts that both read as dates and are at least 8 characters long are
                    // added as a date plus a time. For example, '2024-05-01' and '1899-12-30
                    // 08:30:00' give '2024-05-01 08:30:00'. Access joins any two texts.
                    if (d1 != null && d2 != null && s0.Length >= 8 && s1.Length >= 8)
                        return Iso(d1.Value.Date + d2.Value.TimeOfDay);
                    return s0 + s1;
                }
                if (a[0] is string || a[1] is string) return a[0].ToString() + a[1].ToString();
                // Numbers are added as doubles, so two whole numbers give a floating value, where
                // Access keeps the sum a whole number.
                return Convert.ToDouble(a[0]) + Convert.ToDouble(a[1]);
            }
        }
    }
}
