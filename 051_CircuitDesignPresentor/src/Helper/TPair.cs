/*
 * Holds three values of independent types, read and replaced through First, Second and Third.
 */
namespace CircuitDesignPresentor.Helper
{
    public class TPair<F,S,T>
    {
        public TPair(F f,S s,T t)
        {
            First = f;
            Second = s;
            Third = t;
        }

        public TPair()
        {

        }

        public F First { get; set; }
        public S Second { get; set; }
        public T Third { get; set; }
    }

}
