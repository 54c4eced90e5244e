// Stand-in for Microsoft SQL Server. A small TDS 7.4 server on localhost that serves one database,
// loaded at its start from a schema-and-rows SQL file into an in-memory SQLite database, which does
// the real work. It speaks what the program's System.Data.SqlClient needs: PRELOGIN without
// encryption, LOGIN7 with integrated sign-in (its SSPI token is taken as it is), SQL batches and
// sp_executesql RPC calls, results as COLMETADATA, ROW and DONE, and SQL errors as ERROR tokens.
// The T-SQL of the program's queries that SQLite lacks gets SQL Server's meaning:
// CONVERT(char(n), <datetime>, 126) and CONCAT(a, b, ...). Datetime values are kept, and bound,
// as 'yyyy-MM-dd HH:mm:ss' text.
// Build: mcs -r:Mono.Data.Sqlite -r:System.Data SqlServer.cs
// Run:   mono SqlServer.exe <port> <database>.sql      (the database is named after the file)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

[SqliteFunction(Name = "CONCAT", Arguments = -1, FuncType = FunctionType.Scalar)]
class Concat : SqliteFunction
{
    // As in SQL Server, a NULL argument counts as an empty string.
    public override object Invoke(object[] args)
    {
        return string.Concat(args.Select(a => a is DBNull ? "" : Convert.ToString(a, CultureInfo.InvariantCulture)));
    }
}

static class SqlServer
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
    static SqliteConnection db;
    static string database;

    static void Main(string[] args)
    {
        SqliteFunction.RegisterFunction(typeof(Concat));
        database = Path.GetFileNameWithoutExtension(args[1]);
        db = new SqliteConnection("Data Source=:memory:");
        db.Open();
        using (var load = new SqliteCommand(File.ReadAllText(args[1]), db))
        {
            load.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            try
            {
                int type;
                byte[] message;
                while ((message = Receive(stream, out type)) != null)
                {
                    var reply = new BinaryWriter(new MemoryStream());
                    switch (type)
                    {
                        case 0x12:   // PRELOGIN: VERSION 15.0, ENCRYPTION not supported
                            reply.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 2 });
                            break;
                        case 0x10: Login(message, reply); break;
                        case 0x01: Execute(Encoding.Unicode.GetString(message, Headers(message), message.Length - Headers(message)), new Dictionary<string, object>(), reply); break;
                        case 0x03: Rpc(message, reply); break;
                        case 0x06: Done(reply, 0x20, 0, 0); break;   // attention acknowledged
                    }
                    Send(stream, ((MemoryStream)reply.BaseStream).ToArray());
                }
            }
            catch (IOException) { }
        }
    }

    // Joins the packets of one message; null when the client has gone.
    static byte[] Receive(Stream stream, out int type)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        do
        {
            if (!Fill(stream, header)) { type = 0; return null; }
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!Fill(stream, body)) { type = 0; return null; }
            message.Write(body, 0, body.Length);
        } while ((header[1] & 1) == 0);
        type = header[0];
        return message.ToArray();
    }

    static bool Fill(Stream stream, byte[] buffer)
    {
        for (int done = 0, read; done < buffer.Length; done += read)
        {
            if ((read = stream.Read(buffer, done, buffer.Length - done)) == 0) return false;
        }
        return true;
    }

    // Sends a tabular result message in packets that fit the smallest packet size a client takes.
    static void Send(Stream stream, byte[] data)
    {
        int offset = 0;
        do
        {
            int length = Math.Min(4088, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, 1, 0 }, 0, 8);
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
    }

    // The length of the ALL_HEADERS block that starts SQL batch and RPC messages.
    static int Headers(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    static void Login(byte[] login, BinaryWriter w)
    {
        string requested = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), 2 * BitConverter.ToUInt16(login, 70));
        if (!requested.Equals(database, StringComparison.OrdinalIgnoreCase))
        {
            Error(w, 4060, 11, "Cannot open database \"" + requested + "\" requested by the login. The login failed.");
            Done(w, 2, 0, 0);
            return;
        }
        w.Write((byte)0xE3);   // ENVCHANGE: database
        w.Write((ushort)(3 + 2 * (database.Length + 6)));
        w.Write((byte)1);
        BVarChar(w, database);
        BVarChar(w, "master");
        w.Write((byte)0xE3);   // ENVCHANGE: SQL collation
        w.Write((ushort)8);
        w.Write((byte)7);
        w.Write((byte)5);
        w.Write(Collation);
        w.Write((byte)0);
        const string name = "SQL Server stand-in";
        w.Write((byte)0xAD);   // LOGINACK: TSQL, TDS 7.4
        w.Write((ushort)(10 + 2 * name.Length));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        BVarChar(w, name);
        w.Write(new byte[] { 15, 0, 0, 0 });
        Done(w, 0, 0, 0);
    }

    // sp_executesql: the statement, its parameter declarations, then the parameters by name.
    static void Rpc(byte[] m, BinaryWriter w)
    {
        int p = Headers(m);
        int nameLength = BitConverter.ToUInt16(m, p);
        p += (nameLength == 0xFFFF ? 4 : 2 + 2 * nameLength) + 2;
        var values = new List<KeyValuePair<string, object>>();
        while (p < m.Length)
        {
            string name = Encoding.Unicode.GetString(m, p + 1, 2 * m[p]);
            p += 1 + 2 * m[p] + 1;
            byte type = m[p++];
            object value = DBNull.Value;
            if (type == 0xE7)   // NVARCHAR
            {
                int length = BitConverter.ToUInt16(m, p + 7);
                p += 9;
                if (length != 0xFFFF) { value = Encoding.Unicode.GetString(m, p, length); p += length; }
            }
            else if (type == 0x6F)   // DATETIMN: days since 1900 and 1/300 seconds
            {
                int length = m[p + 1];
                p += 2;
                if (length == 8)
                {
                    value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(BitConverter.ToUInt32(m, p + 4) * 10 / 3.0)
                        .ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                p += length;
            }
            else
            {
                Error(w, 8016, 16, "The stand-in takes no parameter of TDS type 0x" + type.ToString("X2") + ".");
                Done(w, 2, 0, 0);
                return;
            }
            values.Add(new KeyValuePair<string, object>(name, value));
        }
        Execute((string)values[0].Value, values.Skip(2).ToDictionary(v => v.Key, v => v.Value), w);
    }

    static void Execute(string sql, Dictionary<string, object> parameters, BinaryWriter w)
    {
        sql = Regex.Replace(sql, @"CONVERT\s*\(\s*char\s*\(\s*(\d+)\s*\)\s*,\s*([^,()]+?)\s*,\s*126\s*\)",
            "substr(replace($2, ' ', 'T'), 1, $1)", RegexOptions.IgnoreCase);
        var rows = new List<object[]>();
        string[] names;
        lock (db)
        {
            try
            {
                using (var command = new SqliteCommand(sql, db))
                {
                    foreach (var parameter in parameters) command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    using (var reader = command.ExecuteReader())
                    {
                        names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                        while (reader.Read())
                        {
                            var row = new object[names.Length];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                    }
                }
            }
            catch (SqliteException e)
            {
                Error(w, 50000, 16, e.Message);
                Done(w, 2, 0, 0);
                return;
            }
        }
        if (names.Length > 0)
        {
            // Each column is typed from its values: integer, float, else nvarchar.
            var types = new byte[names.Length];
            w.Write((byte)0x81);
            w.Write((ushort)names.Length);
            for (int c = 0; c < names.Length; c++)
            {
                var present = rows.Select(r => r[c]).Where(v => !(v is DBNull)).ToList();
                types[c] = present.Count == 0 || present.Any(v => !(v is long || v is int || v is double)) ? (byte)0xE7
                    : present.Any(v => v is double) ? (byte)0x6D : (byte)0x26;
                w.Write(0u);
                w.Write((ushort)1);   // nullable
                w.Write(types[c]);
                if (types[c] == 0xE7) { w.Write((ushort)8000); w.Write(Collation); }
                else w.Write((byte)8);
                BVarChar(w, names[c]);
            }
            foreach (var row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < names.Length; c++)
                {
                    if (types[c] == 0xE7)
                    {
                        if (row[c] is DBNull) { w.Write((ushort)0xFFFF); continue; }
                        var text = Encoding.Unicode.GetBytes(Convert.ToString(row[c], CultureInfo.InvariantCulture));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                    else if (row[c] is DBNull) w.Write((byte)0);
                    else
                    {
                        w.Write((byte)8);
                        if (types[c] == 0x6D) w.Write(Convert.ToDouble(row[c])); else w.Write(Convert.ToInt64(row[c]));
                    }
                }
            }
        }
        Done(w, 0x10, 0xC1, rows.Count);
    }

    static void Error(BinaryWriter w, int number, byte severity, string text)
    {
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * 9 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
        BVarChar(w, "localhost");
        BVarChar(w, "");
        w.Write(1);
    }

    static void Done(BinaryWriter w, ushort status, ushort command, long rows)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    static void BVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
