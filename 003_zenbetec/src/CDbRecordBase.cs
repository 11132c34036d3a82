using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace zenbetec
{
    /// <summary>
    /// Record operations on one table keyed by an auto-number field. The id-based overloads all
    /// build a single condition on IdName.
    /// </summary>
    public abstract class CDbRecordBase : IDbRecord
    {
        private IDbEngine myDbEngine;
        private String myTableName;
        private String myIdName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbe">数据库引擎对象</param>
        /// <param name="sTableName">对应于数据集合的目标数据表名</param>
        /// <param name="sIdName">对应于数据集合的目标数据表的自动编号字段名</param>
        public CDbRecordBase( IDbEngine dbe, String sTableName, String sIdName )
        {
            myDbEngine = dbe;
            myTableName = sTableName;
            myIdName = sIdName;
        }

        /// <summary>
        /// 使用的数据库引擎对象
        /// </summary>
        public IDbEngine DbEngine
        {
            get { return myDbEngine; }
            set { myDbEngine = value; }
        }

        /// <summary>
        /// 对应于数据集合的目标数据表名
        /// </summary>
        public String TableName
        {
            get { return myTableName; }
        }

        /// <summary>
        /// 对应于数据集合的目标数据表的自动编号字段名
        /// </summary>
        public String IdName
        {
            get { return myIdName; }
        }

        /// <summary>
        /// 根据指定的条件查找匹配的记录
        /// </summary>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public virtual long Find( CDataCollection cond )
        {
            // -1 excludes no id, because CAccessRecord.Find adds the id filter only for positive
            // values.
            return Find( cond, -1 );
        }

        /// <summary>
        /// 根据指定的表自动编号字段的值查找匹配的记录
        /// </summary>
        /// <param name="idValue">自动编号字段的值</param>
        /// <returns></returns>
        public virtual long Find( long idValue )
        {
            return Find( new CDataCollection( IdName, idValue ) );
        }

        /// <summary>
        /// 读取数据集合中指定的集合条件首先匹配到的记录的指定字段
        /// </summary>
        /// <param name="sField">要获得数据的字段名。多个字段名之间用英文的逗号隔开。可以使用星号表示所有字段。</param>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public virtual CDataCollection Load( String sField, CDataCollection cond )
        {
            // Reads go through the engine, so this class opens no connection of its own for them.
            return DbEngine.GetRecord( TableName, sField, cond );
        }

        /// <summary>
        /// 读取数据集合中指定的集合条件首先匹配到的记录的所有字段
        /// </summary>
        /// <param name="cond">条件集合</param>
        /// <returns></returns>
        public virtual CDataCollection Load( CDataCollection cond )
        {
            return Load( "*", cond );
        }

        /// <summary>
        /// 读取数据集合中指定的自动编号字段的值的记录的所有字段
        /// </summary>
        /// <param name="idValue">自动编号值</param>
        /// <returns></returns>
        public virtual CDataCollection Load( long idValue )
        {
            return Load( new CDataCollection( IdName, idValue ) );
        }

        /// <summary>
        /// 根据指定的自动编号值进行删除匹配的记录
        /// </summary>
        /// <param name="idValue">自动编号值</param>
        /// <returns>返回删除的记录数。-1 表示失败。为逻辑假。</returns>
        public virtual long Delete( long idValue )
        {
            return Delete( new CDataCollection( IdName, idValue ) );
        }

        /// <summary>
        /// 保存指定的数据到指定的条件匹配的记录中
        /// </summary>
        /// <param name="data">要保存的数据。可以包含主键数据也可以不包含。</param>
        /// <param name="cond">条件集合。可以为 null 或无成员。</param>
        /// <returns>返回处理的记录数。-1 表示失败。为逻辑假。</returns>
        public virtual long Save( CDataCollection data, CDataCollection cond )
        {
            // data must not be null. A non-null result from Remove means data carried the id, and
            // that item alone becomes the update condition, with cond ignored. Without an id, an
            // empty or null cond inserts and any other cond updates.
            CDataItem prop = data.Remove( IdName );
            if( prop != null )
            {
                return Update( data, new CDataCollection( prop ) );
            }
            else if( cond == null || cond.Count < 1 )
                return Insert( data );
            else
                return Update( data, cond );
        }

        /// <summary>
        /// 保存指定的数据到指定的自动编号值匹配的记录中
        /// </summary>
        /// <param name="data">要保存的数据。不含有主键数据。</param>
        /// <param name="idValue">自动编号值</param>
        /// <returns>返回处理的记录数。-1 表示失败。为逻辑假。</returns>
        public virtual long Save( CDataCollection data, long idValue )
        {
            // The id is taken out so it is never written in the set list, and idValue alone picks
            // the row. This overload always updates and never inserts.
            data.Remove( IdName );
            return Update( data, new CDataCollection( IdName, idValue ) );
        }

        /// <summary>
        /// 保存指定的数据到指定的自动编号值匹配的记录中
        /// </summary>
        /// <param name="data">要保存的数据。必须包含主键数据。</param>
        /// <returns>返回处理的记录数。-1 表示失败。为逻辑假。</returns>
        public virtual long Save( CDataCollection data )
        {
            // With the id present, the row with that id is updated; without it, a new row is
            // inserted.
            CDataItem prop = data.Remove( IdName );
            if( prop != null )
            {
                return Update( data, new CDataCollection( prop ) );
            }
            else
                return Insert( data );
        }

        /// <summary>
        /// 根据指定的条件查找匹配的记录
        /// </summary>
        /// <param name="cond">条件集合</param>
        /// <param name="notEqualIdValue">
        /// <para>自动编号值不能为该参数指定的值</para>
        /// <para>该参数指定的值可以不存在</para>
        /// </param>
        /// <returns></returns>
        public abstract long Find( CDataCollection cond, long notEqualIdValue );

        /// <summary>
        /// 根据指定的条件进行删除匹配的记录
        /// </summary>
        /// <param name="cond">条件</param>
        /// <returns>返回删除的记录数。-1 表示失败。为逻辑假。</returns>
        public abstract long Delete( CDataCollection cond );

        /// <summary>
        /// 在数据集合中插入指定的记录
        /// </summary>
        /// <param name="data">要插入的数据</param>
        /// <returns>数据表的自动编号值。失败时返回 -1。</returns>
        protected abstract long Insert( CDataCollection data );

        /// <summary>
        /// 更新数据集合中指定的记录
        /// </summary>
        /// <param name="data">要更新的数据</param>
        /// <param name="cond">条件集合。条件中的数据类型应该保持一致。</param>
        /// <returns>更新的记录数。失败返回 -1。</returns>
        protected abstract long Update( CDataCollection data, CDataCollection cond );
    }
}
