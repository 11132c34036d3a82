using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace zenbetec {
  public class CDbQuery : IDbQuery {
    private IDbQuery myDbQuery;
    /// <summary>
    /// This builder can be replaced to add engines. The default returns null for an unknown engine
    /// type, and any member call then throws.
    /// </summary>
    public static DDbQueryObjectBuilder DbQueryObjectBuilder = CreateObject;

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
      // Setting the engine builds a new inner query for the same table. Conditions added earlier
      // are not carried over.
      set {
        myDbQuery = DbQueryObjectBuilder(value, myDbQuery.TableName);
      }
    }

    public string TableName {
      get { return myDbQuery.TableName; }
    }

    public void AddCondition(CCondition cond, EConditionRelation groupRelation = EConditionRelation.R_And) {
      myDbQuery.AddCondition(cond, groupRelation);
    }

    public void AddConditionGroup(CConditionGroup cond) {
      myDbQuery.AddConditionGroup(cond);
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
