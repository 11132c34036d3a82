/*
 * Main merges two name lists and prints the result, while the nested types and static helpers
 * beside it demonstrate interface implementation, ref and out parameters, generic constraints and
 * string comparison.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace HelloConsole
{
    class Program
    {
        /// <summary>
        /// Unknow comes first, so it has value 0 and is the default.
        /// </summary>
        enum EDirection
        {
            Unknow,Up,Right,Down,Left
        }

        /// <summary>
        /// Inside Program, these nested interfaces hide the namespace-level I1, I2 and I3.
        /// </summary>
        public interface I1
        {
             void MethodA();
        }

        public interface I2
        {
            void MethodA();
            void MethodB();
        }

        public interface I3:I1,I2
        {
            void MethodC();
        }
        /// <summary>
        /// One public MethodA satisfies both I1.MethodA and I2.MethodA.
        /// </summary>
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

        /// <summary>
        /// Explicit implementations give each interface its own MethodA, which can be called only
        /// through an I1 or I2 reference and not through a CClassB variable.
        /// </summary>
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

        /// <summary>
        /// Through the ref parameter, this overwrites the caller's variable with 99.
        /// </summary>
        private static void setValue(ref int num)
        {
            num = 99;
        }
        private static void autoModify(CAuto auto)
        {
            // A null argument is ignored instead of throwing.
            if (auto != null)
                auto.DoorCount = 2;

        }

        private static void outParam(out int result)
        {
            result = 99;
        }

        private static void Swap<T>(ref T x, ref T y)
        {
            T temp;
            temp = x;
            x = y;
            y = temp;
        }
        /// <summary>
        /// The I1 constraint is what lets Work call MethodA, and I1_Object must be assigned first,
        /// or a reference-type T throws on null.
        /// </summary>
        public class CClass1<T>
             where T:I1
        {
            public T I1_Object;

            public void Work()
            {
                I1_Object.MethodA();
            }
        }
        /// <summary>
        /// Nulls sort first, and two integer strings compare numerically, so "10" against "9"
        /// returns 1 where text order would put "10" first, while anything else falls to a
        /// culture-sensitive string.Compare.
        /// </summary>
        private static int NumericStringComparer(string s1,string s2)
        {
            int x, y;
            if (s1 == s2)
                return 0;
            if (s1 == null)
                return -1;
            if (s2 == null)
                return 1;
            if (int.TryParse(s1.ToString(), out x) && int.TryParse(s2.ToString(), out y))
            {
                return x - y;
            }else
            {
                return string.Compare(s1.ToString(), s2.ToString());
            }
        }

        private static bool JPrefix(string name)
        {
            if (name == null || name == "")
                return false;
            // The check is case-sensitive, so "john" returns false.
            return name.Substring(0, 1) == "J";
        }
        public static void ShowThreadName()
        {
            // An unnamed thread has a null Name, which prints an empty line.
            Console.WriteLine(Thread.CurrentThread.Name);
        }

        static void Main(string[] args)
        {
            List<string> users = new List<string>();
            users.Add("Tom");
            users.Add("Mary");
            users.Add("Smith");


            List<string> users2 = new List<string>();
            users2.Add("John");
            users2.Add("Jack");
            users2.Add("Jerry");

            // AddRange appends users2 after the existing entries, giving Tom, Mary, Smith, John,
            // Jack, Jerry in that order.
            users.AddRange(users2);

            foreach (string item in users)
            {
                
                    Console.WriteLine(item);
            }

        }
    }
}
