/*
 * Places a connector marking next to an existing figure in a circuit design. The constructor
 * records the figure the tool was started on and anchors a red dotted guide segment at that
 * figure's centre. It then builds a ghost preview whose form (location text, a symbol compound
 * figure or a connector table) follows the CreateConnType string. Mouse moves keep the ghost
 * centred on the cursor and stretch the guide line to it, Redraw paints both, and key presses
 * rotate a symbol or rebuild and scale a table. A left click builds a Whpa model and a schematic
 * node as a child of the clicked figure's node, commits them through one MfgComponentCreation,
 * puts the new figure where the ghost was and returns the view to selection mode.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Interaction; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.IEditTool; (no file declares this namespace)
// using CircuitDesignPresentor.Manager; (no file declares this namespace)
// using CircuitDesignPresentor.Output; (no file declares this namespace)
// using CircuitDesignPresentor.Translate; (no file declares this namespace)
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
// using MFGMemCachedLib; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// Acts as both the creation tool and the view's controller, so the mouse, key and Redraw
    /// handlers below are called directly by the view while the tool is active.
    /// </summary>
    public class ConnectorTool : CreateHarnessTool, IController
    {
        private CircuitDesignPackage.Document.IApp _app;
        /// <summary>
        /// Figure committed by the last click; OnMouseDown compares its centre with the ghost's to
        /// position it.
        /// </summary>
        private IFigure _createFigure = null;
        /// <summary>
        /// Preview that follows the cursor; while it is null, OnMouseMove and Redraw switch the
        /// view back to selection mode.
        /// </summary>
        private IFigure _ghostFigure = null;
        /// <summary>
        /// Figure the tool was started on; its UniqueName finds the parent schematic node, and when
        /// it is null no ghost is built at all.
        /// </summary>
        private IFigure _collisionFigure;
        /// <summary>
        /// Copied from connData only when a ghost is built successfully, then used as the new
        /// Whpa's Name and PartNumber.
        /// </summary>
        private string _locationTxt = string.Empty;
        private string _partNameTxt = string.Empty;

        private CreateConnectorInfo _cci;

        private SegmentFigure _guideSegment;
        /// <summary>
        /// Last cursor position in design coordinates, written by OnMouseMove; the table key
        /// handlers recentre a rebuilt or scaled ghost on it.
        /// </summary>
        private PointD _movePoint;
        /// <summary>
        /// Set true only by SetStartRelation, so the guide line appears only when a start figure
        /// exists.
        /// </summary>
        private bool CanShowGuideLine;

        /// <summary>
        /// Cleared by ErrorMessage when a symbol or table could not be built.
        /// </summary>
        private bool _sybmolChk = true;
        public ConnectorTool(IApp app, ICircuitDesign design, IFigure collisionFigure, CreateConnectorInfo cci)
            : base(design)
        {
            // initData must run before DivideConnectorType, because SetStartRelation writes into
            // _guideSegment.
            initData();
            _collisionFigure = collisionFigure;
            _cci = cci;
            _app = app;
            // Runs last because it reads _collisionFigure and _cci, which are assigned just above.
            DivideConnectorType();
        }

        #region init

        private void initData()
        {
            // Starts as a zero-length segment at the origin; SetStartRelation moves both ends to
            // the start figure's centre.
            _guideSegment = new SegmentFigure(0, 0, 0, 0);
            _guideSegment.StrokeColor = Color.Red;
            _guideSegment.StrokeDashStyle = DashStyle.Dot;

            _movePoint = new PointD(0, 0);
            CanShowGuideLine = false;
        }

        #endregion

        #region Figure Create

        private void DivideConnectorType()
        {
            if (_collisionFigure == null) return;
            SetStartRelation(_collisionFigure);

            // Exact, case-sensitive comparisons; any other value leaves the ghost null, so the
            // first mouse move drops back to selection mode.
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

        private void CreateLocationTextFigure()
        {
            this._locationTxt = _cci.connData.LocationName;
            this._partNameTxt = _cci.connData.PartName;

            _ghostFigure = new TextFigure(_locationTxt, new PointD(0, 0), 3) { FillColor = Color.White };

            // The text's extent depends on how the view renders it, so the bounding box is
            // measured through the view handler rather than computed from the string.
            IRectangle2D textRect = FigureItemUtil.GetTextBoundBox(_ghostFigure as IText, _design.Presentor.View.ViewHandler);
            _ghostFigure.SetBoundBoxes(textRect);
        }

        private void CreateConnectorSymbolFigure()
        {
            WireColorViewer wcv = new WireColorViewer(_app.ActiveDesign, MFGMemCachedLib.LibColor, true, false);
            List<string> objs = new List<string>();
            // The list is passed by ref for the viewer to fill; a null result means no symbol was
            // found for this connector.
            CompoundFigure cf = wcv.CreateConnectorSymbol(_cci, _app.ActiveDesign.Presentor.View.ViewHandler, ref objs);

            // On failure the ghost keeps whatever it held before, which is null when called from
            // the constructor.
            if (cf == null) ErrorMessage();
            else
            {
                this._locationTxt = _cci.connData.LocationName;
                this._partNameTxt = _cci.connData.PartName;
                _ghostFigure = cf;
                _ghostFigure.SetBoundBoxes();
            }
        }

        private void CreateConnectorTableFigure()
        {
            ConnectorTableFigureCreator creator = new ConnectorTableFigureCreator(_app, _cci.connData.LocationName, true);
            // The column count comes from _cci.TableColumnCnt, which OnKeyDown changes before
            // calling this method again.
            IFigure tableFigure = creator.GetTableFigure(_cci.TableColumnCnt);

            if (tableFigure == null) ErrorMessage();
            // The ghost is replaced only by a table that was built, so a failed rebuild keeps the
            // previous ghost.
            if (tableFigure != null)
            {
                this._locationTxt = _cci.connData.LocationName;
                this._partNameTxt = _cci.connData.PartName;
                _ghostFigure = tableFigure;
                _ghostFigure.SetBoundBoxes();
            }
        }

        #endregion

        public void Update()
        {
        }
        public override bool CanDraw
        {
            get
            {
                // Gates both ghost movement and drawing; _clickCounter is inherited from the base
                // tool.
                return _clickCounter >= -1;
            }
        }
        private bool CanCreate
        {
            get
            {
                return this._clickCounter == 0;
            }
        }

        #region Connector Create
        private void CreateLocationConnector()
        {
            string mfgLayerName = MfgLayerCategory.Assembly.ToString();
            EntityOperationInfo entityInfo = new EntityOperationInfo();

            // The parent node is found by the start figure's UniqueName, and newParent is built
            // from it so the update pair can hold both the old and the new state.
            SchmConn parent = FindQueries.Schm(this._design, this._collisionFigure.UniqueName);

            SchmConn newParent = new SchmConn(parent);

            // The Whpa's Id is reused as the schematic node's Id and the figure's UniqueName,
            // which links model, node and drawing.
            Whpa whpa = new Whpa()
            {
                Name = this._locationTxt,
                PartNumber = this._partNameTxt,
                OptionExpression = this._cci.connData.Opt,
                Type = (int)MFGObjectType.Location
            };
            entityInfo.CreateModels.Add(whpa);

            SchmConn scN = new SchmConn()
            {
                Id = whpa.Id,
                Type = (int)MFGObjectType.Location
            };
            SchmConn scN_C = scN;
            // The link is recorded in both directions: here the child points to the parent, and
            // AddChildId below adds the child to the parent's list.
            scN_C.ParentId = newParent.Id;
            entityInfo.CreateSchemCvties.Add(scN_C);

            MFGTextCreator textCreator = new MFGTextCreator(this._design, scN_C, null);
            // The location text is wrapped in a compound figure and tagged "Text", so it is
            // committed in the same form as the other connector kinds.
            this._createFigure = new CompoundFigure(new List<IFigure>() { textCreator.Create(this._locationTxt, null) });
            this._createFigure.UniqueName = whpa.Id;
            this._createFigure.Category = (int)MFGObjectType.Location;
            this._createFigure.Tag = "Text";

            newParent.AddChildId(scN_C.Id);
            entityInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parent, newParent));
            entityInfo.CreateFigures.Add(new Pair<IFigure, string>(this._createFigure, mfgLayerName));

            UpdateTreeAction updateTreeAction = new UpdateTreeAction(this._design, true, false, false);
            entityInfo.AddedObjectTreeNodeActions.Add(updateTreeAction);

            // Models, nodes, the parent update, the figure on the Assembly layer and the tree
            // refresh are all gathered in entityInfo and applied by this single Execute call.
            MfgComponentCreation mfgComponentCreation = new MfgComponentCreation(this._design, entityInfo);
            mfgComponentCreation.Execute();
            this._design.Presentor.View.RenderAll(true);
        }

        private void CreateTableConnector()
        {
            string mfgLayerName = MfgLayerCategory.Assembly.ToString();
            EntityOperationInfo entityInfo = new EntityOperationInfo();

            SchmConn parent = FindQueries.Schm(this._design, this._collisionFigure.UniqueName);

            SchmConn newParent = new SchmConn(parent);
            Whpa whpa = new Whpa()
            {
                Name = this._locationTxt,
                PartNumber = this._partNameTxt,
                OptionExpression = this._cci.connData.Opt,
                Type = (int)MFGObjectType.Location
            };
            entityInfo.CreateModels.Add(whpa);

            SchmConn scN = new SchmConn()
            {
                Id = whpa.Id,
                Type = (int)MFGObjectType.Location
            };
            SchmConn scN_C = scN;
            scN_C.ParentId = newParent.Id;
            entityInfo.CreateSchemCvties.Add(scN_C);

            // The preview is normally committed as it stands, keeping any scaling the user
            // applied; a fresh table at the current column count is built only when no ghost
            // exists.
            if (this._ghostFigure == null)
            {
                ConnectorTableFigureCreator creator = new ConnectorTableFigureCreator(_app, _cci.connData.LocationName, true);
                this._createFigure = creator.GetTableFigure(_cci.TableColumnCnt);
            }
            else
            {
                this._createFigure = this._ghostFigure;
            }
            // Returning here discards the gathered entityInfo, so nothing is created when no table
            // figure could be made.
            if (this._createFigure == null) return;
            this._createFigure.SetBoundBoxes();
            this._createFigure.UniqueName = whpa.Id;
            this._createFigure.Category = (int)MFGObjectType.Location;

            newParent.AddChildId(scN_C.Id);
            entityInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parent, newParent));
            entityInfo.CreateFigures.Add(new Pair<IFigure, string>(this._createFigure, mfgLayerName));

            UpdateTreeAction updateTreeAction = new UpdateTreeAction(this._design, true, false, false);
            entityInfo.AddedObjectTreeNodeActions.Add(updateTreeAction);

            MfgComponentCreation mfgComponentCreation = new MfgComponentCreation(this._design, entityInfo);
            mfgComponentCreation.Execute();

            this._design.Presentor.View.RenderAll(true);
        }

        private void CreateSymbolConnector()
        {
            // Without a ghost there is no symbol to commit, so nothing is created.
            if (_ghostFigure == null) return;
            string mfgLayerName = MfgLayerCategory.Assembly.ToString();
            EntityOperationInfo entityInfo = new EntityOperationInfo();

            SchmConn parent = FindQueries.Schm(this._design, this._collisionFigure.UniqueName);

            SchmConn newParent = new SchmConn(parent);

            Whpa whpa = new Whpa()
            {
                Name = this._locationTxt,
                PartNumber = this._partNameTxt,
                OptionExpression = this._cci.connData.Opt,
                Type = (int)MFGObjectType.Location
            };
            entityInfo.CreateModels.Add(whpa);

            SchmConn scN = new SchmConn()
            {
                Id = whpa.Id,
                Type = (int)MFGObjectType.Location
            };
            SchmConn scN_C = scN;
            scN_C.ParentId = newParent.Id;
            entityInfo.CreateSchemCvties.Add(scN_C);

            // The committed figure is the ghost object itself, including any rotation, so the
            // centring step in OnMouseDown gives a zero move vector for it.
            this._createFigure = this._ghostFigure;
            this._createFigure.SetBoundBoxes();
            this._createFigure.UniqueName = whpa.Id;
            this._createFigure.Category = (int)MFGObjectType.Location;
            this._createFigure.Tag = "Symbol";

            newParent.AddChildId(scN_C.Id);
            entityInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parent, newParent));
            entityInfo.CreateFigures.Add(new Pair<IFigure, string>(this._createFigure, mfgLayerName));

            UpdateTreeAction updateTreeAction = new UpdateTreeAction(this._design, true, false, false);
            entityInfo.AddedObjectTreeNodeActions.Add(updateTreeAction);

            MfgComponentCreation mfgComponentCreation = new MfgComponentCreation(this._design, entityInfo);
            mfgComponentCreation.Execute();
            this._design.Presentor.View.RenderAll(true);
        }
        #endregion
        private void SetStartRelation(IFigure nodeF)
        {
            // Both ends start at the start figure's centre; OnMouseMove later drags the second end
            // to the ghost's centre.
            _guideSegment.X1 = nodeF.FitBox.CenterX;
            _guideSegment.Y1 = nodeF.FitBox.CenterY;

            _guideSegment.X2 = _guideSegment.X1;
            _guideSegment.Y2 = _guideSegment.Y1;
            CanShowGuideLine = true;
        }

        private void ErrorMessage()
        {
            string message = "심볼이 없습니다.";
            // Shows a fixed message in a modal DevExpress message box.
            DevExpress.XtraEditors.XtraMessageBox.Show(message);
            this._sybmolChk = false;
        }

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // Three separate ifs, but the type strings are mutually exclusive, so at most one
            // branch runs per click.
            if (_cci.CreateConnType == "Text")
            {
                CreateLocationConnector();
            }
            if (_cci.CreateConnType == "Symbol")
            {
                CreateSymbolConnector();
            }
            if (_cci.CreateConnType == "Table")
            {
                CreateTableConnector();
            }

            // When no preview or no committed figure exists, the view just returns to selection
            // mode and the map and grid are left unchanged.
            if (_ghostFigure == null || _createFigure == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                return;
            }
            // Moves the committed figure onto the ghost's spot; for example, a ghost centred at
            // (120, 80) and a new text figure centred at (20, 30) give a move of (100, 50).
            Vector2D moveVector = new Vector2D(_ghostFigure.FitBox.CenterX - _createFigure.FitBox.CenterX, _ghostFigure.FitBox.CenterY - _createFigure.FitBox.CenterY);
            this._createFigure.Move(moveVector);
            this._createFigure.SetBoundBoxes();
            this._design.Presentor.View.RenderAll(true);
            this._design.Presentor.View.RestoreSelectionMode();
            // Refreshes the map and grid only after a figure has actually been created.
            MFGHelper.UpdateMfgMapAndGrid(this._design, 1, true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // With no ghost there is nothing to place, so the tool hands control back to selection
            // mode.
            if (_ghostFigure == null) _design.Presentor.View.RestoreSelectionMode();
            if (CanDraw)
            {
                if (_ghostFigure != null)
                {
                    //커넥터 생성 시 심볼이 마우스 중앙으로 올때까지
                    AppHelper.SetPoint(this._design, e.Location, ref _movePoint);
                    // The ghost's centre is moved onto the cursor; with the cursor at (50, 40) and
                    // the ghost centred at (10, 10), the move is (40, 30).
                    Vector2D moveVector = new Vector2D(_movePoint.X - _ghostFigure.FitBox.CenterX, _movePoint.Y - _ghostFigure.FitBox.CenterY);
                    _ghostFigure.Move(moveVector);

                    if (CanShowGuideLine)
                    {
                        _guideSegment.X2 = _ghostFigure.FitBox.CenterX;
                        _guideSegment.Y2 = _ghostFigure.FitBox.CenterY;
                    }
                    // Repaints only the dynamic overlay, which leads to Redraw drawing the moved
                    // ghost and guide line.
                    this._design.Presentor.View.UpdateDynamicView();
                }
            }
        }

        public void Redraw(Graphics graphics)
        {
            if (_ghostFigure == null) _design.Presentor.View.RestoreSelectionMode();
            if (CanDraw)
            {
                // _collistionPen, _brush and _defaultPen are not declared here and are inherited
                // from the base tool.
                if (_ghostFigure != null) _ghostFigure.HighlightDraw(graphics, this._design.Presentor.View.ViewHandler, _collistionPen, _brush);

                if (CanShowGuideLine)
                {
                    this._guideSegment.HighlightDraw(graphics, this._design.Presentor.View.ViewHandler, _defaultPen, null);
                }

                if (_cci.CreateConnType == "Table")
                {
                    // In table mode a note is also drawn, labelled with the connector menu text
                    // and the Assembly layer name.
                    List<NoteGraphics> infos = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.WiringHarness_SUBMENU_Connector_MenuText, MfgLayerCategory.Assembly.ToString());
                    EditHelper.DrawNoteGraphics(graphics, infos);
                }
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                #region Rotate
                if (_cci.CreateConnType == "Symbol" && _ghostFigure != null)
                {
                    // RotateAt returns a figure that replaces the ghost, turning it 90 degrees
                    // about its own centre on each Space press; only symbols rotate.
                    _ghostFigure = _ghostFigure.RotateAt(90.0, new PointD(_ghostFigure.FitBox.CenterX, _ghostFigure.FitBox.CenterY));
                    _ghostFigure.SetBoundBoxes();
                    this._design.Presentor.View.UpdateDynamicView();
                }
                #endregion
            }
            if (_cci.CreateConnType == "Table")
            {
                #region Column
                // Keys 1 to 4 set the column count directly, so pressing 3 gives TableColumnCnt 3
                // before the table is rebuilt.
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4)
                {
                    if (e.KeyCode == Keys.D1) this._cci.TableColumnCnt = 1;
                    else if (e.KeyCode == Keys.D2) this._cci.TableColumnCnt = 2;
                    else if (e.KeyCode == Keys.D3) this._cci.TableColumnCnt = 3;
                    else if (e.KeyCode == Keys.D4) this._cci.TableColumnCnt = 4;

                    this.CreateConnectorTableFigure();
                    // A failed rebuild shows a message and leaves the previous ghost, so this only
                    // returns when there has never been a table.
                    if (_ghostFigure == null) return;
                    // The rebuilt table has a new position, so it is recentred on the last cursor
                    // point.
                    Vector2D moveVector = new Vector2D(_movePoint.X - _ghostFigure.FitBox.CenterX, _movePoint.Y - _ghostFigure.FitBox.CenterY);
                    _ghostFigure.Move(moveVector);
                    this._design.Presentor.View.UpdateDynamicView();
                }
                #endregion

                #region Scale
                // Plus and minus scale the table ghost by 1.1 and 0.9; a width of 100 becomes 110
                // after plus, then 99 after minus.
                if ((e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract) && _ghostFigure != null)
                {
                    double scaleP = 1;

                    if (e.KeyCode == Keys.Add) scaleP = 1.1;
                    else if (e.KeyCode == Keys.Subtract) scaleP = 0.9;

                    _ghostFigure = _ghostFigure.ScaleAt(scaleP, default(PointD));
                    // Scaling about default(PointD) shifts the figure's centre, so it is moved
                    // back onto the last cursor point.
                    Vector2D moveVector = new Vector2D(_movePoint.X - _ghostFigure.FitBox.CenterX, _movePoint.Y - _ghostFigure.FitBox.CenterY);
                    _ghostFigure.Move(moveVector);
                    this._design.Presentor.View.UpdateDynamicView();
                }
                #endregion
            }
        }
        #endregion
    }
}
