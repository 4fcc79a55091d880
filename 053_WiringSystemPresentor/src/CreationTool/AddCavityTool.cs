/*
 * Places a sequence of cavity assignment figures, one per left click, moving each text figure onto
 * a nearby shape before committing it. The inherited click counter walks the PartAdditionInfo
 * list. Mouse moves drag the next figure by its top-left corner, and Redraw highlights that figure
 * with a boxed CIRCUIT label. Each left click sorts the default figures by category, picks a
 * target, moves the figure there, runs a CavityAddition action and then gives the mover the
 * following info. A hover detector reports cursor pauses to the snap controller, the view returns
 * to selection mode after the last info, and Dispose detaches and disposes the detector.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Acts as an IController driven by the view's mouse, key and redraw calls; Design, the click
    /// counter, IncreaseClickCounter and the highlight pen come from CreateHarnessTool.
    /// </summary>
    public class AddCavityTool : CreateHarnessTool, IController, IDisposable
    {
        /// <summary>
        /// Drags the figure of the next info to place; it is rebuilt after every click that is not
        /// the last one.
        /// </summary>
        private TopLeftpointFigurMover m_topleftfigureMover;
        private readonly SolidBrush m_brush;
        /// <summary>
        /// Kept as a list so the click counter can index it directly.
        /// </summary>
        private readonly List<PartAdditionInfo> m_cavityAdditionInfos;
        protected ISnapController m_snapController;
        protected MouseHoverDetector m_mouseHoverDetector;
        protected bool m_isDisposed;

        public AddCavityTool(IHarnessDesign design, IEnumerable<PartAdditionInfo> cavityAdditionInfos)
            : base(design)
        {
            // An empty sequence makes the [0] index below throw ArgumentOutOfRangeException, so at
            // least one info is required.
            m_cavityAdditionInfos = new List<PartAdditionInfo>(cavityAdditionInfos);
            m_topleftfigureMover = new TopLeftpointFigurMover(design.Presentor.View, m_cavityAdditionInfos[0].AssignmentFigure);
            m_brush = GraphicsFactory.GetSolidBrush("AddCavityTool");
            m_snapController = design.Presentor.SnapController;
            // The view is cast to Control for the detector, and its stop event is routed to the
            // snap controller.
            m_mouseHoverDetector = new MouseHoverDetector(design.Presentor.View as Control, 99);
            m_mouseHoverDetector.MouseStoped += m_mouseHoverDetector_MouseStoped;
        }

        /// <summary>
        /// Finalizer path: goes through Dispose(false), which still detaches and disposes the hover
        /// detector.
        /// </summary>
        ~AddCavityTool()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Runs when the detector reports that the cursor stopped: it checks snapping at that pixel
        /// and refreshes the dynamic layer so any snap feedback appears.
        /// </summary>
        private void m_mouseHoverDetector_MouseStoped(int x, int y)
        {
            m_snapController.Check(new Point(x, y));
            Design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// Only left clicks act. The counter is advanced first, so m_clickCounter then indexes the
        /// info placed by this click. A target is chosen in priority order: -92 polygon, -98
        /// rectangle, -96 circle, then a crossing of -99 segments. The assignment figure is moved
        /// to that target and the addition is committed.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                // Restores selection mode once the counter is no longer below the info count.
                if (!CanCreate)
                    Design.Presentor.View.RestoreSelectionMode();

                //Nodes에 들어가는 레이어
                List<IFigure> lineList = new List<IFigure>();

                //On Device에 들어가는 레이어
                List<IFigure> circleLayer = new List<IFigure>();

                List<IFigure> allFlattenShapes = new List<IFigure>();

                List<IFigure> clipLayerFigures = new List<IFigure>();

                List<Lemonade.Mathmatics.PointD> intersectionPoint_H = new List<Lemonade.Mathmatics.PointD>();

                List<Lemonade.Mathmatics.PointD> intersectionPoint_V = new List<Lemonade.Mathmatics.PointD>();

                //On Device 원들이 들어가는 여러
                List<CircleFigure> inCircleLayer = new List<CircleFigure>();

                //클릭한 포인트
                double pointX = Design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
                // Pixels are converted to model positions, and every hit test below uses these
                // rather than e.X and e.Y.
                double pointY = Design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);

                //Main connector 레이어
                IEnumerable<IFigure> figures = Design.Presentor.FigureContainer.DefaultFigures;

                //레이어 분류
                foreach (var figure in figures)
                {
                    // Each figure matches at most one category value, so it lands in at most one
                    // of the four lists.
                    if (figure.Category == -99) //Nodes
                    {
                        lineList.Add(figure);
                    }

                    if (figure.Category == -96) //On Device
                    {
                        circleLayer.Add(figure);
                    }

                    if (figure.Category == -92) //클립 레이어
                    {
                        allFlattenShapes.Add(figure);
                    }

                    if (figure.Category == -98) //사각형 레이어
                    {
                        clipLayerFigures.Add(figure);
                    }
                }

                //-92 : POLYGON - T Polygon 이 들어가 있는 층
                bool isPointInPolygon = false;

                // This first pass only decides whether any -92 polyline contains the click; the
                // polygon branch repeats the test to collect all of them.
                foreach (var shape in allFlattenShapes)
                {
                    PolylineFigure shapeItem = shape as PolylineFigure;
                    PointD[] shapePoints = shapeItem.Points;

                    if(GeometryUtil.IsPointInPolygon(pointX, pointY, shapePoints))
                    {
                        isPointInPolygon = true;
                        break;
                    }
                }

                //-96 : On Device
                bool isPointInCircle = false;

                foreach (var circleItem in circleLayer)
                {
                    CircleFigure circle = circleItem as CircleFigure;

                    if(GeometryUtil.IsPointInCircle(pointX, pointY, circle))
                    {
                        isPointInCircle = true;
                        break;
                    }
                }

                //-98 Clip layer
                bool isInRectangle = false;

                // Rectangle containment is tested against the FitBox edges of each -98 figure.
                foreach (var clip in clipLayerFigures)
                {
                    RectangleFigure rect = clip as RectangleFigure;

                    if(GeometryUtil.IsPointInRectangle(pointX, pointY, rect.FitBox.Left, rect.FitBox.Right, rect.FitBox.Top, rect.FitBox.Bottom))
                    {
                        isInRectangle = true;
                        break;
                    }
                }

                // The branches are exclusive and ordered: a polygon hit wins over a rectangle, and
                // a rectangle wins over a circle.
                if (isPointInPolygon)
                {
                    List<IFigure> shapes = new List<IFigure>();

                    foreach (var shape in allFlattenShapes)
                    {
                        PolylineFigure shapeItem = shape as PolylineFigure;
                        PointD[] shapePoints = shapeItem.Points;

                        if (GeometryUtil.IsPointInPolygon(pointX, pointY, shapePoints))
                        {
                            shapes.Add(shapeItem);
                        }
                    }
                    // Among the containing polygons, picks the one whose FitBox centre X is
                    // closest to the assignment figure's centre X. Example: polygon centres 10 and
                    // 14 with the figure centred at 13 give differences 3 and 1, so the polygon at
                    // 14 is chosen. The start value only has to exceed any real difference.
                    IFigure foundFigure = null;
                    double min = 9999999999.0;
                    foreach (var shape in shapes)
                    {
                        var flattenBoundsX = shape.FitBox.CenterX;
                        var assignFigureX = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var assignFigureCenterX = assignFigureX.FitBox.CenterX;
                        var sub = flattenBoundsX - assignFigureCenterX;
                        if(min > Math.Abs(sub))
                        {
                            foundFigure = shape;
                            min = Math.Abs(sub);
                        }
                    }

                    if(foundFigure != null)
                    {
                        // The target is the chosen polygon's FitBox top-left corner.
                        double postml = foundFigure.FitBox.Left;
                        double postmt = foundFigure.FitBox.Top;

                        IFigure assignmentFigure = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var testfig = assignmentFigure as TextFigure;
                        // Only TextFigure assignments are moved; other figure types keep their
                        // position and are still committed below.
                        if (testfig != null)
                        {
                            // A target corner at exactly (0, 0) is treated as no target, and the
                            // click point is used instead.
                            if (postml == 0 && postmt == 0)
                            {
                                Vector2D offset = new Vector2D(pointX - assignmentFigure.FitBox.Left + 0.3, pointY - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                            else
                            {
                                // The offset is target minus the current top-left, so the left
                                // edge lands 0.3 right of the target and the top lands on it.
                                // Example: target (50, 20) and figure top-left (20, 8) give offset
                                // (30.3, 12).
                                Vector2D offset = new Vector2D(postml - assignmentFigure.FitBox.Left + 0.3, postmt - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                        }
                    }
                }
                else if(isInRectangle)
                {
                    // Applies the same nearest-centre-X choice and top-left move as the polygon
                    // branch to the -98 rectangles that contain the click.
                    List<IFigure> shapes = new List<IFigure>();

                    foreach (var shape in clipLayerFigures)
                    {
                        RectangleFigure rect = shape as RectangleFigure;

                        if (GeometryUtil.IsPointInRectangle(pointX, pointY, rect.FitBox.Left, rect.FitBox.Right, rect.FitBox.Top, rect.FitBox.Bottom))
                        {
                            shapes.Add(shape);
                        }
                    }

                    IFigure foundFigure = null;
                    double min = 9999999999.0;
                    foreach (var shape in shapes)
                    {
                        var boundsX = shape.FitBox.CenterX;
                        var assignFigureX = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var assignFigureCenterX = assignFigureX.FitBox.CenterX;
                        var sub = boundsX - assignFigureCenterX;
                        if (min > Math.Abs(sub))
                        {
                            foundFigure = shape;
                            min = Math.Abs(sub);
                        }
                    }

                    if (foundFigure != null)
                    {
                        double postml = foundFigure.FitBox.Left;
                        double postmt = foundFigure.FitBox.Top;

                        IFigure assignmentFigure = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var testfig = assignmentFigure as TextFigure;
                        if (testfig != null)
                        {
                            if (postml == 0 && postmt == 0)
                            {
                                Vector2D offset = new Vector2D(pointX - assignmentFigure.FitBox.Left + 0.3, pointY - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                            else
                            {
                                Vector2D offset = new Vector2D(postml - assignmentFigure.FitBox.Left + 0.3, postmt - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }                            
                        }
                    }
                }
                else if (isPointInCircle && !isPointInPolygon)
                {
                    // Collects every -96 circle that contains the click; the chain of else
                    // branches already excludes a polygon hit.
                    foreach (var circle in circleLayer)
                    {
                        CircleFigure circleItem = circle as CircleFigure;

                        if (GeometryUtil.IsPointInCircle(pointX, pointY, circleItem))
                        {
                            inCircleLayer.Add(circleItem);
                        }
                    }

                    Dictionary<double, CircleFigure> distanceValues = new Dictionary<double, CircleFigure>();
                    List<TPair<double, PointD, CircleFigure>> allList = new List<TPair<double, PointD, CircleFigure>>();

                    for(int i = 0; i < inCircleLayer.Count; i++)
                    {
                        // Pairs the distance from the click to the point GeometryUtil returns as
                        // closest on this circle with that point and the circle itself.
                        PointD closestPointOnCircle = GeometryUtil.ClosestPointOnCircle(pointX, pointY, inCircleLayer[i].CenterX, inCircleLayer[i].CenterY, inCircleLayer[i].Radius);
                        bool isZero = true;
                        var distance = GeometryUtil.GetDistance(pointX, pointY, closestPointOnCircle.X, closestPointOnCircle.Y);

                        if (isZero)
                        {
                            TPair<double, PointD, CircleFigure> tPair = new TPair<double, PointD, CircleFigure>(distance, closestPointOnCircle, inCircleLayer[i]);

                            allList.Add(tPair);
                        }
                    }

                    // Linear minimum search: element 0 seeds minDist, and only a strictly smaller
                    // later distance moves currentIndex, so ties keep the earlier circle.
                    double minDist = 0;
                    int currentIndex = 0;

                    for(int i = 0; i < allList.Count; i++)
                    {
                        if (i < 1)
                        {
                            minDist = allList[0].First;                           //거리가 제일 가까운 점
                            continue;
                        }

                        if(allList[i].First < minDist)
                        {
                            minDist = allList[i].First;
                            currentIndex = i;
                        }
                    }

                    //중심점 (원)
                    if (allList.Count != 0)
                    {
                        // The target is the circle's bounding-box corner at minimum X and maximum
                        // Y. Example: centre (100, 40) with radius 5 gives (95, 45).
                        var location_x = allList[currentIndex].Third.CenterX - allList[currentIndex].Third.Radius;
                        var location_y = allList[currentIndex].Third.CenterY + allList[currentIndex].Third.Radius;

                        IFigure assignmentFigure = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var testfig = assignmentFigure as TextFigure;
                        if (testfig != null)
                        {
                            if (location_x == 0 && location_y == 0)
                            {
                                Vector2D offset = new Vector2D(pointX - assignmentFigure.FitBox.Left + 0.3, pointY - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                            else
                            {
                                Vector2D offset = new Vector2D(location_x - assignmentFigure.FitBox.Left + 0.3, location_y - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                        }
                    }
                }


                // Runs whenever the click is outside every polygon and circle; isInRectangle is
                // not tested, so this step also follows the rectangle branch.
                if (!isPointInPolygon && !isPointInCircle)
                {
                    // m_leftLeaderVector points along +Y and m_rightLeaderVector along -X; the
                    // best segment hit by each ray is kept in leftplease and rightplease.
                    Vector2D m_leftLeaderVector = new Vector2D(0, 1);
                    Vector2D m_rightLeaderVector = new Vector2D(-1, 0);

                    Vector2D mPointValue = new Vector2D(pointX, pointY);

                    SegmentFigure leftplease = null;
                    SegmentFigure rightplease = null;

                    double verticalValueResult;
                    double tempVertical;
                    double sizeVertical = double.MaxValue;
                    double horizenValueResult;
                    double tempHorizen;
                    double sizeHorizen = double.MaxValue;

                    //직선의 교점을 이용해서 레이어를 찾음.
                    foreach (var item in lineList)
                    {
                        SegmentFigure t_item = item as SegmentFigure;

                        if (null != item)
                        {
                            Vector2D first = new Vector2D(t_item.X1, t_item.Y1);
                            // The segment is passed to RayRay as a start point plus a direction,
                            // end minus start.
                            Vector2D second = new Vector2D(t_item.X2 - t_item.X1, t_item.Y2 - t_item.Y1);

                            PointD intersection_v = IntersectionAlgorithm.RayRay(mPointValue, m_leftLeaderVector, first, second, 0.00000001);
                            PointD intersection_h = IntersectionAlgorithm.RayRay(mPointValue, m_rightLeaderVector, first, second, 0.00000001);

                            if (!intersection_v.IsEmpty)
                            {
                                // A hit counts only when the click point itself lies on this
                                // segment, so the ray results only rank segments that pass through
                                // the click.
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pointX, pointY, t_item.X1, t_item.Y1, t_item.X2, t_item.Y2))
                                {
                                    tempVertical = intersection_v.Y - pointY;   //pull 선을 그을떄 y 좌표가 달라지는것을 막기위해 사용 
                                    verticalValueResult = Math.Abs(tempVertical);

                                    // Keeps the segment whose vertical-ray intersection is nearest
                                    // the click in Y; because sizeVertical starts at
                                    // double.MaxValue, the first finite distance is taken.
                                    if (verticalValueResult < sizeVertical)
                                    {
                                        sizeVertical = verticalValueResult;
                                        leftplease = t_item;
                                    }
                                }
                            }

                            if (!intersection_h.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(pointX, pointY, t_item.X1, t_item.Y1, t_item.X2, t_item.Y2))
                                {
                                    tempHorizen = pointX - intersection_h.X;    //pull 선을 그을떄 x 좌표가 달라지는것을 막기위해 사용 
                                    horizenValueResult = Math.Abs(tempHorizen);

                                    // Applies the same nearest rule along X for the horizontal
                                    // ray.
                                    if (horizenValueResult < sizeHorizen)
                                    {
                                        sizeHorizen = horizenValueResult;
                                        rightplease = t_item;
                                    }
                                }
                            }
                        }
                    }


                    //찾은 직선의 X,Y 값과 클릭 한 지점의 X,Y 값을 빼서 text 이동
                    if (leftplease != null && rightplease != null)
                    {
                        // Both candidates are needed, and their segment-segment intersection
                        // becomes the target; a result of exactly (0, 0) falls back to the click
                        // point below.
                        PointD aaaa = IntersectionAlgorithm.SegmentSegment(leftplease.X1, leftplease.Y1, leftplease.X2, leftplease.Y2, rightplease.X1, rightplease.Y1, rightplease.X2, rightplease.Y2);

                        IFigure assignmentFigure = m_cavityAdditionInfos[m_clickCounter].AssignmentFigure;
                        var testfig = assignmentFigure as TextFigure;
                        if (testfig != null)
                        {
                            if (aaaa.X == 0 && aaaa.Y == 0)
                            {
                                Vector2D offset = new Vector2D(pointX - assignmentFigure.FitBox.Left + 0.3, pointY - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                            else
                            {
                                Vector2D offset = new Vector2D(aaaa.X - assignmentFigure.FitBox.Left + 0.3, aaaa.Y - assignmentFigure.FitBox.Top);
                                testfig.Move(offset);
                            }
                        }
                    }
                }

                // Commits this click's info using the figure position set above.
                CavityAddition action = new CavityAddition(Design, m_cavityAdditionInfos[m_clickCounter]);

                action.Execute();

                // With three infos the counter reaches 2 on the third click and the tool ends;
                // otherwise the mover is rebuilt for the next info so OnMouseMove drags that one.
                if (IsLastCavityCreation)
                {
                    Design.Presentor.View.RestoreSelectionMode();
                }
                else
                {
                    int temp = m_clickCounter + 1;
                    m_topleftfigureMover = new TopLeftpointFigurMover(Design.Presentor.View, m_cavityAdditionInfos[temp].AssignmentFigure);
                }

                // Re-renders the whole view after the action has changed the design.
                Design.Presentor.View.RenderAll(false);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Feeds the hover detector, drags the next figure by its top-left while CanDraw holds,
        /// then passes the pixel position to the snap controller's Init.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            m_mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);

            if (CanDraw)
            {
                m_topleftfigureMover.Move(e.Location);
                Design.Presentor.View.UpdateDynamicView();
            }

            m_snapController.Init(e.X, e.Y);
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

        /// <summary>
        /// Highlights the info at m_clickCounter + 1, which is the figure the mover drags, then
        /// draws a bold CIRCUIT label and a dark red box anchored at its centre shifted by -4 in Y.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                int temp = m_clickCounter + 1;

                {
                    m_cavityAdditionInfos[temp].AssignmentFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, m_brush);

                    // The label size follows the sheet grid: a grid step X of 10 gives 2.1.
                    double fontsize = Design.SheetInformation.GridStepX * 0.21;

                    PointD font = new PointD(m_cavityAdditionInfos[temp].AssignmentFigure.FitBox.CenterX, m_cavityAdditionInfos[temp].AssignmentFigure.FitBox.CenterY - 4);

                    SolidBrush br = GraphicsFactory.GetSolidBrush("CircleGripID");

                    TextFigure textFigure = new TextFigure("CIRCUIT", "Arial", FontStyle.Bold, font, fontsize);

                    // The label's bound box is measured through the view handler and set before
                    // drawing, so HighlightDraw has bounds for this newly built figure.
                    var bb = FigureItemUtil.GetTextBoundBox(textFigure, this.Design.Presentor.View.ViewHandler); // Rectangle2D : 값이 Left Right Top Bottom 이 들어있는 2차원 공간.

                    textFigure.SetBoundBoxes(bb);

                    // Now, we can draw the text highlighted.
                    textFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, br);

                    // Forms a closed box spanning X from font.X - 1.2 to font.X + 13.2 and Y from
                    // font.Y - 9.5 to font.Y + 5.5; these offsets are fixed model units and do not
                    // scale with fontsize.
                    PointD[] test_points =
                    {
                        new PointD(font.X - 1.2, font.Y + 5.5), //좌
                        new PointD(font.X + 13.2, font.Y + 5.5), // 우
                        new PointD(font.X + 13.2, font.Y - 9.5), //상
                        new PointD(font.X - 1.2 , font.Y  - 9.5), //하
                    };

                    PolylineFigure figure = new PolylineFigure(test_points, true);

                    figure.StrokeColor = Color.DarkRed;
                    figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, br);
                }
            }
        }

        /// <summary>
        /// True whenever the counter is at least -1; it gates dragging in OnMouseMove and drawing
        /// in Redraw.
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }

        /// <summary>
        /// True while the counter, after IncreaseClickCounter, is still a valid index into the info
        /// list.
        /// </summary>
        private bool CanCreate
        {
            get
            {
                return m_clickCounter < m_cavityAdditionInfos.Count;
            }
        }

        /// <summary>
        /// True when the counter indexes the last info, for example counter 2 with three infos.
        /// </summary>
        private bool IsLastCavityCreation
        {
            get
            {
                return m_clickCounter == m_cavityAdditionInfos.Count - 1;
            }
        }

        /// <summary>
        /// m_isDisposed makes repeated calls return early. The detector is unsubscribed and
        /// disposed on both the Dispose and the finalizer paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;

            if (disposing)
            {
                // dispose managed objects
            }

            // dispose unmanaged objects
            m_mouseHoverDetector.MouseStoped -= m_mouseHoverDetector_MouseStoped;
            m_mouseHoverDetector.Dispose();
            m_isDisposed = true;
        }
    }
}
