/*
 * Draws four rectangle grips on an ellipse figure, at its right, top, left and bottom axis points.
 * It then passes out the grip category left in m_hgc.
 */
namespace ZenbeNex.Controller
{
    using System.Drawing;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;

    /// <summary>
    /// 사각형 형태의 고스트 그립을 그림
    /// </summary>
    public class EllipseGhostGripDrawer : GhostGripDrawer
    {
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            // Both values are reset first. The result is None when the figure is missing or is not
            // an IEllipse, and otherwise stays None unless a DrawRectangleGrip call changes m_hgc.
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;

            if (Figure == null) return;
            IEllipse ellipse = Figure as IEllipse;
            if (ellipse == null) return;

            double cx = ellipse.CenterX;
            double cy = ellipse.CenterY;

            double major = ellipse.Major;
            double minor = ellipse.Minor;
            // RotationAngle is in degrees and is turned into radians, the unit the four parameter
            // angles below also use.
            double ellipseAxisAngle = MathUtil.DegreeToRadian(ellipse.RotationAngle);

            double RA = UnitAngle.Degree0ToRadian;

            double right_x = 0; double right_y = 0;
            // Each point is taken at a parameter angle of 0, 90, 180 or 270 degrees on the rotated
            // ellipse. The points are paired with the SizeRight, SizeTop, SizeLeft and SizeBottom
            // categories in that order.
            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, ellipseAxisAngle, RA, ref right_x, ref right_y);

            DrawRectangleGrip(gfx, vh, pen, brush, draw, right_x, right_y, tx, ty, HitGripCategory.SizeRight);

            RA = UnitAngle.Degree90ToRadian;
            double top_x = 0; double top_y = 0;
            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, ellipseAxisAngle, RA, ref top_x, ref top_y);

            DrawRectangleGrip(gfx, vh, pen, brush, draw, top_x, top_y, tx, ty, HitGripCategory.SizeTop);

            RA = UnitAngle.Degree180ToRadian;
            double left_x = 0; double left_y = 0;
            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, ellipseAxisAngle, RA, ref left_x, ref left_y);

            DrawRectangleGrip(gfx, vh, pen, brush, draw, left_x, left_y, tx, ty, HitGripCategory.SizeLeft);

            RA = UnitAngle.Degree270ToRadian;
            double bottom_x = 0; double bottom_y = 0;
            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, ellipseAxisAngle, RA, ref bottom_x, ref bottom_y);

            DrawRectangleGrip(gfx, vh, pen, brush, draw, bottom_x, bottom_y, tx, ty, HitGripCategory.SizeBottom);

            hgc = m_hgc;
        }
    }
}
