/*
 * Converts a multileader into a compound figure of its leader graphics and its text lines. The
 * leader is placed alone in a reusable scratch model and drawn by the library as wireframe
 * polylines. These are grouped into one block per leader node and mapped to filled or outline
 * figures scaled by SX and SY. AddText then splits the text content into rows and places the first
 * row at the content base point, with measured bounds, an attachment shift and a rotation. It
 * stacks the other rows beneath the first. Dispose releases the scratch model.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using ZenbeNex.Complex;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using WW.Cad.Drawing;
    using WW.Cad.Model;
    using WW.Cad.Model.Entities;
    using WW.Cad.Model.Objects;
    using WW.Cad.Model.Objects.Annotations;
    using WW.Cad.Model.Objects.MLeader;
    using WW.Cad.Model.Tables;
    using WW.Math.Geometry;
    using Color = System.Drawing.Color;

    public class MultiLeaderConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        /// <summary>
        /// Scratch model shared by all Convert calls on this instance; it is cleared and refilled
        /// with the one multileader each time.
        /// </summary>
        private DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2000);

        public MultiLeaderConvertor(ICadPresentor cp)
            : base(cp)
        {

        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfMLeader mLeader = entity as DxfMLeader;
            Color color = this.GetStrokeColor(mLeader);

            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(mLeader);

            List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(
                m_dxf, new GraphicsConfig(WW.Drawing.ArgbColor.FromRgb(0, 0, 0)));
            List<IFigure> figures = new List<IFigure>();

            var sx = iti.SX;
            var sy = iti.SY;

            // The polylines are walked as one block per leader node, each block holding
            // polylines.Count / leaderCount entries and the last block taking any remainder.
            int leaderCount = mLeader.Content.LeaderNodes.Count;
            // With no leader nodes the block size is zero and the loop below never runs, so no
            // leader polylines are added and only text can appear.
            int polylineSum = leaderCount > 0 ? polylines.Count / leaderCount : 0;

            for (int i = 0; i < leaderCount; i++)
            {
                // With 2 leaders and 7 polylines, polylineSum is 3 and leader 1 starts at index 3.
                // The last block runs to the end of the list, so no polyline is read twice.
                int startIndex = i * polylineSum;
                int blockSize = (i == leaderCount - 1) ? polylines.Count - startIndex : polylineSum;

                for (int j = 0; j < blockSize; j++)
                {
                    int p = startIndex + j;

                    Polyline2D polyLine = polylines[p];
                    int ptCount = polyLine.Count;
                    // Here any polyline with more than two points becomes a fill, including the
                    // first one; two-point polylines stay outlines.
                    if (ptCount > 2)
                    {
                        var pts = from pt in polyLine
                                  select new PointD(pt.X * sx, pt.Y * sy);
                        IFigure fill = new FillPolylineFigure(pts.ToArray(), color);
                        figures.Add(fill);
                    }
                    else
                    {
                        var pts = from pt in polyLine
                                  select new PointD(pt.X * sx, pt.Y * sy);
                        IFigure pl = new PolylineFigure(pts.ToArray());
                        figures.Add(pl);
                    }
                }
            }

            // Text figures are appended after all leader figures, so they come last in the
            // compound figure.
            this.AddText(mLeader, figures);

            return new CompoundFigure(figures);
        }

        /// <summary>
        /// Content that is not ContentText, or a null or empty label, adds nothing.
        /// </summary>
        private void AddText(DxfMLeader ml, List<IFigure> figures)
        {
            DxfMLeaderAnnotationContext mlnode = ml.Content;
            Content content = mlnode.Content;
            ContentText mlText = content as ContentText;

            if (mlText == null)
                return;

            string textLabel = mlText.TextLabel;
            if (string.IsNullOrEmpty(textLabel))
                return;

            List<string> strs = new List<string>();
            // Empty rows are kept. Each row is run through GetWords with the whole label and then
            // through ConvertDxfText, so strs holds one converted string per separator-delimited
            // row.
            string[] strings = textLabel.Split(new string[] { DXF_NEWLINE_SEPARATOR }, StringSplitOptions.None);
            foreach (string row in strings)
            {
                string line = GetWords(textLabel, row);
                string cvt = ConvertDxfText(line);
                strs.Add(cvt);
            }

            int count = strs.Count();

            double angle = MathUtil.RadianToDegree(content.Rotation);
            double yOffset = 0;

            // The landing gap lifts the text only when the rotation is exactly 0 or 180 degrees;
            // any other angle leaves y at the base point.
            if (angle == 0 || angle == 180)
            {
                yOffset = mlnode.LandingGap;
            }

            double x = mlnode.ContentBasePoint.X;
            double y = mlnode.ContentBasePoint.Y + yOffset;
            double h = mlnode.TextHeight;
            string fontFamilyName = mlText.TextStyle.FontFamily.ToString();
            string fontfileName = mlText.TextStyle.FontFilename;
            // The font file name is cut at its first dot, e.g. "abc.shx" becomes "abc"; a name
            // with no dot, or one starting with a dot, is kept whole.
            int k = fontfileName.IndexOf(".");
            if (k > 0)
            {
                fontfileName = fontfileName.Substring(0, k);
            }
            double fontWidthRatio = mlText.TextStyle.WidthFactor;

            TextFigure first = new TextFigure(strs[0], fontfileName, new PointD(x, y), h);
            // The bound box must be measured before the move vector is taken, because
            // GetTextMoveVector uses its centre to place the text on x.
            Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(first, m_cadPresentor.View.ViewHandler);    // 글자 배치에 의한 bandBox
            first.FontWidthRatio = (float)fontWidthRatio;
            first.SetBoundBoxes(bnd);
            Vector2D moveVector = this.GetTextMoveVector(x, y, h, mlnode, bnd);
            first.Move(moveVector);
            Color textFillColor = this.GetTextFillColor(ml, mlText.TextColor);
            // Pure black text, whatever its alpha, is replaced with white; every row below reuses
            // this color.
            if (textFillColor.R == 0 && textFillColor.G == 0 && textFillColor.B == 0)
            {
                textFillColor = Color.White;
            }
            first.FillColor = textFillColor;

            figures.Add(first);

            // Negative angles are brought into the 0 to 360 range, e.g. -90 becomes 270, before
            // the tolerance check.
            if (angle < 0) angle = 360 + angle;                                   // 음수 각도를 양수 각도로 고침

            // Rotation is set only when the angle is not close to zero, and the bound box is
            // measured again so it matches the rotated text.
            if (!GeometryUtil.CloseToTolerance(angle))
            {
                first.RotationAngle = angle;
                bnd = FigureItemUtil.GetTextBoundBox(first, m_cadPresentor.View.ViewHandler);    // 글자 배치에 의한 bandBox
                first.SetBoundBoxes(bnd);
            }

            // The extra gap is a quarter of the text height times the spacing factor, e.g. height
            // 4 and factor 1 give 1.
            double lineSpacing = mlText.LineSpacingFactor * (h * 0.25);      // 줄간격

            // Row i sits i heights below the first row, minus one fixed gap. With height 4 and gap
            // 1, row 1 is at first.Y - 5 and row 2 at first.Y - 9. These rows get no move vector
            // and no rotation.
            for (int i = 1; i < count; i++)
            {
                double offset = h * i;

                TextFigure figurePoint = new TextFigure(strs[i], fontfileName, new PointD(first.X,
                    first.Y - offset - lineSpacing), h);
                Rectangle2D subBnd = FigureItemUtil.GetTextBoundBox(figurePoint, m_cadPresentor.View.ViewHandler);    // 글자 배치에 의한 bandBox
                figurePoint.FontWidthRatio = (float)fontWidthRatio;
                figurePoint.SetBoundBoxes(subBnd);
                figurePoint.FillColor = textFillColor;

                figures.Add(figurePoint);
            }
        }

        /// <summary>
        /// Only two attachments change the result. Middle right attachment shifts x by x minus the
        /// box centre, and top-and-bottom distributed top attachment lowers the text by one height.
        /// Any other setting gives a zero vector.
        /// </summary>
        private Vector2D GetTextMoveVector(double x, double y, double h, DxfMLeaderAnnotationContext c, Rectangle2D txtBnd)
        {
            double moveX = 0, moveY = 0;

            if (c.TextRightAttachment == TextAttachment.Middle)
                moveX = x - txtBnd.CenterX;

            if (c.TextTopAttachment == TextAttachment.TopAndBottomLineDistributed)
                moveY = -(h * 1.0);

            return new Vector2D(moveX, moveY);
        }

        /// <summary>
        /// A ByLayer text color falls back to the entity's stroke color; every other color type is
        /// converted directly.
        /// </summary>
        private Color GetTextFillColor(DxfEntity e, WW.Cad.Model.Color c)
        {
            if (c.ColorType == ColorType.ByLayer)
                return this.GetStrokeColor(e);

            return c.ToSystemDrawingColor();
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}
