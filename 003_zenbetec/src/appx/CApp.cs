using System;

namespace zenbetec.appx
{
    /// <summary>
    /// 关联应用程序的一些其他属性和方法
    /// </summary>
    public static class CApp
    {
        /// <summary>
        /// 用指定的数据库引擎对象、数据库表名和主键名创建相应于你的数据库链接方式的记录操作类对象
        /// </summary>
        /// <param name="dbe">数据库引擎对象</param>
        /// <param name="sTableName">目标数据库表名</param>
        /// <param name="sIdName">目标数据库表的主键名，请注意是表的主键，而不是 Dato 内部对应记录的主键</param>
        /// <returns></returns>
        public static IDbRecord CreateDbRecordObject( IDbEngine dbe, String sTableName, String sIdName )
        {
            // The record type used by the whole program is chosen here, to match MainDb's Access
            // engine.
            return new CAccessRecord( dbe, sTableName, sIdName );
        }

        /// <summary>
        /// 用指定的数据库引擎对象、数据库表名创建相应于你的数据库链接方式的查询操作类对象
        /// </summary>
        /// <param name="dbe">数据库引擎对象</param>
        /// <param name="sTableName">目标数据库表名</param>
        /// <returns></returns>
        public static IDbQuery CreateDbQueryObject( IDbEngine dbe, String sTableName )
        {
            return new CAccessQuery( dbe, sTableName );
        }

        /// <summary>
        /// 该应用初始化过程。使用之前必须先执行该初始化。
        /// <para>若返回值为 false 表示初始化失败，请确定当前配置文件、数据库连接是否正确。</para>
        /// </summary>
        /// <returns>bool。true=成功;false=失败。</returns>
        public static bool Init()
        {
            // Only the two builders are registered, and true is always returned without touching
            // the database. Use MainDb.Connected to test the connection.
            CDbRecord.DbRecordObjectBuilder = CreateDbRecordObject;
            CDbQuery.DbQueryObjectBuilder = CreateDbQueryObject;
            return true;
        }

        /// <summary>
        /// Built once for the class, with the ACE 12.0 provider and an empty password. No
        /// connection opens until a call needs one.
        /// </summary>
        public static IDbEngine MainDb = new CAccessEngine( CAccess.GetCnnStr2007( @"D:\Database1.accdb", "" ) );
    }
}
