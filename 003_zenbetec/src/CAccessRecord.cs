/*
 * Carries out find, delete, insert and update on one Access table whose auto-number column is
 * IdName, each call opening its own OLE DB connection from the engine's connection string. SQL
 * text comes from the CAccess builders, and CSql for Find, and the same collections are bound as
 * parameters in the same order. Insert and Update run two statements in one transaction so the
 * second sees the first's effect before commit. Exceptions are caught and reported as -1.
 */
using System;
using System.Data.OleDb;

namespace zenbetec
{
    /// <summary>
    /// Access 数据集合的和单条记录对应的操作类
    /// </summary>
    public class CAccessRecord : CDbRecordBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎对象</param>
        /// <param name="sTableName">对应于数据集合的目标 Access 数据表名</param>
        /// <param name="sIdName">对应于数据集合的目标 Access 数据表的自动编号字段名</param>
        public CAccessRecord( IDbEngine dbe, String sTableName, String sIdName ) : base( dbe, sTableName, sIdName )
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
                using( OleDbConnection conn = new OleDbConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    // A positive notEqualIdValue adds an extra condition excluding that id, e.g.
                    // IdName ID and 7 give ID<>7; zero or negative adds none, which is why the
                    // base Find(cond) passes -1.
                    if( notEqualIdValue > 0 )
                    {
                        cmd.CommandText = CSql.GetSelectSql( TableName, IdName, cond, 1, string.Format( "{0}<>{1}", IdName, notEqualIdValue ) );
                    }
                    else
                    {
                        cmd.CommandText = CSql.GetSelectSql( TableName, IdName, cond, 1, "" );
                    }
                    CAccess.AddCommandParameters( cmd, cond );
                    // The select asks for IdName of the first matching row, so the result is taken
                    // from that row's id.
                    return CC.ToLng( cmd.ExecuteScalar() );
                }
            }
            catch( Exception e )
            {
                return -1;
            }
        }

        /// <summary>
        /// 根据指定的条件进行删除匹配的记录
        /// </summary>
        /// <param name="cond">条件</param>
        /// <returns>返回删除的记录数。-1 表示失败。0 为逻辑假。</returns>
        public override long Delete( CDataCollection cond )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    // GetDeleteSql gives an empty text when cond is null or empty, so no
                    // unconditional delete is issued; running an empty command fails and the catch
                    // returns -1.
                    cmd.CommandText = CAccess.GetDeleteSql( TableName, IdName, cond );
                    CAccess.AddCommandParameters( cmd, cond );
                    long n = cmd.ExecuteNonQuery();
                    // The affected row count is returned, and 0 means no row matched.
                    if( n >= 0 )
                        return n;
                    else
                        return -1;
                }
            }
            catch( Exception e )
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
                using( OleDbConnection conn = new OleDbConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    // @@IDENTITY is read on the same connection inside the transaction so it
                    // reports the id produced by this insert.
                    using( OleDbTransaction tran = conn.BeginTransaction() )
                    {
                        cmd.Transaction = tran;
                        cmd.CommandText = CAccess.GetInsertSql( TableName, IdName, data );
                        CAccess.AddCommandParameters( cmd, data );

                        long n = cmd.ExecuteNonQuery();
                        // When no row was inserted, -1 is returned and the uncommitted transaction
                        // is rolled back on disposal.
                        if( n <= 0 )
                            return -1;
                        cmd.CommandText = "select @@IDENTITY;";
                        n = CC.ToLng( cmd.ExecuteScalar() );
                        // A non-positive id counts as failure and the insert is rolled back.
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
            catch( Exception e )
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新数据集合中指定的记录
        /// </summary>
        /// <param name="data">要更新的数据，请去除自动编号值</param>
        /// <param name="cond">条件</param>
        /// <returns>更新的记录数。失败返回 -1。</returns>
        protected override long Update( CDataCollection data, CDataCollection cond )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( DbEngine.CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    using( OleDbTransaction tran = conn.BeginTransaction() )
                    {
                        cmd.Transaction = tran;
                        // The first matching row's id is read first; when none matches, 0 is
                        // returned and no update runs.
                        cmd.CommandText = CAccess.GetSelectSql( TableName, IdName, cond, 1 );
                        CAccess.AddCommandParameters( cmd, cond );
                        long n = CC.ToLng( cmd.ExecuteScalar() );
                        if( n <= 0 )
                            return 0;

                        // Parameters are cleared and rebuilt because the update needs data values
                        // first and condition values second; the cond_ prefix keeps a field used
                        // in both apart, e.g. @Name and @cond_Name.
                        cmd.CommandText = CAccess.GetUpdateSql( TableName, data, cond, "cond_" );
                        cmd.Parameters.Clear();
                        CAccess.AddCommandParameters( cmd, data );
                        CAccess.AddCommandParameters( cmd, cond, "cond_" );
                        // After commit n, the id read by the earlier select, is returned.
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
            catch( Exception e )
            {
                return -1;
            }
        }
    }
}
