// Stands in for Microsoft SQL Server: the TDS protocol (7.4) as System.Data.SqlClient speaks it — PRELOGIN, LOGIN7,
// SQL batches, RPC requests, transaction-manager requests, attention — and the token stream of the replies.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Receives what a request produces, in the order SQL Server would send it.</summary>
interface ISink
{
    void Columns(List<ColumnInfo> cols);
    void Row(List<ColumnInfo> cols, object[] values);
    void Done(byte token, ushort status, ushort curCmd, long count);
    void Error(SqlError e, string proc);
    void ReturnStatus(int value);
    void ReturnValue(int ordinal, string name, SqlType type, object value);
}

/// <summary>Thrown when the client cancels the running request (attention).</summary>
sealed class CancelledException : Exception { }

/// <summary>One RPC parameter as the client sent it.</summary>
sealed class RpcParam
{
    public string Name; public bool Output, Default; public SqlType Type; public object Value;
}

static class Tok
{
    public const byte ColMetadata = 0x81, Row = 0xD1, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF, Error = 0xAA,
        EnvChange = 0xE3, LoginAck = 0xAD, ReturnStatus = 0x79, ReturnValue = 0xAC, FeatureExtAck = 0xAE;
    public const ushort More = 0x01, Err = 0x02, Count = 0x10, Attn = 0x20;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdExec = 0xE0;
}

/// <summary>One client connection: reads TDS messages, runs them through a Session, writes the replies.</summary>
sealed class TdsConnection : ISink
{
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS (code page 936)
    readonly NetworkStream net;
    readonly Server server;
    Session session;
    int packetSize = 4096;
    readonly MemoryStream outBuf = new();
    byte packetId;
    (byte token, ushort status, ushort cmd, long count)? pendingDone;
    static long nextTranId;
    long tranId;

    public TdsConnection(TcpClient client, Server server) { net = client.GetStream(); this.server = server; client.NoDelay = true; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (data == null) return;
                // While a request runs, the next header is already awaited: an attention stops the request.
                header = Task.Run(() => ReadExactly(hdr, 8));
                bool cancelled = false;
                try { Handle(type, status, data); }
                catch (IOException) { throw; }
                catch (CancelledException) { cancelled = true; }
                catch (Exception e)
                {
                    Console.Error.WriteLine("stand-in: " + e);
                    Error(new SqlError(50000, e.Message), null);
                    Done(Tok.Done, Tok.Err, 0, 0);
                }
                if (cancelled || Attention)
                {
                    ReadMessage();
                    Done(Tok.Done, Tok.Attn, 0, 0);
                }
                Flush();
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (AggregateException) { }
        finally { session?.Dispose(); net.Dispose(); }
    }

    /// <summary>True once the client has sent an attention (cancel) during the running request.</summary>
    public bool Attention => header is { IsCompleted: true } h && h.Result && hdr[0] == 0x06;

    #region Reading
    readonly byte[] hdr = new byte[8];
    Task<bool> header;

    (byte, byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0, status0 = 0;
        bool first = true;
        while (true)
        {
            if (header != null) { if (!header.Result) return (0, 0, null); header = null; }
            else if (!ReadExactly(hdr, 8)) return (0, 0, null);
            int len = BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2));
            var payload = new byte[len - 8];
            if (!ReadExactly(payload, payload.Length)) return (0, 0, null);
            if (first) { type = hdr[0]; status0 = hdr[1]; first = false; }
            body.Write(payload);
            if ((hdr[1] & 0x01) != 0) return (type, status0, body.ToArray());
        }
    }

    bool ReadExactly(byte[] b, int n)
    {
        int o = 0;
        while (o < n) { int r = net.Read(b, o, n - o); if (r <= 0) return false; o += r; }
        return true;
    }
    #endregion

    void Handle(byte type, byte status, byte[] data)
    {
        if ((status & 0x18) != 0 && session != null)
        {
            session.Reset((status & 0x10) == 0);
            EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>(), true);
        }
        switch (type)
        {
            case 0x12: PreLogin(); break;
            case 0x10: Login(data); break;
            case 0x01: // SQL batch
            {
                var r = new Reader(data); r.SkipAllHeaders();
                session.RunBatch(Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos));
                break;
            }
            case 0x03: Rpc(data); break;
            case 0x0E: TransactionManager(data); break;
            case 0x06: Done(Tok.Done, Tok.Attn, 0, 0); break;
            default: throw new SqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.");
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS
        var opts = new (byte tok, byte[] val)[] { (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }),
            (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        var b = new MemoryStream();
        foreach (var (tok, val) in opts) { b.WriteByte(tok); WriteBE16(b, off); WriteBE16(b, val.Length); off += val.Length; }
        b.WriteByte(0xFF);
        foreach (var (_, val) in opts) b.Write(val);
        outBuf.Write(b.ToArray());
    }

    void Login(byte[] d)
    {
        int requested = BitConverter.ToInt32(d, 8);
        string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        var db = Str(68);
        if (db.Length == 0) db = "PelneLor";
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        session = server.OpenSession(this);
        session.Cancelled = () => Attention;
        EnvChange(1, Encoding.Unicode.GetBytes(db), Encoding.Unicode.GetBytes("master"), false);
        EnvChange(7, Collation, Array.Empty<byte>(), true);
        EnvChange(2, Encoding.Unicode.GetBytes("us_english"), Array.Empty<byte>(), false);
        var prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
        var la = new MemoryStream();
        la.WriteByte(1); la.Write(new byte[] { 0x74, 0, 0, 0x04 }); la.WriteByte((byte)(prog.Length / 2)); la.Write(prog);
        la.Write(new byte[] { 16, 0, 0x07, 0xD0 });
        outBuf.WriteByte(Tok.LoginAck); W16(la.Length); outBuf.Write(la.ToArray());
        EnvChange(4, Encoding.Unicode.GetBytes(packetSize.ToString()), Encoding.Unicode.GetBytes("4096"), false);
        if ((d[27] & 0x10) != 0) { outBuf.WriteByte(Tok.FeatureExtAck); outBuf.WriteByte(0xFF); }
        Done(Tok.Done, 0, 0, 0);
    }

    void TransactionManager(byte[] d)
    {
        var r = new Reader(d); r.SkipAllHeaders();
        int req = r.U16();
        var desc = new byte[8];
        switch (req)
        {
            case 5: // begin
                session.Begin();
                tranId = Interlocked.Increment(ref nextTranId);
                BitConverter.GetBytes(tranId).CopyTo(desc, 0);
                EnvChange(8, desc, Array.Empty<byte>(), true);
                break;
            case 7: case 8: // commit, rollback
                BitConverter.GetBytes(tranId).CopyTo(desc, 0);
                if (req == 7) session.Commit(); else session.Rollback();
                EnvChange((byte)(req == 7 ? 9 : 10), Array.Empty<byte>(), desc, true);
                break;
            case 9: break; // save point: not used by the project
            default: throw new SqlError(4002, "Unsupported transaction manager request.");
        }
        Done(Tok.Done, 0, 0, 0);
    }

    void Rpc(byte[] d)
    {
        var r = new Reader(d); r.SkipAllHeaders();
        while (r.Pos < d.Length)
        {
            int nameLen = r.U16();
            string name = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "sp_unsupported") : r.Unicode(nameLen);
            r.U16(); // option flags
            var ps = new List<RpcParam>();
            while (r.Pos < d.Length && d[r.Pos] != 0xFF && d[r.Pos] != 0x80)
            {
                var p = new RpcParam { Name = r.Unicode(r.Byte()) };
                int flags = r.Byte();
                p.Output = (flags & 1) != 0; p.Default = (flags & 2) != 0;
                (p.Type, p.Value) = r.TypedValue();
                ps.Add(p);
            }
            if (r.Pos < d.Length) r.Byte();
            session.RunRpc(name, ps);
        }
    }

    #region Token writing
    void W16(long v) { outBuf.WriteByte((byte)v); outBuf.WriteByte((byte)(v >> 8)); }
    void W32(long v) { W16(v & 0xFFFF); W16((v >> 16) & 0xFFFF); }
    void W64(long v) { W32(v & 0xFFFFFFFF); W32(v >> 32); }
    static void WriteBE16(Stream s, int v) { s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
    void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; outBuf.WriteByte((byte)s.Length); outBuf.Write(Encoding.Unicode.GetBytes(s)); }

    void EnvChange(byte type, byte[] nv, byte[] ov, bool bytes)
    {
        FlushPending();
        outBuf.WriteByte(Tok.EnvChange);
        W16(3 + nv.Length + ov.Length);
        outBuf.WriteByte(type);
        outBuf.WriteByte((byte)(bytes ? nv.Length : nv.Length / 2)); outBuf.Write(nv);
        outBuf.WriteByte((byte)(bytes ? ov.Length : ov.Length / 2)); outBuf.Write(ov);
    }

    void FlushPending()
    {
        if (pendingDone is not { } p) return;
        pendingDone = null;
        WriteDone(p.token, (ushort)(p.status | Tok.More), p.cmd, p.count);
    }

    void WriteDone(byte token, ushort status, ushort cmd, long count)
    {
        outBuf.WriteByte(token); W16(status); W16(cmd); W64(count);
    }

    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        FlushPending();
        pendingDone = (token, status, curCmd, count);
    }

    public void Columns(List<ColumnInfo> cols)
    {
        FlushPending();
        outBuf.WriteByte(Tok.ColMetadata); W16(cols.Count);
        foreach (var c in cols) { W32(0); W16(1); TypeInfo(c.Type); BVarChar(c.Name); }
    }

    public void Row(List<ColumnInfo> cols, object[] values)
    {
        outBuf.WriteByte(Tok.Row);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, values[i]);
        if (outBuf.Length > 4 * packetSize) SendPackets(false);
    }

    public void Error(SqlError e, string proc)
    {
        FlushPending();
        var msg = e.Message.Length > 2000 ? e.Message[..2000] : e.Message;
        var server = "PELNELOR";
        int len = 4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + (proc?.Length ?? 0) * 2 + 4;
        outBuf.WriteByte(Tok.Error); W16(len); W32(e.Number); outBuf.WriteByte(e.State); outBuf.WriteByte(e.Class);
        W16(msg.Length); outBuf.Write(Encoding.Unicode.GetBytes(msg));
        BVarChar(server); BVarChar(proc); W32(1);
    }

    public void ReturnStatus(int value) { FlushPending(); outBuf.WriteByte(Tok.ReturnStatus); W32(value); }

    public void ReturnValue(int ordinal, string name, SqlType type, object value)
    {
        FlushPending();
        outBuf.WriteByte(Tok.ReturnValue); W16(ordinal); BVarChar(name); outBuf.WriteByte(1); W32(0); W16(1);
        TypeInfo(type); Value(type, value);
    }

    static SqlType Wire(SqlType t) => t.Kind switch
    {
        TK.Null => SqlType.Int,
        TK.Char or TK.VarChar or TK.NChar or TK.NVarChar => t.Length is > 0 and <= 4000 ? new SqlType(TK.NVarChar, t.Length) : SqlType.NVarMax,
        TK.Text or TK.NText => SqlType.NVarMax,
        TK.Binary or TK.VarBinary or TK.Image => t.Length is > 0 and <= 8000 ? new SqlType(TK.VarBinary, t.Length) : SqlType.VarBinMax,
        _ => t
    };

    void TypeInfo(SqlType t)
    {
        t = Wire(t);
        switch (t.Kind)
        {
            case TK.Bit: outBuf.WriteByte(0x68); outBuf.WriteByte(1); break;
            case TK.TinyInt: outBuf.WriteByte(0x26); outBuf.WriteByte(1); break;
            case TK.SmallInt: outBuf.WriteByte(0x26); outBuf.WriteByte(2); break;
            case TK.Int: outBuf.WriteByte(0x26); outBuf.WriteByte(4); break;
            case TK.BigInt: outBuf.WriteByte(0x26); outBuf.WriteByte(8); break;
            case TK.Decimal: outBuf.WriteByte(0x6A); outBuf.WriteByte(17); outBuf.WriteByte(t.Precision == 0 ? (byte)38 : t.Precision); outBuf.WriteByte(t.Scale); break;
            case TK.Money: outBuf.WriteByte(0x6E); outBuf.WriteByte(8); break;
            case TK.SmallMoney: outBuf.WriteByte(0x6E); outBuf.WriteByte(4); break;
            case TK.Float: outBuf.WriteByte(0x6D); outBuf.WriteByte(8); break;
            case TK.Real: outBuf.WriteByte(0x6D); outBuf.WriteByte(4); break;
            case TK.DateTime: outBuf.WriteByte(0x6F); outBuf.WriteByte(8); break;
            case TK.SmallDateTime: outBuf.WriteByte(0x6F); outBuf.WriteByte(4); break;
            case TK.Guid: outBuf.WriteByte(0x24); outBuf.WriteByte(16); break;
            case TK.NVarChar: outBuf.WriteByte(0xE7); W16(t.Length < 0 ? 0xFFFF : t.Length * 2); outBuf.Write(Collation); break;
            case TK.VarBinary: outBuf.WriteByte(0xA5); W16(t.Length < 0 ? 0xFFFF : t.Length); break;
        }
    }

    void Value(SqlType t, object v)
    {
        t = Wire(t);
        if (t.Kind is TK.NVarChar or TK.VarBinary)
        {
            byte[] b = v == null ? null : t.Kind == TK.NVarChar ? Encoding.Unicode.GetBytes(v as string ?? SqlType.Text(v)) : (byte[])v;
            if (t.Length < 0)
            {
                if (b == null) { W64(-1); return; }
                W64(b.Length);
                if (b.Length > 0) { W32(b.Length); outBuf.Write(b); }
                W32(0);
            }
            else if (b == null) W16(0xFFFF);
            else { W16(b.Length); outBuf.Write(b); }
            return;
        }
        if (v == null) { outBuf.WriteByte(0); return; }
        switch (t.Kind)
        {
            case TK.Bit: outBuf.WriteByte(1); outBuf.WriteByte((bool)v ? (byte)1 : (byte)0); break;
            case TK.TinyInt: outBuf.WriteByte(1); outBuf.WriteByte(Convert.ToByte(v)); break;
            case TK.SmallInt: outBuf.WriteByte(2); W16(Convert.ToInt16(v)); break;
            case TK.Int: outBuf.WriteByte(4); W32(Convert.ToInt32(v)); break;
            case TK.BigInt: outBuf.WriteByte(8); W64(Convert.ToInt64(v)); break;
            case TK.Decimal:
            {
                var m = Math.Round((decimal)v, t.Scale, MidpointRounding.AwayFromZero);
                var bits = decimal.GetBits(m);
                int sc = (bits[3] >> 16) & 0xFF;
                var big = new System.Numerics.BigInteger(Math.Abs(m) * Pow10(sc)) * System.Numerics.BigInteger.Pow(10, t.Scale - sc);
                outBuf.WriteByte(17); outBuf.WriteByte(m < 0 ? (byte)0 : (byte)1);
                var mag = new byte[16]; big.TryWriteBytes(mag, out _, isUnsigned: true); outBuf.Write(mag);
                break;
            }
            case TK.Money: { long x = (long)Math.Round((decimal)v * 10000m); outBuf.WriteByte(8); W32(x >> 32); W32(x & 0xFFFFFFFF); break; }
            case TK.SmallMoney: outBuf.WriteByte(4); W32((long)Math.Round((decimal)v * 10000m)); break;
            case TK.Float: outBuf.WriteByte(8); W64(BitConverter.DoubleToInt64Bits((double)v)); break;
            case TK.Real: outBuf.WriteByte(4); W32(BitConverter.SingleToInt32Bits((float)(double)v)); break;
            case TK.DateTime:
            {
                var d = (DateTime)v; var days = (d.Date - new DateTime(1900, 1, 1)).Days;
                outBuf.WriteByte(8); W32(days); W32((long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            }
            case TK.SmallDateTime:
            {
                var d = (DateTime)v; outBuf.WriteByte(4);
                W16((d.Date - new DateTime(1900, 1, 1)).Days); W16((int)d.TimeOfDay.TotalMinutes);
                break;
            }
            case TK.Guid: outBuf.WriteByte(16); outBuf.Write(((Guid)v).ToByteArray()); break;
        }
    }

    static decimal Pow10(int n) { decimal r = 1; while (n-- > 0) r *= 10; return r; }
    #endregion

    #region Packets
    void Flush()
    {
        if (pendingDone is { } p) { pendingDone = null; WriteDone(p.token, p.status, p.cmd, p.count); }
        SendPackets(true);
        packetId = 0;
    }

    void SendPackets(bool last)
    {
        var data = outBuf.GetBuffer();
        int len = (int)outBuf.Length, off = 0, max = packetSize - 8;
        while (true)
        {
            int remaining = len - off;
            if (!last && remaining <= max) break;
            int n = Math.Min(max, remaining);
            bool eom = last && n == remaining;
            var hdr = new byte[8] { 0x04, (byte)(eom ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0 };
            net.Write(hdr); net.Write(data, off, n);
            off += n;
            if (eom) break;
        }
        var rest = data.AsSpan(off, len - off).ToArray();
        outBuf.SetLength(0); outBuf.Write(rest);
    }
    #endregion

    /// <summary>Reads the parts of a client message.</summary>
    sealed class Reader
    {
        readonly byte[] d; public int Pos;
        public Reader(byte[] d) { this.d = d; }
        public byte Byte() => d[Pos++];
        public int U16() { int v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = d.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
        public void SkipAllHeaders() { if (d.Length >= 4) { int total = BitConverter.ToInt32(d, 0); if (total >= 4 && total <= d.Length && total < 1024) Pos = total; } }

        static Encoding CodePage(byte[] coll)
        {
            int lcid = (coll[0] | coll[1] << 8 | coll[2] << 16) & 0xFFFFF;
            try { return Encoding.GetEncoding(System.Globalization.CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage); }
            catch { return Encoding.Latin1; }
        }

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var m = new MemoryStream();
            for (int n; (n = I32()) != 0;) m.Write(Bytes(n));
            return m.ToArray();
        }

        public (SqlType, object) TypedValue()
        {
            byte t = Byte();
            switch (t)
            {
                case 0x26: { int ml = Byte(); var ty = ml switch { 1 => new SqlType(TK.TinyInt), 2 => new SqlType(TK.SmallInt), 8 => SqlType.BigInt, _ => SqlType.Int }; return (ty, Int(Byte())); }
                case 0x68: { Byte(); int l = Byte(); return (SqlType.Bit, l == 0 ? null : Byte() != 0); }
                case 0x6D: { int ml = Byte(); return (ml == 4 ? new SqlType(TK.Real) : SqlType.Float, Flt(Byte())); }
                case 0x6F: { Byte(); return (SqlType.DateTime, Date(Byte())); }
                case 0x6A: case 0x6C:
                {
                    Byte(); byte p = Byte(), s = Byte(); int l = Byte();
                    if (l == 0) return (new SqlType(TK.Decimal, 0, p, s), null);
                    bool pos = Byte() == 1; var mag = Bytes(l - 1);
                    var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                    var m = (decimal)big; for (int i = 0; i < s; i++) m /= 10;
                    return (new SqlType(TK.Decimal, 0, p, s), pos ? m : -m);
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    int ml = U16(); var coll = Bytes(5);
                    bool uni = t is 0xE7 or 0xEF;
                    var ty = new SqlType(uni ? TK.NVarChar : TK.VarChar, ml == 0xFFFF ? -1 : uni ? ml / 2 : ml);
                    byte[] b;
                    if (ml == 0xFFFF) b = Plp();
                    else { int l = U16(); b = l == 0xFFFF ? null : Bytes(l); }
                    return (ty, b == null ? null : uni ? Encoding.Unicode.GetString(b) : CodePage(coll).GetString(b));
                }
                case 0x63: case 0x23:
                {
                    I32(); var coll = Bytes(5); int l = I32();
                    var ty = new SqlType(t == 0x63 ? TK.NText : TK.Text, -1);
                    if (l == -1) return (ty, null);
                    var b = Bytes(l);
                    return (ty, t == 0x63 ? Encoding.Unicode.GetString(b) : CodePage(coll).GetString(b));
                }
                default: throw new SqlError(4002, $"Unsupported parameter type 0x{t:X2}.");
            }
        }

        object Int(int l) => l switch { 0 => null, 1 => (long)Byte(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => I64() };
        object Flt(int l) => l switch { 0 => null, 4 => (double)BitConverter.Int32BitsToSingle(I32()), _ => BitConverter.Int64BitsToDouble(I64()) };
        object Date(int l)
        {
            if (l == 0) return null;
            int dd = I32(); uint ticks = (uint)I32();
            return new DateTime(1900, 1, 1).AddDays(dd).AddMilliseconds(Math.Round(ticks / 0.3));
        }
    }
}
