// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): fills a DataSet from SQLite.
using System;
using System.Data;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据适配器，只支持用选择命令填充数据集
    /// </summary>
    public class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand mySelectCommand;

        public OleDbDataAdapter( OleDbCommand cmd )
        {
            mySelectCommand = cmd;
        }

        /// <summary>
        /// 向数据集加入一张指定名称的表并填入所有行，返回行数
        /// </summary>
        public int Fill( DataSet dst, String sTable )
        {
            using( OleDbDataReader dr = mySelectCommand.ExecuteReader() )
            {
                DataTable tbl = dst.Tables.Add( sTable );
                for( int i=0; i<dr.FieldCount; i++ )
                    tbl.Columns.Add( dr.GetName( i ), typeof( object ) );
                while( dr.Read() )
                {
                    object[] row = new object[dr.FieldCount];
                    for( int i=0; i<row.Length; i++ )
                        row[i] = dr[i];
                    tbl.Rows.Add( row );
                }
                return tbl.Rows.Count;
            }
        }

        public void Dispose()
        {
        }
    }
}
