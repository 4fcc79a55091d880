namespace CircuitDesignPresentor.Create.MFG
{
    using System;
    using GuiLabs.Undo;
    using System.Drawing;
    using Lemonade;
    using ZenbeNex;
    using Lemonade.Mathmatics;
    // using Lemonade.Utility; (no file declares this namespace)
    using ZenbeNex.Kernel;

    using AccessConfigService;
    using CommPackage;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Schematic;
    using CircuitDesignPackage.Entity.MFG;
    using CircuitDesignPresentor.Gui.MFG.Topology;
    using Text.MFG;    
    
    using System.Drawing.Drawing2D;
    using CircuitDesignPackage.Setting;
    using CircuitDesignPackage.Document;
    using System.Windows.Forms;
    // using Lemonade.SketchUI.Design; (no file declares this namespace)
    /// <summary>
    /// Builds one bundle segment between two nodes as a single operation result. Each end either
    /// reuses the node figure already in the pair's second item or gets a new node at the pair's
    /// point. When placement is cancelled, Operate returns null.
    /// </summary>
    public class NodeWithSegmentCreator : IOperation
    {
        #region Members
        private ICircuitDesign _design;

        // Pair<Mouse 이동시 마우스의 포인트값, 마우스 이동시 Selected된 Figure>
        private Pair<PointD, IFigure> _from;
        /// <summary>
        /// The first item is the picked point and the second is the node figure hit there, or null
        /// when a new node must be created at that point.
        /// </summary>
        private Pair<PointD, IFigure> _to;
        private double _radius;

        private IFigure _segmentFigure;

        // Polyline 형태로 Draw 할것인지...
        private bool _isPoly;    
        /// <summary>
        /// Chooses CreateNodeSegment_DSI over CreateNodeSegment in Operate.
        /// </summary>
        private bool _isDsi = false;    

        // 길이 입력으로 들어올경우
        private bool _isInputLength;

        // 도면의 축척대로 그림
        private bool _isActual;

        // isDsi True 일 경우 Node 없이 Connection 만 생성
        private bool _isConnection; 

        // 선 길이
        private double _length;

        /// <summary>
        /// After a successful operation these hold the far end of the placed segment, so a
        /// following segment can start where this one ended.
        /// </summary>
        private double _nextStartX;
        private double _nextStartY;

        /// <summary>
        /// Set to the far-end node figure, whether reused or newly created.
        /// </summary>
        private IFigure _nextCollisionNodeF;

        /// <summary>
        /// Used only on the DSI path, where a non-empty value replaces the UniqueName of a newly
        /// created node figure.
        /// </summary>
        private string _fnid = "";
        private string _tnid = "";

        // 세팅
        private ProjectSetting _ps;
        private Color _color;
        private PenDecoration _penStyle;
        private DashStyle _penPattern;

        #endregion "Members"

        #region "생성자"

        public NodeWithSegmentCreator(ICircuitDesign design,
                           IFigure sf,
                           Pair<PointD, IFigure> from,
                           Pair<PointD, IFigure> to,
                           bool isPoly,
                           bool isInputLength,
                           bool isActual = true,
                           double length = 0.0,
                           bool isDsi = false,
                           string fnid = "",
                           string tnid = "",
                           bool isConnection = false
                           )
        {
            _design = design;
            _from = from;
            _to = to;
            _isPoly = isPoly;
            _isInputLength = isInputLength;
            _isActual = isActual;
            _isConnection = isConnection;
            _isDsi = isDsi;
            _fnid = fnid;
            _tnid = tnid;
            _segmentFigure = sf;
            // Every new node circle in GetNodeInfo takes this radius.
            _radius = AppHelper.GetNodeRadius(_design);
            _length = length;

            // When the project setting is absent, _ps stays null and NodeCreationInfo falls back
            // to gray. The lines below read the setting through _ps.
            if (_design.Project != null)
            {
                if (_design.Project.Setting != null)
                    _ps = _design.Project.Setting;
            }

            // 시스템 변수 설정
            var variable = FindSettings.SystemVariableConvertor((int)CatgType.MfgWhtBundle);
            _color = FindSettings.LineColor(_ps, variable.ToString());
            _penStyle = FindSettings.LineStyle(_ps, variable.ToString());
            // The cast assumes LinePattern fits in a short for GetDashStyle.
            _penPattern = SettingUtility.GetDashStyle((short)_penStyle.LinePattern);
        }
        #endregion "생성자"


        public EntityOperationInfo Operate()
        {
            if (!_isDsi)
            {
                return CreateNodeSegment();
            }
            else
            {
                return CreateNodeSegment_DSI(_fnid, _tnid);
            }
        }
        public double NextStartX
        {
            get { return _nextStartX; }
        }

        public double NextStartY
        {
            get { return _nextStartY; }
        }
        public IFigure NextStartCollisionNode
        {
            get { return _nextCollisionNodeF; }
        }        
        private EntityOperationInfo CreateNodeSegment()
        {
            string cvtyLayerName = MfgLayerCategory.Node.ToString();
            string figureLayerName = MfgLayerCategory.Segment.ToString();

            EntityOperationInfo eoi = null;
            // The cast truncates the fraction, so the label and the model get a whole number. For
            // example, 12.7 becomes 12.
            int length = (int)_length;
            string tapeMat = string.Empty;
            string tapeMet = string.Empty;
            // When a length was already supplied, the dialog is skipped and the stored length is
            // used as is.
            bool isOK = _isInputLength;
            //맨헤탄 최고 만족시 or 직접설정시
            if (_isInputLength == false)
            {
                //컨트롤 박스 클릭시 스킵
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    isOK = true;
                }
                else
                {
                    //컨트롤 박스 클릭시 스킵 예외
                    var f = new FrmSegment(length,"","");
                    // If the dialog is cancelled, isOK is false and the method returns null after
                    // restoring the view.
                    isOK = f.ShowDialog() == DialogResult.OK;
                    length = f._length;
                    tapeMat = f._mat;
                    tapeMet = f._met;
                }                
            }

            if (isOK)
            {
                double newLengthTemp = 0;
                newLengthTemp = length;

                // In actual-scale mode the drawn length is the entered length. Otherwise the
                // segment keeps the constructor's _length, and the entered value only goes to the
                // model and label.
                double newLength = _isActual ? newLengthTemp : _length;

                var ls = (_segmentFigure as ILineSegment);
                // The direction is normalized so the end point lies exactly newLength along the
                // original drag direction. For example, a drag from (0,0) to (3,4) with length 10
                // gives an end of (6,8). A zero-length drag leaves no direction to normalize.
                var v = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
                v.ToNormalize();       
           
                double newX = ls.X1 + v.X * newLength;
                double newY = ls.Y1 + v.Y * newLength;

                ls.X2 = newX;
                ls.Y2 = newY;

                string cvtyLayerName0 = MfgLayerCategory.Node.ToString();
                string figureLayerName0 = MfgLayerCategory.Segment.ToString();
                var nci0 = GetNodeInfo(_from);
                var nci1 = GetNodeInfo(_to);

                // A non-null nci1 means the far end is a new node, so that node is moved onto the
                // rescaled end point. Otherwise the segment snaps to the centre of the existing
                // node, and the new length is not applied to the geometry.
                if (nci1 != null)
                {
                    nci1.Circle.CenterX = newX;
                    nci1.Circle.CenterY = newY;
                    _nextStartX = newX;
                    _nextStartY = newY;
                }
                else
                {
                    (_segmentFigure as SegmentFigure).X2 = (_to.SecondItem as ICircle).CenterX;
                    (_segmentFigure as SegmentFigure).Y2 = (_to.SecondItem as ICircle).CenterY;
                    _nextStartX = (_to.SecondItem as ICircle).CenterX;
                    _nextStartY = (_to.SecondItem as ICircle).CenterY;
                }


                var eci = new WhtBundle();
                eci.Length = length;
                // Material and method are stored as one field joined by "|". Both parts may be
                // empty.
                eci.Dummy = tapeMat + "|" + tapeMet;

                var f0 = GetNodeFigure(nci0);
                var f1 = GetNodeFigure(nci1);

                // A copy is added to the operation, so the preview figure passed in is never the
                // one that is created.
                var f2 = _segmentFigure.Copy();
                // The figure name is the bundle's Id, which ties the figure, its connection and
                // its glue entries to the model.
                f2.UniqueName = eci.Id;
                f2.StrokeColor = _color;
                f2.SetStrokeStyle(new PenStyle() { Color = _color, Width = _penStyle.LineThickness });
                f2.StrokeDashStyle = _penPattern;
                f2.Category = (int)CatgType.MfgWhtBundle;

                // In the MFG module, segments not drawn to scale are shown in red.
                if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString() && !_isActual)
                {
                    f2.StrokeColor = Color.Red;
                }

                var cvty01 = new SchmConn(f2.UniqueName, null, EntityType.MfgWhtBundle);
                string id;

                SchmConn cvty1 = null;
                SchmConn update_cvty1 = null;

                SchmConn cvty2 = null;
                SchmConn update_cvty2 = null;

                var gp = new GluePoint();

                // For an existing node, its stored connection is copied and a tail glue to the new
                // segment is added to the copy. The old and new connections are then sent as an
                // update pair. A new node gets a fresh connection that carries the glue.
                if (_from.SecondItem != null)
                {
                    id = _from.SecondItem.UniqueName;
                    f0 = _from.SecondItem;
                    cvty1 = FindQueries.Schm(_design, id);  
                    update_cvty1 = new SchmConn(cvty1);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Tail, SchemSegmentId = f2.UniqueName });
                    update_cvty1.GluePoints.Add(gp);
                }
                else
                {
                    cvty1 = new SchmConn(f0.UniqueName, null, EntityType.MfgNode);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Tail, SchemSegmentId = f2.UniqueName });
                    cvty1.GluePoints.Add(gp);
                }

                // The far end is glued as the segment's head, mirroring the tail on the from side.
                if (_to.SecondItem != null)
                {
                    id = _to.SecondItem.UniqueName;
                    f1 = _to.SecondItem;

                    cvty2 = FindQueries.Schm(_design, id);
                    update_cvty2 = new SchmConn(cvty2);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Head, SchemSegmentId = f2.UniqueName });
                    update_cvty2.GluePoints.Add(gp); 
                }
                else
                {
                    cvty2 = new SchmConn(f1.UniqueName, null, EntityType.MfgNode);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Head, SchemSegmentId = f2.UniqueName });
                    cvty2.GluePoints.Add(gp);      
                }                
                _nextCollisionNodeF = f1;

                // The bundle connection is matched to both end connections before anything is
                // queued.
                cvty01.AddMatchId(cvty1);
                cvty01.AddMatchId(cvty2);

                eoi = new EntityOperationInfo();

                // Models 생성
                eoi.CreateModels.Add(eci);

                // Only new nodes add a figure, on the connectivity layer. Reused nodes only update
                // their connection.
                if (update_cvty1 == null)
                {
                    eoi.CreateSchemCvties.Add(cvty1);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(f0, cvtyLayerName0));
                }
                else
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity> { FirstItem = cvty1, SecondItem = update_cvty1 });

                if (update_cvty2 == null)
                {
                    eoi.CreateSchemCvties.Add(cvty2);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(f1, cvtyLayerName0));
                }
                else
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity> { FirstItem = cvty2, SecondItem = update_cvty2 });

                // CreateConn 추가
                eoi.CreateSchemCvties.Add(cvty01);
                // The segment goes on the topology layer, while nodes go on the connectivity
                // layer.
                eoi.CreateFigures.Add(new Pair<IFigure, string>(f2, figureLayerName0));

                string str = eci.Length.ToString();
                var _textCreator = new MFGTextCreator(_design,cvty01, f2.FitBox, "Length", 0.0);
                eoi.TextActions.AddRange(_textCreator.CreateActions(str, null));

                // The tape label is added only when material or method is non-empty.
                if (!string.IsNullOrEmpty(tapeMat+tapeMet))
                {
                    var _textCreator2 = new MFGTextCreator(_design, cvty01, f2.FitBox, "TapeMatMet", 0.0);
                    eoi.TextActions.AddRange(_textCreator2.CreateActions(tapeMat + tapeMet, null));
                }
            }
            else
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }


            return eoi;
        }
        

        private EntityOperationInfo CreateNodeSegment_DSI(string fnid, string tnid)
        {
            string cvtyLayerName = MfgLayerCategory.Node.ToString();
            string figureLayerName = MfgLayerCategory.Segment.ToString();

            EntityOperationInfo eoi = null;

            // Only the length-given path builds anything. Otherwise the method returns null after
            // restoring the view.
            if (_isInputLength) //bdf 파일 Segment 생성시 길이만 입력 받은것을 이용
            {
                double length = _length;
                var ls = (_segmentFigure as ILineSegment);

                // The segment's own end point is kept, so no rescaling by length happens here.
                double newX = ls.X2;
                double newY = ls.Y2;

                // Ends are matched to nodes already on the connectivity layer by position, so a
                // node is not created twice. In connection mode, the pairs' second items are used
                // as passed in.
                if (!_isConnection) //Node는 중첩 생성 방지
                {
                    _from.SecondItem = GetNodeF_DSI(_from.FirstItem); //from 은 fromId에 대하여 Node가 먼저 생성되었기 때문에 조회
                    _to.SecondItem = GetNodeF_DSI(_to.FirstItem);
                }

                string cvtyLayerName0 = MfgLayerCategory.Node.ToString();
                string figureLayerName0 = MfgLayerCategory.Segment.ToString();
                var nci0 = GetNodeInfo(_from);
                var nci1 = GetNodeInfo(_to);

                if (nci1 != null) // to 에 Node가 없다면, to에 대한 Node 생성 - 추가
                {
                    nci1.Circle.CenterX = newX;
                    nci1.Circle.CenterY = newY;
                    _nextStartX = newX;
                    _nextStartY = newY;
                }
                else
                {
                    (_segmentFigure as SegmentFigure).X2 = (_to.SecondItem as ICircle).CenterX;
                    (_segmentFigure as SegmentFigure).Y2 = (_to.SecondItem as ICircle).CenterY;
                    _nextStartX = (_to.SecondItem as ICircle).CenterX;
                    _nextStartY = (_to.SecondItem as ICircle).CenterY;
                }


                var eci = new WhtBundle();
                eci.Length = length;

                var f0 = GetNodeFigure(nci0); //from
                var f1 = GetNodeFigure(nci1); //to

                
                // 도면에서 이용하는 fromId, toId로 대치
                if (!_isConnection) //Node는 중첩 생성 방지
                {
                    // The new node takes the given id in place of its generated name, so later
                    // segments that refer to that id can find it. This is done before the
                    // connection is built from f0.UniqueName.
                    if (f0 != null && !String.IsNullOrEmpty(fnid)) 
                        f0.UniqueName = fnid; // from

                    if (f1 != null && !String.IsNullOrEmpty(tnid))
                    f1.UniqueName = tnid; // to
                }

                var f2 = _segmentFigure.Copy();
                f2.UniqueName = eci.Id;
                f2.StrokeColor = _color;
                f2.SetStrokeStyle(new PenStyle() { Color = _color, Width = _penStyle.LineThickness });
                f2.StrokeDashStyle = _penPattern;
                f2.Category = (int)CatgType.MfgWhtBundle;

                var cvty01 = new SchmConn(f2.UniqueName, null, EntityType.MfgWhtBundle);
                string id;

                SchmConn cvty1 = null;
                SchmConn update_cvty1 = null;

                SchmConn cvty2 = null;
                SchmConn update_cvty2 = null;

                var gp = new GluePoint();

                if (_from.SecondItem != null)
                {
                    id = _from.SecondItem.UniqueName;
                    f0 = _from.SecondItem;
                    cvty1 = FindQueries.Schm(_design, id);
                    update_cvty1 = new SchmConn(cvty1);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Tail, SchemSegmentId = f2.UniqueName });
                    update_cvty1.GluePoints.Add(gp);
                }
                else
                {
                    cvty1 = new SchmConn(f0.UniqueName, null, EntityType.MfgNode);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Tail, SchemSegmentId = f2.UniqueName });
                    cvty1.GluePoints.Add(gp);
                }

                if (_to.SecondItem != null)
                {
                    id = _to.SecondItem.UniqueName;
                    f1 = _to.SecondItem;

                    cvty2 = FindQueries.Schm(_design, id);
                    update_cvty2 = new SchmConn(cvty2);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Head, SchemSegmentId = f2.UniqueName });
                    update_cvty2.GluePoints.Add(gp);
                }
                else
                {
                    cvty2 = new SchmConn(f1.UniqueName, null, EntityType.MfgNode);
                    gp = new GluePoint();
                    gp.AddGlue(new GlueElement { GluePointType = PointType.Head, SchemSegmentId = f2.UniqueName });
                    cvty2.GluePoints.Add(gp);
                }
                _nextCollisionNodeF = f1;

                cvty01.AddMatchId(cvty1);
                cvty01.AddMatchId(cvty2);

                eoi = new EntityOperationInfo();

                // Models 생성
                eoi.CreateModels.Add(eci);

                if (update_cvty1 == null)
                {
                    eoi.CreateSchemCvties.Add(cvty1);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(f0, cvtyLayerName0));
                }
                else
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity> { FirstItem = cvty1, SecondItem = update_cvty1 });

                if (update_cvty2 == null)
                {
                    eoi.CreateSchemCvties.Add(cvty2);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(f1, cvtyLayerName0));
                }
                else
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity> { FirstItem = cvty2, SecondItem = update_cvty2 });

                // CreateConn 추가
                eoi.CreateSchemCvties.Add(cvty01);
                eoi.CreateFigures.Add(new Pair<IFigure, string>(f2, figureLayerName0));

                // Only a length label is added on this path. No tape data is set.
                string str = eci.Length.ToString();
                var _textCreator = new MFGTextCreator(_design, cvty01, f2.FitBox, "Length", 0.0);
                eoi.TextActions.AddRange(_textCreator.CreateActions(str, null));

            }
            else
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

            return eoi;
        }
        /// <summary>
        /// Returns the first connectivity figure whose box centre lies strictly within 1.0 of pt on
        /// both axes. For example, a centre at (10,10) matches pt (10.5,9.2) but not (11,10). It
        /// returns null when no figure matches.
        /// </summary>
        private IFigure GetNodeF_DSI(PointD pt)
        {
            var layer = AppHelper.GetLayer(this._design, MfgLayerCategory.Node);

            foreach (var f in layer.Figures)
            {
                if ((f.FitBox.CenterX - 1.0) < pt.X && pt.X < (f.FitBox.CenterX + 1.0))
                {
                    if ((f.FitBox.CenterY - 1.0) < pt.Y && pt.Y < (f.FitBox.CenterY + 1.0))
                    {
                        return f;
                    }
                }
            }
            return null;
        }

        private IFigure GetNodeFigure(NodeCreationInfo nci)
        {
            if (nci == null)
                return null;

            var f = new FillCircleFigure(nci.Circle, nci.NodeColor)
            {
                StrokeColor = nci.NodeColor,
                Category = (int)CatgType.MfgNode,
                Tag = string.Empty
            };

            return f;
        }

        private NodeCreationInfo GetNodeInfo(Pair<PointD, IFigure> item)
        {
            // A null result means the end already has a node and nothing new is created.
            if (item.SecondItem != null)
                return null;

            var nci = new NodeCreationInfo(_ps);

            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;

            nci.Circle = new Circle(x, y, _radius);

            return nci;
        }
    }

#if DUPLICATE_COPY // NodeCreationInfo builds from 010_CircuitDesignPresentor/src/Create/MFG/NodeWithSegmentCreator.cs
    public class NodeCreationInfo
    {
        public NodeCreationInfo(ProjectSetting ps)
        {
            isBatch = false;
            isDivide = false;

            // The fill colour comes from the project setting, or gray when there is no setting.
            NodeColor = ps != null ? FindSettings.FillColor(ps, SystemVariables.MfgNodeFill.ToString()) : Color.Gray;
        }

        public ICircle Circle { get; set; }
        public Color NodeColor { get; set; }
        public bool isDivide { get; set; }
        public bool isBatch { get; set; }
    }
#endif
}
