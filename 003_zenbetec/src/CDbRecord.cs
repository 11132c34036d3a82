/*
 * Wraps an engine-specific record object and forwards Find, Load, Delete and Save to it, so
 * callers use one type for SQL Server and Access tables. The inner object comes from the static
 * DbRecordObjectBuilder delegate, which by default picks the implementation from the engine type.
 * Unlike CDbQuery, it keeps no other state, because its methods take their conditions and data as
 * arguments on each call.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace zenbetec {
  public class CDbRecord : IDbRecord {
    private IDbRecord myDbRecord;
    /// <summary>
    /// Public and static, so replacing it changes construction for every later CDbRecord and every
    /// later engine change.
    /// </summary>
    public static DDbRecordObjectBuilder DbRecordObjectBuilder = CreateObject;

    public CDbRecord(IDbEngine dbe, string sTableName, string sIdName) {
      myDbRecord = DbRecordObjectBuilder(dbe, sTableName, sIdName);
    }

    /// <summary>
    /// Any engine type other than SqlServer or Access yields null, leaving the wrapper without an
    /// inner object.
    /// </summary>
    private static IDbRecord CreateObject(IDbEngine dbe, string sTableName, string sIdName) {
      switch (dbe.EngineType) {
        case EDbEngineType.SqlServer: {
          return new CSqlRecord(dbe, sTableName, sIdName);
        }
        case EDbEngineType.Access: {
          return new CAccessRecord(dbe, sTableName, sIdName);
        }
        default: {
          return null;
        }
      }
    }

    #region IDbRecord 成员
    public IDbEngine DbEngine {
      get {
        return myDbRecord.DbEngine;
      }
      set {
        // Builds a new inner object for the same table and id column; only those two names carry
        // over from the old one.
        myDbRecord = DbRecordObjectBuilder(value, myDbRecord.TableName, myDbRecord.IdName);
      }
    }

    public string TableName {
      get {
        return myDbRecord.TableName;
      }
    }

    public string IdName {
      get {
        return myDbRecord.IdName;
      }
    }

    public long Find(CDataCollection cond, long notEqualIdValue) {
      // This and every method below pass their arguments through unchanged and return the inner
      // object's result.
      return myDbRecord.Find(cond, notEqualIdValue);
    }

    public long Find(CDataCollection cond) {
      return myDbRecord.Find(cond);
    }

    public long Find(long idValue) {
      return myDbRecord.Find(idValue);
    }

    public CDataCollection Load(string sField, CDataCollection cond) {
      return myDbRecord.Load(sField, cond);
    }

    public CDataCollection Load(CDataCollection cond) {
      return myDbRecord.Load(cond);
    }

    public CDataCollection Load(long idValue) {
      return myDbRecord.Load(idValue);
    }

    public long Delete(CDataCollection cond) {
      return myDbRecord.Delete(cond);
    }

    public long Delete(long idValue) {
      return myDbRecord.Delete(idValue);
    }

    public long Save(CDataCollection data, CDataCollection cond) {
      return myDbRecord.Save(data, cond);
    }

    public long Save(CDataCollection data, long idValue) {
      return myDbRecord.Save(data, idValue);
    }

    public long Save(CDataCollection data) {
      return myDbRecord.Save(data);
    }
    #endregion
  }
}
