/*
 * Basic IAuto vehicle that stores a model and top speed, defaulting to an empty model and 180, and
 * whose Drive and Return print lines naming the model.
 */
using System;

namespace HelloConsole
{
    public class CAutoBase : IAuto
    {
        public CAutoBase(string sModel="", int iMaxSpeed = 180)
        {
            Model = sModel;
            MaxSpeed = iMaxSpeed;
        }


        public string Model { get; set; }
        public int MaxSpeed { get; set; }
        public void Drive()
        {
            Console.WriteLine("{0}型汽车正在前进",Model);
        }

        public void Return()
        {
            Console.WriteLine("{0}型汽车正在倒车", Model);
        }
    }
}
