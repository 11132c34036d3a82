/*
 * Exercises the database layer end to end on database files created fresh for each test.
 * AccountBookTests builds the account book schema and goes through application start-up, accounts,
 * passwords, records and the record view. ZenbetecDatabaseTests works on a small person table:
 * engine reads, the default record class, every condition kind of the query class, and the
 * template application's Init. The record and query builders are static settings that tests
 * overwrite, so each test sets the ones it relies on before use.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CAccountBook;
using zenbetec;
using Xunit;
using BookApp = CAccountBook.CApp;
using TemplateApp = zenbetec.appx.CApp;

namespace Tests
{
    /// <summary>
    /// Every test calls InitBook first, so it starts from an empty account book database.
    /// </summary>
    public class AccountBookTests
    {
        /// <summary>
        /// Points the account book at a new database made from its schema and initialises it.
        /// </summary>
        private static void InitBook()
        {
            // The schema script is read from the repository, and CreateDb makes a database file
            // from it and returns that file's path.
            string sFile = TestSupport.CreateDb(File.ReadAllText(TestSupport.RepoFile("001_zenbetec/src/CAccountBook/account_book.sql")));
            BookApp.MainDb = new CAccessEngine(CAccess.GetCnnStr2003(sFile));
            Assert.True(BookApp.Init());
        }

        [Fact]
        public void InitWarnsWithoutDatabaseAndRegistersAccessBuilders()
        {
            // The folder "missing" does not exist, so Init must fail.
            BookApp.MainDb = new CAccessEngine(CAccess.GetCnnStr2003(Path.Combine(Path.GetTempPath(), "missing", "none.mdb")));
            TextWriter old = Console.Error;
            StringWriter err = new StringWriter();
            // Console.Error is swapped for a StringWriter so the warning can be checked, and the
            // finally block restores the old writer even when the assert throws.
            Console.SetError(err);
            try { Assert.False(BookApp.Init()); }
            finally { Console.SetError(old); }
            Assert.Contains("项目数据库错误", err.ToString());

            InitBook();
            // After a successful Init, the static builders produce the Access classes for the
            // account book table and view.
            Assert.IsType<CAccessRecord>(CDbRecord.DbRecordObjectBuilder(BookApp.MainDb, "account_book", "AcctId"));
            Assert.IsType<CAccessQuery>(CDbQuery.DbQueryObjectBuilder(BookApp.MainDb, "v_account_record"));
        }

        [Fact]
        public void AccountsAddFindCheckAndChangePasswords()
        {
            InitBook();
            long iTom = CAcctBook.Add("tom", "secret", "Tom's book");
            long iMary = CAcctBook.Add("mary", "secret", "");
            Assert.True(iTom > 0);
            // Ids grow in insertion order, so Mary, added after Tom, gets the larger id.
            Assert.True(iMary > iTom);
            Assert.True(CAcctBook.Exists("tom"));
            Assert.False(CAcctBook.Exists("john"));
            // The stored password is the SHA-1 text of the plain password, not the password
            // itself.
            Assert.Equal(CC.GetSha1("secret"), new CAcctBook().Load(iTom).GetItem("AcctPwd").StrValue);

            Assert.True(CAcctBook.CheckPwd(iTom, "secret"));
            Assert.False(CAcctBook.CheckPwd(iTom, "Secret"));
            Assert.False(CAcctBook.ModifyPwd(iTom, "wrong", "new", "new"));
            // A new password and confirmation that differ are refused, just as a wrong old
            // password is. The next line shows that neither failed attempt changed the password.
            Assert.False(CAcctBook.ModifyPwd(iTom, "secret", "new", "other"));
            Assert.True(CAcctBook.CheckPwd(iTom, "secret"));
            Assert.True(CAcctBook.ModifyPwd(iTom, "secret", "new", "new"));
            Assert.True(CAcctBook.CheckPwd(iTom, "new"));
            Assert.False(CAcctBook.CheckPwd(iTom, "secret"));
            // Changing Tom's password leaves Mary's password untouched.
            Assert.True(CAcctBook.CheckPwd(iMary, "secret"));
        }

        [Fact]
        public void RecordsSaveLoadFindDeleteAndShowInView()
        {
            InitBook();
            long iTom = CAcctBook.Add("tom", "pw", "");
            long iMary = CAcctBook.Add("mary", "pw", "");
            CAcctRec rec = new CAcctRec();
            long iRec = rec.Save(new CDataCollection("AcctId", iTom));
            // Data without a RecId inserts a new record on each call, so iRec and iRec2 are two
            // different records for Tom.
            long iRec2 = rec.Save(new CDataCollection("AcctId", iTom));
            Assert.True(iRec > 0);

            CDataCollection data = new CDataCollection("RecId", iRec2);
            data.Append("AcctId", iMary);
            // With RecId present, Save updates that record instead of inserting, and returns the
            // same id.
            Assert.Equal(iRec2, rec.Save(data));
            Assert.Equal(iMary, rec.Load(iRec2).GetItem("AcctId").LngValue);
            Assert.Equal(iRec2, rec.Find(new CDataCollection("AcctId", iMary)));

            CAcctRecQuery query = new CAcctRecQuery();
            // AcctName is not stored in the record table. The condition works because the
            // v_account_record view behind CAcctRecQuery supplies that column.
            query.AddCondition(CCondition.CreateCompareCondition("AcctName", ECompareOperator.Equal, "mary"));
            DataTable tbl = query.Query("*").Tables[0];
            Assert.Equal(iRec2, CC.ToLng(tbl.Rows.Cast<DataRow>().Single()["RecId"]));
            // With no conditions, the query returns both records, and only the two listed columns
            // are asked for.
            Assert.Equal(2, new CAcctRecQuery().Query("RecId, AcctName").Tables[0].Rows.Count);

            Assert.Equal(1, rec.Delete(iRec2));
            // After the delete, Find gives 0 and Load gives null for the removed id, while the
            // other record is still found.
            Assert.Equal(0, rec.Find(iRec2));
            Assert.Null(rec.Load(iRec2));
            Assert.Equal(iRec, rec.Find(iRec));
        }
    }

    public class ZenbetecDatabaseTests
    {
        /// <summary>
        /// The view v_adult keeps only people aged 18 or more, so from the rows below it holds Tom
        /// and O'Neil.
        /// </summary>
        private const string Schema =
            "create table person (Id integer primary key autoincrement, Name text, Age integer, Born datetime);" +
            "create view v_adult as select Id, Name from person where Age >= 18;";

        /// <summary>
        /// A database with Tom 30, Mary 17, O'Neil 45 and Jack with no age.
        /// </summary>
        private static IDbEngine CreateEngine()
        {
            // The autoincrement column gives ids 1 to 4 in insert order: Tom 1, Mary 2, O'Neil 3,
            // Jack 4. The doubled quote inserts the name O'Neil.
            string sFile = TestSupport.CreateDb(Schema +
                "insert into person(Name, Age, Born) values('Tom', 30, '1996-03-05 10:00:00');" +
                "insert into person(Name, Age, Born) values('Mary', 17, '2009-07-01 00:00:00');" +
                "insert into person(Name, Age, Born) values('O''Neil', 45, '1981-03-04 23:30:00');" +
                "insert into person(Name, Age, Born) values('Jack', null, null);");
            return new CAccessEngine(CAccess.GetCnnStr2007(sFile));
        }

        [Fact]
        public void EngineReadsValuesRecordsAndDataSets()
        {
            IDbEngine dbe = CreateEngine();
            Assert.True(dbe.Connected);
            // A path that does not exist gives an engine that reports not connected.
            Assert.False(new CAccessEngine(CAccess.GetCnnStr2003("/nonexistent/x.mdb")).Connected);
            Assert.Equal(EDbEngineType.Access, dbe.EngineType);

            Assert.Equal(17, CC.ToInt(dbe.GetValue("person", "Age", new CDataCollection("Name", "Mary"))));
            // GetValue separates three cases: no matching row gives null, a matching row with a
            // NULL field gives DBNull.Value, and an error such as an unknown table gives null as
            // well.
            Assert.Null(dbe.GetValue("person", "Age", new CDataCollection("Name", "Nobody")));
            Assert.Equal(DBNull.Value, dbe.GetValue("person", "Age", new CDataCollection("Name", "Jack")));
            Assert.Null(dbe.GetValue("no_table", "Age", null));

            CDataCollection rec = dbe.GetRecord("person", "Name, Age", new CDataCollection("Id", 1));
            // The fields of the returned record keep the order of the field list.
            Assert.Equal(new[] { "Name", "Age" }, Enumerable.Range(0, rec.Count).Select(i => rec[i].Name));
            Assert.Equal("Tom", rec.GetItem("Name").StrValue);
            Assert.Null(dbe.GetRecord("person", "*", new CDataCollection("Id", 99)));

            // The DataSet table is named after the queried table. A null condition matches all
            // four rows, while a condition that matches nothing gives null instead of an empty
            // table.
            Assert.Equal(4, dbe.GetDataSet("person", "*", null).Tables["person"].Rows.Count);
            Assert.Null(dbe.GetDataSet("person", "*", new CDataCollection("Name", "Nobody")));

            // The first column of the first row of v_adult is Tom's Id, 1.
            Assert.Equal(1L, CC.ToLng(dbe.SpGetValue("v_adult", null)));
            Assert.Equal("O'Neil", dbe.SpGetRecord("v_adult", new CDataCollection("Id", 3)).GetItem("Name").StrValue);
            // Mary, at 17, and Jack, with no age, are outside the view, which leaves two rows.
            Assert.Equal(2, dbe.SpGetDataSet("v_adult", null).Tables[0].Rows.Count);
        }

        [Fact]
        public void DefaultRecordFactoryFindsLoadsSavesAndDeletes()
        {
            IDbEngine dbe = CreateEngine();
            // The builder is reset because another test in this class, through Init, may have left
            // the Access builder in place.
            CDbRecord.DbRecordObjectBuilder = TestSupport.DefaultRecordBuilder;
            CDbRecord rec = new CDbRecord(dbe, "person", "Id");
            Assert.Equal(2, rec.Find(new CDataCollection("Name", "Mary")));
            // Mary is id 2, so excluding id 2 leaves no match and gives 0. In the next line, Tom's
            // id 1 is not excluded and is returned.
            Assert.Equal(0, rec.Find(new CDataCollection("Name", "Mary"), 2));
            Assert.Equal(1, rec.Find(new CDataCollection("Name", "Tom"), 2));
            // A null condition matches every row, and the first id, 1, is returned.
            Assert.Equal(1, rec.Find(null));
            // An unknown column makes the SQL fail, which gives -1.
            Assert.Equal(-1, rec.Find(new CDataCollection("NoColumn", 1)));

            Assert.Equal("Tom", rec.Load("Name", new CDataCollection("Age", 30)).GetItem("Name").StrValue);

            CDataCollection data = new CDataCollection("Name", "John");
            data.Append("Age", 20);
            long iJohn = rec.Save(data);
            // John is the fifth row, so the insert returns id 5.
            Assert.Equal(5, iJohn);
            Assert.Equal(-1, rec.Save(new CDataCollection("NoColumn", 1)));

            // Save with an id updates that record and returns the id. Save with a condition
            // updates the match and returns its id, Tom's 1.
            Assert.Equal(iJohn, rec.Save(new CDataCollection("Age", 21), iJohn));
            Assert.Equal(21, rec.Load(iJohn).GetItem("Age").IntValue);
            Assert.Equal(1, rec.Save(new CDataCollection("Age", 31), new CDataCollection("Name", "Tom")));
            // No record has id 99, so nothing changes and 0 is returned. Tom's age remains 31, as
            // the next line checks.
            Assert.Equal(0, rec.Save(new CDataCollection("Age", 1), 99));
            Assert.Equal(31, rec.Load(1).GetItem("Age").IntValue);

            // An empty condition gives -1 and deletes nothing, while a condition that matches no
            // row gives 0.
            Assert.Equal(-1, rec.Delete(new CDataCollection()));
            Assert.Equal(0, rec.Delete(new CDataCollection("Name", "Nobody")));
            Assert.Equal(1, rec.Delete(iJohn));
            Assert.Equal(0, rec.Find(iJohn));
            Assert.Equal(4, rec.Find(new CDataCollection("Name", "Jack")));
        }

        /// <summary>
        /// Builds a query on person from the given groups and returns the Name column in row order.
        /// Query gives null when nothing matches, and that becomes an empty array. The tests pass
        /// top as -1 wherever every matching row is expected.
        /// </summary>
        private static string[] Names(IDbEngine dbe, int top, params CConditionGroup[] groups)
        {
            CDbQuery query = new CDbQuery(dbe, "person");
            foreach (CConditionGroup grp in groups)
                query.AddConditionGroup(grp);
            DataSet dst = query.Query("Name", top);
            return dst == null ? new string[0] : dst.Tables["person"].Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
        }

        private static CConditionGroup Group(EConditionRelation relation, params CCondition[] conds)
        {
            // The relation passed in becomes the group's own relation. The conditions keep the
            // order in which they are given.
            CConditionGroup grp = new CConditionGroup(relation);
            grp.Conditions.AddRange(conds);
            return grp;
        }

        [Fact]
        public void QueryAppliesEveryConditionKind()
        {
            IDbEngine dbe = CreateEngine();
            CDbQuery.DbQueryObjectBuilder = TestSupport.DefaultQueryBuilder;
            EConditionRelation and = EConditionRelation.R_And, or = EConditionRelation.R_Or;
            // Only Tom, 30, and O'Neil, 45, are over 18. Jack's NULL age does not compare as
            // greater.
            Assert.Equal(new[] { "Tom", "O'Neil" }, Names(dbe, -1, Group(and,
                CCondition.CreateCompareCondition("Age", ECompareOperator.GreaterThan, 18))));
            // The range 17 to 30 includes both ends, so Mary, 17, and Tom, 30, match.
            Assert.Equal(new[] { "Tom", "Mary" }, Names(dbe, -1, Group(and,
                CCondition.CreateRangeCondition("Age", 17, 30))));
            // The later date is given first, yet Tom, born 1996-03-05, and O'Neil, born 1981-03-04
            // at 23:30, both match, so the two bounds may come in either order. Mary, born 2009,
            // is outside.
            Assert.Equal(new[] { "Tom", "O'Neil" }, Names(dbe, -1, Group(and,
                CCondition.CreateDateRangeCondition("Born", new DateTime(1996, 3, 5, 12, 0, 0), new DateTime(1981, 3, 4, 12, 0, 0)))));
            Assert.Equal(new[] { "Mary", "O'Neil" }, Names(dbe, -1, Group(and,
                CCondition.CreateValueListCondition("Age", 17, 45, 99))));
            // The search text holds a quote and a lowercase n, and it still finds O'Neil.
            Assert.Equal(new[] { "O'Neil" }, Names(dbe, -1, Group(and, CCondition.CreateFuzzyCondition("Name", "'ne"))));
            Assert.Equal(new[] { "Jack" }, Names(dbe, -1, Group(and, CCondition.CreateNullValueCondition("Age"))));

            CCondition notTom = CCondition.CreateCompareCondition("Name", ECompareOperator.Equal, "Tom");
            notTom.UseNot = true;
            // With UseNot, every name other than Tom matches, Jack included.
            Assert.Equal(new[] { "Mary", "O'Neil", "Jack" }, Names(dbe, -1, Group(and, notTom)));

            // Two conditions on one field are bound in order: Age > 20 and Age < 40.
            CCondition young = CCondition.CreateCompareCondition("Age", ECompareOperator.LessThan, 40);
            young.ConditionRelation = and;
            Assert.Equal(new[] { "Tom" }, Names(dbe, -1, Group(and,
                CCondition.CreateCompareCondition("Age", ECompareOperator.GreaterThan, 20), young)));

            // Mary or (Age >= 30 and not Tom); the second group joins the first with "or".
            CConditionGroup grp2 = Group(or, CCondition.CreateCompareCondition("Age", ECompareOperator.GreaterThanEqual, 30));
            grp2.Conditions.Add(CCondition.CreateCompareCondition("Name", ECompareOperator.NotEqual, "Tom"));
            grp2.Conditions[1].ConditionRelation = and;
            Assert.Equal(new[] { "Mary", "O'Neil" }, Names(dbe, -1,
                Group(and, CCondition.CreateCompareCondition("Name", ECompareOperator.Equal, "Mary")), grp2));
            CConditionGroup notGroup = Group(and, CCondition.CreateNullValueCondition("Age"));
            notGroup.UseNot = true;
            // NOT (Age is null) matches Tom, Mary and O'Neil. A top of 2 keeps the first two rows,
            // Tom and Mary.
            Assert.Equal(new[] { "Tom", "Mary" }, Names(dbe, 2, notGroup));
            // No one is older than 99, so Query returns null and Names returns an empty array.
            Assert.Empty(Names(dbe, -1, Group(and, CCondition.CreateCompareCondition("Age", ECompareOperator.GreaterThan, 99))));
            // An empty first group is skipped, and the next group starts the where clause.
            Assert.Equal(new[] { "Mary" }, Names(dbe, -1, Group(and),
                Group(and, CCondition.CreateCompareCondition("Name", ECompareOperator.Equal, "Mary"))));

            CDbQuery query = new CDbQuery(dbe, "person");
            query.AddCondition(CCondition.CreateCompareCondition("Name", ECompareOperator.Equal, "Tom"));
            // The second condition is joined with "or", so Tom or Jack gives two rows.
            query.AddCondition(CCondition.CreateCompareCondition("Name", ECompareOperator.Equal, "Jack"), or);
            Assert.Equal(2, query.Query("*").Tables[0].Rows.Count);
            // A new engine keeps the conditions added before it.
            query.DbEngine = CreateEngine();
            Assert.Equal(2, query.Query("*").Tables[0].Rows.Count);
        }

        [Fact]
        public void AppTemplateInitBuildsAccessClassesForItsMainDb()
        {
            TemplateApp.MainDb = CreateEngine();
            // Init on an Access engine sets both static builders to the Access classes, which the
            // next two lines check.
            Assert.True(TemplateApp.Init());
            Assert.IsType<CAccessRecord>(CDbRecord.DbRecordObjectBuilder(TemplateApp.MainDb, "person", "Id"));
            Assert.IsType<CAccessQuery>(CDbQuery.DbQueryObjectBuilder(TemplateApp.MainDb, "person"));
            // A new person saved after the four seeded rows gets id 5. A top of 1 limits the query
            // to a single row.
            Assert.Equal(5, new CDbRecord(TemplateApp.MainDb, "person", "Id").Save(new CDataCollection("Name", "Ann")));
            Assert.Single(new CDbQuery(TemplateApp.MainDb, "person").Query("Id", 1).Tables[0].Rows);
        }
    }
}
