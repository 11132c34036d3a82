/*
 * Declares record access on one table keyed by a numeric id column: find, load, delete and save
 * rows either by id or by a condition collection, most returning a long. The delegate builds such
 * an accessor from an engine, table name and id column name.
 */
namespace zenbetec
{
    public delegate IDbRecord DDbRecordObjectBuilder(IDbEngine dbe, string sTableName, string sIdName);

    public interface IDbRecord
    {
        IDbEngine DbEngine { get; set; }

        string TableName { get; }
        string IdName { get; }

        long Find(CDataCollection cond, long notEqualIdValue);

        long Find(CDataCollection cond);
        long Find(long idValue);

        CDataCollection Load(string sField, CDataCollection cond);
        CDataCollection Load(CDataCollection cond);
        CDataCollection Load(long idValue);

        long Delete(CDataCollection cond);
        long Delete(long idValue);

        long Save(CDataCollection data, CDataCollection cond);
        long Save(CDataCollection data, long idValue);
        long Save(CDataCollection data);
    }
}
