/*
 * Tank built on CAutoBase for model, speed 100, Drive and Return, with a weapon added; Fire prints
 * the model and the weapon, or a blank if none is set.
 */
using System;

namespace HelloConsole
{
    public class CTankA : CAutoBase, ITank
    {
        private string myWeapon;
        public CTankA(string sModel) : base(sModel, 100)
        { 
        }
        public string Weapon
        {
            get { return myWeapon; }
            set { myWeapon = value; }
        }
        public void Fire()
        {
            Console.WriteLine("{0}型坦克使用{1}开火",
             Model,Weapon);
        }
    }
}
