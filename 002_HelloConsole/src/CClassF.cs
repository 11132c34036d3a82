/*
 * Copyable data object whose Clone builds a new instance holding Name, a copy of the Member array
 * and Value.
 */
using System;

namespace HelloConsole
{
    public class CClassF : ICloneable
    {
        public string Name { get; set; }
        public Array Member { get; set; }
        public int Value { get; set; }

        // 实现 ICloneable 接口中的 Clone 方法
        public object Clone()
        {
            var newObj = new CClassF();
            if (Name != null)      //避免字符串复制异常
                newObj.Name = (string)Name.Clone();
            // Array.Clone is shallow, so the new array holds the same element references and
            // mutable elements stay shared.
            if (Member != null)    //避免数组复制异常
                newObj.Member = (Array)Member.Clone();
            newObj.Value = Value;
            return newObj;
        }
    }
}
