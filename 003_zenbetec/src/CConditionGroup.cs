/*
 * Holds a list of conditions joined by each condition's own relation, an optional not over the
 * whole group, and the relation that joins this group to the previous one in
 * CDbQueryBase.GetSelectSql.
 */
using System.Collections.Generic;

namespace zenbetec
{
    /// <summary>
    /// 条件组合类
    /// </summary>
    public class CConditionGroup
    {
        private EConditionRelation myRelation;
        private bool myUseNot;
        private List<CCondition> myCondList;

        public CConditionGroup( EConditionRelation relation=EConditionRelation.R_And )
        {
            // The list starts empty and the relation defaults to and.
            Conditions = new List<CCondition>();
            ConditionRelation = relation;
        }

        /// <summary>
        /// 当前条件组里的各个条件的相互关系
        /// </summary>
        public EConditionRelation ConditionRelation { get => myRelation; set => myRelation = value; }
        /// <summary>
        /// 是否使用逻辑非运算
        /// </summary>
        public bool UseNot { get => myUseNot; set => myUseNot = value; }
        /// <summary>
        /// 条件列表
        /// </summary>
        public List<CCondition> Conditions { get => myCondList; set => myCondList = value; }
    }
}
