/*
 * Prints a line when created and another when disposed, as at the end of a using block.
 */
using System;

namespace HelloConsole
{ 
    public class CClassD : IDisposable
    {
     //构造函数
     public CClassD()
     {
            Console.WriteLine("创建对象");
     }

     //实现IDisposable接口
    public void Dispose()
    {
      Console.WriteLine("资源自动释放");
    }
 
   }

}
