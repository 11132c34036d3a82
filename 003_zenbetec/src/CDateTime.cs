/*
 * Extension methods on DateTime for week numbers, quarters and holiday names, with Sunday as the
 * first day of the week. GetHolidayList checks three public tables: fixed Gregorian dates, the nth
 * weekday of a Gregorian month, and fixed lunar dates through CChineseLunisolar. It also detects
 * the eve of the lunar new year, and GetHolidayName joins the results into one string. The tables
 * are public static fields, so any change to them affects every later lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace zenbetec {
  public class CHoliday {
    public int Month;
    public int Day;
    public string Name;
    public CHoliday(int month, int day, string name) {
      Month = month;
      Day = day;
      Name = name;
    }
  }

  /// <summary>
  /// Describes a holiday as the WeekOfMonth-th occurrence of a weekday in a month; DayOfWeek uses
  /// System.DayOfWeek numbering, with 0 for Sunday.
  /// </summary>
  public class CHoliday1 {
    public int Month;
    public int WeekOfMonth;
    public int DayOfWeek;
    public string Name;
    public CHoliday1(int month, int weekOfMonth, int dayOfWeek, string name) {
      Month = month;
      WeekOfMonth = weekOfMonth;
      DayOfWeek = dayOfWeek;
      Name = name;
    }
  }

  ///<summary>日期与时间扩展方法</summary>
  public static class CDateTime {
    ///<summary>公历节日</summary>
    public static CHoliday[] GregorianHoliday1 = new CHoliday[] {
			new CHoliday(1, 1, "元旦"),
      new CHoliday(10, 1, "国庆"),
      new CHoliday(12, 25, "圣诞节"),
    };

    ///<summary>农历节日</summary>
    public static CHoliday[] LunisolarHoliday = new CHoliday[] {
       new CHoliday(1, 1, "春节"),
       new CHoliday(5, 5, "端午节"),
       new CHoliday(8, 15, "中秋节"),
    };

    public static CHoliday1[] GregorianHoliday2 = new CHoliday1[] {
      new CHoliday1(5, 2, 0, "母亲节"),
      new CHoliday1(6, 3, 0, "父亲节"),
    };

    ///<summary>一年中的第几周</summary>
    public static int WeekOfYear(this DateTime dt) {
      DateTime dt1 = new DateTime(dt.Year, 1, 1);
      // x is the day of the year of the first Sunday: Sunday gives 1, Monday 7, Saturday 2. Days
      // before it form week 1, and that Sunday opens week 2 unless the year starts on a Sunday.
      // For a year starting on a Wednesday, x = 5, day 4 is week 1, day 11 is (11-5)/7+2 = 2 and
      // day 12 is 3.
      int x = (7 - (int)dt1.DayOfWeek) % 7 + 1;
      int d = dt.DayOfYear;
      if(d < x) return 1;
      if(x == 1) return (d - x) / 7 + 1;
      return (d - x) / 7 + 2;
    }

    ///<summary>一个月中的第几周</summary>
    public static int WeekOfMonth(this DateTime dt) {
      DateTime dt1 = new DateTime(dt.Year, dt.Month, 1);
      // Same counting within the month, so a month can reach a sixth week: a 31-day month starting
      // on a Saturday has x = 2, and day 31 gives 29/7+2 = 6.
      int x = (7 - (int)dt1.DayOfWeek) % 7 + 1;
      if(dt.Day < x) return 1;
      if(x == 1) return (dt.Day - x) / 7 + 1;
      return (dt.Day - x) / 7 + 2;
    }

    ///<summary>获取一个月属于的季度 1/2/3/4</summary>
    public static int Quarter(int month) { return 1 + (month - 1) / 3; }

    public static int Quarter(this DateTime dt) { return Quarter(dt.Month); }

    public static List<string> GetHolidayList(this DateTime dt) {
      var lst = new List<string>();
      for(int i = 0; i < GregorianHoliday1.Length; i++) { //公历节日
        if(dt.Month == GregorianHoliday1[i].Month && dt.Day == GregorianHoliday1[i].Day)
          lst.Add(GregorianHoliday1[i].Name);
      }
      for(int i = 0; i < GregorianHoliday2.Length; i++) { //公历节日
        // (Day - 1) / 7 + 1 counts which occurrence of the weekday this is, not WeekOfMonth: days
        // 8 to 14 are the second, so the Sunday among them matches a second-Sunday entry.
        if(dt.Month == GregorianHoliday2[i].Month && (dt.Day - 1) / 7 + 1 == GregorianHoliday2[i].WeekOfMonth
          && dt.DayOfWeek == (DayOfWeek)GregorianHoliday2[i].DayOfWeek)
          lst.Add(GregorianHoliday2[i].Name);
      }
      var lunar = new CChineseLunisolar(dt);
      for(int i = 0; i < LunisolarHoliday.Length; i++) { //阴历节日
        // Skipping leap months keeps a repeated month from producing the same festival twice.
        if(!lunar.IsLeapMonth && lunar.Month == LunisolarHoliday[i].Month && lunar.Day == LunisolarHoliday[i].Day)
          lst.Add(LunisolarHoliday[i].Name);
      }
      // Looks at tomorrow instead of today: if the next day is lunar month 1 day 1, today is the
      // new year's eve, whatever the length of the last lunar month.
      var lunar1 = new CChineseLunisolar(dt.AddDays(1));
      if(lunar1.Month == 1 && lunar1.Day == 1) lst.Add("除夕");
      return lst;
    }

    ///<summary>获取节日名称</summary>
    public static string GetHolidayName(this DateTime dt, string separator = " ") {
      var lst = GetHolidayList(dt);
      if(lst.Count == 0) return "";
      // Starting from the first name puts separators only between names.
      var sb = new StringBuilder(lst[0], 50);
      for(int i = 1; i < lst.Count; i++) sb.AppendFormat("{0}{1}", separator, lst[i]);
      return sb.ToString();
    }
  }
}
