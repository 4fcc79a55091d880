using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraSplashScreen;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit.MFG
{
#if DUPLICATE_COPY // SwapConnectorTool builds from 051_CircuitDesignPresentor/src/Edit/MFG/SwapConnectorTool.cs
    public class SwapConnectorTool : CreateHarnessTool, IController
    {
        #region 欄位

        private CircuitDesignPackage.Document.ICircuitDesign _design = null;

        private IFigure _oriConnF = null;//原線
        private IFigure _oriGhostF = null;//原線虛影
        private SchmConn _oriConnSchm = null;//原線槽位
        private List<IFigure> _ghostNodeFs;//節點虛影
        private List<IFigure> _ghostConnFs;//線材虛影
        private ICollisionChecker _collCheck;//碰撞檢查業

        private Pen _hilightPen_target = null;
        private Pen _hilightPen_collision = null;
        private Pen _hilightPen_arrow = null;
        private IFigure _guideArrow = null;
        private PointD _clickPoint = new PointD(0, 0);//點擊落點(in cad coord.)
        private PointD _movePt = new PointD();

        private List<NoteGraphics> _ngs;//防誤觸說明圖表
        private bool _actionsRecorded = false;

        #endregion 欄位

        #region 建構子

        public SwapConnectorTool(ICircuitDesign design, IFigure oriConnF, double nodeScale = 10.0, bool isEndNodeLarge = true)
            : base(design)
        {
            _design = design;

            _oriConnF = oriConnF;
            _oriGhostF = new RectangleFigure(_oriConnF.VisibleBox);
            _oriConnSchm = FindQueries.Schm(_design, _oriConnF.UniqueName);

            InitCollision(nodeScale, isEndNodeLarge);
            InitPen();

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Message_NoteHint_DrawFree, "Connector or Node");
        }

        #endregion 建構子

        #region Override Method

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Reset before conversion because ConvertToCadCoord fills the point by reference.
            _clickPoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _clickPoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            //碰撞檢查
            _collCheck.Execute(_clickPoint);

            ILayer mainLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_Conn.ToString());
            if (_collCheck.Success)
            {
                string oriConnId = _oriConnF.UniqueName;
                string targetConnId = _collCheck.CollisionFigure.UniqueName;
                string oriName = GetConnName(oriConnId);
                if (_collCheck.CollisionFigure.Category == (int)CdFigureCategory.SideConnElement)//連接器
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Wire data is snapshotted before the change; GetConnData copies each record,
                    // so data1 keeps the old values after the design is edited.
                    var data1 = GetConnData(oriConnId, targetConnId);

                    // Re-parenting, layer update and both moves are recorded as one transaction,
                    // so the single Undo on cancel below reverts the whole swap.
                    ExecutActions1();
                    if (!_actionsRecorded)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
                    var data2 = GetConnData(oriConnId, targetConnId);
                    string targetName = GetConnName(targetConnId);
                    Cursor.Current = Cursors.Default;
                    FrmSwapConnector frm = new FrmSwapConnector(oriName, targetName, data1, data2);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        _design.Presentor.View.RenderAll(true);
                        _design.Presentor.View.RestoreSelectionMode();
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // One Undo reverts the transaction recorded in ExecutActions1; the two
                        // figures are looked up again and their bound boxes rebuilt because the
                        // moves changed their geometry.
                        _design.ActionManager.Undo();

                        // The layer is asked for the figure again instead of reusing _oriConnF, so
                        // the live figure after undo is the one refreshed.
                        IFigure ori = mainLayer.FindFigure(_oriConnF.UniqueName);
                        ori.SetBoundBoxes();
                        IFigure left = mainLayer.FindFigure(_collCheck.CollisionFigure.UniqueName);
                        left.SetBoundBoxes();

                        MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
                        _design.Presentor.View.RenderAll(true);
                        Cursor.Current = Cursors.Default;
                    }
                }
                else if (_collCheck.CollisionFigure.Category == (int)CdFigureCategory.SideWireElement)//線材
                {
                    Cursor.Current = Cursors.WaitCursor;
                    var data1 = GetConnData(oriConnId, null);

                    // ExecutActions2 runs the creation action directly, not inside a Transaction;
                    // the Undo on cancel relies on that Execute being recorded as the last action.
                    ExecutActions2();
                    if (!_actionsRecorded)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
                    var data2 = GetConnData(oriConnId, null);
                    Cursor.Current = Cursors.Default;
                    // Moving onto a wire segment has no target connector, so the dialog gets an
                    // empty target name and only the original connector's wires.
                    FrmSwapConnector frm = new FrmSwapConnector(oriName, string.Empty, data1, data2);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        _design.Presentor.View.RenderAll(true);
                        _design.Presentor.View.RestoreSelectionMode();
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        _design.ActionManager.Undo();

                        MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);

                        _design.Presentor.View.RenderAll(true);
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
        private void StartSplash()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing connector change...");
        }

        private void EndSplash()
        {
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// 提供拖曳效果
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePt);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            //碰撞檢查
            _collCheck.Execute(_movePt);
            if (_collCheck.Success)
            {
                // The arrow runs between the fit-box centres of the original connector and the
                // hovered target; it is rebuilt on every move and cleared when nothing is hit.
                _guideArrow = new SegmentFigure(_oriConnF.FitBox.CenterX, _oriConnF.FitBox.CenterY,
                    _collCheck.CollisionFigure.FitBox.CenterX, _collCheck.CollisionFigure.FitBox.CenterY);
            }
            else
            {
                _guideArrow = null;
            }
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);//繪製防誤觸說明圖表

            //繪製虛影
            if (_oriGhostF != null)
                _oriGhostF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);

            foreach (IFigure f in _ghostNodeFs)
            {
                // The figure under the mouse is skipped here and drawn once below with the
                // collision pen, so it is not painted twice in two colours.
                if (f == _collCheck.CollisionFigure)
                    continue;
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, null);
            }
            foreach (IFigure f in _ghostConnFs)
            {
                if (f == _collCheck.CollisionFigure)
                    continue;
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, null);
            }

            if (_collCheck.Success)//滑鼠落在放置目標上
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);

                if (_guideArrow != null)
                {
                    _guideArrow.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_arrow, null);
                }
            }
        }

        public void Update()
        {
        }

        #endregion Override Method

        #region private method

        private void InitCollision(double nodeScale, bool isEndNodeLarge)
        {
            ILayer mfgMainLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_Main.ToString());
            List<IFigure> mainFigures = new List<IFigure>();
            if (mfgMainLayer != null)
                mainFigures = mfgMainLayer.Figures.ToList();

            _ghostNodeFs = new List<IFigure>();
            foreach (IFigure figChild in mainFigures)
            {
                // The node that currently holds the original connector is left out, so dropping
                // onto its own parent can never be picked.
                if (figChild.UniqueName == _oriConnSchm.ParentId)
                    continue;
                SchmConn component = FindQueries.Schm(_design, figChild.UniqueName);
                if (component == null)
                {
                    continue;
                }
                double scale = nodeScale;
                // Nodes joining more than one segment get half the ghost scale; e.g. with
                // nodeScale 10 they are enlarged 5 times instead of 10 times, which leaves the
                // single-segment end nodes easier to hit.
                if (isEndNodeLarge && component.AttachSegmentSchmIds.Count() > 1)
                    scale = nodeScale / 2;
                IFigure childGhost = figChild.ScaleAt(scale, new PointD(figChild.FitBox.CenterX, figChild.FitBox.CenterY));
                // ScaleAt returns a new figure, so name, tag and category are copied over; the
                // mouse handlers look up the design by UniqueName and branch on Category of the
                // hit figure.
                childGhost.UniqueName = figChild.UniqueName;
                childGhost.Tag = figChild.Tag;
                childGhost.Category = figChild.Category;
                childGhost.SetBoundBoxes();
                _ghostNodeFs.Add(childGhost);
            }

            ILayer mfgConnLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_Conn.ToString());
            List<IFigure> conFigures = new List<IFigure>();
            if (mfgConnLayer != null)
                conFigures = mfgConnLayer.Figures.ToList();

            _ghostConnFs = new List<IFigure>();
            foreach (IFigure figCon in conFigures)
            {
                // Only connector figures become swap targets; other figures on the connector layer
                // are ignored.
                if (figCon.Category != (int)CdFigureCategory.SideConnElement)
                    continue;
                SchmConn conn = FindQueries.Schm(_design, figCon.UniqueName);
                if (conn == null)
                {
                    continue;
                }
                // The original connector itself is excluded so it cannot be swapped with itself.
                if (conn == _oriConnSchm)
                    continue;
                // Connector targets are plain rectangles over the visible box, matching the
                // original's ghost built in the constructor.
                RectangleFigure conGhost = new RectangleFigure(figCon.VisibleBox);
                conGhost.UniqueName = figCon.UniqueName;
                conGhost.Tag = figCon.Tag;
                conGhost.Category = figCon.Category;
                conGhost.SetBoundBoxes();
                _ghostConnFs.Add(conGhost);
            }

            // Nodes are added before connectors; this is the list the collision checker tests
            // against.
            List<IFigure> checkTargets = new List<IFigure>();
            checkTargets.AddRange(_ghostNodeFs);
            checkTargets.AddRange(_ghostConnFs);
            _collCheck = new CollisionChecker2(_design.Presentor.View
                    , _design.Presentor.SelectionService
                    , null
                    , checkTargets//不能為null
                );
        }

        private void InitPen()
        {
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 5;
            _hilightPen_target.StartCap = LineCap.Round;
            _hilightPen_target.EndCap = LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 5;
            _hilightPen_collision.StartCap = LineCap.Round;
            _hilightPen_collision.EndCap = LineCap.Round;

            _hilightPen_arrow = GraphicsFactory.GetPen("HilightPen_ARROW");
            _hilightPen_arrow.Color = Color.FromArgb(255, Color.YellowGreen);
            _hilightPen_arrow.Width = 3;
            _hilightPen_arrow.StartCap = LineCap.ArrowAnchor;
            _hilightPen_arrow.EndCap = LineCap.ArrowAnchor;
            _hilightPen_arrow.DashStyle = DashStyle.Dot;
        }

        private List<MFGWireData> GetConnData(string oriConnId, string targetConnId)
        {
            List<MFGWireData> result = new List<MFGWireData>();
            string oriConnName = GetConnName(oriConnId);
            string targetConnName = GetConnName(targetConnId);
            // A null or empty id adds nothing, which is how the segment case asks for the original
            // connector's wires alone.
            if (!string.IsNullOrEmpty(oriConnId))
            {
                List<string> oriWireNames = MFGHelper.GetWireNamesByConnName(_design, oriConnName);
                foreach (var wireName in oriWireNames)
                {
                    MFGWireData data = MFGHelper.GetMfgWireDataByWireName(_design, wireName);
                    // Duplicates are checked before copying; a wire attached to both connectors is
                    // meant to be listed once.
                    if (!result.Contains(data))
                        result.Add(new MFGWireData(data));
                }
            }
            if (!string.IsNullOrEmpty(targetConnId))
            {
                List<string> targetWireNames = MFGHelper.GetWireNamesByConnName(_design, targetConnName);
                foreach (var wireName in targetWireNames)
                {
                    MFGWireData data = MFGHelper.GetMfgWireDataByWireName(_design, wireName);
                    if (!result.Contains(data))
                        result.Add(new MFGWireData(data));
                }
            }

            return result;
        }

        private string GetConnName(string id)
        {
            // Unknown ids, and entities that are not an EntityPack, give an empty name instead of
            // throwing.
            if (string.IsNullOrEmpty(id))
                return string.Empty;
            else if (!this._design.CDocument.EntityMgr.Entities.ContainsKey(id))
                return string.Empty;
            EntityPack pack = this._design.CDocument.EntityMgr.Entities[id] as EntityPack;
            if (null == pack)
                return string.Empty;
            return pack.Name;
        }

        //元件 <-> 元件
        private void ExecutActions1()
        {
            _actionsRecorded = false;
            EntityOperationInfo eoInfo = new EntityOperationInfo();

            SchmConn oriConnSchm = FindQueries.Schm(_design, _oriConnF.UniqueName);
            // Any missing schematic or empty parent ends the method with nothing recorded, and the
            // caller then returns without showing the dialog.
            if (oriConnSchm == null)
                return;
            // The schematics are edited as copies; each (old, new) pair is handed to the creation
            // action so the change can be applied and undone.
            SchmConn oriConnNewSchm = new SchmConn(oriConnSchm);
            if (string.IsNullOrEmpty(oriConnNewSchm.ParentId))
                return;
            SchmConn oriConnParentSchm = FindQueries.Schm(_design, oriConnNewSchm.ParentId);
            SchmConn oriConnParentNewSchm = new SchmConn(oriConnParentSchm);

            SchmConn targetConnSchm = FindQueries.Schm(_design, _collCheck.CollisionFigure.UniqueName);
            if (targetConnSchm == null)
                return;
            SchmConn targetConnNewSchm = new SchmConn(targetConnSchm);
            if (string.IsNullOrEmpty(targetConnNewSchm.ParentId))
                return;
            SchmConn targetConnParentSchm = FindQueries.Schm(_design, targetConnNewSchm.ParentId);
            bool sharedParent = targetConnNewSchm.ParentId == oriConnParentNewSchm.Id;
            SchmConn targetConnParentNewSchm = sharedParent ? oriConnParentNewSchm : new SchmConn(targetConnParentSchm);

            // The two connectors exchange parents: each takes the other's parent id.
            oriConnNewSchm.ParentId = targetConnParentNewSchm.Id;
            targetConnNewSchm.ParentId = oriConnParentNewSchm.Id;

            // Each parent's child list swaps the same ids, keeping ParentId and ChildIds
            // consistent in both directions. A shared parent keeps both children as they are.
            if (!sharedParent && oriConnParentNewSchm.ChildIds.ContainsKey(oriConnNewSchm.Id))
            {
                oriConnParentNewSchm.ChildIds.Remove(oriConnNewSchm.Id);
                oriConnParentNewSchm.AddChildId(targetConnNewSchm.Id);
            }

            if (!sharedParent && targetConnParentNewSchm.ChildIds.ContainsKey(targetConnNewSchm.Id))
            {
                targetConnParentNewSchm.ChildIds.Remove(targetConnNewSchm.Id);
                targetConnParentNewSchm.AddChildId(oriConnNewSchm.Id);
            }

            //更新entity pack entity
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConnParentSchm, oriConnParentNewSchm));
            if (!sharedParent)
                eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(targetConnParentSchm, targetConnParentNewSchm));
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConnSchm, oriConnNewSchm));
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(targetConnSchm, targetConnNewSchm));

            //更新圖面
            MfgComponentCreation action = new MfgComponentCreation(_design, eoInfo);
            ILayer lyr = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_Conn.ToString());
            IFigure newFO = lyr.FindFigure(_oriConnF.UniqueName);
            IFigure newFT = lyr.FindFigure(_collCheck.CollisionFigure.UniqueName);

            List<AbstractAction> actions = new List<AbstractAction>();

            // Both centres are read before either move, so each connector is shifted by the same
            // vector in opposite directions and lands on the other's place.
            PointD centerFO = new PointD(newFO.FitBox.CenterX, newFO.FitBox.CenterY);
            PointD centerFT = new PointD(newFT.FitBox.CenterX, newFT.FitBox.CenterY);
            MoveAction actMoveO = new MoveAction(newFO, new Vector2D(centerFT.X - centerFO.X, centerFT.Y - centerFO.Y));
            MoveAction actMoveT = new MoveAction(newFT, new Vector2D(centerFO.X - centerFT.X, centerFO.Y - centerFT.Y));

            // Order matters: the entity updates are recorded first, then the two moves.
            actions.AddRange(action.ExecutionItems);
            actions.Add(actMoveO);
            actions.Add(actMoveT);

            using (Transaction transaction = Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction actionI in actions)
                    _design.ActionManager.RecordAction(actionI);
            }
            _actionsRecorded = true;

            //finish close
            newFO.SetBoundBoxes();
            newFT.SetBoundBoxes();
            _design.Presentor.View.RenderAll(true);
        }

        //元件 <-> 線材
        private void ExecutActions2()
        {
            _actionsRecorded = false;
            EntityOperationInfo eoInfo = new EntityOperationInfo();
            //線換元件 (original:連接器;target:線段)

            SchmConn oriConnSchm = FindQueries.Schm(_design, _oriConnF.UniqueName);
            if (oriConnSchm == null)
                return;
            SchmConn oriConnNewSchm = new SchmConn(oriConnSchm);
            if (string.IsNullOrEmpty(oriConnNewSchm.ParentId))
                return;
            SchmConn oriConnParentSchm = FindQueries.Schm(_design, oriConnNewSchm.ParentId);
            SchmConn oriConnParentNewSchm = new SchmConn(oriConnParentSchm);

            // Here the target is a wire segment; its schematic becomes the new parent of the
            // connector.
            SchmConn targetConnSchm = FindQueries.Schm(_design, _collCheck.CollisionFigure.UniqueName);
            SchmConn targetConnNewSchm = new SchmConn(targetConnSchm);

            oriConnNewSchm.ParentId = targetConnNewSchm.Id;

            // The connector is removed from its old parent's children and added to the segment's
            // only if not already there, so repeated ids are avoided.
            if (oriConnParentNewSchm.ChildIds.ContainsKey(oriConnNewSchm.Id))
                oriConnParentNewSchm.ChildIds.Remove(oriConnNewSchm.Id);

            if (!targetConnNewSchm.ChildIds.ContainsKey(oriConnNewSchm.Id))
                targetConnNewSchm.AddChildId(oriConnNewSchm.Id);

            //更新entity pack entity
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConnParentSchm, oriConnParentNewSchm));
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(targetConnSchm, targetConnNewSchm));
            eoInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConnSchm, oriConnNewSchm));

            MfgComponentCreation action = new MfgComponentCreation(_design, eoInfo);
            action.Execute();
            _actionsRecorded = true;
        }

        #endregion private method
    }
#endif

    class RotatorObject : RotateActor
    {
        public RotatorObject(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            // Registering in the constructor makes every rotator known to the shared RotatorDatas
            // under its figure name as soon as it is built.
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();
            // The original line pattern is restored before rotation, so the rotated copy is built
            // from it.
            BackOrgLinePattern(_f);
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            // A failed rotation returns an empty list, so the caller records no action.
            if (_chf == null)
                return actions;
            string categoryDiagram = AppHelper.GetLayerCategory(_f);
            ILayer lyr = AppHelper.GetLayer(_rds.Diagram, categoryDiagram);
            IAction action = GetChangeGeomAction(lyr, _f, _chf);//更新pattern以及entity pack
            // Component text follows the rotated fit box and is recorded together with the
            // geometry change.
            List<IAction> actionlist = this.GetMFGComponentFollowTextChangeAction(_chf.FitBox);
            actions.Add(action);
            actions.AddRange(actionlist);
            return actions;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }
    }
}
