/*
 * Abstract base for database engines that stores the connection string and leaves connecting,
 * reading and procedure calls to subclasses such as CAccessEngine.
 */
using System.Data;

namespace zenbetec
{
    public abstract class CDbEngineBase : IDbEngine
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through CnnStr; CAccessEngine opens a
        /// new connection from it for each operation.
        /// </summary>
        private string myCnnStr;

        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="sCnnStr">连接字符串</param>
        public CDbEngineBase(string sCnnStr)
        {
            myCnnStr = sCnnStr;
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string CnnStr { get { return myCnnStr; } }

        #region IDbEngine 成员
        public abstract bool Connected { get; }
        public abstract EDbEngineType EngineType { get; }
        public abstract object GetValue(string sTableOrView, string sField, CDataCollection cond);
        public abstract CDataCollection GetRecord(string sTableOrView, string sField, CDataCollection cond);
        public abstract DataSet GetDataSet(string sTableOrView, string sField, CDataCollection cond);
        public abstract object SpGetValue(string spName, CDataCollection cond);
        public abstract CDataCollection SpGetRecord(string spName, CDataCollection cond);
        public abstract DataSet SpGetDataSet(string spName, CDataCollection cond);
        #endregion
    }
}
