// Stand-in for SQL Server: runs the site's T-SQL on SQLite, rewriting only what SQLite lacks.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public enum ColumnType { Int, DateTime, NVarChar }

public class Result
{
    public string[] Names = Array.Empty<string>();
    public ColumnType[] Types = Array.Empty<ColumnType>();
    public List<object[]> Rows = new List<object[]>();
    public int RecordsAffected;
}

public class Sql
{
    readonly SqliteConnection db;

    public Sql(SqliteConnection db)
    {
        this.db = db;
    }

    // select top N ... -> ... limit N; insert T(...) -> insert into T(...); int identity(1,1) primary key -> autoincrement key.
    public static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*?);?\s*$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        sql = Regex.Replace(sql, @"^\s*insert\s+(?!into\b)", "insert into ", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s*primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
    }

    // Runs one statement to its end under the one lock; the rows are sent after it.
    public Result Execute(string text, IDictionary<string, object> parameters)
    {
        lock (db)
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = Translate(text);
            foreach (var p in parameters)
            {
                cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            }
            using var reader = cmd.ExecuteReader();
            var result = new Result { Names = new string[reader.FieldCount], Types = new ColumnType[reader.FieldCount] };
            for (int i = 0; i < reader.FieldCount; i++)
            {
                result.Names[i] = reader.GetName(i);
            }
            // An expression column's type is known only from a row; with no rows it is sent as text.
            bool typed = false;
            void SetTypes()
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    try { result.Types[i] = TypeOf(reader.GetDataTypeName(i)); }
                    catch (InvalidOperationException) { result.Types[i] = ColumnType.NVarChar; }
                }
                typed = true;
            }
            while (reader.Read())
            {
                if (!typed) SetTypes();
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                result.Rows.Add(row);
            }
            if (!typed) SetTypes();
            result.RecordsAffected = reader.RecordsAffected;
            return result;
        }
    }

    static ColumnType TypeOf(string declared)
    {
        declared = declared.ToUpperInvariant();
        if (declared.Contains("INT")) return ColumnType.Int;
        if (declared.Contains("DATE") || declared.Contains("TIME")) return ColumnType.DateTime;
        return ColumnType.NVarChar;
    }
}
