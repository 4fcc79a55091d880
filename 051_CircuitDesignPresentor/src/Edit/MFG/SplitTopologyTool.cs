/*
 * Splits a topology node into two: the branch reached through the chosen routed segments is
 * dragged with the mouse as ghost copies, and a left click commits it. On commit, a copy of the
 * node made before any move gets a new id, the split node's glued segments are shared out between
 * the old and new node, and every moved copy replaces its original. All schematic and figure
 * changes are recorded in one transaction, and the MFG map and grid are then rebuilt.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CommandPresentor.HarnessCreationCommand;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class SplitTopologyTool : CreateHarnessTool, IController
    {
        private SchmConn _splitNodeSchm;
        private IFigure _splitNodeF;
        private IFigure _newNodeF;
        private List<string> _branchNodes;
        private List<string> _branchSegments; 
        private Dictionary<int, LayerCopyInfo> _lcis;
        /// <summary>
        /// Keys are segment ids; only the keys are read, to pick the branch and to decide which
        /// node each glued segment stays on.
        /// </summary>
        private Dictionary<string, int> _routedSplittingSegments;
        private DefaultCollisionChecker _dcc;
        List<NoteGraphics> _ngs;
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private PointD _mp = new PointD();
        private List<IFigure> _hitNodes = new List<IFigure>();
        public SplitTopologyTool(ICircuitDesign design, IFigure splitNodeF, SchmConn splitNodeSchm, Dictionary<string, int> routingSegments) : base (design)
        {
            _splitNodeSchm = splitNodeSchm; _splitNodeF = splitNodeF; _routedSplittingSegments = routingSegments;
            _dcc = new DefaultCollisionChecker(design, (int)MfgCategories.DuplicatedTopologies);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            // Note graphics for the split are drawn with the ghosts on each Redraw.
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.Mark.ToString(), "Split", true);
            Init();
        }
        public void OnKeyDown(KeyEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) 
            {   
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
                ExecuteActions();
                Cursor.Current = Cursors.WaitCursor;
                // The cached node lengths for this design are cleared before the MFG map and grid
                // are rebuilt under a wait cursor.
                if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id)) MFGHelper.NodeLengthMap[_design.Id].Clear();
                MFGHelper.UpdateMfgMapAndGrid(_design, 3, true, false);
                Cursor.Current = Cursors.Default;
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }
        public void OnMouseMove(MouseEventArgs e) {  ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp); UpdateBunchOfBranch(_mp); _design.Presentor.View.UpdateDynamicView(); }
        public void OnMouseUp(MouseEventArgs e) { }
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs); 
            LayerCopyInfo nlci = _lcis[(int)MfgLayerCategory.Mark], slci = _lcis[(int)MfgLayerCategory.Segment];
            foreach (IFigure cf in nlci.Cpys) { cf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null); }
            foreach (IFigure cf in slci.Cpys){ cf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null); }
        }
        public void Update() { }
        private void Init()
        { 
            // Copied before any move, so the new node keeps the split node's original geometry.
            _newNodeF = _splitNodeF.Copy();
            var pair = FindQueries.Branch(_design, _splitNodeSchm, _routedSplittingSegments);
            _branchNodes = pair.FirstItem;
            _branchSegments = pair.SecondItem; 
            LayerCopyInfo nlci = _lcis[(int)MfgLayerCategory.Mark], slci = _lcis[(int)MfgLayerCategory.Segment];
            foreach (string nid in _branchNodes)
            {
                EditHelper.AddOrgNCpy(nid, nlci);
                SchmConn tschm = FindQueries.Schm(_design, nid);
                // Figures attached to each branch node or segment are added to the copy lists so
                // they move with the branch.
                EditHelper.AddAttachOrgNCpys(_design, _lcis, tschm);
            }
            foreach (string sid in _branchSegments)
            {
                EditHelper.AddOrgNCpy(sid, slci);
                SchmConn tschm = FindQueries.Schm(_design, sid);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, tschm);
            }
            ICircle nf = _splitNodeF as ICircle;
            if(nf != null)
            {
                // Seeds the move origin with the node's center; if the figure is not a circle no
                // origin is saved.
                _smo.SaveOldLocation(nf.CenterX, nf.CenterY);
            }
        }
        /// <summary>
        /// Moves the copies by the offset since the last call, then makes the cursor the new
        /// origin, so each call moves only the latest step; from origin (2,2) to cursor (5,6) every
        /// copy moves by (3,4).
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);
            Vector2D pv = _smo.GetMoveOffsetVector;
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                foreach(IFigure f in lci.Cpys)
                {
                    f.Move(pv);
                }
            }
            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
            
        }

        private void ExecuteActions()
        {
            List<GuiLabs.Undo.AbstractAction> ats = new List<GuiLabs.Undo.AbstractAction>();
            // Both start as copies of the split node's schematic: tschm becomes its updated state
            // and newSchm the new node.
            SchmConn tschm = new SchmConn(_splitNodeSchm), newSchm = new SchmConn(_splitNodeSchm);
            newSchm.Id = Generator.NewId();
            _newNodeF.UniqueName = newSchm.Id; _newNodeF.Category = (int)MfgCategories.DuplicatedTopologies;
            foreach (var zgp in _splitNodeSchm.GluePoints)
            {
                foreach(var glue in zgp.Glueiers)
                {
                    // A segment in the routing dictionary stays on the original node, so it is
                    // removed from the new node's glue list.
                    if (_routedSplittingSegments.ContainsKey(glue.SchemSegmentId))
                    {
                        newSchm.RmvGlueElement(glue.SchemSegmentId, false);
                    }
                    else
                    {
                        // Any other segment leaves the original node and has its match id switched
                        // from the old node id to the new one.
                        tschm.RmvGlueElement(glue.SchemSegmentId, false);
                        SchmConn tsSchm = FindQueries.Schm(_design, glue.SchemSegmentId);
                        SchmConn ntSchm = new SchmConn(tsSchm);
                        ntSchm.MatchIds.Remove(_splitNodeSchm.Id);
                        ntSchm.MatchIds.Add(newSchm.Id, "");
                        ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, tsSchm, ntSchm));
                    }
                }
            }
            ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, _splitNodeSchm, tschm));
            ats.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, newSchm));
            // The new node figure goes onto the Mark layer with the category also given to the
            // collision checker.
            ats.Add(new CreateFigureOnLayerAction(_newNodeF, _lcis[(int)MfgLayerCategory.Mark].Layer, _design.Presentor.SelectionService));
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                for (int i = lci.Orgs.Count, j = 0; j < i; j++)
                {
                    // Each moved copy replaces its original, on every layer the copy lists cover.
                    ats.Add(new ChangeGeometryAction(lci.Orgs[j], lci.Cpys[j]));
                }
            }
            // Recorded inside one transaction so the split undoes as a single step.
            using (GuiLabs.Undo.Transaction.Create(_design.ActionManager))
            {
                foreach (GuiLabs.Undo.AbstractAction at in ats)
                {
                    _design.ActionManager.RecordAction(at);
                }
            }
        }
    }
}
