/*
 * Check and GetSnapPoint take a screen mouse Point. The outcome is read back through
 * ExistSnapPoint, SnapCategory, SnapPointX, SnapPointY and the Snapped figure. Snap categories are
 * switched on and off one at a time with AddSnap and RmvSnap, each returning a bool. Drawing goes
 * through Draw and DrawGravityBox, whose size comes from GravityBoxHalfSize.
 */
using System.Windows.Forms;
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

        /// <summary>
        /// The parallel and perpendicular helpers take one end as doubles and report success as a
        /// bool, with the point in an out parameter. They sit beside the OnParallelSnap and
        /// OnPostponementPerpendicularSnap switches.
        /// </summary>
        bool GetParallelSnapEndPoint(double x1, double y1, out PointD snapPoint);

        bool GetPerpendicularSnapStartPoint(double x2, double y2, out PointD snapStartPoint);

        bool ExistSnapPoint
        {
            get;
        }

        bool AddSnap(SnapPointCategory spc);

        bool RmvSnap(SnapPointCategory spc);

        bool CanSnap
        {
            get;
        }

        bool OnParallelSnap
        {
            get;
            set;
        }

        bool OnPostponementPerpendicularSnap
        {
            get;
            set;
        }

        IFigure Snapped
        {
            get;
        }

        int GravityBoxHalfSize
        {
            get;
            set;
        }

        SnapPointCategory SnapCategory
        {
            get;
        }

        double SnapPointX
        {
            get;
        }

        double SnapPointY
        {
            get;
        }
    }
}
