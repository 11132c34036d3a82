/*
 * Runs one select against SQL Server for the table or view given to the base class, using the
 * select text and parameter values that CDbQueryBase builds from the query's conditions. A new
 * connection is opened and closed on every call. The rows are copied into a new DataSet, which is
 * returned only when it holds at least one row; an empty result and any exception both give null,
 * so a caller cannot tell them apart.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace zenbetec
{
    /// <summary>
    /// SQL Server 数据集合的查询类
    /// </summary>
    public class CSqlQuery : CDbQueryBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tblName">该查询所查询的表或视图名</param>
        public CSqlQuery( IDbEngine dbe, String tblName ) : base( dbe, tblName )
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
            // Every failure is caught here, whether it comes from opening the connection, from bad
            // SQL or from a wrong field name, and each one ends as the same null that an empty
            // result gives.
            try
            {
                using( SqlConnection conn = new SqlConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = GetSelectSql( fieldList, top );
                    // SQL Server matches the parameters by the names that GetConditionSql wrote.
                    AddQueryParameters( ( sName, oValue ) => cmd.Parameters.AddWithValue( sName, oValue ) );
                    using( SqlDataAdapter adp = new SqlDataAdapter( cmd ) )
                    {
                        DataSet dst = new DataSet();
                        // Fill adds one table named after TableName, so Tables[0] below is always
                        // that table.
                        adp.Fill( dst, TableName );
                        if( dst.Tables[0].Rows.Count > 0 )
                            return dst;
                        else
                            return null;
                    }
                }
            }
            catch( Exception )
            {
                return null;
            }
        }
    }
}
