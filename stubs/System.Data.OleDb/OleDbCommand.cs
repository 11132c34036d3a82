// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): runs Access SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 命令参数集合。与 OLE DB 相同，参数按添加的顺序绑定，名称不起作用。
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// In this stub the name is ignored and nothing is returned, unlike the library's
        /// AddWithValue, which returns the new OleDbParameter.
        /// </summary>
        public void AddWithValue( String sName, object oValue )
        {
            Values.Add( oValue );
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    /// <summary>
    /// 命令。执行前把 SQLite 读不懂的 Access SQL 改写：select top N 变为 limit N，
    /// @@IDENTITY 变为最后插入的行号，@name 占位符变为按位置编号的参数。
    /// </summary>
    public class OleDbCommand
    {
        private static readonly Regex TopRegex = new Regex( @"^\s*select\s+top\s+(\d+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline );
        // Quoted text is matched first so that an @ inside a string literal stays as it is.
        private static readonly Regex TokenRegex = new Regex( @"'(?:[^']|'')*'|@@identity\b|@\w+", RegexOptions.IgnoreCase );

        private readonly SqliteCommand myCommand;
        private OleDbTransaction myTransaction;

        internal OleDbCommand( SqliteCommand cmd )
        {
            myCommand = cmd;
            Parameters = new OleDbParameterCollection();
        }

        public String CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbTransaction Transaction
        {
            get { return myTransaction; }
            set
            {
                myTransaction = value;
                myCommand.Transaction = value == null ? null : value.Inner;
            }
        }

        public object ExecuteScalar()
        {
            return Prepare().ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return Prepare().ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader( Prepare().ExecuteReader() );
        }

        /// <summary>
        /// The library passes CommandText to the provider unchanged. This stub rewrites the text
        /// for SQLite before every execution.
        /// </summary>
        private SqliteCommand Prepare()
        {
            String sSql = CommandText;
            Match top = TopRegex.Match( sSql );
            if( top.Success )
                sSql = string.Format( "select {0} limit {1};", top.Groups[2].Value, top.Groups[1].Value );
            int iPosition = 0;
            myCommand.CommandText = TokenRegex.Replace( sSql, m =>
            {
                if( m.Value.StartsWith( "'" ) )
                    return m.Value;
                if( m.Value.StartsWith( "@@" ) )
                    return "last_insert_rowid()";
                return "?" + ( ++iPosition );
            } );
            myCommand.Parameters.Clear();
            for( int i=0; i<Parameters.Values.Count; i++ )
                myCommand.Parameters.AddWithValue( "?" + ( i + 1 ), Parameters.Values[i] );
            return myCommand;
        }
    }
}
