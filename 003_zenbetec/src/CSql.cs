using System;
using System.Data.SqlClient;

namespace zenbetec
{
    /// <summary>
    /// SQL Server 数据库操作类
    /// </summary>
    public static class CSql
    {
        /// <summary>
        /// 为命令增加命令参数
        /// </summary>
        /// <param name="cmd">要增加命令参数的命令对象</param>
        /// <param name="data">包含命令参数的集合对象</param>
        /// <param name="paramPrefix">参数名前缀</param>
        public static void AddCommandParameters( SqlCommand cmd, CDataCollection data, String paramPrefix="" )
        {
            // A null command, or a null or empty collection, adds no parameters. SQL Server binds
            // by name, so each name is "@" + prefix + field name, as the Get*Sql methods write it.
            if( cmd == null || data == null || data.Count < 1 )
                return;
            for( int i=0; i<data.Count; i++ )
                cmd.Parameters.AddWithValue( string.Format( "@{0}{1}", paramPrefix, data[i].Name ), data[i].Value );
        }

        /// <summary>
        /// 生成指定的表、视图或存储过程的 SELECT 语句
        /// </summary>
        /// <param name="sTable">表、视图或存储过程名</param>
        /// <param name="sField">生成的 SQL 语句的字段列表</param>
        /// <param name="cond">条件集合。为 null 或无成员时查询全部记录</param>
        /// <param name="top">最大返回的记录数量。大于 0 时才有效</param>
        /// <param name="addCond">附加条件文本</param>
        /// <returns></returns>
        public static String GetSelectSql( String sTable, String sField, CDataCollection cond=null, int top=-1, String addCond="" )
        {
            // T-SQL has the same "select top N" and "@name" form as Access.
            return CAccess.GetSelectSql( sTable, sField, cond, top, addCond );
        }
    }
}
