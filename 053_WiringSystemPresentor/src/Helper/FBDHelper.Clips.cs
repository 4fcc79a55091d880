/*
 * Builds clip symbols for the FBD view and snaps picked points to nearby harness geometry.
 * CreateClip and GetClipFigure both load a symbol by name from the symbol manager database,
 * deserialize its figures from JSON and move the resulting compound figure onto the selected node.
 * CreateClip then adds text and image annotations, rotates everything about the node's center,
 * hands the pieces to an FBDClipCreation action, executes it and re-renders the view.
 * returnToCavityPoint tests a point against the connector, cavity, production and wire figures in
 * the design and returns a corner or crossing to snap to, falling back to the point itself. The
 * remaining helpers index wire lists by name and build a rotated internal-number label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using System.Drawing;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Management;
using Newtonsoft.Json;
// using Lemonade.Relation; (no file declares this namespace)
using ZenbeNex.Kernel;
using System.CodeDom;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.CompositeAction;
using ZenbeNex.Util;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        // Control 생성
        public static void CreateClip(IHarnessDesign design, IFigure selNodeF, double angle, ClipInfo clipInfo)
        {
            // FBD node layer에 그려지도록 한다
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            List<IFigure> figures = new List<IFigure>();
            CompoundFigure clipFigures = new CompoundFigure();

            // The symbol is looked up by the name "FBD_" followed by ClipType. As in
            // GetClipFigure, nothing is created when a lookup or the deserialized container
            // is null.
            HarnessDesignSymbolManager hdSymoblMgr = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals("FBD_" + clipInfo.ClipType));
            if (hdSymoblMgr == null) return;
            HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(hdSymoblMgr.SymbolId));
            if (symbol == null) return;
            // TypeNameHandling.Objects makes Json.NET read the type names stored in the symbol
            // content, which it needs in order to deserialize into the IFigureContainer interface
            // and rebuild each concrete figure type.
            IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Objects
            });

            if (container == null) return;

            figures.AddRange(container.AllFigures);

            // All symbol figures are wrapped in one compound so they move, rotate and are measured
            // as a single unit.
            clipFigures = new CompoundFigure(new List<IFigure>(figures));
            if (clipFigures != null)
            {
                List<IFigure> figuresTmp = new List<IFigure>();

                // The center is taken before any move; only the centered placement in the else
                // branch uses it, and it is still current there because nothing has moved yet.
                PointD centerPoint = FBDHelper.GetClipCenterPoint(clipFigures);

                TextFigure clipCodeTextFigure = null;
                TextFigure intTextFigure = null;
                TextFigure partTextFigure = null;

                TextFigure sectionATextFigure = null;
                TextFigure sectionBTextFigure = null;

                ImageFigure imageFigure = null;

                // Cable and clip types hang the symbol from the node on a 20-unit leader: the
                // segment runs from the node center to CenterY + 20, and the symbol is moved so
                // its horizontal center matches the node and its bottom edge sits at the leader's
                // end. Example: node center (100, 50), symbol CenterX 30 and Bottom 40 give a move
                // of (70, 30), putting the bottom at 70 = 50 + 20.
                if (clipInfo.ClipType == "B_CABLE" || clipInfo.ClipType.Equals(HarnessTags.CLIP))
                {
                    SegmentFigure segment = new SegmentFigure(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY, selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY + 20);
                    segment.StrokeColor = Color.FromArgb(255, 189, 0, 94);

                    Vector2D vector = new Vector2D(selNodeF.FitBox.CenterX - clipFigures.FitBox.CenterX, (selNodeF.FitBox.CenterY + 20) - clipFigures.FitBox.Bottom);
                    clipFigures.Move(vector);
                    clipFigures.SetBoundBoxes();

                    figuresTmp.Add(clipFigures);
                    figuresTmp.Add(segment);

                    // The positioned symbol and the leader are grouped into a new compound that
                    // replaces clipFigures, so the annotations below are measured against both
                    // together.
                    CompoundFigure cf2 = new CompoundFigure(figuresTmp);
                    cf2.SetBoundBoxes();

                    clipFigures = cf2;
                }
                else
                {
                    // Other types are centered on the node using the point from GetClipCenterPoint
                    // rather than the FitBox center.
                    Vector2D vector = new Vector2D(selNodeF.FitBox.CenterX - centerPoint.X, selNodeF.FitBox.CenterY - centerPoint.Y);
                    clipFigures.Move(vector);
                    clipFigures.SetBoundBoxes();
                }

                // annotaion - clip code
                if (!string.IsNullOrEmpty(clipInfo.ClipCode))
                {
                    // Every annotation is placed against the still unrotated clipFigures and then
                    // rotated on its own about the node center; clipFigures itself is rotated only
                    // further down, so its FitBox here still describes the unrotated symbol.
                    clipCodeTextFigure = FBDHelper.CreateClipTextFigure(design, clipFigures, clipInfo.ClipCode, Color.Magenta, 9, HarnessTags.ClipCode);

                    // The Y term moves the text's center to clipFigures.Top + 10. Example: Top 80
                    // and text CenterY 5 give a shift of 85, leaving the center at 90.
                    Vector2D vector2 = new Vector2D(clipFigures.FitBox.CenterX - clipCodeTextFigure.FitBox.CenterX, clipFigures.FitBox.Top - clipCodeTextFigure.FitBox.CenterY + 10);

                    clipCodeTextFigure.Move(vector2);
                    clipCodeTextFigure.SetBoundBoxes();

                    clipCodeTextFigure = clipCodeTextFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as TextFigure;
                }


                // annotation - internal number
                if (!string.IsNullOrEmpty(clipInfo.InternalNumber))
                {
                    // Same placement rule with an offset of 6, so the internal number's center
                    // lands between the clip code (+10) and the part number (+2).
                    intTextFigure = FBDHelper.CreateClipTextFigure(design, clipFigures, clipInfo.InternalNumber, Color.Blue, 5, HarnessTags.ClipAnnotation);

                    Vector2D vector2 = new Vector2D(clipFigures.FitBox.CenterX - intTextFigure.FitBox.CenterX, clipFigures.FitBox.Top - intTextFigure.FitBox.CenterY + 6);

                    intTextFigure.Move(vector2);
                    intTextFigure.SetBoundBoxes();

                    intTextFigure = intTextFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as TextFigure;
                }

                // annotation - part Number
                if (!string.IsNullOrEmpty(clipInfo.TALDAVEXPartNumber))
                {
                    // Part number uses offset 2, putting its center nearest the clip's Top of the
                    // three labels.
                    partTextFigure = FBDHelper.CreateClipTextFigure(design, clipFigures, clipInfo.TALDAVEXPartNumber, Color.Red, 1, HarnessTags.ClipAnnotation);

                    Vector2D vector2 = new Vector2D(clipFigures.FitBox.CenterX - partTextFigure.FitBox.CenterX, clipFigures.FitBox.Top - partTextFigure.FitBox.CenterY + 2);

                    partTextFigure.Move(vector2);
                    partTextFigure.SetBoundBoxes();

                    partTextFigure = partTextFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as TextFigure;
                }

                // 2020-01-05 - SectionCode 추가
                if (!string.IsNullOrEmpty(clipInfo.SectionCode))
                {
                    // One section code yields two labels from the same text, tagged ClipSectionA
                    // and ClipSectionB; their placement happens inside CreateClipSectionCodeText,
                    // which also gets the clip type, so only bounds and rotation are applied here.
                    sectionATextFigure = FBDHelper.CreateClipSectionCodeText(design, clipFigures, clipInfo.SectionCode, HarnessTags.ClipSectionA, clipInfo.ClipType);
                    sectionATextFigure.SetBoundBoxes();
                    sectionATextFigure = sectionATextFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as TextFigure;

                    sectionBTextFigure = FBDHelper.CreateClipSectionCodeText(design, clipFigures, clipInfo.SectionCode, HarnessTags.ClipSectionB, clipInfo.ClipType);
                    sectionBTextFigure.SetBoundBoxes();
                    sectionBTextFigure = sectionBTextFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as TextFigure;
                }

                // image
                if (!string.IsNullOrEmpty(clipInfo.ImageId))
                {
                    // The image is built against the unrotated clip, like the text labels.
                    imageFigure = GetClipImageFigure(clipFigures, clipInfo);

                    // The tag is kept as a string and assigned to the figure returned by RotateAt,
                    // so the figure passed to the action carries the same tag that
                    // GetClipImageFigure gave the unrotated one.
                    string tmpTag = imageFigure.Tag.ToString();

                    imageFigure = imageFigure.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as ImageFigure;
                    imageFigure.Tag = tmpTag;
                }

                // rotate
                clipFigures = clipFigures.RotateAt(angle, new PointD(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY)) as CompoundFigure;
                // The angle and the node-center pivot are stored on the rotated compound alongside
                // its rotated geometry.
                clipFigures.RotationAngle = angle;
                clipFigures.PivotX = selNodeF.FitBox.CenterX;
                clipFigures.PivotY = selNodeF.FitBox.CenterY;

                // An annotation slot is still null here whenever its ClipInfo field was null or
                // empty, and it is passed on that way.
                FBDClipCreation action = new FBDClipCreation(design, clipFigures, selNodeF, clipInfo,
                          intTextFigure, partTextFigure, sectionATextFigure, sectionBTextFigure, clipCodeTextFigure, imageFigure);

                action.Execute();
                design.Presentor.View.RenderAll(true);
            }

        }

        // Control 생성
        public static IFigure GetClipFigure(IHarnessDesign design, IFigure selNodeF, double angle, ClipInfo clipInfo)
        {
            // FBD node layer에 그려지도록 한다
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            List<IFigure> figures = new List<IFigure>();
            CompoundFigure clipFigures = null;

            // Same lookup chain as CreateClip; a missing symbol manager, symbol or container
            // returns null to the caller.
            HarnessDesignSymbolManager hdSymoblMgr = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals("FBD_" + clipInfo.ClipType));
            if (hdSymoblMgr == null) return null;

            HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(hdSymoblMgr.SymbolId));
            if (symbol == null) return null;

            IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.Objects
                });

            if (container == null) return null;

            figures.AddRange(container.AllFigures);

            clipFigures = new CompoundFigure(new List<IFigure>(figures));
            if (clipFigures != null)
            {
                List<IFigure> figuresTmp = new List<IFigure>();

                PointD centerPoint = FBDHelper.GetClipCenterPoint(clipFigures);

                // Placement mirrors CreateClip, so a figure from here lines up with the one
                // CreateClip would build for the same node and clip type.
                if (clipInfo.ClipType == "B_CABLE" || clipInfo.ClipType.Equals(HarnessTags.CLIP))
                {
                    SegmentFigure segment = new SegmentFigure(selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY, selNodeF.FitBox.CenterX, selNodeF.FitBox.CenterY + 20);
                    segment.StrokeColor = Color.FromArgb(255, 189, 0, 94);

                    Vector2D vector = new Vector2D(selNodeF.FitBox.CenterX - clipFigures.FitBox.CenterX, (selNodeF.FitBox.CenterY + 20) - clipFigures.FitBox.Bottom);
                    clipFigures.Move(vector);
                    clipFigures.SetBoundBoxes();

                    figuresTmp.Add(clipFigures);
                    figuresTmp.Add(segment);

                    CompoundFigure cf2 = new CompoundFigure(figuresTmp);
                    cf2.SetBoundBoxes();

                    clipFigures = cf2;
                }
                else
                {
                    Vector2D vector = new Vector2D(selNodeF.FitBox.CenterX - centerPoint.X, selNodeF.FitBox.CenterY - centerPoint.Y);
                    clipFigures.Move(vector);
                    clipFigures.SetBoundBoxes();
                }

                // Only the pivot is set: no annotations are added, and the figure is neither
                // rotated nor given a RotationAngle.
                clipFigures.PivotX = selNodeF.FitBox.CenterX;
                clipFigures.PivotY = selNodeF.FitBox.CenterY;
            }

            return clipFigures;
        }

        /// <summary>
        /// Snaps a point to harness geometry. All containment tests run first, then one branch is
        /// chosen in fixed priority: connector polyline, production rectangle, cavity circle, wire
        /// segment. If no branch applies or the chosen branch finds nothing, the input point is
        /// returned. clickConunt selects which end is wanted (0 or 1); any other value yields no
        /// candidate in every branch, so the point comes back unchanged.
        /// </summary>
        public static PointD returnToCavityPoint(IHarnessDesign design, PointD point, int clickConunt)
        {
            // produce, connector, crimping, wire, points
            bool isPolyline = false;
            bool isCircle = false;
            bool isRectangle = false;
            bool isSegment = false;

            List<IFigure> segmentFigures = new List<IFigure>();
            List<IFigure> circleFigures = new List<IFigure>();
            List<IFigure> pointFigures = new List<IFigure>();
            List<IFigure> rectFigures = new List<IFigure>();

            List<CircleFigure> tmpCircleFigures = new List<CircleFigure>();

            // Figures are sorted into four lists by Category alone; each list is later cast to
            // PolylineFigure, CircleFigure, RectangleFigure or SegmentFigure, so each category is
            // expected to hold that figure type.
            var figures = design.Presentor.FigureContainer.AllFigures;

            foreach (var figure in figures)
            {
                // cavity
                if (figure.Category == HarnessCategory.WIRE_SEGMENT)
                {
                    segmentFigures.Add(figure);
                }

                // crimping
                if (figure.Category == HarnessCategory.CAVITY)
                {
                    circleFigures.Add(figure);
                }

                // connector
                if (figure.Category == HarnessCategory.CONNECTOR)
                {
                    pointFigures.Add(figure);
                }

                // production
                if (figure.Category == HarnessCategory.PRODUCTION)
                {
                    rectFigures.Add(figure);
                }
            }

            // connector polyline拘留
            foreach (var pt in pointFigures)
            {
                // Each flag only records whether any figure of its kind contains the point; each
                // loop stops at its first hit.
                PolylineFigure pf = pt as PolylineFigure;

                Lemonade.Mathmatics.PointD[] pfPts = pf.Points;

                if (GeometryUtil.IsPointInPolygon(point.X, point.Y, pfPts))
                {
                    isPolyline = true;
                    break;
                }
            }

            // crimping circle figure拘留
            foreach (var cf in circleFigures)
            {
                CircleFigure cf1 = cf as CircleFigure;

                if (GeometryUtil.IsPointInCircle(point.X, point.Y, cf1))
                {
                    isCircle = true;
                    break;
                }
            }

            foreach (var rf in rectFigures)
            {
                RectangleFigure rf1 = rf as RectangleFigure;

                if (GeometryUtil.IsPointInRectangle(point.X, point.Y, rf1.FitBox.Left, rf1.FitBox.Right, rf1.FitBox.Top, rf1.FitBox.Bottom))
                {
                    isRectangle = true;
                    break;
                }
            }

            foreach (var sf in segmentFigures)
            {
                SegmentFigure seg = sf as SegmentFigure;

                // Wire segments count when the point passes IsPointInSegmentRange with a range
                // argument of 100, not strict containment.
                if (GeometryUtil.IsPointInSegmentRange(point.X, point.Y, seg.X1, seg.Y1, seg.X2, seg.Y2, 100))
                {
                    isSegment = true;
                    break;
                }
            }

            // A point inside a connector takes this branch even when it also lies in a rectangle
            // or circle or near a wire.
            if (isPolyline)
            {
                // find closet线部 point
                PointD pt1 = new PointD();
                PointD closestPt = new PointD();

                double mindistance = double.MaxValue;

                double mindistance2 = double.MaxValue;

                foreach (var pt in pointFigures)
                {
                    PolylineFigure pf = pt as PolylineFigure;

                    Lemonade.Mathmatics.PointD[] pfPts = pf.Points;

                    if (GeometryUtil.IsPointInPolygon(point.X, point.Y, pfPts))
                    {
                        if (clickConunt == 0)
                        {
                            // Click 0 uses the FitBox Left/Top corner of each containing polyline,
                            // click 1 the Right/Bottom corner, and the corner nearest the point
                            // wins. Example: box Left 10, Top 20, Right 50, Bottom 60 and point
                            // (15, 25) give (10, 20) for click 0 and (50, 60) for click 1.
                            pt1.X = pf.FitBox.Left;
                            pt1.Y = pf.FitBox.Top;

                            double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                            if (distance < mindistance)
                            {
                                mindistance = distance;
                                closestPt = pt1;
                            }
                        }

                        if (clickConunt == 1)
                        {
                            pt1.X = pf.FitBox.Right;
                            pt1.Y = pf.FitBox.Bottom;

                            double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                            if (distance < mindistance2)
                            {
                                mindistance2 = distance;
                                closestPt = pt1;
                            }
                        }
                    }
                }

                // (0, 0) stands for no candidate found, so a corner that really lies at the origin
                // also falls back to the input point.
                if (closestPt.X == 0 && closestPt.Y == 0)
                    return point;

                return closestPt;
            }
            else if (isRectangle)
            {
                // find closet线部 point
                PointD pt1 = new PointD();
                PointD closestPt = new PointD();

                double minDistance = double.MaxValue;
                double mindistance2 = double.MaxValue;

                foreach (var pt in rectFigures)
                {
                    RectangleFigure pf = pt as RectangleFigure;

                    if (GeometryUtil.IsPointInRectangle(point.X, point.Y, pf.FitBox.Left, pf.FitBox.Right, pf.FitBox.Top, pf.FitBox.Bottom))
                    {
                        if (clickConunt == 0)
                        {
                            // Same corner rule as the connector branch, applied to the FitBox of
                            // each production rectangle containing the point.
                            pt1.X = pf.FitBox.Left;
                            pt1.Y = pf.FitBox.Top;

                            double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                            if (distance < minDistance)
                            {
                                minDistance = distance;
                                closestPt = pt1;
                            }
                        }

                        if (clickConunt == 1)
                        {
                            pt1.X = pf.FitBox.Right;
                            pt1.Y = pf.FitBox.Bottom;

                            double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                            if (distance < mindistance2)
                            {
                                mindistance2 = distance;
                                closestPt = pt1;
                            }
                        }
                    }
                }

                if (closestPt.X == 0 && closestPt.Y == 0)
                    return point;

                return closestPt;
            }
            else if (isCircle)
            {
                PointD pt1 = new PointD();
                PointD closestPt = new PointD();

                double minDistance = double.MaxValue;
                double mindistance2 = double.MaxValue;

                // All cavities containing the point are collected, then each is scored by the
                // distance from the point to the nearest spot on its circumference.
                foreach (var cf in circleFigures)
                {
                    CircleFigure cf1 = cf as CircleFigure;

                    if (GeometryUtil.IsPointInCircle(point.X, point.Y, cf1))
                    {
                        tmpCircleFigures.Add(cf1);
                    }
                }

                Dictionary<double, CircleFigure> distances = new Dictionary<double, CircleFigure>();

                List<TPair<double, PointD, CircleFigure>> circleDistances = new List<TPair<double, PointD, CircleFigure>>();

                foreach (var cf1 in tmpCircleFigures)
                {
                    var closePoint = GeometryUtil.ClosestPointOnCircle(point.X, point.Y, cf1.CenterX, cf1.CenterY, cf1.Radius);

                    bool check = true;
                    double distance = GeometryUtil.GetDistance(point.X, point.Y, closePoint.X, closePoint.Y);
                    TPair<double, PointD, CircleFigure> pair = new TPair<double, PointD, CircleFigure>(distance, closePoint, cf1);
                    circleDistances.Add(pair);
                }

                int inx = 0;
                // Minimum search starts from entry 0 and replaces only on a strictly smaller
                // distance, so on ties the cavity met first in the design's figure order is kept.
                // Example: distances 3, 1, 1 give inx 1.
                double originalDistance = circleDistances.Count != 0 ? circleDistances[0].First : 0;

                for (int i = 0; i < circleDistances.Count; i++)
                {
                    if (i < 1)
                        continue;
                    if (circleDistances[i].First < originalDistance)
                    {
                        originalDistance = circleDistances[i].First;
                        inx = i;
                    }
                }

                // Count is at least one here, because isCircle was set by the same IsPointInCircle
                // test that fills tmpCircleFigures.
                if (circleDistances.Count != 0)
                {
                    if (clickConunt == 0)
                    {
                        // Click 0 returns (CenterX - Radius, CenterY + Radius) and click 1 returns
                        // (CenterX + Radius, CenterY - Radius), opposite corners of the square
                        // around the chosen cavity. Example: center (100, 100), radius 5 gives
                        // (95, 105) and (105, 95). Only one cavity reaches this comparison, so its
                        // distance always beats the starting MaxValue.
                        pt1.X = circleDistances[inx].Third.CenterX - circleDistances[inx].Third.Radius;
                        pt1.Y = circleDistances[inx].Third.CenterY + circleDistances[inx].Third.Radius;

                        double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            closestPt = pt1;
                        }
                    }

                    if (clickConunt == 1)
                    {
                        pt1.X = circleDistances[inx].Third.CenterX + circleDistances[inx].Third.Radius;
                        pt1.Y = circleDistances[inx].Third.CenterY - circleDistances[inx].Third.Radius;

                        double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                        if (distance < mindistance2)
                        {
                            mindistance2 = distance;
                            closestPt = pt1;
                        }
                    }

                    if (closestPt.X == 0 && closestPt.Y == 0)
                        return point;

                    return closestPt;
                }
            }
            else if (isSegment)
            {
                // Click 0 casts rays along (0, 1) and (-1, 0) from the point; click 1 casts along
                // (0, -1) and (1, 0).
                Vector2D up = new Vector2D(0, 1);
                Vector2D down = new Vector2D(0, -1);

                Vector2D left = new Vector2D(-1, 0);
                Vector2D right = new Vector2D(1, 0);

                Vector2D p = new Vector2D(point.X, point.Y);

                PointD intPoint = new PointD();

                SegmentFigure minUpFigure = null;
                SegmentFigure minRightFigure = null;

                double minUpDistance = double.MaxValue;
                double minRightDistance = double.MaxValue;

                foreach (var sf in segmentFigures)
                {
                    SegmentFigure sf1 = sf as SegmentFigure;

                    // Each wire is given to RayRay as a ray starting at (X1, Y1) with direction
                    // (X2 - X1, Y2 - Y1).
                    Vector2D l1 = new Vector2D(sf1.X1, sf1.Y1);
                    Vector2D l2 = new Vector2D(sf1.X2 - sf1.X1, sf1.Y2 - sf1.Y1);

                    if (sf1 != null)
                    {
                        // For both click values the vertical ray's nearest accepted hit records
                        // its wire in minUpFigure and the horizontal ray's in minRightFigure, each
                        // with its own running minimum distance.
                        if (clickConunt == 0)
                        {
                            // up 
                            PointD pt1 = IntersectionAlgorithm.RayRay(p, up, l1, l2);
                            if (!pt1.IsEmpty)
                            {
                                // The segment is accepted only when the ray's hit point lies on it.
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pt1.X, pt1.Y, sf1.X1, sf1.Y1, sf1.X2, sf1.Y2))
                                {
                                    double distance = Math.Abs(GeometryUtil.GetDistance(pt1, point));

                                    if (distance < minUpDistance)
                                    {
                                        minUpDistance = distance;
                                        intPoint = pt1;

                                        minUpFigure = sf1;
                                    }
                                }
                            }

                            // left
                            PointD pt2 = IntersectionAlgorithm.RayRay(p, left, l1, l2);
                            if (!pt2.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pt2.X, pt2.Y, sf1.X1, sf1.Y1, sf1.X2, sf1.Y2))
                                {
                                    double distance = Math.Abs(GeometryUtil.GetDistance(pt2, point));

                                    if (distance < minRightDistance)
                                    {
                                        minRightDistance = distance;
                                        intPoint = pt2;

                                        minRightFigure = sf1;
                                    }
                                }
                            }
                        }

                        if (clickConunt == 1)
                        {
                            PointD pt3 = IntersectionAlgorithm.RayRay(p, down, l1, l2);
                            if (!pt3.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pt3.X, pt3.Y, sf1.X1, sf1.Y1, sf1.X2, sf1.Y2))
                                {
                                    double distance = Math.Abs(GeometryUtil.GetDistance(pt3, point));

                                    if (distance < minUpDistance)
                                    {
                                        minUpDistance = distance;
                                        intPoint = pt3;

                                        minUpFigure = sf1;
                                    }
                                }
                            }

                            PointD pt4 = IntersectionAlgorithm.RayRay(p, right, l1, l2);
                            if (!pt4.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pt4.X, pt4.Y, sf1.X1, sf1.Y1, sf1.X2, sf1.Y2))
                                {
                                    double distance = Math.Abs(GeometryUtil.GetDistance(pt4, point));

                                    if (distance < minRightDistance)
                                    {
                                        minRightDistance = distance;
                                        intPoint = pt4;

                                        minRightFigure = sf1;
                                    }
                                }
                            }
                        }
                    }
                }

                // The snapped point is where the nearest wire hit by the vertical ray crosses the
                // nearest wire hit by the horizontal ray; if either ray hit nothing, the point is
                // returned unchanged. Example: point (5, 5), a horizontal wire from (0, 10) to
                // (20, 10) and a vertical wire from (2, 0) to (2, 20) give (2, 10) for click 0.
                if (minUpFigure != null && minRightFigure != null)
                {
                    PointD endPoint = IntersectionAlgorithm.SegmentSegment(minUpFigure.X1, minUpFigure.Y1, minUpFigure.X2, minUpFigure.Y2, minRightFigure.X1, minRightFigure.Y1, minRightFigure.X2, minRightFigure.Y2);

                    // A (0, 0) result is treated as no crossing, like the no-candidate case in the
                    // other branches.
                    if (endPoint.X == 0 && endPoint.Y == 0)
                    {
                        return point;
                    }
                    else
                    {
                        point.X = endPoint.X;
                        point.Y = endPoint.Y;

                        return point;
                    }
                }
            }

            // Reached when no flag is set, or when the segment branch lacks one of its two wires.
            return point;
        }

        /// <summary>
        /// Builds a lookup by WireName in which the first entry for each name wins and later
        /// duplicates are skipped; a null WireName makes ContainsKey throw, since Dictionary
        /// rejects null keys.
        /// </summary>
        public static Dictionary<string, WireList> CreateWireListMap(IList<WireList> wireList)
        {
            Dictionary<string, WireList> dicWireList = new Dictionary<string, WireList>();

            foreach (var wire in wireList)
                if (!dicWireList.ContainsKey(wire.WireName))
                    dicWireList.Add(wire.WireName, wire);

            return dicWireList;
        }

        /// <summary>
        /// Builds the blue internal-number label for a clip. The font size is 0.4 of the sheet's
        /// GridStepX, so a grid step of 10 gives 4. Bounds are measured through the view handler
        /// before the move because the move is computed from the text's FitBox. The label is
        /// centered horizontally on the clip with its Bottom placed on the clip's Top, then rotated
        /// about the node center; unlike CreateClip's labels, it is placed by its bottom edge
        /// rather than its center plus an offset.
        /// </summary>
        public static TextFigure CreateIntTxtFigure(IHarnessDesign design, IFigure clipF, IFigure nodeF, ClipInfo clipInfo, double angle, double rotatecount)
        {
            string fontname = "굴림체";
            double fontSize = design.SheetInformation.GridStepX;
            TextFigure tmp = (new TextFigure(clipInfo.InternalNumber, fontname, new PointD(0, 0), fontSize * 0.4) { Category = HarnessCategory.PRODUCTIONID, Tag = "ClipAnnotation" });
            TextFigure intTf = tmp;

            FigureItemUtil.SetTextBoundBoxes(intTf, design.Presentor.View.ViewHandler);
            Vector2D vector = new Vector2D(clipF.FitBox.CenterX - intTf.FitBox.CenterX, clipF.FitBox.Top - intTf.FitBox.Bottom);
            intTf.Move(vector);

            intTf.FillColor = System.Drawing.Color.Blue;
            intTf = (intTf.RotateAt(angle, new PointD(nodeF.FitBox.CenterX, nodeF.FitBox.CenterY))) as TextFigure;

            return intTf;
        }
    }
}
