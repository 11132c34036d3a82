/*
 * Runs a CDbQueryBase query against Access through OLE DB: the base supplies the select text built
 * from the condition groups and the matching parameters, and this class opens a connection from
 * the engine's connection string and fills a DataSet.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace zenbetec
{
    /// <summary>
    /// Access 数据集合的查询类
    /// </summary>
    public class CAccessQuery : CDbQueryBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tblName">该查询所查询的表或查询的抽象名</param>
        public CAccessQuery( IDbEngine dbe, String tblName ) : base( dbe, tblName )
        {
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="fieldList">每个返回的记录要包括的字段的列表</param>
        /// <param name="top">最大记录数</param>
        /// <returns>返回的数据集。该数据集中只包含一张表。无记录返回时返回 null。</returns>
        public override DataSet Query( String fieldList, int top )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = GetSelectSql( fieldList, top );
                    // Parameters come from the base in the same group and condition order the
                    // select text uses, which positional OleDb binding relies on.
                    AddQueryParameters( ( sName, oValue ) => cmd.Parameters.AddWithValue( sName, oValue ) );
                    using( OleDbDataAdapter adp = new OleDbDataAdapter( cmd ) )
                    {
                        DataSet dst = new DataSet();
                        adp.Fill( dst, TableName );
                        // null is returned both for no rows and, through the catch, for any error.
                        if( dst.Tables[0].Rows.Count > 0 )
                            return dst;
                        else
                            return null;
                    }
                }
            }
            catch( Exception e )
            {
                return null;
            }
        }
    }
}
