/*
 * Access form of the condition query. It builds the where text through CDbQueryBase but turns
 * fuzzy conditions into a parameter, and Query binds one parameter per placeholder before filling
 * a DataSet. Parameters must be added in the same order the groups and conditions were written
 * into the SQL, since OLE DB binds by position.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace zenbetec
{
    /// <summary>
    /// Access 数据库查询类
    /// </summary>
    public class CAccessQuery : CDbQueryBase
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="tblName">表名称</param>
        public CAccessQuery(IDbEngine dbe, string tblName) : base(dbe, tblName) { }

        /// <summary>
        /// 获取查询条件的 SQL 语句，模糊查询使用参数
        /// </summary>
        /// <param name="cond">查询条件</param>
        /// <returns>返回条件的查询字符串</returns>
        protected override string GetConditionSql(CCondition cond)
        {
            // Non-fuzzy conditions keep the base text. A fuzzy one on Memo gives "(Memo like
            // @Memo_FuzzyValue)", wrapped in not when UseNot is set.
            if ((cond == null) || (cond.ConditionType != EConditionType.Fuzzy)) return base.GetConditionSql(cond);
            string sSql = string.Format("({0} like @{0}_FuzzyValue)", cond.FieldName);
            if (cond.UseNot) return string.Format("(not {0})", sSql);
            return sSql;
        }

        /// <summary>
        /// 获取一系列条件查询出来的数据集
        /// </summary>
        /// <param name="fieldList">查询的字段列表</param>
        /// <param name="top">指定获取记录的数量，等于-1 则无限制</param>
        /// <returns>返回查询到的数据集</returns>
        public override DataSet Query(string fieldList, int top)
        {
            // Unlike the engine methods, exceptions from opening or filling are not caught here
            // and reach the caller.
            using (OleDbConnection cn = new OleDbConnection(DbEngine.CnnStr))
            {
                cn.Open();
                OleDbCommand cmd = cn.CreateCommand();
                cmd.CommandText = GetSelectSql(fieldList, top);
                // Groups and conditions are walked in the same order GetSelectSql wrote them.
                // Empty groups add no text and no parameters, and null-value conditions need no
                // parameter.
                for (int i = 0; i < myCond.Count; i++)
                {
                    for (int j = 0; j < myCond[i].Conditions.Count; j++)
                    {
                        CCondition cond = myCond[i].Conditions[j];
                        switch (cond.ConditionType)
                        {
                            case EConditionType.Compare:
                                cmd.Parameters.AddWithValue(string.Format("@{0}", cond.FieldName), cond.CompareValue);
                                break;
                            case EConditionType.Range:
                                cmd.Parameters.AddWithValue(string.Format("@{0}_MinValue", cond.FieldName), cond.MinValue);
                                cmd.Parameters.AddWithValue(string.Format("@{0}_MaxValue", cond.FieldName), cond.MaxValue);
                                break;
                            case EConditionType.ValueList:
                                for (int k = 0; k < cond.ValueList.Length; k++)
                                {
                                    // One parameter per list element, numbered from 0 to match
                                    // @Field_Value0, @Field_Value1 and so on.
                                    cmd.Parameters.AddWithValue(string.Format("@{0}_Value{1}", cond.FieldName, k), cond.ValueList[k]);
                                }
                                break;
                            case EConditionType.Fuzzy:
                                // The value is wrapped in % for a substring match, so "rent" is
                                // bound as "%rent%".
                                cmd.Parameters.AddWithValue(string.Format("@{0}_FuzzyValue", cond.FieldName), string.Format("%{0}%", cond.FuzzyValue));
                                break;
                        }
                    }
                }
                using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, base.TableName);
                    if (ds.Tables[0].Rows.Count > 0) return ds;
                    return null;
                }
            }
        }
    }
}
