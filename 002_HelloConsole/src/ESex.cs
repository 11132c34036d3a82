/*
 * Sex values, with Unknow as 0 and therefore the default.
 */
namespace HelloConsole
{
    public enum ESex
    {
        Unknow,Male,Female
    }
}
