/*
 * Lets one mouse gesture draw several parallel wires, and reroutes matched wires on a coarse
 * routing grid. The tool keeps one WireDrawTool2 per parent/child key pair. The constructor first
 * runs PrepareGenWires, which turns the document's wires and connectors into AutoArrage objects
 * scaled by LoginAreaZoom, and then marks grid nodes around each connector as routing obstacles
 * for every tool. On the first click, the snapped point picks the lead child figure. Each sibling
 * under the same parent gets a DiffPoint offset, and later mouse events reach each tool shifted by
 * its own offset. AddEndPinFigure assigns matched wires to tools, ReGenWNewires routes and creates
 * them, and DeleteCircuitDocument then removes the wire figures they replace.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraSplashScreen;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Decorators; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// Each IController member forwards to the tools in wireDrawTools. Mouse down, double click and
    /// move first shift the event by the tool's DiffPoint.
    /// </summary>
    public class MultiWireDrawTool : CreateHarnessTool, ZenbeNex.Controller.IController
    {
        /// <summary>
        /// Item 0 of each array is a parent figure key and item 1 a child figure key, as
        /// OnMouseDown reads them; the list's Count fixes how many tools are built.
        /// </summary>
        private List<string[]> ParentChildKeyPair;
        /// <summary>
        /// Filled by PrepareGenWires with each type 5003 connectivity that has children.
        /// AddEndPinFigure skips entries equal to one of these, where KeyValuePair equality
        /// compares both key and value.
        /// </summary>
        List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>> DocWireList = new List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>>();
        /// <summary>
        /// Connectivities of type 3002 or 2000 whose figure was found at scan time; PrepareGenWires
        /// builds arr_connectors from this list.
        /// </summary>
        List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>> DocConnList = new List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>>();
        /// <summary>
        /// Connectivities of type 1000 or -5000 with a figure; AddEndPinFigure compares against
        /// these by key only.
        /// </summary>
        List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>> DocPinist = new List<KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity>>();

        /// <summary>
        /// Connectors in routing units, which are document coordinates times LoginAreaZoom. They
        /// give the obstacle boxes in the constructor and the pin owners in ReGenWNewires.
        /// </summary>
        private List<AutoArrage.Connector> arr_connectors = new List<AutoArrage.Connector>();
        /// <summary>
        /// Existing wires in routing units. ReGenWNewires appends each newly routed wire that has
        /// more than two points, so later routes see it.
        /// </summary>
        private List<AutoArrage.Wire> arr_wires = new List<AutoArrage.Wire>();
        /// <summary>
        /// Result of ArrangeConnector; passed unchanged to every GeneratePoints call.
        /// </summary>
        private AutoArrage.ArrageRect arrageRect = new AutoArrage.ArrageRect();

        /// <summary>
        /// Per-wire state: the drawing tool, the start and end figures with their parents, the
        /// offset from the lead wire, and the AutoArrage wire used for rerouting.
        /// </summary>
        private class DrawToolNKey
        {
            public WireDrawTool2 WireDrawTool { get; set; }
            public string StartFigureKey { get; set; }
            public IFigure StartFigure { get; set; }
            public string EndFigureKey { get; set; }
            public IFigure EndFigure { get; set; }
            /// <summary>
            /// Offset of this tool's start figure center from the lead's center. OnMouseMove treats
            /// the tool with a zero offset as the lead.
            /// </summary>
            public PointD DiffPoint { get; set; }

            public string StartFigureParentKey { get; set; }
            public IFigure StartFigureParent { get; set; }

            public string EndFigureParentKey { get; set; }
            public IFigure EndFigureParent { get; set; }

            /// <summary>
            /// Replaced in ReGenWNewires by a new wire named by a running index once both of its
            /// pins are found.
            /// </summary>
            public AutoArrage.Wire workWire;
            /// <summary>
            /// needGhostOnly starts true. OnMouseDown clears it from the second click on, and
            /// ReGenWNewires clears it just before CreateWire.
            /// </summary>
            public DrawToolNKey(CircuitDesignPackage.Document.ICircuitDesign design)
            {
                WireDrawTool = new WireDrawTool2(design);
                WireDrawTool.needGhostOnly = true;
                WireDrawTool.WireRouting = 
                            new Helper.MFG.Arrage.WireRouting(new Helper.MFG.Arrage.Node((int)design.Sheet.Height, 
                            (int)design.Sheet.Width));
            }

            /// <summary>
            /// Id of the wire connectivity this tool replaces. NeedDeleteOriginFigure is set only
            /// for wires with exactly two match ids, and is cleared whenever routing or creation
            /// fails. Every ReGenWNewires pass and DeleteUserActionWires skip tools with it false.
            /// </summary>
            public string OriginWireFigure { get; set; }
            public bool NeedDeleteOriginFigure { get; set; }
        }
        /// <summary>
        /// Order matters: OnMouseDown treats the first element as the lead on the first click, then
        /// re-sorts the list with DiffComparer.
        /// </summary>
        private List<DrawToolNKey> wireDrawTools;
        /// <summary>
        /// Both values are recomputed in the constructor before any use.
        /// </summary>
        private double ZoomRate = 1f;
        int LoginAreaZoom = 10;
        int LogicGridStep = 20;
        /// <summary>
        /// PrepareGenWires must run before the loop, because the obstacle boxes come from the
        /// arr_connectors it fills. It does not read ParentChildKeyPair, so assigning that
        /// afterwards is harmless.
        /// </summary>
        public MultiWireDrawTool(CircuitDesignPackage.Document.ICircuitDesign design, List<string[]> keyPair)
            : base(design)
        {
            // LogicGridStep is the routing grid step in utility units. With GridStepX at 10,
            // LoginAreaZoom is 20/10 = 2 by integer division and ZoomRate is its inverse, 0.5, so
            // doc→utility (×2) and utility→doc (×0.5) undo each other.
            LoginAreaZoom = LogicGridStep / (int)design.Sheet.GridStepX;
            // When GridStepX exceeds 20, integer division gives LoginAreaZoom 0, and ZoomRate is
            // then set to 0 instead of dividing by zero.
            ZoomRate = LoginAreaZoom > 0 ? 1.0d / LoginAreaZoom : 0d;

            PrepareGenWires();
            ParentChildKeyPair = keyPair;
            wireDrawTools = new List<DrawToolNKey>();
            for (int i = 0; i < ParentChildKeyPair.Count; i++)
            {
                DrawToolNKey dtk = new DrawToolNKey(design);
                dtk.workWire = new AutoArrage.Wire();
                // Swaps in a fresh routing of the same sheet size, so the obstacles added below
                // belong to this tool alone.
                dtk.WireDrawTool.WireRouting =
                            new Helper.MFG.Arrage.WireRouting(new Helper.MFG.Arrage.Node((int)design.Sheet.Height, (int)design.Sheet.Width));
                foreach (var item in arr_connectors)
                {
                    // The box grows 40 units on the side away from the pins and 40 above and
                    // below. For X=100, Width=60 and RIGHT, the x span is 60..160. For LEFT, it
                    // would be 100..200.
                    int left = item.X;
                    int right = item.X + item.Width;
                    if (item.PinsSidePos.Equals("RIGHT"))
                        left -= (LogicGridStep * 2);
                    else if (item.PinsSidePos.Equals("LEFT"))
                        right += (LogicGridStep * 2);
                    int top = item.Y - (LogicGridStep * 2);
                    int bottom = item.Y + item.Height + (LogicGridStep * 2);
                    // The walk starts at the first whole 20-unit multiple and steps by whole
                    // 20-unit steps. A span of x 40..120 yields grid nodes 2..6.
                    for (int x = left + (LogicGridStep - left % LogicGridStep) % LogicGridStep; x <= right; x += LogicGridStep)
                    {
                        // The same rounding applies to y. For a negative top such as -30, C#
                        // remainder gives -10, so (20+10)%20 is 10 and y starts at -20, still the
                        // next multiple upward.
                        for (int y = top + (LogicGridStep - top % LogicGridStep) % LogicGridStep; y <= bottom; y += LogicGridStep)
                        {
                            // Coordinates here are exact multiples of 20, so division gives whole
                            // grid indexes; y=60 becomes node row 3.
                            Helper.MFG.Arrage.Node node = new Helper.MFG.Arrage.Node(x / LogicGridStep, y / LogicGridStep);
                            dtk.WireDrawTool.WireRouting.Obstacles.Add(node);
                        }
                    }
                }

                foreach (var item in arr_wires)
                {

                }
                wireDrawTools.Add(dtk);
            }
        }

        private void DrawToolsOnMouseMove(MouseEventArgs e)
        {
            Console.WriteLine("DrawToolsOnMouseMove");
        }

        /// <summary>
        /// Sorts every schematic connectivity by Type into the wire, pin and connector lists. It
        /// builds AutoArrage wires from child segment figures, builds connectors from figure boxes,
        /// and runs ArrangeConnector over them. It then resets the connector geometry to the figure
        /// boxes.
        /// </summary>
        private void PrepareGenWires()
        {
            Dictionary<string, ICircuitEntity> Connectivities = _design.CDocument.SchematicConnMgr.Entities;
            Dictionary<string, ICircuitEntity> Wires = _design.CDocument.WireListMgr.Datas;
            foreach (var item in Connectivities)
            {
                // conn.Type is read without a null check, so every entity in the manager is
                // expected to cast to SchmConn.
                var conn = item.Value as CircuitDesignPackage.Connectivity.SchmConn;
                //Wire
                if (conn.Type == 5003 && (conn as CircuitDesignPackage.Connectivity.Connectivity).ChildIds.Count > 0)
                {
                    // Segment ends are chained into one polyline in ChildIds order, all in routing
                    // units.
                    List<System.Drawing.Point> points = new List<System.Drawing.Point>();
                    foreach (var child in (conn as CircuitDesignPackage.Connectivity.Connectivity).ChildIds)
                    {
                        // Child segments are looked up through _design.App.ActiveDesign.Presentor;
                        // the other lookups in this class use _design.Presentor.
                        IFigure fg = _design.App.ActiveDesign.Presentor.FigureContainer.FindFigure(child.Key);
                        if (fg is SegmentFigure)
                        {
                            SegmentFigure sg = fg as SegmentFigure;
                            // Rounding happens before scaling: X1 of 10.4 becomes 10, then 20 with
                            // LoginAreaZoom 2.
                            double x1 = Math.Round(sg.X1) * LoginAreaZoom;
                            double y1 = Math.Round(sg.Y1) * LoginAreaZoom;
                            double x2 = Math.Round(sg.X2) * LoginAreaZoom;
                            double y2 = Math.Round(sg.Y2) * LoginAreaZoom;
                            if (points.Count == 0)
                            {
                                points.Add(new System.Drawing.Point((int)x1, (int)y1));
                                points.Add(new System.Drawing.Point((int)x2, (int)y2));
                            }
                            else
                            {
                                // A segment continues the chain when either of its ends equals the
                                // last point; its other end is appended. For (0,0)-(20,0) then
                                // (20,20)-(20,0), the second matches on its end, giving
                                // (0,0),(20,0),(20,20). A segment matching neither end adds both
                                // points.
                                System.Drawing.Point lastPoint = points.Last();
                                if (lastPoint.X == (int)x1 && lastPoint.Y == (int)y1)
                                {
                                    points.Add(new System.Drawing.Point((int)x2, (int)y2));
                                }
                                else if (lastPoint.X == (int)x2 && lastPoint.Y == (int)y2)
                                {
                                    points.Add(new System.Drawing.Point((int)x1, (int)y1));
                                }
                                else
                                {
                                    points.Add(new System.Drawing.Point((int)x1, (int)y1));
                                    points.Add(new System.Drawing.Point((int)x2, (int)y2));
                                }
                            }
                        }
                    }
                    IFigure wireFigure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                    // Every such wire is recorded even when no segment points were collected. Only
                    // polylines with at least two points become routing wires.
                    DocWireList.Add(item);
                    // The third argument is the routing grid step, LoginAreaZoom times GridStepX,
                    // which is 20 with the default grid.
                    AutoArrage.Wire arrWire = new AutoArrage.Wire(item.Key, points, LoginAreaZoom * (int)_design.Sheet.GridStepX);
                    if (arrWire.Points.Count > 1)
                        this.arr_wires.Add(arrWire);
                }
                else if (conn.Type == 1000 || conn.Type == -5000)
                {
                    IFigure pinFigure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                    if (pinFigure != null)
                        DocPinist.Add(item);
                }
                else if (conn.Type == 3002 || conn.Type == 2000)
                {
                    IFigure connFigure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                    if (connFigure != null)
                        DocConnList.Add(item);
                }
                else
                {
                    IFigure figure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                }
            }
            // Clearing keeps only connectors from this scan.
            arr_connectors.Clear();
            foreach (var item in DocConnList)
            {
                // Figures are looked up again; DocConnList holds only keys whose figure existed
                // during the scan above.
                IFigure figure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                double left = figure.FitBox.Left;
                double bottom = figure.FitBox.Bottom;
                double width = figure.FitBox.Width;
                double height = figure.FitBox.Height;
                // The cast binds before the multiply, so document values are truncated and then
                // scaled: left 35.7 becomes 35, then 70. Y is taken from the box bottom.
                AutoArrage.Connector autoArrageConnector = new AutoArrage.Connector(item.Key,
                    (int)left * LoginAreaZoom, (int)bottom * LoginAreaZoom, (int)width * LoginAreaZoom, (int)height * LoginAreaZoom, 0, 
                    LoginAreaZoom * (int)_design.Sheet.GridStepX, false, new List<System.Drawing.Point>());
                autoArrageConnector.figureID = item.Key;
                arr_connectors.Add(autoArrageConnector);
            }
            // Sheet height and width are scaled into routing units, and the connector list is
            // passed by ref.
            arrageRect = AutoArrage.ArrageUtil.ArrangeConnector((int)_design.Sheet.Height * LoginAreaZoom, (int)_design.Sheet.Width * LoginAreaZoom,
                LoginAreaZoom * (int)_design.Sheet.GridStepX, ref arr_connectors);

            // X, Y, Width and Height are overwritten with each figure's own box, scaled exactly as
            // before the arrangement call. Later obstacle and routing steps therefore use document
            // positions, while arrageRect keeps the arrangement result.
            foreach (var item in arr_connectors)
            {
                IFigure figure = this._design.Presentor.FigureContainer.FindFigure(item.name);
                double left = figure.FitBox.Left;
                double bottom = figure.FitBox.Bottom;
                double width = figure.FitBox.Width;
                double height = figure.FitBox.Height;
                item.X = (int)left * LoginAreaZoom;
                item.Y = (int)bottom * LoginAreaZoom;
                item.Height = (int)height * LoginAreaZoom;
                item.Width = (int)width * LoginAreaZoom;
            }
        }

        #region IController Members
        /// <summary>
        /// The lead is wireDrawTools.First(). On the first click only the lead receives the raw
        /// event. If that yields one snapped point, the point is matched to a child figure,
        /// siblings get offsets, and each other tool receives a shifted click. Later clicks go to
        /// every tool, shifted.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {

            PointD startSnapPoint = new PointD();
            DrawToolNKey drawToolNKey = wireDrawTools.First();
            // Computed before forwarding, so the test below can tell whether this first click
            // actually produced a point.
            bool firstClick = drawToolNKey.WireDrawTool.getPoints().Count == 0;
            if (firstClick)
                drawToolNKey.WireDrawTool.OnMouseDown(e);
            
            if (firstClick && drawToolNKey.WireDrawTool.getPoints().Count == 1)
            {
                startSnapPoint = drawToolNKey.WireDrawTool.getPoints().First();
                String parentKey = null;
                String figureKey = null;
                foreach (var item in ParentChildKeyPair)
                {
                    IFigure startFigure = _design.Presentor.FigureContainer.FindFigure(item[1]);
                    // Exact double comparison, so the snap point must land exactly on a child's
                    // box center.
                    if (startFigure.FitBox.CenterX == startSnapPoint.X && startFigure.FitBox.CenterY == startSnapPoint.Y)
                    {
                        figureKey = item[1];
                        parentKey = item[0];
                        drawToolNKey.StartFigureKey = item[1];
                        drawToolNKey.StartFigure = startFigure;
                        drawToolNKey.DiffPoint = new PointD(0, 0);
                        drawToolNKey.StartFigureParentKey = item[0];
                        drawToolNKey.StartFigureParent = _design.Presentor.FigureContainer.FindFigure(item[0]);
                        break;
                    }
                }
                if (figureKey != null)
                {
                    // Slot 0 is left to the lead, and siblings fill slots 1, 2 and so on. The
                    // sibling count plus one must not exceed the number of tools.
                    int index = 1;
                    foreach (var item in ParentChildKeyPair)
                    {
                        // A sibling shares the lead's parent key but has a different child key.
                        if (!figureKey.Equals(item[1]) && parentKey.Equals(item[0]))
                        {
                            DrawToolNKey drawToolNKeyOther = wireDrawTools[index++];
                            drawToolNKeyOther.StartFigureKey = item[1];
                            drawToolNKeyOther.StartFigure = _design.Presentor.FigureContainer.FindFigure(item[1]);
                            // X and Y are sibling minus lead. With lead
                            // center (100,200) and sibling (80,240), DiffPoint is (-20,40).
                            drawToolNKeyOther.DiffPoint =
                            new PointD(drawToolNKeyOther.StartFigure.FitBox.CenterX - drawToolNKey.StartFigure.FitBox.CenterX,
                            drawToolNKeyOther.StartFigure.FitBox.CenterY - drawToolNKey.StartFigure.FitBox.CenterY);
                            drawToolNKeyOther.StartFigureParentKey = item[0];
                            drawToolNKeyOther.StartFigureParent = _design.Presentor.FigureContainer.FindFigure(item[0]);

                        }
                    }
                }
                // Sorting happens after every DiffPoint is set. List.Sort is not stable, so tools
                // the comparer rates equal may change places.
                wireDrawTools.Sort(new DiffComparer());
                foreach (var item in wireDrawTools)
                {
                    // DrawToolNKey has no Equals override, so this is reference identity and skips
                    // only the lead object.
                    if (!item.Equals(drawToolNKey))
                    {
                        MouseEventArgs e1 = ConvertDIffPointEvent(e, item.DiffPoint);
                        // The offset is handed to the tool as well as applied to the event
                        // position.
                        item.WireDrawTool.multiDiffPoints = item.DiffPoint;
                        item.WireDrawTool.OnMouseDown(e1);
                    }
                }
            }
            else if (!firstClick)
            {
                // From the second click on, every tool receives the click, each shifted by its own
                // offset. The lead's offset is (0,0) once it was matched on the first click.
                foreach (var item in wireDrawTools)
                {
                    MouseEventArgs e1 = ConvertDIffPointEvent(e, item.DiffPoint);
                    item.WireDrawTool.needGhostOnly = false;
                    item.WireDrawTool.OnMouseDown(e1);
                }
            }
            if (drawToolNKey.WireDrawTool.wireCreated)
            {
                Console.WriteLine("iS Same");
            }


        }
        private void CreateShortestPathWire()
        {
        }

        /// <summary>
        /// Finds wire connectivities absent from DocWireList and pins absent from DocPinist. It
        /// assigns each new wire with at least two match ids to the next tool, taking its first and
        /// last match as the two ends. Finally it reroutes those tools and deletes the wires they
        /// replace.
        /// </summary>
        private void AddEndPinFigure()
        {
            IDictionary<string, IFigure> figures = new Dictionary<string, IFigure>();
            Dictionary<string, ICircuitEntity> tempWireList = new Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity>();
            Dictionary<string, ICircuitEntity> Connectivities = _design.CDocument.SchematicConnMgr.Entities;
            foreach (var item in Connectivities)
            {
                var conn = item.Value as CircuitDesignPackage.Connectivity.SchmConn;
                if (conn.Type == 5003)
                {
                    bool flag = true;
                    foreach (var wireListItem in DocWireList)
                    {
                        // KeyValuePair equality compares key and value, so a same-key entry
                        // holding a different value object counts as new.
                        if (wireListItem.Equals(item))
                        {
                            Console.WriteLine("iS Same");
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        IFigure wireFigure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                        if (wireFigure != null)
                        {
                            figures.Add(item.Key, wireFigure);
                            tempWireList.Add(item.Key, item.Value);
                        }
                    }

                }
                else if (conn.Type == -5000 || conn.Type == 1000)
                {
                    bool flag = true;
                    foreach (var pinItem in DocPinist)
                    {
                        if (pinItem.Key.Equals(item.Key))
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        IFigure pinFigure = this._design.Presentor.FigureContainer.FindFigure(item.Key);
                        if (pinFigure != null)
                            figures.Add(item.Key, pinFigure);
                    }
                }
            }
            // index counts tools already assigned. Wires beyond the tool count are skipped, and
            // wires with zero or one match id are skipped without using a tool.
            int index = 0;
            foreach (var item in tempWireList)
            {
                if (index + 1 > wireDrawTools.Count)
                {

                }
                else
                {
                    var conn = item.Value as CircuitDesignPackage.Connectivity.SchmConn;
                    Dictionary<string, string> matchs = (conn as CircuitDesignPackage.Connectivity.Connectivity).MatchIds;
                    if (matchs.Count == 0 || matchs.Count == 1)
                        continue;
                    // Ends are the first and last keys in dictionary enumeration order. With three
                    // or more matches, the middle ones are ignored.
                    string startMatchKey = matchs.Keys.First();
                    string endMatchKey = matchs.Keys.Last();
                    DrawToolNKey drawToolNKey = wireDrawTools[index++];
                    drawToolNKey.StartFigureKey = startMatchKey;
                    drawToolNKey.StartFigure = _design.Presentor.FigureContainer.FindFigure(startMatchKey);
                    // Each end's parent comes from the ParentId of its connectivity entity; that
                    // parent key later picks the owning connector in ReGenWNewires.
                    CircuitDesignPackage.Document.ICircuitEntity startEntity = _design.CDocument.SchematicConnMgr.Find<CircuitDesignPackage.Document.ICircuitEntity>(startMatchKey);
                    var startConn = startEntity as CircuitDesignPackage.Connectivity.SchmConn;
                    drawToolNKey.StartFigureParentKey = (startConn as CircuitDesignPackage.Connectivity.Connectivity).ParentId;
                    drawToolNKey.StartFigureParent = _design.Presentor.FigureContainer.FindFigure((startConn as CircuitDesignPackage.Connectivity.Connectivity).ParentId);

                    drawToolNKey.EndFigureKey = endMatchKey;
                    drawToolNKey.EndFigure = _design.Presentor.FigureContainer.FindFigure(endMatchKey);
                    CircuitDesignPackage.Document.ICircuitEntity endEntity = _design.CDocument.SchematicConnMgr.Find<CircuitDesignPackage.Document.ICircuitEntity>(endMatchKey);
                    var endConn = endEntity as CircuitDesignPackage.Connectivity.SchmConn;
                    drawToolNKey.EndFigureParentKey = (endConn as CircuitDesignPackage.Connectivity.Connectivity).ParentId;
                    drawToolNKey.EndFigureParent = _design.Presentor.FigureContainer.FindFigure((endConn as CircuitDesignPackage.Connectivity.Connectivity).ParentId);
                    drawToolNKey.OriginWireFigure = (conn as CircuitDesignPackage.Connectivity.Connectivity).Id;
                    // Only a two-match wire is marked for replacement; other tools keep whatever
                    // flag they already had.
                    if (matchs.Count == 2)
                        drawToolNKey.NeedDeleteOriginFigure = true;
                }

            }
            // New wires are routed and created before the originals are deleted. ReGenWNewires
            // clears the flag for any wire it fails to build, so only replaced wires are removed.
            ReGenWNewires();
            DeleteUserActionWires();
        }

        private void ReGenWNewires()
        {
            // Any open splash form is closed first, so ShowForm does not run while another is
            // displayed.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing wire route...");

            // Pins and the top, bottom and right offsets are reset on every connector before pins
            // are rebuilt; OffsetLeft is not reset here.
            foreach (var item in arr_connectors)
            {
                item.Pins.Clear();
                item.OffsetTop = LogicGridStep * 2;
                item.OffsetBottom = LogicGridStep * 2;
                item.OffsetRight = LogicGridStep * 2;
            }
            // Names the routed wires "0", "1" and so on, in tool order.
            int wIndex = 0;
            List<AutoArrage.Connector> arr_changedConnectors = new List<AutoArrage.Connector>();
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                AutoArrage.Connector fromConnector = null;
                AutoArrage.Connector toConnector = null;
                AutoArrage.Pin fromPin = null;
                AutoArrage.Pin toPin = null;
                // The else-if means one connector gives at most one pin per wire. If both ends
                // share a parent, only the from pin is made, toPin stays null, and the wire is
                // dropped below.
                foreach (var conn in arr_connectors)
                {
                    if (item.StartFigureParentKey.Equals(conn.figureID))
                    {
                        AutoArrage.Pin pin = new AutoArrage.Pin();
                        pin.figureID = item.StartFigureKey;
                        pin.ParentConnector = conn;
                        conn.Pins.Add(pin);
                        fromPin = pin;

                        fromConnector = conn;
                        // A connector is listed once, no matter how many pins it gains.
                        bool flag = false;
                        foreach (var connItem in arr_changedConnectors)
                        {
                            if (connItem.figureID.Equals(conn.figureID))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                            arr_changedConnectors.Add(conn);
                    }
                    else if (item.EndFigureParentKey != null && item.EndFigureParentKey.Equals(conn.figureID))
                    {
                        AutoArrage.Pin pin = new AutoArrage.Pin();
                        pin.figureID = item.EndFigureKey;
                        pin.ParentConnector = conn;
                        conn.Pins.Add(pin);
                        toPin = pin;
                        toConnector = conn;
                        bool flag = false;
                        foreach (var connItem in arr_changedConnectors)
                        {
                            if (connItem.figureID.Equals(conn.figureID))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                            arr_changedConnectors.Add(conn);
                    }
                }
                // Both ends are required; otherwise the flag is cleared, so the original wire is
                // neither rerouted nor deleted.
                if (fromConnector != null && toConnector != null && fromPin != null && toPin != null)
                {
                    item.workWire = new AutoArrage.Wire(wIndex + "");
                    item.workWire.FromPin = fromPin;
                    item.workWire.ToPin = toPin;
                    wIndex++;
                }
                else
                {
                    item.NeedDeleteOriginFigure = false;
                }
            }

            // Every wire's travel points are cleared before any pin direction is set, in separate
            // passes.
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                if (item.workWire != null)
                    item.workWire.ClearTravelPoints();
            }
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                if (item.workWire != null)
                    item.workWire.SetPinDirection2();
            }

            // Pin positions are figure centers in routing units, truncated and then scaled. Each
            // pin is linked to its opposite pin and connector before the directions are set again.
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                if (item.workWire == null)
                    continue;

                IFigure startFigure = _design.Presentor.FigureContainer.FindFigure(item.workWire.FromPin.figureID);
                item.workWire.FromPin.PosPoint = new System.Drawing.Point((int)startFigure.FitBox.CenterX * LoginAreaZoom, (int)startFigure.FitBox.CenterY * LoginAreaZoom);
                IFigure endFigure = _design.Presentor.FigureContainer.FindFigure(item.workWire.ToPin.figureID);
                item.workWire.ToPin.PosPoint = new System.Drawing.Point((int)endFigure.FitBox.CenterX * LoginAreaZoom, (int)endFigure.FitBox.CenterY * LoginAreaZoom);
                item.workWire.FromPin.toConnector = item.workWire.ToPin.ParentConnector;
                item.workWire.FromPin.toPin = item.workWire.ToPin;
                item.workWire.ToPin.toConnector = item.workWire.FromPin.ParentConnector;
                item.workWire.ToPin.toPin = item.workWire.FromPin;
                item.workWire.SetPinDirection2();

            }
            // Runs after all pins are attached, so sorting and offsets see every pin on a
            // connector.
            foreach (var item in arr_changedConnectors)
            {
                item.SortPinByPos();
                item.setOffset();
            }
            // Routes one wire at a time. Wires added to arr_wires earlier in this loop are passed
            // to later GeneratePoints calls, so tool order affects the routes. DoEvents keeps the
            // window and splash form responsive between wires.
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                if (item.workWire == null)
                    continue;

                IFigure startFigure = _design.Presentor.FigureContainer.FindFigure(item.workWire.FromPin.figureID);
                item.workWire.FromPin.PosPoint = new System.Drawing.Point((int)startFigure.FitBox.CenterX * LoginAreaZoom, (int)startFigure.FitBox.CenterY * LoginAreaZoom);
                IFigure endFigure = _design.Presentor.FigureContainer.FindFigure(item.workWire.ToPin.figureID);
                item.workWire.ToPin.PosPoint = new System.Drawing.Point((int)endFigure.FitBox.CenterX * LoginAreaZoom, (int)endFigure.FitBox.CenterY * LoginAreaZoom);
                Application.DoEvents();
                item.workWire.GeneratePoints(arrageRect, arr_wires, arr_connectors, 3, false);
                Console.WriteLine("==========================================");
                // Only routes with more than two points are kept as routing wires.
                if (item.workWire.Points.Count > 2)
                    arr_wires.Add(item.workWire);
                Application.DoEvents();
            }
            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                if (item.workWire == null)
                    continue;

                // Converts back to document units: with ZoomRate 0.5, routing (140,60) becomes
                // (70,30).
                List<PointD> drawPoints = new List<PointD>();
                foreach (var itemP in item.workWire.Points)
                {
                    PointD pointTran = new PointD(itemP.X * ZoomRate, itemP.Y * ZoomRate);
                    drawPoints.Add(pointTran);
                }
                // A route with fewer than two points clears the flag, so its original wire is
                // kept.
                if (drawPoints.Count > 1)
                {
                    item.WireDrawTool.needGhostOnly = false;
                    item.WireDrawTool.CreateWire(drawPoints);
                }
                else
                {
                    item.NeedDeleteOriginFigure = false;
                }
            }
            SplashScreenManager.CloseForm();

        }

        /// <summary>
        /// Mirrors Y against Sheet.Width less one scaled grid step, then rounds down to a multiple
        /// of GridStepY; X is unchanged. With Width 1000, Y 135, GridStepY 10 and zoom 2, fy is
        /// 845, which becomes 840.
        /// </summary>
        private PointD ConverUtilPosToDocPos(PointD OriginPoint)
        {
            double fy = _design.Sheet.Width - OriginPoint.Y - _design.Sheet.GridStepY * LoginAreaZoom;
            if (fy % _design.Sheet.GridStepY != 0)
            {
                fy -= fy % _design.Sheet.GridStepY;
            }
            PointD p = new PointD(OriginPoint.X, fy);
            return p;
        }

        /// <summary>
        /// Returns true whatever DeleteCircuitDocument reports.
        /// </summary>
        bool DeleteUserActionWires(IDictionary<string, IFigure> Figures)
        {
            DeleteCircuitDocument(Figures);
            return true;
        }
        /// <summary>
        /// Deletes each flagged tool's original wire figure through its own DeleteCircuitDocument
        /// call. The result is true when at least one figure was found.
        /// </summary>
        bool DeleteUserActionWires()
        {
            bool flag = false;

            foreach (var item in wireDrawTools)
            {
                if (!item.NeedDeleteOriginFigure)
                    continue;
                IDictionary<string, IFigure> newFigure = new Dictionary<string, IFigure>();
                IFigure figure = _design.Presentor.FigureContainer.FindFigure(item.OriginWireFigure);
                if (figure != null)
                {
                    newFigure.Add(item.OriginWireFigure, figure);
                    DeleteCircuitDocument(newFigure);
                    flag = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Snaps the pixel to a document point, adds the offset, and converts back to pixels,
        /// keeping the button, clicks and delta. For a snap of (100,200) and offset (-20,40), the
        /// new event targets (80,240).
        /// </summary>
        private MouseEventArgs ConvertDIffPointEvent(MouseEventArgs originEvent, PointD dffPoint)
        {
            System.Drawing.Point pixel = new System.Drawing.Point(originEvent.X, originEvent.Y);
            PointD p = GetSnapPoint(pixel);

            double x = p.X + dffPoint.X;
            double y = p.Y + dffPoint.Y;

            PointD np = new PointD(x, y);

            System.Drawing.Point newPoint = new System.Drawing.Point(0, 0);
            ViewUtil.ConvertToPixelCoord(_design.Presentor.View, np, ref newPoint);
            MouseEventArgs e = new MouseEventArgs(originEvent.Button, originEvent.Clicks, newPoint.X, newPoint.Y, originEvent.Delta);
            return e;
        }


        /// <summary>
        /// Each tool gets the double click shifted by its own offset, the lead included.
        /// </summary>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            foreach (var item in wireDrawTools)
            {
                MouseEventArgs e1 = ConvertDIffPointEvent(e, item.DiffPoint);
                item.WireDrawTool.OnMouseDoubleDown(e1);
            }
        }

        /// <summary>
        /// The first tool with a zero offset takes the raw event. When it produces ghost points,
        /// each other tool gets its own copy of them before a shifted move. Otherwise every tool
        /// gets a shifted move. A tool with a zero offset must exist.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            DrawToolNKey _mainDrawKey = null;
            foreach (var item in wireDrawTools)
            {
                if (item.DiffPoint.X == 0 && item.DiffPoint.Y == 0)
                {
                    item.WireDrawTool.OnMouseMove(e);
                    item.WireDrawTool.refGhostPoints = item.WireDrawTool.refGhostPoints;
                    _mainDrawKey = item;
                    break;
                }
            }
            if (_mainDrawKey.WireDrawTool.refGhostPoints != null)
            {
                for (int i = 0; i < wireDrawTools.Count; i++)
                {
                    DrawToolNKey item = wireDrawTools[i];
                    if (item.Equals(_mainDrawKey))
                    {
                        continue;

                    }
                    // A new list per tool, so one tool's edits cannot change another's ghost
                    // points.
                    item.WireDrawTool.refGhostPoints = new List<PointD>(_mainDrawKey.WireDrawTool.refGhostPoints);
                    MouseEventArgs e1 = ConvertDIffPointEvent(e, item.DiffPoint);
                    item.WireDrawTool.OnMouseMove(e1);
                    Console.WriteLine("mouse move 1" );
                }
            }
            else
            {
                foreach (var item in wireDrawTools)
                {
                    MouseEventArgs e1 = ConvertDIffPointEvent(e, item.DiffPoint);
                    item.WireDrawTool.OnMouseMove(e1);
                    Console.WriteLine("mouse move 2" );

                }
            }

            // Ghost points are cleared on every tool after each move, so the next move starts from
            // none.
            foreach (var item in wireDrawTools)
            {
                item.WireDrawTool.GhostPoints = null;
                item.WireDrawTool.refGhostPoints = null;
            }
            
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keys go to every tool in list order.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            foreach (var item in wireDrawTools)
            {
                item.WireDrawTool.OnKeyDown(e);
            }
        }

        public void Update()
        {
            foreach (var item in wireDrawTools)
            {
                item.WireDrawTool.Update();
            }
        }

        /// <summary>
        /// All tools paint on the same Graphics in list order, so later tools draw over earlier
        /// ones.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (var item in wireDrawTools)
            {
                item.WireDrawTool.Redraw(graphics);
            }
        }

        #endregion

        /// <summary>
        /// Returns false for a null or empty map, or when the deletor gives no result. Otherwise it
        /// appends the tree update actions to the deletion actions, executes them all, and clears
        /// undo history for the affected design ids. It then updates the trees, toolbar and
        /// property panel and re-renders the view.
        /// </summary>
        private bool DeleteCircuitDocument(IDictionary<string, IFigure> Figures)
        {
            if (Figures == null) return false;
            if (Figures.Count == 0) return false;

            // The stopwatch is restarted without a reset, so the second figure is cumulative: 30
            // ms of deleting and 12 ms of tree updates log 42.
            Stopwatch sw = new Stopwatch(); sw.Start();
            Delete.AboveDeletor wd = new Delete.AboveDeletor(_design, Figures);
            Delete.DelResultInfo dri = wd.Delete();
            if (dri == null) return false;

            // Both tree actions join dri.Actions, so they execute in the same batch as the
            // deletions.
            Action.UpdateRequireTreeAction urta = GetUpdateTreeAction(dri);
            if (urta != null) dri.Actions.Add(urta);

            Action.UpdateRequestTreeAction urrta = GetUpdateRequestTreeAction(dri);
            if (urrta != null) dri.Actions.Add(urrta);

            Helper.UpdateActionInfo uai = new Helper.UpdateActionInfo(_design, dri.Actions);
            uai.ExcuteActions();
            // Undo history is cleared only after all actions have executed.
            _design.App.ClearUndoHistory(dri.EnforceUpdatedDesignIds.Keys);

            sw.Stop(); _design.App.AppendDbgTxt("Deleting time(ms) : " + sw.ElapsedMilliseconds); sw.Start();
            UpdateTrees(urta);
            UpdateRequestTrees(urrta);
            sw.Stop(); _design.App.AppendDbgTxt("Trees update time(ms) : " + sw.ElapsedMilliseconds);

            _design.App.UpdateToolbarUIs(null);
             _design.App.ClearPropertyPanel();
            _design.Presentor.View.RenderAll(true);

            return true;
        }
        /// <summary>
        /// Returns null unless the actions include a DeleteModelAction or an UnShareModelAction,
        /// and passes which of the two occurred.
        /// </summary>
        private Action.UpdateRequireTreeAction GetUpdateTreeAction(Delete.DelResultInfo dri)
        {
            bool removal = ContainsDelEntityAction(dri);
            bool unshare = ContainsUnshareAction(dri);

            if (removal || unshare)
                return new Action.UpdateRequireTreeAction(_design, removal, unshare, false);
            else return null;
        }
        /// <summary>
        /// Both trees are held in unbound-load mode around the update and released in the same
        /// order.
        /// </summary>
        private void UpdateTrees(Action.UpdateRequireTreeAction urta)
        {
            if (_design == null || urta == null) return;

            BeginTreeListUnboundLoad(_design.ObjectTree);
            BeginTreeListUnboundLoad(_design.Project.ShareTree);

            Action.UpdateTreeAction updateTreeAct = new Action.UpdateTreeAction(_design, urta);
            updateTreeAct.Execute();

            EndTreeListUnboundLoad(_design.ObjectTree);
            EndTreeListUnboundLoad(_design.Project.ShareTree);
        }
        /// <summary>
        /// Gathers the non-null entities of every DeleteEntityAction; returns null when there are
        /// none.
        /// </summary>
        private Action.UpdateRequestTreeAction GetUpdateRequestTreeAction(Delete.DelResultInfo dri)
        {
            List<ICircuitEntity> deleteEntities = new List<ICircuitEntity>();
            foreach (AbstractAction raw in dri.Actions)
            {
                Action.DeleteEntityAction entityAct = raw as Action.DeleteEntityAction;
                if (entityAct == null) continue;

                if (entityAct.Entity == null) continue;

                deleteEntities.Add(entityAct.Entity);
            }

            if (deleteEntities.Count == 0) return null;
            else return new Action.UpdateRequestTreeAction(_design, deleteEntities, CircuitDesignPackage.UsedCodes.CircuitLib);
        }
        /// <summary>
        /// The request view is activated only when the action asks for a refresh.
        /// </summary>
        private void UpdateRequestTrees(Action.UpdateRequestTreeAction urta)
        {
            if (_design == null || urta == null) return;

            if (urta.RefreshRequestTree) _design.App.ActivateRequest(_design);
        }
        /// <summary>
        /// Looks for DeleteModelAction entries and stops at the first one found.
        /// </summary>
        private bool ContainsDelEntityAction(Delete.DelResultInfo dri)
        {
            foreach (AbstractAction raw in dri.Actions)
            {
                Action.DeleteModelAction modelAct = raw as Action.DeleteModelAction;
                if (modelAct != null) return true;
            }
            return false;
        }
        private bool ContainsUnshareAction(Delete.DelResultInfo dri)
        {
            foreach (AbstractAction raw in dri.Actions)
            {
                Action.UnShareModelAction modelAct = raw as Action.UnShareModelAction;
                if (modelAct != null) return true;
            }
            return false;
        }
        /// <summary>
        /// Only GUIs that are DevExpress TreeLists are touched; Begin and End calls must stay
        /// paired for the same tree.
        /// </summary>
        private void BeginTreeListUnboundLoad(IObjectTree ot)
        {
            DevExpress.XtraTreeList.TreeList tl = ot.TreeGui as DevExpress.XtraTreeList.TreeList;
            if (tl != null) tl.BeginUnboundLoad();
        }
        private void EndTreeListUnboundLoad(IObjectTree ot)
        {
            DevExpress.XtraTreeList.TreeList tl = ot.TreeGui as DevExpress.XtraTreeList.TreeList;
            if (tl != null) tl.EndUnboundLoad();
        }
        private class DiffComparer : IComparer<DrawToolNKey>
        {
            public int Compare(DrawToolNKey a, DrawToolNKey b)
            {
                // An exception thrown here reaches List.Sort callers wrapped in
                // InvalidOperationException.
                if (a == null || b == null)
                {
                    throw new ArgumentException("Null value cannot be compared.");
                }
                if (a.DiffPoint.X == 0 && b.DiffPoint.X == 0 && (a.DiffPoint.Y != 0 || b.DiffPoint.Y != 0))
                {
                    if (a.DiffPoint.X < b.DiffPoint.X)
                    {
                        return 1;
                    }
                    else if (a.DiffPoint.X > b.DiffPoint.X)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if ((a.DiffPoint.X != 0 || b.DiffPoint.X != 0) && a.DiffPoint.Y == 0 && b.DiffPoint.Y == 0)
                {
                    if (a.DiffPoint.Y < b.DiffPoint.Y)
                    {
                        return 1;
                    }
                    else if (a.DiffPoint.Y > b.DiffPoint.Y)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                    return 1;
            }
        }
    }
}
