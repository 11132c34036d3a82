/*
 * Prints a line when constructed and another whenever the garbage collector finalizes it.
 */
using System;

namespace HelloConsole
{
 public class Class1
 {
  public Class1()
  {
    Console.WriteLine("调用构造函数");//构造函数
  }
  
 ~Class1()   //析构函数=终结器
  {
    Console.WriteLine("调用析构函数");
  }
 }
}
