/*
 * Builds Access OLE DB connection strings and parameterized select, insert, delete and update
 * statements from CDataCollection name/value lists, and binds those values to an OleDbCommand.
 * Each SQL builder writes a placeholder @Name, optionally prefixed, for every item, and
 * AddCommandParameters adds the values under the same names in the same order. OleDb binds
 * parameters by position, so the item order given to a builder and to AddCommandParameters must
 * match. The insert, delete and update builders return an empty string when a required collection
 * is null or empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;

namespace zenbetec
{
    /// <summary>
    /// 元数据库操作类
    /// </summary>
    public static class CAccess
    {
        /// <summary>
        /// Only the initial capacity of each StringBuilder here; longer text still fits because the
        /// builder grows.
        /// </summary>
        const int BufferSize = 255;

        /// <summary>
        /// 用指定的数据库文件生成 Office 2003 的 Access 连接字符串
        /// </summary>
        /// <param name="sFilename">数据库文件名</param>
        /// <param name="sPwd">数据库文件打开口令</param>
        /// <returns>Access 连接字符串</returns>
        public static String GetCnnStr2003( String sFilename, String sPwd="" )
        {
            StringBuilder sbCnn = new StringBuilder( BufferSize );
            // Jet 4.0 provider form; the file name and password are inserted as given, without
            // quoting.
            sbCnn.AppendFormat( "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};",
                sFilename, sPwd );
            return sbCnn.ToString();
        }

        /// <summary>
        /// 用指定的数据库文件生成 Office 2007 的 Access 连接字符串
        /// </summary>
        /// <param name="sFilename">数据库文件名</param>
        /// <param name="sPwd">数据库文件打开口令</param>
        /// <returns>Access 连接字符串</returns>
        public static String GetCnnStr2007( String sFilename, String sPwd="" )
        {
            StringBuilder sbCnn = new StringBuilder( BufferSize );
            // Same layout as GetCnnStr2003 but with the ACE 12.0 provider; CApp.MainDb is built
            // from this form.
            sbCnn.AppendFormat( "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};",
                sFilename, sPwd );
            return sbCnn.ToString();
        }

        /// <summary>
        /// 为命令增加命令参数
        /// </summary>
        /// <param name="cmd">要增加命令参数的命令对象</param>
        /// <param name="data">包含命令参数的集合对象</param>
        /// <param name="paramPrefix">参数名前缀</param>
        public static void AddCommandParameters( OleDbCommand cmd, CDataCollection data, String paramPrefix="" )
        {
            // A null command, or a null or empty collection, adds nothing.
            if( cmd == null || data == null || data.Count < 1 )
                return;
            // Each item is named @ + prefix + Name; prefix cond_ and item Id give @cond_Id,
            // matching what GetUpdateSql writes with the same prefix.
            for( int i=0; i<data.Count; i++ )
                cmd.Parameters.AddWithValue( string.Format( "@{0}{1}", paramPrefix, data[i].Name ), data[i].Value );
        }

        /// <summary>
        /// 生成指定的查询或存储过程的 SELECT 语句
        /// </summary>
        /// <param name="sTable">查询或存储过程名</param>
        /// <param name="sField">生成的 SQL 语句的字段列表</param>
        /// <param name="cond">条件集合。为 null 或无成员时查询全部记录</param>
        /// <param name="top">最大返回的记录数量。大于 0 时才有效</param>
        /// <param name="addCond">附加条件文本</param>
        /// <returns></returns>
        public static String GetSelectSql( String sTable, String sField, CDataCollection cond=null, int top=-1, String addCond="" )
        {
            StringBuilder sbTmp = new StringBuilder( BufferSize );
            sbTmp.Append( "select" );
            // top is written only when positive, so the default -1 returns all matching rows.
            if( top > 0 )
                sbTmp.AppendFormat( " top {0}", top );
            sbTmp.AppendFormat( " {0} from {1}", sField, sTable );
            if( cond != null && cond.Count > 0 )
            {
                // Conditions are equality tests joined by and; cond {Id, Name}, sField Id, top 1
                // and table T give select top 1 Id from T where Id=@Id and Name=@Name;
                sbTmp.AppendFormat( " where {0}=@{1}", cond[0].Name, cond[0].Name );
                for( int i=cond.Count, j=1; j<i; j++ )
                {
                    sbTmp.AppendFormat( " and {0}=@{1}", cond[j].Name, cond[j].Name );
                }
                // The extra text is wrapped in parentheses so any or inside it stays grouped and
                // does not loosen the and chain.
                if( addCond != "" )
                    sbTmp.AppendFormat( " and ({0})", addCond );
            }
            else if( addCond != "" )
            {
                // Without equality conditions the extra text alone forms the where clause; with
                // neither, no where clause is written.
                sbTmp.AppendFormat( " where {0}", addCond );
            }
            sbTmp.Append( ";" );
            return sbTmp.ToString();
        }

        /// <summary>
        /// 生成指定的表或查询的插入记录的 SQL 语句
        /// </summary>
        /// <param name="sTable">数据表或查询名</param>
        /// <param name="sIdName">表中的主键字段名</param>
        /// <param name="data">要插入的字段和数据的集合</param>
        /// <returns></returns>
        public static String GetInsertSql( String sTable, String sIdName, CDataCollection data )
        {
            if( data==null || data.Count < 1 )
                return "";
            StringBuilder sbFields = new StringBuilder( BufferSize );
            sbFields.AppendFormat( "insert into {0}(", sTable );
            StringBuilder sbValues = new StringBuilder( BufferSize );
            sbValues.Append( ") values(" );

            // Column list and value list are built side by side so they keep the same order; data
            // {Name, Age} on table T gives insert into T(Name,Age) values(@Name,@Age);
            string sCurFldName = data[0].Name;
            sbFields.Append( sCurFldName );
            sbValues.AppendFormat( "@{0}", sCurFldName );
            for( int i=1; i<data.Count; i++ )
            {
                sCurFldName = data[i].Name;
                sbFields.AppendFormat( ",{0}", sCurFldName );
                sbValues.AppendFormat( ",@{0}", sCurFldName );
            }

            // The value list, which opens with ') values(', closes the column list when appended.
            sbFields.AppendFormat( "{0});", sbValues.ToString() );
            return sbFields.ToString();
        }

        /// <summary>
        /// 生成删除指定的表或查询的记录的 SQL 语句
        /// </summary>
        /// <param name="sTable">数据表或查询名</param>
        /// <param name="sIdName">表中的主键字段名</param>
        /// <param name="cond">删除记录的条件集合</param>
        /// <returns></returns>
        public static String GetDeleteSql( String sTable, String sIdName, CDataCollection cond )
        {
            // With no conditions an empty string is returned instead of a delete without a where
            // clause.
            if( cond==null||cond.Count <1 )
                return "";
            StringBuilder sbTmp = new StringBuilder( BufferSize );
            sbTmp.AppendFormat( "delete from {0} where ", sTable );
            string sCurFldName = cond[0].Name;
            sbTmp.AppendFormat( "{0}=@{0}", sCurFldName );
            for( int i=1; i<cond.Count; i++ )
            {
                sCurFldName = cond[i].Name;
                sbTmp.AppendFormat( " and {0}=@{0}", sCurFldName );
            }
            sbTmp.Append( ";" );
            return sbTmp.ToString();
        }

        /// <summary>
        /// 生成指定表或查询的更新记录的 SQL 语句
        /// </summary>
        /// <param name="sTable">数据表或查询名</param>
        /// <param name="data">要更新的字段和内容的集合</param>
        /// <param name="cond">要更新的记录的条件集合</param>
        /// <param name="condPrefix">更新条件参数名前缀</param>
        /// <returns></returns>
        public static String GetUpdateSql( String sTable, CDataCollection data, CDataCollection cond, String condPrefix="" )
        {
            if( data==null||cond==null||data.Count<1||cond.Count <1 )
                return "";
            StringBuilder sbTmp = new StringBuilder( BufferSize );
            // data {Name, Age}, cond {Id} and prefix cond_ on table T give update T set
            // Name=@Name,Age=@Age where Id=@cond_Id;
            sbTmp.AppendFormat( "update {0} set {1}=@{1}", sTable, data[0].Name );
            for( int i=1; i<data.Count; i++ )
            {
                sbTmp.AppendFormat( ",{0}=@{0}", data[i].Name );
            }
            // The prefix lets one field appear in both set and where without two placeholders
            // sharing a name; the caller must bind condition values with that prefix, after the
            // data values.
            sbTmp.AppendFormat( " where {0}=@{1}{0}", cond[0].Name, condPrefix );
            for( int i=1; i<cond.Count; i++ )
            {
                sbTmp.AppendFormat( " and {0}=@{1}{0}", cond[i].Name, condPrefix );
            }
            sbTmp.Append( ";" );
            return sbTmp.ToString();
        }
    }
}
