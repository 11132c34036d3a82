/*
 * Engine-neutral record facade. A static factory delegate builds the concrete record object for
 * the given engine, table and ID column, and every method forwards to it. CApp.Init can replace
 * the delegate; until then, the built-in factory chooses by the engine's EngineType. Overloads
 * without explicit values go to the inner object's own overloads, so their behaviour comes from
 * CDbRecordBase.
 */
namespace zenbetec
{
    public class CDbRecord : IDbRecord
    {
        /// <summary>
        /// 创建静态工厂基，以便在外部自定义和确定实际创建的对象
        /// </summary>
        public static DDbRecordObjectBuilder DbRecordObjectBuilder = CreateObject;

        /// <summary>
        /// 在静态工厂中，通过不同的数据库引擎类型创建不同的数据库记录操作对象
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="sTableName">表名称</param>
        /// <param name="sIdName">关键（ID）字段名称</param>
        /// <returns>数据库记录对象</returns>
        private static IDbRecord CreateObject(IDbEngine dbe, string sTableName, string sIdName)
        {
            switch (dbe.EngineType)
            {
                case EDbEngineType.SqlServer:
                    return new CSqlRecord(dbe, sTableName, sIdName);
                case EDbEngineType.Access:
                    return new CAccessRecord(dbe, sTableName, sIdName);
                default:
                    // Other engine types get null.
                    return null;
            }
        }

        private IDbRecord myDbRecord;

        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="sTableName">表名称</param>
        /// <param name="sIdName">关键（ID）字段名称</param>
        public CDbRecord(IDbEngine dbe, string sTableName, string sIdName)
        {
            myDbRecord = DbRecordObjectBuilder(dbe, sTableName, sIdName);
        }

        #region IDbRecord 成员
        public IDbEngine DbEngine
        {
            // Changing the engine rebuilds the inner object, carrying over only the table and ID
            // names from the old one.
            set { myDbRecord = DbRecordObjectBuilder(value, myDbRecord.TableName, myDbRecord.IdName); }
            get { return myDbRecord.DbEngine; }
        }
        public string TableName { get { return myDbRecord.TableName; } }
        public string IdName { get { return myDbRecord.IdName; } }
        public long Find(CDataCollection cond, long notEqualIdValue) { return myDbRecord.Find(cond, notEqualIdValue); }
        public long Find(CDataCollection cond) { return myDbRecord.Find(cond); }
        public long Find(long idValue) { return myDbRecord.Find(idValue); }
        public CDataCollection Load(string sField, CDataCollection cond) { return myDbRecord.Load(sField, cond); }
        public CDataCollection Load(CDataCollection cond) { return myDbRecord.Load(cond); }
        public CDataCollection Load(long idValue) { return myDbRecord.Load(idValue); }

        /// <summary>
        /// 删除多条记录
        /// </summary>
        /// <param name="cond">条件集合，如果设置为null或空集合则不执行删除</param>
        /// <returns>如果大于0，表示删除成功，实际返回值为删除的记录数；如果小于0，表示删除失败；否则表示没有找到记录，未执行删除</returns>
        public long Delete(CDataCollection cond) { return myDbRecord.Delete(cond); }
        /// <summary>
        /// Deletes the rows whose ID column equals idValue.
        /// </summary>
        public long Delete(long idValue) { return myDbRecord.Delete(idValue); }
        /// <summary>
        /// Save follows CDbRecordBase: an ID inside data means update; otherwise a non-empty cond
        /// means update and an empty one means insert.
        /// </summary>
        public long Save(CDataCollection data, CDataCollection cond) { return myDbRecord.Save(data, cond); }
        public long Save(CDataCollection data, long idValue) { return myDbRecord.Save(data, idValue); }
        #endregion
        public long Save(CDataCollection data) { return myDbRecord.Save(data); }
    }
}
