/*
 * A generic contract exposing a T value through a property and through get and set methods.
 */
namespace HelloConsole
{
    public interface I5<T>
    {
        T Value { get; set; }
        void SetValue(T val );
        T GetValue();
    }
}
