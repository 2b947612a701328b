// Stand-in for SQL Server: one client connection speaking TDS 7.4 (PRELOGIN, LOGIN7, SQL batch,
// RPC sp_executesql), answered with COLMETADATA, ROW, DONE and ERROR tokens.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public class TdsSession
{
    const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Sql sql;
    int packetSize = 4096;

    public TdsSession(TcpClient client, Sql sql)
    {
        this.client = client;
        this.stream = client.GetStream();
        this.sql = sql;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte type;
                byte[] message = ReadMessage(out type);
                if (message == null) break;
                switch (type)
                {
                    case PreLogin: Send(PreLoginReply()); break;
                    case Login7: Send(LoginReply(message)); break;
                    case SqlBatch: Send(BatchReply(message)); break;
                    case Rpc: Send(RpcReply(message)); break;
                    case Attention: Send(Done(0xFD, 0x0020, 0, 0)); break;
                    default: Send(ErrorReply(0xFD, "TDS message type " + type + " is not supported")); break;
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally { client.Close(); }
    }

    // Reads packets until the end-of-message bit; the reset-connection bit is ignored.
    byte[] ReadMessage(out byte type)
    {
        type = 0;
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return null;
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body)) return null;
            message.Write(body);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        int max = packetSize - 8, offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - offset);
            bool last = offset + n == payload.Length;
            var packet = new byte[n + 8];
            packet[0] = Reply;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            // In this stub, bytes 4 and 5 (SPID) stay zero, unlike SQL Server, which puts the
            // session's process id there.
            packet[6] = id++;
            Array.Copy(payload, offset, packet, 8, n);
            stream.Write(packet);
            offset += n;
        } while (offset < payload.Length);
    }

    // Encryption is not supported, so the rest of the session is plain TDS.
    static byte[] PreLoginReply()
    {
        var w = new Writer();
        byte[][] data = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.Byte((byte)i);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte(0); w.Byte((byte)data[i].Length);
            offset += data[i].Length;
        }
        w.Byte(0xFF);
        foreach (var d in data) w.Bytes(d);
        return w.ToArray();
    }

    // Any login is accepted; the reply names the database, the packet size and the collation.
    byte[] LoginReply(byte[] login)
    {
        int asked = BitConverter.ToInt32(login, 8);
        if (asked >= 512) packetSize = Math.Min(asked, 32767);
        int dbOffset = BitConverter.ToUInt16(login, 68), dbLength = BitConverter.ToUInt16(login, 70);
        string database = dbLength > 0 ? Encoding.Unicode.GetString(login, dbOffset, dbLength * 2) : "master";
        var w = new Writer();
        EnvChange(w, 1, Writer.BVarChar(database), Writer.BVarChar("master"));
        EnvChange(w, 7, Writer.BVarByte(Collation), Writer.BVarByte(Array.Empty<byte>()));
        var ack = new Writer();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.Bytes(Writer.BVarChar("Microsoft SQL Server"));
        ack.Bytes(new byte[] { 16, 0, 0x07, 0xD0 });
        w.Byte(0xAD); w.UShort(ack.Length); w.Bytes(ack.ToArray());
        EnvChange(w, 4, Writer.BVarChar(packetSize.ToString()), Writer.BVarChar(asked.ToString()));
        w.Bytes(Done(0xFD, 0, 0, 0));
        return w.ToArray();
    }

    static void EnvChange(Writer w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Byte(0xE3); w.UShort(1 + newValue.Length + oldValue.Length);
        w.Byte(type); w.Bytes(newValue); w.Bytes(oldValue);
    }

    static int SkipAllHeaders(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    byte[] BatchReply(byte[] message)
    {
        int start = SkipAllHeaders(message);
        string text = Encoding.Unicode.GetString(message, start, message.Length - start);
        try
        {
            Result result = sql.Execute(text, new Dictionary<string, object>());
            return ResultTokens(result, 0xFD, 0x0000);
        }
        catch (SqliteException e)
        {
            return ErrorReply(0xFD, e.Message);
        }
    }

    // sp_executesql (ProcID 10): @stmt, @params, then the values, bound by name.
    byte[] RpcReply(byte[] message)
    {
        var r = new Reader(message, SkipAllHeaders(message));
        if (r.UShort() != 0xFFFF || r.UShort() != 10)
        {
            return ErrorReply(0xFE, "Only sp_executesql is supported");
        }
        r.UShort();
        string text = null;
        var parameters = new Dictionary<string, object>();
        for (int index = 0; r.Position < message.Length; index++)
        {
            string name = r.BVarChar();
            byte status = r.Byte();
            object value = r.TypedValue();
            // In this stub, parameters marked as output (status bit 0x02) are not bound and no
            // RETURNVALUE tokens are sent, unlike SQL Server, which returns their values after the
            // call.
            if (index == 0) text = (string)value;
            else if (index > 1 && (status & 0x02) == 0) parameters[name] = value;
        }
        try
        {
            Result result = sql.Execute(text, parameters);
            var w = new Writer();
            w.Bytes(ResultTokens(result, 0xFF, 0x0001));
            w.Byte(0x79); w.Int(0);
            w.Bytes(Done(0xFE, 0, 0, 0));
            return w.ToArray();
        }
        catch (SqliteException e)
        {
            return ErrorReply(0xFE, e.Message);
        }
    }

    static byte[] ResultTokens(Result result, byte doneToken, ushort doneStatus)
    {
        var w = new Writer();
        if (result.Names.Length == 0)
        {
            w.Bytes(Done(doneToken, (ushort)(doneStatus | 0x10), 0, Math.Max(result.RecordsAffected, 0)));
            return w.ToArray();
        }
        w.Byte(0x81); w.UShort(result.Names.Length);
        for (int i = 0; i < result.Names.Length; i++)
        {
            w.Int(0); w.UShort(0x0001);
            switch (result.Types[i])
            {
                case ColumnType.Int: w.Byte(0x26); w.Byte(4); break;
                case ColumnType.DateTime: w.Byte(0x6F); w.Byte(8); break;
                // Every column that is not Int or DateTime is described as nvarchar(max) in this
                // stub, so SqlDataReader reports nvarchar for it. SQL Server instead sends each
                // column's own type and length.
                default: w.Byte(0xE7); w.UShort(0xFFFF); w.Bytes(Collation); break;
            }
            w.Bytes(Writer.BVarChar(result.Names[i]));
        }
        foreach (var row in result.Rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                if (v is DBNull)
                {
                    if (result.Types[i] == ColumnType.NVarChar) w.ULong(ulong.MaxValue);
                    else w.Byte(0);
                    continue;
                }
                switch (result.Types[i])
                {
                    case ColumnType.Int:
                        w.Byte(4); w.Int(Convert.ToInt32(v, CultureInfo.InvariantCulture));
                        break;
                    case ColumnType.DateTime:
                        DateTime d = v is DateTime dt ? dt : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        int ticks = Math.Min((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3), 25919999);
                        w.Byte(8); w.Int((d.Date - BaseDate).Days); w.Int(ticks);
                        break;
                    default:
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                        w.ULong((ulong)text.Length);
                        if (text.Length > 0) { w.Int(text.Length); w.Bytes(text); }
                        w.Int(0);
                        break;
                }
            }
        }
        w.Bytes(Done(doneToken, (ushort)(doneStatus | 0x10), 0xC1, result.Rows.Count));
        return w.ToArray();
    }

    static byte[] Done(byte token, ushort status, ushort command, long count)
    {
        var w = new Writer();
        w.Byte(token); w.UShort(status); w.UShort(command); w.ULong((ulong)count);
        return w.ToArray();
    }

    // The client throws SqlException with this message.
    static byte[] ErrorReply(byte doneToken, string message)
    {
        var e = new Writer();
        // In this stub every error has number 50000, state 1, severity 16 and the text of the
        // SQLite error. SQL Server instead sends the number and message of the actual error.
        e.Int(50000); e.Byte(1); e.Byte(16);
        e.UShort(message.Length); e.Bytes(Encoding.Unicode.GetBytes(message));
        e.Bytes(Writer.BVarChar("SqlServer")); e.Bytes(Writer.BVarChar("")); e.Int(1);
        var w = new Writer();
        w.Byte(0xAA); w.UShort(e.Length); w.Bytes(e.ToArray());
        w.Bytes(Done(doneToken, 0x0002, 0, 0));
        return w.ToArray();
    }

    class Writer
    {
        readonly MemoryStream ms = new MemoryStream();
        public int Length => (int)ms.Length;
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void ULong(ulong v) => Bytes(BitConverter.GetBytes(v));
        public byte[] ToArray() => ms.ToArray();
        public static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        public static byte[] BVarByte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
    }

    // Reads RPC parameters: int, nvarchar (plain or PLP for max), ntext, datetime, each possibly null.
    class Reader
    {
        readonly byte[] data;
        public int Position;

        public Reader(byte[] data, int position)
        {
            this.data = data;
            Position = position;
        }

        public byte Byte() => data[Position++];
        public ushort UShort() { Position += 2; return BitConverter.ToUInt16(data, Position - 2); }
        public int Int() { Position += 4; return BitConverter.ToInt32(data, Position - 4); }
        public long Long() { Position += 8; return BitConverter.ToInt64(data, Position - 8); }

        public string Unicode(int bytes)
        {
            Position += bytes;
            return Encoding.Unicode.GetString(data, Position - bytes, bytes);
        }

        public string BVarChar() => Unicode(Byte() * 2);

        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return DBNull.Value;
                        if (length == 8) return Long();
                        if (length == 4) return Int();
                        if (length == 2) return (int)(short)UShort();
                        return (int)Byte();
                    }
                case 0x6F: // DATETIMN
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return DBNull.Value;
                        int days = Int();
                        uint ticks = (uint)Int();
                        return BaseDate.AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
                    }
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                    {
                        int max = UShort();
                        Position += 5;
                        if (max != 0xFFFF)
                        {
                            int length = UShort();
                            return length == 0xFFFF ? DBNull.Value : Unicode(length);
                        }
                        if ((ulong)Long() == ulong.MaxValue) return DBNull.Value;
                        var text = new StringBuilder();
                        for (int chunk = Int(); chunk != 0; chunk = Int())
                        {
                            text.Append(Unicode(chunk));
                        }
                        return text.ToString();
                    }
                case 0x63: // NTEXT
                    {
                        Int();
                        Position += 5;
                        int length = Int();
                        return length == -1 ? DBNull.Value : Unicode(length);
                    }
                default:
                    throw new IOException("TDS type 0x" + type.ToString("X2") + " is not supported");
            }
        }
    }
}
