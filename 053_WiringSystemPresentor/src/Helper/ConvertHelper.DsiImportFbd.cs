/*
 * Imports a DSI file into an open harness design and rebuilds it as a functional block diagram,
 * with small string-to-number helpers alongside. DSI_Import_FBD runs the steps in order. First it
 * parses the file. Then it turns each DSI segment into node figures and a segment, using
 * setNodeFig so shared nodes are reused. Next it places a scaled, mirrored library symbol for each
 * connector found in the cache database. Finally it saves the wire and part lists to the design's
 * revision and builds circuit blocks. setNodeFig reads the shared nodeLyr and nRadius, so
 * DSI_Import_FBD must set both before the segment loop.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Report.Data;
using DevExpress.XtraTreeList;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
// using WiringSystem.Model.Info; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.UserControls; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using GuiLabs.Undo;
using WiringSystem.Presentor.Management;
// using WiringSystem.Model.Routes; (no file declares this namespace)
// using WiringSystem.Presentor.Routing; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
// using WiringSystem.Presentor.Gui.DrawingTool; (no file declares this namespace)
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.CompositeAction;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        public static IHarnessDesign DSI_Import_FBD(IHarnessDesign design, DevExpress.XtraTreeList.TreeList tl_Circuit, CacheDB cacheDB)
        {
            List<GuiLabs.Undo.AbstractAction> createdActions = new List<GuiLabs.Undo.AbstractAction>();
            // Sets the shared node layer that setNodeFig adds new node circles to. It must run
            // before any call to setNodeFig.
            nodeLyr = AppHelper.GetLayer(design, HarnessLayerType.Node);
            ILayer wireLyr = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer annotationLyr = AppHelper.GetLayer(design, HarnessLayerType.Annotation);

            // Sets the shared radius that setNodeFig uses for every new node circle created during
            // this import.
            nRadius = AppHelper.GetNodeRadius(design);

            OpenFileDialog open = new OpenFileDialog { Filter = "DSI 파일 (*.dsi)|*.dsi|모든 파일 (*.*)|*.*", Title = "" };
            open.ShowDialog();
            // A cancelled dialog leaves FileName empty, so the method returns null before it
            // changes the design or shows the wait form.
            if (string.IsNullOrEmpty(open.FileName)) return null;

            // Closes any wait form that is already open, so only the import's loading panel is
            // shown.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("DSI Import...");

            // Every early exit below closes the wait form before showing its message and returning
            // null, and each runs before the design is changed. The messages say that no circuit
            // data, no wire routes or no connectors were found.
            var dsiPack = DSI_Convert.getDSIdataPack(open.FileName, true);

            if (dsiPack.wireList.Count == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("DSI 파일에서 회로정보를 찾을 수 없습니다.");
                return null;
            }
            if (dsiPack.segmentList.Count == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("DSI 파일에서 와이어 경로를 찾을 수 없습니다.");
                return null;
            }
            if (dsiPack.connDic.Count == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("DSI 파일에서 커넥터를 찾을 수 없습니다.");
                return null;
            }

            // Collects library problems for each connector so the import can go on, and shows them
            // together once rendering is done.
            ErrorContainer errCon = new ErrorContainer();

            // Each DSI segment becomes a segment between two node figures. Endpoints shared by
            // several segments resolve to the same figure, because setNodeFig looks first by node
            // id and then by position.
            foreach (Segment dsi_seg in dsiPack.segmentList)
            {
                // 심볼 설정
                string startNodeid = dsi_seg.StartNodeId;
                // The Dictionary indexer throws KeyNotFoundException if a segment names a node
                // that is not in nodeDic.
                PointD startP = dsiPack.nodeDic[startNodeid];
                Pair<PointD, IFigure> startPair = setNodeFig(design, startNodeid, startP);
                string endNodeid = dsi_seg.EndNodeId;
                PointD endP = dsiPack.nodeDic[endNodeid];
                Pair<PointD, IFigure> endPair = setNodeFig(design, endNodeid, endP);

                // The topology node is keyed by the figure's UniqueName. That can differ from the
                // DSI node id when setNodeFig reused an existing figure found by position.
                Node node1 = ConvertHelper.GetNodeModelByNodeId(design, startPair.SecondItem.UniqueName);
                if (node1 == null)
                {
                    node1 = new WiringSystem.Model.Topology.Node() { Id = startPair.SecondItem.UniqueName, Category = (int)ItemCategory.Node };
                    design.Document.Topologies.AddItem(node1);
                }
                Node node2 = ConvertHelper.GetNodeModelByNodeId(design, endPair.SecondItem.UniqueName);
                if (node2 == null)
                {
                    node2 = new Node() { Id = endPair.SecondItem.UniqueName, Category = (int)ItemCategory.Node };
                    design.Document.Topologies.AddItem(node2);
                }

                LayoutUIInfo uiInfo = new LayoutUIInfo();
                // Convert.ToInt32 on a double rounds to the nearest integer, with ties going to
                // the even number. So a virtual length of 12.5 becomes 12 and 13.5 becomes 14.
                uiInfo.LayoutLength = Convert.ToInt32(dsi_seg.Properties[0].VirtualLength.Value.Component);
                uiInfo.Color = Color.White;
                Segment seg = WiringSystem.Presentor.CreationTool.CreateFBDSegmentProperty.CreateSegement(uiInfo, dsi_seg.Id);
                SegmentFigure segFigure = new SegmentFigure(startPair.FirstItem, endPair.FirstItem);
                segFigure.StrokeColor = Color.White;
                segFigure.StrokeThickness = 1f;
                segFigure.Category = (int)ItemCategory.Segment;

                // Runs once per segment and builds the nodes, the segment figure and the layout
                // info directly in the design.
                NodeWithSegmentCreation nsAction = new NodeWithSegmentCreation(design, startPair, endPair, seg, segFigure, uiInfo, false);
                nsAction.Execute();


            }

            // 커넥터 Part 저장
            Dictionary<string, ConnectorHousing> connMap = cacheDB.connMap;
            // Re-keys the cached connectors by manufacturer number. When two entries share a
            // number, the first one met is kept.
            Dictionary<string, ConnectorHousing> connDBMap = new Dictionary<string, ConnectorHousing>();
            foreach (ConnectorHousing conn in connMap.Values)
            {
                if (!connDBMap.ContainsKey(conn.ManufacturerNumber))
                    connDBMap.Add(conn.ManufacturerNumber, conn);            
            }

            // connDic maps a DSI node id to the parts placed at that node. The key is used below
            // both as a point lookup and as the connector's node.
            foreach (var item in dsiPack.connDic)
            {
                foreach (EtcPart conn in item.Value)
                {
                    List<IFigure> cavFigures = new List<IFigure>();
                    List<IFigure> sealFigures = new List<IFigure>();
                    List<IFigure> slotFigures = new List<IFigure>();

                    //심볼 설정
                    string startNodeid = item.Key;
                    PointD startP = dsiPack.nodeDic[startNodeid];
                    IFigure figInsPoint = GetFigureInDesignByNodePt(design, startP, 0.5, false);

                    Node node = design.Document.Topologies.FindItem<Node>(startNodeid);

                    FBDConnectorUIInfo fbdConnInfo = new FBDConnectorUIInfo();

                    // A connector with no manufacturer number, or one not found in the library, is
                    // logged and skipped. Skipping it leaves no partial figures behind.
                    if (string.IsNullOrEmpty(conn.ManufacturerNumber) || !connDBMap.ContainsKey(conn.ManufacturerNumber))
                    {
                        errCon.AddError(CheckerType.Library, conn.Name, "커넥터 정보를 찾을 수 없습니다.(" + conn.ManufacturerNumber + ")");
                        continue;
                    }

                    fbdConnInfo.LocationName = conn.Name;
                    fbdConnInfo.SeriesName = conn.Description;
                    fbdConnInfo.ConnDBInfo = connDBMap[conn.ManufacturerNumber];
                    fbdConnInfo.Option = string.Empty;

                    // The symbol container is looked up by the library connector's SymbolId. If it
                    // is missing, the error is logged and the connector is skipped.
                    var fc = FBDHelper.GetFigureContainer(fbdConnInfo.ConnDBInfo.SymbolId);
                    if (fc == null)
                    {
                        errCon.AddError(CheckerType.Library, conn.Name, "커넥터 심볼을 찾을 수 없습니다.(" + conn.ManufacturerNumber + ")");
                        continue;
                    }

                    // Figures tagged "Slot" go to the slot group and all others to the cavity
                    // group. Every figure is mirrored about the X axis at 0 after its bound boxes
                    // are refreshed.
                    foreach (var sf in fc.DefaultFigures)
                    {
                        sf.SetBoundBoxes();
                        if (sf.Tag as string == "Slot")
                            slotFigures.Add( sf.Mirror(Axis.X, 0) );
                        else
                            cavFigures.Add( sf.Mirror(Axis.X, 0) );
                    }

                    // Only the first layer named "Annotation" is searched, and only its seal-text
                    // figures are kept. The view handler is needed to measure text before the
                    // bound boxes can be set.
                    foreach (ILayer lyr in fc.Layers)
                    {
                        if (!lyr.Name.Equals("Annotation")) continue;
                        foreach (IFigure ftf in lyr.Figures)
                        {
                            if (!ftf.Category.Equals(HarnessFigureCategory.SymbolSealText)) continue;
                            FigureItemUtil.SetTextBoundBoxes(ftf, design.Presentor.View.ViewHandler);
                            sealFigures.Add( ftf.Mirror( Axis.X, 0) );
                        }
                        break;
                    }


                    // All three groups are scaled around the center of the cavity group's fit box,
                    // so they shrink together and keep their layout.
                    CompoundFigure cfTemp = new CompoundFigure(cavFigures);
                    for (int i = 0; i < cavFigures.Count; i++)
                    {
                        cavFigures[i] = cavFigures[i].ScaleAt(0.6f, new PointD(cfTemp.FitBox.CenterX, cfTemp.FitBox.CenterY));
                    }

                    for (int i = 0; i < sealFigures.Count; i++)
                    {
                        sealFigures[i] = sealFigures[i].ScaleAt(0.6f, new PointD(cfTemp.FitBox.CenterX, cfTemp.FitBox.CenterY));
                    }

                    for (int i = 0; i < slotFigures.Count; i++)
                    {
                        slotFigures[i] = slotFigures[i].ScaleAt(0.6f, new PointD(cfTemp.FitBox.CenterX, cfTemp.FitBox.CenterY));
                    }

                    // Seal texts are then scaled again around their own centers. Their net size is
                    // 0.6 × 1.2 = 0.72 of the symbol's size, while their positions stay at 0.6.
                    for (int i = 0; i < sealFigures.Count; i++)
                    {
                        sealFigures[i] = sealFigures[i].ScaleAt(1.2f, new PointD(sealFigures[i].FitBox.CenterX, sealFigures[i].FitBox.CenterY));
                    }

                    PointD centerPt = new PointD();
                    CompoundFigure moveFigure = new CompoundFigure(cavFigures);
                    // The connector's target center comes from the node point, the cavity group's
                    // height and the angle of the segment at this node, converted to radians.
                    double nodeAngle = FBDHelper.SegmentAngleByNodeId(design, startNodeid);
                    if (nodeAngle <= 0)
                        centerPt = startP;
                    centerPt = GeometryUtil.GetRotatePoint(startP, moveFigure.FitBox.Height, MathUtil.DegreeToRadian(nodeAngle));

                    // The vector from the cavity group's fit-box center to centerPt is applied to
                    // cavities, seals and slots alike, so the three groups keep their relative
                    // positions.
                    foreach (IFigure cf in cavFigures)
                    {
                        cf.Move(new Vector2D(centerPt.X - moveFigure.FitBox.CenterX, centerPt.Y - moveFigure.FitBox.CenterY));
                        cf.SetBoundBoxes();
                    }

                    foreach (IFigure cf in sealFigures)
                    {
                        cf.Move(new Vector2D(centerPt.X - moveFigure.FitBox.CenterX, centerPt.Y - moveFigure.FitBox.CenterY));
                    }

                    foreach (IFigure cf in slotFigures)
                    {
                        cf.Move(new Vector2D(centerPt.X - moveFigure.FitBox.CenterX, centerPt.Y - moveFigure.FitBox.CenterY));
                        cf.SetBoundBoxes();
                    }

                    // Builds the connector at the DSI node id from the three prepared figure
                    // groups and the library info.
                    ConnectorCreation ccAction = new ConnectorCreation(design, fbdConnInfo, cavFigures, slotFigures, sealFigures, startNodeid, "Connector");
                    ccAction.Execute();

                }
            }

            // The parsed wire and part lists replace the revision's lists and are written to the
            // project database before the circuit blocks are built.
            Revision rev = HarnessProjectHelper.GetRevisionByDesignId(design.Id);
            rev.WireList = dsiPack.wireList;
            rev.PartList = dsiPack.partList;
            string projAddr = HarnessAppSettings.ProjectAddress;
            MongoRepository<Revision> repo = new MongoRepository<Revision>(projAddr);
            repo.Update(rev);

            // Circuit blocks are created from the whole cached connector map, not only from the
            // connectors placed above.
            CircuitBlockCreation circuitAction = new CircuitBlockCreation(design, connMap);
            circuitAction.Execute();

            // Refreshes the circuit tree from the updated revision, then redraws the view.
            HarnessProjectHelper.InitCircuitTree(tl_Circuit, design, rev);
            design.Presentor.View.RenderAll(true);
            design.Presentor.View.RestoreSelectionMode();

            SplashScreenManager.CloseForm();

            // The error form opens only when at least one library error was recorded. The design
            // is still returned either way.
            if (errCon._Errors[CheckerType.Library].Count() > 0)
            {
                Report.FrmBomError frmLibErr = new Report.FrmBomError();
                frmLibErr.SetErrInfoInListView(errCon._Errors);
                frmLibErr.Show();
            }
           
            return design;
        }


        /// <summary>
        /// Resolves a DSI node to a point and a figure in three steps. It first looks for a figure
        /// whose id matches, then for any figure within 0.5 of the point. Only if both fail does it
        /// create a new circle on the node layer, named by the node id.
        /// </summary>
        static Pair<PointD, IFigure> setNodeFig(IHarnessDesign m_Design, string nodeID, PointD lPt)
        {
            Pair<PointD, IFigure> pair;

            IFigure fig = GetFigureInDesignByNodeId(m_Design, nodeID);
            if (fig != null)
                pair = new Pair<PointD, IFigure>(new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY), fig);
            else
            {
                IFigure fig_n;
                IFigure fig_tmp = GetFigureInDesignByNodePt(m_Design, lPt, 0.5, false);
                if (fig_tmp != null)
                    fig_n = fig_tmp;
                else
                {
                    fig_n = new FillCircleFigure(new PointD(lPt.X, lPt.Y), nRadius, Color.MediumTurquoise);
                    fig_n.UniqueName = nodeID;
                    fig_n.Category = (int)ItemCategory.Node;
                    nodeLyr.AddFigure(fig_n);
                }
                // A figure found by position, and a new circle, are both paired with the DSI point
                // lPt itself.
                pair = new Pair<PointD, IFigure>(lPt, fig_n);
            }
            return pair;
        }

        /// <summary>
        /// Moves p1 back along the p1→p2 direction by a distance that weights width and height by
        /// how horizontal or vertical the segment is. For example, width 20, height 10, p1 (0,0)
        /// and p2 (30,10) give 15 + 2.5, so the move is −(17.5/2 + 10) = −18.75. When p1 equals p2,
        /// both ratios are 0/0, which is NaN.
        /// </summary>
        static PointD connInsPoint(double width, double height, PointD p1, PointD p2)
        {
            PointD insPt = new PointD();

            double tmpAngle = GeometryUtil.GetAngle(p1, p2);
            double tmpRadian = MathUtil.DegreeToRadian(tmpAngle);

            double tmpX = Math.Abs(p1.X - p2.X);
            double tmpY = Math.Abs(p1.Y - p2.Y);

            double movdWidth = width * (tmpX / (tmpX + tmpY));
            double movdHeight = height * (tmpY / (tmpX + tmpY));

            double moveValue = ((movdWidth + movdHeight) / 2 + 10) * -1;

            insPt = GeometryUtil.GetRotatePoint(p1, moveValue, tmpRadian);

            return insPt;
        }

        static List<IFigure> LoadTubeSymbol(string symbolId)
        {
            // The symbol id names a symbol-manager entry. That entry's SymbolId then leads to the
            // stored symbol, and the method returns null when no symbol is found.
            var bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Id.Equals(symbolId));
            var bsymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
            if (bsymbol == null) return null;

            // TypeNameHandling.Objects brings back the concrete figure types named in the stored
            // JSON, which the IFigureContainer interface alone cannot supply.
            var figContainer = JsonConvert.DeserializeObject<IFigureContainer>(bsymbol.Content, new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Objects,                
            });

            return new List<IFigure>(figContainer.DefaultFigures);
        }

        /// <summary>
        /// 문자열 Int으로 변환
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static Int32 StrToInt(String strValue)
        {
            // A null argument throws at Replace. Commas and percent signs are stripped first, so
            // "1,234%" is read as 1234.
            strValue = strValue.Replace(",", "");
            strValue = strValue.Replace("%", "");

            if (String.IsNullOrEmpty(strValue))
                return 0;

            int DoubleToInt = 0;
            // Parses through StrToDouble, then rounds ties to even, so "2.5" gives 2. Overflow or
            // bad input is caught and gives 0.
            try { DoubleToInt = Convert.ToInt32(ConvertHelper.StrToDouble(strValue)); }
            catch { }

            return DoubleToInt;
        }

        public static Double StrToDouble(String strValue)
        {
            strValue = strValue.Replace(",", "");
            strValue = strValue.Replace("%", "");

            if (String.IsNullOrEmpty(strValue))
                return 0;

            double StrToDouble = 0.0;
            try { StrToDouble = Convert.ToDouble(strValue); }
            catch { }

            return StrToDouble;
        }
    }
}
