/*
 * Condition queries over the v_account_record view through CApp.MainDb.
 */
namespace CAccountBook
{
    public class CAcctRecQuery : zenbetec.CDbQuery
    {
        public CAcctRecQuery() : base(CApp.MainDb, "v_account_record") { }
    }
}
