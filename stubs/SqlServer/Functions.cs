// Stands in for Microsoft SQL Server: its built-in functions that SQLite lacks or does differently (dates kept as
// 'yyyy-MM-dd HH:mm:ss.fff' text, decimals rounded half away from zero, case-insensitive CHARINDEX/REPLACE, LEN, the
// date parts and the CONVERT style that the project's SQL uses) and the text columns' collation, registered on each connection.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static string S(object v) => v is null or DBNull ? null : SqlType.Text(v);
    static DateTime? D(object v) => v is null or DBNull ? null : SqlType.ParseDate(v);
    static long L(object v) => Convert.ToInt64(v is string s ? double.Parse(s, Inv) : v, Inv);
    static bool Null(object[] a) => a.Any(x => x is null or DBNull);

    static void F(SqliteConnection c, string name, Func<object[], object> fn, bool nullIn = true) =>
        c.CreateFunction<object>(name, a => nullIn && Null(a) ? DBNull.Value : fn(a) ?? DBNull.Value, false);

    public static void Register(SqliteConnection c, Session s)
    {
        F(c, "t_todate", a => SqlType.FormatDate(D(a[0]).Value));
        F(c, "t_datepart", a => (long)DatePart(S(a[0]), D(a[1]).Value));
        F(c, "t_datediff", a => DateDiff(S(a[0]), D(a[1]).Value, D(a[2]).Value));
        F(c, "t_dateadd", a => SqlType.FormatDate(DateAdd(S(a[0]), L(a[1]), D(a[2]).Value)));
        F(c, "t_convert", a => ConvertDate(D(a[0]).Value, (int)L(a[1])));
        F(c, "t_len", a => (long)S(a[0]).TrimEnd(' ').Length);
        F(c, "t_right", a => { var t = S(a[0]); var n = (int)Math.Max(0, L(a[1])); return n >= t.Length ? t : t[^n..]; });
        F(c, "t_replace", a => S(a[1]).Length == 0 ? S(a[0]) : S(a[0]).Replace(S(a[1]), S(a[2]), StringComparison.OrdinalIgnoreCase));
        F(c, "t_charindex", a =>
        {
            var sub = S(a[0]); var t = S(a[1]); int start = a.Length > 2 ? (int)Math.Max(1, L(a[2])) : 1;
            return start > t.Length + 1 ? 0L : (long)(t.IndexOf(sub, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        });
        F(c, "t_tobit", a => SqlType.Bit.ToStored(a[0]));
        F(c, "t_todec", a => new SqlType((TK)L(a[1]), 0, 0, (byte)L(a[2])).ToStored(a[0]));
        F(c, "t_tostr", a => a[0] is double d && L(a[1]) >= 0 ? ((decimal)d).ToString("F" + L(a[1]), Inv) : SqlType.Text(a[0]), false);
        F(c, "t_udf", a => s.CallFunction(S(a[0]), a[1..]), false);
        // X LIKE Y calls like(Y, X): matched as SQL Server does, case-insensitive and with [abc] / [^a-z] classes
        c.CreateFunction<object, object, object>("like", (p, v) => p is null or DBNull || v is null or DBNull ? DBNull.Value
            : Regex.IsMatch(S(v), LikeRegex(S(p)), RegexOptions.IgnoreCase | RegexOptions.Singleline) ? 1L : 0L, true);
        // the text columns' collation: case-insensitive in every script (é = É), as the Chinese_PRC_CI_AS collation the
        // stand-in announces and as LIKE, CHARINDEX and REPLACE here, and trailing spaces ignored, as SQL Server compares
        // strings ('a' = 'a ')
        c.CreateCollation("NOCASE", (x, y) => string.CompareOrdinal(NoCase(x), NoCase(y)));
    }

    static string NoCase(string t) => t.TrimEnd(' ').ToLowerInvariant();

    static string LikeRegex(string p)
    {
        var rx = new StringBuilder("^");
        for (int i = 0; i < p.Length; i++)
        {
            int close = p[i] == '[' && i + 2 <= p.Length ? p.IndexOf(']', i + 2) : -1;
            if (p[i] == '%') rx.Append(".*");
            else if (p[i] == '_') rx.Append('.');
            else if (close > 0) { rx.Append('[').Append(p[i + 1] == '^' ? "^" : "").Append(p[(p[i + 1] == '^' ? i + 2 : i + 1)..close].Replace(@"\", @"\\")).Append(']'); i = close; }
            else rx.Append(Regex.Escape(p[i].ToString()));
        }
        return rx.Append('$').ToString();
    }

    static int DatePart(string part, DateTime d) => part switch
    {
        "month" => d.Month, "day" => d.Day,
        _ => throw new SqlError(155, $"'{part}' is not a recognized datepart option.")
    };

    static long DateDiff(string part, DateTime a, DateTime b) => part switch
    {
        "day" => (b.Date - a.Date).Days,
        "week" => ((b.Date.AddDays(-(int)b.DayOfWeek)) - (a.Date.AddDays(-(int)a.DayOfWeek))).Days / 7,
        "month" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        _ => throw new SqlError(155, $"'{part}' is not a recognized datediff option.")
    };

    static DateTime DateAdd(string part, long n, DateTime d) => part switch
    {
        "day" => d.AddDays(n),
        _ => throw new SqlError(155, $"'{part}' is not a recognized dateadd option.")
    };

    static string ConvertDate(DateTime d, int style) => style switch
    {
        0 => d.ToString("MMM ", Inv) + d.Day.ToString(Inv).PadLeft(2) + d.ToString(" yyyy ", Inv) + d.ToString("h:mmtt", Inv).PadLeft(7),
        _ => throw new SqlError(281, $"{style} is not a valid style number when converting from datetime to a character string.")
    };
}
