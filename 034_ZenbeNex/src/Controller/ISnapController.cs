/*
 * Contract for object snapping. Check and GetSnapPoint test a mouse location against snap points
 * of the categories switched on with AddSnap and RmvSnap, and the snapped figure, category and
 * point are then exposed. Draw and DrawGravityBox paint the guide. The parallel and perpendicular
 * helpers return a snap point through an out parameter and report success as a bool.
 */
using ZenbeNex.View;
using System.Drawing;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface ISnapController
    {
        void Check(Point mouseLocation);

        void Draw(Graphics graphics);


        void DrawGravityBox(Graphics g, float x, float y);

        void FitMousePosition();

        void InitGuideGraphics();

        bool Init(int mouseX, int mouseY);

        bool GetSnapPoint(Point mouseLocation, out PointD snapPoint);


        bool GetParallelSnapEndPoint(double x1, double y1, out PointD snapPoint);




        bool GetPerpendicularSnapStartPoint(double x2, double y2, out PointD snapStartPoint);




        bool ExistSnapPoint { get; }

        bool AddSnap(SnapPointCategory spc);

        bool RmvSnap(SnapPointCategory spc);

        bool CanSnap { get; }

        bool OnParallelSnap { get; set; }

        bool OnPostponementPerpendicularSnap { get; set; }

        int GravityBoxHalfSize { get; set; }

        IFigure Snapped { get; }

        SnapPointCategory SnapCategory { get; }


        double SnapPointX { get; }

        double SnapPointY { get; }

    }
}
