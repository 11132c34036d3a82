/*
 * SUV car with nothing added; construction runs CAuto's default four-door setup.
 */
namespace HelloConsole
{
    public class CSuv:CAuto //继承
    {
        public CSuv()
        {

        }
    }
}
