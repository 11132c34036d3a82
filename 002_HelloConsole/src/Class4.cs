/*
 * Internal empty class whose only constructor takes no arguments and does nothing.
 */
namespace HelloConsole
{
 class Class4
 {
  public Class4()
  {
  }
 }
}
