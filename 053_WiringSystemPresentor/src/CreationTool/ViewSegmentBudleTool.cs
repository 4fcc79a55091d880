/*
 * Labels every segment figure with two rotated text lines: a wire count in "EA" and a size in
 * "mm". The constructor builds all labels once. For each figure on the segment layer it finds the
 * Segment with the same UniqueName and formats its values. It then takes one straight piece of the
 * figure to get the text angle, and places both texts beside that piece's midpoint at different
 * perpendicular offsets. Redraw paints the stored pairs plus a cancel hint, and the input handlers
 * do nothing.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using Lemonade;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using WiringSystem.Presentor.Action; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
// using WiringSystem.Native; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using WiringSystem.Presentor.Helper;
// using ZenbeNex.Dimensioning; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using WiringSystem.DataExporter; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)

using WiringSystem.Model.Topology;
// using WiringSystem.Properties; (no file declares this namespace)
using WiringSystem.Model;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry.Data; (no file declares this namespace)
// using WiringSystem.Presentor.DataImporter; (no file declares this namespace)
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewSegmentBudleTool : CreateHarnessTool, IController
    {
        readonly IHarnessDesign _Design;
        /// <summary>
        /// False labels the current values (wire count and thickness); true labels the min and max
        /// bundle count and size, shown as a range when they differ.
        /// </summary>
        readonly bool _isOrgDWG;

        /// <summary>
        /// Segment UniqueName mapped to its count label and size label.
        /// </summary>
        Dictionary<string, Pair<IFigure, IFigure>> _TxtFigureOnSegment;

        

        public ViewSegmentBudleTool(IHarnessDesign design, bool isOrgDWG)
            : base(design)
        {
            _Design = design;
            _isOrgDWG = isOrgDWG;
            _TxtFigureOnSegment = new Dictionary<string, Pair<IFigure, IFigure>>();
            CreateTextFigureByBundleSize();
        }

        void CreateTextFigureByBundleSize()
        {
            ILayer segLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
            double firstText = _Design.SheetInformation.GridStepX * 0.3;
            foreach (IFigure secfig in segLayer.Figures)
            {
                // The Segment is looked up by the figure's UniqueName, so the names of the figure
                // and the topology item must match.
                Segment seg = _Design.Document.Topologies.FindItem<Segment>(secfig.UniqueName);

                double min = Math.Round(seg.MinBundleSize, 2);
                double max = Math.Round(seg.MaxBundleSize, 2);
                double thk = Math.Round(seg.Thickness, 2);

                // E.g. with _isOrgDWG true and bundle counts 3 and 5 this gives "3~5 EA"; with
                // equal counts it gives just "5 EA".
                string firstStr = !_isOrgDWG
                    ? (GetSizeString(seg.WireCount) + " EA")
                    : (seg.MinBundleCount == seg.MaxBundleCount
                    ? (GetSizeString(seg.MaxBundleCount) + " EA")
                    : (GetSizeString(seg.MinBundleCount) + "~" + GetSizeString(seg.MaxBundleCount) + " EA"));

                // Sizes are rounded to 2 decimals first and then shown with at most one, e.g. min
                // 2.34 and max 4 give "2.3~4 mm".
                string secStr = !_isOrgDWG
                    ? GetSizeString(thk) + " mm"
                    : (min == max
                    ? GetSizeString(max) + " mm"
                    : GetSizeString(min) + "~" + GetSizeString(max) + " mm");

                // Every segment figure must be a line or a polyline; otherwise GetLineSegment
                // returns null and the coordinate reads below fail.
                ILineSegment LS = GetLineSegment(secfig);

                double fromX = LS.X1;
                double fromY = LS.Y1;
                double toX = LS.X2;
                double toY = LS.Y2;

                double newangle = WiringSystem.Presentor.Helper.SegmentOnTextCreator.GetTextRotationAngleOnSegment(LS.X1, LS.Y1, LS.X2, LS.Y2);

                // Turns the end point about the start by the negative text angle; the midpoint of
                // this turned line becomes the anchor for both labels.
                PointD newpoint = GeometryUtil.GetRotatePointByAngle(fromX, fromY, toX, toY, -newangle);

                LineSegment tempLS = new LineSegment(fromX, fromY, newpoint.X, newpoint.Y);

                PointD tempup = GeometryUtil.GetCenterPoint(tempLS);
                // Both texts are created at the start point so they can be turned about it
                // afterwards.
                PointD textpoint = new PointD(tempLS.X1, tempLS.Y1);

                // 첫 번째 값 설정
                TextFigure firstnoti = WiringSystem.Presentor.Helper.AnnoTextCreator.BundleTool(_Design, textpoint, firstStr);
                firstnoti.RotationAngle = newangle;
                // Centres the text on the anchor before it is turned about the start point.
                Vector2D notiVector = new Vector2D(tempup.X - firstnoti.FitBox.CenterX, tempup.Y - firstnoti.FitBox.CenterY);
                firstnoti.Move(notiVector);

                Vector2D offsetVector = new Vector2D(0, -4);
                // Turns the offset (0,-4) by the text angle, so the label moves away from the
                // segment perpendicular to the text and not straight down.
                PointD rotationDirection = GeometryUtil.GetRotatePointByAngle(0, 0, offsetVector.X, offsetVector.Y, newangle);

                // Turns the text position about the start point by the text angle, so the label
                // ends up back along the real segment.
                PointD nencustomp2 = GeometryUtil.GetRotatePointByAngle(textpoint.X, textpoint.Y, firstnoti.X, firstnoti.Y, newangle);

                firstnoti.X = nencustomp2.X;
                firstnoti.Y = nencustomp2.Y;
                firstnoti.X += rotationDirection.X;
                firstnoti.Y += rotationDirection.Y;

                // The bound box is rebuilt from the text's size in the current view, because
                // moving and rotating the text leaves the old box stale.
                Rectangle2D rect = FigureItemUtil.GetTextBoundBox(firstnoti, _Design.Presentor.View.ViewHandler);

                firstnoti.SetBoundBoxes(rect);

                // 두 번째 값 설정
                TextFigure secondnoti = WiringSystem.Presentor.Helper.AnnoTextCreator.BundleTool(_Design, textpoint, secStr);
                secondnoti.RotationAngle = newangle;
                Vector2D notiVector_for_second = new Vector2D(tempup.X - secondnoti.FitBox.CenterX, tempup.Y - secondnoti.FitBox.CenterY);
                secondnoti.Move(notiVector_for_second);

                // An offset of -7.5 instead of -4 keeps the size label further from the segment
                // than the count label, so the two do not overlap.
                Vector2D offsetVector_for_second = new Vector2D(0, -7.5);
                PointD rotationDirection_for_second = GeometryUtil.GetRotatePointByAngle(0, 0, offsetVector_for_second.X, offsetVector_for_second.Y, newangle);

                PointD nencustomp2_for_second = GeometryUtil.GetRotatePointByAngle(textpoint.X, textpoint.Y, secondnoti.X, secondnoti.Y, newangle);

                secondnoti.X = nencustomp2_for_second.X;
                secondnoti.Y = nencustomp2_for_second.Y;
                secondnoti.X += rotationDirection_for_second.X;
                secondnoti.Y += rotationDirection_for_second.Y;

                Rectangle2D SbbArea = FigureItemUtil.GetTextBoundBox(secondnoti, _Design.Presentor.View.ViewHandler);

                secondnoti.SetBoundBoxes(SbbArea);

                // Dictionary.Add throws if two segment figures share a UniqueName.
                _TxtFigureOnSegment.Add(secfig.UniqueName, new Pair<IFigure, IFigure>() { FirstItem = firstnoti, SecondItem = secondnoti });
            }
            
        }

        string GetSizeString(double d)
        {
            // Prints at most one decimal and no trailing zero, e.g. 3 gives "3" and 2.34 gives
            // "2.3".
            return string.Format("{0:0.#}", d);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {

        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            ViewInfo viewInfo = new ViewInfo
            {
                Stroke = GraphicsFactory.GetPen("PreViewPenID"),
                RenderGraphics = graphics
            };

            foreach (string key in _TxtFigureOnSegment.Keys)
            {

                // Both labels of a pair are drawn with the same preview pen and view handler.
                _TxtFigureOnSegment[key].FirstItem.Draw(viewInfo, Design.Presentor.View.ViewHandler);
                _TxtFigureOnSegment[key].SecondItem.Draw(viewInfo, Design.Presentor.View.ViewHandler);
            }

            Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15, 15);
            graphics.DrawString("Cancel : ESC", font, Brushes.White, 1, 0);
            graphics.ResetTransform();
        }

        /// <summary>
        /// Returns one straight piece of a figure: the figure itself if it is a line segment, else
        /// a piece of a polyline or of a rich polyline's base polyline, else null.
        /// </summary>
        public ILineSegment GetLineSegment(IFigure f)
        {
            ILineSegment ls = f as ILineSegment;
            if (ls != null) return ls;

            PolylineFigure pf = f as PolylineFigure;
            IPolyPoint ipp = null;
            if (pf != null)
            {
                ipp = pf;
            }

            RichPolylineFigure rpf = f as RichPolylineFigure;
            if (rpf != null)
            {
                ipp = rpf.BasePolyline;
            }

            if (ipp != null)
            {
                int num = ipp.NumOfPoints;
                int n2 = num - 1;
                int start = 0;
                int end = 1;

                // Uses points 0 and 1 for polylines with up to 3 points and the middle piece for
                // longer ones, e.g. 5 points give n2 4 and the piece 2–3, while 4 points give the
                // piece 1–2.
                if (n2 >= 3)
                {
                    int v = n2 / 2;
                    start = v;
                    end = v + 1;
                }

                return new LineSegment(ipp.GetPointX(start), ipp.GetPointY(start),
                    ipp.GetPointX(end), ipp.GetPointY(end));
            }

            // Reached only when the figure is neither a line nor a polyline, so this cast yields
            // null.
            return f as ILineSegment;
        }
    }
}
