/*
 * Holds the application's single database engine and an admin flag. Init checks that the database
 * can be opened, then installs factories that make every CDbRecord and CDbQuery use the Access
 * record and query classes.
 */
namespace CAccountBook
{
    public static class CApp
    {
        private static string dbFileName = @"d:\account_book.mdb";
        /// <summary>
        /// Built when the class is first used, with an empty database password; each later
        /// operation opens its own connection from this string.
        /// </summary>
        public static zenbetec.IDbEngine MainDb = new zenbetec.CAccessEngine(zenbetec.CAccess.GetCnnStr2003(dbFileName, ""));

        public static bool IsAdmin = false;

        private static zenbetec.IDbRecord CreateDbRecordObject(zenbetec.IDbEngine dbe, string sTable, string sIdName)
        {
            return new zenbetec.CAccessRecord(dbe, sTable, sIdName);
        }

        private static zenbetec.IDbQuery CreateDbQueryObject(zenbetec.IDbEngine dbe, string sTable)
        {
            return new zenbetec.CAccessQuery(dbe, sTable);
        }

        /// <summary>
        /// 初始化环境
        /// </summary>
        /// <returns>如果初始化成功则返回真，否则返回假</returns>
        public static bool Init()
        {
            if (!MainDb.Connected)
            {
                zenbetec.winx.CDialog.ShowWarning("项目数据库错误，请与管理员或开发者联系");
                return false;
            }
            // Until these are set, the default factories run, and for this engine type they pick
            // the same Access classes.
            zenbetec.CDbRecord.DbRecordObjectBuilder = CreateDbRecordObject;
            zenbetec.CDbQuery.DbQueryObjectBuilder = CreateDbQueryObject;
            return true;
        }
    }
}
