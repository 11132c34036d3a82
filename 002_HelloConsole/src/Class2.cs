/*
 * Internal twin of Class1 that prints on construction and again on finalization.
 */
using System;

namespace HelloConsole
{
 class Class2
 {
  public Class2()
  {
    Console.WriteLine("调用构造函数");//构造函数
  }
  
 ~Class2()   //析构函数=终结器
  {
    Console.WriteLine("调用析构函数");
  }
 }
}
