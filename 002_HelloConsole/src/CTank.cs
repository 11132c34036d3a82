/*
 * Tank that meets both ITank and IAuto itself, with its own model, speed and weapon fields; the
 * model defaults to empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace HelloConsole
{
    public class CTank : ITank,IAuto
    {
        private string myModel;
        private int myMaxSpeed;
        private string myWeapon;

        /// <summary>
        /// MaxSpeed is not a constructor argument, so every new tank starts at 100 and callers
        /// change it afterwards.
        /// </summary>
        public CTank(string sModel = "")
        {
            Model = sModel;
            MaxSpeed = 100;
        }
        public string Model
        {
            get { return myModel; }
            set { myModel = value; }
        }

        public int MaxSpeed
        {
            get { return this.myMaxSpeed; }
            set { this.myMaxSpeed = value; }
        }

        public void Drive()
        {
            Console.WriteLine("{0}型坦克正在前进", Model);
        }

        public void Return()
        {
            Console.WriteLine("{0}型坦克正在倒车", Model);
        }
        //以下实现接口ITank
        public string Weapon
        {
            get { return myWeapon; }
            set { myWeapon = value; }

        }
        public void Fire()
        {
            Console.WriteLine("{0}型坦克正在开火", Model);
        }
    }
}
