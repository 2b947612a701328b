// Stand-in for SQL Server: listens on 127.0.0.1 and speaks enough of TDS 7.4 for the site's
// System.Data.SqlClient, handing every statement to SQLite (Microsoft.Data.Sqlite does the work).
// Usage: SqlServer <port> <database file> <schema .sql file run when the database file is new>
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        string dbFile = Path.GetFullPath(args[1]);
        bool isNew = !File.Exists(dbFile);
        var db = new SqliteConnection("Data Source=" + dbFile);
        db.Open();
        if (isNew)
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = Sql.Translate(File.ReadAllText(args[2]));
            cmd.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", database " + dbFile);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            var session = new TdsSession(client, new Sql(db));
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}
