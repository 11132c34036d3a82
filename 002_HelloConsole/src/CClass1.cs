/*
 * Generic holder that calls MethodA on its I1-constrained object; a null object throws.
 */
namespace HelloConsole
{
    public class CClass1<T> where T:I1
    {
        public T I1_Object;

        public void Work()
        {
            I1_Object.MethodA(); //有了接口约束后，T就具有了I1的能力
        }
    }
}
