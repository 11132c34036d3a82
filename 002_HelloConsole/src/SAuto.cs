/*
 * A value-type car record with a range-checked door count, engine fields and two methods that
 * print driving messages.
 */
using System;

namespace HelloConsole
{
    struct SAuto
    {

        uint myDoorCount;
        public uint DoorCount
        {
            get
            {
                return myDoorCount;
            }
            set
            {
                // Values above 5 throw and leave myDoorCount unchanged, while 3 is stored.
                if (value<0 || value>5)
                {
                    throw new Exception("车门数量在0到5之间");

                }else
                {
                    myDoorCount = value;
                }
            }
        }
        public double EngineCapacity;
        public string EngineType { get; set; }


        
        public void Drive()
        {
            Console.WriteLine("汽车前进");
        }
        public void Return()
        {
            Console.WriteLine("汽车后退");
        }
    }
}
