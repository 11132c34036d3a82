/*
 * Plane fixed at one pilot and top speed 3000, whose Fire prints its weapon message.
 */
using System;

namespace HelloConsole
{
    /// <summary>
    /// 战斗机类
    /// </summary>
    public class CFighter : CPlaneBase
    {
        public CFighter() : base("喷气式发动机", 1, 3000)
        {

        }
        public override void Fire()
        {
            Console.WriteLine("使用机炮和导弹开火");
        }
    }
}
