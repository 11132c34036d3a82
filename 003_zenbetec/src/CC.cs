/*
 * Static helpers: a variable swap, a reflection-based deep copy, an uppercase SHA-1 hex digest of
 * UTF-8 text, and lenient conversions from any object to primitive types. The deep copy walks
 * arrays and every instance field up the class hierarchy, keeping a reference-keyed map so shared
 * or cyclic references are copied once. Every conversion runs through TryConvert, which rejects
 * null and DBNull and swallows exceptions. The plain converters then give the type's default, and
 * the Nullable ones give null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace zenbetec {
  ///<summary>通用转换与辅助方法</summary>
  public static class CC {
    /// <summary>
    /// MemberwiseClone is protected on object, so it is fetched once by reflection to shallow-copy
    /// an instance of any type from outside that type.
    /// </summary>
    private static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

    ///<summary>交换两个变量的值</summary>
    public static void Swap<T>(ref T x, ref T y) {
      T temp = x;
      x = y;
      y = temp;
    }

    /// <summary>
    /// Makes a deep copy: every field of the object, and of the objects it refers to, is copied, so
    /// later changes to the copy do not reach the source. Strings, boxed values and DBNull.Value are
    /// shared, as they cannot change. An object met twice is copied once.
    /// </summary>
    public static object Clone(object obj) {
      // Keys compare by reference, so two distinct objects whose Equals says they match still get
      // separate copies.
      return Clone(obj, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
    }

    private static object Clone(object obj, Dictionary<object, object> copies) {
      // Null, strings, DBNull and boxed values are returned as they are.
      if(obj == null || obj is string || obj is DBNull || obj.GetType().IsValueType) return obj;
      object copy;
      if(copies.TryGetValue(obj, out copy)) return copy;
      Array arr = obj as Array;
      if(arr != null) {
        Array arrCopy = (Array)arr.Clone();
        // Recorded before the elements are cloned, so an element that refers back to this array
        // resolves to the copy.
        copies[obj] = arrCopy;
        if(!arr.GetType().GetElementType().IsValueType) {
          // A reference-element array such as string[] can be viewed as object[]; value-type
          // arrays need no loop, as Array.Clone already copied them.
          object[] items = (object[])arrCopy;
          for(int i = 0; i < items.Length; i++) items[i] = Clone(items[i], copies);
        }
        return arrCopy;
      }
      copy = MemberwiseCloneMethod.Invoke(obj, null);
      // Registered before the fields are walked, so a field pointing back at obj gets this copy
      // instead of recursing without end.
      copies[obj] = copy;
      // DeclaredOnly on each type in the chain is needed because private fields of base classes
      // are not returned for the derived type.
      for(Type t = obj.GetType(); t != null; t = t.BaseType) {
        foreach(FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
          // Value-type fields were already copied by MemberwiseClone.
          if(!fi.FieldType.IsValueType) fi.SetValue(copy, Clone(fi.GetValue(obj), copies));
        }
      }
      return copy;
    }

    ///<summary>获取字符串的 SHA-1 值（UTF-8 编码，40 位大写十六进制）</summary>
    public static string GetSha1(string s) {
      return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(s)));
    }

    /// <summary>
    /// null and DBNull do not convert. A character converts as its text, so the digit '7' gives 7
    /// and not its code 55.
    /// </summary>
    private static bool TryConvert<T>(object obj, Func<object, T> convert, out T result) {
      result = default(T);
      if(obj == null || obj is DBNull) return false;
      if(obj is char) obj = obj.ToString();
      try {
        result = convert(obj);
        return true;
      }
      catch {
        // Format, cast and overflow errors all end here: ToByte(300) gives 0.
        return false;
      }
    }

    ///<summary>转换失败时返回该类型的默认值</summary>
    private static T ToValue<T>(object obj, Func<object, T> convert) {
      T result;
      TryConvert(obj, convert, out result);
      return result;
    }

    public static sbyte ToSByte(object obj) { return ToValue(obj, Convert.ToSByte); }

    public static byte ToByte(object obj) { return ToValue(obj, Convert.ToByte); }

    public static short ToShort(object obj) { return ToValue(obj, Convert.ToInt16); }

    public static ushort ToUShort(object obj) { return ToValue(obj, Convert.ToUInt16); }

    public static int ToInt(object obj) { return ToValue(obj, Convert.ToInt32); }

    public static uint ToUInt(object obj) { return ToValue(obj, Convert.ToUInt32); }

    public static long ToLng(object obj) { return ToValue(obj, Convert.ToInt64); }

    public static ulong ToULng(object obj) { return ToValue(obj, Convert.ToUInt64); }

    public static float ToSng(object obj) { return ToValue(obj, Convert.ToSingle); }

    public static double ToDbl(object obj) { return ToValue(obj, Convert.ToDouble); }

    public static decimal ToDec(object obj) { return ToValue(obj, Convert.ToDecimal); }

    public static bool ToBool(object obj) { return ToValue(obj, Convert.ToBoolean); }

    public static char ToChar(object obj) { return ToValue(obj, Convert.ToChar); }

    /// <summary>
    /// Null input gives null here, not an empty string.
    /// </summary>
    public static string ToStr(object obj) { return ToValue(obj, Convert.ToString); }

    public static DateTime ToDate(object obj) { return ToValue(obj, Convert.ToDateTime); }

    ///<summary>不能转换时返回 null</summary>
    public static decimal? ToDecNullable(object obj) {
      decimal result;
      if(TryConvert(obj, Convert.ToDecimal, out result)) return result;
      return null;
    }

    ///<summary>不能转换时返回 null</summary>
    public static DateTime? ToDateNullable(object obj) {
      DateTime result;
      if(TryConvert(obj, Convert.ToDateTime, out result)) return result;
      return null;
    }
  }
}
