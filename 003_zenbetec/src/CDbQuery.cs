/*
 * Wraps an engine-specific query object and forwards every IDbQuery call to it. The inner object
 * comes from the static DbQueryObjectBuilder delegate, which by default picks the SQL Server or
 * Access implementation from the engine type. Each added condition is also stored as a replay
 * action, so the inner query can be rebuilt for another engine without losing its conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace zenbetec {
  public class CDbQuery : IDbQuery {
    private IDbQuery myDbQuery;
    /// <summary>
    /// 已添加的条件，更换数据库引擎时依次加入新的查询对象
    /// </summary>
    private List<Action<IDbQuery>> myConditionAdds = new List<Action<IDbQuery>>();
    /// <summary>
    /// Public and static: assigning another builder changes how every later CDbQuery, and every
    /// later engine change, creates its inner query.
    /// </summary>
    public static DDbQueryObjectBuilder DbQueryObjectBuilder = CreateObject;

    /// <summary>
    /// Any other engine type yields null, which leaves the wrapper without an inner query.
    /// </summary>
    private static IDbQuery CreateObject(IDbEngine dbe, string tableName) {
      switch (dbe.EngineType) {
        case EDbEngineType.SqlServer: {
          return new CSqlQuery(dbe, tableName);
        }
        case EDbEngineType.Access: {
          return new CAccessQuery(dbe, tableName);
        }
        default: {
          return null;
        }
      }
    }

    public CDbQuery(IDbEngine dbe, string tblName) {
      myDbQuery = DbQueryObjectBuilder(dbe, tblName);
    }

    #region IDbQuery 成员

    public IDbEngine DbEngine {
      get {
        return myDbQuery.DbEngine;
      }
      // Setting the engine builds a new inner query for the same table, and the conditions added
      // earlier are added to it again in the same order.
      set {
        myDbQuery = DbQueryObjectBuilder(value, myDbQuery.TableName);
        foreach (Action<IDbQuery> add in myConditionAdds) add(myDbQuery);
      }
    }

    public string TableName {
      get { return myDbQuery.TableName; }
    }

    public void AddCondition(CCondition cond, EConditionRelation groupRelation = EConditionRelation.R_And) {
      myDbQuery.AddCondition(cond, groupRelation);
      // The closure keeps the same cond object, so changes made to it before a replay are seen by
      // the new engine's query.
      myConditionAdds.Add(q => q.AddCondition(cond, groupRelation));
    }

    public void AddConditionGroup(CConditionGroup cond) {
      myDbQuery.AddConditionGroup(cond);
      myConditionAdds.Add(q => q.AddConditionGroup(cond));
    }

    public DataSet Query(string fieldList, int top) {
      return myDbQuery.Query(fieldList, top);
    }

    public DataSet Query(string fieldList) {
      return myDbQuery.Query(fieldList);
    }

    #endregion
  }
}
