// Stand-in for System.Data.OleDb with the Jet (Access) provider: Mono's OleDb throws "not implemented"
// and no Access engine exists here. It holds the members that the site calls, takes the Access
// connection strings as they are (Provider=Microsoft.Jet.OLEDB.4.0;Data Source=...), and hands on to
// SQLite through Mono.Data.Sqlite, turning the Access SQL that the site sends (TOP n, also in a
// subquery, and "col > all (...)" / "col < all (...)") into SQLite's.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + m.Groups[1].Value.Trim());
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }

        public void Dispose() { Sqlite.Dispose(); }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        public void AddWithValue(string parameterName, object value)
        {
            Items.Add(new KeyValuePair<string, object>(parameterName, value));
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(AccessSql.ToSqlite(CommandText), Connection.Sqlite);
            foreach (KeyValuePair<string, object> p in Parameters.Items)
            {
                command.Parameters.AddWithValue(p.Key, p.Value);
            }
            return command;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly string selectConnectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            this.selectCommandText = selectCommandText;
            this.selectConnectionString = selectConnectionString;
        }

        public int Fill(DataSet dataSet)
        {
            using (OleDbConnection connection = new OleDbConnection(selectConnectionString))
            using (SqliteCommand command = new OleDbCommand(selectCommandText, connection).ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                return adapter.Fill(dataSet);
            }
        }
    }

    internal static class AccessSql
    {
        public static string ToSqlite(string sql)
        {
            // "select top n ..." becomes "select ... limit n", the innermost (rightmost) first; the
            // limit closes that select: at the end of the text or at its subquery's parenthesis.
            Regex top = new Regex(@"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            Match m;
            while ((m = top.Match(sql)).Success)
            {
                string before = sql.Substring(0, m.Index);
                int end = before.TrimEnd().EndsWith("(") ? Close(sql, before.TrimEnd().Length - 1) : sql.Length;
                sql = before + "select " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length) + " limit " + m.Groups[1].Value + sql.Substring(end);
            }
            // "col > all (sub)" becomes "col > (select max(col) from (sub))", and "< all" takes min.
            Regex all = new Regex(@"(\w+)\s*([<>])\s*all\s*\(", RegexOptions.IgnoreCase);
            while ((m = all.Match(sql)).Success)
            {
                int open = m.Index + m.Length - 1;
                int close = Close(sql, open);
                string column = m.Groups[1].Value;
                string op = m.Groups[2].Value;
                sql = sql.Substring(0, m.Index) + column + " " + op + " (select " + (op == ">" ? "max(" : "min(") + column + ") from ("
                    + sql.Substring(open + 1, close - open - 1) + "))" + sql.Substring(close + 1);
            }
            return sql;
        }

        // The index of the parenthesis that closes the one at open.
        private static int Close(string sql, int open)
        {
            int depth = 0;
            for (int i = open; i < sql.Length; i++)
            {
                if (sql[i] == '(') depth++;
                if (sql[i] == ')' && --depth == 0) return i;
            }
            return sql.Length;
        }
    }
}
