using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Xunit;

// The database tests swap static builders and engines, and several tests capture the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Makes database files for the System.Data.OleDb stand-in, which opens them as SQLite.
    /// </summary>
    static class TestSupport
    {
        /// <summary>
        /// The builders zenbetec starts with, taken before any test's Init replaces them.
        /// </summary>
        public static zenbetec.DDbRecordObjectBuilder DefaultRecordBuilder;
        public static zenbetec.DDbQueryObjectBuilder DefaultQueryBuilder;

        [ModuleInitializer]
        internal static void KeepDefaultBuilders()
        {
            DefaultRecordBuilder = zenbetec.CDbRecord.DbRecordObjectBuilder;
            DefaultQueryBuilder = zenbetec.CDbQuery.DbQueryObjectBuilder;
        }

        public static string RepoFile(string sPath)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, sPath)))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, sPath);
        }

        /// <summary>
        /// Creates a new database file in a temporary folder and runs the SQL on it.
        /// </summary>
        public static string CreateDb(string sSql)
        {
            string sFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, "test.mdb");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + sFile + ";Pooling=False"))
            {
                conn.Open();
                SqliteCommand cmd = conn.CreateCommand();
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();
            }
            return sFile;
        }

        public static string CaptureOut(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try { action(); }
            finally { Console.SetOut(old); }
            return sw.ToString();
        }
    }
}
