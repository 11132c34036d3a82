/*
 * Method runs the instance MethodA and then the private static MethodB, which can only be reached
 * from inside the class.
 */
using System;

namespace HelloConsole
{
    public class CClassP
    {
        public void MethodA()
        {
            Console.WriteLine("MethodA is working");
        }

        public void Method()
        {
            MethodA();
            MethodB();
        }

        static void MethodB()
        {
            Console.WriteLine("MethodB is working");
        }
    }
}
