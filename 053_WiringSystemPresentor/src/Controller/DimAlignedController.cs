/*
 * Lets the user drag the offset line of an existing aligned dimension, then commits the rebuilt
 * dimension through a DimAlignedCreation command. The constructor recovers the two measured points
 * from the tagged extension lines inside the selected compound figure. A mouse-down that hits the
 * figure unlocks dragging. Each mouse move then rebuilds a preview compound figure and its text
 * from those fixed points and the cursor. Mouse-up hands the preview, the text and the original
 * figure to the command, while Redraw paints both the original and the current preview from the
 * same fields.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model.Property;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    /// <summary>
    /// Controller for a selected aligned-dimension compound figure; body moves stay locked until a
    /// mouse-down lands on the figure.
    /// </summary>
    public class DimAlignedController : BaseHarnessController
    {
        /// <summary>
        /// Measured endpoints, read once in the constructor and kept fixed while dragging; only the
        /// offset from them changes.
        /// </summary>
        private PointD m_startPoint, m_endPoint;
        /// <summary>
        /// Cursor position in world coordinates, rewritten by SetPoint on every mouse move.
        /// </summary>
        private PointD m_movePoint;
        /// <summary>
        /// Tag of the figure being edited; it is copied onto the rebuilt compound on release, and
        /// an empty tag makes release do nothing.
        /// </summary>
        private string m_tagValue;

        private TextFigure m_txtF = null; //Dim Aligned 텍스트
        /// <summary>
        /// Preview built by the latest mouse move; it stays null until the first move, and it is
        /// what mouse-up commits.
        /// </summary>
        private CompoundFigure m_compoundFigure = null;
        /// <summary>
        /// Pixel position of the text anchor, recomputed on each move from the text figure's world
        /// X and Y.
        /// </summary>
        private float m_WorldPointX = 0.0f;
        private float m_WorldPointY = 0.0f;

        #region [Check Point Select Relocate Members]
        /// <summary>
        /// Set when at least one tagged extension line was found; OnMouseDown only unlocks dragging
        /// when it is set.
        /// </summary>
        private bool m_drawCheck = false;
        private bool m_leftchk = false;
        private bool m_rightchk = false;
        #endregion

        public DimAlignedController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            #region [Check Point Select Relocate]
            // Dragging stays off until OnMouseDown confirms that the press hits this figure.
            CanBodyMove = false;

            m_tagValue = "";
            // The controlled figure must be a CompoundFigure with a non-null Tag, otherwise this
            // line throws.
            m_tagValue = (Figure as CompoundFigure).Tag.ToString();

            m_movePoint = new PointD(0.0, 0.0);

            // Extension lines run from a measured point out to the offset line, so their first
            // endpoint (X1, Y1) is the measured point; MakeDimAlignedFigure builds them that way
            // and tags them with these same strings.
            foreach (IFigure dimAlignedLine in (Figure as CompoundFigure).Figures)
            {
                // Untagged children such as the offset line, arrowheads and tails are skipped.
                if (dimAlignedLine.Tag == null) continue;
                if (dimAlignedLine.Tag.ToString() == "DimAlignedLeftSegF")
                {
                    m_startPoint = new PointD((dimAlignedLine as SegmentFigure).X1, (dimAlignedLine as SegmentFigure).Y1);
                    m_leftchk = true;
                }
                else if (dimAlignedLine.Tag.ToString() == "DimAlignedRightSegF")
                {
                    m_endPoint = new PointD((dimAlignedLine as SegmentFigure).X1, (dimAlignedLine as SegmentFigure).Y1);
                    m_rightchk = true;
                }
            }
            // If neither tag is found, dragging is never enabled for this figure.
            if (m_leftchk || m_rightchk) m_drawCheck = true;
            // No guide segment exists until the first move builds one along the measured line.
            m_guideSegment = null;
            #endregion
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Base initialization runs on every press, before the hit test.
            Initialize();

            #region [Check Point Select Relocate]
            if (m_drawCheck)
            {
                // Only a press on the figure itself turns dragging on; once on, it stays on for
                // later presses.
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                    m_leftchk = false;
                    m_rightchk = false;
                }
            }
            #endregion
        }
        public override void OnKeyDown(KeyEventArgs e)
        {
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            // Each move rebuilds the whole preview, replacing the previous one.
            if (CanBodyMove) MakeDimAlignedFigure(e);
        }
        public void SetPoint(Point mouseLocation, ref PointD point)
        {
            // Converts the pixel location to a world point through AppHelper and writes the result
            // into point.
            AppHelper.SetPoint(m_design, mouseLocation, ref point);
        }
        public override void OnMouseUp(MouseEventArgs e)
        {
            #region [Check Point Select Relocate]
            // With an empty original tag nothing is committed and the selection mode is left
            // unchanged.
            if (!string.IsNullOrEmpty(m_tagValue))
            {
                // A release without any prior move has no preview, so only the view is refreshed.
                if (m_compoundFigure != null)
                {
                    // The preview carries the "DimAligned" tag while dragging; on release it takes
                    // the original figure's tag instead.
                    m_compoundFigure.Tag = m_tagValue;
                    DimAlignedCreation cmd = new DimAlignedCreation(m_design, m_compoundFigure, m_txtF, Figure);
                    cmd.Execute();
                }
           
                m_design.Presentor.View.RenderAll(true);
                m_design.Presentor.View.RestoreSelectionMode();
            }
            #endregion
        }
        public override void Redraw(Graphics graphics)
        {
            // The original dimension is drawn with the block pen so it stays visible behind the
            // preview.
            Figure.HighlightDraw(graphics, View.ViewHandler, m_blockPen, null);

            if (m_compoundFigure != null)
                m_compoundFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_defaultPen, null);
        }

        private void MakeDimAlignedFigure(MouseEventArgs e)
        {
            // Everything below is derived from this cursor point and the two fixed measured
            // points.
            SetPoint(e.Location, ref m_movePoint);

            #region [Check Point Select Relocate Make Figure]
            List<IFigure> rtList = new List<IFigure>();

            PointD dsp = new PointD(m_startPoint.X, m_startPoint.Y);
            PointD dep = new PointD(m_endPoint.X, m_endPoint.Y);

            // Direction of the measured line, used to rotate the arrowheads and tails into
            // alignment with it.
            double angle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_endPoint.X, m_endPoint.Y);
            PointD checkPointD = new PointD(m_movePoint.X, m_movePoint.Y);
            // Measured length rounded to one decimal; for example, points (0,0) and (3,4) give 5,
            // which becomes the dimension text.
            double dist = System.Math.Round(GeometryUtil.GetDistance(m_startPoint, m_endPoint), 1);
            // Signed distance of the cursor from the measured line; its sign picks the side the
            // offset line goes to.
            double offsetDist = GeometryUtil.GetPerpendicularDistance(new LineSegment(dsp, dep), checkPointD);

            SegmentFigure dimAlignedFigure = new SegmentFigure(dsp, dep);
            SegmentFigure dimAlignedFigure2 = new SegmentFigure();
            SegmentFigure dimAlignedLeftLine = new SegmentFigure();
            SegmentFigure dimAlignedRightLine = new SegmentFigure();
            PointD distTxtPoint = new PointD();

            // The guide segment lies on the measured line itself, not on the offset line.
            m_guideSegment = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_endPoint.X, m_endPoint.Y));

            // A cursor exactly on the measured line (offset 0) takes this upper branch.
            if (offsetDist >= 0)
            {
                ILineSegment offsetLineSegment = GeometryUtil.GetOffsetLineSegmentOnUpper(dimAlignedFigure, offsetDist);
                dimAlignedFigure2 = new SegmentFigure(new PointD(offsetLineSegment.X1, offsetLineSegment.Y1), new PointD(offsetLineSegment.X2, offsetLineSegment.Y2));
                distTxtPoint = GeometryUtil.GetCenterPoint(dimAlignedFigure2.X1, dimAlignedFigure2.Y1, dimAlignedFigure2.X2, dimAlignedFigure2.Y2);
            }
            else if (offsetDist < 0)
            {
                // The lower helper is given only the magnitude; the side is chosen by which helper
                // is called.
                ILineSegment offsetLineSegment = GeometryUtil.GetOffsetLineSegmentOnLower(dimAlignedFigure, System.Math.Abs(offsetDist));
                dimAlignedFigure2 = new SegmentFigure(new PointD(offsetLineSegment.X1, offsetLineSegment.Y1), new PointD(offsetLineSegment.X2, offsetLineSegment.Y2));
                distTxtPoint = GeometryUtil.GetCenterPoint(dimAlignedFigure2.X1, dimAlignedFigure2.Y1, dimAlignedFigure2.X2, dimAlignedFigure2.Y2);
            }
            dimAlignedFigure2.StrokeColor = Color.Blue;

            string dimText = dist.ToString();

            // Text is positioned by SegmentOnTextCreator from the offset line and the length
            // string.
            SegmentOnTextCreator textCreator = new SegmentOnTextCreator(m_design, dimAlignedFigure2, dimText, "", new PointD(0.0, 0.0));
            m_txtF = textCreator.Create("Dimaligned");
            m_txtF.Category = (int)AnnotationCategory.DimAligned;
            m_txtF.FillColor = Color.Lime;
            m_txtF.StrokeColor = Color.Lime;
      
            // Converted after the text is created, so the pixel position matches where the text
            // was just placed.
            m_WorldPointX = (float)m_design.Presentor.View.ViewHandler.XPositionToPixel(m_txtF.X);
            m_WorldPointY = (float)m_design.Presentor.View.ViewHandler.YPositionToPixel(m_txtF.Y);

            m_txtF.SetBoundBoxes();

            // Extension lines start at the measured points and end on the offset line; their tags
            // let the constructor recover the measured points when this dimension is edited again.
            dimAlignedLeftLine = new SegmentFigure(dsp, new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1));
            dimAlignedLeftLine.StrokeColor = Color.Aqua;
            dimAlignedLeftLine.Tag = "DimAlignedLeftSegF";

            dimAlignedRightLine = new SegmentFigure(dep, new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2));
            dimAlignedRightLine.StrokeColor = Color.Aqua;
            dimAlignedRightLine.Tag = "DimAlignedRightSegF";

            FillPolylineFigure leftAngledLeader = new FillPolylineFigure();
            FillPolylineFigure rightAngledLeader = new FillPolylineFigure();

            // Short dimensions (under 10) put both arrowheads outside the extension lines and add
            // tails; longer ones keep the arrowheads inside. The value is parsed back from the
            // rounded text, so a length of 9.96 becomes 10 and counts as long.
            if (System.Convert.ToDouble(dimText) < 10)
            {
                List<PointD> leftAngLdPoints = new List<PointD>();
                // Left head: the tip sits on the offset line's start, with the base 4 units back
                // and 2 units wide, then the shape is turned by the line angle around the tip; for
                // a horizontal line the base lies at X1-4, outside the dimension.
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1));
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1 - 4, dimAlignedFigure2.Y1 + 1));
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1 - 4, dimAlignedFigure2.Y1 - 1));
                FillPolylineFigure leftAngLdFigure = new FillPolylineFigure(leftAngLdPoints.ToArray(), Color.Blue);
                leftAngLdFigure.StrokeColor = Color.Blue;
                leftAngledLeader = leftAngLdFigure;
                leftAngledLeader = leftAngledLeader.RotateAt(angle, new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1)) as FillPolylineFigure;
                leftAngledLeader.SetBoundBoxes();

                // The tail continues outward beyond the arrowhead base, from 4 to 9 units past the
                // start.
                SegmentFigure leftPathSF = new SegmentFigure(new PointD(dimAlignedFigure2.X1 - 4, dimAlignedFigure2.Y1), new PointD(dimAlignedFigure2.X1 - 9, dimAlignedFigure2.Y1));
                leftPathSF = leftPathSF.RotateAt(angle, new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1)) as SegmentFigure;
                leftPathSF.StrokeColor = Color.Aqua;
                leftPathSF.SetBoundBoxes();
                rtList.Add(leftPathSF);

                List<PointD> rightAngLdPoints = new List<PointD>();
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2));
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2 - 4, dimAlignedFigure2.Y2 + 1));
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2 - 4, dimAlignedFigure2.Y2 - 1));
                FillPolylineFigure rightAngLdFigure = new FillPolylineFigure(rightAngLdPoints.ToArray(), Color.Blue);
                rightAngLdFigure.StrokeColor = Color.Blue;
                rightAngledLeader = rightAngLdFigure;
                // Built in the same shape as the left head, then turned an extra 180 so the base
                // sits outside the end point; for a horizontal line the base moves from X2-4 to
                // X2+4.
                rightAngledLeader = rightAngledLeader.RotateAt(angle + 180, new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2)) as FillPolylineFigure;
                rightAngledLeader.SetBoundBoxes();

                // The right tail is already built on the outer side, so it is rotated by the plain
                // angle.
                SegmentFigure rightPathSF = new SegmentFigure(new PointD(dimAlignedFigure2.X2 + 4, dimAlignedFigure2.Y2), new PointD(dimAlignedFigure2.X2 + 9, dimAlignedFigure2.Y2));
                rightPathSF = rightPathSF.RotateAt(angle, new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2)) as SegmentFigure;
                rightPathSF.StrokeColor = Color.Aqua;
                rightPathSF.SetBoundBoxes();
                rtList.Add(rightPathSF);
            }
            else
            {
                List<PointD> leftAngLdPoints = new List<PointD>();
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1));
                // Here the base is 4 units inside the start, so the head points outward toward the
                // extension line.
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1 + 4, dimAlignedFigure2.Y1 + 1));
                leftAngLdPoints.Add(new PointD(dimAlignedFigure2.X1 + 4, dimAlignedFigure2.Y1 - 1));
                FillPolylineFigure leftAngLdFigure = new FillPolylineFigure(leftAngLdPoints.ToArray(), Color.Blue);
                leftAngLdFigure.StrokeColor = Color.Blue;
                leftAngledLeader = leftAngLdFigure;
                leftAngledLeader = leftAngledLeader.RotateAt(angle, new PointD(dimAlignedFigure2.X1, dimAlignedFigure2.Y1)) as FillPolylineFigure;
                leftAngledLeader.SetBoundBoxes();

                List<PointD> rightAngLdPoints = new List<PointD>();
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2));
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2 + 4, dimAlignedFigure2.Y2 + 1));
                rightAngLdPoints.Add(new PointD(dimAlignedFigure2.X2 + 4, dimAlignedFigure2.Y2 - 1));
                FillPolylineFigure rightAngLdFigure = new FillPolylineFigure(rightAngLdPoints.ToArray(), Color.Blue);
                rightAngLdFigure.StrokeColor = Color.Blue;
                rightAngledLeader = rightAngLdFigure;
                // For a horizontal line, the extra 180 moves the base from X2+4 to X2-4, inside
                // the dimension.
                rightAngledLeader = rightAngledLeader.RotateAt(angle + 180, new PointD(dimAlignedFigure2.X2, dimAlignedFigure2.Y2)) as FillPolylineFigure;
                rightAngledLeader.SetBoundBoxes();
            }

            // Arrowheads are added after any tails and before the offset line and the two tagged
            // extension lines.
            rtList.Add(leftAngledLeader);
            rtList.Add(rightAngledLeader);

            rtList.Add(dimAlignedFigure2);
            rtList.Add(dimAlignedLeftLine);
            rtList.Add(dimAlignedRightLine);

            m_compoundFigure = new CompoundFigure(rtList);
            m_compoundFigure.Tag = "DimAligned";
            m_compoundFigure.Category = (int)FigureCategory.DimAligned;
            m_compoundFigure.SetBoundBoxes();

            // The text is linked to its compound by putting the compound's UniqueName into the
            // text's tag.
            m_txtF.Tag = "DimAligned/" + m_compoundFigure.UniqueName;
            #endregion
        }
    }
}
