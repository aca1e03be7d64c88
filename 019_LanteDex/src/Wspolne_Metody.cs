/*
 * Declares a class whose single parameterless method does nothing.
 */
namespace LanteDex
{
    public class Wspolne_Metody
    {
      public void Metoda1()
        {

        }
    }
}
