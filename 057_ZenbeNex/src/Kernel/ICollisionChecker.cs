/*
 * Execute takes a location and returns nothing, so its outcome is read from the settable Success,
 * CollisionLocation with its separate X and Y, and CollisionFigure properties.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public interface ICollisionChecker
    {
        void Execute(PointD checkLocation);

        bool Success
        {
            get;
            set;
        }

        PointD CollisionLocation
        {
            get;
            set;
        }

        double CollisionLocationX
        {
            get;
            set;
        }

        double CollisionLocationY
        {
            get;
            set;
        }

        IFigure CollisionFigure
        {
            get;
            set;
        }

        void Initialize();
    }
}
