// Stands in for Microsoft SQL Server: one connection's session — runs batches, RPC calls, stored procedures and
// functions statement by statement (variables, IF/WHILE, EXEC, dynamic SQL, transactions) over a SQLite connection.
using System.Collections.Concurrent;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed class Var { public SqlType Type; public object Value; }

/// <summary>A batch, procedure or function scope: its variables, SCOPE_IDENTITY(), return value and temp tables.</summary>
sealed class Frame
{
    public readonly Dictionary<string, Var> Vars = new();
    public object ScopeIdentity, Returned;
    public string Proc;
    public int Depth;
    public List<string> Temps = new();
    public bool InProc => Proc != null;
}

enum Flow { Next, Return }

sealed class Session : IDisposable
{
    public readonly Catalog Cat;
    public readonly SqliteConnection Db;
    public Func<bool> Cancelled = () => false;
    readonly ISink Out;
    readonly Dictionary<string, TableInfo> temps = new(StringComparer.OrdinalIgnoreCase);
    int tranCount, dones;
    object identity;
    long rowCount;
    static readonly ConcurrentDictionary<string, IList<TSqlStatement>> ParseCache = new();

    public Session(Catalog cat, SqliteConnection db, ISink sink)
    {
        Cat = cat; Db = db; Out = sink;
        Functions.Register(db, this);
    }

    public void Dispose() { try { if (tranCount > 0) Exec("ROLLBACK"); } catch { } Db.Dispose(); }

    public TableInfo FindTable(string name) =>
        name.StartsWith('#') ? temps.GetValueOrDefault(name) : Cat.Tables.GetValueOrDefault(name);

    #region Entry points
    public static IList<TSqlStatement> Parse(string sql)
    {
        if (ParseCache.TryGetValue(sql, out var list)) return list;
        var parser = new TSql160Parser(true);
        var frag = parser.Parse(new StringReader(sql), out var errors);
        if (errors.Count > 0)
            throw new SqlError(102, $"Incorrect syntax near line {errors[0].Line}: {errors[0].Message}", 15);
        frag.Accept(new IdentifierTrimmer());
        list = ((TSqlScript)frag).Batches.SelectMany(b => b.Statements).ToList();
        if (ParseCache.Count > 5000) ParseCache.Clear();
        ParseCache[sql] = list;
        return list;
    }

    /// <summary>A SQL batch from the client (or a batch of an init script).</summary>
    public void RunBatch(string sql)
    {
        dones = 0;
        // Any error ends the whole batch here, whereas SQL Server carries on with the next
        // statement after many statement-level errors, such as a constraint violation.
        try { Run(Parse(sql), new Frame()); }
        catch (SqlError e) { Out.Error(e, null); Out.Done(Tok.Done, Tok.Err, 0, 0); }
        catch (SqliteException e) { Out.Error(Map(e), null); Out.Done(Tok.Done, Tok.Err, 0, 0); }
        if (dones == 0) Out.Done(Tok.Done, 0, 0, 0);
    }

    /// <summary>An RPC request: sp_executesql or a stored procedure by name.</summary>
    public void RunRpc(string name, List<RpcParam> ps)
    {
        // Schema and database parts of the name are dropped, so dbo.p and x.p call the same
        // procedure, unlike SQL Server.
        var proc = name.Split('.').Last().Trim('[', ']');
        try
        {
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var f = new Frame { Proc = "sp_executesql" };
                var decl = ps.Count > 1 ? ps[1].Value as string : null;
                var defs = string.IsNullOrWhiteSpace(decl) ? new List<ParamDef>() : DeclaredParams(decl);
                foreach (var p in ps.Skip(2).Where(p => !p.Default || p.Output))
                {
                    // Parameters after the second must be named here; SQL Server also binds
                    // unnamed ones by position.
                    var d = defs.Find(x => x.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase))
                        ?? throw new SqlError(8178, $"The parameterized query expects the parameter '{p.Name}', which was not supplied.");
                    f.Vars[d.Name] = new Var { Type = d.Type, Value = d.Type.ToStored(p.Value) };
                }
                foreach (var d in defs.Where(d => !f.Vars.ContainsKey(d.Name)))
                    throw new SqlError(8178, $"The parameterized query '({decl})' expects the parameter '{d.Name}', which was not supplied.");
                Run(Parse(ps[0].Value as string ?? ""), f);
                for (int i = 2; i < ps.Count; i++)
                    if (ps[i].Output) { var v = f.Vars[ps[i].Name.ToLowerInvariant()]; Out.ReturnValue(i, ps[i].Name, v.Type, v.Type.ToClient(v.Value)); }
            }
            else
            {
                var def = Cat.Procs.GetValueOrDefault(proc) ?? throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
                var args = ps.Select(p => (p.Name, p.Default && !p.Output ? (object)DBNull.Value : p.Value, p.Output)).ToList();
                var (ret, outs) = CallProc(def, args, null);
                Out.ReturnStatus(ret);
                for (int i = 0; i < ps.Count; i++)
                    if (ps[i].Output && outs.TryGetValue(i, out var v)) Out.ReturnValue(i, ps[i].Name, v.Type, v.Type.ToClient(v.Value));
            }
            Out.Done(Tok.DoneProc, 0, 0, 0);
        }
        catch (Exception e) when (e is SqlError or SqliteException)
        {
            Out.Error(e as SqlError ?? Map((SqliteException)e), proc);
            Out.Done(Tok.DoneProc, Tok.Err, 0, 0);
        }
    }

    static List<ParamDef> DeclaredParams(string decl)
    {
        var st = Parse("CREATE PROCEDURE __p " + decl + " AS RETURN").Single();
        return RoutineDef.ParamsOf(((ProcedureStatementBody)st).Parameters);
    }

    public void Reset(bool rollback)
    {
        if (rollback && tranCount > 0) { tranCount = 0; Exec("ROLLBACK"); }
        foreach (var t in temps.Keys.ToList()) DropTemp(t);
    }
    #endregion

    #region Transactions
    /// <summary>
    /// BEGIN IMMEDIATE takes SQLite's write lock on the whole database, so a transaction here
    /// blocks every other writer, not just the rows it touches as in SQL Server.
    /// </summary>
    public void Begin() { if (tranCount++ == 0) Exec("BEGIN IMMEDIATE"); }

    public void Commit()
    {
        if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--tranCount == 0) Exec("COMMIT");
    }

    public void Rollback()
    {
        if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        tranCount = 0;
        Exec("ROLLBACK");
    }
    #endregion

    #region Statements
    Flow Run(IEnumerable<TSqlStatement> list, Frame f)
    {
        foreach (var st in list)
        {
            if (Cancelled()) throw new CancelledException();
            var r = Exec(st, f);
            if (r != Flow.Next) return r;
        }
        return Flow.Next;
    }

    Flow Exec(TSqlStatement st, Frame f)
    {
        switch (st)
        {
            case SelectStatement s: Select(s, f); break;
            // INSERT ... EXEC is rejected here, though SQL Server supports it.
            case InsertStatement i: Dml(f, Tok.CmdInsert, i.InsertSpecification.InsertSource is ExecuteInsertSource ? throw Unsupported(i) : i.WithCtesAndXmlNamespaces, t => t.Insert(i.InsertSpecification)); break;
            case UpdateStatement u: Dml(f, Tok.CmdUpdate, u.WithCtesAndXmlNamespaces, t => t.Update(u.UpdateSpecification)); break;
            case DeleteStatement d: Dml(f, Tok.CmdDelete, d.WithCtesAndXmlNamespaces, t => t.Delete(d.DeleteSpecification)); break;
            case DeclareVariableStatement d:
                foreach (var v in d.Declarations)
                {
                    var type = SqlType.From(v.DataType);
                    var n = v.VariableName.Value.ToLowerInvariant();
                    f.Vars[n] = new Var { Type = type };
                    if (v.Value != null) Assign(f, n, Eval(v.Value, f));
                }
                break;
            case SetVariableStatement sv:
            {
                var n = sv.Variable.Name.ToLowerInvariant();
                if (!f.Vars.ContainsKey(n)) throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".");
                if (sv.AssignmentKind == AssignmentKind.Equals) Assign(f, n, Eval(sv.Expression, f));
                else
                {
                    var op = sv.AssignmentKind switch
                    {
                        AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                        AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                        _ => throw Unsupported(sv)
                    };
                    Assign(f, n, Eval(new BinaryExpression { BinaryExpressionType = op, FirstExpression = sv.Variable, SecondExpression = sv.Expression }, f));
                }
                break;
            }
            case IfStatement i:
                if (Cond(i.Predicate, f)) return Exec(i.ThenStatement, f);
                return i.ElseStatement != null ? Exec(i.ElseStatement, f) : Flow.Next;
            case WhileStatement w:
                while (Cond(w.Predicate, f))
                {
                    if (Cancelled()) throw new CancelledException();
                    if (Exec(w.Statement, f) == Flow.Return) return Flow.Return;
                }
                break;
            case BeginEndBlockStatement b: return Run(b.StatementList.Statements, f);
            case ReturnStatement r:
                f.Returned = r.Expression == null ? null : Eval(r.Expression, f).Value;
                return Flow.Return;
            case ExecuteStatement e: Execute(e.ExecuteSpecification, f); break;
            // SET IDENTITY_INSERT has no effect here; in SQL Server it decides whether explicit
            // identity values are accepted.
            case SetIdentityInsertStatement: break;
            case CreateTableStatement c:
            {
                var name = c.SchemaObjectName.BaseIdentifier.Value;
                CreateTable(name, c.Definition, name.StartsWith('#'), f, Translator.Text(c));
                break;
            }
            case ViewStatementBody v: DefineView(v, f, true); break;
            // A CREATE here replaces an existing procedure or function of the same name, where SQL
            // Server raises error 2714.
            case ProcedureStatementBody p: DefineRoutine(p.ProcedureReference.Name.BaseIdentifier.Value, p.Parameters, p.StatementList, null, Translator.Text(p), "proc"); break;
            case FunctionStatementBody fn:
            {
                if (fn.ReturnType is not ScalarFunctionReturnType rt) throw Unsupported(fn);
                DefineRoutine(fn.Name.BaseIdentifier.Value, fn.Parameters, fn.StatementList, SqlType.From(rt.DataType), Translator.Text(fn), "func");
                break;
            }
            case BackupDatabaseStatement b: Backup(b, f); break;
            case AlterTableAddTableElementStatement a: AlterAdd(a, f, true); break;
            // Statements not handled above, such as TRY...CATCH, PRINT, BEGIN TRANSACTION or DROP
            // TABLE, are rejected with error 102, though SQL Server runs them.
            default: throw Unsupported(st);
        }
        return Flow.Next;
    }

    static SqlError Unsupported(TSqlFragment f) =>
        new(102, $"Incorrect syntax near '{Translator.Text(f).Split('\n')[0]}' (statement not supported by this SQL Server stand-in).");

    void Done(Frame f, ushort cmd, long count)
    {
        dones++;
        Out.Done(f.InProc ? Tok.DoneInProc : Tok.Done, Tok.Count, cmd, count);
    }

    void Select(SelectStatement s, Frame f)
    {
        var tr = new Translator(this, f);
        var with = tr.With(s.WithCtesAndXmlNamespaces);
        var q = tr.Select(s.QueryExpression, null);
        q.Sql = with + q.Sql;
        foreach (var c in q.Columns) if (c.Type.Kind == TK.Null) c.Type = SqlType.Int;
        using var cmd = Command(q.Sql, tr.Params, f);
        using var rd = cmd.ExecuteReader();
        long n = 0;
        if (q.Assign != null)
        {
            while (rd.Read())
            {
                n++;
                for (int i = 0; i < q.Assign.Count; i++) Assign(f, q.Assign[i], (rd.IsDBNull(i) ? null : rd.GetValue(i), q.Columns[i].Type));
            }
            rowCount = n;
            return;
        }
        // Error 444 is raised only when such a SELECT runs, whereas SQL Server rejects it when the
        // function is created.
        if (f.Proc != null && Cat.Funcs.ContainsKey(f.Proc)) throw new SqlError(444, "Select statements included within a function cannot return data to a client.");
        Out.Columns(q.Columns);
        var vals = new object[q.Columns.Count];
        while (rd.Read())
        {
            for (int i = 0; i < vals.Length; i++) vals[i] = rd.IsDBNull(i) ? null : q.Columns[i].Type.ToClient(rd.GetValue(i));
            Out.Row(q.Columns, vals);
            n++;
        }
        rowCount = n;
        Done(f, Tok.CmdSelect, n);
    }

    void Dml(Frame f, ushort kind, WithCtesAndXmlNamespaces with, Func<Translator, (string Sql, TableInfo Table)> build)
    {
        var tr = new Translator(this, f);
        var w = tr.With(with);
        var (sql, table) = build(tr);
        sql = w + sql;
        using var cmd = Command(sql, tr.Params, f);
        int n = cmd.ExecuteNonQuery();
        rowCount = n;
        if (kind == Tok.CmdInsert && table.Identity != null && n > 0)
        {
            var id = Scalar(table.IdentityIsRowid ? "SELECT last_insert_rowid()"
                : $"SELECT {Translator.Q(table.Identity)} FROM {table.SqliteName} WHERE rowid = last_insert_rowid()");
            identity = f.ScopeIdentity = id;
        }
        Done(f, kind, n);
    }

    void Execute(ExecuteSpecification spec, Frame f)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
            {
                var sql = string.Concat(sl.Strings.Select(s => s is StringLiteral l ? l.Value : SqlType.Text(Eval(s, f).Value)));
                var df = new Frame { Proc = f.Proc, Depth = f.Depth + 1 };
                try { Run(Parse(sql), df); } finally { DropTemps(df); }
                break;
            }
            case ExecutableProcedureReference pr:
            {
                var name = pr.ProcedureReference.ProcedureReference?.Name.BaseIdentifier.Value
                    ?? SqlType.Text(Eval(pr.ProcedureReference.ProcedureVariable, f).Value);
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var sql = SqlType.Text(Eval(pr.Parameters[0].ParameterValue, f).Value);
                    var df = new Frame { Proc = "sp_executesql", Depth = f.Depth + 1 };
                    var outs = new List<(string inner, string outer)>();
                    if (pr.Parameters.Count > 1)
                    {
                        var defs = DeclaredParams(SqlType.Text(Eval(pr.Parameters[1].ParameterValue, f).Value));
                        for (int i = 2; i < pr.Parameters.Count; i++)
                        {
                            var p = pr.Parameters[i];
                            var d = p.Variable != null ? defs.Find(x => x.Name.Equals(p.Variable.Name, StringComparison.OrdinalIgnoreCase)) : defs.ElementAtOrDefault(i - 2);
                            if (d == null) throw new SqlError(8145, $"{p.Variable?.Name} is not a parameter for procedure sp_executesql.");
                            df.Vars[d.Name] = new Var { Type = d.Type, Value = d.Type.ToStored(Eval(p.ParameterValue, f).Value) };
                            if (p.IsOutput && p.ParameterValue is VariableReference vr) outs.Add((d.Name, vr.Name.ToLowerInvariant()));
                        }
                    }
                    try { Run(Parse(sql), df); } finally { DropTemps(df); }
                    foreach (var (inner, outer) in outs) Assign(f, outer, (df.Vars[inner].Value, df.Vars[inner].Type));
                    break;
                }
                var def = Cat.Procs.GetValueOrDefault(name) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
                var args = pr.Parameters.Select(p => (p.Variable?.Name, p.ParameterValue is DefaultLiteral ? (object)DBNull.Value : Eval(p.ParameterValue, f).Value, p.IsOutput)).ToList();
                var (ret, outVals) = CallProc(def, args, f);
                for (int i = 0; i < pr.Parameters.Count; i++)
                    if (pr.Parameters[i].IsOutput && pr.Parameters[i].ParameterValue is VariableReference vr && outVals.TryGetValue(i, out var v))
                        Assign(f, vr.Name.ToLowerInvariant(), (v.Value, v.Type));
                if (spec.Variable != null) Assign(f, spec.Variable.Name.ToLowerInvariant(), ((long)ret, SqlType.Int));
                if (!f.InProc) { dones++; Out.Done(Tok.DoneProc, 0, Tok.CmdExec, 0); }
                break;
            }
            default: throw Unsupported(spec);
        }
    }

    /// <summary>Runs a stored procedure; returns its return status and the OUTPUT values by argument index.</summary>
    (int, Dictionary<int, Var>) CallProc(RoutineDef def, List<(string Name, object Value, bool Output)> args, Frame caller)
    {
        var pf = new Frame { Proc = def.Name, Depth = (caller?.Depth ?? 0) + 1 };
        if (pf.Depth > 32) throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
        var bound = new Dictionary<int, ParamDef>();
        for (int i = 0; i < args.Count; i++)
        {
            var (name, value, output) = args[i];
            ParamDef pd;
            if (!string.IsNullOrEmpty(name))
                pd = def.Params.Find(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new SqlError(8145, $"{name} is not a parameter for procedure {def.Name}.");
            else pd = i < def.Params.Count ? def.Params[i] : throw new SqlError(8144, $"Procedure or function {def.Name} has too many arguments specified.");
            if (output && !pd.Output) throw new SqlError(8162, $"The formal parameter \"{pd.Name}\" was not declared as an OUTPUT parameter, but the actual parameter passed in requested output.");
            bound[i] = pd;
            if (value is DBNull) // DEFAULT
            {
                if (pd.Default != null) continue;
                throw new SqlError(201, $"Procedure or function '{def.Name}' expects parameter '{pd.Name}', which was not supplied.");
            }
            pf.Vars[pd.Name] = new Var { Type = pd.Type, Value = Truncate(pd.Type, pd.Type.ToStored(value)) };
        }
        foreach (var pd in def.Params.Where(p => !pf.Vars.ContainsKey(p.Name)))
        {
            if (pd.Default == null)
                throw new SqlError(201, $"Procedure or function '{def.Name}' expects parameter '{pd.Name}', which was not supplied.");
            pf.Vars[pd.Name] = new Var { Type = pd.Type, Value = pd.Type.ToStored(Eval(pd.Default, pf).Value) };
        }
        try { Run(def.Body.Statements, pf); }
        finally { DropTemps(pf); }
        int ret = pf.Returned == null ? 0 : Convert.ToInt32(pf.Returned);
        return (ret, bound.Where(b => args[b.Key].Output).ToDictionary(b => b.Key, b => pf.Vars[b.Value.Name]));
    }

    /// <summary>A scalar user-defined function called from SQL (t_udf).</summary>
    public object CallFunction(string name, object[] args)
    {
        var def = Cat.Funcs[name];
        var ff = new Frame { Proc = def.Name, Depth = 1 };
        for (int i = 0; i < def.Params.Count; i++)
        {
            var pd = def.Params[i];
            var v = i < args.Length && args[i] is not DBNull ? args[i] : null;
            ff.Vars[pd.Name] = new Var { Type = pd.Type, Value = Truncate(pd.Type, pd.Type.ToStored(v)) };
        }
        int saved = dones; long savedRows = rowCount;
        Run(def.Body.Statements, ff);
        dones = saved; rowCount = savedRows;
        return def.Returns.ToStored(ff.Returned) ?? DBNull.Value;
    }
    #endregion

    #region Definitions
    void CreateTable(string name, TableDefinition def, bool temp, Frame f, string text)
    {
        var (sql, info) = new Translator(this, f).CreateTable(name, def, temp);
        if (FindTable(name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        foreach (var s in sql) Exec(s);
        if (temp) { temps[name] = info; f.Temps.Add(name); }
        else { Cat.Tables[name] = info; Catalog.Save(Db, "table", name, text); }
    }

    /// <summary>Adds a view to the catalog (and to SQLite when create is set), typing its columns.</summary>
    public void DefineView(ViewStatementBody v, Frame f, bool create)
    {
        var name = v.SchemaObjectName.BaseIdentifier.Value;
        var q = new Translator(this, f).Select(v.SelectStatement.QueryExpression, null);
        var cols = q.Columns.Select((c, i) => new ColumnInfo(v.Columns.Count > i ? v.Columns[i].Value : c.Name, c.Type)).ToList();
        if (create)
        {
            // CREATE VIEW over an existing view replaces it here; SQL Server raises error 2714
            // instead.
            if (v is not CreateViewStatement || Cat.Tables.ContainsKey(name)) Exec($"DROP VIEW IF EXISTS {Translator.Q(name)}");
            var sql = v.Columns.Count == 0 ? q.Sql : $"WITH [__v]({string.Join(",", cols.Select(c => Translator.Q(c.Name)))}) AS ({q.Sql}) SELECT * FROM [__v]";
            Exec($"CREATE VIEW {Translator.Q(name)} AS {sql}");
            Catalog.Save(Db, "view", name, Translator.Text(v));
        }
        Cat.Tables[name] = new TableInfo { Name = name, SqliteName = Translator.Q(name), IsView = true, Columns = cols };
    }

    public void DefineRoutine(string name, IList<ProcedureParameter> ps, StatementList body, SqlType returns, string text, string kind)
    {
        var def = new RoutineDef { Name = name, Params = RoutineDef.ParamsOf(ps), Body = body ?? new StatementList(), Returns = returns };
        if (kind == "func") Cat.Funcs[name] = def; else Cat.Procs[name] = def;
        if (text != null) Catalog.Save(Db, kind, name, text);
    }

    /// <summary>ALTER TABLE ... ADD columns (kept in __objects as its own statement, replayed at start).</summary>
    public void AlterAdd(AlterTableAddTableElementStatement a, Frame f, bool execute)
    {
        var t = new Translator(this, f).Table(a.SchemaObjectName);
        foreach (var cd in a.Definition.ColumnDefinitions)
        {
            var type = SqlType.From(cd.DataType);
            if (execute)
            {
                var dflt = cd.DefaultConstraint == null ? "" : " DEFAULT (" + new Translator(this, f).Assign(type, cd.DefaultConstraint.Expression, new Scope(null)).Sql + ")";
                Exec($"ALTER TABLE {t.SqliteName} ADD COLUMN {Translator.Q(cd.ColumnIdentifier.Value)} {type.SqliteDecl}{dflt}");
            }
            t.Columns.Add(new ColumnInfo(cd.ColumnIdentifier.Value, type));
        }
        if (execute && a.Definition.ColumnDefinitions.Count > 0) Catalog.Save(Db, "alter", t.Name + "#" + Guid.NewGuid(), Translator.Text(a));
    }

    void DropTemp(string name)
    {
        if (temps.Remove(name)) Exec($"DROP TABLE IF EXISTS temp.{Translator.Q(name)}");
    }

    void DropTemps(Frame f) { foreach (var t in f.Temps) DropTemp(t); }

    void Backup(BackupDatabaseStatement b, Frame f)
    {
        var dev = b.Devices.FirstOrDefault() ?? throw Unsupported(b);
        var path = dev.PhysicalDevice != null ? SqlType.Text(Eval(dev.PhysicalDevice, f).Value) : dev.LogicalDevice.Value;
        try
        {
            // An existing file is deleted and a SQLite copy of the database is written, whereas
            // SQL Server writes its own backup format and by default appends to an existing media
            // set.
            if (File.Exists(path)) File.Delete(path);
            using var cmd = Db.CreateCommand();
            cmd.CommandText = "VACUUM INTO $p";
            cmd.Parameters.AddWithValue("$p", path);
            cmd.ExecuteNonQuery();
        }
        catch (Exception e) when (e is IOException or SqliteException or UnauthorizedAccessException)
        {
            throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error ({e.Message}).");
        }
    }
    #endregion

    #region Evaluation
    (object Value, SqlType Type) Eval(ScalarExpression e, Frame f)
    {
        switch (e)
        {
            case VariableReference v when f.Vars.TryGetValue(v.Name.ToLowerInvariant(), out var var): return (var.Value, var.Type);
            case IntegerLiteral i when long.TryParse(i.Value, out var l): return (l, SqlType.Int);
            case StringLiteral s: return (s.Value, new SqlType(s.IsNational ? TK.NVarChar : TK.VarChar, s.Value.Length));
            case NullLiteral: return (null, SqlType.Null);
        }
        var tr = new Translator(this, f);
        var x = tr.Expr(e, null);
        using var cmd = Command("SELECT " + x.Sql, tr.Params, f);
        var r = cmd.ExecuteScalar();
        return (r is DBNull ? null : r, x.Type);
    }

    bool Cond(BooleanExpression b, Frame f)
    {
        var tr = new Translator(this, f);
        using var cmd = Command($"SELECT CASE WHEN {tr.Bool(b, null)} THEN 1 ELSE 0 END", tr.Params, f);
        return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
    }

    void Assign(Frame f, string name, (object Value, SqlType Type) v)
    {
        var target = f.Vars[name];
        var value = v.Value;
        if (target.Type.IsString && v.Type is { Kind: TK.Decimal or TK.Money or TK.SmallMoney }) value = SqlType.Text(value, v.Type);
        target.Value = Truncate(target.Type, target.Type.ToStored(value));
    }

    static object Truncate(SqlType t, object v) => t.IsString && t.Length > 0 && v is string s && s.Length > t.Length ? s[..t.Length] : v;

    SqliteCommand Command(string sql, IEnumerable<string> ps, Frame f)
    {
        var cmd = Db.CreateCommand();
        cmd.CommandText = sql;
        foreach (var p in ps)
        {
            object v = p switch
            {
                "@__identity" => identity, "@__scopeid" => f.ScopeIdentity, "@__rowcount" => rowCount,
                _ => f.Vars[p].Value
            };
            cmd.Parameters.AddWithValue(p, v ?? DBNull.Value);
        }
        return cmd;
    }

    void Exec(string sql) { using var cmd = Db.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
    object Scalar(string sql) { using var cmd = Db.CreateCommand(); cmd.CommandText = sql; var v = cmd.ExecuteScalar(); return v is DBNull ? null : v; }

    public static SqlError Map(SqliteException e)
    {
        var m = System.Text.RegularExpressions.Regex.Replace(e.Message, @"^SQLite Error \d+: '(.*)'\.?$", "$1", System.Text.RegularExpressions.RegexOptions.Singleline);
        string Last() => m.Split(':').Last().Trim().Split('.').Last();
        // A duplicate key gives a message without the constraint, table and key value that SQL
        // Server names; SQLite's own message goes in parentheses instead.
        if (m.Contains("UNIQUE constraint failed") || m.Contains("PRIMARY KEY"))
            return new SqlError(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key ({m}).", 14);
        if (m.Contains("NOT NULL constraint failed"))
            return new SqlError(515, $"Cannot insert the value NULL into column '{Last()}'; column does not allow nulls. INSERT fails.");
        if (m.Contains("no such column")) return new SqlError(207, $"Invalid column name '{Last()}'.");
        if (m.Contains("no such table")) return new SqlError(208, $"Invalid object name '{Last()}'.");
        if (m.Contains("database is locked") || m.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded.");
        // SQLite errors not matched above all come back as number 50000 with SQLite's text.
        return new SqlError(50000, m);
    }
    #endregion
}

/// <summary>SQL Server drops the trailing spaces of an identifier: [UID ] names the column UID.</summary>
sealed class IdentifierTrimmer : TSqlFragmentVisitor
{
    public override void Visit(Identifier node) => node.Value = node.Value.TrimEnd(' ');
}
