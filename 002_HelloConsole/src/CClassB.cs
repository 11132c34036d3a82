/*
 * Implements I3 with separate explicit MethodA bodies for I1 and I2, so the body that runs depends
 * on the interface the object is cast to, and a plain CClassB reference has no MethodA.
 */
using System;

namespace HelloConsole
{
    public class CClassB : I3
    {
        void I1.MethodA()
        {
            Console.WriteLine("I1.MethodA is working.");
        }

        void I2.MethodA()
        {
            Console.WriteLine("I2.MethodA is working.");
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
