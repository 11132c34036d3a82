/*
 * Writes one fixed note to a file when disposed and a different note to another file when
 * finalized.
 */
using System;
using System.IO;

namespace HelloConsole
{
    public class CClassG : IDisposable
    {
        public void Dispose()     //自动釋放
        {
            File.WriteAllText(@"d:\log.txt", "using语句结构自动保存");
        }
        ~CClassG()  //析构函数
        {
            File.WriteAllText(@"d:\log1.txt", "析构函数自动保存");
        }
    }
}
