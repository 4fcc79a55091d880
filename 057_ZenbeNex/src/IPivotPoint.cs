/*
 * A settable pivot position held as two double coordinates.
 */
namespace ZenbeNex
{
    public interface IPivotPoint
    {
        double PivotX
        {
            get;
            set;
        }

        double PivotY
        {
            get;
            set;
        }
    }
}
