/*
 * Runs a collision check at a logical point. Afterwards Success, the collision location and the
 * collided figure are read from its properties.
 */
using Lemonade.Mathmatics;



namespace ZenbeNex.Kernel
{
    public interface ICollisionChecker
    {
        void Execute(PointD checkLocation);

        bool Success { get; set; }

        PointD CollisionLocation { get; set; }

        double CollisionLocationX { get; set; }

        double CollisionLocationY { get; set; }

        ZenbeNex.IFigure CollisionFigure { get; set; }

        void Initialize();
    }
}
