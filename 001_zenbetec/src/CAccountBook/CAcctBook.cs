/*
 * Account-book operations on the account_book table. Each one runs through a fresh CAcctBook,
 * whose constructor binds the shared CApp.MainDb engine and the AcctId key. Passwords always go
 * through zenbetec.CC.GetSha1 before they are stored or compared, so the stored value and the
 * checked value come from the same call. Lookups rely on Find returning the first matching AcctId:
 * a positive result means a match, and zero or negative means no match or an error.
 */
using System.Linq;

namespace CAccountBook
{
    public class CAcctBook : zenbetec.CDbRecord
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        public CAcctBook() : base(CApp.MainDb, "account_book", "AcctId") { }

        /// <summary>
        /// 判断账户名是否已存在
        /// </summary>
        /// <param name="sName">账户名</param>
        /// <returns>如果已存在则返回真，否则返回假</returns>
        public static bool Exists(string sName)
        {
            zenbetec.CDataCollection condData = new zenbetec.CDataCollection("AcctName", sName);
            CAcctBook tbl = new CAcctBook();
            // Matching is by exact AcctName equality only; the password plays no part.
            return tbl.Find(condData) > 0;
        }

        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="sName">账户名</param>
        /// <param name="sPwd">账户口令</param>
        /// <param name="sDescription">账户描述</param>
        /// <returns>如果大于0，表示添加成功；如果小于0，表示添加失败</returns>
        public static long Add(string sName, string sPwd, string sDescription)
        {
            zenbetec.CDataCollection data = new zenbetec.CDataCollection();
            data.Append("AcctName", sName);
            data.Append("AcctPwd", zenbetec.CC.GetSha1(sPwd));
            data.Append("AcctDescription", sDescription);
            CAcctBook tbl = new CAcctBook();
            // Data carries no AcctId, so Save inserts and returns the new identity, or -1 on
            // failure.
            return tbl.Save(data);
        }

        /// <summary>
        /// 检查口令是否正确
        /// </summary>
        /// <param name="iAcctId">账户ID</param>
        /// <param name="sPwd">账户口令</param>
        /// <returns>如果口令正确则返回真，否则返回假</returns>
        public static bool CheckPwd(long iAcctId, string sPwd)
        {
            zenbetec.CDataCollection condData = new zenbetec.CDataCollection();
            condData.Append("AcctId", iAcctId);
            condData.Append("AcctPwd", zenbetec.CC.GetSha1(sPwd));
            CAcctBook tbl = new CAcctBook();
            // Both the AcctId and the transformed password must match the same row.
            return tbl.Find(condData) > 0;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="iAcctId">账户ID</param>
        /// <param name="sOld">账户原口令</param>
        /// <param name="sNew">账户新口令</param>
        /// <param name="sConfirm">确认口令</param>
        /// <returns>如果口令修改成功则返回真，否则返回假</returns>
        public static bool ModifyPwd(long iAcctId, string sOld, string sNew, string sConfirm)
        {
            if (!CheckPwd(iAcctId, sOld)) return false;
            // The comparison is case-sensitive because ignoreCase is false, so "Abc" and "abc"
            // fail.
            if (string.Compare(sNew, sConfirm, false) != 0) return false;
            zenbetec.CDataCollection data = new zenbetec.CDataCollection();
            // Putting AcctId in data makes Save turn it into the update condition, so only that
            // row's AcctPwd changes. Save returns the AcctId it found, or 0 or -1.
            data.Append("AcctId", iAcctId);
            data.Append("AcctPwd", zenbetec.CC.GetSha1(sNew));
            CAcctBook tbl = new CAcctBook();
            return tbl.Save(data) > 0;
        }
    }
}
