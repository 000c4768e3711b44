// Stand-in for the MySQLDriverCS driver, which no package registry here serves: only the members
// BD (003_FENLETEC/src/DB/DB.cs) calls. It reads the connection-string keys BD writes and hands
// the work on to MySql.Data (Connector/NET).
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace MySQLDriverCS
{
    public class MySQLException : Exception
    {
        public MySQLException(string message, Exception inner) : base(message, inner) { }

        internal static T Run<T>(Func<T> work)
        {
            try { return work(); }
            catch (MySqlException ex) { throw new MySQLException(ex.Message, ex); }
        }
    }

    public class MySQLConnection
    {
        internal readonly MySqlConnection Inner;

        /// <param name="connectionString">Data Source = database, Location = server, Port, User ID, Password.</param>
        public MySQLConnection(string connectionString)
        {
            ConnectionString = connectionString;
            var keys = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var mysql = new MySqlConnectionStringBuilder
            {
                Server = Value(keys, "Location"),
                Database = Value(keys, "Data Source"),
                UserID = Value(keys, "User ID"),
                Password = Value(keys, "Password"),
                Pooling = false
            };
            if (keys.ContainsKey("Port")) mysql.Port = Convert.ToUInt32(keys["Port"]);
            Inner = new MySqlConnection(mysql.ConnectionString);
        }

        static string Value(DbConnectionStringBuilder keys, string key) => keys.ContainsKey(key) ? keys[key].ToString() : "";

        public string ConnectionString { get; }

        public ConnectionState State => Inner.State;

        public void Open() => MySQLException.Run(() => { Inner.Open(); return 0; });

        public void Close() => Inner.Close();
    }

    public class MySQLCommand
    {
        readonly MySqlCommand inner;

        public MySQLCommand(string query, MySQLConnection connection)
        {
            inner = new MySqlCommand(query, connection.Inner);
        }

        public int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }

        /// <summary>
        /// Parameters here is the MySql.Data collection, so callers add MySqlParameter objects,
        /// unlike MySQLDriverCS, whose commands take its own MySQLParameter type.
        /// </summary>
        public MySqlParameterCollection Parameters => inner.Parameters;

        public int ExecuteNonQuery() => MySQLException.Run(inner.ExecuteNonQuery);

        public object ExecuteScalar() => MySQLException.Run(inner.ExecuteScalar);

        public IDataReader ExecuteReader() => MySQLException.Run(inner.ExecuteReader);
    }

    public class MySQLDataAdapter
    {
        readonly MySqlDataAdapter inner;

        public MySQLDataAdapter(string query, MySQLConnection connection)
        {
            inner = new MySqlDataAdapter(query, connection.Inner);
        }

        public int Fill(DataTable table) => MySQLException.Run(() => inner.Fill(table));

        public int Fill(DataSet set) => MySQLException.Run(() => inner.Fill(set));
    }
}
