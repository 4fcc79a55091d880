/*
 * Places one manufacturing location connector, attached to an existing figure, as a text label, a
 * symbol or a table, depending on the connection type string in the creation info. The constructor
 * anchors a red dotted guide line at the centre of the collision figure and builds a ghost figure
 * of the chosen kind. Mouse moves keep the ghost centred on the cursor and stretch the guide line
 * to it. A left click queues the model, connectivity, figure and tree updates into one
 * EntityOperationInfo, runs them through MfgComponentCreation, aligns the new figure with the
 * ghost and returns the view to selection mode. Before placement, keys rotate symbol ghosts and
 * rebuild or rescale table ghosts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CadControl;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using GuiLabs.Undo;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.ExceptionSystem; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPackage;



namespace CircuitDesignPresentor.CreationTool
{
    public class ConnectorTool : CreateHarnessTool, IController
    {
        #region member variable

        //표현 파일
        private ZenbeNex.IFigure _createFigure = null;
        /// <summary>
        /// Preview that follows the cursor; for symbol placement, and for table placement when a
        /// ghost exists, this same object becomes the created figure on click. It stays null when
        /// the type is unknown, when there is no collision figure, or when the symbol or table
        /// could not be built, and then mouse moves and redraws switch back to selection mode.
        /// </summary>
        private ZenbeNex.IFigure _ghostFigure = null;   //tracking을 위한 임시 figure
        /// <summary>
        /// Figure the connector attaches to: its centre anchors the guide line, and its UniqueName
        /// is used to look up the parent SchmConn when the connector is created.
        /// </summary>
        private ZenbeNex.IFigure _collisionFigure;      //충돌 이벤트를 구현하기 위한 figure
        
        //사용자 입력 정보
        private string _locationTxt = string.Empty;
        private string _partNameTxt = string.Empty;

        /// <summary>
        /// Creation info: CreateConnType selects Text, Symbol or Table, connData supplies the
        /// location, part name and option, and TableColumnCnt is rewritten by the number keys.
        /// </summary>
        private CreateConnectorInfo _cci;
        private IApp _app;
        
        /// <summary>
        /// Guide line from the collision figure's centre (X1,Y1) to the ghost's centre (X2,Y2),
        /// drawn only while CanShowGuideLine is set.
        /// </summary>
        private SegmentFigure _guideSegment;
        /// <summary>
        /// Last cursor position in design coordinates, written by OnMouseMove and used to re-centre
        /// a rebuilt or rescaled table ghost; it is (0,0) until the mouse first moves.
        /// </summary>
        private PointD _movePoint;

        private bool CanShowGuideLine;
        /// <summary>
        /// Cleared by ErrorMessage when a symbol or table cannot be built.
        /// </summary>
        private bool _sybmolChk = true;



        #endregion

        #region constructor
        public ConnectorTool(IApp app, ICircuitDesign design, ZenbeNex.IFigure collisionFigure, CreateConnectorInfo cci)
			: base(design)
		{
            // Must run before DivideConnectorType, which writes into the guide segment that
            // initData allocates.
            initData();
            _collisionFigure = collisionFigure;
			_cci = cci;
            _app = app;
                                   
			DivideConnectorType();
		}

        private void initData()
        {
            _guideSegment = new SegmentFigure(0, 0, 0, 0);
            _guideSegment.StrokeColor = Color.Red;
            _guideSegment.StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            _movePoint = new PointD(0, 0);

            CanShowGuideLine = false;
        }

       
        private void DivideConnectorType()
        {
            // Without a collision figure no guide line is anchored and no ghost is built, so the
            // first mouse move or redraw restores selection mode.
            if (_collisionFigure == null)
                return;
            SetStartRelation(_collisionFigure);
            // The type strings are compared exactly, and any other value leaves the ghost null.
            if (_cci.CreateConnType == "Text")
            {
                CreateLocationTextFigure();
            }
            else if (_cci.CreateConnType == "Symbol")
            {
                CreateConnectorSymbolFigure();
            }
            else if (_cci.CreateConnType == "Table")
            {
                CreateConnectorTableFigure();
            }
        }

        #region create figure by type
       
        private void CreateLocationTextFigure()
        {
            _locationTxt = _cci.connData.LocationName;
            _partNameTxt = _cci.connData.PartName;

            // Text of height 3 at the origin; OnMouseMove later moves it by its centre to the
            // cursor.
            _ghostFigure = new ZenbeNex.TextFigure(_locationTxt, new PointD(0,0), 3) { FillColor = Color.White };
            // The text bound box is measured through the view handler and set explicitly, so
            // FitBox is available for the centre-based moves.
            ZenbeNex.Kernel.Rectangle2D rect = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(_ghostFigure as IText, _design.Presentor.View.ViewHandler);
            _ghostFigure.SetBoundBoxes(rect);
        }

        private void CreateConnectorSymbolFigure()
        {
			var viewer = new WireColorViewer(_app.ActiveDesign, MFGMemCachedLib.LibColor);
            var symbol = viewer.CreateConnectorSymbol(_cci, _app.ActiveDesign.Presentor.View.ViewHandler);
            // On failure the message box is shown and _ghostFigure is left as it was, which at
            // construction means null.
            if (symbol == null)
            {
                ErrorMessage();
            }
            else
            {
                _locationTxt = _cci.connData.LocationName;
                _partNameTxt = _cci.connData.PartName;

                _ghostFigure = symbol as ZenbeNex.IFigure;
                _ghostFigure.SetBoundBoxes();
            }
            
        }

        private void CreateConnectorTableFigure()
        {
            // Also called from OnKeyDown when a number key changes TableColumnCnt, so each call
            // replaces the ghost with a freshly built table at its own position and without
            // earlier scaling.
            ConnectorTableFigureCreator creator = new ConnectorTableFigureCreator(_app, _cci.connData.LocationName);
            ZenbeNex.IFigure table = creator.GetTableFigure(_cci.TableColumnCnt);
            if (table == null)
                ErrorMessage();
            // Gated on table being null, so a failed rebuild keeps the previous ghost.
            if (table != null)
            {
                _locationTxt = _cci.connData.LocationName;
                _partNameTxt = _cci.connData.PartName;

                _ghostFigure = table;
                _ghostFigure.SetBoundBoxes();
            }
        }
        #endregion

        #endregion

        #region IController members

        public void Update() { }
        #endregion

        #region <template member>

        /// <summary>
        /// _clickCounter is inherited from CreateHarnessTool and is never written in this class;
        /// drawing is allowed while it is at least -1.
        /// </summary>
        public override bool CanDraw { get { return _clickCounter >= -1 ; } }

        private bool CanCreate { get { return _clickCounter == 0; } }
        #endregion

        #region location text 생성
        /// <summary>
        /// Builds the text connector in one operation: a Whpa model for the location, a SchmConn
        /// whose Id equals the model Id and whose ParentId is sc.Id, a text figure carrying the
        /// same Id as its UniqueName, the parent's connectivity update and a tree refresh, all
        /// executed together by MfgComponentCreation.
        /// </summary>
        private void CreateLocationConnector()
        {
            string mfgLayer = MfgLayerCategory.Routing.ToString();

            EntityOperationInfo eoi = new EntityOperationInfo();

            
            // The parent is found through the collision figure's UniqueName; sc is constructed
            // from it and, after receiving the new child id, is queued together with parentSc as
            // the update pair.
            SchmConn parentSc = FindQueries.Schm(_design, _collisionFigure.UniqueName);
            SchmConn sc = new SchmConn(parentSc);


            Whpa attrs = new Whpa()
            {
                Name = _locationTxt,
                PartNumber = _partNameTxt,
                OptionExpression = _cci.connData.Opt,
                Type = (int)MfgNodeConstant.Location,
            };

            eoi.CreateModels.Add(attrs);

            // Sharing attrs.Id ties the connectivity node, and below that the figure's UniqueName,
            // to the new model.
            SchmConn schmConn = new SchmConn
            {
                Id = attrs.Id,
                Type = (int)MfgNodeConstant.Location,
                ParentId = sc.Id
            };
            

            

            eoi.CreateSchemCvties.Add(schmConn);

            MFGTextCreator cr = new MFGTextCreator(_design, schmConn, null);

            // MFGTextCreator places the text at its own position, and the text is wrapped in a
            // compound figure; OnMouseDown later moves it onto the ghost's centre.
            _createFigure = new ZenbeNex.CompoundFigure(new List<ZenbeNex.IFigure>() { cr.Create(_locationTxt, null) });
            _createFigure.UniqueName = attrs.Id;
            _createFigure.Category = (int) MfgNodeConstant.Location;
            // The Tag records the placement kind, "Text" here and "Symbol" for symbols; table
            // figures get no Tag.
            _createFigure.Tag = "Text";
            
            sc.AddChildId(schmConn.Id);
            eoi.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSc, sc));
            // Figures go onto the Routing layer named at the top of the method.
            eoi.CreateFigures.Add(new Pair<ZenbeNex.IFigure, string>(_createFigure, mfgLayer));

            UpdateTreeAction treeAction = new UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(treeAction);

            MfgComponentCreation mpRouteCreator = new MfgComponentCreation(_design, eoi);
            mpRouteCreator.Execute();
            _design.Presentor.View.RenderAll(true);
		}
        #endregion

        #region Table 생성
        /// <summary>
        /// Same operation sequence as the text connector, but the figure is the current ghost
        /// table, so the column count and scaling chosen with the keys carry into the created
        /// figure.
        /// </summary>
        private void CreateTableConnector()
        {
            string mfgLayer = MfgLayerCategory.Routing.ToString();


            EntityOperationInfo eoi = new EntityOperationInfo();

            CircuitDesignPackage.Connectivity.SchmConn parentSc = FindQueries.Schm(_design, _collisionFigure.UniqueName);
            CircuitDesignPackage.Connectivity.SchmConn sc = new CircuitDesignPackage.Connectivity.SchmConn(parentSc);

            Whpa attrs = new Whpa()
            {
                Name = _locationTxt,
                PartNumber = _partNameTxt,
                OptionExpression = _cci.connData.Opt,
                Type = (int)MfgNodeConstant.Location,
            };

            eoi.CreateModels.Add(attrs);

            SchmConn schmConn = new SchmConn
            {
                Id = attrs.Id,
                Type = (int)MfgNodeConstant.Location,
                ParentId = sc.Id
            };

            eoi.CreateSchemCvties.Add(schmConn);

            // Without a ghost, a table is built fresh with the current column count.
            if (_ghostFigure == null)
            {
                ConnectorTableFigureCreator cr = new ConnectorTableFigureCreator(_app, _cci.connData.LocationName);
                _createFigure = cr.GetTableFigure(_cci.TableColumnCnt);
            }
            else
            {
                _createFigure = _ghostFigure;
            }
            // Returning here drops the local EntityOperationInfo before Execute, so none of the
            // queued model or connectivity changes are applied; OnMouseDown then sees a null
            // created figure and restores selection mode.
            if (_createFigure == null)
                return;
            _createFigure.SetBoundBoxes();
            _createFigure.UniqueName = attrs.Id;
            _createFigure.Category = (int)MfgNodeConstant.Location;

            sc.AddChildId(schmConn.Id);
            eoi.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSc, sc));
            eoi.CreateFigures.Add(new Pair<ZenbeNex.IFigure, string>(_createFigure, mfgLayer));

            UpdateTreeAction treeAction = new UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(treeAction);

            MfgComponentCreation mpRouteCreator = new MfgComponentCreation(_design, eoi);
            mpRouteCreator.Execute();
            _design.Presentor.View.RenderAll(true);
        }
        #endregion

        #region symbol connector 생성 
        /// <summary>
        /// Uses the ghost itself, including any 90-degree rotations made with Space, as the placed
        /// symbol; with no ghost nothing is queued.
        /// </summary>
        private void CreateSymbolConnector()
        {
            if (_ghostFigure == null)
                return;
            string mfgLayer = MfgLayerCategory.Routing.ToString();

            EntityOperationInfo eoi = new EntityOperationInfo();


            CircuitDesignPackage.Connectivity.SchmConn parentSc = FindQueries.Schm(_design, _collisionFigure.UniqueName);
            CircuitDesignPackage.Connectivity.SchmConn sc = new CircuitDesignPackage.Connectivity.SchmConn(parentSc);

            Whpa attrs = new Whpa()
            {
                Name = _locationTxt,
                PartNumber = _partNameTxt,
                OptionExpression = _cci.connData.Opt,
                Type = (int)MfgNodeConstant.Location,
            };

            eoi.CreateModels.Add(attrs);

            SchmConn schmConn = new SchmConn
            {
                Id = attrs.Id,
                Type = (int)MfgNodeConstant.Location,
                ParentId = sc.Id
            };

            eoi.CreateSchemCvties.Add(schmConn);


            _createFigure = _ghostFigure;
            _createFigure.SetBoundBoxes();
            _createFigure.UniqueName = attrs.Id;
            _createFigure.Category = (int)MfgNodeConstant.Location;
            _createFigure.Tag = "Symbol";

            sc.AddChildId(schmConn.Id);
            eoi.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSc, sc));
            eoi.CreateFigures.Add(new Pair<ZenbeNex.IFigure, string>(_createFigure, mfgLayer));

            UpdateTreeAction treeAction = new UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(treeAction);

            MfgComponentCreation mpRouteCreator = new MfgComponentCreation(_design, eoi);
            mpRouteCreator.Execute();
            _design.Presentor.View.RenderAll(true);
        }

        #endregion

        #region 화면 요소 조작 함수

        /// <summary>
        /// Puts both ends of the guide line at the node's fit-box centre, so the line starts with
        /// zero length; OnMouseMove then moves only the X2,Y2 end.
        /// </summary>
        private void SetStartRelation(ZenbeNex.IFigure nodeF)
        {
            _guideSegment.X1 = nodeF.FitBox.CenterX;
            _guideSegment.Y1 = nodeF.FitBox.CenterY;
            _guideSegment.X2 = _guideSegment.X1;
            _guideSegment.Y2 = _guideSegment.Y1;

            CanShowGuideLine = true;

        }

        /// <summary>
        /// Shows the message in a modal box and marks the symbol check as failed; the caller
        /// decides whether to keep the previous ghost.
        /// </summary>
        private void ErrorMessage()
        {
            string errMessage = "심볼이 없습니다.";
            DevExpress.XtraEditors.XtraMessageBox.Show(errMessage);
            _sybmolChk = false;
        }
        #endregion

        #region Mouse and Keyboard event
        /// <summary>
        /// Each left click creates one connector of the current type and then ends the tool by
        /// restoring selection mode, whether or not creation succeeded.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
			if (e.Button != MouseButtons.Left)
				return;
            if(_cci.CreateConnType == "Text")
            {
                CreateLocationConnector();
            }
            if(_cci.CreateConnType == "Symbol")
            {
                CreateSymbolConnector();
            }
            if(_cci.CreateConnType == "Table")
            {
                CreateTableConnector();
            }

            if (_ghostFigure == null || _createFigure == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                return;
            }
            // Offset from the created figure's centre to the ghost's centre. For example, a ghost
            // centre of (50,20) and a created centre of (0,0) give a move of (50,20). When the
            // created figure is the ghost itself, the offset is (0,0).
            Lemonade.Mathmatics.Vector2D matrix = new Lemonade.Mathmatics.Vector2D((_ghostFigure.FitBox.CenterX - _createFigure.FitBox.CenterX), (_ghostFigure.FitBox.CenterY - (_createFigure.FitBox.CenterY)));
            _createFigure.Move(matrix);
            _createFigure.SetBoundBoxes();

            _design.Presentor.View.RenderAll(true);


            _design.Presentor.View.RestoreSelectionMode();
            MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, true);
		}
        
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        
        public void OnMouseMove(MouseEventArgs e)
        {
            // A missing ghost switches the view back to selection mode on every move.
            if (_ghostFigure == null)
                _design.Presentor.View.RestoreSelectionMode();
            if (CanDraw)
            {
                
                if(_ghostFigure != null)
                {
                    // AppHelper.SetPoint writes the design-space point for the cursor into
                    // _movePoint.
                    AppHelper.SetPoint(_design, e.Location, ref _movePoint);
                    // Delta from the ghost's centre to the cursor, which keeps the ghost centred
                    // under it. For example, a centre of (10,10) and a cursor at (12,15) give a
                    // move of (2,5).
                    Lemonade.Mathmatics.Vector2D matrix = new Lemonade.Mathmatics.Vector2D((_movePoint.X - _ghostFigure.FitBox.CenterX), (_movePoint.Y- _ghostFigure.FitBox.CenterY));
                    _ghostFigure.Move(matrix);

                    if (CanShowGuideLine)
                    {
                        // Only the far end of the guide line follows the ghost; its start stays on
                        // the collision figure.
                        _guideSegment.X2 = _ghostFigure.FitBox.CenterX;
                        _guideSegment.Y2 = _ghostFigure.FitBox.CenterY;
                    }
                    // Repaints the overlay drawn by Redraw without a full render.
                    _design.Presentor.View.UpdateDynamicView();
                }

            }
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (_ghostFigure == null)
                _design.Presentor.View.RestoreSelectionMode();
            if (CanDraw)
            {
                
                if (_ghostFigure != null)
                    _ghostFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, gw, _brush);

                if (CanShowGuideLine)
                {
                    _guideSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen);
                }
                // For tables, the placement hint notes for the location table menu item are drawn
                // as well.
                if(_cci.CreateConnType == "Table")
                {
                    List<NoteGraphics> _tngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.ToolMfgLocationPlaceTable, MfgLayerCategory.Routing.ToString());
                    EditHelper.DrawNoteGraphics(graphics, _tngs);
                }
                
            }
        }
        
        public void OnMouseUp(MouseEventArgs e) { }
        
        public void OnKeyDown(KeyEventArgs e)
        {
            
            if (e.KeyCode == Keys.Space)
            {
                if( _cci.CreateConnType == "Symbol" && _ghostFigure != null)
                {
                    // RotateAt returns the rotated figure, which replaces the ghost; rotating
                    // about the ghost's own centre keeps it under the cursor. Only symbol ghosts
                    // rotate.
                    _ghostFigure = _ghostFigure.RotateAt(90, new PointD(_ghostFigure.FitBox.CenterX, _ghostFigure.FitBox.CenterY));
                    _ghostFigure.SetBoundBoxes();
                    _design.Presentor.View.UpdateDynamicView();
                }
                
            }
            if (_cci.CreateConnType == "Table")
            {
                // Keys 1 to 4 set the column count and rebuild the ghost; if the rebuild yields no
                // table, the previous ghost is kept and is not moved.
                if(e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4)
                {
                    if (e.KeyCode == Keys.D1)
                        _cci.TableColumnCnt = 1;
                    else if (e.KeyCode == Keys.D2)
                        _cci.TableColumnCnt = 2;
                    else if (e.KeyCode == Keys.D3)
                        _cci.TableColumnCnt = 3;
                    else if (e.KeyCode == Keys.D4)
                        _cci.TableColumnCnt = 4;

                    CreateConnectorTableFigure();
                    if (_ghostFigure == null)
                        return;
                    // A rebuilt table starts at its own position, so it is moved back onto the
                    // last cursor point.
                    Lemonade.Mathmatics.Vector2D matrix = new Lemonade.Mathmatics.Vector2D((_movePoint.X - _ghostFigure.FitBox.CenterX), (_movePoint.Y - _ghostFigure.FitBox.CenterY));
                    _ghostFigure.Move(matrix);
                    _design.Presentor.View.UpdateDynamicView();
                }
                if( (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract) && _ghostFigure != null)
                {
                    double scale = 1;

                    if (e.KeyCode == Keys.Add)
                        scale = 1.1;
                    else if (e.KeyCode == Keys.Subtract)
                        scale = 0.9;
                    // Each press multiplies the current size, so two presses of Add give 1.1 × 1.1
                    // = 1.21. Scaling about a fixed point also shifts the centre, which the move
                    // below corrects. A number-key rebuild discards the scaling.
                    _ghostFigure = _ghostFigure.ScaleAt(scale,new PointD());

                    Lemonade.Mathmatics.Vector2D matrix = new Lemonade.Mathmatics.Vector2D((_movePoint.X - _ghostFigure.FitBox.CenterX), (_movePoint.Y - _ghostFigure.FitBox.CenterY));
                    _ghostFigure.Move(matrix);
                    _design.Presentor.View.UpdateDynamicView();
                }
            }
        }
        #endregion
    }
}
