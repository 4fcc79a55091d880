using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Collection; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

// using Lemonade.Geometry.Common; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

using ZenbeNex;
using ZenbeNex.Kernel;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;

// using CircuitDesignPackage.AppDatas; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;

using CircuitDesignPresentor.Create;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;

// using CircuitDesignPresentor.Gui.MFG.Topology; (no file declares this namespace)

using AccessConfigService;  
using CommPackage;

using CircuitDesignPresentor.Create.Text.MFG;

namespace CircuitDesignPresentor.Create.MFG
{
    /// <summary>
    /// Creates one harness segment between two nodes, reusing an existing node figure at an end
    /// when one is given and creating a new node otherwise, and records where the next segment
    /// should start.
    /// </summary>
#if DUPLICATE_COPY // NodeWithSegmentCreator builds from 051_CircuitDesignPresentor/src/Create/MFG/NODEWITHSEGMENTCREATOR.cs
    public class NodeWithSegmentCreator : IOperation
    {
        private ICircuitDesign _design;
        private Pair<PointD, IFigure> _from, _to;
        private double _radius;
        private IFigure _segmentFigure;
        private bool _isPoly; //polygon
        private bool _isInputLength; //manual input
        private bool _isActual;
        private bool _isConnection; //create new connetion from harness segment
        private bool _isDsi;
        /// <summary>
        /// Node names used only on the DSI path to override generated node names.
        /// </summary>
        private string _fnid, _tnid;

        /// <summary>
        /// Exposed after Operate so a caller can chain the next segment from this one's end point
        /// and end node.
        /// </summary>
        private double _nextStartX, _nextStartY;
        private IFigure _nextCollisionNodeF;

        private double _length;

        private ProjectSetting _ps;
        private Color _color;
        private PenDecoration _penStyle;
        private System.Drawing.Drawing2D.DashStyle _penPattern;

        public NodeWithSegmentCreator(ICircuitDesign design, IFigure sf,
            Pair<PointD, IFigure> from, Pair<PointD, IFigure> to, bool isPoly, 
            bool isInputLength, bool isActual = true, double length = 0, 
            bool isDsi = false, string fnid = "", string tnid = "", bool isConnection = false)
        {
            _design = design;
            _from = from;
            _to = to;
            _isPoly = isPoly;
            _isInputLength = isInputLength;
            _isActual = isActual;
            _isConnection = isConnection;
            _isDsi = isDsi;
            _fnid = fnid; _tnid = tnid;
            _segmentFigure = sf;

            _radius = AppHelper.GetNodeRadius(_design);
            _length = length;

            if (_design.Project != null)
            {
                if (_design.Project.Setting != null)
                    _ps = _design.Project.Setting;
            }

            // Reads the harness segment line colour and style from the setting found above; a
            // missing one gives the defaults.
            SystemVariables cat = FindSettings.SystemVariableConvertor((int)EntityType.HarnessSegment);
            _color = FindSettings.LineColor(_ps, cat.ToString());
            _penStyle = FindSettings.LineStyle(_ps, cat.ToString());
            _penPattern = SettingUtility.GetDashStyle((short)_penStyle.LinePattern);
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo info;
            if (_isDsi == false)
            {
                info = CreateNodeSegment();
                return info;
            }
            else
            {
                info = CreateNodeSegment_DSI(_fnid, _tnid);
                return info;
            }
        }

        public double NextStartX{
            get { return _nextStartX; }
        }
        public double NextStartY{
            get { return _nextStartY; }
        }
        public IFigure NextStartCollisionNode{
            get { return _nextCollisionNodeF; }
        }

        /// <summary>
        /// Returns null when the length dialog is cancelled, after restoring selection mode and
        /// redrawing the view.
        /// </summary>
        private EntityOperationInfo CreateNodeSegment()
        {
            string strFig = MfgLayerCategory.HarnessFigureLayer.ToString();
            string strCvty = MfgLayerCategory.CommunicationLayer.ToString();

            EntityOperationInfo info = null;

            // The length is truncated to a whole number before it is shown in the dialog or used.
            int ilen = (int)_length;
            string strmat = string.Empty;
            string strmet = string.Empty;
            bool isdlg = _isInputLength;
            if (_isInputLength == false)
            {
                // Holding Ctrl skips the dialog and keeps the given length, with no tape material
                // or method.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    isdlg = true;
                }
                else
                {
                    FrmSegment flen = new FrmSegment(ilen, "", "");
                    isdlg = (flen.ShowDialog() == DialogResult.OK) ? true : false;
                    ilen = flen._length;
                    strmat = flen._mat;
                    strmet = flen._met;
                }
            }

            if (isdlg)
            {
                double d = 0;
                d = ilen; 
                // When not actual, the drawn segment uses the given length while the bundle still
                // stores the typed length d.
                double actD =(_isActual == true ) ? d : _length;

                //change segment to from+to
                ILineSegment sc = _segmentFigure as ILineSegment;
                Vector2D deg = new Vector2D(sc.X2 - sc.X1, sc.Y2 - sc.Y1);
                // The segment keeps its direction and is rescaled to the length; for example a
                // direction of (3,4) with length 10 puts the end 6 right and 8 up from the start.
                deg.ToNormalize();

                double toX = sc.X1 + deg.X * actD;
                double toY = sc.Y1 + deg.Y * actD;

                sc.X2 = toX;
                sc.Y2 = toY;

                //Figure layer name in Board Classifier Mgr
                string airwhtFig = MfgLayerCategory.HarnessFigureLayer.ToString();
                string whtSeg = MfgLayerCategory.CommunicationLayer.ToString();

                //node figure
                NodeCreationInfo nciFrom = GetNodeInfo(_from);
                NodeCreationInfo nciTo = GetNodeInfo(_to);

                // A null node info means the end already has a node figure, so the segment end
                // snaps to that node's centre instead of the computed point.
                if (nciTo != null)
                {
                    nciTo.Circle.CenterX = toX;
                    nciTo.Circle.CenterY = toY;

                    _nextStartX = toX; _nextStartY = toY;
                }
                else
                {
                    (_segmentFigure as SegmentFigure).X2 = ((IFigure)_to.SecondItem as ICircle).CenterX;
                    (_segmentFigure as SegmentFigure).Y2 = ((IFigure)_to.SecondItem as ICircle).CenterY;
                    _nextStartX = ((IFigure)_to.SecondItem as ICircle).CenterX;
                    _nextStartY = ((IFigure)_to.SecondItem as ICircle).CenterY;
                }

                //model
                WhtBundle whtBundle = new WhtBundle();
                whtBundle.Length = d;
                // Material and method are stored joined by '|' so both parts can be split back
                // out.
                whtBundle.Dummy = strmat + "|" + strmet;

                //figures
                IFigure nodeSFig = GetNodeFigure(nciFrom);
                IFigure nodeFigT = GetNodeFigure(nciTo);

                //segment figure
                IFigure fSeg = _segmentFigure.Copy();
                // The segment figure shares the bundle's Id, which ties the figure, the bundle and
                // its connectivity together.
                fSeg.UniqueName = whtBundle.Id;
                fSeg.StrokeColor = _color;
                fSeg.SetStrokeStyle(new PenStyle()
                {
                    Color = _color,
                    Width = _penStyle.LineThickness
                });
                fSeg.StrokeDashStyle = _penPattern;
                fSeg.Category = (int)EntityType.HarnessSegment;

                // In the SubBoard module, a segment drawn at a length other than the typed one is
                // shown in red.
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.SubBoard.ToString())
                {
                    if (_isActual == false)
                    {
                        fSeg.StrokeColor = Color.Red;
                    }
                }

                //Cvty
                SchmConn schmSeg = null, schmFrom = null, schmTo = null, updSchmFrom = null, updSchmTo = null;
                GluePoint gp = new GluePoint();
                string etid = string.Empty;

                SchmConn sc_new = new SchmConn(fSeg.UniqueName, null, EntityType.HarnessSegment);

                // An existing start node gets an extra glue point and is sent as an update from
                // the old record to the copy; a new node gets a fresh record and is created with
                // its figure.
                if (_from.SecondItem != null)
                {
                    etid = _from.SecondItem.UniqueName;           
                    nodeSFig = _from.SecondItem;
                    schmFrom = FindQueries.Schm(_design, etid);
                    updSchmFrom = new SchmConn(schmFrom);

                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_START,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    updSchmFrom.GluePoints.Add(gp);
                }
                else
                {
                    schmFrom = new SchmConn(nodeSFig.UniqueName, null, EntityType.StartPt);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_START,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    schmFrom.GluePoints.Add(gp);
                }

                if (_to.SecondItem != null)
                {
                    etid = _to.SecondItem.UniqueName;
                    nodeFigT = _to.SecondItem;
                    schmTo = FindQueries.Schm(_design, etid);
                    updSchmTo = new SchmConn(schmTo);

                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_END,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    updSchmTo.GluePoints.Add(gp);
                }
                else
                {
                    schmTo = new SchmConn(nodeFigT.UniqueName, null, EntityType.StartPt);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_END,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    schmTo.GluePoints.Add(gp);
                }

                _nextCollisionNodeF = nodeFigT;

                // Registers both end nodes as matches of the new segment's connectivity.
                sc_new.AddMatchId(schmFrom);
                sc_new.AddMatchId(schmTo);

                //operation
                info = new EntityOperationInfo();

                info.CreateModels.Add(whtBundle);
                
                if (updSchmFrom == null)
                {
                    info.CreateSchemCvties.Add(schmFrom);
                    info.CreateFigures.Add(new Pair<IFigure, string>(nodeSFig, airwhtFig));
                }
                else
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>()
                    {
                        FirstItem = schmFrom,
                        SecondItem = updSchmFrom
                    });
                if (updSchmTo == null)
                {
                    info.CreateSchemCvties.Add(schmTo);
                    info.CreateFigures.Add(new Pair<IFigure, string>(nodeFigT, airwhtFig));
                }
                else
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>()
                    {
                        FirstItem = schmTo,
                        SecondItem = updSchmTo
                    });

                info.CreateSchemCvties.Add(sc_new);
                info.CreateFigures.Add(new Pair<IFigure, string>(fSeg, whtSeg));

                // - segment length
                string val = whtBundle.Length.ToString();
                MFGTextCreator tc = new MFGTextCreator(_design, sc_new, fSeg.FitBox, "Length", 0);
                info.TextActions.AddRange(tc.CreateActions(val));

                // - Tape Mat & Met
                if (!string.IsNullOrEmpty(strmat + strmet))
                {
                    tc = new MFGTextCreator(_design, sc_new, fSeg.FitBox, "TapeMatMet", 0);
                    info.TextActions.AddRange(tc.CreateActions(strmat + strmet));
                }
            }
            else
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

            return info;
        }

        /// <summary>
        /// DSI variant: the length is never asked for, the segment end stays where it is, and end
        /// nodes are looked up by position unless this is a connection.
        /// </summary>
        private EntityOperationInfo CreateNodeSegment_DSI(string fnid, string tnid)
        {
            string strFig = MfgLayerCategory.HarnessFigureLayer.ToString();
            string strCvty = MfgLayerCategory.CommunicationLayer.ToString();

            EntityOperationInfo info = null;

            // When the length is not given as input, nothing is created and null is returned.
            if (_isInputLength)
            {
                double d = _length;

                ILineSegment sc = _segmentFigure as ILineSegment;

                double toX = sc.X2;
                double toY = sc.Y2;

                //DSI logic
                //생성시
                // - 시작과 끝은 기존 node
                // - 시작과 끝 실제 위치 Pin의 X, Y 값으로 산출
                // - 생성시 middle 이라는 의미 - 부모 찾을 필요 X
                if(!(_isConnection)){
                    // Replaces the given end figures with any node found at each end point, so
                    // existing nodes are reused instead of duplicated.
                    _from.SecondItem = GetNodeF_DSI(_from.FirstItem);
                    _to.SecondItem = GetNodeF_DSI(_to.FirstItem);
                }

                //Figure layer name in Board Classifier Mgr
                string airwhtFig = MfgLayerCategory.HarnessFigureLayer.ToString();
                string whtSeg = MfgLayerCategory.CommunicationLayer.ToString();

                //node figure
                NodeCreationInfo nciFrom = GetNodeInfo(_from);
                NodeCreationInfo nciTo = GetNodeInfo(_to);

                if (nciTo != null)
                {
                    nciTo.Circle.CenterX = toX;
                    nciTo.Circle.CenterY = toY;

                    _nextStartX = toX; _nextStartY = toY;
                }
                else
                {
                    (_segmentFigure as SegmentFigure).X2 = ((IFigure)_to.SecondItem as ICircle).CenterX;
                    (_segmentFigure as SegmentFigure).Y2 = ((IFigure)_to.SecondItem as ICircle).CenterY;
                    _nextStartX = ((IFigure)_to.SecondItem as ICircle).CenterX;
                    _nextStartY = ((IFigure)_to.SecondItem as ICircle).CenterY;
                }

                //model
                WhtBundle whtBundle = new WhtBundle();
                whtBundle.Length = d;

                //figures
                IFigure nodeSFig = GetNodeFigure(nciFrom);
                IFigure nodeFigT = GetNodeFigure(nciTo);

                // Given node names replace the generated names of newly created nodes, but only
                // outside connection mode and only when non-empty.
                if(!_isConnection){
                    if (nodeSFig != null)
                        if(!string.IsNullOrEmpty(fnid)) nodeSFig.UniqueName = fnid;
                    if (nodeFigT != null)
                        if (!string.IsNullOrEmpty(tnid)) nodeFigT.UniqueName = tnid;
                }

                //segment figure
                IFigure fSeg = _segmentFigure.Copy();
                fSeg.UniqueName = whtBundle.Id;
                fSeg.StrokeColor = _color;
                fSeg.SetStrokeStyle(new PenStyle()
                {
                    Color = _color,
                    Width = _penStyle.LineThickness
                });
                fSeg.StrokeDashStyle = _penPattern;
                fSeg.Category = (int)EntityType.HarnessSegment;

                //Cvty
                SchmConn schmSeg = null, schmFrom = null, schmTo = null, updSchmFrom = null, updSchmTo = null;
                GluePoint gp = new GluePoint();
                string etid = string.Empty;

                SchmConn sc_new = new SchmConn(fSeg.UniqueName, null, EntityType.HarnessSegment);

                if (_from.SecondItem != null)
                {
                    etid = _from.SecondItem.UniqueName;           
                    nodeSFig = _from.SecondItem;
                    schmFrom = FindQueries.Schm(_design, etid);
                    updSchmFrom = new SchmConn(schmFrom);

                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_START,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    updSchmFrom.GluePoints.Add(gp);
                }
                else
                {
                    schmFrom = new SchmConn(nodeSFig.UniqueName, null, EntityType.StartPt);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_START,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    schmFrom.GluePoints.Add(gp);
                }

                if (_to.SecondItem != null)
                {
                    etid = _to.SecondItem.UniqueName;
                    nodeFigT = _to.SecondItem;
                    schmTo = FindQueries.Schm(_design, etid);
                    updSchmTo = new SchmConn(schmTo);

                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_END,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    updSchmTo.GluePoints.Add(gp);
                }
                else
                {
                    schmTo = new SchmConn(nodeFigT.UniqueName, null, EntityType.StartPt);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.GLUE_TO_SEGMENT_END,
                        SchemSegmentId = fSeg.UniqueName
                    });
                    schmTo.GluePoints.Add(gp);
                }

                _nextCollisionNodeF = nodeFigT;

                sc_new.AddMatchId(schmFrom);
                sc_new.AddMatchId(schmTo);

                //operation
                info = new EntityOperationInfo();

                info.CreateModels.Add(whtBundle);

                //Node properties - From : start pin, To : End Pin
                if (updSchmFrom == null)
                {
                    info.CreateSchemCvties.Add(schmFrom);
                    info.CreateFigures.Add(new Pair<IFigure, string>(nodeSFig, airwhtFig));
                }
                else
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>()
                    {
                        FirstItem = schmFrom,
                        SecondItem = updSchmFrom
                    });

                if (updSchmTo == null)
                {
                    info.CreateSchemCvties.Add(schmTo);
                    info.CreateFigures.Add(new Pair<IFigure, string>(nodeFigT, airwhtFig));
                }
                else
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>()
                    {
                        FirstItem = schmTo,
                        SecondItem = updSchmTo
                    });

                info.CreateSchemCvties.Add(sc_new);
                info.CreateFigures.Add(new Pair<IFigure, string>(fSeg, whtSeg));

                // - segment length
                string val = whtBundle.Length.ToString();
                MFGTextCreator tc = new MFGTextCreator(_design, sc_new, fSeg.FitBox, "Length", 0);
                info.TextActions.AddRange(tc.CreateActions(val));
            }
            else
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

            return info;
        }

        /// <summary>
        /// Returns the first figure on the harness figure layer whose box centre lies strictly
        /// within 1 unit of the point on both axes, or null.
        /// </summary>
        private IFigure GetNodeF_DSI(PointD pt)
        {
            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.HarnessFigureLayer);
            foreach (IFigure f in layer.Figures)
            {
                //Collision
                if (f.FitBox.CenterX - 1 < pt.X && pt.X < f.FitBox.CenterX + 1)
                {
                    if (f.FitBox.CenterY - 1 < pt.Y && pt.Y < f.FitBox.CenterY + 1)
                    {
                        return f;
                    }
                }
            }
            return null;
        }

        private IFigure GetNodeFigure(NodeCreationInfo nci)
        {
            if (nci == null) return null;

            FillCircleFigure f = new FillCircleFigure(nci.Circle, nci.NodeColor);
            f.StrokeColor = nci.NodeColor;
            f.Category = (int)EntityType.StartPt;
            f.Tag = string.Empty;

            return f;
        }

        /// <summary>
        /// Returns null when the end already has a figure, which callers read as "reuse that node".
        /// </summary>
        private NodeCreationInfo GetNodeInfo(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem != null) return null;

            NodeCreationInfo nci = new NodeCreationInfo(_ps);

            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;

            nci.Circle = new Circle(x, y, _radius);

            return nci;
        }
    }
#endif

    /// <summary>
    /// Settings for a new node circle; the fill colour comes from the project setting, or gray when
    /// there is none.
    /// </summary>
    public class NodeCreationInfo
    {
        private Color _col;
        private ICircle _circle;
        private bool _bDivide, _bBatch;
        public NodeCreationInfo(ProjectSetting ps)
        {
            _bBatch = false;
            _bDivide = false;

            NodeColor = (ps != null) ?
                FindSettings.FillColor(ps, SystemVariables.CircuitNodeFillID.ToString()) :
                    Color.Gray;
        }

        public ICircle Circle
        {
            get { return _circle; }
            set { _circle = value; }
        }
        public Color NodeColor
        {
            get { return _col; }
            set { _col = value; }
        }
        public bool isDivide
        {
            get { return _bDivide; }
            set { _bDivide = value; }
        }
        public bool isBatch
        {
            get { return _bBatch; }
            set { _bBatch = value; }
        }
    }
}
