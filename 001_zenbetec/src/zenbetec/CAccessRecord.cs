/*
 * Access record operations behind CDbRecord: find, delete, insert and update on one table by its
 * ID column. Each call opens its own connection, builds the statement, binds conditions as
 * parameters and returns a long. A positive value is a found ID, a new ID or a row count; 0 is no
 * match; -1 is failure, and any exception also becomes -1. Insert and Update run in a transaction
 * so their two statements see the same state.
 */
using System.Data.OleDb;

namespace zenbetec
{
    public class CAccessRecord : CDbRecordBase
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="sTableName">表名称</param>
        /// <param name="sIdName">关键（ID）字段名称</param>
        public CAccessRecord(IDbEngine dbe, string sTableName, string sIdName) : base(dbe, sTableName, sIdName) { }

        #region CDbRecord 成员
        public override long Find(CDataCollection cond, long notEqualIdValue)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(DbEngine.CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    if (notEqualIdValue > 0)
                    {
                        // A positive notEqualIdValue adds an exclusion: Find(cond, 5) on AcctId
                        // ends the where clause with "and (AcctId<>5)", so record 5 itself never
                        // counts as a match.
                        cmd.CommandText = CSql.GetSelectSql(TableName, IdName, cond, 1,
                            string.Format("{0}<>{1}", IdName, notEqualIdValue));
                    }
                    else
                    {
                        cmd.CommandText = CSql.GetSelectSql(TableName, IdName, cond, 1);
                    }
                    CAccess.AddCommandParameters(cmd, cond);
                    // Only the ID column of the first match is selected, so the result is that
                    // row's ID after CC.ToLng.
                    return CC.ToLng(cmd.ExecuteScalar());
                }
            }
            catch
            {
                return -1;
            }
        }

        public override long Delete(CDataCollection cond)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(DbEngine.CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = CAccess.GetDeleteSql(TableName, IdName, cond);
                    CAccess.AddCommandParameters(cmd, cond);
                    long ret = cmd.ExecuteNonQuery();
                    // ExecuteNonQuery returns the number of deleted rows, so 0 means nothing
                    // matched.
                    if (ret < 0) return -1;
                    return ret;
                }
            }
            catch
            {
                return -1;
            }
        }
        protected override long Insert(CDataCollection data)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(DbEngine.CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    using (OleDbTransaction trans = cn.BeginTransaction())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandText = CAccess.GetInsertSql(TableName, IdName, data);
                        CAccess.AddCommandParameters(cmd, data);
                        long ret = cmd.ExecuteNonQuery();
                        // A failed insert returns before Commit, and disposing the uncommitted
                        // transaction rolls it back.
                        if (ret <= 0) return -1;

                        // @@IDENTITY is read on the same connection and transaction straight after
                        // the insert, so it gives the ID that insert generated.
                        cmd.CommandText = "select @@IDENTITY;";
                        ret = CC.ToLng(cmd.ExecuteScalar());
                        if (ret > 0)
                        {
                            trans.Commit();
                            return ret;
                        }
                        else
                        {
                            trans.Rollback();
                            return -1;
                        }
                    }
                }
            }
            catch
            {
                return -1;
            }
        }

        protected override long Update(CDataCollection data, CDataCollection cond)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(DbEngine.CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    using (OleDbTransaction trans = cn.BeginTransaction())
                    {
                        cmd.Transaction = trans;
                        // The row is looked up first, and 0 is returned with no update when no row
                        // matches the condition.
                        cmd.CommandText = CAccess.GetSelectSql(TableName, IdName, cond, 1);
                        CAccess.AddCommandParameters(cmd, cond);
                        long ret = CC.ToLng(cmd.ExecuteScalar());
                        if (ret <= 0) return 0;

                        cmd.CommandText = CAccess.GetUpdateSql(TableName, data, cond, "cond_");
                        // The select parameters must be cleared or they would be bound ahead of
                        // the update's. Data parameters go first and condition parameters with the
                        // cond_ prefix after, matching GetUpdateSql.
                        cmd.Parameters.Clear();
                        CAccess.AddCommandParameters(cmd, data);
                        CAccess.AddCommandParameters(cmd, cond, "cond_");
                        if (cmd.ExecuteNonQuery() < 0)
                        {
                            trans.Rollback();
                            return -1;
                        }
                        trans.Commit();
                        // The result is the ID of the first matched row, not the number of rows
                        // updated.
                        return ret;
                    }
                }
            }
            catch
            {
                return -1;
            }
        }
        #endregion
    }
}
