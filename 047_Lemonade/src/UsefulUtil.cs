/*
 * Holds a static generic Swap that exchanges two variables through references.
 */
namespace Lemonade
{
    public class UsefulUtil
    {
        private UsefulUtil()
        {
            
        }
  
        public static void Swap<T>(ref T x, ref T y)
        {
            T tmp = y;
            y = x;
            x = tmp;
        }
    }
}
