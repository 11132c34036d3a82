/*
 * Describes one filter on a named field: a comparison, a range, a membership list, a fuzzy match
 * or a null test. Callers cannot construct it directly. Each static factory sets ConditionType
 * together with only the fields that kind uses and leaves the rest at their defaults, so a reader
 * should pick fields by ConditionType. The public setters stay open, so a condition can still be
 * changed after creation.
 */
using System;

namespace zenbetec {
  public class CCondition {
    #region 成员变量

    private EConditionType myConditionType;
    private EConditionRelation myConditionRelation;
    private bool myUseNot;

    private string myFieldName;
    private object myMinValue;
    private object myMaxValue;
    private ECompareOperator myCompareOperator;
    private object myCompareValue;
    private object[] myValueList;
    private string myFuzzyValue;
    #endregion

    #region 成员属性
    public EConditionType ConditionType {
      get { return myConditionType; }
      set { myConditionType = value; }
    }

    public EConditionRelation ConditionRelation {
      get { return myConditionRelation; }
      set { myConditionRelation = value; }
    }

    public bool UseNot {
      get { return myUseNot; }
      set { myUseNot = value; }
    }

    public string FieldName {
      get { return myFieldName; }
      set { myFieldName = value; }
    }

    public object MinValue {
      get { return myMinValue; }
      set { myMinValue = value; }
    }

    public object MaxValue {
      get { return myMaxValue; }
      set { myMaxValue = value; }
    }

    public ECompareOperator CompareOperator {
      get { return myCompareOperator; }
      set { myCompareOperator = value; }
    }

    public object CompareValue {
      get { return myCompareValue; }
      set { myCompareValue = value; }
    }

    public object[] ValueList {
      get { return myValueList; }
      set { myValueList = value; }
    }

    public string FuzzyValue {
      get { return myFuzzyValue; }
      set { myFuzzyValue = value; }
    }
    #endregion

    /// <summary>
    /// Every factory starts here, so new conditions join with R_Or and are not negated unless the
    /// caller changes ConditionRelation or UseNot afterwards.
    /// </summary>
    private CCondition() {
      ConditionRelation = EConditionRelation.R_Or;
      UseNot = false;
    }

    #region 方法
    public static CCondition CreateCompareCondition(string fieldName, 
                     ECompareOperator compareOperator, object compareValue) {
      CCondition cond = new CCondition();
      // Only FieldName, CompareOperator and CompareValue are set; the range, list and fuzzy fields
      // stay null.
      cond.ConditionType = EConditionType.Compare;
      cond.FieldName = fieldName;
      cond.CompareOperator = compareOperator;
      cond.CompareValue = compareValue;
      return cond;
    }

    public static CCondition CreateRangeCondition(string fieldName, 
                                             object minValue, object maxValue) {
      CCondition cond = new CCondition();
      // Bounds are stored as given, with no ordering or type checks.
      cond.ConditionType = EConditionType.Range;
      cond.FieldName = fieldName;
      cond.MinValue = minValue;
      cond.MaxValue = maxValue;
      return cond;
    }

    public static CCondition CreateDateRangeCondition(string fieldName, DateTime startTime, DateTime endTime) {
      // Orders the two times, then widens them to whole days: start to midnight and end to
      // 23:59:59 of its day, with sub-second parts and DateTimeKind dropped. For example, a start
      // at 14:30 on day 5 and an end at 09:00 on day 1 become day 1 00:00:00 through day 5
      // 23:59:59.
      if(startTime > endTime) CC.Swap(ref startTime, ref endTime);
      startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day);
      endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, 23, 59, 59);
      return CreateRangeCondition(fieldName, startTime, endTime);
    }

    public static CCondition CreateValueListCondition(string fieldName, params object[] valueList) {
      CCondition cond = new CCondition();
      cond.ConditionType = EConditionType.ValueList;
      cond.FieldName = fieldName;
      // With params, a call with no values stores an empty array, and passing one object[] stores
      // that same array, so later changes to it show through.
      cond.ValueList = valueList;
      return cond;
    }

    public static CCondition CreateFuzzyCondition(string fieldName, string fuzzyValue) {
      CCondition cond = new CCondition();
      cond.ConditionType = EConditionType.Fuzzy;
      cond.FieldName = fieldName;
      cond.FuzzyValue = fuzzyValue;
      return cond;
    }

    public static CCondition CreateNullValueCondition(string fieldName) {
      CCondition cond = new CCondition();
      // Only the field name is set, since a null test needs no operand.
      cond.ConditionType = EConditionType.NullValue;
      cond.FieldName = fieldName;
      return cond;
    }
    #endregion
  }
}
