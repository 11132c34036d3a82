/*
 * Carries out single-record find, delete, insert and update on a SQL Server table that has an
 * identity column named IdName. Every method opens its own connection from DbEngine.CnnStr, builds
 * the SQL text with the CSql or CAccess helpers and binds values with CSql.AddCommandParameters.
 * Any exception is caught and turned into -1. Insert and Update each run two commands inside one
 * transaction, and only commit when the second step succeeds.
 */
using System;
using System.Data.SqlClient;

namespace zenbetec
{
    /// <summary>
    /// SQL Server 数据集合的和单条记录对应的操作类
    /// </summary>
    public class CSqlRecord : CDbRecordBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎对象</param>
        /// <param name="sTableName">对应于数据集合的目标 SQL Server 数据表名</param>
        /// <param name="sIdName">对应于数据集合的目标 SQL Server 数据表的自动编号字段名</param>
        public CSqlRecord( IDbEngine dbe, String sTableName, String sIdName ) : base( dbe, sTableName, sIdName )
        {
        }

        /// <summary>
        /// 根据指定的条件查找匹配的记录
        /// </summary>
        /// <param name="cond">条件集合，可以为 null 或无成员</param>
        /// <param name="notEqualIdValue">
        /// <para>自动编号值不能为该参数指定的值</para>
        /// <para>该参数指定的值可以不存在</para>
        /// </param>
        /// <returns></returns>
        public override long Find( CDataCollection cond, long notEqualIdValue )
        {
            try
            {
                using( SqlConnection conn = new SqlConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    // As in CAccessRecord, only a positive id adds the IdName<>value text.
                    String sAddCond = notEqualIdValue > 0 ? string.Format( "{0}<>{1}", IdName, notEqualIdValue ) : "";
                    // Asks for the IdName column of at most one row matching cond, so the scalar
                    // below is the id of the first match.
                    cmd.CommandText = CSql.GetSelectSql( TableName, IdName, cond, 1, sAddCond );
                    CSql.AddCommandParameters( cmd, cond );
                    // When no row matches, ExecuteScalar yields null, and CC.ToLng converts that
                    // result.
                    return CC.ToLng( cmd.ExecuteScalar() );
                }
            }
            catch( Exception )
            {
                return -1;
            }
        }

        /// <summary>
        /// 根据指定的条件进行删除匹配的记录
        /// </summary>
        /// <param name="cond">条件</param>
        /// <returns>返回删除的记录数。-1 表示失败。</returns>
        public override long Delete( CDataCollection cond )
        {
            try
            {
                using( SqlConnection conn = new SqlConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    // An empty cond gives empty command text, which throws, so nothing is deleted.
                    cmd.CommandText = CAccess.GetDeleteSql( TableName, IdName, cond );
                    CSql.AddCommandParameters( cmd, cond );
                    // ExecuteNonQuery gives the number of rows deleted. When cond matches no row
                    // it gives 0, which is returned as 0 and is not treated as a failure.
                    long n = cmd.ExecuteNonQuery();
                    if( n >= 0 )
                        return n;
                    else
                        return -1;
                }
            }
            catch( Exception )
            {
                return -1;
            }
        }

        /// <summary>
        /// 在数据集合中插入指定的记录
        /// </summary>
        /// <param name="data">要插入的数据</param>
        /// <returns>数据表的自动编号值。失败时返回 -1。</returns>
        protected override long Insert( CDataCollection data )
        {
            try
            {
                using( SqlConnection conn = new SqlConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    // The insert and the read of the new id share one transaction, so a failed id
                    // read can undo the row that was just inserted.
                    using( SqlTransaction tran = conn.BeginTransaction() )
                    {
                        cmd.Transaction = tran;
                        cmd.CommandText = CAccess.GetInsertSql( TableName, IdName, data );
                        CSql.AddCommandParameters( cmd, data );
                        long n = cmd.ExecuteNonQuery();
                        // Returning here without Commit leaves the transaction uncommitted.
                        // Disposing it when the using block ends rolls the insert back.
                        if( n <= 0 )
                            return -1;
                        // @@IDENTITY is the last identity made in this session, read inside the
                        // insert's own transaction.
                        cmd.CommandText = "select @@IDENTITY;";
                        n = CC.ToLng( cmd.ExecuteScalar() );
                        if( n > 0 )
                        {
                            tran.Commit();
                            return n;
                        }
                        else
                        {
                            tran.Rollback();
                            return -1;
                        }
                    }
                }
            }
            catch( Exception )
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新数据集合中指定的记录
        /// </summary>
        /// <param name="data">要更新的数据，请去除自动编号值</param>
        /// <param name="cond">条件</param>
        /// <returns>第一条匹配记录的自动编号值，无匹配返回 0。失败返回 -1。</returns>
        protected override long Update( CDataCollection data, CDataCollection cond )
        {
            try
            {
                using( SqlConnection conn = new SqlConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    using( SqlTransaction tran = conn.BeginTransaction() )
                    {
                        cmd.Transaction = tran;
                        // First looks up the id of the first record matching cond. This id is the
                        // value returned on success.
                        cmd.CommandText = CSql.GetSelectSql( TableName, IdName, cond, 1 );
                        CSql.AddCommandParameters( cmd, cond );
                        long n = CC.ToLng( cmd.ExecuteScalar() );
                        // No match gives 0. The transaction is disposed without a commit, and
                        // nothing has been written.
                        if( n <= 0 )
                            return 0;

                        // The "cond_" prefix gives the condition parameters names that differ from
                        // the data parameters. This lets a field appear in both data and cond, for
                        // example Age=@Age where Age=@cond_Age.
                        cmd.CommandText = CAccess.GetUpdateSql( TableName, data, cond, "cond_" );
                        // Clear is needed because the select's condition parameters are still
                        // bound to cmd. Without it they would be bound a second time ahead of the
                        // new ones.
                        cmd.Parameters.Clear();
                        CSql.AddCommandParameters( cmd, data );
                        CSql.AddCommandParameters( cmd, cond, "cond_" );
                        // Success returns n, the id found by the select above, and not the number
                        // of rows updated.
                        if( cmd.ExecuteNonQuery() >= 0 )
                        {
                            tran.Commit();
                            return n;
                        }
                        else
                        {
                            tran.Rollback();
                            return -1;
                        }
                    }
                }
            }
            catch( Exception )
            {
                return -1;
            }
        }
    }
}
