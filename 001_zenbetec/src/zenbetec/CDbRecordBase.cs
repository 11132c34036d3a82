/*
 * Base record class that keeps the engine, table name and ID column. It turns the convenience
 * overloads of find, load, delete and save into the few abstract operations a subclass implements.
 * Save chooses between Insert and Update by whether the data carries the ID column; that item is
 * removed from the caller's collection and used as the update condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace zenbetec
{
    public abstract class CDbRecordBase : IDbRecord
    {
        /// <summary>
        /// 数据库引擎
        /// </summary>
        private IDbEngine myDbEngine;
        /// <summary>
        /// 表名称
        /// </summary>
        private string myTableName;
        /// <summary>
        /// 关键字段名称
        /// </summary>
        private string myIdName;

        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="sTableName">表名称</param>
        /// <param name="sIdName">关键（ID）字段名称</param>
        public CDbRecordBase(IDbEngine dbe, string sTableName, string sIdName)
        {
            myDbEngine = dbe;
            myTableName = sTableName;
            myIdName = sIdName;
        }

        #region IDbRecord 成员
        public IDbEngine DbEngine
        {
            set { myDbEngine = value; }
            get { return myDbEngine; }
        }
        public string TableName { get { return myTableName; } }
        public string IdName { get { return myIdName; } }
        public abstract long Find(CDataCollection cond, long notEqualIdValue);
        /// <summary>
        /// -1 means no exclusion, since the Access Find adds one only for a positive value.
        /// </summary>
        public virtual long Find(CDataCollection cond) { return Find(cond, -1); }
        public virtual long Find(long idValue) { return Find(new CDataCollection(IdName, idValue)); }
        /// <summary>
        /// Reads the first matching row through the engine's GetRecord, which gives null for no row
        /// or any error.
        /// </summary>
        public virtual CDataCollection Load(string sField, CDataCollection cond) { return DbEngine.GetRecord(TableName, sField, cond); }
        public virtual CDataCollection Load(CDataCollection cond) { return Load("*", cond); }
        public virtual CDataCollection Load(long idValue) { return Load(new CDataCollection(IdName, idValue)); }

        /// <summary>
        /// 删除多条记录
        /// </summary>
        /// <param name="cond">条件集合，如果设置为null或空集合则不执行删除</param>
        /// <returns>如果大于0，表示删除成功，实际返回值为删除的记录数；如果小于0，表示删除失败；否则表示没有找到记录，未执行删除</returns>
        public abstract long Delete(CDataCollection cond);
        public virtual long Delete(long idValue) { return Delete(new CDataCollection(IdName, idValue)); }
        public virtual long Save(CDataCollection data, CDataCollection cond)
        {
            CDataItem item = data.Remove(IdName);
            if (item != null)
            {
                // An ID in data wins over cond: data {AcctId=3, AcctPwd=x} updates AcctPwd where
                // AcctId=3 and ignores cond.
                return Update(data, new CDataCollection(item));
            }
            else if ((cond == null) || (cond.Count < 1))
            {
                // With no ID and no condition, the data is inserted and the new ID is returned.
                return Insert(data);
            }
            else
            {
                return Update(data, cond);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="data">数据集</param>
        /// <param name="idValue">关键字（ID）值</param>
        /// <returns>如果大于0，表示保存成功，实际返回值为保存的记录数；如果小于0，表示保存失败；否则表示没有找到记录</returns>
        public virtual long Save(CDataCollection data, long idValue)
        {
            // Any ID item in data is dropped, so the ID column is never written. This overload
            // always updates and returns 0 when no row has idValue.
            data.Remove(IdName);
            return Update(data, new CDataCollection(IdName, idValue));
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="data">数据集</param>
        /// <returns>如果大于0，表示保存成功，实际返回值为保存的记录数；如果小于0，表示保存失败；否则表示没有找到记录</returns>
        public virtual long Save(CDataCollection data)
        {
            // Makes the same choice as the two-argument Save with an empty condition.
            CDataItem item = data.Remove(IdName);
            if (item != null)
            {
                return Update(data, new CDataCollection(item));
            }
            else
            {
                return Insert(data);
            }
        }
        #endregion

        protected abstract long Insert(CDataCollection data);
        protected abstract long Update(CDataCollection data, CDataCollection cond);
    }
}
