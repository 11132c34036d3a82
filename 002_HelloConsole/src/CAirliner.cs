/*
 * Plane fixed at two pilots and top speed 1000, whose Fire only prints a message.
 */
using System;

namespace HelloConsole
{
    public class CAirliner : CPlaneBase
    {
        public CAirliner() : base("喷气式发动机",2,1000)
        {

        }
        public override void Fire()
        {
            Console.WriteLine("亲！客机是没有武器的！");
        }
    }
}
