/*
 * Imports a connector and wire list from an Excel sheet into two grids, then builds it into the
 * active circuit design. Connector rows that name a library part and no existing connector become
 * new connectors with numbered pins. Wire rows become routed wires between named pins, and each
 * wire row gets a result and a failure reason written back. Opening a file fills
 * connectorTableData and wireTableData and enables validation, and the validation button runs
 * CreateConnector and then FillPartNo. Both start from PrepareGenWires, which snapshots the design
 * into arr_connectors, arr_wires, arrageRect and ExistsConnectedPins on an integer grid scaled by
 * LogicAreaZoom; GenWNewires routes against that snapshot, and property edits collected in
 * PropertyUpdateFactory are replayed as one undo transaction.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using FileMode = System.IO.FileMode;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.AutoArrage;

namespace CircuitDesignPresentor.Helper.MFG.Arrage
{
    public partial class frmWireList : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Host object through which the form's methods reach the active design: its document
        /// managers, sheet size and grid steps, presentor, figure container and action manager.
        /// </summary>
        IApp App;
        CacheProjectManager CPM;

        /// <summary>
        /// Wire entries that have at least one child segment, keyed by schematic id, as collected
        /// by PrepareGenWires. It is appended to and never cleared there, so every caller clears it
        /// before a rebuild.
        /// </summary>
        List<KeyValuePair<string, ICircuitEntity>> DocWireList = new List<KeyValuePair<string, ICircuitEntity>>();
        /// <summary>
        /// Connector and pin-container entries whose figure exists. PrepareGenWires turns each one
        /// into an AutoArrage.Connector, and LastCreatedSchmID appends every connector it has not
        /// seen before.
        /// </summary>
        List<KeyValuePair<string, ICircuitEntity>> DocConnList = new List<KeyValuePair<string, ICircuitEntity>>();
        /// <summary>
        /// Pin entries with a figure. LastCreatedSchmID treats any pin key missing from this list
        /// as newly created and adds it, so after one CreatePin call only the next new pin is
        /// unseen.
        /// </summary>
        List<KeyValuePair<string, ICircuitEntity>> DocPinist = new List<KeyValuePair<string, ICircuitEntity>>();

        /// <summary>
        /// Router model of the connectors, in LogicAreaZoom units. Existing connectors carry their
        /// schematic key in SchmID and figureID. Connectors that CreateConnector builds from grid
        /// rows get figureID set to null and no SchmID before the creation loop, and that loop only
        /// creates design connectors for entries whose SchmID is null.
        /// </summary>
        List<AutoArrage.Connector> arr_connectors = new List<AutoArrage.Connector>();
        /// <summary>
        /// Routed polylines used as obstacles by GeneratePoints. Each wire routed by GenWNewires is
        /// appended under its new id, and LastCreatedFigureIDWire treats any wire id not named here
        /// as new.
        /// </summary>
        List<AutoArrage.Wire> arr_wires = new List<AutoArrage.Wire>();
        /// <summary>
        /// Layout rectangle returned by ArrangeConnector and handed to GeneratePoints. It is reset
        /// to an empty instance before every rebuild, so a stale rectangle from an earlier row is
        /// never routed against.
        /// </summary>
        AutoArrage.ArrageRect arrageRect = new AutoArrage.ArrageRect();
        /// <summary>
        /// Pin figure ids that already have a wire attached, rebuilt at the end of each
        /// PrepareGenWires call. MakeNewWire rejects a row when either of its end pins appears
        /// here, so a pin takes at most one new wire.
        /// </summary>
        private List<String> ExistsConnectedPins = new List<string>();
        /// <summary>
        /// Replaced with a fresh table on every successful file open and bound to gridConnector.
        /// Columns are NAME, PARTNO and REMARK, in that order.
        /// </summary>
        DataTable connectorTableData = new DataTable();
        /// <summary>
        /// Replaced on every file open. The constructor parameter of the same name hides this
        /// field, so the table passed to the constructor is bound to the grid directly and never
        /// stored here.
        /// </summary>
        DataTable wireTableData = new DataTable();
        double ZoomRate = 1.0d;
        int LogicAreaZoom = 10;
        /// <summary>
        /// Fixed router grid step of 20 units. It is the numerator of LogicAreaZoom, the grid step
        /// for connectors built by CreateConnector, and doubled to 40 as the clearance that
        /// GenWNewires puts around every connector.
        /// </summary>
        int LogicGridStep = 20;

        /// <summary>
        /// Binds the caller's wire table for display only. Validation stays disabled until
        /// bntOpenFile_Click loads a sheet, and that handler replaces the data source of both
        /// grids.
        /// </summary>
        public frmWireList(IApp app, CacheProjectManager cpm, object guis, DataTable wireTableData)
        {
            this.App = app;
            this.CPM = cpm;
            InitializeComponent();

            // btnValidationChk_Click dereferences the DataTable of both grids, but gridConnector
            // has no data source until a sheet is loaded, so the button must stay off until then.
            btnValidationChk.Enabled = false;

            WireListGrid.DataSource = wireTableData;
            // LogicAreaZoom uses integer division. ZoomRate is the inverse of that truncated
            // value, so it stays fractional; with GridStepX = 2 it is 1 / 10 = 0.1.
            // GridStepX = 2 gives LogicAreaZoom 20 / 2 = 10, and GridStepX = 3 gives 6, not 6.67,
            // with ZoomRate 1 / 6. A GridStepX above 20 makes LogicAreaZoom 0 and collapses every
            // scaled coordinate to zero, with ZoomRate 0. A GridStepX below 1 casts to 0 and
            // throws DivideByZeroException.
            // LogicAreaZoom scales sheet units up into the integer grid that the AutoArrage router
            // works in. Every FitBox value read later is multiplied by it, and every value written
            // back is divided by it.
            LogicAreaZoom = LogicGridStep / (int)App.ActiveDesign.Sheet.GridStepX;
            ZoomRate = LogicAreaZoom > 0 ? 1.0d / LogicAreaZoom : 0d;
        }
        /// <summary>
        /// Rebuilds the router snapshot from the design. Wires become point lists in arr_wires,
        /// pins go into DocPinist, and connectors become AutoArrage.Connector objects with their
        /// pins. With ArrRectFoce it also runs ArrangeConnector to obtain arrageRect, and finally
        /// it collects pins that already have a wire. arr_connectors is cleared here, but arr_wires
        /// and the three Doc lists are only appended to, so callers clear them first.
        /// </summary>
        private void PrepareGenWires(bool ArrRectFoce = false)
        {
            // The key of each entry doubles as the figure's unique name, because the loops below
            // pass it straight to FindFigure.
            Dictionary<string, ICircuitEntity> DocSchmList = App.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            Dictionary<string, ICircuitEntity> DocWireListMGR = App.ActiveDesign.CDocument.WireListMgr.Datas;

            foreach (KeyValuePair<string, ICircuitEntity> entry in DocSchmList)
            {
                // Pumps the message queue so the progress form keeps painting while large
                // documents are scanned; the other DoEvents calls in the loops below serve the
                // same purpose.
                Application.DoEvents();
                SchmConn entity = entry.Value as SchmConn;
                // Every entity is treated as a SchmConn and as a Connectivity. A wire with no
                // child segments is skipped completely and does not appear in DocWireList.
                if (entity.Type == (int)EntityType._WIRE && ((Connectivity)entity).ChildIds.Count > 0)  // Wire
                {
                    //현재 와이어가 가지고 있는 Connectivity 를 찾고 그 라인을 구성하는 각 좌표의 포인트를 List<Points>로 생성한다.
                    List<Point> points = new List<Point>();
                    // Chains the wire's segments into one polyline. The first segment adds both
                    // ends. Each later segment adds only its far end when one end equals the last
                    // point, and both ends otherwise. With zoom 10, segments (0,0)-(0,5) and then
                    // (0,5)-(3,5) give (0,0), (0,50), (30,50).
                    foreach (KeyValuePair<string, string> SegmentID in ((Connectivity)entity).ChildIds)
                    {
                        IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(SegmentID.Key);
                        if (fig is SegmentFigure)
                        {
                            SegmentFigure segfig = fig as SegmentFigure;
                            // Coordinates are rounded to whole sheet units before scaling, and
                            // Math.Round rounds halves to even: X1 2.5 becomes 2 and then 20,
                            // while 3.5 becomes 4 and then 40.
                            var x1 = Math.Round(segfig.X1) * LogicAreaZoom;
                            var y1 = Math.Round(segfig.Y1) * LogicAreaZoom;
                            var x2 = Math.Round(segfig.X2) * LogicAreaZoom;
                            var y2 = Math.Round(segfig.Y2) * LogicAreaZoom;
                            if (points.Count == 0)
                            {
                                points.Add(new Point((int)x1, (int)y1));
                                points.Add(new Point((int)x2, (int)y2));
                            }
                            else
                            {
                                Point beforePoint = points.Last();
                                // Only the last point is compared, so the chain depends on
                                // ChildIds listing segments in path order. A segment that touches
                                // an earlier point instead adds both its ends as a separate jump.
                                if (beforePoint.X == (int)x1 && beforePoint.Y == (int)y1)
                                {
                                    points.Add(new Point((int)x2, (int)y2));
                                }
                                else if (beforePoint.X == (int)x2 && beforePoint.Y == (int)y2)
                                {
                                    points.Add(new Point((int)x1, (int)y1));
                                }
                                else
                                {
                                    points.Add(new Point((int)x1, (int)y1));
                                    points.Add(new Point((int)x2, (int)y2));
                                }
                            }
                        }
                    }
                    IFigure fig1 = App.ActiveDesign.Presentor.FigureContainer.FindFigure(entry.Key);
                    DocWireList.Add(entry);
                    // The wire's grid step is LogicAreaZoom times the integer GridStepX. GridStepX
                    // 2 gives 10 × 2 = 20, which matches LogicGridStep, while GridStepX 3 gives 6
                    // × 3 = 18.
                    AutoArrage.Wire wire = new AutoArrage.Wire(entry.Key ?? "", points, LogicAreaZoom * (int)App.ActiveDesign.Sheet.GridStepX);
                    // Only polylines with two or more points become routing obstacles, but the
                    // wire is already in DocWireList either way.
                    if (wire.Points != null && wire.Points.Count > 1)
                        arr_wires.Add(wire);
                }
                else if (entity.Type == (int)EntityType._PIN || entity.Type == (int)EntityType._CHANNEL_PIN)
                {

                    // Pins and channel pins count only when a figure exists for their key. Other
                    // entity types are looked up and ignored.
                    IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(entry.Key);
                    if (fig != null)
                        DocPinist.Add(entry);
                }
                else if (entity.Type == (int)EntityType._CONNECTOR || entity.Type == (int)EntityType._PIN_CONTAINER)
                {

                    IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(entry.Key);
                    if (fig != null)
                        DocConnList.Add(entry);
                }
                else
                {
                    IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(entry.Key);

                }
            }

            // Cleared here so that repeated calls never duplicate connectors, which the per-row
            // loop in FillPartNo depends on.
            arr_connectors.Clear();
            foreach (KeyValuePair<string, ICircuitEntity> entry in DocConnList)
            {
                Application.DoEvents();
                IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(entry.Key);
                // The FitBox values are truncated by the int casts before scaling, so Left 12.7
                // becomes 12 and then 120 at zoom 10, where rounding would give 130.
                double l = fig.FitBox.Left;
                double b = fig.FitBox.Bottom;
                double w = fig.FitBox.Width;
                double h = fig.FitBox.Height;

                SchmConn schm = entry.Value as SchmConn;
                // The router connector is named after the entity pack found through EntityConnId,
                // not after the figure. CreateConnector matches grid NAME values against this
                // name.
                EntityPack enty = FigureFindUtil.FindOneEntityPackFromEntityConnId(App, schm.EntityConnId);

                // Passes a pin count of 0, and the pins are then filled from the schematic
                // children below. CreateConnector instead passes the library pin count and indexes
                // conn.Pins directly.
                AutoArrage.Connector conn = new AutoArrage.Connector(enty.Name,
                    (int)l * LogicAreaZoom,
                    (int)b * LogicAreaZoom,
                    (int)w * LogicAreaZoom,
                    (int)h * LogicAreaZoom,
                    0, LogicAreaZoom * (int)App.ActiveDesign.Sheet.GridStepX,
                    false, new List<Point>());


                // Both ids hold the schematic key. GenWNewires matches connectors through figureID
                // against figure unique names, and the repositioning loop below looks figures up
                // through SchmID.
                conn.figureID = entry.Key;
                conn.SchmID = entry.Key;

                if (entry.Value is SchmConn)
                {
                    foreach (KeyValuePair<string, string> schmrelat in ((Connectivity)(entry.Value as SchmConn)).ChildIds)
                    {
                        // A connector's children are looked up in the same entity dictionary. Only
                        // pin and channel-pin children that have both a figure and an entity pack
                        // become router pins.
                        SchmConn pin = App.ActiveDesign.CDocument.SchematicConnMgr.Entities[schmrelat.Key] as SchmConn;
                        if (pin != null)
                        {
                            if (pin.Type == (int)EntityType._PIN ||
                               pin.Type == (int)EntityType._CHANNEL_PIN)
                            {
                                EntityPack pk = FigureFindUtil.FindOneEntityPackFromEntityConnId(App, pin.EntityConnId);
                                IFigure figpin = App.ActiveDesign.Presentor.FigureContainer.FindFigure(schmrelat.Key);
                                if (figpin != null && pk != null)
                                {
                                    AutoArrage.Pin p = new AutoArrage.Pin();
                                    p.figureID = figpin.UniqueName;
                                    p.Name = pk.Name;
                                    // The pin sits at the centre of its figure, truncated and then
                                    // scaled: CenterX 14.5 becomes 14 and then 140 at zoom 10.
                                    p.PosPoint = new Point((int)figpin.FitBox.CenterX * LogicAreaZoom, (int)figpin.FitBox.CenterY * LogicAreaZoom);
                                    // The back-reference lets GenWNewires reach a wire end's
                                    // connector to reset its offsets.
                                    p.ParentConnector = conn;
                                    conn.Pins.Add(p);
                                }

                            }
                        }
                    }
                }

                arr_connectors.Add(conn);
            }
            // Only FillPartNo asks for the layout rectangle. CreateConnector calls without it and
            // runs ArrangeConnector itself after adding its new connectors.
            if (ArrRectFoce)
            {
                // Height is passed before width, and the grid step is scaled like the wires'. The
                // list is passed by ref, so the next loop rereads every entry.
                arrageRect = AutoArrage.ArrageUtil.ArrangeConnector((int)App.ActiveDesign.Sheet.Height * LogicAreaZoom, (int)App.ActiveDesign.Sheet.Width * LogicAreaZoom, LogicAreaZoom * (int)App.ActiveDesign.Sheet.GridStepX, ref arr_connectors);
            }

            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                Application.DoEvents();
                IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(conn.SchmID);
                double l = fig.FitBox.Left;
                double b = fig.FitBox.Bottom;
                double w = fig.FitBox.Width;
                double h = fig.FitBox.Height;

                // Position and size are restored from each figure after ArrangeConnector, so only
                // the rectangle returned by that call is kept, and routing sees connectors where
                // the design has them.
                conn.X = (int)l * LogicAreaZoom;
                conn.Y = (int)b * LogicAreaZoom;
                conn.Height = (int)h * LogicAreaZoom;
                conn.Width = (int)w * LogicAreaZoom;
            }

            // Starts from an empty list on every call, so a wire created for an earlier row marks
            // its pins as connected once the state is rebuilt.
            ExistsConnectedPins = new List<string>();
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                foreach (AutoArrage.Pin pin in conn.Pins)
                {
                    Application.DoEvents();
                    Application.DoEvents();
                    // Pins without a figure id are skipped. A pin counts as connected as soon as
                    // FindConnectedWireEntityPack returns one or more wire entities for it.
                    if (pin.figureID != null && !pin.figureID.Equals(""))
                    {
                        List<ICircuitEntity> list = FigureFindUtil.FindConnectedWireEntityPack(App, pin.figureID, EntityType._WIRE);
                        if (list.Count > 0)
                            ExistsConnectedPins.Add(pin.figureID);
                    }
                }
            }
        }
        /// <summary>
        /// Processes every wire row in turn. It resets all results, then for each row rebuilds the
        /// snapshot and either looks up a part number from the row's attributes (when PartNo is
        /// blank) or checks the given one against the library. A row still marked true, with no
        /// existing wire of the same name, goes to MakeNewWire, whose result becomes RESULT.
        /// </summary>
        private void FillPartNo()
        {
            // Closes any splash form still open so that ShowForm starts from a clean state.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing wire route...");

            DocWireList.Clear();
            DocConnList.Clear();
            DocPinist.Clear();

            arr_connectors.Clear();
            arr_wires.Clear();
            arrageRect = new AutoArrage.ArrageRect();
            // Clears the results of an earlier run: every row starts as true with an empty reason,
            // and the later steps only overwrite these on a decision.
            foreach (DataRow row in (WireListGrid.DataSource as DataTable).Rows)
            {
                row["RESULT"] = true;
                row["ReasonForFailure"] = "";
            }
            PrepareGenWires(true);
            foreach (DataRow WireListRow in (WireListGrid.DataSource as DataTable).Rows)
            {
                Application.DoEvents();
                // The snapshot is rebuilt for every row, so the wire created by the previous row
                // is an obstacle for this one and its pins are already in ExistsConnectedPins.
                DocWireList.Clear();
                DocConnList.Clear();
                DocPinist.Clear();


                arr_connectors.Clear();
                arr_wires.Clear();
                arrageRect = new AutoArrage.ArrageRect();


                PrepareGenWires(true);
                //작업 전에 현재 있는 커넥터, 핀, 와이어 정보 기반으로 arr_connector, arr_wires을 초기화 시킨다.

                if (WireListRow["PartNo"] == null || WireListRow["PartNo"].ToString().Trim().Equals(""))
                {
                    // Looks the part up by harness, colour, material and CSA, and stores the
                    // second returned value as the row's PartNo.
                    String[] _part = SearchPartNO(WireListRow);
                    if (_part != null && !_part.Equals(""))
                    {
                        WireListRow["PartNo"] = _part[1];
                        WireListRow["RESULT"] = true;
                    }
                }
                else
                {
                    // A PartNo supplied in the sheet must agree with the library on colour,
                    // material and CSA, otherwise the row fails with "attribute mismatch".
                    bool chkValid = CheckValid(WireListRow);
                    WireListRow["RESULT"] = chkValid;
                    if (!chkValid)
                        WireListRow["ReasonForFailure"] = "attribute mismatch";
                }
                // RESULT is always a bool here, because the reset loop set it on every row and the
                // branches above only write bools.
                if (WireListRow["RESULT"] != null)
                {
                    bool isReady = (bool)(WireListRow["RESULT"]);
                    if (isReady)
                    {
                        // A figure that already carries the row's WIRE name blocks creation, so
                        // running validation twice does not duplicate wires.
                        IFigure wirefig = GetWireFigureByName(WireListRow["WIRE"].ToString());
                        if (wirefig == null)
                        {
                            // Marked false first. MakeNewWire's return value replaces it, and on
                            // failure MakeNewWire writes its own reason.
                            WireListRow["RESULT"] = false;
                            DocWireList.Clear();
                            DocPinist.Clear();
                            DocConnList.Clear();

                            Application.DoEvents();
                            bool isMWires = MakeNewWire(WireListRow);  // 와이어작성

                            WireListRow["RESULT"] = isMWires;
                        }
                        else
                        {
                            WireListRow["RESULT"] = false;
                            WireListRow["ReasonForFailure"] = "There is a wire with the same name";
                        }
                    }
                    else { WireListRow["ReasonForFailure"] = "Part number not found"; }
                }
            }
            SplashScreenManager.CloseForm();

        }
        /// <summary>
        /// Resolves both ends of a row to a parent connector figure and a pin figure by name. It
        /// fails with a reason if either cannot be found or either pin already has a wire;
        /// otherwise it routes the wire and writes the row's attributes onto the new entity. A
        /// routing or creation failure returns false without setting a reason.
        /// </summary>
        private bool MakeNewWire(DataRow rowdata)
        {
            //로우 데이터에서 연결할 핀 2개, ICircuitEntity 2개 구한다.

            IFigure[] fromParent_Pin = FigureFindUtil.FindOneParentAndPinFigureByName(App,
                                       rowdata["FROM_CONNECTOR"].ToString(),
                                       rowdata["PIN_ID1"].ToString());
            // FindOneParentAndPinFigureByName returns a pair, index 0 being the connector and
            // index 1 the pin. This order is relied on below.
            if (fromParent_Pin == null)
            {
                rowdata["ReasonForFailure"] = "FROM_CONNECTOR, PIN_ID1 object not found";
                return false;
            }
            IFigure[] toParent_Pin = FigureFindUtil.FindOneParentAndPinFigureByName(App,
                                     rowdata["TO_CONNECTOR"].ToString(),
                                     rowdata["PIN_ID2"].ToString());
            if (toParent_Pin == null)
            {
                rowdata["ReasonForFailure"] = "TO_CONNECTOR, PIN_ID2 object not found";
                return false;
            }
            bool isExists = false;
            // Stops at the first hit on either end. For example, if PIN_ID1 resolves to a figure
            // already in the list, the row fails with "Pin is already connected." even when the
            // other pin is free.
            foreach (string ConnectedPinFigureID in ExistsConnectedPins)
            {
                if (ConnectedPinFigureID.Equals(fromParent_Pin[1].UniqueName))
                    isExists = true;
                if (ConnectedPinFigureID.Equals(toParent_Pin[1].UniqueName))
                    isExists = true;
                if (isExists)
                    break;
            }
            if (isExists)
            {
                rowdata["ReasonForFailure"] = "Pin is already connected.";
                return false;
            }
            // Passes the two connector/pin pairs in order: from-connector, from-pin, to-connector,
            // to-pin.
            EntityPack entity = GenWNewires(fromParent_Pin[0], fromParent_Pin[1], toParent_Pin[0], toParent_Pin[1]);

            if (entity != null)
            {
                UpdateWireProperties(rowdata, entity);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Routes one wire between two pins with the AutoArrage router and creates it in the
        /// design. PrepareGenWires must have run first, because connectors, obstacle wires and
        /// arrageRect all come from the snapshot. Returns the new wire's entity pack, or null when
        /// creation or the lookup fails.
        /// </summary>
        private EntityPack GenWNewires(IFigure fromParent, IFigure fromPinFig, IFigure toParent, IFigure toPinFig)
        {//본격 Wire 자동 생성


            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                // Every connector gets a clearance of 2 × 20 = 40 router units, which is 4 sheet
                // units at zoom 10, on its top, bottom and right sides. The left offset keeps its
                // previous value.
                conn.OffsetTop = LogicGridStep * 2;
                conn.OffsetBottom = LogicGridStep * 2;
                conn.OffsetRight = LogicGridStep * 2;
                conn.setOffset();
            }

            //wire생성에 대한 데이터
            AutoArrage.Connector ACfrom = null;
            AutoArrage.Connector ACto = null;
            AutoArrage.Pin Pinfrom = null;
            AutoArrage.Pin Pinto = null;

            AutoArrage.Wire newWire = new AutoArrage.Wire();
            //스토어로 부터 동일한 커넥터, 핀이 있는지 확인한다.
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                Application.DoEvents();
                // Connectors are matched through figureID, which PrepareGenWires set to the
                // schematic key, so this relies on figure unique names equalling schematic keys.
                if (conn.figureID.Equals(fromParent.UniqueName))
                {
                    bool connected = false;
                    foreach (AutoArrage.Pin Pin in conn.Pins)
                    {
                        // A router pin already recorded for this figure becomes the wire's start
                        // pin. The to-side loop below does the same for the end pin.
                        if (Pin.figureID.Equals(fromPinFig.UniqueName))
                        {
                            newWire.FromPin = Pin;
                            break;
                        }
                    }
                    if (!connected)
                    {
                        Pinfrom = new AutoArrage.Pin();
                        Pinfrom.figureID = fromPinFig.UniqueName;
                        Pinfrom.ParentConnector = conn;
                        conn.Pins.Add(Pinfrom);

                    }
                    ACfrom = conn;
                }
            }
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                Application.DoEvents();
                if (conn.figureID.Equals(toParent.UniqueName))
                {
                    bool connected = false;
                    foreach (AutoArrage.Pin Pin in conn.Pins)
                    {
                        if (Pin.figureID.Equals(toPinFig.UniqueName))
                        {
                            newWire.ToPin = Pin;
                            break;
                        }
                    }
                    if (!connected)
                    {
                        Pinto = new AutoArrage.Pin();
                        Pinto.figureID = toPinFig.UniqueName;
                        Pinto.ParentConnector = conn;
                        conn.Pins.Add(Pinto);
                        ACto = conn;
                    }
                }
            }

            // Cross-links the two end pins to each other before the pin directions are computed.
            newWire.FromPin.toConnector = newWire.ToConnector;
            newWire.FromPin.toPin = newWire.ToPin;
            newWire.ToPin.toPin = newWire.FromPin;
            newWire.ToPin.toConnector = newWire.ToConnector;

            // Clears any previous route points, then lets the router derive the direction in which
            // the wire leaves each pin.
            newWire.ClearTravelPoints();
            newWire.SetPinDirection2();


            // The clearance added at the top is removed again for the two end connectors only,
            // while every other connector keeps its 40-unit margin during routing.
            newWire.FromPin.ParentConnector.OffsetBottom = 0;
            newWire.FromPin.ParentConnector.OffsetLeft = 0;
            newWire.FromPin.ParentConnector.OffsetRight = 0;
            newWire.FromPin.ParentConnector.OffsetTop = 0;

            newWire.ToPin.ParentConnector.OffsetBottom = 0;
            newWire.ToPin.ParentConnector.OffsetLeft = 0;
            newWire.ToPin.ParentConnector.OffsetRight = 0;
            newWire.ToPin.ParentConnector.OffsetTop = 0;


            // The end positions are reread from the pin figures' centres, rounded here rather than
            // truncated: a CenterX of 14.6 becomes 15 and then 150 at zoom 10.
            newWire.FromPin.PosPoint = new Point((int)Math.Round(fromPinFig.FitBox.CenterX) * LogicAreaZoom, (int)Math.Round(fromPinFig.FitBox.CenterY) * LogicAreaZoom);
            newWire.ToPin.PosPoint = new Point((int)Math.Round(toPinFig.FitBox.CenterX) * LogicAreaZoom, (int)Math.Round(toPinFig.FitBox.CenterY) * LogicAreaZoom);
            // setOffset is run again after the offsets and pin positions have changed, as in the
            // loop at the top of this method.
            newWire.FromPin.ParentConnector.setOffset();
            newWire.ToPin.ParentConnector.setOffset();

            Application.DoEvents();
            // Routes the wire against the current layout rectangle, every existing wire and every
            // connector. The route is stored on newWire and converted back to sheet coordinates in
            // the next step.
            newWire.GeneratePoints(arrageRect, arr_wires, arr_connectors, 10, true);

            // ZoomRate is used when converting the routed points back to sheet coordinates. It is
            // the inverse scale of LogicAreaZoom.
            string name = CreateWireInDesign(newWire.FromPin.figureID, newWire.ToPin.figureID, newWire.ConvertPointListToPointDList(App.ActiveDesign, ZoomRate));
            // On success the wire is kept in arr_wires under its new id, so the next
            // LastCreatedFigureIDWire call will not report it again, and its entity pack is looked
            // up by that id.
            if (name != null)
            {
                newWire.name = name;
                arr_wires.Add(newWire);
                EntityPack entity = FigureFindUtil.FindOneEntityPackFromSchematicConnID(App, name);
                if (entity != null)
                    return entity;
            }
            return null;
        }
        /// <summary>
        /// Has a fresh AutoArrage.Wire create the wire from the two pin ids and the sheet-space
        /// points. On success the view is rerendered, the batch pool is cleared, and the new wire's
        /// id is found by elimination. Returns null when creation fails.
        /// </summary>
        private string CreateWireInDesign(string FromPinID, string ToPinID, List<PointD> Points)
        {
            AutoArrage.Wire wire = new AutoArrage.Wire();
            bool isCreated = wire.CreateWireInDesign(App, FromPinID, ToPinID, Points);
            if (isCreated)
            {
                // Rendering and clearing the batch pool happen before the new wire is looked up,
                // so the search runs on the document after the creation.
                App.ActiveDesign.Presentor.View.RenderAll(true);
                App.ActiveDesign.BatchActionPool.ClearAll();
                return LastCreatedFigureIDWire(EntityType._WIRE);
            }
            return null;
        }
        /// <summary>
        /// Finds a new wire by elimination: any wire entity with children whose id is not the name
        /// of a wire in arr_wires counts as new. If several qualify, the last one in enumeration
        /// order is returned, and an empty string is returned when none does.
        /// </summary>
        private string LastCreatedFigureIDWire(EntityType entityType)
        {
            Dictionary<string, ICircuitEntity> DocConn;

            DocConn = App.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            string rtnFigure = "";
            foreach (KeyValuePair<string, ICircuitEntity> entry in DocConn)
            {
                SchmConn s = entry.Value as SchmConn;
                if (s.Type == (int)entityType && ((Connectivity)s).ChildIds.Count > 0)
                {
                    bool exists = false;
                    foreach (AutoArrage.Wire wire in arr_wires)
                    {
                        if (wire.name.Equals(((Connectivity)s).Id))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        rtnFigure = ((Connectivity)s).Id;
                    }
                }
            }
            return rtnFigure;
        }
        /// <summary>
        /// Finds a newly created connector or pin by elimination. For connector types, every
        /// connector or channel connector whose key is not an arr_connectors SchmID is appended to
        /// DocConnList. For _PIN, every pin not in DocPinist is appended to it. The last such key
        /// is returned, or an empty string if there is none.
        /// </summary>
        private string LastCreatedSchmID(EntityType entityType)
        {
            Dictionary<string, ICircuitEntity> DocConn;

            DocConn = App.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            string rtnFigure = "";
            foreach (var entry in DocConn)
            {
                SchmConn s = entry.Value as SchmConn;
                if ((entityType == EntityType._CHANNEL_CONNECTOR || entityType == EntityType._CONNECTOR) &&
                    (s.Type == (int)EntityType._CHANNEL_CONNECTOR || s.Type == (int)EntityType._CONNECTOR))
                {
                    if (entityType == EntityType._CHANNEL_CONNECTOR || entityType == EntityType._CONNECTOR)
                    {
                        Boolean exists = true;
                        foreach (AutoArrage.Connector conn in arr_connectors)
                        {
                            if (conn.SchmID != null && conn.SchmID.Equals(entry.Key))
                            {
                                exists = false;
                                break;
                            }
                        }
                        // Every unseen connector is added, not only the returned one. After
                        // CreateConnector stores the returned key as the connector's SchmID, a
                        // later call no longer reports it.
                        if (exists)
                        {
                            rtnFigure = entry.Key;
                            DocConnList.Add(entry);
                        }
                    }
                }
                else if (entityType == EntityType._PIN && s.Type == (int)EntityType._PIN)
                {
                    Boolean exists = true;
                    foreach (KeyValuePair<string, ICircuitEntity> pnf in DocPinist)
                    {
                        if (pnf.Key == entry.Key)
                        {
                            exists = false;
                            break;
                        }
                    }
                    // Adding every unseen pin means the first CreatePin call also absorbs pins
                    // PrepareGenWires skipped for lacking a figure. From then on, each call
                    // returns only the pin just created.
                    if (exists)
                    {
                        rtnFigure = entry.Key;
                        DocPinist.Add(entry);
                    }
                }
            }

            return rtnFigure;
        }
        private void UpdateWireProperties(String LibraryId, string connName, EntityPack entity)
        {
            EntityPack u0Enty = Gui.PropertyM.PropertyUpdateFactory.UptEnty(App.ActiveDesign, entity);
            u0Enty.LibraryId = LibraryId;
            DupType dupType;
            bool isAllowName = FigureFindUtil.IsAllowName(App, u0Enty, connName, out dupType);

            string delim = "/";
            string[] DummySplitStrArr = null;
            if (String.IsNullOrEmpty(u0Enty.Dummy)) DummySplitStrArr = new string[6];
            else DummySplitStrArr = u0Enty.Dummy.Split(delim.ToCharArray());

            App.ActiveDesign.Presentor.View.RenderAll(true);
        }
        /// <summary>
        /// Applies library data to a connector entity. It looks the library row up by ID in the
        /// channel-connector part table and returns silently if there is none or if the name is not
        /// allowed. Otherwise it writes three library values into the first three slash-separated
        /// Dummy fields, renames the entity, and records the rename and visibility actions as one
        /// undo transaction. CreateConnector passes false for rendering.
        /// </summary>
        private void SetLibIDToConnector(String libId, EntityPack entity, string connName, bool rendaerAfterWork = true)
        {

            Application.DoEvents();
            string strPartNumber = "";
            string strSeries = "";
            string strCustomerNumber = "";
            EntityType partType = EntityType._CHANNEL_CONNECTOR;

            DataTable TP4LibTable = MemCachedPartLib.LstDt((int)partType); //Mem
            // Single quotes are doubled for the DataTable filter syntax, so an id A'1 becomes [ID]
            // = 'A''1'.
            string filter = "[ID] = '" + libId.Replace("'", "''") + "'";
            DataRow[] libArray = TP4LibTable.Select(filter);
            if (libArray.Length != 0)
            {
                // Values are taken by column position from the first matching row: item 3 goes to
                // strSeries, item 4 to strCustomerNumber and item 2 to strPartNumber.
                strSeries = libArray[0].ItemArray[3].ToString();
                strCustomerNumber = libArray[0].ItemArray[4].ToString();
                strPartNumber = libArray[0].ItemArray[2].ToString();

            }
            else
                return;

            Gui.PropertyM.PropertyUpdateFactory.ClearAll(); // only this update's actions are recorded below, as the property panel clears before each load
            // Works on the update copy from the factory. The OrgEntities lookup below relies on
            // UptEnty having recorded the original under the same id, since that indexer has no
            // fallback.
            EntityPack u0Enty = Gui.PropertyM.PropertyUpdateFactory.UptEnty(App.ActiveDesign, entity);
            u0Enty.LibraryId = libId;
            DupType dupType;
            bool isAllowName = FigureFindUtil.IsAllowName(App, u0Enty, connName, out dupType);
            if (!isAllowName)
                return;
            string delim = "/";
            string[] DummySplitStrArr = null;
            // Dummy holds slash-joined fields. An empty Dummy yields three fields, such as part
            // "A", series "B" and customer "C" giving "A/B/C", while a longer Dummy keeps its
            // later fields: "X/Y/Z/W" becomes "A/B/C/W".
            if (String.IsNullOrEmpty(u0Enty.Dummy)) DummySplitStrArr = new string[3];
            else DummySplitStrArr = u0Enty.Dummy.Split(delim.ToCharArray());
            DummySplitStrArr[0] = strPartNumber;
            DummySplitStrArr[1] = strSeries;
            DummySplitStrArr[2] = strCustomerNumber;

            u0Enty.Dummy = string.Join(delim, DummySplitStrArr);
            u0Enty.Name = connName;
            List<Lemonade.Pair<EntityPack, EntityPack>> utprs = new List<Lemonade.Pair<EntityPack, EntityPack>>();

            // The rename is recorded as an (original, updated) pair, which is what EditNameAction
            // is built from.
            var oOrgs = Gui.PropertyM.PropertyUpdateFactory.OrgEntities;
            EntityPack oEntity = oOrgs[u0Enty.Id];
            utprs.Add(new Lemonade.Pair<EntityPack, EntityPack>(oEntity, u0Enty));
            CircuitDesignPresentor.Action.EditNameAction editor = new CircuitDesignPresentor.Action.EditNameAction(App.ActiveDesign, utprs, null);
            Gui.PropertyM.PropertyUpdateFactory.AddEtcAction(editor);

            // dumps carries the library values. vmap marks PartNumber, Name, Series and
            // CustomerNumber as visible for GetVisibleUpdateActions.
            var dumps = new Dictionary<string, string>();
            dumps["PartNumber"] = strPartNumber;
            dumps["Name"] = u0Enty.Name;
            dumps["Series"] = strSeries;
            dumps["CustomerNumber"] = strCustomerNumber;


            var vmap = new Dictionary<string, bool>();
            vmap["PartNumber"] = true;
            vmap["Name"] = true;
            vmap["Series"] = true;
            vmap["CustomerNumber"] = true;

            // Visibility actions are built for every entity the factory is currently updating, not
            // only the connector passed in.
            foreach (EntityPack enty in Gui.PropertyM.PropertyUpdateFactory.UptEntities.Values)
            {
                List<GuiLabs.Undo.AbstractAction> actions = GetVisibleUpdateActions(enty, vmap, dumps);

                Gui.PropertyM.PropertyUpdateFactory.AddEtcActions(actions);
            }

            List<GuiLabs.Undo.AbstractAction> xActions = new List<GuiLabs.Undo.AbstractAction>();
            xActions.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptSchmActions());
            xActions.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptEntyActions());

            List<GuiLabs.Undo.AbstractAction> actsr = new List<GuiLabs.Undo.AbstractAction>();
            actsr.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptActions());

            GuiLabs.Undo.ActionManager actMgr1 = App.ActiveDesign.ActionManager;


            // Only the factory's UptActions are recorded, all inside one transaction, so the whole
            // library assignment undoes as a single step.
            using (GuiLabs.Undo.Transaction.Create(actMgr1))
            {
                foreach (GuiLabs.Undo.AbstractAction x in actsr)
                {
                    Application.DoEvents();
                    actMgr1.RecordAction(x);
                }
            }


            // In the PRODUCT module every live design that uses the updated entities is
            // rerendered. The active design is rendered in both branches and once more afterwards.
            if (rendaerAfterWork)
            {
                string strActiveModule = AccessConfigService.AccessConfiguration.ActiveModule;
                if (strActiveModule == CommPackage.Apps.PRODUCT.ToString())
                {
                    Dictionary<string, ICircuitDesign> designs = FindQueries.UsedLiveDesigns(App.ActiveDesign, Gui.PropertyM.PropertyUpdateFactory.UptEntities.Values.ToList());
                    foreach (KeyValuePair<string, ICircuitDesign> entry2 in designs)
                    {
                        ICircuitDesign tDesign = entry2.Value;
                        tDesign.Presentor.View.RenderAll(true);
                    }
                }
                else {
                    App.ActiveDesign.Presentor.View.RenderAll(true);
                }
                App.ActiveDesign.Presentor.View.RenderAll(true);
            }
            

        }
        /// <summary>
        /// Writes a row's wire attributes onto the newly created wire entity. The name comes from
        /// WIRE, and HARN, SQUA, COL and MAT go into the slash-separated Dummy fields and into the
        /// visible-attribute actions. The changes are recorded as one undo transaction and the
        /// affected designs are rerendered.
        /// </summary>
        private void UpdateWireProperties(DataRow rowdata, EntityPack entity)
        {
            EntityPack u0Enty = Gui.PropertyM.PropertyUpdateFactory.UptEnty(App.ActiveDesign, entity);

            // The library id is set only when the part number resolves fully. dumps["PartNumber"]
            // below is left blank when the part number does not resolve.
            string[] PartNo = SearchPartNO(rowdata["PartNo"].ToString());
            if (PartNo != null && PartNo.Length > 1 && PartNo[0]!=null && PartNo[1]!=null)
                u0Enty.LibraryId = PartNo[0];

            DupType dupType;
            bool isAllowName = FigureFindUtil.IsAllowName(App, u0Enty, rowdata["WIRE"].ToString(), out dupType);

            string delim = "/";
            string[] DummySplitStrArr = null;
            // An empty Dummy gets six fields. Slots 0, 1, 2 and 4 receive HARN, SQUA, COL and MAT,
            // and slots 3 and 5 keep what was there: with an empty Dummy, H1, 0.5, R and PVC give
            // "H1/0.5/R//PVC/". SQUA is a float, so its text follows the current culture.
            if (String.IsNullOrEmpty(u0Enty.Dummy)) DummySplitStrArr = new string[6];
            else DummySplitStrArr = u0Enty.Dummy.Split(delim.ToCharArray());
            DummySplitStrArr[0] = rowdata["HARN"].ToString();
            DummySplitStrArr[1] = rowdata["SQUA"].ToString();
            DummySplitStrArr[2] = rowdata["COL"].ToString();
            DummySplitStrArr[4] = rowdata["MAT"].ToString();

            u0Enty.Dummy = string.Join(delim, DummySplitStrArr);
            u0Enty.Name = rowdata["WIRE"].ToString();
            List<Lemonade.Pair<EntityPack, EntityPack>> utprs = new List<Lemonade.Pair<EntityPack, EntityPack>>();

            // As for connectors, the rename is recorded as an (original, updated) pair through an
            // EditNameAction added to the factory.
            var oOrgs = Gui.PropertyM.PropertyUpdateFactory.OrgEntities;
            EntityPack oEntity = oOrgs[u0Enty.Id];
            utprs.Add(new Lemonade.Pair<EntityPack, EntityPack>(oEntity, u0Enty));
            CircuitDesignPresentor.Action.EditNameAction editor = new CircuitDesignPresentor.Action.EditNameAction(App.ActiveDesign, utprs, null);

            Gui.PropertyM.PropertyUpdateFactory.AddEtcAction(editor);

            // PartNumber is blank when the row's part number does not resolve. vmap makes Name,
            // CSA, Color, Material and HarnessCode visible, but not PartNumber.
            var dumps = new Dictionary<string, string>();
            dumps["PartNumber"] = PartNo != null ? PartNo[1] : "";
            dumps["Name"] = u0Enty.Name;
            dumps["CSA"] = rowdata["SQUA"].ToString();
            dumps["Color"] = rowdata["COL"].ToString();
            dumps["Material"] = rowdata["MAT"].ToString();
            dumps["HarnessCode"] = rowdata["HARN"].ToString();

            var vmap = new Dictionary<string, bool>();
            vmap["Name"] = true;
            vmap["CSA"] = true;
            vmap["Color"] = true;
            vmap["Material"] = true;
            vmap["HarnessCode"] = true;

            // Visibility actions are gathered for every entity in the factory's update set, with
            // message pumping between entities.
            foreach (EntityPack enty in Gui.PropertyM.PropertyUpdateFactory.UptEntities.Values)
            {
                List<GuiLabs.Undo.AbstractAction> actions = GetVisibleUpdateActions(enty, vmap, dumps);

                Gui.PropertyM.PropertyUpdateFactory.AddEtcActions(actions);
                Application.DoEvents();
            }

            List<GuiLabs.Undo.AbstractAction> xActions = new List<GuiLabs.Undo.AbstractAction>();
            xActions.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptSchmActions());
            xActions.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptEntyActions());

            List<GuiLabs.Undo.AbstractAction> actsr = new List<GuiLabs.Undo.AbstractAction>();
            actsr.AddRange(Gui.PropertyM.PropertyUpdateFactory.UptActions());

            GuiLabs.Undo.ActionManager actMgr1 = App.ActiveDesign.ActionManager;


            // All update actions are recorded in one transaction, so undoing reverts the wire's
            // name and attributes together.
            using (GuiLabs.Undo.Transaction.Create(actMgr1))
            {
                foreach (GuiLabs.Undo.AbstractAction x in actsr)
                {
                    actMgr1.RecordAction(x);
                    Application.DoEvents();
                }
            }

            // Same rendering rule as for connectors: in the PRODUCT module every live design that
            // uses the updated entities is rerendered, otherwise only the active design.
            string strActiveModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (strActiveModule == CommPackage.Apps.PRODUCT.ToString())
            {
                Dictionary<string, ICircuitDesign> designs = FindQueries.UsedLiveDesigns(App.ActiveDesign, Gui.PropertyM.PropertyUpdateFactory.UptEntities.Values.ToList());
                foreach (KeyValuePair<string, ICircuitDesign> entry2 in designs)
                {
                    ICircuitDesign tDesign = entry2.Value;
                    tDesign.Presentor.View.RenderAll(true);
                }
            }
            else { 
                App.ActiveDesign.Presentor.View.RenderAll(true);
            }
        }
        /// <summary>
        /// Returns the first figure carrying the given name, or null when no figure has it.
        /// </summary>
        private IFigure GetWireFigureByName(string WireName)
        {
            List<IFigure> Wirelist = FigureFindUtil.FindFigureByName(App, WireName);
            if (Wirelist.Count > 0)
                return Wirelist.First<IFigure>();
            return null;
        }
        /// <summary>
        /// Looks up the first library wire row with the row's trimmed PartNo and compares colour,
        /// material and CSA as trimmed, case-sensitive text. Returns false when the part is unknown
        /// or any of the three differs.
        /// </summary>
        private bool CheckValid(DataRow GridRow)
        {
            DataTable TP4LibTable = MemCachedPartLib.LstDt((int)EntityType._WIRE); //Mem
            string filter = "[" + CircuitDesignPackage.Data.CommonCol.PartNumber + "] = '" + GridRow["PartNo"].ToString().Trim().Replace("'", "''") + "'";
            DataRow[] array = TP4LibTable.Select(filter);
            if (array.Length != 0)
            {
                DataRow row = array[0];
                // A missing cell holds DBNull rather than null, but its ToString is empty, so
                // missing values compare as empty strings.
                string _colorGrid = GridRow["COL"] == null ? "" : GridRow["COL"].ToString().Trim();
                string _materialGrid = GridRow["MAT"] == null ? "" : GridRow["MAT"].ToString().Trim();
                string _csaGrid = GridRow["SQUA"] == null ? "" : GridRow["SQUA"].ToString().Trim();

                string _color = row[CircuitDesignPackage.Data.CommonCol.Color] == null ? "" : row[CircuitDesignPackage.Data.CommonCol.Color].ToString().Trim();
                string _material = row[CircuitDesignPackage.Data.CommonCol.Material] == null ? "" : row[CircuitDesignPackage.Data.CommonCol.Material].ToString().Trim();
                string _csa = row[CircuitDesignPackage.Data.CommonCol.CSA] == null ? "" : row[CircuitDesignPackage.Data.CommonCol.CSA].ToString().Trim();
                // The comparison is textual: a grid SQUA of 0.5 becomes "0.5" and would not match
                // a library CSA whose text is "0.50".
                if (_colorGrid.Equals(_color) && _materialGrid.Equals(_material) && _csaGrid.Equals(_csa))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Exact part-number lookup in the wire library. Returns items 0 and 2 of the first
        /// matching row, or null when nothing matches.
        /// </summary>
        private string[] SearchPartNO(string partNo)
        {
            DataTable TP4LibTable = MemCachedPartLib.LstDt((int)EntityType._WIRE); //Mem
            // The part number is not trimmed here, unlike in CheckValid, so surrounding spaces
            // prevent a match. Quotes are doubled.
            string filter = "[" + CircuitDesignPackage.Data.CommonCol.PartNumber + "] = '" + partNo.Replace("'", "''") + "'";
            DataRow[] array = TP4LibTable.Select(filter);
            if (array.Length != 0)
            {
                string[] rtnVal = new string[2];
                rtnVal[0] = array[0].ItemArray[0].ToString();
                rtnVal[1] = array[0].ItemArray[2].ToString();
                return rtnVal;
            }
            return null;
        }
        /// <summary>
        /// Looks up a connector part number in the channel-connector library and returns five
        /// values from the first matching row. CreateConnector uses [0] as the library id and
        /// parses [1] with Convert.ToInt32, so a non-numeric pin count throws there.
        /// </summary>
        private string[] SearchConnectorLibInfo(string connectorPartNo)
        {
            DataTable TP4LibTable = MemCachedPartLib.LstDt((int)EntityType._CHANNEL_CONNECTOR);//mem
            string filter = "[" + CircuitDesignPackage.Data.CommonCol.PartNumber + "] = '" + connectorPartNo.Replace("'", "''") + "'";
            DataRow[] array = TP4LibTable.Select(filter);
            if (array.Length != 0)
            {
                string[] rtnVal = new string[5];
                rtnVal[0] = array[0].ItemArray[0].ToString();//Id

                rtnVal[1] = array[0].ItemArray[6].ToString();//PinCount
                rtnVal[2] = array[0].ItemArray[3].ToString();
                rtnVal[3] = array[0].ItemArray[4].ToString();
                rtnVal[4] = array[0].ItemArray[10].ToString();
                return rtnVal;
            }
            return null;
        }

        /// <summary>
        /// Searches the wire library by whichever of harness (against the Abbreviation column),
        /// colour, material and CSA are non-blank, joined with AND, and returns items 0 and 2 of
        /// the first match. For HARN A, blank COL, MAT PVC and SQUA 0.5 the filter matches
        /// Abbreviation 'A', Material 'PVC' and CSA 0.5.
        /// </summary>
        private string[] SearchPartNO(DataRow rowData)
        {
            DataTable TP4LibTable = MemCachedPartLib.LstDt((int)EntityType._WIRE);//Mem
            string filter = "";
            // Each clause is added only for a non-blank value, and " AND " is inserted only when a
            // clause is already present.
            if (rowData["HARN"] != null && !rowData["HARN"].ToString().Trim().Equals(""))
                filter = "[" + CircuitDesignPackage.Data.CommonCol.Abbreviation + "]  = '" + rowData["HARN"].ToString().Trim().Replace("'", "''") + "'";
            if (rowData["COL"] != null && !rowData["COL"].ToString().Trim().Equals(""))
            {
                if (!filter.Equals(""))
                    filter += " AND ";
                filter += "[" + CircuitDesignPackage.Data.CommonCol.Color + "] = '" + rowData["COL"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (rowData["MAT"] != null && !rowData["MAT"].ToString().Trim().Equals(""))
            {
                if (!filter.Equals(""))
                    filter += " AND ";
                filter += "[" + CircuitDesignPackage.Data.CommonCol.Material + "]  = '" + rowData["MAT"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (rowData["SQUA"] != null && !rowData["SQUA"].ToString().Trim().Equals(""))
            {
                if (!filter.Equals(""))
                    filter += " AND ";
                // CSA is compared as a number, so its value is written unquoted into the filter,
                // unlike the text columns.
                filter += "[" + CircuitDesignPackage.Data.CommonCol.CSA + "]  = " + rowData["SQUA"].ToString().Trim() + "";
            }
            // When all four values are blank the filter is empty, DataTable.Select returns every
            // row, and the first library wire is chosen.
            DataRow[] array = TP4LibTable.Select(filter);
            if (array.Length != 0)
            {
                string[] rtnVal = new string[2];
                rtnVal[0] = array[0].ItemArray[0].ToString();
                rtnVal[1] = array[0].ItemArray[2].ToString();
                return rtnVal;
            }
            return null;
        }
        private bool CreateWire(DataRow dtRow)
        {

            return false;
        }
        private bool UpdateFigureEntity()
        {

            return false;
        }
        /// <summary>
        /// Runs connector creation before wire creation, so the wire rows can name connectors and
        /// pins that CreateConnector has just placed in the design.
        /// </summary>
        private void btnValidationChk_Click(object sender, EventArgs e)
        {
            // Each step runs only when its table has rows. Both tables exist here because the
            // button is enabled only after a sheet has loaded.
            if (((gridConnector.DataSource as DataTable).Rows.Count > 0) || ((WireListGrid.DataSource as DataTable).Rows.Count > 0))
            {
                if (((gridConnector.DataSource as DataTable).Rows.Count > 0))
                    CreateConnector();
                if ((WireListGrid.DataSource as DataTable).Rows.Count > 0)
                    FillPartNo();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Creates the design connectors listed in the connector grid. It rebuilds the snapshot,
        /// adds a router connector with library-numbered pins for each row that has a PARTNO and no
        /// existing connector of that NAME, and links the wire rows to router pins. After laying
        /// everything out, it creates each new connector in the design with its pins and then
        /// applies the library data.
        /// </summary>
        private void CreateConnector()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Please wait...");

            DocWireList.Clear();
            DocConnList.Clear();
            DocPinist.Clear();


            arr_connectors.Clear();
            arr_wires.Clear();
            arrageRect = new AutoArrage.ArrageRect();

            PrepareGenWires();
            //커넥터 gridConnector 갱신하고 createConnector로 장비 갱신
            foreach (DataRow ConnectorRow in (gridConnector.DataSource as DataTable).Rows)
            {
                // Rows with a blank PARTNO are ignored.
                if (ConnectorRow["PARTNO"] != null && !ConnectorRow["PARTNO"].ToString().Trim().Equals(""))
                {
                    bool exists = false;
                    foreach (AutoArrage.Connector conn in arr_connectors)
                    {
                        // A row whose NAME equals an existing connector's entity name is skipped,
                        // so connectors already in the design are not created again.
                        if (conn.name.Equals(ConnectorRow["NAME"].ToString()))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (exists)
                    {
                        continue;
                    }
                    String[] part = SearchConnectorLibInfo(ConnectorRow["PARTNO"].ToString());
                    if (part != null && !part.Equals(""))
                    {
                        // The pin count comes from the library's PinCount value. An unknown PARTNO
                        // skips the row.
                        int pinCount = Convert.ToInt32(part[1]);
                        AutoArrage.Connector conn = new AutoArrage.Connector(ConnectorRow["NAME"].ToString(),
                                                                            10 * LogicAreaZoom, 10 * LogicAreaZoom,
                                                                            15 * LogicAreaZoom, 20 * LogicAreaZoom,
                                                                            pinCount, LogicGridStep,
                                                                            false, new List<Point>());
                        conn.Horizontal = false;
                        conn.startRowPos = 0;
                        conn.startColPos = 0;
                        conn.X = 10 * LogicAreaZoom;
                        conn.Y = 10 * LogicAreaZoom;
                        conn.Width = 20 * LogicAreaZoom;
                        // Height allows two GridStepY per pin plus a two-step margin, scaled: 4
                        // pins with GridStepY 2 at zoom 10 give (4·2·2 + 2·2)·10 = 200.
                        conn.Height = (conn.PinCount * (int)App.ActiveDesign.Sheet.GridStepY * 2 + (int)App.ActiveDesign.Sheet.GridStepY * 2) * LogicAreaZoom;
                        conn.figureID = null;

                        conn.PartNumber = ConnectorRow["PARTNO"].ToString();
                        conn.LibID = part[0];
                        for (int i = 0; i < pinCount; i++)
                        {
                            // Relies on the constructor having created pinCount pins. They are
                            // named "1" to "n", so a wire row's PIN_ID must be that exact text:
                            // "01" does not match "1".
                            AutoArrage.Pin pin = conn.Pins[i];
                            pin.Name = (i + 1).ToString();
                        }

                        arr_connectors.Add(conn);
                    }
                }
            }
            // Links each wire row to router pins by connector name and pin name. These links drive
            // the pin directions used in layout; the wires themselves are created later by
            // FillPartNo.
            foreach (DataRow WireListRow in (WireListGrid.DataSource as DataTable).Rows)
            {
                AutoArrage.Wire wire = new AutoArrage.Wire(WireListRow["WIRE"].ToString());

                String FROM_CONNECTOR = WireListRow["FROM_CONNECTOR"].ToString();
                String TO_CONNECTOR = WireListRow["TO_CONNECTOR"].ToString();
                String PIN_ID1 = WireListRow["PIN_ID1"].ToString();
                String PIN_ID2 = WireListRow["PIN_ID2"].ToString();
                AutoArrage.Connector parentConnFrom = null;
                AutoArrage.Connector parentConnTo = null;
                AutoArrage.Pin pinFrom = null;
                AutoArrage.Pin pinTo = null;
                // Names are compared exactly, and when several connectors or pins share a name,
                // the last one in the list wins.
                foreach (AutoArrage.Connector conn in arr_connectors)
                {
                    if (conn.name.Equals(FROM_CONNECTOR))
                    {
                        parentConnFrom = conn;
                        foreach (AutoArrage.Pin pin in conn.Pins)
                        {
                            if (pin.Name.Equals(PIN_ID1))
                                pinFrom = pin;
                        }
                    }
                    if (conn.name.Equals(TO_CONNECTOR))
                    {
                        parentConnTo = conn;
                        foreach (AutoArrage.Pin pin in conn.Pins)
                        {
                            if (pin.Name.Equals(PIN_ID2))
                                pinTo = pin;
                        }
                    }
                }
                // A row is linked only when both connectors and both pins resolve. Unresolved rows
                // are left out of arr_wires without a message.
                if (parentConnFrom != null && parentConnTo != null && pinFrom != null && pinTo != null)
                {
                    wire.FromPin = pinFrom;
                    wire.ToPin = pinTo;
                    wire.FromPinIndex = pinFrom.pinIndex;
                    wire.ToPinIndex = pinTo.pinIndex;

                    pinFrom.Wire = wire;
                    pinFrom.toConnector = parentConnTo;
                    pinFrom.toPin = pinTo;

                    pinTo.Wire = wire;
                    pinTo.toConnector = parentConnFrom;
                    pinTo.toPin = pinFrom;

                    arr_wires.Add(wire);
                }
            }
            // The arrangement area is the whole sheet in router units. LogicGridStep is passed
            // unscaled as the grid step, and the extra false argument differs from the call in
            // PrepareGenWires.
            int ArrageWidth = (int)App.ActiveDesign.Sheet.Width * LogicAreaZoom;
            int ArrageHeight = (int)App.ActiveDesign.Sheet.Height * LogicAreaZoom;
            arrageRect = AutoArrage.ArrageUtil.ArrangeConnector(ArrageHeight, ArrageWidth, LogicGridStep, ref arr_connectors, false);

            // After arrangement each connector's offsets are recomputed and its pins repositioned,
            // before the wire pin directions are derived from those positions. setOffset then runs
            // once more.
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                conn.setOffset();
                conn.RePositionPin();
            }
            foreach (AutoArrage.Wire wire in arr_wires)
            {
                wire.ClearTravelPoints();
                wire.SetPinDirection();
            }


            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                conn.setOffset();
            }

            List<string> skipConnectors = new List<string>();
            // Only connectors built from grid rows have no SchmID, so existing design connectors
            // are left untouched.
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                if (conn.SchmID == null)
                {
                    // Router coordinates are divided by the zoom in integer arithmetic before the
                    // cast, so X 125 at zoom 10 gives 12.0, not 12.5. Right and bottom come from X
                    // + Width and Y + Height.
                    RectangleFigure boundary = new RectangleFigure((double)(conn.X / LogicAreaZoom), (double)(conn.Y / LogicAreaZoom),
                                                                 (double)((conn.X + conn.Width) / LogicAreaZoom),
                                                                  (double)((conn.Y + conn.Height) / LogicAreaZoom));

                    string createName = App.ActiveDesign.Project.NameByCreationCount((int)EntityType._CHANNEL_CONNECTOR, (int)EntityType._CONNECTOR, "");
                    // The design connector takes the NAME from the grid row, so FillPartNo can
                    // later find it by that name.
                    ConnectorEntity connEnty = new ConnectorEntity { Name = conn.name };
                    ((PinContainerEntity)connEnty).SubType = (int)EntityType._CONNECTOR;
                    EntityPack enty = connEnty;
                    // Pins go on the right edge when the router placed them on the "RIGHT" side,
                    // and on the left edge in every other case. The pin loop below uses the same
                    // test.
                    Direction pinSide = Direction.Left;
                    if (conn.PinsSidePos.Equals("RIGHT"))
                        pinSide = Direction.Right;
                    Create.ConnectorCreator creator = new Create.ConnectorCreator(App.ActiveDesign, pinSide, boundary, enty);
                    EntityOperationInfo info = creator.Operate();
                    CompositeAction.CircuitComponentCreation cc = new CompositeAction.CircuitComponentCreation(App.ActiveDesign, info);
                    cc.Execute();
                    Application.DoEvents();
                    // The new connector is identified as the one connector key that arr_connectors
                    // does not yet hold. Storing it in SchmID right away keeps the next iteration
                    // from returning it again.
                    string schmID = LastCreatedSchmID(EntityType._CONNECTOR);
                    conn.SchmID = schmID;
                    conn.figureID = schmID;

                    if (schmID != null)
                    {
                        conn.SchmID = schmID;
                        skipConnectors.Add(schmID);

                        IFigure newcon = App.ActiveDesign.Presentor.FigureContainer.FindFigure(schmID);
                        EntityPack newEnty;
                        // Creates pins "1" to PinCount down the chosen edge and records each new
                        // pin's id and position on the matching router pin.
                        for (int i = 0; i < conn.PinCount; i++)
                        {//핀 위치 찾기
                            Application.DoEvents();
                            double l = newcon.FitBox.Left;
                            if (conn.PinsSidePos.Equals("RIGHT"))
                                l = newcon.FitBox.Left + newcon.FitBox.Width;
                            // Pins step down from the top edge by two GridStepY, truncated to an
                            // int: Top 100 with GridStepY 2.5 gives 96, 92, 88.
                            PointD pt = new PointD(l, newcon.FitBox.Top - (i + 1) * (int)App.ActiveDesign.Sheet.GridStepY * 2);
                            string NewPinID = CreatePin(newcon, pt, (i + 1).ToString());

                            conn.Pins[i].Name = (i + 1).ToString();
                            conn.Pins[i].figureID = NewPinID;
                            conn.Pins[i].PosPoint = new Point((int)Math.Round(pt.X), (int)Math.Round(pt.Y));
                        }
                        newEnty = FigureFindUtil.FindOneEntityPackFromSchematicConnID(App, conn.SchmID);
                        // Library data is applied without rendering for each connector, because
                        // one render per connector would be repeated for every created part.
                        if (newEnty != null && conn.LibID != null && !conn.LibID.Equals(""))
                            SetLibIDToConnector(conn.LibID, newEnty, conn.name, false);

                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            SplashScreenManager.CloseForm();

        }
        private void CreateConnector_back()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Please wait...");

            DocWireList.Clear();
            DocConnList.Clear();
            DocPinist.Clear();


            arr_connectors.Clear();
            arr_wires.Clear();
            arrageRect = new AutoArrage.ArrageRect();

            PrepareGenWires();
            //커넥터 gridConnector 갱신하고 createConnector로 장비 갱신
            foreach (DataRow ConnectorRow in (gridConnector.DataSource as DataTable).Rows)
            {
                if (ConnectorRow["PARTNO"] != null && !ConnectorRow["PARTNO"].ToString().Trim().Equals(""))
                {

                    String[] part = SearchConnectorLibInfo(ConnectorRow["PARTNO"].ToString());
                    if (part != null && !part.Equals(""))
                    {

                        AutoArrage.Connector conn = new AutoArrage.Connector(ConnectorRow["NAME"].ToString(),
                                                                            10 * LogicAreaZoom, 10 * LogicAreaZoom,
                                                                            15 * LogicAreaZoom, 20 * LogicAreaZoom,
                                                                            Convert.ToInt32(part[1]), LogicGridStep,
                                                                            false, new List<Point>());
                        conn.startRowPos = 0;
                        conn.startColPos = 0;
                        conn.X = 10 * LogicAreaZoom;
                        conn.Y = 10 * LogicAreaZoom;
                        conn.Width = 30 * LogicAreaZoom;
                        conn.Height = ((conn.PinCount + 1) * (int)App.ActiveDesign.Sheet.GridStepY * 2 + (int)App.ActiveDesign.Sheet.GridStepY * 5) * LogicAreaZoom;
                        conn.figureID = null;

                        conn.PartNumber = ConnectorRow["PARTNO"].ToString();
                        conn.LibID = part[0];
                        arr_connectors.Add(conn);
                    }
                }
            }


            List<string> skipConnectors = new List<string>();
            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                if (conn.SchmID == null)
                {
                    RectangleFigure boundary = new RectangleFigure((double)(conn.X / LogicAreaZoom), (double)(conn.Y / LogicAreaZoom), (double)(conn.Width / LogicAreaZoom), (double)(conn.Height / LogicAreaZoom));

                    string createName = App.ActiveDesign.Project.NameByCreationCount((int)EntityType._CHANNEL_CONNECTOR, (int)EntityType._CONNECTOR, "");
                    Application.DoEvents();
                    ConnectorEntity connEnty = new ConnectorEntity { Name = createName };
                    ((PinContainerEntity)connEnty).SubType = (int)EntityType._CONNECTOR;
                    EntityPack enty = connEnty;
                    Create.ConnectorCreator creator = new Create.ConnectorCreator(App.ActiveDesign, Direction.Right, boundary, enty);
                    EntityOperationInfo info = creator.Operate();
                    CompositeAction.CircuitComponentCreation cc = new CompositeAction.CircuitComponentCreation(App.ActiveDesign, info);
                    cc.Execute();

                    string schmID = LastCreatedSchmID(EntityType._CONNECTOR);
                    conn.SchmID = schmID;
                    conn.figureID = schmID;

                    if (schmID != null)
                    {
                        conn.SchmID = schmID;
                        skipConnectors.Add(schmID);

                        IFigure newcon = App.ActiveDesign.Presentor.FigureContainer.FindFigure(schmID);
                        for (int i = 0; i < conn.PinCount; i++)
                        {//핀 위치 찾기
                            PointD pt = new PointD(newcon.FitBox.Right, newcon.FitBox.Top - (i + 1) * (int)App.ActiveDesign.Sheet.GridStepY * 2);
                            string NewPinID = CreatePin(newcon, pt, (i + 1).ToString());
                        }
                        EntityPack enty1 = FigureFindUtil.FindOneEntityPackFromSchematicConnID(App, conn.SchmID);
                        if (enty1 != null && conn.LibID != null && !conn.LibID.Equals(""))
                            SetLibIDToConnector(conn.LibID, enty1, conn.name, false);
                    }
                }
            }
            int ArrageWidth = (int)App.ActiveDesign.Sheet.Width * LogicAreaZoom;
            int ArrageHeight = (int)App.ActiveDesign.Sheet.Height * LogicAreaZoom;
            arrageRect = AutoArrage.ArrageUtil.ArrangeConnector(ArrageHeight, ArrageWidth, LogicGridStep, ref arr_connectors, false);

            foreach (AutoArrage.Connector conn in arr_connectors)
            {
                double X = conn.X / LogicAreaZoom;
                double Y = (ArrageWidth - conn.Y) / LogicAreaZoom;
                Y = App.ActiveDesign.Sheet.Width - Y;
                MoveConnectorToAbsolutePos(conn.SchmID, new PointD(X, Y), true);
            }


            App.ActiveDesign.Presentor.View.RenderAll(true);

            SplashScreenManager.CloseForm();

        }

        /// <summary>
        /// Creates one named pin on a connector figure at a given sheet point. A linker is built
        /// from a single SegmentPointLinkerInfo, its actions run as one component creation, and the
        /// new pin's id is then found by elimination. Only pins of type _PIN are searched, and an
        /// empty string comes back when none is new.
        /// </summary>
        private string CreatePin(IFigure pinOwnerFig, PointD pt, string _selPinName = null)
        {
            string SelPinName = _selPinName;

            SchmConn schmon = FindQueries.Schm(App.ActiveDesign, pinOwnerFig.UniqueName);

            CircuitDesignPackage.Data.SegmentPointLinkerInfo spLinkInfo = new CircuitDesignPackage.Data.SegmentPointLinkerInfo();
            Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> segmentinfos = new Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo>();

            // The owner figure and point together tell the linker where to put the pin, and the
            // first item of PinNamePair carries its name.
            spLinkInfo.CreatePinOwnerPinOne = new Lemonade.Pair<IFigure, PointD>(pinOwnerFig, pt);
            spLinkInfo.PinNamePair.FirstItem = SelPinName;
            segmentinfos.Add(spLinkInfo.SegmentId, spLinkInfo);

            EntityOperationInfo info = new EntityOperationInfo();

            Connection.Linker linksegment = new Connection.Linker(App.ActiveDesign, CacheProjectManager.FromMemory(App.ActiveDesign.Project), segmentinfos);
            info.EtcActions.AddRange(linksegment.Do());

            CompositeAction.CircuitComponentCreation cc = new CompositeAction.CircuitComponentCreation(App.ActiveDesign, info);
            // The view is rerendered and the batch pool cleared before the new pin is looked up,
            // matching the order used for wires.
            cc.Execute();
            Application.DoEvents();
            App.ActiveDesign.Presentor.View.RenderAll(true);
            App.ActiveDesign.BatchActionPool.ClearAll();
            // Also appends the pin to DocPinist, so the following call sees only the next new pin.
            string newpinID = LastCreatedSchmID(EntityType._PIN);
            Application.DoEvents();
            return newpinID;
        }
        /// <summary>
        /// Moves a figure so that its FitBox X and either Y or Bottom land on the target point. For
        /// example, from X 10 and Bottom 40 to (30, 50) the shift is (20, 10). A figure that cannot
        /// be found is ignored.
        /// </summary>
        private void MoveConnectorToAbsolutePos(string shmID, PointD toMovePoint, bool fromBottom = false)
        {
            IFigure fig1 = App.ActiveDesign.Presentor.FigureContainer.FindFigure(shmID);
            if (fig1 != null)
            {
                if (!fromBottom)
                {
                    double from_x = fig1.FitBox.X;
                    double from_y = fig1.FitBox.Y;
                    Vector2D v = new Vector2D(toMovePoint.X - from_x, toMovePoint.Y - from_y);

                    MoveConnector(shmID, v);
                }
                else
                {
                    double from_x = fig1.FitBox.X;
                    double from_y = fig1.FitBox.Bottom;
                    Vector2D v = new Vector2D(toMovePoint.X - from_x, toMovePoint.Y - from_y);

                    MoveConnector(shmID, v);
                }

            }
        }
        /// <summary>
        /// Moves a schematic object together with everything that follows it. For a wire the
        /// figures are its follow texts; for other types SchemFindUtil collects the related ids.
        /// All of them shift by the same vector, followed by one render.
        /// </summary>
        private void MoveConnector(string shmID, Vector2D vector)
        {
            List<string> schmList = new List<string>();
            Dictionary<string, ICircuitEntity> DocSchmList = App.ActiveDesign.CDocument.SchematicConnMgr.Entities;

            schmList.Add(shmID);

            foreach (KeyValuePair<string, ICircuitEntity> entry in DocSchmList)
            {
                SchmConn cnfg = entry.Value as SchmConn;
                if (((Connectivity)cnfg).Id.Equals(shmID))
                {
                    // Wires move their follow texts here rather than through FindAllIDToMove.
                    if (cnfg.Type == (int)EntityType._WIRE)
                    {
                        // 와이어: 와이어는 색상표시, 파트번호, 타입 정보가 follow 되므로 따로 처리

                        foreach (KeyValuePair<string, string> p in cnfg.FollowTexts)
                        {
                            schmList.Add(p.Value);
                        }
                    }
                    else
                    {
                        AutoArrage.SchemFindUtil.FindAllIDToMove(App, DocSchmList, cnfg.Type, ((Connectivity)cnfg).Id, ref schmList);
                    }
                }
            }
            // Null ids in the list are skipped, but a non-null id whose figure cannot be found is
            // not checked for.
            foreach (string uniqueName in schmList)
            {
                if (uniqueName != null)
                {
                    IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(uniqueName);
                    fig.Move(vector);
                }
            }
            App.ActiveDesign.Presentor.View.RenderAll(true);
        }
        private void MoveConnector(string schID, PointD position)
        {

            if (schID == null)
                return;
            App.ActiveDesign.Presentor.SelectionService.ClearAllSelections();

            IFigure fig = App.ActiveDesign.Presentor.FigureContainer.FindFigure(schID);

            List<IFigure> selList = new List<IFigure>();
            selList.Add(fig);
            App.ActiveDesign.Presentor.SelectionService.Selects(selList);

            PointD selPt = new PointD(fig.FitBox.Left + fig.FitBox.Width / 2, fig.FitBox.Top);

            Point pd1 = ConverDPoint2MPoint(selPt);
            Point pd2 = ConverDPoint2MPoint(position);

            MouseEventArgs downEvent = new MouseEventArgs(MouseButtons.Left, 1, pd1.X, pd1.Y, 0);
            MouseEventArgs moveEvent = new MouseEventArgs(MouseButtons.Left, 1, pd2.X, pd2.Y, 0);

            App.ActiveDesign.Presentor.Controller.OnMouseDown(downEvent);
            App.ActiveDesign.Presentor.Controller.OnMouseMove(moveEvent);
            App.ActiveDesign.Presentor.Controller.OnMouseUp(moveEvent);

            App.ActiveDesign.Presentor.SelectionService.ClearAllSelections();

        }
        private Point ConverDPoint2MPoint(PointD LogicalPoint)
        {
            PointD rast = new PointD(LogicalPoint.X, LogicalPoint.Y);

            Point rast_pt = new Point();
            ViewUtil.ConvertToPixelCoord(App.ActiveDesign.Presentor.View, LogicalPoint, ref rast_pt);
            return new Point(rast_pt.X, rast_pt.Y);
        }

        /// <summary>
        /// Builds follow-text and visibility actions for every schematic use of an entity across
        /// the live designs. Outside the PRODUCT module it returns an empty list, so in that case
        /// only the rename and property actions are recorded.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> GetVisibleUpdateActions(EntityPack uptEnty,
                                                                Dictionary<string, bool> visibleMap,
                                                                Dictionary<string, string> valueMap)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            // The module check comes first, so no design lookups run outside PRODUCT.
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.PRODUCT.ToString()) return actions;

            //포괄 update 생성

            Dictionary<string, ICircuitDesign> designs = FindQueries.UsedLiveDesigns(App.ActiveDesign, uptEnty.Id);

            foreach (KeyValuePair<string, ICircuitDesign> entry in designs)
            {
                ICircuitDesign design = entry.Value;
                CircuitDesignPackage.Manager.Usage tUse = FindQueries.Usage(design, uptEnty);
                if (tUse == null)
                    continue;
                // Wire uses get wire follow-text updates with the entity's visible attributes
                // applied. Every other use gets Name visibility, pin-owner and follow-schematic
                // updates.
                foreach (string schmId in tUse.SchmIds)
                {
                    SchmConn s = FindQueries.Schm(design, schmId);
                    if (s == null) continue;
                    if (s.Type == (int)EntityType._WIRE)
                    {
                        SchmConn news = Gui.PropertyM.PropertyUpdateFactory.UptSchm(App.ActiveDesign, s);
                        SetEntyVisibleAttributes(uptEnty, visibleMap);

                        foreach (KeyValuePair<string, string> item in ((Connectivity)news).ChildIds)
                        {
                            SetSchmVisibleAttributes(news, visibleMap);
                        }

                        Util.AttributesUtil.UpdateWireFollowTextActions(actions, design, news, uptEnty, null);
                    }
                    else
                    {
                        SchmConn news = Gui.PropertyM.PropertyUpdateFactory.UptSchm(App.ActiveDesign, s);
                        SetSchmVisibleAttributes(news, visibleMap);
                        Util.AttributesUtil.AddFollowTextVisibleActions(actions, design, news, "Name");
                        Util.AttributesUtil.UpdatePinOwnerFollowTextActions(actions, design, news, uptEnty, null);
                        Application.DoEvents();
                        Util.AttributesUtil.UpdateFollowSchmActions(actions, design, news, uptEnty, null);
                        Application.DoEvents();
                    }
                }
            }
            return actions;
        }
        /// <summary>
        /// Applies Name visibility to any schematic object and Description visibility to wires
        /// only. Keys missing from the map leave their attribute unchanged, and a null schematic is
        /// ignored.
        /// </summary>
        private void SetSchmVisibleAttributes(SchmConn uptSchm, Dictionary<string, bool> visibleMap)
        {
            if (uptSchm == null)
                return;
            if (visibleMap.ContainsKey("Name")) uptSchm.UpdateVisibleAttributes("Name", visibleMap["Name"]);
            Application.DoEvents();
            if (uptSchm.Type == (int)EntityType._WIRE)
            {
                if (visibleMap.ContainsKey("Description")) uptSchm.UpdateVisibleAttributes("Description", visibleMap["Description"]);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Copies each visibility flag present in the map onto the entity. Keys that are absent
        /// leave their attribute unchanged.
        /// </summary>
        private void SetEntyVisibleAttributes(EntityPack uptEnty, Dictionary<string, bool> visibleMap)
        {
            if (visibleMap.ContainsKey("Name")) uptEnty.UpdateVisibleAttributes("Name", visibleMap["Name"]);
            if (visibleMap.ContainsKey("HarnessCode")) uptEnty.UpdateVisibleAttributes("HarnessCode", visibleMap["HarnessCode"]);
            if (visibleMap.ContainsKey("CSA")) uptEnty.UpdateVisibleAttributes("CSA", visibleMap["CSA"]);
            if (visibleMap.ContainsKey("Color")) uptEnty.UpdateVisibleAttributes("Color", visibleMap["Color"]);
            // The map key "OptionCode" sets the entity attribute named "Option"; every other key
            // uses the same name on both sides.
            if (visibleMap.ContainsKey("OptionCode")) uptEnty.UpdateVisibleAttributes("Option", visibleMap["OptionCode"]);
            if (visibleMap.ContainsKey("Material")) uptEnty.UpdateVisibleAttributes("Material", visibleMap["Material"]);
            if (visibleMap.ContainsKey("Description")) uptEnty.UpdateVisibleAttributes("Description", visibleMap["Description"]);
        }

        /// <summary>
        /// Closes the form and pumps pending messages once, so the close is processed before the
        /// handler returns.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// Loads the first sheet of an .xls or .xlsx file into new connector and wire tables. It
        /// checks the title and header rows first, binds both grids, and enables validation only
        /// after the whole sheet has been read.
        /// </summary>
        private void bntOpenFile_Click(object sender, EventArgs e)
        {
            btnValidationChk.Enabled = false;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Excel Files|*.xls;*.xlsx";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                // The tables are replaced, not cleared, so a failed load keeps the grids on their
                // previous data while validation stays disabled.
                connectorTableData = new DataTable();
                wireTableData = new DataTable();
                connectorTableData.Columns.Add("NAME", typeof(string));
                connectorTableData.Columns.Add("PARTNO", typeof(string));
                connectorTableData.Columns.Add("REMARK", typeof(string));
                // Rows are filled by column index, so this column order must stay in step with the
                // cell mapping below. RESULT and ReasonForFailure stay empty until FillPartNo
                // resets them.
                wireTableData.Columns.Add("PartNo", typeof(string));
                wireTableData.Columns.Add("HARN", typeof(string));
                wireTableData.Columns.Add("WIRE", typeof(string));
                wireTableData.Columns.Add("SQUA", typeof(float));
                wireTableData.Columns.Add("COL", typeof(string));
                wireTableData.Columns.Add("MAT", typeof(string));
                wireTableData.Columns.Add("FROM_CONNECTOR", typeof(string));
                wireTableData.Columns.Add("PIN_ID1", typeof(string));
                wireTableData.Columns.Add("TO_CONNECTOR", typeof(string));
                wireTableData.Columns.Add("PIN_ID2", typeof(string));
                wireTableData.Columns.Add("APPCODE", typeof(string));
                wireTableData.Columns.Add("REMARKS", typeof(string));
                wireTableData.Columns.Add("RESULT", typeof(bool));
                wireTableData.Columns.Add("ReasonForFailure", typeof(string));

                string filePath = openFileDialog.FileName;
                try
                {
                    IWorkbook workbook;
                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // The extension is compared case-insensitively. Only ".xls" uses
                        // HSSFWorkbook, and every other file is opened as .xlsx.
                        if (string.Equals(Path.GetExtension(filePath), ".xls", StringComparison.OrdinalIgnoreCase))
                            workbook = new HSSFWorkbook(stream);
                        else
                            workbook = new XSSFWorkbook(stream);
                    }
                    // Only the first worksheet is read.
                    ISheet sheet = workbook.GetSheetAt(0);
                    if (!ExcelFormatCheck(sheet))
                    {
                        MessageBox.Show("The file contents do not match the format required by the program.", "File format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // 1, 2행은 제목과 헤더
                    for (int rowIndex = 2; rowIndex <= sheet.LastRowNum; rowIndex++)
                    {
                        // Rows missing from the sheet come back as null and are skipped.
                        IRow row = sheet.GetRow(rowIndex);
                        if (row == null)
                            continue;

                        // A row supplies a connector when cells 0 and 1 exist, even if they are
                        // blank. One row can supply both a connector and a wire.
                        if (row.GetCell(0) != null && row.GetCell(1) != null)
                        {
                            DataRow connectorRow = connectorTableData.NewRow();
                            connectorRow[0] = row.GetCell(0).ToString();
                            connectorRow[1] = row.GetCell(1).ToString();
                            connectorRow[2] = GetCellText(row, 2);
                            connectorTableData.Rows.Add(connectorRow);
                        }
                        // A wire needs cells WIRE, FROM_CONNECTOR, PIN_ID1, TO_CONNECTOR and
                        // PIN_ID2 to exist. Cells 4, 5 and 8–15 may be missing and become empty
                        // strings.
                        if (row.GetCell(6) != null && row.GetCell(10) != null && row.GetCell(11) != null && row.GetCell(12) != null && row.GetCell(13) != null)
                        {
                            DataRow wireRow = wireTableData.NewRow();
                            wireRow[0] = GetCellText(row, 4);
                            wireRow[1] = GetCellText(row, 5);
                            wireRow[2] = GetCellText(row, 6);
                            // SQUA is parsed with the current culture. A bad or missing value
                            // shows a message, leaves SQUA empty, and the row is still added.
                            try
                            {
                                wireRow[3] = float.Parse(row.GetCell(7).ToString());
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK);
                            }
                            // Cells 8–15 fill table columns 4–11: cell 8 is COL in column 4 and
                            // cell 15 is REMARKS in column 11.
                            for (int col = 8; col <= 15; col++)
                                wireRow[col - 4] = GetCellText(row, col);
                            wireTableData.Rows.Add(wireRow);
                        }
                    }
                    // The grids are bound only after every row has been read, so a format failure
                    // or read error leaves them unchanged.
                    WireListGrid.DataSource = wireTableData;
                    gridConnector.DataSource = connectorTableData;
                    btnValidationChk.Enabled = true;
                }
                catch (IOException ex)
                {
                    // Only IOException is caught here, for example when the file is locked; the
                    // error caption comes from the design's localizer.
                    Localization.MenuLocalizer localizer = App.ActiveDesign.App.Localizer;
                    XtraMessageBox.Show(ex.Message, localizer.GetCaption(LocalizationPackage.MenuStrings.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a missing cell, otherwise the cell's ToString text.
        /// </summary>
        private static string GetCellText(IRow row, int index)
        {
            ICell cell = row.GetCell(index);
            return cell == null ? "" : cell.ToString();
        }

        /// <summary>
        /// Accepts the sheet only if row 0 has "connector" in cell 0 and "wire" in cell 4, and row
        /// 1 holds the sixteen expected headers in order. All comparisons ignore case and
        /// surrounding spaces, and columns after the sixteenth are not checked.
        /// </summary>
        private bool ExcelFormatCheck(ISheet sheet)
        {
            IRow titleRow = sheet.GetRow(0);
            IRow headerRow = sheet.GetRow(1);
            if (titleRow == null || headerRow == null)
                return false;
            if (titleRow.GetCell(0) == null || !titleRow.GetCell(0).ToString().ToLower().Equals("connector"))
                return false;
            if (titleRow.GetCell(4) == null || !titleRow.GetCell(4).ToString().ToLower().Equals("wire"))
                return false;

            // Index 3 is the blank separator column between the connector and wire blocks, so its
            // header cell must be empty or missing.
            string[] headers = new string[] { "Name", "PartNo", "REMARKS", "", "PartNo", "HARN", "WIRE", "SQUA", "COL", "MAT", "FROM_CONNECTOR", "PIN_ID1", "TO_CONNECTOR", "PIN_ID2", "APPCODE", "REMARKS" };
            for (int i = 0; i < headers.Length; i++)
            {
                string cellText = GetCellText(headerRow, i);
                if (!headers[i].Trim().ToLower().Equals(cellText.Trim().ToLower()))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the bundled template from the HelpFile\ReferenceExcel folder under the startup
        /// path to a location the user picks. A missing template is reported before the dialog
        /// opens.
        /// </summary>
        private void btnSaveTemplateFile_Click(object sender, EventArgs e)
        {
            string templatePath = new DirectoryInfo(Application.StartupPath).ToString() + "\\HelpFile\\ReferenceExcel\\ConWireListTemplate.xlsx";
            if (!File.Exists(templatePath))
            {
                MessageBox.Show("File not found: " + templatePath, "File not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Save Template File";
                saveFileDialog.Filter = "Excel Files|*.xlsx";
                saveFileDialog.FileName = "ConWireListTemplate.xlsx";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Overwrites the target file. SaveFileDialog asks before replacing an
                        // existing file by default, so the overwrite has already been confirmed.
                        File.Copy(templatePath, saveFileDialog.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("An error occurred while copying the file. " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void frmWireList_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.SuppressFinalize(this);
        }
    }
}
