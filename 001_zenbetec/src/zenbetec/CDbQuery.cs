/*
 * Engine-neutral query facade. A static factory delegate picks the concrete query class for the
 * engine, and every call is forwarded to that inner object. Each added condition is also recorded
 * as a replay action. When DbEngine changes, the inner query is rebuilt for the new engine and all
 * conditions are re-added in their original order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace zenbetec
{
    public class CDbQuery : IDbQuery
    {
        /// <summary>
        /// 创建静态工厂基，以便在外部自定义和确定实际创建的对象
        /// </summary>
        public static DDbQueryObjectBuilder DbQueryObjectBuilder = CreateObject;

        /// <summary>
        /// 在静态工厂中，通过不同的数据库引擎类型创建不同的数据库记录操作对象
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="tableName">表名称</param>
        /// <returns>数据库记录对象</returns>
        private static IDbQuery CreateObject(IDbEngine dbe, string tableName)
        {
            switch (dbe.EngineType)
            {
                case EDbEngineType.SqlServer:
                    return new CSqlQuery(dbe, tableName);
                case EDbEngineType.Access:
                    return new CAccessQuery(dbe, tableName);
                default:
                    // Engine types other than these two get no query object.
                    return null;
            }
        }

        private IDbQuery myDbQuery;
        /// <summary>
        /// 已添加的条件，更换数据库引擎时依次加入新的查询对象
        /// </summary>
        private List<Action<IDbQuery>> myConditionAdds = new List<Action<IDbQuery>>();

        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="tblName">表名称</param>
        public CDbQuery(IDbEngine dbe, string tblName)
        {
            myDbQuery = DbQueryObjectBuilder(dbe, tblName);
        }

        #region IDbQuery 成员
        public IDbEngine DbEngine
        {
            // The table name is read from the old inner query before it is replaced, then the
            // recorded conditions are replayed onto the new one.
            set { myDbQuery = DbQueryObjectBuilder(value, myDbQuery.TableName); foreach (Action<IDbQuery> add in myConditionAdds) add(myDbQuery); }
            get { return myDbQuery.DbEngine; }
        }
        public string TableName { get { return myDbQuery.TableName; } }
        public void AddCondition(CCondition cond, EConditionRelation groupRelation = EConditionRelation.R_And) { myDbQuery.AddCondition(cond, groupRelation); myConditionAdds.Add(q => q.AddCondition(cond, groupRelation)); }
        public void AddConditionGroup(CConditionGroup cond) { myDbQuery.AddConditionGroup(cond); myConditionAdds.Add(q => q.AddConditionGroup(cond)); }
        public DataSet Query(string fieldList, int top) { return myDbQuery.Query(fieldList, top); }
        #endregion
        public DataSet Query(string fieldList) { return myDbQuery.Query(fieldList); }
    }
}
