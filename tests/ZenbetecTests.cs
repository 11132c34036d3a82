/*
 * Exercises the zenbetec helpers through xUnit facts: the name-value data collection and its typed
 * reads, copying, the Access, CSql and Excel string builders, date-range conditions, calendar
 * extensions for weeks, quarters, holidays and the lunisolar calendar, and the CCheckData
 * validators. Each fact builds its own inputs, so no state is shared and the facts may run in any
 * order. The expected strings fix exact output formats, including spacing, trailing semicolons and
 * parameter names, so any formatting change in a builder breaks these tests.
 */
using System;
using zenbetec;
using Xunit;

namespace Tests
{
    public class ZenbetecTests
    {
        [Fact]
        public void DataCollectionAddsReplacesAndConvertsValues()
        {
            CDataCollection data = new CDataCollection("Age", "42");
            // Add on an existing name replaces its value, while Append adds a second Name entry;
            // the count of 5 is Age, two Name entries, Digit and Born.
            data.Add("Age", "43");
            data.Append("Name", DBNull.Value);
            data.Append("Name", "dup");
            data.Add("Digit", '7');
            data.Add("Born", "2020-01-02");
            Assert.Equal(5, data.Count);
            Assert.Equal(43, data.GetItem("Age").IntValue);
            Assert.Equal(43m, data.GetItem("Age").DecValue);
            // GetItem returns the first Name entry, the DBNull one, which reads as 0 and a null
            // string instead of throwing.
            Assert.True(data.GetItem("Name").IsDbNull);
            Assert.Equal(0, data.GetItem("Name").IntValue);
            Assert.Null(data.GetItem("Name").StrValue);
            // A char digit converts to its digit value 7, not its character code.
            Assert.Equal(7L, data.GetItem("Digit").LngValue);
            Assert.Equal(new DateTime(2020, 1, 2), data.GetItem("Born").DateValue);
            // A missing name gives an empty item rather than null, while Remove with a missing
            // name returns null.
            Assert.True(data.GetItem("Missing").IsEmpty);
            Assert.Null(data.Remove("Missing"));
            // Order is Age, Name, Name, Digit, Born; removing index 0 shifts Digit from 3 to 2.
            Assert.Equal("Age", data.Remove(0).Name);
            Assert.Equal(2, data.Find("Digit"));
        }

        [Fact]
        public void ConversionsGiveDefaultOrNullWhenValueDoesNotConvert()
        {
            Assert.Equal(0, CC.ToInt("abc"));
            Assert.Equal(0, CC.ToInt(null));
            Assert.Equal(0, CC.ToInt('x'));
            Assert.Equal(300, CC.ToInt(300L));
            Assert.Equal((byte)0, CC.ToByte(300));
            Assert.True(CC.ToBool("true"));
            Assert.Equal('a', CC.ToChar("a"));
            Assert.Equal(default(DateTime), CC.ToDate(DBNull.Value));
            Assert.Equal(1.5m, CC.ToDecNullable("1.5"));
            Assert.Null(CC.ToDecNullable("1.5x"));
            Assert.Null(CC.ToDecNullable(DBNull.Value));
            Assert.Null(CC.ToDateNullable("not a date"));
            Assert.Equal("7C4A8D09CA3762AF61E59520943DC26494F8941B", CC.GetSha1("123456"));
        }

        [Fact]
        public void CopiedCollectionDoesNotChangeItsSource()
        {
            CDataCollection src = new CDataCollection("Tags", new[] { "a", "b" });
            src.Append("Name", "Tom");
            src.Append("Note", DBNull.Value);
            // The copy must not share values with its source: the edits below, including one
            // inside the array, leave src unchanged.
            CDataCollection copy = new CDataCollection(src);
            Assert.True(copy.GetItem("Note").IsDbNull);
            copy[1].Value = "Mary";
            ((string[])copy[0].Value)[0] = "z";
            copy.Add("New", 1);
            Assert.Equal("Tom", src.GetValue("Name"));
            Assert.Equal(new[] { "a", "b" }, (string[])src.GetValue("Tags"));
            Assert.Equal(3, src.Count);
            // A null source still yields a collection whose index 0 returns an item with an empty
            // name.
            Assert.Empty(new CDataCollection((CDataCollection)null).GetItem(0).Name);
        }

        [Fact]
        public void AccessBuildsConnectionStringsAndSql()
        {
            // Omitting the password leaves an empty password entry in the string.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=a.mdb;Jet OLEDB:Database Password=;",
                CAccess.GetCnnStr2003("a.mdb"));
            Assert.Equal("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=a.accdb;Jet OLEDB:Database Password=pw;",
                CAccess.GetCnnStr2007("a.accdb", "pw"));

            CDataCollection cond = new CDataCollection("A", 1);
            cond.Append("B", 2);
            // Conditions become name=@name joined by and, the extra text is wrapped in
            // parentheses, and -1 adds no top clause.
            Assert.Equal("select * from T where A=@A and B=@B and (C>1);", CAccess.GetSelectSql("T", "*", cond, -1, "C>1"));
            // With null conditions only the extra text forms the where clause.
            Assert.Equal("select top 3 Id from T where C>1;", CAccess.GetSelectSql("T", "Id", null, 3, "C>1"));
            // An empty collection and a top of 0 give a plain select.
            Assert.Equal("select * from T;", CAccess.GetSelectSql("T", "*", new CDataCollection(), 0));
            Assert.Equal("insert into T(A,B) values(@A,@B);", CAccess.GetInsertSql("T", "Id", cond));
            Assert.Equal("delete from T where A=@A and B=@B;", CAccess.GetDeleteSql("T", "Id", cond));
            // The prefix goes on the where parameter names, so @cond_Id cannot clash with the @A
            // and @B set parameters.
            Assert.Equal("update T set A=@A,B=@B where Id=@cond_Id;",
                CAccess.GetUpdateSql("T", cond, new CDataCollection("Id", 5), "cond_"));
            // Null or empty collections give an empty string instead of incomplete SQL.
            Assert.Equal("", CAccess.GetInsertSql("T", "Id", null));
            Assert.Equal("", CAccess.GetDeleteSql("T", "Id", new CDataCollection()));
            Assert.Equal("", CAccess.GetUpdateSql("T", cond, null));
        }

        [Fact]
        public void SqlSelectHasTopConditionsAndExtraText()
        {
            Assert.Equal("select top 1 Id from T where A=@A and (Id<>5);",
                CSql.GetSelectSql("T", "Id", new CDataCollection("A", 1), 1, "Id<>5"));
        }

        [Fact]
        public void ExcelConnectionStringsNameProviderAndHeader()
        {
            // The bool sets HDR, and leaving it out gives HDR=No; both strings keep IMEX=2 and the
            // line break before Extended Properties.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=a.xls;\r\nExtended Properties='Excel 8.0;HDR=Yes;IMEX=2;';",
                CExcel.GetCnnStr2003("a.xls", true));
            Assert.Equal("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=a.xlsx;\r\nExtended Properties='Excel 12.0;HDR=No;IMEX=2;';",
                CExcel.GetCnnStr2007("a.xlsx"));
        }

        [Fact]
        public void DateRangeConditionSwapsAndCoversWholeDays()
        {
            // The bounds are passed later first; the condition swaps them, truncates the minimum
            // to midnight and extends the maximum to 23:59:59 of its day.
            CCondition cond = CCondition.CreateDateRangeCondition("D",
                new DateTime(2024, 3, 5, 14, 20, 0), new DateTime(2024, 3, 3, 9, 0, 0));
            Assert.Equal(EConditionType.Range, cond.ConditionType);
            Assert.Equal(new DateTime(2024, 3, 3), cond.MinValue);
            Assert.Equal(new DateTime(2024, 3, 5, 23, 59, 59), cond.MaxValue);
        }

        [Fact]
        public void WeeksStartOnSundayAndQuartersFollowMonths()
        {
            // 1 Jan 2026 is a Thursday, so Sunday 4 Jan begins week 2.
            Assert.Equal(1, new DateTime(2026, 1, 3).WeekOfYear());
            Assert.Equal(2, new DateTime(2026, 1, 4).WeekOfYear());
            // Each following Sunday starts a new week, so one week later gives week 3.
            Assert.Equal(3, new DateTime(2026, 1, 11).WeekOfYear());
            // 1 Nov 2026 is a Sunday.
            Assert.Equal(1, new DateTime(2026, 11, 7).WeekOfMonth());
            Assert.Equal(2, new DateTime(2026, 11, 8).WeekOfMonth());
            // Month 8 falls in the third quarter, months 7 to 9.
            Assert.Equal(3, new DateTime(2026, 8, 15).Quarter());
        }

        [Fact]
        public void HolidaysAreSolarNthWeekdayLunarAndNewYearsEve()
        {
            Assert.Equal("元旦", new DateTime(2026, 1, 1).GetHolidayName());
            // This holiday is matched by weekday rule: the second Sunday of May is named, the
            // first Sunday gets an empty string.
            Assert.Equal("母亲节", new DateTime(2026, 5, 10).GetHolidayName());
            Assert.Equal("", new DateTime(2026, 5, 3).GetHolidayName());
            Assert.Equal("春节", new DateTime(2026, 2, 17).GetHolidayName());
            // The lunar new year and the day before it are both named, so lunar dates must convert
            // correctly across the year boundary.
            Assert.Equal("除夕", new DateTime(2026, 2, 16).GetHolidayName());
            // 2020 has a leap fourth month, and the Mid-Autumn Festival fell on National Day.
            Assert.Equal("国庆,中秋节", new DateTime(2020, 10, 1).GetHolidayName(","));
            Assert.Equal("", new DateTime(2020, 9, 2).GetHolidayName());
        }

        [Fact]
        public void LunisolarNamesYearAnimalMonthDayAndLeapMonth()
        {
            // Hour 23 already falls in the first double-hour, which spans midnight.
            CChineseLunisolar lunar = new CChineseLunisolar(2026, 2, 17, 23);
            Assert.Equal("农历 丙午(马)年 正月初一", lunar.ToString());
            Assert.Equal("子时", lunar.ShiChen);
            // Before the new year the date still belongs to the old lunar year.
            Assert.Equal("农历 乙巳(蛇)年 腊月廿九", new CChineseLunisolar(2026, 2, 16).ToString());

            // A date inside a leap month sets IsLeapMonth and prefixes the month name.
            CChineseLunisolar leap = new CChineseLunisolar(new DateTime(2020, 5, 23));
            Assert.True(leap.IsLeapMonth);
            Assert.Equal("闰四月初一", leap.MonthName + leap.DayName);
            CChineseLunisolar after = new CChineseLunisolar(new DateTime(2020, 10, 1));
            Assert.False(after.IsLeapMonth);
            // Month stays 8 after the leap month, so the leap month does not shift later month
            // numbers.
            Assert.Equal(8, after.Month);
            Assert.Equal("八月十五", after.MonthName + after.DayName);
        }

        [Fact]
        public void CheckDataValidatesIdCardsAndOtherInput()
        {
            // The final character is a check character: uppercase X passes, a wrong one fails,
            // lowercase x is rejected, and 16 digits fail.
            Assert.True(CCheckData.IsIdCardNumber("11010519491231002X"));
            Assert.False(CCheckData.IsIdCardNumber("110105194912310021"));
            Assert.False(CCheckData.IsIdCardNumber("11010519491231002x"));
            Assert.False(CCheckData.IsIdCardNumber("1101051949123100"));

            Assert.True(CCheckData.IsChinese("汉字"));
            Assert.False(CCheckData.IsChinese("汉a"));
            Assert.True(CCheckData.IsEmailAddr("tom.lee@example.com"));
            Assert.False(CCheckData.IsEmailAddr("tom@"));
            Assert.True(CCheckData.IsMobilePhoneNumber("13800138000"));
            // The ten-digit number starting with 2 fails, while the eleven-digit one starting with
            // 1 passes.
            Assert.False(CCheckData.IsMobilePhoneNumber("2380013800"));
            Assert.True(CCheckData.IsUserName("tom_lee"));
            // A user name that starts with a digit is rejected.
            Assert.False(CCheckData.IsUserName("1tomlee"));
            Assert.True(CCheckData.IsNumeric((object)"3.5"));
            Assert.False(CCheckData.IsDate((object)"tomorrow"));
            // "5" passes although it sorts after "10" as text, so the range check is not plain
            // string ordering; "x" fails.
            Assert.True(CCheckData.InRange<string>("5", "1", "10"));
            Assert.False(CCheckData.InRange<string>("x", "1", "10"));
            // A value above the range is capped at the upper bound.
            Assert.Equal(10, CCheckData.Clamp(12, 1, 10));
        }
    }
}
