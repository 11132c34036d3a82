/*
 * Non-generic comparer that puts nulls first, compares integer-looking values numerically and
 * compares everything else as text.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace HelloConsole
{
    //可按自己的需求重写IComparer中的Compare方法
    public class CNumericStringComparer : IComparer
    {
        public int Compare(object s1, object s2)
        {
            if (s1 == null && s2 == null) 
                return 0;
            if (s1 == null) 
                return -1;
            if (s2 == null)
                return 1;
            // 如果两个字符串都是数字形式，按照整数值作为比较对象
            if(Int32.TryParse(s1.ToString(),out int t1) && Int32.TryParse(s2.ToString(), out int t2))
            {
                return t1.CompareTo(t2);
            }
            //非数字形式就按字典序比较
            return string.Compare(s1.ToString(), s2.ToString());
            
        }
    }
}
