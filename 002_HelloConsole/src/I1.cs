/*
 * Declares three interfaces, where I3 combines I1 and I2, which both declare MethodA.
 */
namespace HelloConsole
{
    public interface I1
    {
        void MethodA();
    }
    public interface I2
    {
        void MethodA();
        void MethodB();
    }
    public interface I3:I1,I2
    {
        void MethodC();
    }
}
