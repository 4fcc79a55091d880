/*
 * Builds an overall harness layout from a LayoutInfo graph of node ids and segment lengths, then
 * attaches connectors and clips to the nodes it drew. Do refuses to run when any of the layout's
 * node ids already exists as a node figure on the overall layout layer. CreateLayout walks the
 * node ids in list order and places each node reached from an earlier one along a free, evenly
 * spaced direction. It commits each segment, with its node figures, connectivity glue and length
 * text, as its own command. The node figures it creates are kept in _nodeFigureList, which
 * CreateConnector later reads to add connectors at single-segment nodes and clips where LayoutInfo
 * lists them, all in one final command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Pair; (no file declares this namespace)
// using Lemonade.CadSystemInterface; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Entity.MFG.W2W; (no file declares this namespace)
// using CircuitDesignPackage.Entity.MFG.WtH; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
// using CircuitDesignPackage.Layout; (no file declares this namespace)
using CircuitDesignPackage.Setting;

using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Helper.Query; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Layout; (no file declares this namespace)
// using CircuitDesignPresentor.Schematic.Connector; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;

using GuiLabs.Undo;
// using Lemonade.CadSystemInterface.Figure; (no file declares this namespace)
// using static CircuitDesignPackage.Report.ReportQueries.LayoutQueryForMFG; (no file declares this class)
// using CircuitDesignPackage.Util; (no file declares this namespace)
using System.Windows.Forms;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using CircuitDesignPackage.Report;
using NetDataPkg.NewLibData;
using DevExpress.XtraBars;
using CircuitDesignPresentor.Create.MFG;
// using CircuitDesignPackage.Entity.PackageMetaData.MFG; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.LibraryService; (no file declares this namespace)
using Lemonade;

namespace CircuitDesignPresentor.Create.MFG
{
    public class LayoutCreator
    {
        IApp _app = null;
        ICircuitDesign _design = null;

        EntityOperationInfo _eoi = null;
        LayoutInfo _layoutInfo = null;
        /// <summary>
        /// Placed coordinate per node id. The first node is seeded here, and a node is laid out as
        /// a start point only once it is in this map. The first position recorded for a node is the
        /// one kept.
        /// </summary>
        Dictionary<string, PointD> _nodePointMap = new Dictionary<string, PointD>();
        /// <summary>
        /// Every segment drawn so far. ExistSegment reads it to avoid drawing a pair twice, and
        /// GetVector reads it to find the directions already taken at a node.
        /// </summary>
        List<SegmentInfo> _segmentList = new List<SegmentInfo>();
        /// <summary>
        /// Each node figure that was added to the design, added once when its connectivity is first
        /// created; CreateConnector iterates this list.
        /// </summary>
        List<FillCircleFigure> _nodeFigureList = new List<FillCircleFigure>();
        /// <summary>
        /// Ids of nodes whose connectivity has already been created, so later segments clone and
        /// update it instead of creating it again.
        /// </summary>
        List<string> _glueList = new List<string>();        //node가 Glue 되었는지 여부

        List<string> _noneWireList = new List<string>();
        List<string> _noneConnList = new List<string>();

        /// <summary>
        /// Records a drawn segment by its end node ids and its figure, whose X1/Y1 lies at
        /// fromNodeId and X2/Y2 at toNodeId.
        /// </summary>
        class SegmentInfo
        {
            public string fromNodeId;
            public string toNodeId;
            public SegmentFigure segmentFig;

            public SegmentInfo(string fromNodeId, string toNodeId, SegmentFigure segmentFig)
            {
                this.fromNodeId = fromNodeId;
                this.toNodeId = toNodeId;
                this.segmentFig = segmentFig;
            }
        }

        public LayoutCreator(IApp app, LayoutInfo layoutInfo)
        {
            _eoi = new EntityOperationInfo();
            _glueList = new List<string>();
            _segmentList = new List<SegmentInfo>();
            _nodeFigureList = new List<FillCircleFigure>();
            _app = app;
            _design = app.ActiveDesign;
            _layoutInfo = layoutInfo;
        }

        /// <summary>
        /// CreateConnector reads _nodeFigureList, which CreateLayout fills, so the two must run in
        /// this order.
        /// </summary>
        public void Do()
        {
            if (DesignCheck())
            {
                CreateLayout();
                CreateConnector();
            }
        }

        /// <summary>
        /// Returns false as soon as any NODE figure on the overall layout layer has a unique name
        /// that LayoutInfo also lists, so existing nodes are not drawn over. Null figures are
        /// skipped, and an empty layer passes.
        /// </summary>
        private bool DesignCheck()
        {
            List<MFGWireData> wrList = ReportQueries.FindWireList<MFGWireData>(_design).ToList();
            List<MFGConnectorData> cnnList = ReportQueries.FindConnectorList<MFGConnectorData>(_design).ToList();

            ILayer layoutLayer = AppHelper.GetLayer(_design, MfgLayerCategory.OVERAL_LAYOUT);
            List<IFigure> schemFigList = layoutLayer.Figures.ToList();
            foreach (var fig in schemFigList)
            {
                if (fig == null) continue;
                else if (fig.Category == SchematicSymbolType.NODE)
                {
                    if (_layoutInfo.GetNodeIds().Contains(fig.UniqueName))
                        return false;
                }
            }

            return true;
        }

        private void CreateLayout()
        {
            // Seed coordinate for the first node id; every other position is derived from it as a
            // direction times a segment length.
            PointD initPoint = new PointD(450, 400);

            List<string> layoutInfoNodeIds = _layoutInfo.GetNodeIds();
            if (layoutInfoNodeIds.Count == 0)
                return;

            _nodePointMap.Add(layoutInfoNodeIds[0], initPoint);

            // Ids not yet reached from a placed node are skipped and never serve as a start point.
            // For example, ids [A, C, B] with segments A-B and B-C place B from A, skip C's turn,
            // then place C from B.
            foreach (string fromNodeId in layoutInfoNodeIds)
            {
                if (_nodePointMap.ContainsKey(fromNodeId))
                    initPoint = _nodePointMap[fromNodeId];
                else
                    continue;
                List<Tuple<string, double>> tupleList = _layoutInfo.GetSegment(fromNodeId);
                // One evenly spaced unit direction per segment of this node, e.g. four segments
                // give 0°, 90°, 180° and 270°.
                List<Vector2D> vector = GenerateDirectionVector(tupleList.Count);

                string ni = fromNodeId;
                double radius = AppHelper.GetNodeRadius(_design);
                NodeCreationInfo nci = new NodeCreationInfo(_design.Project.Setting);
                nci.Circle = new Circle(initPoint.X, initPoint.Y, radius);
                // Figure for the start node at its mapped point; it is added to the design only if
                // this node's connectivity turns out to be new below.
                FillCircleFigure _nodeF = new FillCircleFigure(nci.Circle, nci.NodeColor)
                {
                    StrokeColor = nci.NodeColor,
                    Category = SchematicSymbolType.NODE,
                    UniqueName = ni,
                    Tag = string.Empty,
                };

                for (int i = 0; i < tupleList.Count; i++)
                {
                    _eoi = new EntityOperationInfo();

                    SchmConn fromSchmCvty = null;
                    SchmConn fromSchmCvtyClone = null;
                    SchmConn toSchmCvty = null;
                    SchmConn toSchmCvtyClone = null;
                    GluePoint gluePoint = new GluePoint();

                    string toNodeId = tupleList[i].Item1;
                    
                    double length = tupleList[i].Item2;

                    // A pair already drawn from either end is skipped, so a segment listed under
                    // both of its nodes is drawn once.
                    if (ExistSegment(ni, toNodeId) == true)
                        continue;

                    // Because each drawn segment is appended to _segmentList before the next
                    // iteration, consecutive segments of this node get different directions. For
                    // example, from (450, 400) with direction (1, 0) and length 10, the end node
                    // lands at (460, 400).
                    Vector2D vec = GetVector(ni, vector);
                    double toX = initPoint.X + (vec.X * length);
                    double toY = initPoint.Y + (vec.Y * length);

                    NodeCreationInfo nci1 = new NodeCreationInfo(_design.Project.Setting);
                    nci1.Circle = new Circle(toX, toY, radius);
                    FillCircleFigure _nodeF1 = new FillCircleFigure(nci1.Circle, nci1.NodeColor)
                    {
                        StrokeColor = nci1.NodeColor,
                        Category = SchematicSymbolType.NODE,
                        UniqueName = toNodeId,
                        Tag = string.Empty,
                    };
                    //segment에 연결된 node id 임시 작성
                    if (!_nodePointMap.ContainsKey(toNodeId))//중복 생성 방지
                        _nodePointMap.Add(toNodeId, new PointD(toX, toY));

                    //segment color/size 값
                    SystemVariables systemVariable = FindSettings.SystemVariableConvertor(SchematicSymbolType.WIRE);
                    // Colour, pen width and dash style all come from the project's WIRE line
                    // settings.
                    Color clr = FindSettings.LineColor(_app.ActiveDesign.Project.Setting, systemVariable.ToString());
                    PenDecoration penDecoration = FindSettings.LineStyle(_app.ActiveDesign.Project.Setting, systemVariable.ToString());
                    DashStyle dashStyle = SettingUtility.GetDashStyle((short)penDecoration.LinePattern);

                    //segment
                    WhtBundle segmentE = new WhtBundle();                    
                    segmentE.Length = length;

                    SegmentFigure segmentF = new SegmentFigure(initPoint, new PointD(toX, toY));
                    // The segment figure takes the new bundle model's id, which its connectivity
                    // and both glue elements also reference.
                    segmentF.UniqueName = segmentE.Id;

                    //segment color/size/category 지정
                    segmentF.StrokeColor = clr;
                    segmentF.SetStrokeStyle(new PenStyle()
                    {
                        Color = clr,
                        Width = penDecoration.LineThickness
                    });
                    segmentF.StrokeDashStyle = dashStyle;
                    segmentF.Category = SchematicSymbolType.WIRE;

                    //segment conn
                    string subGroupInfo = string.Empty;
                    SchmConn sgc = new SchmConn(segmentF.UniqueName, null, EntityType.WIRE);

                    //fromNodeId와 연결된 node
                    if (_glueList.Contains(ni))
                    {
                        // A node already in _glueList has connectivity in the design from an
                        // earlier command. Its clone gets the new START glue, and the pair is
                        // queued as an update.
                        fromSchmCvty = FindQueries.Schm(_design, ni);
                        fromSchmCvtyClone = new SchmConn(fromSchmCvty);
                        gluePoint = new GluePoint();
                        gluePoint.AddGlue(new GlueElement() { GluePointType = PointType.START, SchemSegmentId = segmentF.UniqueName });
                        fromSchmCvtyClone.GluePoints.Add(gluePoint);
                    }
                    else
                    {
                            // First use of this node: new connectivity carrying the START glue,
                            // and the id is recorded so later segments take the update path.
                            fromSchmCvty = new SchmConn(ni, null, EntityType.NODE);
                            gluePoint = new GluePoint();
                            gluePoint.AddGlue(new GlueElement() { GluePointType = PointType.START, SchemSegmentId = segmentF.UniqueName });
                            fromSchmCvty.GluePoints.Add(gluePoint);
                            _glueList.Add(ni);
                    }
                    //toNodeId와 연결된 node
                    if (_glueList.Contains(toNodeId))
                    {
                        // Same choice for the end node, with an END glue.
                        toSchmCvty = FindQueries.Schm(_design, toNodeId);
                        toSchmCvtyClone = new SchmConn(toSchmCvty);
                        gluePoint = new GluePoint();
                        gluePoint.AddGlue(new GlueElement() { GluePointType = PointType.END, SchemSegmentId = segmentF.UniqueName });
                        toSchmCvtyClone.GluePoints.Add(gluePoint);
                    }
                    else
                    {
                            toSchmCvty = new SchmConn(toNodeId, null, EntityType.NODE);
                            gluePoint = new GluePoint();
                            gluePoint.AddGlue(new GlueElement() { GluePointType = PointType.END, SchemSegmentId = segmentF.UniqueName });
                            toSchmCvty.GluePoints.Add(gluePoint);
                            _glueList.Add(toNodeId);
                    }

                    //segment와 node 연결 정보
                    sgc.AddMatchId(fromSchmCvty);
                    // The segment connectivity references both node connectivities, which links
                    // the wire to its two nodes.
                    sgc.AddMatchId(toSchmCvty);
                    _segmentList.Add(new SegmentInfo(ni, toNodeId, segmentF));

                    _eoi.CreateModels.Add(segmentE);
                    // A node figure is queued only together with new connectivity, which keeps
                    // each node drawn once; an already glued node just has its connectivity
                    // updated.
                    if (fromSchmCvtyClone == null)
                    {
                        _eoi.CreateSchemCvties.Add(fromSchmCvty);
                        _eoi.CreateFigures.Add(new Pair<IFigure, string>(_nodeF, MfgLayerCategory.OVERAL_LAYOUT.ToString()));
                        _nodeFigureList.Add(_nodeF);
                    }
                    else
                        _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>() { FirstItem = fromSchmCvty, SecondItem = fromSchmCvtyClone });
                    
                    if (toSchmCvtyClone == null)
                    {
                        _eoi.CreateSchemCvties.Add(toSchmCvty);
                        _eoi.CreateFigures.Add(new Pair<IFigure, string>(_nodeF1, MfgLayerCategory.OVERAL_LAYOUT.ToString()));
                        _nodeFigureList.Add(_nodeF1);
                    }
                    else
                        _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>() { FirstItem = toSchmCvty, SecondItem = toSchmCvtyClone });
                    _eoi.CreateSchemCvties.Add(sgc);
                    _eoi.CreateFigures.Add(new Pair<IFigure, string>(segmentF, MfgLayerCategory.OVERAL_WIRING.ToString()));

                    string Length = segmentE.Length.ToString();
                    // Adds a "Length" text for the segment, positioned from the segment's fit box.
                    MFGTextCreator mfgTextCreator = new MFGTextCreator(_app.ActiveDesign, sgc, segmentF.FitBox, "Length", 0);
                    _eoi.TextActions.AddRange(mfgTextCreator.CreateActions(Length));

                    // Each segment runs as its own command, so a node recorded in _glueList
                    // already exists in the design when a later segment looks it up through
                    // FindQueries.Schm.
                    CircuitComponentCreation cmd = new CircuitComponentCreation(_app.ActiveDesign, _eoi);
                    cmd.Execute();

                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }

                
            }
        }

        /// <summary>
        /// Gathers the unit directions of segments already at fromNodeId, reversed for segments
        /// ending there. Returns the first candidate that differs from all of them after rounding
        /// both components to 5 decimals, which absorbs floating error. If every candidate is
        /// taken, it falls back to vecList[0]. Example: B reached from A along (1, 0) has taken
        /// (-1, 0); with candidates (1, 0) and (-1, 0), (1, 0) is returned.
        /// </summary>
        private Vector2D GetVector(string fromNodeId, List<Vector2D> vecList)
        {
            List<Vector2D> filterList = new List<Vector2D>();

            foreach (SegmentInfo segmentInfo in _segmentList)
            {
                if (segmentInfo.fromNodeId == fromNodeId)
                {
                    Vector2D vec2D = new Vector2D();
                    vec2D.X = segmentInfo.segmentFig.X2 - segmentInfo.segmentFig.X1;
                    vec2D.Y = segmentInfo.segmentFig.Y2 - segmentInfo.segmentFig.Y1;

                    vec2D.ToNormalize();

                    filterList.Add(vec2D);
                }
                if (segmentInfo.toNodeId == fromNodeId)
                {
                    Vector2D vec2D = new Vector2D();
                    vec2D.X = segmentInfo.segmentFig.X1 - segmentInfo.segmentFig.X2;
                    vec2D.Y = segmentInfo.segmentFig.Y1 - segmentInfo.segmentFig.Y2;

                    vec2D.ToNormalize();

                    filterList.Add(vec2D);
                }
            }

            foreach (var vec in vecList)
            {
                bool filter = false;
                foreach (var filterVec in filterList)
                {
                    if (Math.Round(vec.X, 5) == Math.Round(filterVec.X, 5)
                        && Math.Round(vec.Y, 5) == Math.Round(filterVec.Y, 5))
                        filter = true;
                }

                if (filter)
                    continue;
                return vec;
            }
            return vecList[0];
        }
        /// <summary>
        /// Collects connector and clip operations for the created node figures into one
        /// EntityOperationInfo, executes them as a single command, then refreshes the MFG map and
        /// grid.
        /// </summary>
        private void CreateConnector()
        {
            _eoi = new EntityOperationInfo();
            BindingList<ConnectorDataGrid> connectorList = MFGHelper.LogicReportToConnectorGrid(_app.ActiveDesign);
            List<ETC> ConnectorList = MFGMemCachedLib.LibEtc.Values.ToList();
            for (int i = 0; i < _nodeFigureList.Count; i++)
            {
                List<Tuple<string, double>> tupleList = _layoutInfo.GetSegment(_nodeFigureList[i].UniqueName);
                // Only end nodes, those with exactly one segment in LayoutInfo, receive
                // connectors.
                if (tupleList.Count != 1) continue;

                Tuple<string, string> tuple = _layoutInfo.GetConnector(_nodeFigureList[i].UniqueName);
                if (tuple == null) continue;

                foreach (var item in connectorList)
                {
                    // Rows whose Used is "O" are skipped. Every remaining row whose LocationName
                    // equals the node's connector location gets its own connector, so two matching
                    // rows give two connectors at the node.
                    if (item.Used == "O") continue;

                    if (item.LocationName == tuple.Item1)
                    {
                        ConnectorCreator cnnCreator = new ConnectorCreator(_app, _nodeFigureList[i], item);
                        EntityOperationInfo eoi =  cnnCreator.Operate();
                        _eoi.Merge(eoi);
                    }
                }
            }
            //Connector 인선 이후 Clip 인선
            //Connector와 달리 Used = O 인 경우에도 생성필요
            for (int i = 0; i < _nodeFigureList.Count; i++)
            {
                Tuple<string, string> tuple = _layoutInfo.GetClip(_nodeFigureList[i].UniqueName);
                if (tuple == null) continue;

                // Clip attributes are fixed values; only the node figure differs from clip to
                // clip.
                CreateClipInfo clipInfo = new CreateClipInfo();
                clipInfo.SymbolType = "CLIP";
                clipInfo.EntityType = EntityType.MFG_CLIP_SYM;
                clipInfo.ClipCode = "";
                clipInfo.Section = string.Empty;
                clipInfo.PartNumber = "CLIP";
                clipInfo.RazorType = "CLIP";
                clipInfo.Option = string.Empty;

                ClipCreator clipCreator = new ClipCreator(_app, _nodeFigureList[i], clipInfo);
                EntityOperationInfo eoi = clipCreator.Operate();
                _eoi.Merge(eoi);

            }
            // The tree update is queued in the same EntityOperationInfo, so it runs with the
            // connector and clip creation.
            UpdateTreeAction updateTreeAction = new UpdateTreeAction(_app.ActiveDesign, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(updateTreeAction);

            MfgComponentCreation cmd = new MfgComponentCreation(_app.ActiveDesign, _eoi);
            cmd.Execute();

            _app.ActiveDesign.Presentor.View.RenderAll(true);

            MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 1);
        }

        /// <summary>
        /// Returns count unit vectors starting at angle 0 and stepping by 2π/count, e.g. count 3
        /// gives 0°, 120° and 240°. Count 0 returns an empty list, and the caller's segment loop
        /// then does not run.
        /// </summary>
        private List<Vector2D> GenerateDirectionVector(int count)
        {
            List<Vector2D> list = new List<Vector2D>();
            if (count != 0)
            {
                double diameter = 2 * Math.PI / count;
                double radian = 0;
                for (int i = 0; i < count; i++)
                {
                    double X = Math.Cos(radian);
                    double Y = Math.Sin(radian);
                    Vector2D vector = new Vector2D(X,Y);
                    vector.ToNormalize();
                    list.Add(vector);

                    radian += diameter;
                }
            }

            return list;
        }

        /// <summary>
        /// True when fni and tni are already joined by a drawn segment in either direction.
        /// </summary>
        private bool ExistSegment(string fni, string tni)
        {
            foreach (var item in _segmentList)
            {
                if (item.fromNodeId == fni && item.toNodeId == tni)
                    return true;
                if (item.fromNodeId == tni && item.toNodeId == fni)
                    return true;
            }
            return false;
        }
    }
}
