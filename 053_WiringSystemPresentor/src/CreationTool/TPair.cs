/*
 * Holds three values of independent types; AddCavityTool stores a distance, its closest point and
 * the circle together in one.
 */
namespace WiringSystem.Presentor.CreationTool
{

    //짝궁(?)
    public class TPair<F, S, T>
    {
        public TPair(F f, S s, T t)
        {
            this.First = f;
            this.Second = s;
            this.Third = t;
        }

        public TPair()
        {

        }

        public F First { get; set; }

        public S Second { get; set; }

        public T Third { get; set; }
    }
}
