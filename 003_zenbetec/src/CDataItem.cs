/*
 * Holds an ordered list of name/value pairs that the database classes take as row data and
 * conditions, with lookups by index or by name. Name lookups go through Find, a linear
 * case-sensitive scan that returns the first match. Add keeps names unique by replacing, while
 * Append allows duplicates that then hide behind the first. On a miss, GetItem gives an empty
 * CDataItem, GetValue and Remove give null, and the indexer throws. CDataItem wraps one pair and
 * converts its value through the CC converters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace zenbetec {
  [Serializable]
  public class CDataCollection {
    private List<CDataItem> myData = new List<CDataItem>();

    public CDataCollection() {
    }

    public CDataCollection(CDataItem dItem) { myData.Add(dItem); }

    public CDataCollection(string sName, object oValue) { myData.Add(new CDataItem(sName, oValue)); }

    public CDataCollection(CDataCollection dColl) {
      // A null source gives an empty collection; otherwise each item, in source order, goes
      // through CC.Clone and is cast with as.
      if(dColl == null) return;
      int count = dColl.Count;
      if(count > 0) {
        for(int i = 0; i < count; i++) {
          myData.Add(CC.Clone(dColl.GetItem(i)) as CDataItem);
        }
      }
    }

    public int Count { get { return myData.Count; } }

    public int Find(string sName) {
      for(int i = 0; i < myData.Count; i++) {
        // string.Compare with ignoreCase false is case-sensitive under the current culture; a null
        // name matches only an item whose Name is also null.
        if(string.Compare(sName, myData[i].Name, false) == 0) return i;
      }
      return -1;
    }

    public void Add(CDataItem dItem) {
      // Replaces the first item with the same name in place, keeping its position; a null dItem
      // throws when its Name is read.
      int iIndex = Find(dItem.Name);
      if(iIndex >= 0) myData[iIndex] = dItem;
      else myData.Add(dItem);
    }

    public void Add(string sName, object oValue) { Add(new CDataItem(sName, oValue)); }

    /// <summary>
    /// Adds without checking names, so a later lookup or Remove by that name reaches only the
    /// earliest item.
    /// </summary>
    public void Append(CDataItem dItem) { myData.Add(dItem); }

    public void Append(string sName, object oValue) { myData.Add(new CDataItem(sName, oValue)); }

    public CDataItem GetItem(int index) {
      // An out-of-range index returns a new item with an empty name and null value, whose IsEmpty
      // is true, instead of null.
      if(index >= 0 && index < myData.Count) return myData[index];
      else return new CDataItem();
    }

    public CDataItem GetItem(string sName) {
      int iIndex = Find(sName);
      if(iIndex >= 0) return myData[iIndex];
      else return new CDataItem();
    }

    public object GetValue(string sName) {
      int iIndex = Find(sName);
      // Returns null both for a missing name and for an item whose value is null; Find tells the
      // two apart.
      if(iIndex >= 0) return myData[iIndex].Value;
      else return null;
    }

    public object GetValue(int index) {
      if(index >= 0 && index < myData.Count)
        return myData[index].Value;
      else return null;
    }

    public CDataItem this[int index] {
      // Unlike GetItem, this indexer does no bounds check, so a bad index throws
      // ArgumentOutOfRangeException from the list.
      get { return myData[index]; }
      set { myData[index] = value; }
    }

    public CDataItem Remove(int index) {
      // Returns the removed item to the caller; later items shift down by one.
      if(index >= 0 && index < myData.Count) {
        CDataItem obj = myData[index];
        myData.RemoveAt(index);
        return obj;
      }
      else {
        return null;
      }
    }

    public CDataItem Remove(string sName) {
      int iIndex = Find(sName);
      if(iIndex >= 0) {
        CDataItem obj = myData[iIndex];
        myData.RemoveAt(iIndex);
        return obj;
      }
      else {
        return null;
      }
    }
  }

  [Serializable]
  public class CDataItem {
    private string myName;
    private object myValue;

    public CDataItem(string sName, object oValue) {
      Name = sName;
      Value = oValue;
    }

    public CDataItem() : this("", null) { }

    public string Name {
      get { return myName; }
      set { myName = value; }
    }

    public object Value {
      get { return myValue; }
      set { myValue = value; }
    }

    /// <summary>
    /// True for the placeholder items returned on a miss, and for any item created with an empty
    /// name.
    /// </summary>
    public bool IsEmpty { get { return Name == ""; } }

    public bool IsNull { get { return Value == null; } }

    /// <summary>
    /// Compares against the DBNull singleton that ADO.NET uses for SQL NULL; a plain null is
    /// reported by IsNull instead.
    /// </summary>
    public bool IsDbNull { get { return Value == DBNull.Value; } }

    /// <summary>
    /// Each typed getter converts Value again on every read through the matching CC converter;
    /// nothing is cached.
    /// </summary>
    public sbyte SByteValue { get { return CC.ToSByte(Value); } }

    public Byte ByteValue { get { return CC.ToByte(Value); } }

    public short ShortValue { get { return CC.ToShort(Value); } }

    public ushort UShortValue { get { return CC.ToUShort(Value); } }

    public int IntValue { get { return CC.ToInt(Value); } }

    public uint UIntValue { get { return CC.ToUInt(Value); } }

    public long LngValue { get { return CC.ToLng(Value); } }

    public ulong ULngValue { get { return CC.ToULng(Value); } }

    public float SngValue { get { return CC.ToSng(Value); } }

    public double DblValue { get { return CC.ToDbl(Value); } }

    public decimal DecValue { get { return CC.ToDec(Value); } }

    public bool BoolValue { get { return CC.ToBool(Value); } }

    public char CharValue { get { return CC.ToChar(Value); } }

    public string StrValue { get { return CC.ToStr(Value); } }

    public DateTime DateValue { get { return CC.ToDate(Value); } }
  }
}
