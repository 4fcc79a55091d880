/*
 * Rotates a branch of a harness topology about a chosen node as the mouse moves, then commits the
 * rotation as one undoable step. Init collects the branch's nodes and segments into per-layer
 * lists of originals and working copies, and pre-rotates each original back by the angle of the
 * picked segment so the cursor angle can be applied directly. Mouse moves redraw ghost copies, and
 * the committing left click records geometry changes for the nodes and segments plus moves for
 * their children. RotatorObject is a separate rotate actor that registers itself and builds the
 * geometry and follow-text actions for one figure.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CommandPresentor.HarnessCreationCommand;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class RotateTopologyTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Keyed by the integer value of MfgLayerCategory; in each entry Orgs, Cpys and Rots are
        /// parallel lists matched by index.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;
        /// <summary>
        /// _rp is the rotation pivot (the picked node's center) and _mp the current cursor position
        /// in CAD coordinates.
        /// </summary>
        private PointD _rp = new PointD(), _mp = new PointD();
        /// <summary>
        /// Per node or segment id, the child figures to translate after their parent has been
        /// rotated.
        /// </summary>
        private Dictionary<string, ChildInfo> _childInfos = new Dictionary<string, ChildInfo>();
        public RotateTopologyTool(ICircuitDesign design, SchmConn nodeSchm, SchmConn segmentSchm)
          : base(design)
        {
            Init(nodeSchm, segmentSchm);
        }

        public void OnKeyDown(KeyEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();
                // The base class keeps the click count, so the rotation is committed only on a
                // click that leaves it at zero.
                if (_clickCounter == 0) {
                    UpdateMovePoint(e.Location); 
                    RotateBranch(_mp);
                    ExecuteActions();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }
        public void OnMouseMove(MouseEventArgs e) {  UpdateMovePoint(e.Location); RotateBranch(_mp); _design.Presentor.View.UpdateDynamicView(); }
        public void OnMouseUp(MouseEventArgs e) { }
        public void Redraw(Graphics graphics)
        {
            // Only the Mark and Segment copies are drawn as ghosts.
            LayerCopyInfo nlci = _lcis[(int)MfgLayerCategory.Mark], slci = _lcis[(int)MfgLayerCategory.Segment];
            foreach (IFigure cf in nlci.Cpys) { cf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null); }
            foreach (IFigure cf in slci.Cpys) { cf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null); }
        }
        public void Update() { }
        private void UpdateMovePoint(Point p) 
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, p, ref _mp);
            // Holding Shift snaps the cursor onto the horizontal or vertical line through the
            // pivot, whichever it is nearer; pivot (0,0) and cursor (3,10) give (0,10).
            if (Control.ModifierKeys == Keys.Shift)
            {
                double xdiff = Math.Abs(_rp.X - _mp.X);
                double ydiff = Math.Abs(_rp.Y - _mp.Y);
                if (xdiff < ydiff) _mp.X = _rp.X; else _mp.Y = _rp.Y;
            }
        }
        private void Init(SchmConn nodeSchm, SchmConn segmentSchm) 
        {
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(_design);
            LayerCopyInfo nlci = _lcis[(int)MfgLayerCategory.Mark], slci = _lcis[(int)MfgLayerCategory.Segment];
            // Yields (0,0) if the node figure is not a circle.
            _rp = NodeCenter(nlci.Layer.FindFigure(nodeSchm.Id));
            ILineSegment ls = slci.Layer.FindFigure(segmentSchm.Id) as ILineSegment;
            PointD mp = ls != null ? new PointD(ls.X2, ls.Y2) : new PointD();
            if (ls != null)
            {
                // Chooses the segment end farther from the pivot by Manhattan distance as the
                // starting handle; pivot (0,0) and segment (1,0)-(5,3) give 1 against 8, so (5,3)
                // is kept.
                double dx0 = Math.Abs(ls.X1 - _rp.X), dy0 = Math.Abs(ls.Y1 - _rp.Y), dx1 = Math.Abs(ls.X2 - _rp.X), dy1 = Math.Abs(ls.Y2 - _rp.Y);
                if (dx0 + dy0 > dx1 + dy1) { mp.X = ls.X1; mp.Y = ls.Y1; }
            }
            var pair = FindQueries.Branch(_design, nodeSchm, segmentSchm);
            List<string> tnodes = pair.FirstItem, tsegs = pair.SecondItem;
            foreach(string nid in tnodes)
            {
                EditHelper.AddOrgNCpy(nid, nlci);
                SchmConn tschm = FindQueries.Schm(_design, nid);
                PointD tp = NodeCenter(nlci.Layer.FindFigure(nid));
                ChildInfo ci = EditHelper.GetChildOrgNCpys(_design, _lcis, tschm, tp.X, tp.Y);
                // Dictionary.Add throws on a repeated id, so each id may occur only once across
                // the branch's nodes and segments.
                _childInfos.Add(nid, ci);
            }
            foreach (string sid in tsegs)
            {
                EditHelper.AddOrgNCpy(sid, slci);
                SchmConn tschm = FindQueries.Schm(_design, sid);
                PointD tp = SegmentCenter(slci.Layer.FindFigure(sid)); 
                ChildInfo ci = EditHelper.GetChildOrgNCpys(_design, _lcis, tschm, tp.X, tp.Y);
                _childInfos.Add(sid, ci);
            }
            // Must run after every original has been added, because Rots is built index for index
            // from Orgs.
            InitRots(_rp, mp);
        }
        private PointD NodeCenter(IFigure nf)
        {
            PointD pd = new PointD(0, 0);
            ICircle cf = nf as ICircle;
            if (cf != null) { pd.X = cf.CenterX; pd.Y = cf.CenterY; }
            return pd;
        }
        private PointD SegmentCenter(IFigure cf)
        {
            PointD pd = new PointD(0, 0);
            ILineSegment ls =  cf as ILineSegment;
            if (ls != null) { pd.X = ls.CenterX; pd.Y = ls.CenterY; }
            return pd;
        }

        /// <summary>
        /// Copies are rebuilt from the normalized Rots each call instead of rotating the previous
        /// copies, so rounding errors do not build up across mouse moves.
        /// </summary>
        private void RotateBranch(PointD up)
        {
            double pAngle = GeometryUtil.GetAngle(_rp.X, _rp.Y, up.X, up.Y);
            foreach(LayerCopyInfo lci in _lcis.Values)
            {
                for (int i = lci.Orgs.Count, j = 0; j < i; j++)
                {
                    // Since Rots were turned back by the starting handle angle, the net turn is
                    // cursor angle minus that angle; with the cursor on the original handle
                    // direction the copies coincide with the originals.
                    lci.Cpys[j] = lci.Rots[j].RotateAt(pAngle, _rp);
                }
            }
        }
        private void InitRots(PointD op, PointD mp)
        {
            double pAngle = GeometryUtil.GetAngle(op.X, op.Y, mp.X, mp.Y);
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                for (int i = lci.Orgs.Count, j = 0; j < i; j++)
                {
                    // Turning every original back by the handle's angle stores the branch as if
                    // its handle lay at angle zero.
                    IFigure rf = lci.Orgs[j].RotateAt(-pAngle, op);
                    lci.Rots.Add(rf);
                }
            }
        }

        private void ExecuteActions() 
        {
            List<GuiLabs.Undo.AbstractAction> ats = new List<GuiLabs.Undo.AbstractAction>();
            AddActions(ats, _lcis[(int)MfgLayerCategory.Mark], MfgLayerCategory.Mark);
            AddActions(ats, _lcis[(int)MfgLayerCategory.Segment], MfgLayerCategory.Segment);
            // All actions are recorded inside one transaction so the whole rotation undoes as a
            // single step.
            using (GuiLabs.Undo.Transaction.Create(_design.ActionManager))
            {
                foreach (GuiLabs.Undo.AbstractAction at in ats)
                {
                    _design.ActionManager.RecordAction(at);
                }
            }
        }
        private void AddActions(List<GuiLabs.Undo.AbstractAction> ats, LayerCopyInfo lci, MfgLayerCategory mlc)
        {
            int c = lci.Orgs.Count;
            for (int i = 0; i < c; i++)
            {
                string id = lci.Orgs[i].UniqueName;
                ats.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
                if (!_childInfos.ContainsKey(id)) continue;
                ChildInfo ci = _childInfos[id];  
                PointD p = new PointD(0, 0);
                // The parent's new center comes from its rotated copy, a circle for marks and a
                // line segment's midpoint otherwise.
                if (mlc == MfgLayerCategory.Mark) p = NodeCenter(lci.Cpys[i]); else p = SegmentCenter(lci.Cpys[i]);
                // Children are translated, not rotated: each follows its parent's center by the
                // offset from the center recorded in Init.
                Vector2D v = new Vector2D(p.X - ci.ParentX, p.Y - ci.ParentY);
                int cc = ci.Orgs.Count;
                for (int j =0; j< cc; j++)
                {
                    ci.Cpys[j].Move(v);
                    ats.Add(new ChangeGeometryAction(ci.Orgs[j], ci.Cpys[j]));
                }
            }
        }
    }

    internal class RotatorObject : RotateActor
    {
        /// <summary>
        /// Registers itself with the shared rotator data under the figure's unique name as soon as
        /// it is built.
        /// </summary>
        public RotatorObject(RotatorDatas rds, IFigure f) : base(rds, f) { Register(); }
         public override List<GuiLabs.Undo.IAction> Do()
        {
            List<GuiLabs.Undo.IAction> ats = new List<GuiLabs.Undo.IAction>();
            BackOrgLinePattern(_f);
            _chf = (_f).RotateAt((double)_rds.RotAngle, _rds.RotPoint);
            // If the figure cannot be rotated, no actions are returned.
            if (_chf == null) return ats;
            string category = AppHelper.GetLayerCategory(_f);
            ILayer layer = AppHelper.GetLayer(_rds.Diagram, category);
            GuiLabs.Undo.IAction ca = GetChangeGeomAction(layer, _f, _chf);
            // Text that follows the component is updated from the rotated figure's fit box and
            // recorded after its geometry change.
            List<GuiLabs.Undo.IAction> cs = GetMFGComponentFollowTextChangeAction(_chf.FitBox);
            ats.Add(ca); ats.AddRange(cs);
            return ats;
        }
        protected override void Register() {  _rds.AddRotator(_f.UniqueName, this); }
    }
}
