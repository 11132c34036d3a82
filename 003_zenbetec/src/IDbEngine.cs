/*
 * Declares what a database backend must offer: its connection string, connection state and engine
 * kind, and lookups that return one value, one record or a DataSet, from a table or view or from a
 * stored procedure.
 */
using System.Data;

namespace zenbetec
{
    public enum EDbEngineType
    {
        /// <summary>
        /// Unknow is 0, so an unset engine type reads as unknown; Access is 1 and the rest count up
        /// from there.
        /// </summary>
        Unknow = 0, Access, SqlServer, MySql, Oracle, SQLite
    }

    public interface IDbEngine
    {
        string CnnStr { get; }
        bool Connected { get; }
        EDbEngineType EngineType { get; }

        object GetValue(string sTableOrView, string sField, CDataCollection cond);
        CDataCollection GetRecord(string sTableOrView, string sField, CDataCollection cond);
        DataSet GetDataSet(string sTableOrView, string sField, CDataCollection cond);

        object SpGetValue(string spName, CDataCollection cond);
        CDataCollection SpGetRecord(string spName, CDataCollection cond);
        DataSet SpGetDataSet(string spName, CDataCollection cond);
    }
}
