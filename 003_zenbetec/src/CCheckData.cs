/*
 * Runs stateless checks on strings and values. It has character tests for CJK ideographs, parse
 * tests for numbers and dates, and regular-expression format tests for e-mail addresses, mobile
 * numbers, identity numbers and user names. It also has inclusive range tests and clamping for the
 * numeric types. The object overloads and the generic InRange convert through the CC converters,
 * while the typed overloads compare directly.
 */
using System;
using System.Text.RegularExpressions;

namespace zenbetec {
  ///<summary>数据检查</summary>
  public static class CCheckData {
    /// <summary>
    /// Tests the single UTF-16 code unit against U+4E00..U+9FFF, so any character outside that span
    /// fails, including those stored as surrogate pairs.
    /// </summary>
    public static bool IsChineseCharacter(char ch) {
      return ch >= 0x4e00 && ch <= 0x9fff;
    }

    ///<summary>判断指定的Unicode字符是否是汉字</summary>
    public static bool IsChineseCharacterByBlock(char ch) {
      // Checks the char against the named Unicode block rather than numeric bounds.
      string regexString = @"\p{IsCJKUnifiedIdeographs}";
      return Regex.IsMatch(ch.ToString(), regexString);
    }

    ///<summary>检测是否全部是汉字</summary>
    public static bool IsChinese(string s) {
      // An empty string has nothing to reject and returns true; a null string throws at
      // ToCharArray.
      char[] chArr = s.ToCharArray();
      for(int i = 0; i < chArr.Length; i++) {
        if(!IsChineseCharacter(chArr[i])) return false;
      }
      return true;
    }

    public static bool IsNumeric(string s) {
      decimal xDec;
      // decimal.TryParse uses the current culture's number format, so group separators can pass
      // and values beyond the decimal range fail.
      return decimal.TryParse(s, out xDec);
    }

    public static bool IsNumeric(object obj) { return CC.ToDecNullable(obj) != null; }

    public static bool IsDate(string s) {
      DateTime dt;
      // Parsed with the current culture, so the same text can pass or fail depending on the
      // machine's settings.
      return DateTime.TryParse(s, out dt);
    }

    public static bool IsDate(object obj) { return CC.ToDateNullable(obj) != null; }

    // 检查输入是否是有效的Email地址
    public static bool IsEmailAddr(string s) {
      // Requires a letter or digit first, word characters with optional dots in the local part,
      // and at least one dot after the @. In .NET, \w also admits underscores and non-ASCII
      // letters.
      string regString = @"^[a-zA-Z0-9](\w+\.)*\w+@(\w+\.)+\w+$";
      return Regex.IsMatch(s, regString);
    }

    // 检查输入是否是有效的手机号码
    public static bool IsMobilePhoneNumber(string s) {
      // Exactly 11 digits starting with 1; spaces, signs or a country prefix make it fail.
      string regString = @"^1[0-9]{10}$";
      return Regex.IsMatch(s, regString);
    }

    // 检查输入是否是有效的身份证号码
    public static bool IsIdCardNumber(string s) {
      // Fixes 18 characters: a nonzero first digit, a 1 or 2 at position 7, then digits, with X
      // allowed only in the last place.
      string sRegExp = @"^[1-9][0-9]{5}[1-2][0-9]{10}[0-9X]$";
      if(!Regex.IsMatch(s, sRegExp)) return false;
      char[] chs = s.ToCharArray();
      // Each of the first 17 characters goes through CC.ToInt, is weighted and summed, and the sum
      // mod 11 indexes flgs for the expected last character. For example, a total of 145 leaves
      // 145 % 11 = 2, so the 18th character must be X.
      int[] coef = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
      int total = 0;
      for(int i = 0; i < coef.Length; i++) {
        total += CC.ToInt(chs[i]) * coef[i];
      }
      int rem = total % 11;
      char[] flgs = new char[] { '1', '0', 'X', '9', '8', '7', '6', '5', '4', '3', '2' };
      return chs[17] == flgs[rem];
    }

    // 检查字符串是否是有效用户名
    public static bool IsUserName(string s) {
      // A letter followed by 5 to 14 word characters, so 6 to 15 characters in all.
      string sRegExp = @"^[a-zA-Z]\w{5,14}$";
      return Regex.IsMatch(s, sRegExp);
    }

    public static bool InRange<T>(T val, T min, T max) {
      // If any of the three cannot be converted, the result is false rather than an exception;
      // both bounds are inclusive.
      decimal? dec = CC.ToDecNullable(val), dmin = CC.ToDecNullable(min), dmax = CC.ToDecNullable(max);
      if(dec == null || dmin == null || dmax == null) return false;
      return dec >= dmin && dec <= dmax;
    }

    public static bool InRange(int val, int min, int max) { return val >= min && val <= max; }

    public static bool InRange(long val, long min, long max) { return val >= min && val <= max; }

    public static bool InRange(float val, float min, float max) { return val >= min && val <= max; }

    public static bool InRange(double val, double min, double max) { return val >= min && val <= max; }

    public static bool InRange(decimal val, decimal min, decimal max) { return val >= min && val <= max; }

    /// <summary>
    /// Expects min &lt;= max: the min test runs first, so with reversed bounds a value below min
    /// comes back as min.
    /// </summary>
    public static int Clamp(int val, int min, int max) {
      if(val < min) return min;
      else if(val > max) return max;
      else return val;
    }

    public static long Clamp(long val, long min, long max) {
      if(val < min) return min;
      else if(val > max) return max;
      else return val;
    }

    /// <summary>
    /// NaN fails both comparisons and is returned unchanged; the double overload behaves the same.
    /// </summary>
    public static float Clamp(float val, float min, float max) {
      if(val < min) return min;
      else if(val > max) return max;
      else return val;
    }

    public static double Clamp(double val, double min, double max) {
      if(val < min) return min;
      else if(val > max) return max;
      else return val;
    }

    public static decimal Clamp(decimal val, decimal min, decimal max) {
      if(val < min) return min;
      else if(val > max) return max;
      else return val;
    }
  }
}
