/*
 * Car model that keeps a door count in the range 0 to 5 and a passenger list, which grows through
 * two AddPerson overloads: one takes people and one takes bare names. Both constructors go through
 * the DoorCount setter, so the range check also applies at construction; the parameterless one
 * gives 4 doors.
 */
using System;
using System.Collections.Generic;

namespace HelloConsole
{
    public class CAuto
    {
        private int myDoorCount; //车的门数
 
        List<CPerson> myPeople=new List<CPerson>();

        public CAuto()
        {
            DoorCount = 4;
        }
 
        public CAuto(int doorCount)
        {
            DoorCount = doorCount;
        }
 
        public int DoorCount    //车的门数属性
        {
            get
            {
                return this.myDoorCount;
            }
            set
            {
                // Bounds are inclusive, so 0 and 5 are accepted, while 6 or -1 throws and leaves
                // the old count unchanged.
                if (value >= 0 && value <= 5)
                    this.myDoorCount = value;
                else throw new Exception("车门数量不对呀，亲！");
            }
        }

        //添加人员方法，车上增加
        public void AddPerson(params CPerson[] people)
        {
            // A null or empty argument adds nobody, and every element must be non-null, because
            // its Name is read before it is added.
            if (people != null && people.Length > 0)
            {
                for (int n = 0; n < people.Length; n++)
                {
                    Console.WriteLine("{0}进车了！", people[n].Name);
                    myPeople.Add(people[n]);
                }
            }
        }

        public void AddPerson(params string[] names)
        {
            if (names!=null&& names.Length>0)
            {
                for (int n = 0; n < names.Length; n++)
                {
                    Console.WriteLine("{0}进车了！", names[n]);
                    // Each name becomes a new person with the default sex.
                    myPeople.Add(new CPerson(names[n]));
                }
            }
        }

        public uint MaxSpeed { get; set; }
        public virtual void Fire()
        {
            Console.WriteLine("汽车到底怎么开火呢？？？");
        }

        public string EngineType { get; set; }

    }

}
