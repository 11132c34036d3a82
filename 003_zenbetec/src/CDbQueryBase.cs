/*
 * Builds a parameterized select from a list of condition groups and lists the matching parameter
 * values, for subclasses that run the query. Callers add groups with AddCondition or
 * AddConditionGroup and then call Query; the subclass takes the text from GetSelectSql and the
 * values from AddQueryParameters. Both walk groups and conditions in the same order so positional
 * parameters line up. Compare, Range and ValueList conditions use placeholders, NullValue needs no
 * value, and Fuzzy puts its text into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;

namespace zenbetec
{
    /// <summary>
    /// 数据集合的查询类
    /// </summary>
    public abstract class CDbQueryBase : IDbQuery
    {
        /// <summary>
        /// 查询类使用的条件组的集合列表
        /// </summary>
        protected List<CConditionGroup> myCond;

        private String myTableName;
        private IDbEngine myDbEngine;

        /// <summary>
        /// Subclasses run the select with at most top rows; 0 or less means no limit.
        /// </summary>
        public abstract DataSet Query( String fieldList, int top );

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tblName">该查询所查询的表或查询的抽象名</param>
        public CDbQueryBase( IDbEngine dbe, String tblName )
        {
            // Groups start empty; a query with none has no where clause.
            myCond = new List<CConditionGroup>();
            DbEngine = dbe;
            myTableName = tblName;
        }

        public IDbEngine DbEngine { get => myDbEngine; set => myDbEngine = value; }

        /// <summary>
        /// 查询的表或查询名
        /// </summary>
        public String TableName { get { return myTableName; } }

        /// <summary>
        /// 添加一个单一的查询条件
        /// <para>用该方法添加的多个查询条件之间使用指定的逻辑运算</para>
        /// </summary>
        /// <param name="cond">要添加的条件信息</param>
        /// <param name="groupRelation">要添加的多个查询条件之间使用的逻辑运算</param>
        public void AddCondition( CCondition cond, EConditionRelation groupRelation=EConditionRelation.R_And )
        {
            // Each single condition gets its own group, and groupRelation joins that group to the
            // one before it; adding A, then B with R_Or, gives where ((A)) or ((B)), A and B being
            // each condition's text.
            CConditionGroup grp = new CConditionGroup( groupRelation );
            grp.Conditions.Add( cond );
            myCond.Add( grp );
        }

        /// <summary>
        /// 添加一个条件组合
        /// </summary>
        /// <param name="cond">要添加的条件列表组织信息</param>
        public void AddConditionGroup( CConditionGroup cond )
        {
            // The group is stored by reference, so later changes to it still affect this query.
            myCond.Add( cond );
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="fieldList">每个返回的记录要包括的字段的列表</param>
        /// <returns>返回的数据集。该数据集中只包含一张表。无记录返回或错误时返回 null。</returns>
        public virtual DataSet Query( String fieldList )
        {
            return Query( fieldList, -1 );
        }

        /// <summary>
        /// 将用枚举表示的比较操作符转换为相应的 SQL 操作符
        /// </summary>
        /// <param name="opt">ECompareOperator 对象</param>
        /// <returns>操作符的字符串表示</returns>
        protected virtual String GetCompareOperator( ECompareOperator opt )
        {
            // Any other operator maps to an empty string.
            switch( opt )
            {
                case ECompareOperator.Equal: return "=";
                case ECompareOperator.NotEqual: return "<>";
                case ECompareOperator.GreaterThan: return ">";
                case ECompareOperator.GreaterThanEqual: return ">=";
                case ECompareOperator.LessThan: return "<";
                case ECompareOperator.LessThanEqual: return "<=";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 获得指定的条件的 SQL 表示
        /// </summary>
        /// <param name="cond">条件属性</param>
        /// <returns></returns>
        protected virtual String GetConditionSql( CCondition cond )
        {
            if( cond == null )
                return "";
            StringBuilder sBuffer = new StringBuilder( 50 );
            // A ValueList of three values on Id gives (Id in (@Id_Value0,@Id_Value1,@Id_Value2));
            // unknown condition types give an empty string.
            switch( cond.ConditionType )
            {
                case EConditionType.Compare:
                    // Placeholders are named after the field. Compare gives "(Age>=@Age)", and
                    // Range uses @Age_MinValue and @Age_MaxValue. AddQueryParameters adds the
                    // values in this same order.
                    sBuffer.AppendFormat( "({0}{1}@{0})", cond.FieldName, GetCompareOperator( cond.CompareOperator ) );
                    break;
                case EConditionType.Range:
                    sBuffer.AppendFormat( "({0} between @{0}_MinValue and @{0}_MaxValue)", cond.FieldName );
                    break;
                case EConditionType.ValueList:
                    sBuffer.AppendFormat( "({0} in (@{0}_Value0", cond.FieldName );
                    for( int i=1; i<cond.ValueList.Length; i++ )
                        sBuffer.AppendFormat( ",@{0}_Value{1}", cond.FieldName, i );
                    sBuffer.Append( "))" );
                    break;
                case EConditionType.NullValue:
                    sBuffer.AppendFormat( "({0} is null)", cond.FieldName );
                    break;
                case EConditionType.Fuzzy:
                    // The fuzzy text goes into the SQL itself, not a parameter, with each single
                    // quote doubled; a null FuzzyValue becomes empty through the + ""
                    // concatenation.
                    sBuffer.AppendFormat( "({0} like '%{1}%')", cond.FieldName, ( cond.FuzzyValue + "" ).Replace( "'", "''" ) );
                    break;
                default:
                    return "";
            }
            // UseNot wraps the finished condition, e.g. (not (Age>=@Age)).
            if( cond.UseNot )
                return string.Format( "(not {0})", sBuffer.ToString() );
            else
                return sBuffer.ToString();
        }

        /// <summary>
        /// 获得单个条件组合的 SQL 表示
        /// </summary>
        /// <param name="grp">组合属性</param>
        /// <returns></returns>
        protected virtual String GetConditionGroupSql( CConditionGroup grp )
        {
            // A null or empty group writes nothing.
            if( grp == null || grp.Conditions == null || grp.Conditions.Count == 0 )
                return "";
            StringBuilder sBuffer = new StringBuilder( "(", 200 );
            sBuffer.Append( GetConditionSql( grp.Conditions[0] ) );
            for( int i=1; i<grp.Conditions.Count; i++ )
            {
                // The first condition's relation is not written; each later one's joins it to the
                // previous condition, and any value other than R_And becomes or.
                if( grp.Conditions[i].ConditionRelation == EConditionRelation.R_And )
                    sBuffer.Append( " and " );
                else
                    sBuffer.Append( " or " );
                sBuffer.Append( GetConditionSql( grp.Conditions[i] ) );
            }
            sBuffer.Append( ")" );
            // Non-empty group text is wrapped in parentheses, so and/or inside a group bind before
            // the relations between groups.
            if( grp.UseNot )
                return string.Format( "(not {0})", sBuffer.ToString() );
            else
                return sBuffer.ToString();
        }

        /// <summary>
        /// 按 GetSelectSql 写入占位符的顺序列出查询参数
        /// </summary>
        /// <param name="addParameter">接收每个参数名和参数值的方法</param>
        protected void AddQueryParameters( Action<String, object> addParameter )
        {
            // Every group is visited, including empty ones, which add nothing.
            for( int k=0; k<myCond.Count; k++ )
            {
                for( int i=0; i<myCond[k].Conditions.Count; i++ )
                {
                    CCondition cond = myCond[k].Conditions[i];
                    // NullValue and Fuzzy add no parameters, matching GetConditionSql, which
                    // writes no placeholder for them.
                    switch( cond.ConditionType )
                    {
                        case EConditionType.Compare:
                            addParameter( string.Format( "@{0}", cond.FieldName ), cond.CompareValue );
                            break;
                        case EConditionType.Range:
                            addParameter( string.Format( "@{0}_MinValue", cond.FieldName ), cond.MinValue );
                            addParameter( string.Format( "@{0}_MaxValue", cond.FieldName ), cond.MaxValue );
                            break;
                        case EConditionType.ValueList:
                            // One value per list entry, named with its index to match the
                            // placeholders from GetConditionSql.
                            for( int j=0; j<cond.ValueList.Length; j++ )
                                addParameter( string.Format( "@{0}_Value{1}", cond.FieldName, j ), cond.ValueList[j] );
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 获得 SELECT 语句
        /// </summary>
        /// <returns></returns>
        protected virtual String GetSelectSql( String fieldList, int top=-1 )
        {
            StringBuilder sBuffer = new StringBuilder( "select ", 200 );
            // top is written only when positive.
            if( top > 0 )
                sBuffer.AppendFormat( " top {0} ", top );
            sBuffer.AppendFormat( "{0} from {1}", fieldList, TableName );
            // Empty groups write nothing and are skipped, so the first group that holds
            // conditions starts the where clause.
            int iFirst = myCond.FindIndex( grp => grp.Conditions.Count > 0 );
            if( iFirst >= 0 )
            {
                sBuffer.Append( " where " );
                sBuffer.Append( GetConditionGroupSql( myCond[iFirst] ) );
                for( int i=iFirst+1; i<myCond.Count; i++ )
                {
                    if( myCond[i].Conditions.Count == 0 )
                        continue;
                    // A later group's relation joins it to the previous non-empty group; the first
                    // group's relation is never written.
                    if( myCond[i].ConditionRelation == EConditionRelation.R_And )
                        sBuffer.Append( " and " );
                    else
                        sBuffer.Append( " or " );
                    sBuffer.Append( GetConditionGroupSql( myCond[i] ) );
                }
            }
            sBuffer.Append( ";" );
            return sBuffer.ToString();
        }
    }
}
