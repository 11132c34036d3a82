/*
 * Car that sets its engine type on construction; the parameterless form passes a fixed default.
 */
namespace HelloConsole
{
    public class CCar:CAuto
    {
        public CCar(string engine)
        {
            EngineType = engine;
        }
    
        public CCar():this("汽油发动机")
        {

        }

    }
}
