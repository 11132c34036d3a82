/*
 * Carries out the engine reads for Access through OLE DB, opening a new connection from CnnStr for
 * every database call and closing it when the call returns. Each read builds its select with
 * CAccess.GetSelectSql, binds the same condition collection with CAccess.AddCommandParameters, and
 * runs it. Any exception is caught and turned into null, or false for Connected. The
 * stored-procedure variants run the same selects over all columns, using the procedure name as the
 * table.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

namespace zenbetec
{
    public class CAccessEngine : CDbEngineBase
    {
        /// <summary>
        /// The connection string is only stored; nothing is opened until a member is used.
        /// </summary>
        public CAccessEngine( String sCnnStr ) : base( sCnnStr )
        {
        }

        /// <summary>
        /// 判断是否已经连接到指定的数据库
        /// </summary>
        /// <returns></returns>
        public override bool Connected
        {
            get
            {
                // Each read of the property opens a fresh connection, so every check touches the
                // database file, and any failure to open reads as false.
                try
                {
                    using( OleDbConnection conn = new OleDbConnection( CnnStr ) )
                    {
                        conn.Open();
                        return true;
                    }
                }
                catch( Exception e )
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        /// <returns>EDbEngineType 对象</returns>
        public override EDbEngineType EngineType
        {
            get
            {
                return EDbEngineType.Access;
            }
        }

        /// <summary>
        /// 获得指定表中符合条件的记录的第一条记录的某字段值
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override object GetValue( String sTableOrView, String sField, CDataCollection cond )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    // top 1 limits the select to one row; ExecuteScalar gives the first column of
                    // that row, or null when no row matches.
                    cmd.CommandText = CAccess.GetSelectSql( sTableOrView, sField, cond, 1, "" );
                    CAccess.AddCommandParameters( cmd, cond );
                    return cmd.ExecuteScalar();
                }
            }
            catch( Exception e )
            {
                return null;
            }
        }

        /// <summary>
        /// 获得指定表中符合条件的记录的第一条记录
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段列表，用逗号隔开</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override CDataCollection GetRecord( String sTableOrView, String sField, CDataCollection cond )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = CAccess.GetSelectSql( sTableOrView, sField, cond, 1, "" );
                    CAccess.AddCommandParameters( cmd, cond );
                    using( OleDbDataReader dr = cmd.ExecuteReader() )
                    {
                        // No matching row gives null, the same result as a caught failure, so a
                        // null return can mean either.
                        if( dr.Read() )
                        {
                            int iCount = dr.FieldCount;
                            CDataCollection res = new CDataCollection();
                            for( int i=0; i<iCount; i++ )
                            {
                                // Each column of the first row is copied under its result column
                                // name, in result order.
                                res.Append( dr.GetName( i ), dr[i] );
                            }
                            return res;
                        }
                        else
                            return null;
                    }
                }
            }
            catch( Exception e )
            {
                return null;
            }
        }

        /// <summary>
        /// 获得指定表中符合条件的多条记录
        /// </summary>
        /// <param name="sTableOrView">表名或视图名</param>
        /// <param name="sField">要获得的字段列表，用逗号隔开</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override DataSet GetDataSet( String sTableOrView, String sField, CDataCollection cond )
        {
            try
            {
                using( OleDbConnection conn = new OleDbConnection( CnnStr ) )
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    // -1 leaves out top, so all matching rows are read into one table named after
                    // sTableOrView.
                    cmd.CommandText = CAccess.GetSelectSql( sTableOrView, sField, cond, -1, "" );
                    CAccess.AddCommandParameters( cmd, cond );
                    using( OleDbDataAdapter adp = new OleDbDataAdapter( cmd ) )
                    {
                        DataSet dst = new DataSet();
                        adp.Fill( dst, sTableOrView );
                        // An empty result returns null rather than an empty DataSet.
                        if( dst.Tables[0].Rows.Count > 0 )
                            return dst;
                        else
                            return null;
                    }
                }
            }
            catch( Exception e )
            {
                return null;
            }
        }

        /// <summary>
        /// 执行指定存储过程并返回错误或影响的记录数
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override object SpGetValue( String spName, CDataCollection cond )
        {
            // Runs select top 1 * from spName with the conditions, so the value is the first
            // column of the first matching row.
            return GetValue( spName, "*", cond );
        }

        /// <summary>
        /// 执行指定存储过程并返回符合条件的第一条记录
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override CDataCollection SpGetRecord( String spName, CDataCollection cond )
        {
            // Runs select top 1 * from spName with the conditions and returns the whole first row.
            return GetRecord( spName, "*", cond );
        }

        /// <summary>
        /// 执行指定存储过程并返回符合条件的多条记录
        /// </summary>
        /// <param name="spName">存储过程名</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public override DataSet SpGetDataSet( String spName, CDataCollection cond )
        {
            // Reads every matching row into a DataSet, or null when there are none.
            return GetDataSet( spName, "*", cond );
        }
    }
}
