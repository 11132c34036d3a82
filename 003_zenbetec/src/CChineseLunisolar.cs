/*
 * Converts a Gregorian date and time into Chinese lunisolar calendar parts with the framework's
 * ChineseLunisolarCalendar, and names them from fixed Chinese tables. CalcDate fills all cached
 * fields in one pass. Every constructor and the Date setter go through it, so the fields describe
 * the current date. The getters only read those fields: numbers come straight from the calendar,
 * names are table lookups that use those numbers as indexes, and the month getters shift
 * leap-month numbering back to traditional month numbers.
 */
using System;

namespace zenbetec {
  public class CChineseLunisolar {
    private DateTime myDate;
    private int mySexagenaryYear;
    private int myTerrestrialBranch;
    private int myMonth;
    private int myLeapMonth;
    private int myDay;

    /// <summary>
    /// Indexed by the hour 0..23, with each two-hour period starting at an odd hour: hours 23 and 0
    /// both give 子, and hour 13 gives 未.
    /// </summary>
    private static string[] arrShiChen = {
      "子", "丑", "丑", "寅", "寅", "卯", "卯", "辰", "辰", "巳", "巳","午",
      "午", "未","未", "申", "申", "酉", "酉", "戌", "戌", "亥", "亥", "子"
    };

    //干支
    private static string[] yearNames = new string[] {
      "", "甲子", "乙丑", "丙寅", "丁卯", "戊辰", "己巳", "庚午", "辛未", "壬申", "癸酉",
      "甲戌", "乙亥", "丙子", "丁丑", "戊寅", "己卯", "庚辰", "辛巳", "壬午", "癸未",
      "甲申", "乙酉", "丙戌", "丁亥", "戊子", "己丑", "庚寅", "辛卯", "壬辰", "癸巳",
      "甲午", "乙未", "丙申", "丁酉", "戊戌", "己亥", "庚子", "辛丑", "壬寅", "癸卯",
      "甲辰", "乙巳", "丙午", "丁未", "戊申", "己酉", "庚戌", "辛亥", "壬子", "癸丑",
      "甲寅", "乙卯", "丙辰", "丁巳", "戊午", "己未", "庚申", "辛酉", "壬戌", "癸亥"
    };

    //农历月份
    private static string[] monthNames = new string[] {
      "", "正月", "二月", "三月", "四月",
      "五月", "六月", "七月", "八月", "九月", "十月", "冬月", "腊月"
    };

    //农历日
    private static string[] dayNames = new string[] {
      "", "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十",
      "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十",
      "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十"
    };

    //生肖
    private static string[] animalNames = new string[] {
        "", "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪"
    };

    #region 农历
    private void CalcDate(DateTime dt) {
      myDate = dt;
      // These calendar calls throw for dates outside the range the framework calendar supports.
      var cls = new System.Globalization.ChineseLunisolarCalendar();
      mySexagenaryYear = cls.GetSexagenaryYear(myDate);
      myTerrestrialBranch = cls.GetTerrestrialBranch(mySexagenaryYear);
      myMonth = cls.GetMonth(myDate);
      // GetLeapMonth takes a lunar year and returns 0 when that year has no leap month. A January
      // or February date whose lunar month is 10 or later still lies in the lunar year that began
      // in the previous Gregorian year, so that year's leap month is used.
      if(myDate.Month < 3 && myMonth > 9) myLeapMonth = cls.GetLeapMonth(myDate.Year - 1);
      else myLeapMonth = cls.GetLeapMonth(myDate.Year);
      myDay = cls.GetDayOfMonth(myDate);
    }

    public CChineseLunisolar(DateTime dt) {
      CalcDate(dt);
    }
    public CChineseLunisolar() : this(DateTime.Now) {
    }
    public CChineseLunisolar(int iYear, int iMonth, int iDay, int iHour = 0, int iMinute = 0, int iSecond = 0)
      : this(new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond)) {
    }

    public DateTime Date {
      get { return myDate; }
      set { CalcDate(value); }
    }

    /// <summary>
    /// Position 1..60 in the sexagenary cycle, used directly as the yearNames index; element 0 of
    /// every name table is an empty placeholder.
    /// </summary>
    public int Year { get { return mySexagenaryYear; } }

    public string YearName { get { return yearNames[mySexagenaryYear]; } }

    /// <summary>
    /// Earthly branch 1..12, used as the animalNames index.
    /// </summary>
    public int Animal { get { return myTerrestrialBranch; } }

    public string AnimalName { get { return animalNames[myTerrestrialBranch]; } }

    /// <summary>
    /// The month's number: GetMonth counts a leap month as its own month, so from the leap month
    /// onward one is taken off, and a leap month has the number of the month it repeats. With leap
    /// month 5 (闰四月), months 5 and 4 are both 4, and month 9 is 8 (八月).
    /// </summary>
    public int Month { get { return myLeapMonth > 0 && myMonth >= myLeapMonth ? myMonth - 1 : myMonth; } }

    public string MonthName {
      get {
        // With leap month 5, month 4 gives 四月, month 5 gives 闰四月, and month 13 gives
        // monthNames[12], 腊月.
        if(myLeapMonth == 0 || myMonth < myLeapMonth)
          return monthNames[myMonth];
        else if(myMonth == myLeapMonth)
          return "闰" + monthNames[myMonth - 1];
        else
          return monthNames[myMonth - 1];
      }
    }

    public int Day { get { return myDay; } }

    /// <summary>
    /// Day 1..30 indexes dayNames directly.
    /// </summary>
    public string DayName { get { return dayNames[myDay]; } }

    /// <summary>
    /// In a year without a leap month myLeapMonth is 0, which GetMonth never returns, so this is
    /// false.
    /// </summary>
    public bool IsLeapMonth { get { return myMonth == myLeapMonth; } }

    public string ShiChen {
      get { return string.Format("{0}时", arrShiChen[myDate.Hour]); }
    }
    #endregion

    public override string ToString() {
      return string.Format("农历 {0}({1})年 {2}{3}", YearName, AnimalName, MonthName, DayName);
    }
  }
}
