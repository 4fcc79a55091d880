/*
 * Interactive tool that splits a node in two and drags away the branch that FindQueries.Branch
 * returns for the split node and the routed segments. On construction it places copies of the
 * branch's nodes, its segments and their attached figures in per-layer copy tables. Each mouse
 * move shifts every copy by the distance since the previous event. A left click commits the split:
 * the glue elements are divided between the original node and a new node, the new node figure is
 * created, each original takes the geometry of its dragged copy, and everything is recorded as one
 * transaction before the manufacturing map and grid are refreshed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using System.Drawing;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class SplitTopologyTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Serves both as the collision checker's category and as the Category given to the new
        /// node figure.
        /// </summary>
        private const int NodeCategory = -7000;

        private SchmConn _splitNodeSchm;
        private IFigure _splitNodeF;
        private IFigure _newNodeF;
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private PointD _mp = new PointD();
        private List<IFigure> _hitNodes = new List<IFigure>();
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        /// <summary>
        /// Per-layer copy tables keyed by layer category number. Orgs holds the original figures
        /// and Cpys holds their movable copies.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;
        /// <summary>
        /// Ids of the segments that stay glued to the original node when it is split.
        /// </summary>
        private Dictionary<string, int> _routedSplittingSegments;
        private DefaultCollisionChecker _dcc;
        private List<NoteGraphics> _ngs;

        public SplitTopologyTool(ICircuitDesign design, IFigure splitNodeF, SchmConn splitNodeSchm, Dictionary<string, int> routingSegments)
            : base(design)
        {
            _splitNodeSchm = splitNodeSchm;
            _splitNodeF = splitNodeF;
            _routedSplittingSegments = routingSegments;

            _dcc = new DefaultCollisionChecker(design, NodeCategory);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.ConnectorSymbol.ToString(), "Split", true);
            Init();
        }

        #region Interface IController
        public void OnKeyDown(KeyEventArgs e)
        {
           
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Only a left click commits. It applies the final pointer position first, so the committed
        /// geometry matches the pointer. It then records the split, clears this design's cached
        /// node lengths so they are recomputed, refreshes the manufacturing map and grid, redraws,
        /// and returns the view to selection mode.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
                ExecuteActions();
                Cursor.Current = Cursors.WaitCursor;

                if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                    MFGHelper.NodeLengthMap[_design.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(_design, 3);
                Cursor.Current = Cursors.Default;
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        /// <summary>
        /// Moves the preview copies with the pointer and repaints the dynamic view.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
            UpdateBunchOfBranch(_mp);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
           
        }

        /// <summary>
        /// Draws the split note and outlines the copied nodes (Mark layer) and copied segments
        /// (Segment layer) with the ghost pen. Copies on other layers are moved but not drawn by
        /// this method.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            var nodeLci = _lcis[(int)MfgLayerCategory.Mark];
            var segLci = _lcis[(int)MfgLayerCategory.Segment];

            foreach (var cF in nodeLci.Cpys)
            {
                cF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }

            foreach (var cF in segLci.Cpys)
            {
                cF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }
        }

        public void Update()
        {

        }
        #endregion Interface IController

        /// <summary>
        /// Runs once from the constructor, before any mouse event. It makes the new node figure as
        /// a copy of the split node and fills the copy tables for every branch node and segment
        /// together with their attached figures. It also takes the split node's circle centre as
        /// the starting point for dragging.
        /// </summary>
        private void Init()
        {
            _newNodeF = _splitNodeF.Copy();
            var br = FindQueries.Branch(_design, _splitNodeSchm, _routedSplittingSegments);
            _branchNodes = br.FirstItem;
            _branchSegments = br.SecondItem;
            var nodeLci = _lcis[(int)MfgLayerCategory.Mark];
            var segLci = _lcis[(int)MfgLayerCategory.Segment];

            foreach (var nId in _branchNodes)
            {
                EditHelper.AddOrgNCpy(nId, nodeLci);
                var schm = FindQueries.Schm(_design, nId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
            }

            foreach (var sId in _branchSegments)
            {
                EditHelper.AddOrgNCpy(sId, segLci);
                var schm = FindQueries.Schm(_design, sId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
            }

            var cF = _splitNodeF as ICircle;

            if (cF != null)
            {
                _smo.SaveOldLocation(cF.CenterX, cF.CenterY);
            }
        }

        /// <summary>
        /// After the copies are moved, both saved locations are set to the current point. Each call
        /// therefore moves the copies only by the distance since the previous call.
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);
            var mv = _smo.GetMoveOffsetVector;

            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var lci in _lcis.Values.Distinct())
            {
                foreach (var cF in lci.Cpys)
                {
                    cF.Move(mv);
                }
            }

            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
        }

        /// <summary>
        /// Builds the split as a list of actions. The original node keeps the glue elements of the
        /// routed segments, and every other glued segment moves to the new node. For each moved
        /// segment, its own connectivity replaces the split node id with the new id in its
        /// MatchIds. Example: a node glued to routed segment A and to segments B and C keeps A, and
        /// the new node gets B and C.
        /// </summary>
        private void ExecuteActions()
        {
            var actions = new List<AbstractAction>();

            var splitSegSchm = new SchmConn(_splitNodeSchm);
            var newSegSchm = new SchmConn(_splitNodeSchm); // 分支段的连接性
            newSegSchm.Id = Generator.NewId(); // 分支段的连接性的Id作为新分支段的作为UniqueName
            _newNodeF.UniqueName = newSegSchm.Id;
            _newNodeF.Category = NodeCategory;

            foreach (var gp in _splitNodeSchm.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    if (_routedSplittingSegments.ContainsKey(ge.SchemSegmentId))
                    {
                        newSegSchm.RmvGlueElement(ge.SchemSegmentId);
                    }
                    else
                    {
                        splitSegSchm.RmvGlueElement(ge.SchemSegmentId);
                        var gcs = FindQueries.Schm(_design, ge.SchemSegmentId);
                        var copySchm = new SchmConn(gcs);
                        copySchm.MatchIds.Remove(_splitNodeSchm.Id);
                        copySchm.MatchIds.Add(newSegSchm.Id, "");
                        actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, gcs, copySchm));
                    }
                }
            }

            // Connectivity changes come first, then the new entity and its figure on the Mark
            // layer, and then the geometry changes.
            actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, _splitNodeSchm, splitSegSchm));
            actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, newSegSchm));
            actions.Add(new CreateFigureOnLayerAction(_newNodeF, _lcis[(int)MfgLayerCategory.Mark].Layer, _design.Presentor.SelectionService));

            // Orgs and Cpys are indexed in parallel. Each original takes the geometry of the copy
            // that was dragged with the mouse, so the lists must stay the same length and order.
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var lci in _lcis.Values.Distinct())
            {
                int count = lci.Orgs.Count;

                for (int i = 0; i < count; i++)
                {
                    actions.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
                }
            }

            // Recording inside one transaction makes the whole split a single step for the action
            // manager.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (var action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }
        }
    }
}
