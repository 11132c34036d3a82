/*
 * Record access to the account_record table, keyed by RecId, through CApp.MainDb.
 */
namespace CAccountBook
{
    public class CAcctRec : zenbetec.CDbRecord
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        public CAcctRec() : base(CApp.MainDb, "account_record", "RecId") { }
    }
}
