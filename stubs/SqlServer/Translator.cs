// Stands in for Microsoft SQL Server: translates T-SQL parsed by ScriptDom into SQLite SQL, and types every
// result column as SQL Server would (declared column types, literals, functions, CAST/CONVERT, aggregates).
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Turns T-SQL statements parsed by ScriptDom into SQLite SQL text, pairing each translated
/// expression in an X with the SQL Server type it would have. Select and the data-modification
/// methods build Scope chains of Source entries, so column references resolve to declared types.
/// Expr, Binary, Cast and Bool recurse over the syntax tree and call Harmonize or Assign to add
/// conversions. Variables and specials that are used are gathered in Params for binding. CTE names
/// registered by With are looked up by later Table calls, so With must run before the body of its
/// statement.
/// </summary>
readonly record struct X(string Sql, SqlType Type);

sealed class Source { public string Alias; public TableInfo Table; public List<ColumnInfo> Columns; }

sealed class Scope
{
    public readonly Scope Parent; public readonly List<Source> Sources = new();
    public Scope(Scope parent) { Parent = parent; }
}

sealed class Translated { public string Sql; public List<ColumnInfo> Columns = new(); public List<string> Assign; }

sealed class Translator
{
    readonly Session S; readonly Frame F;
    /// <summary>Names of the variables (and @__ specials) the SQL refers to, to be bound.</summary>
    public readonly HashSet<string> Params = new();

    public Translator(Session s, Frame f) { S = s; F = f; }

    public static string Q(string id) => "[" + id.Replace("]", "]]") + "]";
    public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
    public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
    static SqlError Unsupported(TSqlFragment f) => new(102, $"Incorrect syntax near '{Text(f)}' (not supported by this SQL Server stand-in).");
    public static string Text(TSqlFragment f) => f.ScriptTokenStream == null ? f.GetType().Name :
        string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

    readonly Dictionary<string, TableInfo> ctes = new(StringComparer.OrdinalIgnoreCase);

    public TableInfo Table(SchemaObjectName n) => (n.SchemaIdentifier == null ? ctes.GetValueOrDefault(n.BaseIdentifier.Value) : null)
        ?? S.FindTable(n.BaseIdentifier.Value) ?? throw new SqlError(208, $"Invalid object name '{n.BaseIdentifier.Value}'.");

    /// <summary>WITH name(cols) AS (query), ... (not recursive): the names become tables of this statement.</summary>
    public string With(WithCtesAndXmlNamespaces w)
    {
        if (w == null) return "";
        var parts = new List<string>();
        foreach (var cte in w.CommonTableExpressions)
        {
            var q = Select(cte.QueryExpression, null);
            var name = cte.ExpressionName.Value;
            var cols = q.Columns.Select((c, i) => new ColumnInfo(cte.Columns.Count > i ? cte.Columns[i].Value : c.Name, c.Type)).ToList();
            ctes[name] = new TableInfo { Name = name, SqliteName = Q(name), Columns = cols };
            parts.Add($"{Q(name)}({string.Join(",", cols.Select(c => Q(c.Name)))}) AS ({q.Sql})");
        }
        return "WITH " + string.Join(", ", parts) + " ";
    }

    string Var(string name)
    {
        var n = name.ToLowerInvariant();
        if (!F.Vars.ContainsKey(n)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
        Params.Add(n);
        return n;
    }

    X Special(string name, SqlType t) { Params.Add(name); return new X(name, t); }

    /// <summary>Variables are keyed by their lower-case name with the @, which is also their SQLite parameter name.</summary>

    #region Queries
    public Translated Select(QueryExpression q, Scope outer)
    {
        switch (q)
        {
            case QuerySpecification qs: return Spec(qs, outer);
            // Only a plain query specification is translated: UNION, EXCEPT, INTERSECT and
            // parenthesised queries raise error 102 here, while SQL Server runs them.
            default: throw Unsupported(q);
        }
    }

    Translated Spec(QuerySpecification q, Scope outer)
    {
        var sc = new Scope(outer);
        var res = new Translated();
        string from = q.FromClause == null ? "" : " FROM " + string.Join(", ", q.FromClause.TableReferences.Select(t => TableRef(t, sc)));
        var items = new List<string>();
        foreach (var el in q.SelectElements)
        {
            switch (el)
            {
                case SelectStarExpression st:
                {
                    var qual = st.Qualifier?.Identifiers.Last().Value;
                    var srcs = qual == null ? sc.Sources : sc.Sources.Where(s => s.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (srcs.Count == 0) throw new SqlError(qual == null ? 263 : 107, qual == null ? "Must specify table to select from." : $"The column prefix '{qual}' does not match with a table name or alias name used in the query.");
                    foreach (var s in srcs)
                        foreach (var c in s.Columns) { items.Add(Q(s.Alias) + "." + Q(c.Name)); res.Columns.Add(new ColumnInfo(c.Name, c.Type)); }
                    break;
                }
                case SelectScalarExpression se:
                {
                    var x = Expr(se.Expression, sc);
                    var name = se.ColumnName?.Value ?? (Unwrap(se.Expression) is ColumnReferenceExpression { MultiPartIdentifier: not null } cr ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                    items.Add(x.Sql + (se.ColumnName != null ? " AS " + Q(name) : ""));
                    res.Columns.Add(new ColumnInfo(name, x.Type));
                    break;
                }
                case SelectSetVariable sv:
                {
                    var x = Expr(sv.Expression, sc);
                    var n = Var(sv.Variable.Name);
                    if (sv.AssignmentKind == AssignmentKind.AddEquals) x = Binary(BinaryExpressionType.Add, new X(n, F.Vars[n].Type), x, null, sv.Expression);
                    items.Add(x.Sql);
                    (res.Assign ??= new()).Add(n);
                    res.Columns.Add(new ColumnInfo("", x.Type));
                    break;
                }
                default: throw Unsupported(el);
            }
        }
        var sb = new StringBuilder("SELECT ");
        if (q.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", items)).Append(from);
        if (q.WhereClause?.SearchCondition != null) sb.Append(" WHERE ").Append(Bool(q.WhereClause.SearchCondition, sc));
        // A HAVING clause is never read, so its filter on groups is dropped without notice, unlike
        // SQL Server, which applies it.
        if (q.GroupByClause != null)
            sb.Append(" GROUP BY ").Append(string.Join(", ", q.GroupByClause.GroupingSpecifications.Select(g =>
                g is ExpressionGroupingSpecification e ? Expr(e.Expression, sc).Sql : throw Unsupported(g))));
        sb.Append(OrderLimit(q.OrderByClause, q.OffsetClause, q.TopRowFilter, sc));
        res.Sql = sb.ToString();
        return res;
    }

    string OrderLimit(OrderByClause order, OffsetClause offset, TopRowFilter top, Scope sc)
    {
        var sb = new StringBuilder();
        if (order != null)
            sb.Append(" ORDER BY ").Append(string.Join(", ", order.OrderByElements.Select(e =>
                Expr(e.Expression, sc).Sql + (e.SortOrder == SortOrder.Descending ? " DESC" : ""))));
        // TOP n PERCENT and WITH TIES are not honoured. A PERCENT top adds no limit unless OFFSET
        // is given, so all rows come back, while SQL Server returns only that share of them.
        if (top != null && !top.Percent) sb.Append(" LIMIT ").Append(Expr(top.Expression, sc).Sql);
        else if (offset != null)
            sb.Append(" LIMIT ").Append(offset.FetchExpression != null ? Expr(offset.FetchExpression, sc).Sql : "-1")
              .Append(" OFFSET ").Append(Expr(offset.OffsetExpression, sc).Sql);
        return sb.ToString();
    }

    string TableRef(TableReference t, Scope sc)
    {
        switch (t)
        {
            case NamedTableReference n:
            {
                var ti = Table(n.SchemaObject);
                var alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;
                sc.Sources.Add(new Source { Alias = alias, Table = ti, Columns = ti.Columns });
                return ti.SqliteName + " AS " + Q(alias);
            }
            case QueryDerivedTable d:
            {
                var inner = Select(d.QueryExpression, sc.Parent);
                var cols = inner.Columns.Select((c, i) => new ColumnInfo(d.Columns.Count > i ? d.Columns[i].Value : c.Name, c.Type)).ToList();
                sc.Sources.Add(new Source { Alias = d.Alias.Value, Columns = cols });
                var sql = d.Columns.Count == 0 ? inner.Sql
                    : $"WITH [__d]({string.Join(",", cols.Select(c => Q(c.Name)))}) AS ({inner.Sql}) SELECT * FROM [__d]";
                return "(" + sql + ") AS " + Q(d.Alias.Value);
            }
            case QualifiedJoin j:
            {
                var l = TableRef(j.FirstTableReference, sc);
                var r = TableRef(j.SecondTableReference, sc);
                var kind = j.QualifiedJoinType switch
                {
                    QualifiedJoinType.Inner => "INNER JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN",
                    QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN"
                };
                return l + " " + kind + " " + r + " ON " + Bool(j.SearchCondition, sc);
            }
            case JoinParenthesisTableReference p: return "(" + TableRef(p.Join, sc) + ")";
            // CROSS JOIN, APPLY and other table sources end up here and raise error 102, though
            // SQL Server accepts them.
            default: throw Unsupported(t);
        }
    }

    static SqlType Resolve(Scope sc, IList<Identifier> ids)
    {
        var col = ids[^1].Value; var qual = ids.Count > 1 ? ids[^2].Value : null;
        for (var s = sc; s != null; s = s.Parent)
            foreach (var src in s.Sources)
                if (qual == null || src.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase) || (src.Table?.Name.Equals(qual, StringComparison.OrdinalIgnoreCase) ?? false))
                {
                    var c = src.Columns.Find(c => c.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                    if (c != null) return c.Type;
                }
        return null;
    }
    #endregion

    #region Scalar expressions
    public X Expr(ScalarExpression e, Scope sc)
    {
        switch (e)
        {
            case ColumnReferenceExpression c:
            {
                if (c.ColumnType == ColumnType.Wildcard) return new X("*", SqlType.Int);
                if (c.MultiPartIdentifier == null) throw Unsupported(c);
                var ids = c.MultiPartIdentifier.Identifiers;
                var sql = (ids.Count > 1 ? Q(ids[^2].Value) + "." : "") + Q(ids[^1].Value);
                return new X(sql, Resolve(sc, ids) ?? SqlType.NVarMax);
            }
            case IntegerLiteral i:
                return new X(i.Value, long.TryParse(i.Value, out var lv) && lv is >= int.MinValue and <= int.MaxValue ? SqlType.Int : new SqlType(TK.Decimal, 0, 38, 0));
            case NumericLiteral n:
            {
                var v = n.Value.TrimStart('+'); int dot = v.IndexOf('.');
                byte scale = (byte)(dot < 0 ? 0 : v.Length - dot - 1);
                return new X(v.StartsWith('.') ? "0" + v : v, new SqlType(TK.Decimal, 0, (byte)Math.Max(scale + 1, Math.Min(38, v.Replace(".", "").Length)), scale));
            }
            case StringLiteral s: return new X(Lit(s.Value), new SqlType(s.IsNational ? TK.NVarChar : TK.VarChar, Math.Max(1, s.Value.Length)));
            case NullLiteral: return new X("NULL", SqlType.Null);
            case VariableReference v: { var n = Var(v.Name); return new X(n, F.Vars[n].Type); }
            case GlobalVariableExpression g:
                return g.Name.ToUpperInvariant() switch
                {
                    "@@IDENTITY" => Special("@__identity", SqlType.Identity),
                    "@@ROWCOUNT" => Special("@__rowcount", SqlType.Int),
                    _ => throw Unsupported(g)
                };
            case ParenthesisExpression p: { var x = Expr(p.Expression, sc); return new X("(" + x.Sql + ")", x.Type); }
            case UnaryExpression u:
            {
                var x = Expr(u.Expression, sc);
                return u.UnaryExpressionType switch
                {
                    UnaryExpressionType.Negative => new X("(-" + x.Sql + ")", x.Type),
                    UnaryExpressionType.BitwiseNot => new X("(~" + x.Sql + ")", x.Type),
                    _ => x
                };
            }
            case BinaryExpression b: return Binary(b.BinaryExpressionType, Expr(b.FirstExpression, sc), Expr(b.SecondExpression, sc), b.FirstExpression, b.SecondExpression);
            case FunctionCall f: return Function(f, sc);
            case LeftFunctionCall lf: { var a = Args(lf.Parameters, sc); return new X($"substr({a[0].Sql},1,{a[1].Sql})", StrOf(a[0].Type)); }
            case RightFunctionCall rf: { var a = Args(rf.Parameters, sc); return new X($"t_right({a[0].Sql},{a[1].Sql})", StrOf(a[0].Type)); }
            case CastCall c: return Cast(Expr(c.Parameter, sc), c.DataType, null, c.Parameter);
            case ConvertCall c: return Cast(Expr(c.Parameter, sc), c.DataType, c.Style == null ? null : Expr(c.Style, sc), c.Parameter);
            case SearchedCaseExpression c:
            {
                var sb = new StringBuilder("CASE"); var types = new List<SqlType>();
                foreach (var w in c.WhenClauses)
                {
                    var t = Expr(w.ThenExpression, sc); types.Add(t.Type);
                    sb.Append(" WHEN ").Append(Bool(w.WhenExpression, sc)).Append(" THEN ").Append(t.Sql);
                }
                if (c.ElseExpression != null) { var el = Expr(c.ElseExpression, sc); types.Add(el.Type); sb.Append(" ELSE ").Append(el.Sql); }
                return new X(sb.Append(" END").ToString(), Highest(types));
            }
            case SimpleCaseExpression c:
            {
                var input = Expr(c.InputExpression, sc);
                var sb = new StringBuilder("CASE ").Append(input.Sql); var types = new List<SqlType>();
                foreach (var w in c.WhenClauses)
                {
                    var t = Expr(w.ThenExpression, sc); types.Add(t.Type);
                    var (_, wv) = Harmonize(c.InputExpression, input, w.WhenExpression, Expr(w.WhenExpression, sc));
                    sb.Append(" WHEN ").Append(wv.Sql).Append(" THEN ").Append(t.Sql);
                }
                if (c.ElseExpression != null) { var el = Expr(c.ElseExpression, sc); types.Add(el.Type); sb.Append(" ELSE ").Append(el.Sql); }
                return new X(sb.Append(" END").ToString(), Highest(types));
            }
            case ScalarSubquery s:
            {
                var t = Select(s.QueryExpression, sc);
                // SQLite takes the first row of a scalar subquery that returns several rows,
                // whereas SQL Server raises error 512.
                return new X("(" + t.Sql + ")", t.Columns.Count > 0 ? t.Columns[0].Type : SqlType.Null);
            }
            default: throw Unsupported(e);
        }
    }

    List<X> Args(IEnumerable<ScalarExpression> a, Scope sc) => a.Select(x => Expr(x, sc)).ToList();

    static SqlType Highest(IEnumerable<SqlType> types)
    {
        SqlType r = SqlType.Null;
        foreach (var t in types) if (t.Kind != TK.Null) r = r.Kind == TK.Null ? t : SqlType.Higher(r, t);
        return r;
    }

    static SqlType StrOf(SqlType t) => t.IsString ? (t.Kind is TK.Text or TK.NText ? new SqlType(t.Kind == TK.Text ? TK.VarChar : TK.NVarChar, -1) : t) : SqlType.NVarMax;

    static bool NumericText(ScalarExpression e) =>
        Unwrap(e) is StringLiteral s && double.TryParse(s.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _);

    static ScalarExpression Unwrap(ScalarExpression e) { while (e is ParenthesisExpression p) e = p.Expression; return e; }

    X Binary(BinaryExpressionType op, X l, X r, ScalarExpression le, ScalarExpression re)
    {
        var lt = l.Type; var rt = r.Type;
        if (op == BinaryExpressionType.Add)
        {
            bool ls = lt.IsString, rs = rt.IsString;
            if ((ls && (rs || rt.Kind == TK.Null || (!rt.IsDate && !(re != null && rt.IsNumeric && NumericText(le)))))
                || (rs && (lt.Kind == TK.Null || (!lt.IsDate && !(le != null && lt.IsNumeric && NumericText(re))))))
                return new X($"({l.Sql} || {r.Sql})", lt.Kind is TK.NVarChar or TK.NChar or TK.NText || rt.Kind is TK.NVarChar or TK.NChar or TK.NText ? SqlType.NVarMax : new SqlType(TK.VarChar, -1));
            if (lt.IsDate && (rt.IsNumeric || rt.IsString)) return new X($"t_dateadd('day',{r.Sql},{l.Sql})", lt);
            if (rt.IsDate && lt.IsNumeric) return new X($"t_dateadd('day',{l.Sql},{r.Sql})", rt);
        }
        if (op == BinaryExpressionType.Subtract && lt.IsDate && rt.IsNumeric) return new X($"t_dateadd('day',-({r.Sql}),{l.Sql})", lt);
        if (lt.IsString && rt.IsNumeric) l = new X($"CAST({l.Sql} AS NUMERIC)", rt);
        if (rt.IsString && lt.IsNumeric) r = new X($"CAST({r.Sql} AS NUMERIC)", lt);
        // Division by zero gives NULL in SQLite instead of SQL Server's error 8134.
        string sql = op switch
        {
            BinaryExpressionType.Add => $"({l.Sql} + {r.Sql})",
            BinaryExpressionType.Subtract => $"({l.Sql} - {r.Sql})",
            BinaryExpressionType.Multiply => $"({l.Sql} * {r.Sql})",
            BinaryExpressionType.Divide => $"({l.Sql} / {r.Sql})",
            BinaryExpressionType.Modulo => $"({l.Sql} % {r.Sql})",
            BinaryExpressionType.BitwiseAnd => $"({l.Sql} & {r.Sql})",
            BinaryExpressionType.BitwiseOr => $"({l.Sql} | {r.Sql})",
            _ => $"(({l.Sql} | {r.Sql}) - ({l.Sql} & {r.Sql}))"
        };
        return new X(sql, ArithType(op, l.Type, r.Type));
    }

    static (int p, int s) DecOf(SqlType t) => t.Kind switch
    {
        TK.Decimal => (t.Precision, t.Scale), TK.Money => (19, 4), TK.SmallMoney => (10, 4), TK.BigInt => (19, 0),
        TK.Int => (10, 0), TK.SmallInt => (5, 0), TK.TinyInt => (3, 0), _ => (1, 0)
    };

    static SqlType ArithType(BinaryExpressionType op, SqlType a, SqlType b)
    {
        if (a.Kind == TK.Null) return b;
        if (b.Kind == TK.Null) return a;
        var h = SqlType.Higher(a, b);
        if (h.IsString || h.IsDate && op != BinaryExpressionType.Add && op != BinaryExpressionType.Subtract) return SqlType.Float;
        if (h.Kind == TK.Bit) return SqlType.Int;
        if (h.Kind != TK.Decimal) return h;
        var (p1, s1) = DecOf(a); var (p2, s2) = DecOf(b);
        int p, s;
        switch (op)
        {
            case BinaryExpressionType.Multiply: s = s1 + s2; p = p1 + p2 + 1; break;
            case BinaryExpressionType.Divide: s = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + s; break;
            default: s = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + s + 1; break;
        }
        if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
        return new SqlType(TK.Decimal, 0, (byte)p, (byte)Math.Max(0, s));
    }

    static string DatePart(ScalarExpression e) => Unwrap(e) switch
    {
        ColumnReferenceExpression c => c.MultiPartIdentifier.Identifiers[0].Value,
        StringLiteral s => s.Value,
        IdentifierLiteral i => i.Value,
        _ => throw new SqlError(155, $"'{Text(e)}' is not a recognized datepart option ({e.GetType().Name}).")
    };

    X Function(FunctionCall f, Scope sc)
    {
        var name = f.FunctionName.Value.ToLowerInvariant();
        var ps = f.Parameters;
        if (f.CallTarget != null || (S.Cat.Funcs.ContainsKey(f.FunctionName.Value) && !Builtin.Contains(name)))
        {
            var def = S.Cat.Funcs.TryGetValue(f.FunctionName.Value, out var d) ? d : throw new SqlError(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{f.FunctionName.Value}\", or the name is ambiguous.");
            var a = Args(ps, sc);
            return new X($"t_udf({Lit(def.Name)}{string.Concat(a.Select(x => "," + x.Sql))})", def.Returns);
        }
        string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        X A(int i) => Expr(ps[i], sc);
        string J(int from = 0) => string.Join(",", ps.Skip(from).Select(p => Expr(p, sc).Sql));
        switch (name)
        {
            case "count": return new X($"count({distinct}{(ps.Count == 0 ? "*" : A(0).Sql)})", SqlType.Int);
            case "sum":
            {
                var a = A(0); var t = a.Type;
                var rt = t.Kind switch { TK.Bit or TK.TinyInt or TK.SmallInt or TK.Int => SqlType.Int, TK.Decimal => new SqlType(TK.Decimal, 0, 38, t.Scale), TK.BigInt or TK.Money or TK.Float => t, TK.SmallMoney => SqlType.Money, _ => SqlType.Float };
                return new X($"sum({distinct}{a.Sql})", rt);
            }
            case "max": case "min": { var a = A(0); return new X($"{name}({distinct}{a.Sql})", a.Type); }
            case "getdate": return new X(Now, SqlType.DateTime);
            case "isnull": { var a = A(0); var b = A(1); return new X($"ifnull({a.Sql},{b.Sql})", a.Type.Kind == TK.Null ? b.Type : a.Type); }
            case "len": return new X($"t_len({A(0).Sql})", SqlType.Int);
            case "substring": { var a = A(0); return new X($"substr({a.Sql},{A(1).Sql},{A(2).Sql})", StrOf(a.Type)); }
            case "left": { var a = A(0); return new X($"substr({a.Sql},1,{A(1).Sql})", StrOf(a.Type)); }
            case "right": { var a = A(0); return new X($"t_right({a.Sql},{A(1).Sql})", StrOf(a.Type)); }
            case "upper": case "ltrim": case "rtrim": { var a = A(0); return new X($"{name}({a.Sql})", StrOf(a.Type)); }
            case "replace": { var a = A(0); return new X($"t_replace({a.Sql},{J(1)})", StrOf(a.Type)); }
            case "charindex": return new X($"t_charindex({J()})", SqlType.Int);
            case "month": case "day": return new X($"t_datepart({Lit(name)},{A(0).Sql})", SqlType.Int);
            case "datediff": return new X($"t_datediff({Lit(DatePart(ps[0]))},{A(1).Sql},{A(2).Sql})", SqlType.Int);
            case "scope_identity": return Special("@__scopeid", SqlType.Identity);
            default: throw new SqlError(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name.");
        }
    }

    static readonly HashSet<string> Builtin = new() { "count", "sum", "max", "min", "len", "left", "right", "isnull", "getdate", "substring", "replace", "upper" };

    X Cast(X x, DataTypeReference dt, X? style, ScalarExpression src)
    {
        var t = SqlType.From(dt);
        if (t.IsString && dt is SqlDataTypeReference { Parameters.Count: 0 }) t = t with { Length = 30 };
        string sql;
        // For decimal and money targets the value passes through a double and is only rounded to
        // the scale. Exact decimal arithmetic and SQL Server's precision overflow error are not
        // reproduced.
        if (t.IsInteger && t.Kind != TK.Bit) sql = x.Type.IsDate ? $"CAST(julianday({x.Sql}) - julianday('1900-01-01') AS INTEGER)" : $"CAST({x.Sql} AS INTEGER)";
        else if (t.Kind == TK.Bit) sql = $"t_tobit({x.Sql})";
        else if (t.Kind is TK.Decimal or TK.Money or TK.SmallMoney) sql = $"round(CAST({x.Sql} AS REAL),{(t.Kind == TK.Decimal ? t.Scale : 4)})";
        else if (t.Kind is TK.Float or TK.Real) sql = $"CAST({x.Sql} AS REAL)";
        else if (t.IsDate) sql = x.Type.IsDate ? x.Sql : Unwrap(src) is StringLiteral s && TryDate(s.Value, out var d) ? Lit(d) : $"t_todate({x.Sql})";
        else if (t.IsString)
        {
            sql = x.Type.IsDate ? $"t_convert({x.Sql},{(style?.Sql ?? "0")})"
                : x.Type.IsString ? x.Sql
                : x.Type.IsInteger ? $"CAST({x.Sql} AS TEXT)"
                : $"t_tostr({x.Sql},{(x.Type.Kind == TK.Decimal ? x.Type.Scale : x.Type.Kind is TK.Money or TK.SmallMoney ? 2 : -1)})";
            if (t.Length > 0) sql = $"substr({sql},1,{t.Length})";
        }
        else sql = x.Sql;
        return new X(sql, t);
    }

    static bool TryDate(string s, out string canonical)
    {
        try { canonical = SqlType.FormatDate(SqlType.ParseDate(s).Value); return true; }
        catch (SqlError) { canonical = null; return false; }
    }
    #endregion

    #region Predicates
    /// <summary>Makes two operands comparable as SQL Server would convert them (dates, numbers in text).</summary>
    (X, X) Harmonize(ScalarExpression ea, X a, ScalarExpression eb, X b)
    {
        if (a.Type.IsDate && !b.Type.IsDate && b.Type.Kind != TK.Null) b = AsDate(eb, b);
        else if (b.Type.IsDate && !a.Type.IsDate && a.Type.Kind != TK.Null) a = AsDate(ea, a);
        else if (a.Type.IsNumeric && b.Type.IsString) b = AsNumber(a.Type, eb, b);
        else if (b.Type.IsNumeric && a.Type.IsString) a = AsNumber(b.Type, ea, a);
        return (a, b);
    }

    static X AsDate(ScalarExpression e, X x) =>
        Unwrap(e) is StringLiteral s && TryDate(s.Value, out var d) ? new X(Lit(d), SqlType.DateTime) : new X($"t_todate({x.Sql})", SqlType.DateTime);

    static X AsNumber(SqlType other, ScalarExpression e, X x)
    {
        if (Unwrap(e) is StringLiteral s)
        {
            if (other.Kind == TK.Bit && bool.TryParse(s.Value.Trim(), out var bv)) return new X(bv ? "1" : "0", SqlType.Bit);
            // A string literal that is neither a number nor, for a bit, a true/false word is
            // compared as text here. SQL Server would convert it and raise a conversion error.
            return x;
        }
        return new X($"CAST({x.Sql} AS NUMERIC)", other);
    }

    /// <summary>Translates a value to be stored in a column of type t (dates become canonical text, numbers are rounded
    /// to a decimal or money column's scale).</summary>
    public X Assign(SqlType t, ScalarExpression e, Scope sc)
    {
        var x = Expr(e, sc);
        if (t.IsDate && !x.Type.IsDate && x.Type.Kind != TK.Null) return AsDate(e, x);
        if (t.Kind == TK.Bit && x.Type.IsString) return new X($"t_tobit({x.Sql})", SqlType.Bit);
        if (t.Kind is TK.Decimal or TK.Money or TK.SmallMoney && x.Type.IsNumeric && !x.Type.IsInteger && x.Type != t)
            return new X($"t_todec({x.Sql},{(int)t.Kind},{t.Scale})", t);
        return x;
    }

    public string Bool(BooleanExpression b, Scope sc)
    {
        switch (b)
        {
            case BooleanComparisonExpression c:
            {
                var (l, r) = Harmonize(c.FirstExpression, Expr(c.FirstExpression, sc), c.SecondExpression, Expr(c.SecondExpression, sc));
                var op = c.ComparisonType switch
                {
                    BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                    BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                    BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                    _ => "<>"
                };
                return $"{l.Sql} {op} {r.Sql}";
            }
            case BooleanBinaryExpression bb:
                return $"{Bool(bb.FirstExpression, sc)} {(bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? "AND" : "OR")} {Bool(bb.SecondExpression, sc)}";
            case BooleanNotExpression n: return $"NOT ({Bool(n.Expression, sc)})";
            case BooleanParenthesisExpression p: return "(" + Bool(p.Expression, sc) + ")";
            case BooleanIsNullExpression n: return $"{Expr(n.Expression, sc).Sql} IS {(n.IsNot ? "NOT " : "")}NULL";
            case LikePredicate l:
            {
                // SQLite's LIKE has no bracketed character ranges, so T-SQL patterns such as [a-c]
                // match the brackets literally.
                var s = $"{Expr(l.FirstExpression, sc).Sql} {(l.NotDefined ? "NOT " : "")}LIKE {Expr(l.SecondExpression, sc).Sql}";
                return l.EscapeExpression != null ? s + " ESCAPE " + Expr(l.EscapeExpression, sc).Sql : s;
            }
            case InPredicate i:
            {
                var x = Expr(i.Expression, sc);
                string list = i.Subquery != null ? Select(i.Subquery.QueryExpression, sc).Sql
                    : string.Join(", ", i.Values.Select(v => Harmonize(i.Expression, x, v, Expr(v, sc)).Item2.Sql));
                return $"{x.Sql} {(i.NotDefined ? "NOT " : "")}IN ({list})";
            }
            case ExistsPredicate ex: return $"EXISTS ({Select(ex.Subquery.QueryExpression, sc).Sql})";
            case BooleanTernaryExpression t:
            {
                var x = Expr(t.FirstExpression, sc);
                var (x1, lo) = Harmonize(t.FirstExpression, x, t.SecondExpression, Expr(t.SecondExpression, sc));
                var (_, hi) = Harmonize(t.FirstExpression, x, t.ThirdExpression, Expr(t.ThirdExpression, sc));
                return $"{x1.Sql} {(t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? "NOT " : "")}BETWEEN {lo.Sql} AND {hi.Sql}";
            }
            default: throw Unsupported(b);
        }
    }
    #endregion

    #region Data modification
    public TableInfo Target(TableReference t) => t switch
    {
        NamedTableReference n => Table(n.SchemaObject),
        _ => throw Unsupported(t)
    };

    public (string Sql, TableInfo Table) Insert(InsertSpecification ins)
    {
        var target = Target(ins.Target);
        // An identity column named in the list is inserted as given. There is no check like SQL
        // Server's error 544 for explicit identity values while IDENTITY_INSERT is off.
        var cols = ins.Columns.Count > 0
            ? ins.Columns.Select(c => target.Column(c.MultiPartIdentifier.Identifiers[^1].Value) ?? throw new SqlError(207, $"Invalid column name '{c.MultiPartIdentifier.Identifiers[^1].Value}'.")).ToList()
            : target.Columns.Where(c => !c.Name.Equals(target.Identity, StringComparison.OrdinalIgnoreCase)).ToList();
        var head = "INSERT INTO " + target.SqliteName + " (" + string.Join(",", cols.Select(c => Q(c.Name))) + ") ";
        switch (ins.InsertSource)
        {
            case ValuesInsertSource v:
            {
                var rows = v.RowValues.Select(rv =>
                {
                    if (rv.ColumnValues.Count != cols.Count)
                        throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    return "(" + string.Join(",", rv.ColumnValues.Select((e, i) => Assign(cols[i].Type, e, new Scope(null)).Sql)) + ")";
                });
                return (head + "VALUES " + string.Join(",", rows), target);
            }
            case SelectInsertSource s:
            {
                var q = Select(s.Select, null);
                if (q.Columns.Count != cols.Count) throw new SqlError(120, "The select list for the INSERT statement contains fewer items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                // Rows from a SELECT only get date conversion. The decimal rounding and bit
                // conversion that Assign applies to VALUES rows are skipped, whereas SQL Server
                // converts every value to its column's type.
                var conv = q.Columns.Select((c, i) => cols[i].Type.IsDate && !c.Type.IsDate ? $"t_todate(column{i + 1})" : $"column{i + 1}").ToList();
                if (conv.Any(c => c.StartsWith("t_")))
                    return (head + $"SELECT {string.Join(",", conv)} FROM (WITH [__s]({string.Join(",", conv.Select((_, i) => "column" + (i + 1)))}) AS ({q.Sql}) SELECT * FROM [__s])", target);
                return (head + q.Sql, target);
            }
            default: throw Unsupported(ins.InsertSource);
        }
    }

    /// <summary>Finds the table an UPDATE/DELETE ... FROM names as its target (an alias or a table in the FROM list).</summary>
    (TableInfo, string alias) FromTarget(TableReference target, FromClause from)
    {
        var name = target is NamedTableReference n ? n.SchemaObject.BaseIdentifier.Value : ((VariableTableReference)target).Variable.Name;
        NamedTableReference found = null;
        void Walk(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference nt:
                    if ((nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value).Equals(name, StringComparison.OrdinalIgnoreCase)) found ??= nt;
                    break;
                case JoinTableReference j: Walk(j.FirstTableReference); Walk(j.SecondTableReference); break;
                case JoinParenthesisTableReference p: Walk(p.Join); break;
            }
        }
        foreach (var t in from.TableReferences) Walk(t);
        if (found == null) return (Target(target), null);
        return (Table(found.SchemaObject), found.Alias?.Value ?? found.SchemaObject.BaseIdentifier.Value);
    }

    public (string Sql, TableInfo Table) Update(UpdateSpecification u)
    {
        var sc = new Scope(null);
        TableInfo target; string alias, from = "";
        if (u.FromClause != null)
        {
            (target, alias) = FromTarget(u.Target, u.FromClause);
            from = " FROM " + string.Join(", ", u.FromClause.TableReferences.Select(t => TableRef(t, sc)));
            if (alias == null) { alias = target.Name; from += ", " + target.SqliteName + " AS " + Q(alias); sc.Sources.Add(new Source { Alias = alias, Table = target, Columns = target.Columns }); }
        }
        else
        {
            target = Target(u.Target); alias = target.Name;
            sc.Sources.Add(new Source { Alias = alias, Table = target, Columns = target.Columns });
        }
        var where = u.WhereClause?.SearchCondition != null ? Bool(u.WhereClause.SearchCondition, sc) : null;
        var sets = new List<string>();
        foreach (var clause in u.SetClauses)
        {
            if (clause is not AssignmentSetClause a || a.Column == null) throw Unsupported(clause);
            var cn = a.Column.MultiPartIdentifier.Identifiers[^1].Value;
            var col = target.Column(cn) ?? throw new SqlError(207, $"Invalid column name '{cn}'.");
            var v = Assign(col.Type, a.NewValue, sc);
            if (a.AssignmentKind == AssignmentKind.AddEquals) v = Binary(BinaryExpressionType.Add, new X(Q(alias) + "." + Q(col.Name), col.Type), v, null, a.NewValue);
            else if (a.AssignmentKind == AssignmentKind.SubtractEquals) v = Binary(BinaryExpressionType.Subtract, new X(Q(alias) + "." + Q(col.Name), col.Type), v, null, a.NewValue);
            sets.Add(Q(col.Name) + " = " + (u.FromClause == null ? v.Sql
                : $"(SELECT {v.Sql}{from} WHERE {(where == null ? "" : "(" + where + ") AND ")}{Q(alias)}.rowid = [__u].rowid)"));
        }
        if (u.FromClause == null)
            return ($"UPDATE {target.SqliteName} AS {Q(alias)} SET {string.Join(", ", sets)}{(where == null ? "" : " WHERE " + where)}", target);
        return ($"UPDATE {target.SqliteName} AS [__u] SET {string.Join(", ", sets)} WHERE [__u].rowid IN (SELECT {Q(alias)}.rowid{from}{(where == null ? "" : " WHERE " + where)})", target);
    }

    public (string Sql, TableInfo Table) Delete(DeleteSpecification d)
    {
        var sc = new Scope(null);
        if (d.FromClause != null)
        {
            var (target, alias) = FromTarget(d.Target, d.FromClause);
            var from = " FROM " + string.Join(", ", d.FromClause.TableReferences.Select(t => TableRef(t, sc)));
            if (alias == null) { alias = target.Name; from += ", " + target.SqliteName + " AS " + Q(alias); sc.Sources.Add(new Source { Alias = alias, Table = target, Columns = target.Columns }); }
            var w = d.WhereClause?.SearchCondition != null ? " WHERE " + Bool(d.WhereClause.SearchCondition, sc) : "";
            return ($"DELETE FROM {target.SqliteName} WHERE rowid IN (SELECT {Q(alias)}.rowid{from}{w})", target);
        }
        var t = Target(d.Target);
        sc.Sources.Add(new Source { Alias = t.Name, Table = t, Columns = t.Columns });
        var where = d.WhereClause?.SearchCondition != null ? " WHERE " + Bool(d.WhereClause.SearchCondition, sc) : "";
        return ($"DELETE FROM {t.SqliteName} AS {Q(t.Name)}{where}", t);
    }
    #endregion

    #region Definitions
    /// <summary>CREATE TABLE: SQLite DDL (identity key as INTEGER PRIMARY KEY AUTOINCREMENT, else kept by a trigger).</summary>
    public (List<string> Sql, TableInfo Info) CreateTable(string name, TableDefinition def, bool temp)
    {
        var info = new TableInfo { Name = name, SqliteName = (temp ? "temp." : "") + Q(name) };
        var pk = new List<string>();
        var lines = new List<string>();
        foreach (var c in def.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey))
            pk.AddRange(c.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers[^1].Value));
        long seed = 1;
        foreach (var cd in def.ColumnDefinitions)
        {
            // A computed column has no data type, so it is stored as a plain nvarchar(max) column
            // and its expression is ignored, unlike SQL Server, which computes it.
            var t = cd.DataType == null ? SqlType.NVarMax : SqlType.From(cd.DataType);
            var cn = cd.ColumnIdentifier.Value;
            info.Columns.Add(new ColumnInfo(cn, t));
            if (cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey)) pk.Add(cn);
            if (cd.IdentityOptions != null)
            {
                info.Identity = cn;
                // Only the seed is read. The identity increment is ignored, so values always step
                // by one, unlike SQL Server.
                if (cd.IdentityOptions.IdentitySeed is { } se) seed = long.Parse(Text(se).Trim('(', ')', ' '), CultureInfo.InvariantCulture);
            }
        }
        info.IdentityIsRowid = info.Identity != null && pk.Count == 1 && pk[0].Equals(info.Identity, StringComparison.OrdinalIgnoreCase)
            && info.Column(info.Identity).Type.IsInteger;
        foreach (var cd in def.ColumnDefinitions)
        {
            var col = info.Column(cd.ColumnIdentifier.Value);
            if (info.IdentityIsRowid && col.Name == info.Identity) { lines.Add(Q(col.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
            var sb = new StringBuilder(Q(col.Name) + " " + col.Type.SqliteDecl);
            bool notNull = cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
            if (notNull && col.Name != info.Identity) sb.Append(" NOT NULL");
            if (cd.DefaultConstraint != null) sb.Append(" DEFAULT (").Append(Assign(col.Type, cd.DefaultConstraint.Expression, new Scope(null)).Sql).Append(')');
            foreach (var u in cd.Constraints.OfType<UniqueConstraintDefinition>().Where(u => !u.IsPrimaryKey)) sb.Append(" UNIQUE");
            lines.Add(sb.ToString());
        }
        if (!info.IdentityIsRowid && pk.Count > 0) lines.Add("PRIMARY KEY (" + string.Join(",", pk.Select(Q)) + ")");
        // Only UNIQUE and PRIMARY KEY constraints are carried over. CHECK and FOREIGN KEY
        // constraints, at table or column level, are dropped, so rows that SQL Server would reject
        // are stored.
        foreach (var u in def.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => !u.IsPrimaryKey))
            lines.Add("UNIQUE (" + string.Join(",", u.Columns.Select(x => Q(x.Column.MultiPartIdentifier.Identifiers[^1].Value))) + ")");
        var sql = new List<string> { $"CREATE {(temp ? "TEMP " : "")}TABLE {Q(name)} ({string.Join(", ", lines)})" };
        if (info.IdentityIsRowid && seed != 1)
            sql.Add($"INSERT INTO sqlite_sequence(name, seq) VALUES ({Lit(name)}, {seed - 1})");
        // The trigger assigns the current maximum plus one. Identity values freed by deleting the
        // highest rows are therefore handed out again, which SQL Server's identity counter does
        // not do.
        if (info.Identity != null && !info.IdentityIsRowid)
            sql.Add($"CREATE TRIGGER {(temp ? "temp." : "")}{Q(name + "__identity")} AFTER INSERT ON {Q(name)} WHEN NEW.{Q(info.Identity)} IS NULL BEGIN " +
                    $"UPDATE {Q(name)} SET {Q(info.Identity)} = (SELECT ifnull(max({Q(info.Identity)}), {seed - 1}) + 1 FROM {Q(name)}) WHERE rowid = NEW.rowid; END");
        return (sql, info);
    }
    #endregion
}
