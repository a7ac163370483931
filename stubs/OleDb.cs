// Stand-in for System.Data.OleDb: Mono throws "OleDb is not implemented" from its own classes.
// Only the members this code calls, handing on to MySqlConnector. A MySqlException comes out
// as OleDbException, so the pages' catch (OleDbException) blocks see it.
using System;
using System.Data;
using MySqlConnector;

namespace System.Data.OleDb
{
    /// <summary>
    /// Derives directly from Exception in this stub. In System.Data.OleDb, OleDbException derives
    /// from DbException through ExternalException, so here a catch of DbException or
    /// ExternalException does not receive it.
    /// </summary>
    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }

        internal static T Run<T>(Func<T> vWork)
        {
            try { return vWork(); }
            catch (MySqlException e) { throw new OleDbException(e.Message, e); }
        }
    }

    public class OleDbConnection
    {
        internal MySqlConnection Conn;

        // The connection string less its Provider= part.
        public OleDbConnection(string connectionString)
        {
            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();
            foreach (string part in connectionString.Split(';'))
            {
                int i = part.IndexOf('=');
                if (i > 0 && !part.Trim().StartsWith("Provider", StringComparison.OrdinalIgnoreCase))
                    b[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
            }
            Conn = new MySqlConnection(b.ConnectionString);
        }

        public void Open() { OleDbException.Run(() => { Conn.Open(); return 0; }); }
        public void Close() { Conn.Close(); }
        public OleDbTransaction BeginTransaction() { return new OleDbTransaction(OleDbException.Run(() => Conn.BeginTransaction())); }
    }

    public class OleDbTransaction
    {
        internal MySqlTransaction Trans;
        internal OleDbTransaction(MySqlTransaction vTrans) { Trans = vTrans; }
        public void Commit() { OleDbException.Run(() => { Trans.Commit(); return 0; }); }
        public void Rollback() { OleDbException.Run(() => { Trans.Rollback(); return 0; }); }
    }

    public class OleDbParameterCollection
    {
        internal MySqlParameterCollection List;
        /// <summary>
        /// Returns nothing in this stub, whereas the library's AddWithValue returns the new
        /// OleDbParameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value) { List.AddWithValue(parameterName, value); }
    }

    public class OleDbCommand
    {
        internal MySqlCommand Cmd;
        private OleDbParameterCollection mParameters = new OleDbParameterCollection();

        // "?" placeholders pass through: MySqlConnector binds them by position.
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Cmd = new MySqlCommand(cmdText, connection.Conn);
            mParameters.List = Cmd.Parameters;
        }

        public OleDbParameterCollection Parameters { get { return mParameters; } }
        /// <summary>
        /// Write-only here, while the library's Transaction property can also be read.
        /// </summary>
        public OleDbTransaction Transaction { set { Cmd.Transaction = value == null ? null : value.Trans; } }
        public int ExecuteNonQuery() { return OleDbException.Run(() => Cmd.ExecuteNonQuery()); }
        public object ExecuteScalar() { return OleDbException.Run(() => Cmd.ExecuteScalar()); }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(OleDbException.Run(() => Cmd.ExecuteReader())); }
    }

    public class OleDbDataReader
    {
        private MySqlDataReader mReader;
        internal OleDbDataReader(MySqlDataReader vReader) { mReader = vReader; }
        public bool Read() { return OleDbException.Run(() => mReader.Read()); }
        public object this[string name] { get { return mReader[name]; } }
        public void Close() { mReader.Close(); }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand mCommand;
        public OleDbDataAdapter(OleDbCommand selectCommand) { mCommand = selectCommand; }
        public int Fill(DataSet dataSet) { return OleDbException.Run(() => new MySqlDataAdapter(mCommand.Cmd).Fill(dataSet)); }
    }
}
