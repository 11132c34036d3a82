// Stand-in for System.Data.OleDb with the Jet/ACE (Access) engine, which run on Windows only.
// The file named by "Data Source" in the connection string is opened as a SQLite database
// through Microsoft.Data.Sqlite; the Jet password key is not used. Only the members that
// zenbetec calls are here.
using System;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接。Open 在文件不存在时失败，与 Jet 相同。
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private readonly SqliteConnection myConnection;

        public OleDbConnection( String sCnnStr )
        {
            DbConnectionStringBuilder cnn = new DbConnectionStringBuilder();
            cnn.ConnectionString = sCnnStr;
            object oFile;
            cnn.TryGetValue( "Data Source", out oFile );
            // ReadWrite never creates the file, so a missing database fails to open.
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = oFile as String;
            sqlite.Mode = SqliteOpenMode.ReadWrite;
            myConnection = new SqliteConnection( sqlite.ToString() );
        }

        public void Open()
        {
            myConnection.Open();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand( myConnection.CreateCommand() );
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction( myConnection.BeginTransaction() );
        }

        public void Dispose()
        {
            myConnection.Dispose();
        }
    }
}
