/*
 * Performs one sizing step from a size category and two double move coordinates.
 */
namespace ZenbeNex.Controller
{
    public interface ISizeStrategy
    {
        void DoControl(int sizeCategory, double movePosX, double movePosY);
    }
}
