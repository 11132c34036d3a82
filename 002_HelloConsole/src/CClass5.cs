/*
 * Generic box for one value; SetValue and GetValue only write and read the Value property.
 */
namespace HelloConsole
{
    public class CClass5<T> : I5<T> //实现了接口I5<T>
    {
        public T Value { get; set; }

        public void SetValue(T val)
        {
            Value = val;
        }

        public T GetValue()
        {
            return Value;
        }
    }
}
