/*
 * Static factory that builds cars and counts them; the static constructor runs once, before
 * Counter or CreateCar is first used.
 */
using System;
using System.Reflection.Emit;

namespace HelloConsole
{
 public class CAutoFactory
 {
     private static int myCounter; //用于累计生产了几辆车
 
     static CAutoFactory()
     {
       myCounter = 0;
       Console.WriteLine("启动汽车工厂");
     }
 
     public static int Counter
     {
       get { return myCounter; }
     }
 
    public static CAuto CreateCar(int doorCount=4)
    {
      // The total rises before the door count is checked, so a rejected count such as 7 still adds
      // one before the exception leaves.
      myCounter++;
      var car = new CAuto();
      car.DoorCount = doorCount;
      return car;
    }
 }
}
