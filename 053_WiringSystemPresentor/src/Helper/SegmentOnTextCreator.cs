/*
 * Builds a rotated text label that sits on a line segment of a harness drawing. Each Create
 * variant gets a readable angle from the segment and rotates the segment's far end about its start
 * so the segment lies along the text baseline. It then centres the text over that segment's
 * midpoint with a per-variant offset and rotates the text position back about the start point by
 * the same angle. The variants differ in font settings and offsets, and Create2 also adds a
 * diameter suffix to the text. Each call stores the measured bound box in TextBoundary, so the
 * property holds the box of the last label made.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace WiringSystem.Presentor.Helper
{
    public class SegmentOnTextCreator : ICreator<TextFigure>
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Segment the label follows; its start point is the pivot for every rotation below.
        /// </summary>
        private readonly ILineSegment m_ls;
        /// <summary>
        /// Label text; a null or empty value makes every Create variant return null. Create2 can
        /// append to it.
        /// </summary>
        private string m_text;
        private string m_tag;
        /// <summary>
        /// X is added along the text baseline before rotating back; Y is rotated by the text angle
        /// and added afterwards, so it moves the label across the segment in the label's own frame.
        /// </summary>
        private readonly PointD m_adjustment;

        public SegmentOnTextCreator(IHarnessDesign design, ILineSegment ls, string text, string tag, PointD adjustment)
        {
            m_design = design;
            m_ls = ls;
            m_text = text;
            m_tag = tag;
            m_adjustment = adjustment;
        }

        /// <summary>Makes the label with the tag given to the constructor (ICreator).</summary>
        public TextFigure Create()
        {
            return Create(m_tag);
        }

        /// <summary>
        /// The tag argument only picks the horizontal placement; m_tag is still the tag passed to
        /// SegmentTxt.
        /// </summary>
        public TextFigure Create(string tag)
        {
            if (string.IsNullOrEmpty(m_text)) return null;

            var x1 = m_ls.X1;
            var y1 = m_ls.Y1;
            var x2 = m_ls.X2;
            var y2 = m_ls.Y2;
            var angle = GetTextRotationAngleOnSegment(m_ls.X1, m_ls.Y1, m_ls.X2, m_ls.Y2);
            // Rotating the end point by the negative angle about the start lays the segment along
            // the text baseline, so centring can use plain X/Y offsets.
            var rlpt = GeometryUtil.GetRotatePointByAngle(x1, y1, x2, y2, -angle);
            var rotated = new LineSegment(x1, y1, rlpt.X, rlpt.Y);
            var p = new PointD(rotated.X1, rotated.Y1);
            var cp = GeometryUtil.GetCenterPoint(rotated);

            var dy = 0d;
            var offset = 0d;
            var fname = "";
            var scale = 0d;

            // Sheet-tag designs get the first font at full scale; all other categories get a
            // smaller scale and a larger dy.
            if (m_design.Category.Equals(DesignCategory.DesignSheetTag.ToString()))
            {
                dy = 0.56;
                offset = 5;
                fname = "굴림체";
                scale = 1;
            }
            else
            {
                dy = 0.75;
                offset = 5;
                fname = "RomanS";
                scale = 0.6;
            }

            var txt = AnnoTextCreator.SegmentTxt(m_design, p, m_text, m_tag, dy, fname, scale);
            txt.RotationAngle = angle;
            var adj = new Vector2D(0, m_adjustment.Y);
            // Only the Y part of the adjustment is rotated here; its X part is added to the move
            // vector instead.
            var rpt = GeometryUtil.GetRotatePointByAngle(0, 0, adj.X, adj.Y, angle);


            // For option-expression and adjusted-length tags the extra HalfWidth puts the text's
            // left edge at the midpoint instead of its centre; e.g. a box 40 wide ends up 20
            // further along the baseline.
            var vec = (tag == HarnessTags.OptionExpression) || (tag == HarnessTags.AdjLength) ?
                new Vector2D(cp.X - txt.FitBox.CenterX + txt.FitBox.HalfWidth, cp.Y - txt.FitBox.CenterY + offset) :
                new Vector2D(cp.X - txt.FitBox.CenterX, cp.Y - txt.FitBox.CenterY + offset);
            vec.X += m_adjustment.X;

            txt.Move(vec);

            // Rotates the moved position back about the segment start by the angle, undoing the
            // earlier negative rotation so the label follows the real segment.
            var rlp = GeometryUtil.GetRotatePointByAngle(rotated.X1, rotated.Y1, txt.X, txt.Y, angle);

            txt.X = rlp.X;
            txt.Y = rlp.Y;
            txt.X += rpt.X;
            txt.Y += rpt.Y;

            // The bound box is measured through the view handler and kept in TextBoundary,
            // replacing the value from any earlier call.
            TextBoundary = FigureItemUtil.GetTextBoundBox(txt, m_design.Presentor.View.ViewHandler);
            txt.SetBoundBoxes(TextBoundary);
            return txt;
        }

        public TextFigure Create2(LayoutUIInfo layoutinfo, string matType)
        {
            if (string.IsNullOrEmpty(m_text)) return null;

            var x1 = m_ls.X1;
            var y1 = m_ls.Y1;
            var x2 = m_ls.X2;
            var y2 = m_ls.Y2;
            var angle = GetTextRotationAngleOnSegment(m_ls.X1, m_ls.Y1, m_ls.X2, m_ls.Y2);
            var rlpt = GeometryUtil.GetRotatePointByAngle(x1, y1, x2, y2, -angle);
            var rotated = new LineSegment(x1, y1, rlpt.X, rlpt.Y);
            var p = new PointD(rotated.X1, rotated.Y1);
            var cp = GeometryUtil.GetCenterPoint(rotated);

            var dy = 0.56;
            var offset = 2;
            var fname = "굴림체";
            var scale = 1.0;

            // Only the three tape material tags add a diameter, and only when that diameter is
            // positive; e.g. text "T" with Diameter1 of 5 becomes "T(Φ5)". The result is stored
            // back in m_text, so later calls on this instance include the suffix.
            if (matType.Equals(HarnessTags.Tape1mat))
            {
                if (layoutinfo.Diameter1 > 0) m_text = m_text + "(Φ" + layoutinfo.Diameter1 + ")";
            }
            else if (matType.Equals(HarnessTags.Tape2mat))
            {
                if (layoutinfo.Diameter2 > 0) m_text = m_text + "(Φ" + layoutinfo.Diameter2 + ")";
            }
            else if (matType.Equals(HarnessTags.Tape3mat))
            {
                if (layoutinfo.Diameter3 > 0) m_text = m_text + "(Φ" + layoutinfo.Diameter3 + ")";
            }
          

            var txt = AnnoTextCreator.SegmentTxt(m_design, p, m_text, m_tag, dy, fname, scale);
            txt.RotationAngle = angle;
            var adj = new Vector2D(0, m_adjustment.Y);
            var rpt = GeometryUtil.GetRotatePointByAngle(0, 0, adj.X, adj.Y, angle);
            // The vertical offset here is 2 rather than 5, so the label sits closer to the
            // segment.
            var vec = new Vector2D(cp.X - txt.FitBox.CenterX, cp.Y - txt.FitBox.CenterY + offset);
            vec.X += m_adjustment.X;

            txt.Move(vec);

            var rlp = GeometryUtil.GetRotatePointByAngle(rotated.X1, rotated.Y1, txt.X, txt.Y, angle);

            txt.X = rlp.X;
            txt.Y = rlp.Y;
            txt.X += rpt.X;
            txt.Y += rpt.Y;

            TextBoundary = FigureItemUtil.GetTextBoundBox(txt, m_design.Presentor.View.ViewHandler);
            txt.SetBoundBoxes(TextBoundary);
            return txt;
        }

        public TextFigure Create3(double width)
        {
            if (string.IsNullOrEmpty(m_text)) return null;
            var x1 = m_ls.X1;
            var y1 = m_ls.Y1;
            var x2 = m_ls.X2;
            var y2 = m_ls.Y2;
            var angle = GetTextRotationAngleOnSegment(m_ls.X1, m_ls.Y1, m_ls.X2, m_ls.Y2);
            var rlpt = GeometryUtil.GetRotatePointByAngle(x1, y1, x2, y2, -angle);
            var rotated = new LineSegment(x1, y1, rlpt.X, rlpt.Y);
            var p = new PointD(rotated.X1, rotated.Y1);
            var cp = GeometryUtil.GetCenterPoint(rotated);
            var dy = 0.2;
            // The width argument shifts the label along the baseline; the vertical offset is fixed
            // at 4.
            var offset = width;
            var fname = "굴림체";
            var scale = 1.0;
            var txt = AnnoTextCreator.SegmentTxt(m_design, p, m_text, m_tag, dy, fname, scale);
            txt.RotationAngle = angle;
            var adj = new Vector2D(0, m_adjustment.Y);
            var rpt = GeometryUtil.GetRotatePointByAngle(0, 0, adj.X, adj.Y, angle);
            var vec = new Vector2D(cp.X - txt.FitBox.CenterX + offset, cp.Y - txt.FitBox.CenterY + 4);
            vec.X += m_adjustment.X;
            txt.Move(vec);
            var rlp = GeometryUtil.GetRotatePointByAngle(rotated.X1, rotated.Y1, txt.X, txt.Y, angle);
            txt.X = rlp.X;
            txt.Y = rlp.Y;
            txt.X += rpt.X;
            txt.Y += rpt.Y;
            TextBoundary = FigureItemUtil.GetTextBoundBox(txt, m_design.Presentor.View.ViewHandler);
            txt.SetBoundBoxes(TextBoundary);
            return txt;
        }

        /// <summary>
        /// Null until a Create variant runs to completion.
        /// </summary>
        public IRectangle2D TextBoundary
        {
            get;
            private set;
        }

        public static double GetTextRotationAngleOnSegment(ILineSegment ls)
        {
            // A null segment gives angle 0.
            if (ls == null) return 0;
            return GetTextRotationAngleOnSegment(ls.X1, ls.Y1, ls.X2, ls.Y2);
        }

        public static double GetTextRotationAngleOnSegment(double x1, double y1, double x2, double y2)
        {
            var p1x = x1;
            var p1y = y1;
            var p2x = x2;
            var p2y = y2;
            var dist = GeometryUtil.GetDistance(p1x, p1y, p2x, p2y);
            // The angle comes from a circle centred on the start point with the segment length as
            // radius. It is in degrees, as the 90, 180 and 270 checks expect.
            var angle = GeometryUtil.GetCircularRotateAngle(p1x, p1y, dist, p2x, p2y);

            //반대방향일 때 글자 180 돌려주기
            if (angle > 90.0 + 0.0001f && angle < 180.0 + 0.0001f)
            {
                // Angles just above 90 through 180 are turned half way round and wrapped: 135
                // becomes 315, while 180 gives 360, fails the 360 check and returns 0. The 0.0001
                // tolerance leaves exactly 90 unchanged.
                var newdegree = angle + 180;
                return newdegree + 0.0001f <= 360.0 ? angle + 180 : newdegree - 360;
            }
            if (angle > 180.0 + 0.0001f && angle < 270.0 + 0.0001f)
            {
                // Angles just above 180 through 270 lose 180, so 225 becomes 45 and 270 becomes
                // 90; angles outside both ranges are returned as they are.
                return angle - 180;
            }

            return angle;
        }
    }
}
