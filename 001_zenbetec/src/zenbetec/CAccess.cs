/*
 * Static SQL text builders for the OLE DB record and engine classes, plus connection-string
 * helpers. Every statement names each value as a parameter: "@", an optional prefix, then the
 * field name. AddCommandParameters adds values in the same collection order the builders emit
 * them. Because OleDbCommand binds parameters by position, not by name, a caller must add
 * parameters in exactly the order their placeholders appear in the text. Field and table names are
 * inserted as given; only values travel as parameters.
 */
using System;
using System.Data.OleDb;
using System.Text;

namespace zenbetec
{
    /// <summary>
    /// 数据库函数库
    /// </summary>
    /// <version>1.0.0 2002.8.28 2002.8.28</version>
    public static class CAccess
    {
        /// <summary>
        /// SQL语句构造器的初始容器
        /// </summary>
        private const int BufferSize = 255;

        /// <summary>
        /// 获取 oledb 连接字符串(2003)
        /// </summary>
        /// <param name="sFilename">数据库文件</param>
        /// <param name="sPwd">数据库密码</param>
        /// <returns>连接字符串</returns>
        public static string GetCnnStr2003(string sFilename, string sPwd = "")
        {
            StringBuilder cnnStr = new StringBuilder(BufferSize);
            cnnStr.AppendFormat(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};", sFilename, sPwd);
            return cnnStr.ToString();
        }

        /// <summary>
        /// 获取 oledb 连接字符串(2007)
        /// </summary>
        /// <param name="sFilename">数据库文件</param>
        /// <param name="sPwd">数据库密码</param>
        /// <returns>连接字符串</returns>
        public static string GetCnnStr2007(string sFilename, string sPwd = "")
        {
            StringBuilder cnnStr = new StringBuilder(BufferSize);
            cnnStr.AppendFormat(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", sFilename, sPwd);
            return cnnStr.ToString();
        }

        /// <summary>
        /// 添加命令参数
        /// </summary>
        /// <param name="cmd">命令对象</param>
        /// <param name="data">数据集</param>
        /// <param name="paramPrefix">参数前缀</param>
        /// <version>1.0.0 2013.10.11 2013.10.11</version>
        public static void AddCommandParameters(OleDbCommand cmd, CDataCollection data, string paramPrefix = "")
        {
            // A null command, null data or empty data adds nothing and returns quietly.
            if ((cmd == null) || (data == null) || (data.Count < 1)) return;
            for (int i = 0; i < data.Count; i++)
                cmd.Parameters.AddWithValue(string.Format("@{0}{1}", paramPrefix, data[i].Name), data[i].Value);
        }

        /// <summary>
        /// 获取 select 查询语句
        /// </summary>
        /// <param name="sTable">表名</param>
        /// <param name="sField">查询的字段列表</param>
        /// <param name="cond">查询条件值</param>
        /// <param name="top">指定获取记录的数量，等于-1 则无限制</param>
        /// <param name="addCond">附加查询条件</param>
        /// <returns>返回查询字符串</returns>
        /// <version>1.0.0 2013.10.11 2013.10.11</version>
        public static string GetSelectSql(string sTable, string sField, CDataCollection cond = null, int top = -1, string addCond = "")
        {
            StringBuilder sSql = new StringBuilder(BufferSize);
            sSql.Append("select");
            // Only a positive top adds a limit; -1 or 0 selects all rows. Example: top 1, field
            // AcctId and table account_book give "select top 1 AcctId from account_book".
            if (top > 0) sSql.AppendFormat(" top {0}", top);
            sSql.AppendFormat(" {0} from {1}", sField, sTable);
            if ((cond != null) && (cond.Count > 0))
            {
                // The first condition opens the where clause and the rest are joined with and;
                // conditions AcctId and AcctPwd give " where AcctId=@AcctId and AcctPwd=@AcctPwd".
                sSql.AppendFormat(" where {0}=@{1}", cond[0].Name, cond[0].Name);
                for (int i = cond.Count, j = 1; j < i; j++)
                {
                    sSql.AppendFormat(" and {0}=@{1}", cond[j].Name, cond[j].Name);
                }
                // The extra condition is parenthesised so that an or inside it cannot bind with
                // the parameter conditions.
                if (addCond != "")
                    sSql.AppendFormat(" and ({0})", addCond);
            }
            else if (addCond != "")
            {
                // With no parameter conditions, the extra text becomes the whole where clause.
                sSql.AppendFormat(" where {0}", addCond);
            }
            sSql.Append(";");
            return sSql.ToString();
        }

        /// <summary>
        /// 获取 insert 插入语句
        /// </summary>
        /// <param name="sTable">表名</param>
        /// <param name="sIdName">自增字段名称</param>
        /// <param name="data">数据集</param>
        /// <returns>返回插入字符串</returns>
        /// <version>1.0.0 2013.10.11 2013.10.11</version>
        public static string GetInsertSql(string sTable, string sIdName, CDataCollection data)
        {
            // Returns an empty string instead of an insert with no columns.
            if ((data == null) || (data.Count < 1)) return "";
            StringBuilder fields = new StringBuilder(BufferSize);
            fields.AppendFormat("insert into {0}(", sTable);
            StringBuilder values = new StringBuilder(BufferSize);
            values.Append(") values(");
            string fName = data[0].Name;
            fields.Append(fName);
            values.AppendFormat("@{0}", fName);
            // The column list and the values list are built in step, so the i-th column always
            // pairs with the i-th placeholder. AcctName and AcctPwd give "insert into
            // account_book(AcctName,AcctPwd) values(@AcctName,@AcctPwd);".
            for (int i = 1; i < data.Count; i++)
            {
                fName = data[i].Name;
                fields.AppendFormat(",{0}", fName);
                values.AppendFormat(",@{0}", fName);
            }
            fields.AppendFormat("{0});", values.ToString());
            return fields.ToString();
        }

        /// <summary>
        /// 获取 delete 删除语句
        /// </summary>
        /// <param name="sTable">表名</param>
        /// <param name="sIdName">自增字段名称</param>
        /// <param name="cond">查询条件值</param>
        /// <returns>返回删除字符串</returns>
        /// <version>1.0.0 2013.10.11 2013.10.11</version>
        public static string GetDeleteSql(string sTable, string sIdName, CDataCollection cond)
        {
            // With no condition it returns an empty string rather than a delete of every row.
            if ((cond == null) || (cond.Count < 1)) return "";
            StringBuilder sSql = new StringBuilder(BufferSize);
            sSql.AppendFormat("delete from {0} where ", sTable);
            string fName = cond[0].Name;
            sSql.AppendFormat("{0}=@{0}", fName);
            for (int i = 1; i < cond.Count; i++)
            {
                fName = cond[i].Name;
                sSql.AppendFormat(" and {0}=@{0}", fName);
            }
            sSql.Append(";");
            return sSql.ToString();
        }

        /// <summary>
        /// 获取 update 更新语句
        /// </summary>
        /// <param name="sTable">表名</param>
        /// <param name="data">数据集</param>
        /// <param name="cond">查询条件值</param>
        /// <param name="condPrefix">查询条件的参数前缀</param>
        /// <returns>返回更新字符串</returns>
        /// <version>1.0.0 2013.10.11 2013.10.15</version>
        public static string GetUpdateSql(string sTable, CDataCollection data, CDataCollection cond, string condPrefix = "")
        {
            if ((data == null) || (cond == null) || (data.Count < 1) || (cond.Count < 1)) return "";
            StringBuilder sFields = new StringBuilder(BufferSize);
            sFields.AppendFormat("update {0} set {1}=@{1}", sTable, data[0].Name);
            int i = 1;
            for (; i < data.Count; i++)
            {
                sFields.AppendFormat(",{0}=@{0}", data[i].Name);
            }
            // Condition placeholders take condPrefix, so a field that is both set and matched gets
            // two distinct parameters. Data AcctPwd, cond AcctId and prefix "cond_" give "update
            // account_book set AcctPwd=@AcctPwd where AcctId=@cond_AcctId;", so data parameters
            // must be added before condition parameters.
            sFields.AppendFormat(" where {0}=@{1}{0}", cond[0].Name, condPrefix);
            i = 1;
            for (; i < cond.Count; i++)
            {
                sFields.AppendFormat(" and {0}=@{1}{0}", cond[i].Name, condPrefix);
            }
            sFields.Append(";");
            return sFields.ToString();
        }
    }
}
