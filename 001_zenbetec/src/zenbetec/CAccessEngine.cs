/*
 * Engine for OLE DB databases. Every call opens a new connection from the stored connection
 * string, runs one statement built by CAccess with the conditions as parameters, and disposes the
 * connection. Reads swallow every exception and return null, so a null result means either no data
 * or a failure, and callers cannot tell which. The Sp methods reuse the same select path and treat
 * the procedure name as a table or view.
 */
using System.Data;
using System.Data.OleDb;

namespace zenbetec
{
    public class CAccessEngine : CDbEngineBase
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="sCnnStr">连接字符串</param>
        public CAccessEngine(string sCnnStr) : base(sCnnStr) { }

        /// <summary>
        /// 检查连接是否成功
        /// </summary>
        /// <value>连接成功则返回真，否则返回假</value>
        public override bool Connected
        {
            get
            {
                // Reports only whether a connection can be opened right now; no connection is kept
                // open, and any exception gives false.
                try
                {
                    using (OleDbConnection cn = new OleDbConnection(CnnStr))
                    {
                        cn.Open();
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 数据库引擎类型
        /// </summary>
        public override EDbEngineType EngineType { get { return EDbEngineType.Access; } }

        /// <summary>
        /// 注意：如果查询集找到多条记录，则返回第一条记录的第一个值。
        /// </summary>
        public override object GetValue(string sTableOrView, string sField, CDataCollection cond)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    // top 1 limits the result; ExecuteScalar gives the first column of the first
                    // row, or null when no row matches.
                    cmd.CommandText = CAccess.GetSelectSql(sTableOrView, sField, cond, 1, "");
                    CAccess.AddCommandParameters(cmd, cond, "");
                    return cmd.ExecuteScalar();
                }
            }
            catch
            {
                return null;
            }
        }

        public override CDataCollection GetRecord(string sTableOrView, string sField, CDataCollection cond)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = CAccess.GetSelectSql(sTableOrView, sField, cond, 1);
                    CAccess.AddCommandParameters(cmd, cond);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first row is read, and each column becomes an item named by the
                        // reader's column name, in column order.
                        if (dr.Read())
                        {
                            int count = dr.FieldCount;
                            CDataCollection data = new CDataCollection();
                            for (int i = 0; i < count; i++)
                            {
                                data.Append(dr.GetName(i), dr[i]);
                            }
                            return data;
                        }
                        else
                        {
                            // No matching row gives null, the same as a failure.
                            return null;
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public override DataSet GetDataSet(string sTableOrView, string sField, CDataCollection cond)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(CnnStr))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = CAccess.GetSelectSql(sTableOrView, sField, cond, -1, "");
                    CAccess.AddCommandParameters(cmd, cond, "");
                    using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        // The filled table is named after the source and is the only table, so
                        // Tables[0] is that table.
                        da.Fill(ds, sTableOrView);
                        // An empty result comes back as null rather than as an empty DataSet.
                        if (ds.Tables[0].Rows.Count > 0) return ds;
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public override object SpGetValue(string spName, CDataCollection cond)
        {
            // Procedure calls run as select * from spName, with the conditions as where clauses.
            return GetValue(spName, "*", cond);
        }

        public override CDataCollection SpGetRecord(string spName, CDataCollection cond)
        {
            return GetRecord(spName, "*", cond);
        }

        public override DataSet SpGetDataSet(string spName, CDataCollection cond)
        {
            return GetDataSet(spName, "*", cond);
        }
    }
}
