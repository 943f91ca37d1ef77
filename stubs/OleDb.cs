// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement. It is
// compiled into the program off Windows only. The database that the connection string's Data
// Source names is not opened: the SQL script of the same name (Cancer_Validation.mdb ->
// Cancer_Validation.sql) beside the program is loaded into an in-memory SQLite database, once per
// process, and the commands run there.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private static readonly Dictionary<string, SqliteConnection> Databases = new Dictionary<string, SqliteConnection>();
        private readonly string _script;

        public OleDbConnection(string connectionString)
        {
            string dataSource = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            string name = Path.GetFileNameWithoutExtension(dataSource.Replace('\\', '/')) + ".sql";
            _script = Path.Combine(Path.GetDirectoryName(typeof(OleDbConnection).Assembly.Location), name);
        }

        internal SqliteConnection Database
        {
            get
            {
                lock (Databases)
                {
                    SqliteConnection db;
                    if (!Databases.TryGetValue(_script, out db))
                    {
                        db = new SqliteConnection("Data Source=:memory:");
                        db.Open();
                        using (SqliteCommand load = new SqliteCommand(File.ReadAllText(_script), db))
                            load.ExecuteNonQuery();
                        Databases[_script] = db;
                    }
                    return db;
                }
            }
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            SqliteConnection db = SelectCommand.Connection.Database;
            lock (db)
            {
                using (SqliteCommand command = new SqliteCommand(SelectCommand.CommandText, db))
                {
                    // OLE DB parameters are positional ('?'), as SQLite's anonymous parameters are.
                    foreach (object value in SelectCommand.Parameters.Values)
                        command.Parameters.Add(new SqliteParameter { Value = value });
                    return new SqliteDataAdapter(command).Fill(dataSet);
                }
            }
        }
    }
}
