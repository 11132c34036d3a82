// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): a SQLite transaction.
using System;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 事务。未提交就释放时回滚。
    /// </summary>
    public class OleDbTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction( SqliteTransaction tran )
        {
            Inner = tran;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
