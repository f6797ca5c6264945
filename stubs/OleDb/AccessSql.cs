// Part of the stand-in for System.Data.OleDb (Access through Jet/ACE OLE DB, not here): rewrites
// the Access SQL the code sends where SQLite reads it otherwise, maps Access column types to .NET
// types, and registers the Access functions the code calls (CLng, CStr, Len, Mid, Left, Right,
// IsNull, Switch) with SQLite. IIf, RTrim and the bracketed names and joins SQLite reads as they are.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Translate reads one statement as tokens and rewrites each one in a single pass. Parameters
    /// are renumbered, and Access-only words and functions with keyword names are renamed. Quotes
    /// become SQLite text, and &amp; or a text-joining + becomes ||. SELECT ... INTO and TOP are
    /// taken out and rebuilt around the result. A stack of open parentheses records which function
    /// or UNION part each one belongs to, so a closing one can drop the union brackets or mark the
    /// call it closes as giving text. AccessTypes maps declared column types to OleDbType, .NET
    /// types and DbType, and AccessFunctions supplies the registered SQL functions.
    /// </summary>
    internal static class AccessSql
    {
        private enum K { Space, Str, Name, Bracket, Num, Param, Op }

        private struct Tok
        {
            public K Kind; public string Text;
            public Tok(K k, string t) { Kind = k; Text = t; }
        }

        /// <summary>Functions whose result is text: a "+" next to one joins text, as in Access.</summary>
        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "rtrim", "ltrim", "trim", "left", "right", "mid", "cstr", "acc_left", "acc_right" };

        /// <summary>Access names SQLite reads as keywords when called.</summary>
        private static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            { { "isnull", "acc_isnull" }, { "left", "acc_left" }, { "right", "acc_right" } };

        /// <summary>
        /// The SQLite text of one Access statement, its parameters numbered @p1, @p2, ... with their
        /// count, or null for a statement with no SQLite meaning (ALTER DATABASE PASSWORD).
        /// </summary>
        public static string Translate(string sql, out int placeholders)
        {
            return Translate(sql, out placeholders, null, null);
        }

        /// <summary>
        /// As above; a table in another database file ("[MS Access;DATABASE=file;].[table]" or
        /// "[file].table") is named through the schema name that attach gives that file; "+"
        /// between two columns that isText names joins text, as Access does.
        /// </summary>
        public static string Translate(string sql, out int placeholders, Func<string, string> attach, Func<string, bool> isText)
        {
            placeholders = 0;
            List<Tok> t = Tokenize(sql ?? string.Empty);
            List<Tok> sig = t.FindAll(x => x.Kind != K.Space);
            if (sig.Count >= 3 && Is(sig[0], "alter") && Is(sig[1], "database") && Is(sig[2], "password")) return null;

            StringBuilder sb = new StringBuilder();
            Stack<string> calls = new Stack<string>();
            string closedCall = null;
            int depth = 0;
            string limit = null, into = null;
            Dictionary<string, int> named = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                int p = Prev(t, i), n = Next(t, i);
                string text = k.Text;
                switch (k.Kind)
                {
                    case K.Param:
                        // As in Jet, "?" is a new parameter each time and "@name" one parameter per
                        // name however often it stands; values bind in order of first appearance.
                        int number;
                        if (text == "?" || !named.TryGetValue(text, out number))
                        {
                            number = ++placeholders;
                            if (text != "?") named[text] = number;
                        }
                        text = "@p" + number;
                        break;
                    case K.Name:
                        if (n >= 0 && t[n].Text == "(" && Renamed.ContainsKey(text)) text = Renamed[text];
                        else if (Is(k, "distinctrow")) text = "distinct";
                        else if (Is(k, "counter") && Is(sig[0], "create")) text = "integer primary key autoincrement";
                        else if (Is(k, "into") && depth == 0 && Is(sig[0], "select") && n >= 0 && t[n].Kind != K.Op)
                        {
                            // SELECT ... INTO t FROM ... makes a new table t, which SQLite writes CREATE TABLE t AS SELECT.
                            into = t[n].Text;
                            i = n;
                            continue;
                        }
                        else if (Is(k, "top") && depth == 0 && p >= 0 && (Is(t[p], "select") || Is(t[p], "distinct")) && n >= 0 && t[n].Kind == K.Num)
                        {
                            limit = t[n].Text;
                            i = n;
                            continue;
                        }
                        break;
                    case K.Bracket:
                        string file = n >= 0 && t[n].Text == "." ? OtherDatabase(k.Text) : null;
                        if (file != null && attach != null) text = attach(file);
                        break;
                    case K.Op:
                        if (text == "(")
                        {
                            depth++;
                            // Access takes "UNION (SELECT ...)"; SQLite takes the select without them.
                            bool unionPart = p >= 0 && (Is(t[p], "union") || Is(t[p], "all")) && n >= 0 && Is(t[n], "select");
                            calls.Push(unionPart ? "union" : p >= 0 && t[p].Kind == K.Name ? t[p].Text : null);
                            if (unionPart) text = " ";
                        }
                        else if (text == ")")
                        {
                            depth--;
                            closedCall = calls.Count > 0 ? calls.Pop() : null;
                            if (closedCall == "union") text = " ";
                        }
                        else if (text == "&") text = "||";
                        else if (text == "+" && p >= 0 && n >= 0 && (t[p].Kind != K.Op || t[p].Text == ")")
                                 && (t[p].Kind == K.Str || t[n].Kind == K.Str
                                     || (t[p].Text == ")" && closedCall != null && TextFunctions.Contains(closedCall))
                                     || (t[n].Kind == K.Name && TextFunctions.Contains(t[n].Text))
                                     || (isText != null && IsTextColumn(t, p, isText) && IsTextColumn(t, ColumnAfter(t, n), isText))))
                            text = "||";
                        break;
                }
                if (k.Kind != K.Op || text != ")") closedCall = k.Kind == K.Space ? closedCall : null;
                sb.Append(text);
            }
            string s = sb.ToString();
            if (into != null) s = "create table " + into + " as " + s.TrimStart();
            if (limit != null)
            {
                s = s.TrimEnd();
                if (s.EndsWith(";")) s = s.Substring(0, s.Length - 1);
                s += " limit " + limit;
            }
            return s;
        }

        /// <summary>The file that a bracketed database name gives, or null for a plain name.</summary>
        private static string OtherDatabase(string bracket)
        {
            string b = bracket.Trim('[', ']');
            int d = b.IndexOf("DATABASE=", StringComparison.OrdinalIgnoreCase);
            if (d >= 0) return b.Substring(d + 9).Split(';')[0].Trim();
            if (b.Contains("/") || b.Contains("\\") || b.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase)) return b.Trim();
            return null;
        }

        private static bool IsTextColumn(List<Tok> t, int i, Func<string, bool> isText)
        {
            return i >= 0 && (t[i].Kind == K.Name || t[i].Kind == K.Bracket) && isText(t[i].Text.Trim('[', ']'));
        }

        /// <summary>The column token of "col" or "alias.col" that starts at i.</summary>
        private static int ColumnAfter(List<Tok> t, int i)
        {
            int dot = Next(t, i);
            return dot >= 0 && t[dot].Text == "." ? Next(t, dot) : i;
        }

        private static bool Is(Tok k, string word) { return k.Kind == K.Name && string.Equals(k.Text, word, StringComparison.OrdinalIgnoreCase); }

        private static int Prev(List<Tok> t, int i) { for (i--; i >= 0; i--) if (t[i].Kind != K.Space) return i; return -1; }
        private static int Next(List<Tok> t, int i) { for (i++; i < t.Count; i++) if (t[i].Kind != K.Space) return i; return -1; }

        private static List<Tok> Tokenize(string s)
        {
            List<Tok> t = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    t.Add(new Tok(K.Space, s.Substring(st, i - st)));
                }
                else if (c == '\'' || c == '"')
                {
                    // Access reads "text" as text too; SQLite would take it for a name.
                    StringBuilder v = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) { v.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        v.Append(s[i++]);
                    }
                    t.Add(new Tok(K.Str, "'" + v.ToString().Replace("'", "''") + "'"));
                }
                else if (c == '[')
                {
                    while (i < s.Length && s[i] != ']') i++;
                    i = Math.Min(i + 1, s.Length);
                    t.Add(new Tok(K.Bracket, s.Substring(st, i - st)));
                }
                else if (c == '@' || c == '?')
                {
                    i++;
                    if (c == '@') while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    t.Add(new Tok(K.Param, s.Substring(st, i - st)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    t.Add(new Tok(K.Num, s.Substring(st, i - st)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$')) i++;
                    t.Add(new Tok(K.Name, s.Substring(st, i - st)));
                }
                else
                {
                    i++;
                    t.Add(new Tok(K.Op, s.Substring(st, 1)));
                }
            }
            return t;
        }
    }

    /// <summary>Access column types (as the schema declares them) and their .NET types.</summary>
    internal static class AccessTypes
    {
        private static string Base(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return string.Empty;
            int p = decl.IndexOf('(');
            return (p >= 0 ? decl.Substring(0, p) : decl).Trim().ToUpperInvariant();
        }

        public static int DeclaredSize(string decl)
        {
            int p = decl == null ? -1 : decl.IndexOf('(');
            int n;
            return p >= 0 && int.TryParse(decl.Substring(p + 1).TrimEnd(')', ' ').Split(',')[0], out n) ? n : 0;
        }

        public static OleDbType OleDbTypeOf(string decl)
        {
            switch (Base(decl))
            {
                case "TEXT": case "VARCHAR": case "CHAR": case "NVARCHAR": case "NCHAR": case "STRING": return OleDbType.VarWChar;
                case "MEMO": case "LONGTEXT": case "NOTE": return OleDbType.LongVarWChar;
                case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT": return OleDbType.Integer;
                case "SMALLINT": case "SHORT": return OleDbType.SmallInt;
                case "BYTE": case "TINYINT": return OleDbType.UnsignedTinyInt;
                case "BIGINT": return OleDbType.BigInt;
                case "DATETIME": case "DATE": case "TIME": return OleDbType.Date;
                case "DOUBLE": case "FLOAT": case "REAL": case "NUMBER": return OleDbType.Double;
                case "SINGLE": return OleDbType.Single;
                case "CURRENCY": case "MONEY": return OleDbType.Currency;
                case "DECIMAL": case "NUMERIC": return OleDbType.Numeric;
                case "BIT": case "YESNO": case "LOGICAL": case "BOOLEAN": return OleDbType.Boolean;
                case "BINARY": case "VARBINARY": case "BLOB": case "IMAGE": case "OLEOBJECT": case "LONGBINARY": return OleDbType.LongVarBinary;
                case "GUID": return OleDbType.Guid;
            }
            return OleDbType.Empty;
        }

        /// <summary>The .NET type of a declared column, or null for an expression (no declared type).</summary>
        public static Type ClrTypeOf(string decl)
        {
            switch (OleDbTypeOf(decl))
            {
                case OleDbType.VarWChar: case OleDbType.LongVarWChar: return typeof(string);
                case OleDbType.Integer: return typeof(int);
                case OleDbType.SmallInt: return typeof(short);
                case OleDbType.UnsignedTinyInt: return typeof(byte);
                case OleDbType.BigInt: return typeof(long);
                case OleDbType.Date: return typeof(DateTime);
                case OleDbType.Double: return typeof(double);
                case OleDbType.Single: return typeof(float);
                case OleDbType.Currency: case OleDbType.Numeric: return typeof(decimal);
                case OleDbType.Boolean: return typeof(bool);
                case OleDbType.LongVarBinary: return typeof(byte[]);
                case OleDbType.Guid: return typeof(Guid);
            }
            return null;
        }

        public static OleDbType OleDbTypeOf(Type t)
        {
            if (t == typeof(string)) return OleDbType.VarWChar;
            if (t == typeof(int)) return OleDbType.Integer;
            if (t == typeof(short)) return OleDbType.SmallInt;
            if (t == typeof(byte)) return OleDbType.UnsignedTinyInt;
            if (t == typeof(long)) return OleDbType.BigInt;
            if (t == typeof(DateTime)) return OleDbType.Date;
            if (t == typeof(double)) return OleDbType.Double;
            if (t == typeof(float)) return OleDbType.Single;
            if (t == typeof(decimal)) return OleDbType.Decimal;
            if (t == typeof(bool)) return OleDbType.Boolean;
            if (t == typeof(byte[])) return OleDbType.VarBinary;
            if (t == typeof(Guid)) return OleDbType.Guid;
            return OleDbType.Variant;
        }

        public static DbType DbTypeOf(OleDbType t)
        {
            switch (t)
            {
                case OleDbType.SmallInt: return DbType.Int16;
                case OleDbType.Integer: return DbType.Int32;
                case OleDbType.BigInt: return DbType.Int64;
                case OleDbType.TinyInt: return DbType.SByte;
                case OleDbType.UnsignedTinyInt: return DbType.Byte;
                case OleDbType.Single: return DbType.Single;
                case OleDbType.Double: return DbType.Double;
                case OleDbType.Currency: return DbType.Currency;
                case OleDbType.Decimal: case OleDbType.Numeric: case OleDbType.VarNumeric: return DbType.Decimal;
                case OleDbType.Date: case OleDbType.DBTimeStamp: return DbType.DateTime;
                case OleDbType.DBDate: return DbType.Date;
                case OleDbType.DBTime: return DbType.Time;
                case OleDbType.Boolean: return DbType.Boolean;
                case OleDbType.Guid: return DbType.Guid;
                case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                case OleDbType.Char: case OleDbType.VarChar: case OleDbType.LongVarChar: return DbType.AnsiString;
                case OleDbType.Variant: return DbType.Object;
            }
            return DbType.String;
        }

        public static OleDbType OleDbTypeOf(DbType t)
        {
            foreach (OleDbType o in new[] { OleDbType.SmallInt, OleDbType.Integer, OleDbType.BigInt, OleDbType.TinyInt, OleDbType.UnsignedTinyInt,
                OleDbType.Single, OleDbType.Double, OleDbType.Currency, OleDbType.Decimal, OleDbType.Date, OleDbType.DBDate, OleDbType.DBTime,
                OleDbType.Boolean, OleDbType.Guid, OleDbType.VarBinary, OleDbType.VarChar, OleDbType.Variant })
                if (DbTypeOf(o) == t) return o;
            return OleDbType.VarWChar;
        }
    }

    /// <summary>The Access functions the code's SQL calls, given to SQLite.</summary>
    internal static class AccessFunctions
    {
        private static bool _done;

        public static void Register()
        {
            if (_done) return;
            _done = true;
            foreach (Type f in new[] { typeof(Len), typeof(Mid), typeof(Left), typeof(Right), typeof(IsNullFn), typeof(CLng), typeof(CStr), typeof(Switch) })
                SqliteFunction.RegisterFunction(f);
        }

        private static bool Null(object v) { return v == null || v is DBNull; }

        private static string Text(object v)
        {
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class Len : SqliteFunction
        {
            public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : (long)Text(a[0]).Length; }
        }

        /// <summary>Mid(text, start[, length]), start counting from 1.</summary>
        [SqliteFunction(Name = "mid", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class Mid : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                // Access raises an error for a start below 1 or a negative length. This stub
                // instead treats a start below 1 as 1 and a negative length as 0, so it returns
                // text where Access would fail.
                if (a.Length < 2 || Null(a[0]) || Null(a[1])) return DBNull.Value;
                string s = Text(a[0]);
                int start = Math.Max(1, Convert.ToInt32(a[1])) - 1;
                if (start >= s.Length) return string.Empty;
                int len = a.Length > 2 && !Null(a[2]) ? Convert.ToInt32(a[2]) : s.Length;
                return s.Substring(start, Math.Max(0, Math.Min(len, s.Length - start)));
            }
        }

        [SqliteFunction(Name = "acc_left", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Left : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[0])) return DBNull.Value;
                string s = Text(a[0]);
                // Access's Left raises an error for a negative length. Here a negative length is
                // clamped to 0 and gives an empty string.
                return s.Substring(0, Math.Max(0, Math.Min(Convert.ToInt32(a[1]), s.Length)));
            }
        }

        [SqliteFunction(Name = "acc_right", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Right : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[0])) return DBNull.Value;
                string s = Text(a[0]);
                // Access's Right raises an error for a negative length. Here a negative length is
                // clamped to 0 and gives an empty string.
                int n = Math.Max(0, Math.Min(Convert.ToInt32(a[1]), s.Length));
                return s.Substring(s.Length - n);
            }
        }

        [SqliteFunction(Name = "acc_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class IsNullFn : SqliteFunction
        {
            /// <summary>
            /// Access writes True as -1, but this gives 1 for Null and 0 otherwise. A test against
            /// -1 that works in Access is therefore never true here.
            /// </summary>
            public override object Invoke(object[] a) { return Null(a[0]) ? 1L : 0L; }
        }

        /// <summary>CLng: a whole number, halves rounded to even as Access does; Null stays Null.</summary>
        [SqliteFunction(Name = "clng", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CLng : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[0])) return DBNull.Value;
                double d;
                // Access's CLng raises a type-mismatch error for text that is not a number and an
                // overflow error outside the 32-bit Long range. This stub gives Null for such text
                // and returns any 64-bit result without an error.
                if (!double.TryParse(Text(a[0]).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return DBNull.Value;
                return (long)Math.Round(d, MidpointRounding.ToEven);
            }
        }

        /// <summary>Switch(test1, value1, test2, value2, ...): the value of the first true test, else Null.</summary>
        [SqliteFunction(Name = "switch", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class Switch : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                // Access's Switch raises an error when the argument count is odd. Here a last
                // argument with no pair is ignored.
                for (int i = 0; i + 1 < a.Length; i += 2)
                    if (!Null(a[i]) && Convert.ToDouble(a[i], CultureInfo.InvariantCulture) != 0) return a[i + 1];
                return DBNull.Value;
            }
        }

        [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CStr : SqliteFunction
        {
            /// <summary>
            /// Access's CStr fails on Null, but this stub passes Null through.
            /// </summary>
            public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : Text(a[0]); }
        }
    }
}
