using System;
using System.Data;

namespace zenbetec
{
    /// <summary>
    /// 元数据库操作抽象类
    /// </summary>
    public abstract class CDbEngineBase : IDbEngine
    {
        /// <summary>
        /// Set once in the constructor and read-only after that. CAccessEngine opens a new
        /// connection from it on every call.
        /// </summary>
        private String myCnnStr;

        /// <summary>
        /// 判断是否已经连接数据库
        /// </summary>
        /// <returns>bool。true=是;false=否。</returns>
        public abstract bool Connected { get; }

        /// <summary>
        /// 数据库类型
        /// </summary>
        /// <returns>EDbEngineType 对象</returns>
        public abstract EDbEngineType EngineType { get; }

        /// <summary>
        /// 获得指定表中符合条件的记录的第一条记录的某字段值
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract object GetValue( String sTableOrView, String sField, CDataCollection cond );

        /// <summary>
        /// 获得指定表中符合条件的记录的第一条记录
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段列表，用逗号隔开</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract CDataCollection GetRecord( String sTableOrView, String sField, CDataCollection cond );

        /// <summary>
        /// 获得指定表中符合条件的多条记录
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段列表，用逗号隔开</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract DataSet GetDataSet( String sTableOrView, String sField, CDataCollection cond );

        /// <summary>
        /// 执行指定存储过程并返回错误或影响的记录数
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract object SpGetValue( String spName, CDataCollection cond );

        /// <summary>
        /// 执行指定存储过程并返回符合条件的第一条记录
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract CDataCollection SpGetRecord( String spName, CDataCollection cond );

        /// <summary>
        /// 执行指定存储过程并返回符合条件的多条记录
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public abstract DataSet SpGetDataSet( String spName, CDataCollection cond );

        /// <summary>
        /// 构造函数。用指定的数据库连接字符串初始化对象实例。
        /// </summary>
        /// <param name="sCnnStr">要连接的数据库的连接字符串</param>
        public CDbEngineBase( String sCnnStr )
        {
            // The string is stored as given and is neither checked nor opened here. A bad string
            // shows up only when a call or Connected runs.
            myCnnStr = sCnnStr;
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        /// <returns>String 类型。该数据源的连接字符串。</returns>
        public String CnnStr
        {
            // There is no setter. To use another database, create a new engine.
            get
            {
                return myCnnStr;
            }
        }
    }
}
