/*
 * Declares a query builder bound to an engine and table: conditions, singly or in groups, are
 * collected and then Query returns the matching rows as a DataSet. The delegate creates such a
 * builder for an engine and table name.
 */
using System;
using System.Data;

namespace zenbetec
{
    public delegate IDbQuery DDbQueryObjectBuilder(IDbEngine dbe, string tableName);

    public enum ECompareOperator
    {
        Unknow = 0,
        Equal = 1, NotEqual, GreaterThan, GreaterThanEqual, LessThan, LessThanEqual
    }

    public enum EConditionType
    {
        Unknow = 0,
        Compare = 1, Range, ValueList, Fuzzy, NullValue
    }

    public enum EConditionRelation
    {
        /// <summary>
        /// No member is 0, so a default-initialized relation matches neither And nor Or.
        /// </summary>
        R_And = 1, R_Or
    }

    public interface IDbQuery
    {
        IDbEngine DbEngine { get; set; }
        string TableName { get; }
        /// <summary>
        /// A condition added without a relation is joined with And.
        /// </summary>
        void AddCondition(CCondition cond, EConditionRelation groupRelation = EConditionRelation.R_And);
        void AddConditionGroup(CConditionGroup cond);
        DataSet Query(string fieldList, int top);
        DataSet Query(string fieldList);
    }
}
