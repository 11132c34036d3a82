/*
 * Armed car that adds a weapon line to the base Fire message and hides the inherited top speed.
 */
using System;

namespace HelloConsole
{
    public class CWarriorJeep : CAuto
    {
        private string myWeapon; //武器属性

        public string Weapon   //武器属性
        {
            get
            {
                return this.myWeapon;
            }
            set
            {
                this.myWeapon = value;
            }
        }

        public override void Fire()   //override，重写函数
        {
            base.Fire();   //继承类可以使用关键字base调用父类对应的方法
         
            if (!string.IsNullOrEmpty(Weapon))  //Weapon是本类的属性
            {
                Console.WriteLine("安装了武器{0}，开火试试！", Weapon);
            }
        }

        /// <summary>
        /// This hides rather than overrides, so a CAuto reference still reads the stored value,
        /// while a CWarriorJeep reference always sees 100.
        /// </summary>
        public new uint MaxSpeed { get { return 100; } }  //new，隐藏父类的属性
    }
}
