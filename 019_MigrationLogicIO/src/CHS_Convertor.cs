using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using Lemonade.Mathmatics;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;
using Migration.Logic.SchemConnectivity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Migration.Logic.IO
{
    public class CHS_Convertor
    {
        #region Attr Convert Functions

        /// <summary>
        /// Scales the raw x and y by the diagram's Scale and writes both components of move; for
        /// example, x "10" with Scale 2.5 gives move.X 25.
        /// </summary>
        public static void GetLocation(Dictionary<string, string> attrs, L_Diagram d, ref Vector2D move)
        {
            double unit = d.Scale;
            move.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            move.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
        }

        /// <summary>
        /// Same result as the dictionary overload, but the node's attributes are flattened first,
        /// so use the other overload when a dictionary already exists.
        /// </summary>
        public static void GetLocation(XmlNode node, L_Diagram d, ref Vector2D move)
        {
            double unit = d.Scale;
            Dictionary<string, string> attrs = ToDictionary(node);
            move.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            move.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;

        }

        /// <summary>
        /// Center and radius are all multiplied by the same Scale, so the circle keeps its shape
        /// while its size changes.
        /// </summary>
        public static void GetCircle(XmlNode node, L_Diagram d, ref Circle circle)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            double unit = d.Scale;
            circle.CenterX = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            circle.CenterY = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
            circle.Radius = Convert.ToDouble(attrs[CHS_GeomAttrs.Radius]) * unit;
        }

        public static void GetRectangle(XmlNode node, L_Diagram d, ref Rectangle2D rect)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            double unit = d.Scale;
            rect.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            rect.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
            rect.Width = Convert.ToDouble(attrs[CHS_GeomAttrs.Width]) * unit;
            rect.Height = Convert.ToDouble(attrs[CHS_GeomAttrs.Height]) * unit;
        }

        /// <summary>
        /// Reads the two endpoints from the x1, y1, x2 and y2 attributes, all four scaled alike.
        /// </summary>
        public static void GetLineSegment(XmlNode node, L_Diagram d, ref LineSegment line)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            double unit = d.Scale;
            line.X1 = Convert.ToDouble(attrs[CHS_GeomAttrs.X1]) * unit;
            line.Y1 = Convert.ToDouble(attrs[CHS_GeomAttrs.Y1]) * unit;
            line.X2 = Convert.ToDouble(attrs[CHS_GeomAttrs.X2]) * unit;
            line.Y2 = Convert.ToDouble(attrs[CHS_GeomAttrs.Y2]) * unit;
        }

        /// <summary>
        /// Center and radius are scaled, but angles are degrees and stay unscaled; the stored arc
        /// always ends up described by a start angle and an end angle instead of a travel angle.
        /// </summary>
        public static void GetArc(XmlNode node, L_Diagram d, ref Arc arc)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            double unit = d.Scale;
            arc.CenterX = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            arc.CenterY = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
            arc.Radius = Convert.ToDouble(attrs[CHS_GeomAttrs.Radius]) * unit;
            arc.StartAngle = Convert.ToDouble(attrs[CHS_GeomAttrs.StartAngle]);
            double ta = Convert.ToDouble(attrs[CHS_GeomAttrs.TranvelAngle]);

            // A travel angle of exactly zero falls into the else branch and gives equal start and
            // end angles.
            if (ta > 0.0)
            {
                // Positive travel adds to the start and wraps once past 360; for example, start
                // 300 with travel 90 gives 390, stored as 30.
                arc.EndAngle = arc.StartAngle + ta;

                if (arc.EndAngle > 360.0) arc.EndAngle -= 360.0;
            }
            else
            {
                // Negative travel runs the other way, so the computed end becomes the new start
                // and the original start becomes the end; for example, start 30 with travel -90
                // gives -60, wrapped to 300, so the arc is stored from 300 to 30.
                double sa = arc.StartAngle;
                double ea = sa + ta;
                if (ea < 0.0) ea = 360.0 + ea;
                if (ea > 360.0) ea -= 360.0;

                arc.StartAngle = ea;
                arc.EndAngle = sa;
            }
        }

        /// <summary>
        /// Collects only child elements named point, in document order, each scaled; other children
        /// are skipped, and a node with no point children yields an empty array.
        /// </summary>
        public static PointD[] GetPolylinePoints(XmlNode node, L_Diagram d)
        {
            List<PointD> points = new List<PointD>();
            double unit = d.Scale;
            foreach (var item in node.ChildNodes)
            {
                XmlNode childNode = item as XmlNode;
                if (childNode == null) continue;

                string nodeName = childNode.Name;
                if (nodeName.Equals(CHS_GeomNodes.Point))
                {
                    Dictionary<string, string> attrs = ToDictionary(childNode);
                    double x = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
                    double y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
                    points.Add(new PointD(x, y));
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// After the common text fields are read, a text flagged ReCenter has its position
        /// recomputed relative to the parent segment by GetTextAdjustPoint.
        /// </summary>
        public static void GetCompositeTextInfo(XmlNode node, L_Diagram d,
            LineSegment parentLineSegment, ref CHS_CompositeText cpt)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            CHS_Text txt = cpt;
            GetTextInfo(d, ref txt, attrs);

            if (cpt.ReCenter)
            {
                PointD adjustPoint = GetTextAdjustPoint(parentLineSegment, cpt.X, cpt.Y);
                cpt.X = adjustPoint.X;
                cpt.Y = adjustPoint.Y;
            }
        }

        /// <summary>
        /// The block-text attribute is applied after GetTextInfo, so when present it takes the
        /// place of any text read from the value attribute; both swap the file's newline marker for
        /// Environment.NewLine.
        /// </summary>
        public static void GetBlockTextInfo(XmlNode node, L_Diagram d, ref CHS_BlockText blkt)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            CHS_Text txt = blkt;
            GetTextInfo(d, ref txt, attrs);

            if (attrs.ContainsKey(CHS_TextAttrs.BlockText))
            {
                string value = attrs[CHS_TextAttrs.BlockText].Replace(CHS_Constants.NewLine, Environment.NewLine);
                blkt.Text = value;
            }
        }

        /// <summary>
        /// Visibility is required and read first; hidden text returns with only Visibility set, so
        /// its other attributes are never parsed. Visible text also requires the name-reference
        /// attribute.
        /// </summary>
        public static void GetAttributeTextInfo(XmlNode node, L_Diagram d, ref CHS_AttributeText cat)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            cat.Visibility = Convert.ToBoolean(attrs[CHS_TextAttrs.Visibility]);

            if (!cat.Visibility)
            {
                return;
            }

            CHS_Text ct = cat;
            GetTextInfo(d, ref ct, attrs);
            cat.NameReference = attrs[CHS_TextAttrs.NameReference];
        }

        /// <summary>
        /// Each size attribute is optional and scaled only when present, leaving that field as it
        /// was otherwise. PropName is assigned on both branches, falling back to an empty string.
        /// </summary>
        public static void GetPropertiedTextInfo(XmlNode node, L_Diagram d, ref CHS_PropertiedText ptt)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            CHS_Text ct = ptt;
            GetTextInfo(d, ref ct, attrs);

            double unit = d.Scale;

            if (attrs.ContainsKey(CHS_TextAttrs.ParamWidth))
                ptt.ParamW = Convert.ToDouble(attrs[CHS_TextAttrs.ParamWidth]) * unit;
            if (attrs.ContainsKey(CHS_TextAttrs.ParamHeight))
                ptt.ParamH = Convert.ToDouble(attrs[CHS_TextAttrs.ParamHeight]) * unit;
            if (attrs.ContainsKey(CHS_TextAttrs.BoundsWidth))
                ptt.BoundsWidth = Convert.ToDouble(attrs[CHS_TextAttrs.BoundsWidth]) * unit;
            if (attrs.ContainsKey(CHS_TextAttrs.BoundsHeight))
                ptt.BoundsHeight = Convert.ToDouble(attrs[CHS_TextAttrs.BoundsHeight]) * unit;
            if (attrs.ContainsKey(CHS_TextAttrs.PropertyName))
                ptt.PropName = attrs[CHS_TextAttrs.PropertyName];
            else ptt.PropName = "";
        }

        /// <summary>
        /// Same early return as GetAttributeTextInfo: hidden property text keeps only Visibility.
        /// Visible property text requires the property-name attribute.
        /// </summary>
        public static void GetPropertyTextInfo(XmlNode node, L_Diagram d, ref CHS_PropertyText ptt)
        {
            Dictionary<string, string> attrs = ToDictionary(node);
            ptt.Visibility = Convert.ToBoolean(attrs[CHS_TextAttrs.Visibility]);

            if (!ptt.Visibility)
            {
                return;
            }

            CHS_Text ct = ptt;
            GetTextInfo(d, ref ct, attrs);
            ptt.PropName = attrs[CHS_TextAttrs.PropertyName];
        }

        #endregion

        #region Text Aid

        /// <summary>
        /// Fills the fields shared by all text kinds: X, Y and Height are scaled, Rotation is kept
        /// in degrees, and ReCenter plus both alignments come from CHS_XmlHelper. The x, y,
        /// rotation, autoflip, height and font attributes are required, while Value is optional
        /// and, when missing, leaves Text untouched.
        /// </summary>
        public static void GetTextInfo(L_Diagram d, ref CHS_Text txt, Dictionary<string, string> attrs)
        {
            double unit = d.Scale;

            txt.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            txt.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
            txt.Rotation = Convert.ToDouble(attrs[CHS_GeomAttrs.Rotation]);
            txt.ReCenter = CHS_XmlHelper.ReCenterAttrVal(attrs);
            txt.AutoFlip = Convert.ToBoolean(attrs[CHS_TextAttrs.AutoFlip]);
            txt.Height = Convert.ToDouble(attrs[CHS_GeomAttrs.Height]) * unit;
            txt.FontName = attrs[CHS_TextAttrs.Font];
            txt.HoriAlign = CHS_XmlHelper.TextHoriAlign(attrs);
            txt.VertAlign = CHS_XmlHelper.TextVertAlign(attrs);

            if (attrs.ContainsKey(CHS_TextAttrs.Value))
            {
                string sValue = attrs[CHS_TextAttrs.Value];
                // Replaces the file's newline marker with the platform line break so multi-line
                // text survives.
                string value = sValue.Replace(CHS_Constants.NewLine, Environment.NewLine);
                txt.Text = value;
            }
        }

        /// <summary>
        /// Scans every child for parameter-extent elements, scaling each one's bounds into rect; if
        /// several exist the last one wins, and if none exist rect is left unchanged.
        /// </summary>
        public static void GetParameterExtent(XmlNode node, L_Diagram d, ref Rectangle2D rect)
        {
            double unit = d.Scale;

            foreach (var item in node.ChildNodes)
            {
                XmlNode childNode = item as XmlNode;

                if (childNode == null ||
                    !childNode.Name.Equals(CHS_SchemNodes.ParameterExtent))
                {
                    continue;
                }

                Dictionary<string, string> attrs = ToDictionary(childNode);
                rect.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
                rect.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
                rect.Width = Convert.ToDouble(attrs[CHS_GeomAttrs.Width]) * unit;
                rect.Height = Convert.ToDouble(attrs[CHS_GeomAttrs.Height]) * unit;
            }

        }

        /// <summary>
        /// sx and sy are the larger endpoint coordinates, whichever endpoint holds them. The result
        /// adds the offset to the center and subtracts the center's distance back from those
        /// maxima; for example, CenterX 6, larger X 10 and x 3 give 6 + 3 - 4 = 5.
        /// </summary>
        public static PointD GetTextAdjustPoint(LineSegment line, double x, double y)
        {
            double p1x = line.X1;
            double p2x = line.X2;
            double p1y = line.Y1;
            double p2y = line.Y2;

            double sx = (p1x > p2x) ? p1x : p2x;
            double sy = (p1y > p2y) ? p1y : p2y;

            double cx = line.CenterX;
            double cy = line.CenterY;

            double x_ = cx + x - (sx - cx);
            double y_ = cy + y - (sy - cy);

            return new PointD(x_, y_);
        }

        /// <summary>
        /// Gives the offset to add to the fit box position for the text's alignment. Middle shifts
        /// by minus half the width, Right by minus 1.2 times the width (width 10 gives -12), and
        /// any other value by 0. Vertically, Center gives minus half the height, Top the full
        /// negative height, and others 0.
        /// </summary>
        public static void GetTextAlignFitVector(CHS_Text txt, IRectangle2D txtFitBox,
            ref double mx, ref double my)
        {
            if (txt.HoriAlign == CHS_TextHorizontalAlign.Middle)
            {
                mx = -txtFitBox.HalfWidth;
            }
            else if (txt.HoriAlign == CHS_TextHorizontalAlign.Right)
            {
                mx = -(txtFitBox.Width * 1.2);
            }
            else
            {
                mx = 0.0;
            }

            if (txt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                my = -txtFitBox.HalfHeight;
            }
            else if (txt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                my = -txtFitBox.Height;
            }
            else
            {
                my = 0.0;
            }
        }

        /// <summary>
        /// Offsets are measured from the box center instead. Right gives -HalfWidth, Left
        /// +HalfWidth and Top -HalfHeight, while Bottom gives +HalfHeight. Any other alignment
        /// gives 0.
        /// </summary>
        public static void GetCenterBaseTextAlignVector(CHS_Text txt, IRectangle2D txtFitBox,
            ref double mx, ref double my)
        {
            if (txt.HoriAlign == CHS_TextHorizontalAlign.Right)
            {
                mx = -txtFitBox.HalfWidth;
            }
            else if (txt.HoriAlign == CHS_TextHorizontalAlign.Left)
            {
                mx = txtFitBox.HalfWidth;
            }
            else
            {
                mx = 0.0;
            }

            if (txt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                my = -txtFitBox.HalfHeight;
            }
            else if (txt.VertAlign == CHS_TextVerticalAlign.Bottom)
            {
                my = txtFitBox.HalfHeight;
            }
            else
            {
                my = 0.0;
            }
        }
        #endregion
        #region Port Symbol

        /// <summary>
        /// Builds a port mark at centerPoint from two upper and two lower strokes sized from the
        /// grid. When centerPoint matches the segment start within 0.0001, p1 is the segment end,
        /// otherwise p1 is the start. The angle from p1 to centerPoint then picks how the strokes
        /// are placed.
        /// </summary>
        public static CompoundFigure GetPortSymbol(L_Diagram d, Vector2D centerPoint, LineSegment segment,
            Color color, float strokeThickness)
        {
            double unit = d.Scale;
            double grid = d.Grid;
            // A quarter of the grid is the shift applied to the first pair of strokes; grid 10
            // gives 2.5.
            double runit = grid * 0.25;
            bool isMatched = false;

            if (GeometryUtil.AreEqual(centerPoint,
                new Vector2D(segment.X1, segment.Y1), 0.0001)) isMatched = true;

            PointD p1 = new PointD(segment.X2, segment.Y2);
            PointD p2 = new PointD(centerPoint.X, centerPoint.Y);

            if (!isMatched)
            {
                p1.X = segment.X1;
                p1.Y = segment.Y1;
            }

            double angle = GeometryUtil.GetAngle(p1.X, p1.Y, p2.X, p2.Y);
            IFigure segmentFigure_2 = GetPortSegmentOnBelow(centerPoint, color, grid, strokeThickness);
            IFigure segmentFigure_1 = GetPortSegmentOnUpper(centerPoint, color, grid, strokeThickness);
            IFigure segmentFigure_4 = GetPortSegmentOnBelow(centerPoint, color, grid, strokeThickness);
            IFigure segmentFigure_3 = GetPortSegmentOnUpper(centerPoint, color, grid, strokeThickness);
            Vector2D vLocate = new Vector2D(0.0, 0.0);

            // Angles in (45,135] and (225,315] rotate all four strokes by -90 degrees about
            // centerPoint and shift the first pair by +runit or -runit in Y. (135,225] shifts that
            // pair by -runit in X without rotating, and everything else, including exactly 45,
            // shifts it by +runit in X. RotateAt results are assigned back, while Move is called
            // on the figure itself.
            if (angle > 45.0 && angle <= 135.0)
            {
                vLocate.Y = runit;

                int degree = -90;
                PointD rotationPoint = new PointD(centerPoint.X, centerPoint.Y);
                segmentFigure_2 = segmentFigure_2.RotateAt((double)degree, rotationPoint);
                segmentFigure_1 = segmentFigure_1.RotateAt((double)degree, rotationPoint);
                segmentFigure_4 = segmentFigure_4.RotateAt((double)degree, rotationPoint);
                segmentFigure_3 = segmentFigure_3.RotateAt((double)degree, rotationPoint);
                segmentFigure_2.Move(vLocate);
                segmentFigure_1.Move(vLocate);
            }
            else if (angle > 135.0 && angle <= 225.0)
            {
                vLocate.X = -runit;
                segmentFigure_2.Move(vLocate);
                segmentFigure_1.Move(vLocate);
            }
            else if (angle > 225.0 && angle <= 315.0)
            {
                vLocate.Y = -runit;

                int degree = -90;
                PointD rotationPoint = new PointD(centerPoint.X, centerPoint.Y);
                segmentFigure_2 = segmentFigure_2.RotateAt((double)degree, rotationPoint);
                segmentFigure_1 = segmentFigure_1.RotateAt((double)degree, rotationPoint);
                segmentFigure_4 = segmentFigure_4.RotateAt((double)degree, rotationPoint);
                segmentFigure_3 = segmentFigure_3.RotateAt((double)degree, rotationPoint);
                segmentFigure_2.Move(vLocate);
                segmentFigure_1.Move(vLocate);
            }
            else
            {
                vLocate.X = runit;
                segmentFigure_2.Move(vLocate);
                segmentFigure_1.Move(vLocate);
            }

            return new CompoundFigure(new List<IFigure>() { segmentFigure_2, segmentFigure_1,
                segmentFigure_4, segmentFigure_3 });
        }

        /// <summary>
        /// Stroke from cp to a point 0.35 grid to the left and 1.15 times that upward; grid 10
        /// gives len 3.5 and h1 4.025, ending at (cp.X - 3.5, cp.Y + 4.025).
        /// </summary>
        public static IFigure GetPortSegmentOnUpper(Vector2D cp, Color color, double grid, float strokeThickness)
        {
            double len = grid * 0.35;
            double h1 = len * 1.15;
            var segmentFigure = new SegmentFigure(cp.X, cp.Y, cp.X - len, cp.Y + h1);
            segmentFigure.StrokeColor = color;
            segmentFigure.StrokeThickness = strokeThickness;
            return segmentFigure;
        }

        /// <summary>
        /// Same stroke as GetPortSegmentOnUpper but with the Y offset negated, so the pair forms a
        /// symmetric V about cp.
        /// </summary>
        public static IFigure GetPortSegmentOnBelow(Vector2D cp, Color color, double grid, float strokeThickness)
        {
            double len = grid * 0.35;
            double h1 = len * 1.15;
            var segmentFigure = new SegmentFigure(cp.X, cp.Y, cp.X - len, cp.Y - h1);
            segmentFigure.StrokeColor = color;
            segmentFigure.StrokeThickness = strokeThickness;
            return segmentFigure;
        }

        /// <summary>
        /// Returns an empty list when the presentor is not an ICadPresentor. Each node contributes
        /// at most one marker: a filled square 0.85 grid wide centered on the endpoint of its first
        /// segment component, in that segment's stroke color and named by the node's BaseId.
        /// </summary>
        public static List<IFigure> GetNetJunctionFigures(L_Diagram diagram, List<LSC_Node> nodes)
        {
            ICadPresentor p = diagram.GraphicPresentor as ICadPresentor;
            if (p == null) return new List<IFigure>();

            var nodemarkers = new List<IFigure>();
            double grid = diagram.Grid;
            double offset = grid * 0.425;

            foreach (LSC_Node node in nodes)
            {
                foreach (LSC_NodeComponent comp in node.Components)
                {
                    if (comp.TypeName.Equals(LSC_Types.Segment))
                    {
                        string id = comp.BaseId;
                        LSC_PointLocation location = comp.Location;
                        ILineSegment segment = p.FigureContainer.FindFigure(id) as ILineSegment;
                        PointD point = new PointD(0.0, 0.0);

                        if (segment != null)
                        {
                            // Any location other than Start takes the segment's second endpoint.
                            if (location == LSC_PointLocation.Start)
                            {
                                point.X = segment.X1;
                                point.Y = segment.Y1;
                            }
                            else
                            {
                                point.X = segment.X2;
                                point.Y = segment.Y2;
                            }

                            var rect = new FillRectFigure(point.X - offset, point.Y - offset,
                                point.X + offset, point.Y + offset, (segment as IFigure).StrokeColor);
                            rect.UniqueName = node.BaseId;
                            nodemarkers.Add(rect);
                        }

                        // The loop stops after the first segment component even when no figure is
                        // found for it, so such a node gets no marker.
                        break;
                    }
                }
            }
            return nodemarkers;
        }

        #endregion

        #region Matrix Aid
        /// <summary>
        /// Overwrites toM's 2x2 part with fromM times toM, fromM on the left, and leaves DV
        /// untouched; for example, fromM with XX 2, YY 1 and zero off-diagonals times an identity
        /// toM gives XX 2, YY 1.
        /// </summary>
        public static void GetMultiply(CHS_Matrix fromM, ref CHS_Matrix toM)
        {
            //https://zh.wikipedia.org/wiki/%E7%9F%A9%E9%98%B5%E4%B9%98%E6%B3%95

            double hxx = fromM.XX;
            double hxy = fromM.XY;
            double hyx = fromM.YX;
            double hyy = fromM.YY;
            // The old toM entries are copied before any write because every new entry reads them.
            double exx = toM.XX;
            double exy = toM.XY;
            double eyx = toM.YX;
            double eyy = toM.YY;
            toM.XX = hxx * exx + hxy * eyx;
            toM.XY = hxx * exy + hxy * eyy;
            toM.YX = hyx * exx + hyy * eyx;
            toM.YY = hyx * exy + hyy * eyy;
        }

        /// <summary>
        /// Returns false without touching mtx when the diagram is null. When there is no transform
        /// attribute, it sets mtx to identity and returns false. Otherwise the attribute's first
        /// four space-separated numbers give XX, XY, YX and YY in that order, extra numbers are
        /// ignored, and the offset comes from the node's own x and y, scaled.
        /// </summary>
        public static bool GetTransform(XmlNode node, L_Diagram d, ref CHS_Matrix mtx)
        {
            if (d == null) return false;

            double unit = d.Scale;
            Dictionary<string, string> attrs = ToDictionary(node);

            if (!attrs.ContainsKey(CHS_GeomAttrs.Transform))
            {
                mtx.SetIdentity();
                return false;
            }

            string mtxString = attrs[CHS_GeomAttrs.Transform];
            string[] splits = mtxString.Split(new char[] { ' ' });

            double[] splitsD = new double[splits.Length];

            for (int i = 0; i < splits.Length; i++)
            {
                splitsD[i] = Convert.ToDouble(splits[i]);
            }

            mtx.XX = splitsD[0];
            mtx.XY = splitsD[1];
            mtx.YX = splitsD[2];
            mtx.YY = splitsD[3];

            mtx.DV.X = Convert.ToDouble(attrs[CHS_GeomAttrs.X]) * unit;
            mtx.DV.Y = Convert.ToDouble(attrs[CHS_GeomAttrs.Y]) * unit;
            return true;
        }

        /// <summary>
        /// Expects six numbers, the 2x2 part followed by the offset; only the offset is scaled, so
        /// "1 0 0 1 5 3" with Scale 2 gives identity and DV (10, 6).
        /// </summary>
        public static void GetTransform(string transformAttr, L_Diagram d, ref CHS_Matrix mtx)
        {
            string[] splits = transformAttr.Split(new char[] { ' ' });

            double[] splitsD = new double[splits.Length];
            double unit = d.Scale;

            for (int i = 0; i < splits.Length; i++)
            {
                splitsD[i] = Convert.ToDouble(splits[i]);
            }

            mtx.XX = splitsD[0];
            mtx.XY = splitsD[1];
            mtx.YX = splitsD[2];
            mtx.YY = splitsD[3];

            mtx.DV.X = splitsD[4] * unit;
            mtx.DV.Y = splitsD[5] * unit;
        }
        #endregion

        #region Common

        /// <summary>
        /// Keys are the attribute names exactly as written, and the default comparer is
        /// case-sensitive, so lookups must use the lowercase names from CHS_GeomAttrs.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(XmlNode node)
        {
            Dictionary<string, string> attrs = new Dictionary<string, string>();
            foreach (var item in node.Attributes)
            {
                XmlAttribute attr = item as XmlAttribute;
                if (attr == null) continue;

                attrs.Add(attr.Name, attr.Value);
            }
            return attrs;
        }

        #endregion

        #region Others

        /// <summary>
        /// Any name other than the wire or shield node names, unknown ones included, maps to Net.
        /// </summary>
        public static CHS_ConductorCategory GetConductorCategory(string schemNodeName)
        {
            if (schemNodeName.Equals(CHS_SchemNodes.Wire))
            {
                return CHS_ConductorCategory.Wire;
            }
            else if (schemNodeName.Equals(CHS_SchemNodes.Shield))
            {
                return CHS_ConductorCategory.Shield;
            }
            else
            {
                return CHS_ConductorCategory.Net;
            }
        }

        /// <summary>
        /// Any name other than the connector or splice node names, unknown ones included, maps to
        /// Device.
        /// </summary>
        public static CHS_PinOwnerCategory GetPinOwnerCategory(string schemNodeName)
        {
            if (schemNodeName.Equals(CHS_SchemNodes.Connector))
            {
                return CHS_PinOwnerCategory.Connector;
            }
            else if (schemNodeName.Equals(CHS_SchemNodes.Splice))
            {
                return CHS_PinOwnerCategory.Splice;
            }
            else
            {
                return CHS_PinOwnerCategory.Device;
            }
        }

        /// <summary>
        /// Id and name are required. ModelId starts as the id, but any shared-source, shared-pin or
        /// shared-conductor attribute clears it and sets ShareModelId instead. When several are
        /// present, the one checked last wins, which is shared conductor.
        /// </summary>
        public static void SetLogicConnectivityAttributes(LC_Base entity, Dictionary<string, string> attrs)
        {
            entity.BaseId = attrs[CHS_ConnectivityAttrs.Id];
            entity.Name = attrs[CHS_ConnectivityAttrs.Name];
            entity.ModelId = attrs[CHS_ConnectivityAttrs.Id];

            if (attrs.ContainsKey(CHS_ConnectivityAttrs.SharedSource))
            {
                entity.ModelId = "";
                entity.ShareModelId = attrs[CHS_ConnectivityAttrs.SharedSource];
            }
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.SharedPin))
            {
                entity.ModelId = "";
                entity.ShareModelId = attrs[CHS_ConnectivityAttrs.SharedPin];
            }
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.SharedConductor))
            {
                entity.ModelId = "";
                entity.ShareModelId = attrs[CHS_ConnectivityAttrs.SharedConductor];
            }
        }

        #endregion

        #region Transform

        /// <summary>
        /// When mtx reports IsIdentity, the circle is only shifted by DV. Otherwise the center is
        /// mapped, and the new radius is the distance to the mapped point one radius to the right,
        /// so a uniform scale of 2 turns radius 3 into 6.
        /// </summary>
        public static void Transform(ref Circle circle, CHS_Matrix mtx)
        {
            if (mtx.IsIdentity)
            {
                circle.CenterX += mtx.DV.X;
                circle.CenterY += mtx.DV.Y;
                return;
            }
            else
            {
                double r = circle.Radius;
                PointD cp = mtx.Transform(circle.CenterX, circle.CenterY);
                PointD tp = mtx.Transform(circle.CenterX + r, circle.CenterY);
                double r2 = GeometryUtil.GetDistance(cp.X, cp.Y, tp.X, tp.Y);
                circle.CenterX = cp.X;
                circle.CenterY = cp.Y;
                circle.Radius = r2;
            }
        }

        public static void Transform(ref Arc arc, CHS_Matrix mtx)
        {
            if (mtx.IsIdentity)
            {
                arc.CenterX += mtx.DV.X;
                arc.CenterY += mtx.DV.Y;
                return;
            }
            else
            {
                /***
                 * A圆弧采用圆心、半径、起始角 3个定义参数确定
                 * 那么，圆变换后，圆心发生改变，连带半径，起始角都应当发生改变
                 * 
                 * 变换圆弧的方式，可以先计算圆弧上的3个点，
                 * 并图形的变换，获取变换后的3个点，然后再从这3个
                 * 点计算出new圆心，new半径，new起始角
                 * ***/

                double sa = GeometryUtil.GetSweepAngle(arc.StartAngle, arc.EndAngle);

                // The midpoint of the original sweep is also mapped; it later decides which
                // transformed angle starts the arc, which matters when the matrix reverses
                // orientation.
                double midAngle = arc.StartAngle + sa * 0.5;
                if (midAngle >= 360.0) midAngle -= 360.0;
                double midRad = MathUtil.DegreeToRadian(midAngle);
                PointD midPoint = GeometryUtil.GetRotatePoint(arc.CenterX, arc.CenterY, arc.Radius, midRad);
                PointD midPointR = mtx.Transform(midPoint);

                double p2x = arc.CenterX;
                double p2y = arc.CenterY;
                double p3x = arc.CenterX + arc.Radius;
                double p3y = arc.CenterY;

                // Start and end points come from rotating the point one radius to the right of the
                // center by each angle.
                PointD sp = GeometryUtil.GetRotatePointByAngle(p2x, p2y, p3x, p3y, arc.StartAngle);
                PointD ep = GeometryUtil.GetRotatePointByAngle(p2x, p2y, p3x, p3y, arc.EndAngle);

                PointD startPoint = mtx.Transform(sp);
                PointD endPoint = mtx.Transform(ep);
                PointD centerPoint = mtx.Transform(arc.CenterX, arc.CenterY);

                arc.CenterX = centerPoint.X;
                arc.CenterY = centerPoint.Y;
                double sa2 = GeometryUtil.GetAngle(centerPoint.X, centerPoint.Y,
                    startPoint.X, startPoint.Y);

                double ea2 = GeometryUtil.GetAngle(centerPoint.X, centerPoint.Y,
                    endPoint.X, endPoint.Y);

                sa2 = GeometryUtil.GetAdjustAngle(sa2);
                ea2 = GeometryUtil.GetAdjustAngle(ea2);

                double sa3 = GeometryUtil.GetSweepAngle(sa2, ea2);

                // If the sweep from the new start to the new end differs from the original sweep,
                // the two angles are swapped.
                if (!GeometryUtil.CloseToTolerance(sa3 - sa))
                {
                    GeometryUtil.Swap<double>(ref sa2, ref ea2);
                }

                // Radius is taken from the mapped start point, so under non-uniform scaling only
                // that distance is kept.
                arc.Radius = GeometryUtil.GetDistance(arc.CenterX, arc.CenterY, startPoint.X, startPoint.Y);

                // Final check: the mapped midpoint must lie on the arc from sa2 to ea2, otherwise
                // the pair is swapped again.
                if (!GeometryUtil.IsPointOnArc(midPointR, arc.CenterX, arc.CenterY, arc.Radius, sa2, ea2))
                {
                    GeometryUtil.Swap<double>(ref sa2, ref ea2);
                }
                arc.StartAngle = sa2;
                arc.EndAngle = ea2;
            }
        }

        /// <summary>
        /// Maps only the (X,Y) and (Right,Top) corners, then rebuilds the rectangle from the
        /// smaller coordinates and the absolute differences. For example, a matrix negating X maps
        /// X 0 to 4 into -4 to 0, giving X -4 and Width 4.
        /// </summary>
        public static void Transform(ref Rectangle2D rect, CHS_Matrix mtx)
        {
            if (mtx.IsIdentity)
            {
                rect.Move(mtx.DV);
                return;
            }
            else
            {
                PointD pt = mtx.Transform(rect.X, rect.Y);
                PointD pt1 = mtx.Transform(rect.Right, rect.Top);
                rect.X = pt.X;
                rect.Y = pt.Y;

                double nw = 0;
                double nh = 0;

                if (pt1.X < pt.X)
                {
                    rect.X = pt1.X;
                    nw = pt.X - pt1.X;
                }
                else
                {
                    nw = pt1.X - pt.X;
                }

                if (pt1.Y < pt.Y)
                {
                    rect.Y = pt1.Y;
                    nh = pt.Y - pt1.Y;
                }
                else
                {
                    nh = pt1.Y - pt.Y;
                }

                rect.Width = nw;
                rect.Height = nh;
            }
        }

        /// <summary>
        /// Both endpoints go through the same mapping and keep their order, so the segment's
        /// direction follows the matrix.
        /// </summary>
        public static void Transform(ref LineSegment ls, CHS_Matrix mtx)
        {
            if (mtx.IsIdentity)
            {
                ls.X1 += mtx.DV.X;
                ls.X2 += mtx.DV.X;
                ls.Y1 += mtx.DV.Y;
                ls.Y2 += mtx.DV.Y;
                return;
            }
            else
            {
                PointD p1 = mtx.Transform(ls.X1, ls.Y1);
                PointD p2 = mtx.Transform(ls.X2, ls.Y2);
                ls.X1 = p1.X;
                ls.Y1 = p1.Y;
                ls.X2 = p2.X;
                ls.Y2 = p2.Y;
            }
        }

        /// <summary>
        /// Each element is updated in place, so the caller's array changes; an empty array is left
        /// as it is.
        /// </summary>
        public static void Transform(ref PointD[] points, CHS_Matrix mtx)
        {
            int sz = points.Length;
            if (mtx.IsIdentity)
            {
                for (int i = 0; i < sz; i++)
                {
                    points[i].X += mtx.DV.X;
                    points[i].Y += mtx.DV.Y;
                }
                return;
            }
            else
            {
                for (int i = 0; i < sz; i++)
                {
                    PointD pt = points[i];
                    PointD ptn = mtx.Transform(pt.X, pt.Y);
                    points[i].X = ptn.X;
                    points[i].Y = ptn.Y;
                }
            }
        }
        #endregion
    }
}
