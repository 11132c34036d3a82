/*
 * Serializable named value of any type, with checks for an empty name, a null value or DBNull. Its
 * typed getters each pass Value to a matching CC method on every read and store nothing.
 */
using System;

namespace zenbetec
{
    [Serializable]
    public class CDataItem
    {
        public CDataItem(string sName, object oValue)
        {
            Name = sName;
            Value = oValue;
        }
        /// <summary>
        /// The parameterless form gives an empty name and a null value, so IsEmpty and IsNull are
        /// both true.
        /// </summary>
        public CDataItem() : this("", null)
        {

        }
        public string Name { get; set; }
        public Object Value { get; set; }
        /// <summary>
        /// IsEmpty is true only for the empty string, so a null Name gives false; IsNull and
        /// IsDbNull tell null and DBNull values apart.
        /// </summary>
        public bool IsEmpty { get { return this.Name == ""; } }
        public bool IsNull { get { return this.Value == null; } }
        public bool IsDbNull { get { return this.Value == DBNull.Value; } }
        public sbyte SByteValue { get { return CC.ToSByte(this.Value); } }
        public Byte ByteValue { get { return CC.ToByte(this.Value); } }
        public Int16 ShortValue { get { return CC.ToShort(this.Value); } }
        public UInt16 UShortValue { get { return CC.ToUShort(this.Value); } }
        public Int32 IntValue { get { return CC.ToInt(this.Value); } }
        public UInt32 UIntValue { get { return CC.ToUInt(this.Value); } }
        public Int64 LngValue { get { return CC.ToLng(this.Value); } }
        public UInt64 ULngValue { get { return CC.ToULng(this.Value); } }
        public Single SngValue { get { return CC.ToSng(this.Value); } }
        public Double DblValue { get { return CC.ToDbl(this.Value); } }
        public Decimal DecValue { get { return CC.ToDec(this.Value); } }
        public Boolean BoolValue { get { return CC.ToBool(this.Value); } }
        public Char CharValue { get { return CC.ToChar(this.Value); } }
        public String StrValue { get { return CC.ToStr(this.Value); } }

    }
}
