/*
 * Implements I3 with public methods, and since I3 brings in both I1 and I2, the single MethodA
 * answers calls through either interface.
 */
using System;

namespace HelloConsole
{
    public class CClassA : I3
    {
        public void MethodA()
        {
            Console.WriteLine("MethodA is working.");
        }

        public void MethodB()
        {
            Console.WriteLine("MethodB is working.");
        }

        public void MethodC()
        {
            Console.WriteLine("MethodC is working.");
        }
    }
}
