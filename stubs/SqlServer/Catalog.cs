// Stands in for Microsoft SQL Server: its data types, the catalog of tables, views, procedures and functions,
// and the conversions between the values SQLite stores and the values the TDS client receives.
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

enum TK { Null, Bit, TinyInt, SmallInt, Int, BigInt, Decimal, SmallMoney, Money, Real, Float, SmallDateTime, DateTime,
    Char, VarChar, Text, NChar, NVarChar, NText, Guid, Binary, VarBinary, Image }

/// <summary>A SQL Server data type; Length is in characters (-1 = max).</summary>
sealed record SqlType(TK Kind, int Length = 0, byte Precision = 0, byte Scale = 0)
{
    public static readonly SqlType Null = new(TK.Null), Bit = new(TK.Bit), Int = new(TK.Int), BigInt = new(TK.BigInt),
        Float = new(TK.Float), Money = new(TK.Money), DateTime = new(TK.DateTime), NVarMax = new(TK.NVarChar, -1),
        Guid = new(TK.Guid), Identity = new(TK.Decimal, 0, 38, 0), VarBinMax = new(TK.VarBinary, -1);

    public bool IsString => Kind is TK.Char or TK.VarChar or TK.Text or TK.NChar or TK.NVarChar or TK.NText;
    public bool IsInteger => Kind is TK.Bit or TK.TinyInt or TK.SmallInt or TK.Int or TK.BigInt;
    public bool IsNumeric => IsInteger || Kind is TK.Decimal or TK.SmallMoney or TK.Money or TK.Real or TK.Float;
    public bool IsDate => Kind is TK.DateTime or TK.SmallDateTime;
    public bool IsBinary => Kind is TK.Binary or TK.VarBinary or TK.Image;

    /// <summary>SQL Server's data type precedence (higher wins in expressions).</summary>
    public int Precedence => Kind switch
    {
        TK.DateTime => 30, TK.SmallDateTime => 29, TK.Float => 28, TK.Real => 27, TK.Decimal => 26, TK.Money => 25,
        TK.SmallMoney => 24, TK.BigInt => 23, TK.Int => 22, TK.SmallInt => 21, TK.TinyInt => 20, TK.Bit => 19,
        TK.NText => 18, TK.Text => 17, TK.Image => 16, TK.Guid => 15, TK.NVarChar => 14, TK.NChar => 13,
        TK.VarChar => 12, TK.Char => 11, TK.VarBinary => 10, TK.Binary => 9, _ => 0
    };

    public static SqlType Higher(SqlType a, SqlType b) => b.Precedence > a.Precedence ? b : a;

    /// <summary>Column affinity and collation used for the SQLite table.</summary>
    public string SqliteDecl => Kind switch
    {
        _ when IsInteger => "INT",
        TK.Decimal or TK.Money or TK.SmallMoney or TK.Real or TK.Float => "REAL",
        _ when IsDate => "TEXT",
        _ when IsBinary => "BLOB",
        _ => "TEXT COLLATE NOCASE"
    };

    public static SqlType From(DataTypeReference dt)
    {
        if (dt is not SqlDataTypeReference s)
        {
            var n = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
            // Every user-defined or alias type except sysname becomes nvarchar(max), whereas SQL
            // Server uses the alias type's base type.
            return n == "sysname" ? new SqlType(TK.NVarChar, 128) : NVarMax;
        }
        int P(int i, int def) => s.Parameters.Count > i
            ? (s.Parameters[i] is MaxLiteral ? -1 : int.Parse(s.Parameters[i].Value, CultureInfo.InvariantCulture)) : def;
        return s.SqlDataTypeOption switch
        {
            SqlDataTypeOption.Int => Int, SqlDataTypeOption.BigInt => BigInt,
            SqlDataTypeOption.SmallInt => new(TK.SmallInt), SqlDataTypeOption.TinyInt => new(TK.TinyInt),
            SqlDataTypeOption.Bit => Bit,
            SqlDataTypeOption.Decimal or SqlDataTypeOption.Numeric => new(TK.Decimal, 0, (byte)P(0, 18), (byte)P(1, 0)),
            SqlDataTypeOption.Money => Money, SqlDataTypeOption.SmallMoney => new(TK.SmallMoney),
            SqlDataTypeOption.Float => P(0, 53) <= 24 ? new(TK.Real) : Float, SqlDataTypeOption.Real => new(TK.Real),
            SqlDataTypeOption.DateTime or SqlDataTypeOption.DateTime2 or SqlDataTypeOption.Date => DateTime,
            SqlDataTypeOption.SmallDateTime => new(TK.SmallDateTime),
            SqlDataTypeOption.Char => new(TK.Char, P(0, 1)), SqlDataTypeOption.VarChar => new(TK.VarChar, P(0, 1)),
            SqlDataTypeOption.NChar => new(TK.NChar, P(0, 1)), SqlDataTypeOption.NVarChar => new(TK.NVarChar, P(0, 1)),
            SqlDataTypeOption.Text => new(TK.Text, -1), SqlDataTypeOption.NText => new(TK.NText, -1),
            SqlDataTypeOption.UniqueIdentifier => Guid,
            SqlDataTypeOption.Binary => new(TK.Binary, P(0, 1)), SqlDataTypeOption.VarBinary => new(TK.VarBinary, P(0, 1)),
            SqlDataTypeOption.Image => new(TK.Image, -1),
            SqlDataTypeOption.Timestamp or SqlDataTypeOption.Rowversion => new(TK.Binary, 8),
            _ => NVarMax
        };
    }

    #region Values
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd",
        "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy/M/d H:mm:ss", "yyyy/M/d", "yyyy-M-d H:mm:ss", "yyyy-M-d" };

    public static DateTime? ParseDate(object v)
    {
        switch (v)
        {
            case null or DBNull: return null;
            case DateTime d: return d;
            case long or int or double:
                return new System.DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, CultureInfo.InvariantCulture));
        }
        var s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
        if (s.Length == 0) return new System.DateTime(1900, 1, 1);
        if (System.DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var r)) return r;
        // Strings outside the fixed formats are tried under the invariant, zh-CN and en-US
        // cultures, whereas SQL Server reads them by the session's language and DATEFORMAT
        // setting.
        foreach (var c in new[] { CultureInfo.InvariantCulture, CultureInfo.GetCultureInfo("zh-CN"), CultureInfo.GetCultureInfo("en-US") })
            if (System.DateTime.TryParse(s, c, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
        throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
    }

    public static string FormatDate(DateTime d) => d.ToString(DateFormat, CultureInfo.InvariantCulture);

    /// <summary>Converts a value (from SQLite, a literal or the client) to the form SQLite keeps for this type.</summary>
    public object ToStored(object v)
    {
        if (v is null or DBNull) return null;
        try
        {
            switch (Kind)
            {
                case TK.Bit: return v switch { string s => s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || (s.Trim() != "false" && s.Trim() != "" && Convert.ToDouble(s, CultureInfo.InvariantCulture) != 0) ? 1L : 0L, bool b => b ? 1L : 0L, _ => Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0 ? 1L : 0L };
                case TK.TinyInt: case TK.SmallInt: case TK.Int: case TK.BigInt:
                    // No range check is made for tinyint, smallint or int, where SQL Server raises
                    // an arithmetic overflow error.
                    if (v is string si) { si = si.Trim(); return si.Length == 0 ? 0L : long.Parse(si, NumberStyles.Integer, CultureInfo.InvariantCulture); }
                    if (v is bool bi) return bi ? 1L : 0L;
                    return (long)Math.Truncate(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                case TK.Decimal: case TK.Money: case TK.SmallMoney:
                    var m = v is string sd ? decimal.Parse(sd.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    // Decimal and money values are stored as double, so digits past double
                    // precision are lost and precision overflow is not checked, unlike SQL Server.
                    return (double)Math.Round(m, Kind == TK.Decimal ? Scale : 4, MidpointRounding.AwayFromZero);
                case TK.Float: case TK.Real:
                    return v is string sf ? double.Parse(sf.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case TK.DateTime: case TK.SmallDateTime: return FormatDate(ParseDate(v).Value);
                case TK.Guid: return v.ToString();
                case TK.Binary: case TK.VarBinary: case TK.Image: return v is string sb ? System.Text.Encoding.Unicode.GetBytes(sb) : v;
                case TK.Null: return v is DateTime dn ? FormatDate(dn) : v is bool bn ? (bn ? 1L : 0L) : v is decimal dc ? (double)dc : v;
                default: return Text(v);
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            // Every failed conversion reports number 245, while SQL Server uses other numbers for
            // some targets, such as 8114 for numeric.
            throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {Kind.ToString().ToLowerInvariant()}.");
        }
    }

    /// <summary>Text form of a stored value, as CAST(x AS nvarchar) gives it.</summary>
    public static string Text(object v, SqlType from = null) => v switch
    {
        null or DBNull => null,
        string s => s,
        double d when from is { Kind: TK.Decimal or TK.Money or TK.SmallMoney } => ((decimal)d).ToString("F" + (from.Kind == TK.Decimal ? from.Scale : 2), CultureInfo.InvariantCulture),
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        decimal m => m.ToString(CultureInfo.InvariantCulture),
        DateTime t => FormatDate(t),
        bool b => b ? "1" : "0",
        byte[] b => Convert.ToHexString(b),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    /// <summary>Converts a stored value to the CLR value the client reads for this type.</summary>
    public object ToClient(object v)
    {
        if (v is null or DBNull) return null;
        var t = Kind == TK.Null ? Guess(v) : this;
        var st = t.ToStored(v);
        return t.Kind switch
        {
            TK.Bit => (long)st != 0, TK.TinyInt => (byte)(long)st, TK.SmallInt => (short)(long)st,
            TK.Int => (int)(long)st, TK.BigInt => (long)st,
            TK.Decimal or TK.Money or TK.SmallMoney => Math.Round((decimal)(double)st, t.Kind == TK.Decimal ? t.Scale : 4),
            TK.Float or TK.Real => (double)st,
            TK.DateTime or TK.SmallDateTime => ParseDate(st).Value,
            TK.Guid => System.Guid.Parse((string)st),
            _ when t.IsBinary => st,
            _ => st
        };
    }

    public static SqlType Guess(object v) => v switch
    {
        long l => l is >= int.MinValue and <= int.MaxValue ? Int : BigInt,
        double => Float, byte[] => VarBinMax, _ => NVarMax
    };
    #endregion
}

sealed class ColumnInfo
{
    public string Name; public SqlType Type;
    public ColumnInfo(string name, SqlType type) { Name = name; Type = type; }
}

/// <summary>A table, view or temporary table with its declared column types.</summary>
sealed class TableInfo
{
    public string Name, SqliteName, Identity;
    public bool IdentityIsRowid, IsView;
    public List<ColumnInfo> Columns = new();
    public ColumnInfo Column(string n) => Columns.Find(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
}

sealed class ParamDef
{
    public string Name; public SqlType Type; public ScalarExpression Default; public bool Output;
}

/// <summary>A stored procedure or scalar function, kept as parsed.</summary>
sealed class RoutineDef
{
    public string Name; public List<ParamDef> Params = new(); public StatementList Body; public SqlType Returns;
    public static List<ParamDef> ParamsOf(IEnumerable<ProcedureParameter> ps) => ps.Select(p => new ParamDef
    {
        Name = p.VariableName.Value.ToLowerInvariant(), Type = SqlType.From(p.DataType), Default = p.Value,
        Output = p.Modifier == ParameterModifier.Output
    }).ToList();
}

/// <summary>Everything the database holds besides rows: shared by all connections, kept in table __objects.</summary>
sealed class Catalog
{
    public readonly ConcurrentDictionary<string, TableInfo> Tables = new(StringComparer.OrdinalIgnoreCase);
    public readonly ConcurrentDictionary<string, RoutineDef> Procs = new(StringComparer.OrdinalIgnoreCase);
    public readonly ConcurrentDictionary<string, RoutineDef> Funcs = new(StringComparer.OrdinalIgnoreCase);

    public static void EnsureStore(SqliteConnection c) =>
        Exec(c, "CREATE TABLE IF NOT EXISTS __objects(seq INTEGER PRIMARY KEY AUTOINCREMENT, kind TEXT, name TEXT COLLATE NOCASE, sql TEXT)");

    public static void Save(SqliteConnection c, string kind, string name, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = "DELETE FROM __objects WHERE name=$n; INSERT INTO __objects(kind,name,sql) VALUES($k,$n,$s)";
        cmd.Parameters.AddWithValue("$k", kind); cmd.Parameters.AddWithValue("$n", name); cmd.Parameters.AddWithValue("$s", sql);
        cmd.ExecuteNonQuery();
    }

    public static List<(string kind, string name, string sql)> Load(SqliteConnection c)
    {
        var r = new List<(string, string, string)>();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "SELECT kind,name,sql FROM __objects ORDER BY seq";
        using var rd = cmd.ExecuteReader();
        while (rd.Read()) r.Add((rd.GetString(0), rd.GetString(1), rd.GetString(2)));
        return r;
    }

    public static void Exec(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }
}

/// <summary>An error reported to the client as SQL Server would (message number, severity).</summary>
sealed class SqlError : Exception
{
    public int Number; public byte Class, State = 1;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}
