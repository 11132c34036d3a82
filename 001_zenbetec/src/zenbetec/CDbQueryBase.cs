/*
 * Builds a select statement from a list of condition groups and leaves running it to subclasses.
 * Each group is parenthesised and joined to the previous non-empty group by its own relation.
 * Inside a group, each condition is joined to the previous condition by that condition's relation.
 * Placeholder names come from the field name with suffixes such as _MinValue, _MaxValue and
 * _Value0, and a subclass's Query must bind values under those names in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace zenbetec
{
    /// <summary>
    /// 数据库查询基类
    /// </summary>
    public abstract class CDbQueryBase : IDbQuery
    {
        /// <summary>
        /// 表名称
        /// </summary>
        private string myTableName;
        /// <summary>
        /// 条件集合
        /// </summary>
        protected List<CConditionGroup> myCond;

        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎</param>
        /// <param name="tblName">表名称</param>
        public CDbQueryBase(IDbEngine dbe, string tblName)
        {
            myCond = new List<CConditionGroup>();
            DbEngine = dbe;
            myTableName = tblName;
        }

        /// <summary>
        /// 添加一条查询条件
        /// </summary>
        /// <param name="cond">条件对象</param>
        /// <param name="groupRelation">与其他条件的关系</param>
        public void AddCondition(CCondition cond, EConditionRelation groupRelation = EConditionRelation.R_And)
        {
            // A single condition becomes a one-item group, so groupRelation joins it to what came
            // before; AddCondition(c, R_Or) adds " or (c)" after an earlier group.
            CConditionGroup group = new CConditionGroup(groupRelation);
            group.Conditions.Add(cond);
            myCond.Add(group);
        }

        /// <summary>
        /// 添加一条查询条件
        /// </summary>
        /// <param name="cond">条件对象</param>
        public void AddConditionGroup(CConditionGroup cond)
        {
            myCond.Add(cond);
        }

        #region IDbQuery 成员
        public IDbEngine DbEngine { set; get; }
        public string TableName { get { return myTableName; } }
        public abstract DataSet Query(string fieldList, int top);
        #endregion
        /// <summary>
        /// 该方法功能与 Query(string fieldList, int top) 一致，但没有 top 参数。
        /// </summary>
        /// <param name="fieldList">查询的字段列表</param>
        /// <returns>返回查询到的数据集</returns>
        public virtual DataSet Query(string fieldList)
        {
            // -1 means GetSelectSql adds no top clause.
            return Query(fieldList, -1);
        }

        /// <summary>
        /// 获取比较操作符的 SQL 语法
        /// </summary>
        /// <param name="opt">比较操作符</param>
        /// <returns>返回比较操作符的 SQL 语法</returns>
        protected virtual string GetCompareOperator(ECompareOperator opt)
        {
            switch (opt)
            {
                case ECompareOperator.Equal:
                    return "=";
                case ECompareOperator.NotEqual:
                    return "<>";
                case ECompareOperator.GreaterThan:
                    return ">";
                case ECompareOperator.GreaterThanEqual:
                    return ">=";
                case ECompareOperator.LessThan:
                    return "<";
                case ECompareOperator.LessThanEqual:
                    return "<=";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 获取查询条件的 SQL 语句
        /// </summary>
        /// <param name="cond">查询条件</param>
        /// <returns>返回条件的查询字符串</returns>
        protected virtual string GetConditionSql(CCondition cond)
        {
            if (cond == null) return "";
            StringBuilder sSql = new StringBuilder(50);
            switch (cond.ConditionType)
            {
                case EConditionType.Compare:
                    // Compare example: field Amount with GreaterThan gives "(Amount>@Amount)"; the
                    // parameter is named after the field alone.
                    sSql.AppendFormat("({0}{1}@{0})", cond.FieldName, GetCompareOperator(cond.CompareOperator));
                    break;
                case EConditionType.Range:
                    // Range gives "(Amount between @Amount_MinValue and @Amount_MaxValue)", and
                    // between includes both ends.
                    sSql.AppendFormat("({0} between @{0}_MinValue and @{0}_MaxValue)", cond.FieldName);
                    break;
                case EConditionType.ValueList:
                    // ValueList with three values gives "(Type in
                    // (@Type_Value0,@Type_Value1,@Type_Value2))".
                    sSql.AppendFormat("({0} in (@{0}_Value0", cond.FieldName);
                    for (int i = 1; i < cond.ValueList.Length; i++)
                    {
                        sSql.AppendFormat(",@{0}_Value{1}", cond.FieldName, i);
                    }
                    sSql.Append("))");
                    break;
                case EConditionType.NullValue:
                    sSql.AppendFormat("({0} is null)", cond.FieldName);
                    break;
                case EConditionType.Fuzzy:
                    // Here the fuzzy value is written into the text; CAccessQuery overrides this
                    // case with a parameter.
                    sSql.AppendFormat("({0} like '%{1}%')", cond.FieldName, cond.FuzzyValue);
                    break;
                default:
                    return "";
            }
            // UseNot wraps the finished condition, giving for example "(not (Amount>@Amount))".
            if (cond.UseNot) return string.Format("(not {0})", sSql.ToString());
            return sSql.ToString();
        }

        /// <summary>
        /// 获取成组条件的 SQL 查询语句
        /// </summary>
        /// <param name="grp">成组条件</param>
        /// <returns>返回查询字符串</returns>
        protected virtual string GetConditionGroupSql(CConditionGroup grp)
        {
            if ((grp == null) || (grp.Conditions == null) || (grp.Conditions.Count == 0))
                return "";
            StringBuilder sSql = new StringBuilder("(", 200);
            sSql.Append(GetConditionSql(grp.Conditions[0]));
            for (int i = 1; i < grp.Conditions.Count; i++)
            {
                // The first condition's relation is never used; each later one picks the connector
                // to its predecessor. Conditions a, b(R_Or) and c(R_And) give "(a or b and c)",
                // which SQL reads as a or (b and c) because and binds tighter.
                if (grp.Conditions[i].ConditionRelation == EConditionRelation.R_And)
                    sSql.Append(" and ");
                else
                    sSql.Append(" or ");
                sSql.Append(GetConditionSql(grp.Conditions[i]));
            }
            sSql.Append(")");
            if (grp.UseNot)
                return string.Format("(not {0})", sSql.ToString());
            return sSql.ToString();
        }

        protected virtual string GetSelectSql(string fieldList, int top = -1)
        {
            StringBuilder sSql = new StringBuilder("select ", 200);
            // Only a positive top adds a limit; -1 selects all rows.
            if (top > 0) sSql.AppendFormat(" top {0} ", top);
            sSql.AppendFormat("{0} from {1}", fieldList, TableName);
            // Groups with no conditions are skipped, so the first non-empty group opens the where
            // clause and its relation is ignored. With no non-empty group, the statement has no
            // where clause.
            int iFirst = myCond.FindIndex(grp => grp.Conditions.Count > 0);
            if (iFirst >= 0)
            {
                sSql.Append(" where ");
                sSql.Append(GetConditionGroupSql(myCond[iFirst]));
                for (int i = iFirst + 1; i < myCond.Count; i++)
                {
                    if (myCond[i].Conditions.Count == 0) continue;
                    if (myCond[i].ConditionRelation == EConditionRelation.R_And)
                        sSql.Append(" and ");
                    else
                        sSql.Append(" or ");
                    sSql.Append(GetConditionGroupSql(myCond[i]));
                }
            }
            sSql.Append(";");
            return sSql.ToString();
        }
    }
}
