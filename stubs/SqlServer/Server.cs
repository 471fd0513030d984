// SQL Server stand-in, not the real server: as much TDS 7.4 as System.Data.SqlClient needs (Encrypt=false) on the
// loopback port given first, each batch run on one in-memory SQLite database after the .sql files named.
using Microsoft.Data.Sqlite;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

new SqlServerStandIn().Start(int.Parse(args[0]), args[1..]);
Thread.Sleep(Timeout.Infinite);

public class SqlServerStandIn
{
    /// <summary>
    /// One in-memory SQLite database holds all data for every connection and vanishes with this
    /// object, unlike SQL Server's persistent databases.
    /// </summary>
    readonly SqliteConnection db = new("Data Source=:memory:");

    public int Start(int port, IEnumerable<string> files)
    {
        db.Open();
        // Only DATEPART with the year part works here, and any other part throws, whereas SQL
        // Server accepts many date parts.
        db.CreateFunction("DATEPART", (string part, string date) => part == "year"
            ? DateTime.Parse(date, CultureInfo.InvariantCulture).Year : throw new ArgumentException(part));
        foreach (var file in files)
            foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                Command(batch).ExecuteNonQuery();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(() => { while (true) { var client = listener.AcceptTcpClient(); Task.Run(() => Serve(client)); } });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    // T-SQL that SQLite lacks: N'' strings, schemas (as attached databases), DATEPART's part as a name.
    SqliteCommand Command(string sql)
    {
        sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
        // A schema becomes a separate attached in-memory database, not a SQL Server schema.
        sql = Regex.Replace(sql, @"CREATE\s+SCHEMA\s+(\w+)", "ATTACH ':memory:' AS $1", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"DATEPART\s*\(\s*(\w+)\s*,", "DATEPART('$1',", RegexOptions.IgnoreCase);
        var command = db.CreateCommand();
        command.CommandText = sql;
        return command;
    }

    void Serve(TcpClient client)
    {
        using var stream = client.GetStream();
        var head = new byte[8];
        for (var data = new MemoryStream(); ; data.SetLength(0))
        {
            do
            {
                stream.ReadExactly(head);
                var payload = new byte[(head[2] << 8 | head[3]) - 8];
                stream.ReadExactly(payload);
                data.Write(payload);
            } while ((head[1] & 1) == 0);
            var w = new BinaryWriter(new MemoryStream());
            if (head[0] == 0x12) // PRELOGIN: version 16, encryption not supported
                w.Write([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2]);
            else if (head[0] == 0x10) // LOGIN7: any login is taken; LOGINACK, collation
            {
                w.Write([0xAD, 22, 0, 1, 0x74, 0, 0, 4]);
                Name(w, "SQLite");
                w.Write([16, 0, 0, 0, 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0]);
                Done(w, 0, 0);
            }
            else if (head[0] == 1) // SQL batch: the text follows ALL_HEADERS
                Batch(w, Encoding.Unicode.GetString(data.ToArray()[BitConverter.ToInt32(data.GetBuffer())..]));
            else if (head[0] == 3) // RPC: the statement run with its parameters bound
                Rpc(w, data.ToArray());
            else Error(w, "TDS packet type " + head[0] + " is not supported");
            var bytes = ((MemoryStream)w.BaseStream).ToArray();
            for (int offset = 0, n; offset < bytes.Length; offset += n)
            {
                n = Math.Min(4088, bytes.Length - offset);
                stream.Write([4, (byte)(offset + n == bytes.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0]);
                stream.Write(bytes, offset, n);
            }
        }
    }

    // Each result set as COLMETADATA, ROWs and DONE: integers as INTN 4, reals as FLTN 8, the rest NVARCHAR.
    void Batch(BinaryWriter w, string sql, params SqliteParameter[] parameters)
    {
        try
        {
            lock (db)
            {
                var command = Command(sql);
                command.Parameters.AddRange(parameters);
                using var reader = command.ExecuteReader();
                do
                {
                    if (reader.FieldCount == 0) continue;
                    var rows = new List<object[]>();
                    while (reader.Read()) { var row = new object[reader.FieldCount]; reader.GetValues(row); rows.Add(row); }
                    // Types are inferred from the values returned, so a column that is empty, all
                    // null or mixed goes out as NVARCHAR, whereas SQL Server reports the declared
                    // column type.
                    var types = Enumerable.Range(0, reader.FieldCount).Select(i => rows.Select(r => r[i]).Where(v => v is not DBNull).ToList() is var values
                        && values.Count > 0 && values.All(v => v is long or double) ? values.All(v => v is long) ? 0x26 : 0x6D : 0xE7).ToArray();
                    w.Write([0x81, (byte)types.Length, 0]);
                    for (int i = 0; i < types.Length; i++)
                    {
                        w.Write(types[i] == 0xE7 ? [0, 0, 0, 0, 1, 0, 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34] : new byte[] { 0, 0, 0, 0, 1, 0, (byte)types[i], (byte)(types[i] == 0x26 ? 4 : 8) });
                        Name(w, reader.GetName(i));
                    }
                    foreach (var row in rows)
                    {
                        w.Write((byte)0xD1);
                        for (int i = 0; i < types.Length; i++)
                            if (types[i] == 0xE7 && row[i] is not DBNull)
                            {
                                var text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                                w.Write((short)text.Length);
                                w.Write(text);
                            }
                            else if (types[i] == 0xE7) w.Write((short)-1);
                            else if (row[i] is DBNull) w.Write((byte)0);
                            else if (types[i] == 0x26) w.Write([4, .. BitConverter.GetBytes(Convert.ToInt32(row[i]))]);
                            else w.Write([8, .. BitConverter.GetBytes(Convert.ToDouble(row[i]))]);
                    }
                    Done(w, 0x11, rows.Count);
                } while (reader.NextResult());
            }
            Done(w, 0, 0);
        }
        catch (Exception e)
        {
            // On failure, result sets already written are dropped and only the error is sent,
            // whereas SQL Server would already have streamed them.
            w.BaseStream.SetLength(0);
            Error(w, e.Message);
        }
    }

    // sp_executesql: the statement, the parameter list, then INTN values.
    void Rpc(BinaryWriter w, byte[] payload)
    {
        var r = new BinaryReader(new MemoryStream(payload[(BitConverter.ToInt32(payload) + 6)..]));
        string Text() { r.ReadBytes(r.ReadByte() * 2 + 9); return Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16())); }
        var (sql, parameters) = (Text(), new List<SqliteParameter>());
        for (Text(); r.BaseStream.Position < r.BaseStream.Length;) // name, then status, type and length skipped
            parameters.Add(new(Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2 + 3)[..^3]), r.ReadByte() == 4 ? r.ReadInt32() : DBNull.Value));
        Batch(w, sql, [.. parameters]);
    }

    static void Error(BinaryWriter w, string message)
    {
        w.Write((byte)0xAA);
        w.Write((short)(14 + message.Length * 2));
        w.Write([0x50, 0xC3, 0, 0, 1, 16, (byte)message.Length, (byte)(message.Length >> 8), .. Encoding.Unicode.GetBytes(message), 0, 0, 1, 0, 0, 0]);
        Done(w, 2, 0);
    }

    static void Name(BinaryWriter w, string name) => w.Write([(byte)name.Length, .. Encoding.Unicode.GetBytes(name)]);

    static void Done(BinaryWriter w, short status, long count) => w.Write([0xFD, (byte)status, 0, 0xC1, 0, .. BitConverter.GetBytes(count)]);
}
