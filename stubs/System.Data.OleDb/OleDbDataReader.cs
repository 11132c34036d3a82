// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): reads SQLite rows.
using System;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 只进的数据读取器
    /// </summary>
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader myReader;

        internal OleDbDataReader( SqliteDataReader dr )
        {
            myReader = dr;
        }

        public int FieldCount
        {
            get { return myReader.FieldCount; }
        }

        public object this[int i]
        {
            // Gives SQLite's Int64, Double, String or byte[], not the Jet types that real OleDb
            // returns.
            get { return myReader[i]; }
        }

        public bool Read()
        {
            return myReader.Read();
        }

        public String GetName( int i )
        {
            return myReader.GetName( i );
        }

        public void Dispose()
        {
            myReader.Dispose();
        }
    }
}
