/*
 * Example console program for the account book, run against an Access database file named on the
 * command line. It sets the main engine and initialises the application, then finds the named
 * account or adds it. It checks and changes the password, saves a record for the account and lists
 * that account's records from the query.
 */
using System;
using System.Data;
using CAccountBook;
using zenbetec;

namespace AccountBook
{
    /// <summary>
    /// 账本示例：dotnet run --project examples/AccountBook -- 数据库文件 [账户名]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("用法: AccountBook 数据库文件 [账户名]");
                return 1;
            }
            // The account name is optional and defaults to "demo".
            string sName = args.Length > 1 ? args[1] : "demo";
            CApp.MainDb = new CAccessEngine(CAccess.GetCnnStr2003(args[0]));
            // Init fails when the database cannot be used, and the program then exits with code 1.
            bool bInit = CApp.Init();
            Console.WriteLine("Init: {0}", bInit);
            if (!bInit)
                return 1;

            long iAcctId;
            if (CAcctBook.Exists(sName))
            {
                // The account exists, so its id is looked up by matching the AcctName field.
                iAcctId = new CAcctBook().Find(new CDataCollection("AcctName", sName));
                Console.WriteLine("找到账户 {0}: {1}", sName, iAcctId);
            }
            else
            {
                iAcctId = CAcctBook.Add(sName, "123456", "示例账户");
                Console.WriteLine("添加账户 {0}: {1}", sName, iAcctId);
            }

            // The password goes to a new one and back, so every run starts from the same state.
            Console.WriteLine("CheckPwd(123456): {0}", CAcctBook.CheckPwd(iAcctId, "123456"));
            Console.WriteLine("CheckPwd(wrong): {0}", CAcctBook.CheckPwd(iAcctId, "wrong"));
            Console.WriteLine("ModifyPwd(123456 -> 654321): {0}", CAcctBook.ModifyPwd(iAcctId, "123456", "654321", "654321"));
            Console.WriteLine("CheckPwd(654321): {0}", CAcctBook.CheckPwd(iAcctId, "654321"));
            Console.WriteLine("ModifyPwd(654321 -> 123456): {0}", CAcctBook.ModifyPwd(iAcctId, "654321", "123456", "123456"));

            // The data holds no RecId, so Save adds a new record and prints its id.
            Console.WriteLine("保存记录: {0}", new CAcctRec().Save(new CDataCollection("AcctId", iAcctId)));

            CAcctRecQuery query = new CAcctRecQuery();
            query.AddCondition(CCondition.CreateCompareCondition("AcctId", ECompareOperator.Equal, iAcctId));
            // Query returns null when no record matches, which is why the null check follows.
            DataSet dst = query.Query("*");
            if (dst != null)
            {
                foreach (DataRow row in dst.Tables[0].Rows)
                    Console.WriteLine("记录 {0}: 账户 {1} {2}", row["RecId"], row["AcctId"], row["AcctName"]);
            }
            return 0;
        }
    }
}
