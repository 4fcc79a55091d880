/*
 * Interactive tool that rotates a manufacturing branch around the center of a chosen node,
 * following the mouse; the branch is the node and segment ids returned by FindQueries.Branch. Init
 * copies every branch figure and its child figures, then stores the originals pre-rotated so that
 * the chosen segment lies at angle zero. Each mouse move rotates those stored figures by the
 * pivot-to-cursor angle into the copies, which Redraw shows as ghosts. On the left click after
 * which the click counter reads zero, the copies become change-geometry actions recorded in one
 * transaction, and the view returns to selection mode.
 */
namespace CircuitDesignPresentor.Edit.MFG
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using DevExpress.XtraLayout;
    using GuiLabs.Undo;
    using Lemonade.Mathmatics;
    using ZenbeNex;
    using ZenbeNex.Util;
    using ZenbeNex.Command;
    using ZenbeNex.Kernel;
    // using ZenbeNex.Kernel.Operations; (no file declares this namespace)
    using ZenbeNex.Controller;
    // using Lemonade.Collections; (no file declares this namespace)
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Schematic;
    using CircuitDesignPresentor.Create.Text.MFG;
    using CircuitDesignPresentor.Helper;
    using CircuitDesignPresentor.CreationTool;
    // using CircuitDesignPresentor.Shape.Mfg; (no file declares this namespace)
    // using CircuitDesignPresentor.Layout; (no file declares this namespace)
    // using CircuitDesignPresentor.Shape; (no file declares this namespace)
    using CircuitDesignPresentor.Util;

    public class RotateTopologyTool: CreateHarnessTool, IController
    {
        
        #region Variables
        
        /// <summary>
        /// Copy info per layer, keyed by the integer value of MfgLayerCategory; Orgs, Rots and Cpys
        /// are read with the same index.
        /// </summary>
        private Dictionary<Int32, LayerCopyInfo>    _lcis;
        /// <summary>
        /// Pivot of the rotation: the center of the chosen node's circle.
        /// </summary>
        private PointD                              _rp = new PointD();
        /// <summary>
        /// Latest cursor position in CAD coordinates, possibly snapped by Shift.
        /// </summary>
        private PointD                              _mp = new PointD();
        /// <summary>
        /// Child figure copies of each branch node or segment, keyed by its id, together with the
        /// parent position recorded when they were taken.
        /// </summary>
        private Dictionary<String, ChildInfo>  _childInfos = new Dictionary<String, ChildInfo>();
         
        #endregion
        
        public RotateTopologyTool(ICircuitDesign design, SchmConn nodeSchm, SchmConn segmentSchm) : base(design)
        {
            // Init has to finish before any mouse or redraw call, because every handler reads
            // _lcis and the rotated figures it fills.
            Init(nodeSchm, segmentSchm);
        }

        public void OnKeyDown(KeyEventArgs e)   
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the click after which the counter reads zero commits; other left clicks
                // just advance the counter.
                IncreaseClickCounter();
                if (_clickCounter == 0)
                {
                    // The cursor is read again and the branch rotated once more, so the committed
                    // copies match the click point rather than the last move.
                    UpdateMovePoint(e.Location);                    
                    RotateBranch(_mp);
                    ExecuteActions();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Preview path: the copies are rebuilt from Rots on each move, so no rotation error
            // builds up between moves.
            UpdateMovePoint(e.Location);
            RotateBranch(_mp);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            // Only node marks and segments are drawn as ghosts, while RotateBranch turns every
            // layer in _lcis.
            var nlci = _lcis[(Int32)MfgLayerCategory.Mark];
            var slci = _lcis[(Int32)MfgLayerCategory.Segment];
            foreach (var fig in nlci.Cpys)
            {
                fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }
            foreach (var fig in slci.Cpys)
            {
                fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }
        }
        
        public void Update()
        {
        }
        
        #region Private Methods
        
        private void UpdateMovePoint(Point p)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, p, ref _mp);
            // Comparing for equality with Keys.Shift means that only Shift alone snaps. Snapping
            // keeps the cursor on the horizontal or vertical line through the pivot, whichever is
            // nearer: with pivot (0,0) and cursor (3,10), dx 3 is less than dy 10, so the cursor
            // becomes (0,10).
            if (Control.ModifierKeys == Keys.Shift)
            {
                Double dx = Math.Abs(_rp.X - _mp.X);
                Double dy = Math.Abs(_rp.Y - _mp.Y);
                if (dx < dy)
                    _mp.X = _rp.X;
                else 
                    _mp.Y = _rp.Y;
            }
        }
        
        private void Init(SchmConn nodeSchm, SchmConn segmentSchm)
        {
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(_design);
            var nlci  = _lcis[(Int32)MfgLayerCategory.Mark];
            var slci  = _lcis[(Int32)MfgLayerCategory.Segment];
            // A node figure that is not a circle gives a pivot of (0,0).
            _rp = NodeCenter(nlci.Layer.FindFigure(nodeSchm.Id));
            var sf   = slci.Layer.FindFigure(segmentSchm.Id) as ILineSegment;
            // The reference point defaults to the segment's second end and stays at (0,0) when no
            // segment figure is found.
            var mp   = sf != null ? new PointD(sf.X2, sf.Y2) : new PointD();
            if (sf != null)
            {
                Double x2diff = Math.Abs(sf.X1 - _rp.X);
                Double y2diff = Math.Abs(sf.Y1 - _rp.Y);
                Double x1diff = Math.Abs(sf.X2 - _rp.X);
                Double y1diff = Math.Abs(sf.Y2 - _rp.Y);

                // Picks the end farther from the pivot by summed axis distance, so the reference
                // direction points away from the node. With pivot (0,0), first end (1,1) and
                // second end (5,0), the sums are 2 and 5, so (5,0) is kept.
                if ((x2diff + y2diff) > (x1diff + y1diff))
                {
                    mp.X = sf.X1;
                    mp.Y = sf.Y1;
                }
            }
            // FirstItem holds the branch node ids and SecondItem holds the segment ids.
            var bi = FindQueries.Branch(_design, nodeSchm, segmentSchm);
            var np = bi.FirstItem;
            var sp = bi.SecondItem;
            
            foreach (var str in np)
            {
                EditHelper.AddOrgNCpy(str, nlci);
                var ns = FindQueries.Schm(_design, str);
                var pt = NodeCenter(nlci.Layer.FindFigure(str));
                // Each child set records the parent's center at this moment; AddActions later
                // moves the children by the distance that center has travelled.
                var ci = EditHelper.GetChildOrgNCpys(_design, _lcis, ns, pt.X, pt.Y);
                // Dictionary.Add throws if the same id turns up twice across both lists.
                _childInfos.Add(str, ci);
            }
            foreach (var str in sp)
            {
                EditHelper.AddOrgNCpy(str, slci);
                var ss = FindQueries.Schm(_design, str);
                var pt = SegmentCenter(slci.Layer.FindFigure(str));
                var ci = EditHelper.GetChildOrgNCpys(_design, _lcis, ss, pt.X, pt.Y);
                _childInfos.Add(str, ci);
            }
            // Must run after all AddOrgNCpy calls, since it pre-rotates the originals present at
            // this point.
            InitRots(_rp, mp);
        }
        
        private PointD NodeCenter(IFigure nf)
        {
            var c = new PointD(0, 0);
            var cf = nf as ICircle;
            if (cf != null)
            {
                c.X = cf.CenterX;
                c.Y = cf.CenterY;
            }
            return c;
        }

        private PointD SegmentCenter(IFigure cf)
        {
            var c = new PointD(0, 0);
            var sf = cf as ILineSegment;
            if (sf != null)
            {
                c.X = sf.CenterX;
                c.Y = sf.CenterY;
            }
            return c;
        }

        private void RotateBranch(PointD up)
        {
            // Rots are already turned back by the reference angle, so the net turn is the cursor
            // angle minus the reference angle: a reference of 30 and a cursor at 75 give copies
            // turned by 45 about the pivot.
            var angle = GeometryUtil.GetAngle(_rp.X, _rp.Y, up.X, up.Y);
            foreach (var lyrInfo in _lcis.Values)
            {
                var geomCount = lyrInfo.Orgs.Count;
                for (int i = 0; i < geomCount; i++)
                {
                    // Cpys needs at least Orgs.Count entries already, since entries are replaced
                    // by index rather than added.
                    lyrInfo.Cpys[i] = lyrInfo.Rots[i].RotateAt(angle, _rp);
                }
            }
        }

        private void InitRots(PointD op, PointD mp)
        {
            var angle = GeometryUtil.GetAngle(op.X, op.Y, mp.X, mp.Y);
            foreach (var lyrInfo in _lcis.Values)
            {
                var geomCount = lyrInfo.Orgs.Count;
                for (int i = 0; i < geomCount; i++)
                {
                    // Rotating by the negative reference angle lays the reference segment along
                    // angle zero, so RotateBranch can apply the cursor angle directly.
                    var fig = lyrInfo.Orgs[i].RotateAt(-angle, op);
                    // Appends to Rots, so its indices line up with Orgs only when Rots starts
                    // empty and this runs once.
                    lyrInfo.Rots.Add(fig);
                }
            }
        }

        private void ExecuteActions()
        {
            // Actions are collected first and then recorded inside one transaction, so the whole
            // rotation is undone as a single step.
            var actions = new List<AbstractAction>();
            AddActions(actions, _lcis[(int)MfgLayerCategory.Mark], MfgLayerCategory.Mark);
            AddActions(actions, _lcis[(int)MfgLayerCategory.Segment], MfgLayerCategory.Segment);

            using (Transaction t = Transaction.Create(_design.ActionManager))
            {
                foreach (var action in actions)
	            {
                    _design.ActionManager.RecordAction(action);
	            }
            }
        }

        private void AddActions(List<AbstractAction> ats, LayerCopyInfo lci, MfgLayerCategory mlc)
        {
            var geomCount = lci.Orgs.Count;
            for (int i = 0; i < geomCount; i++)
            {
                // Original node's childs can be child's orign geometry.
                var id = lci.Orgs[i].UniqueName;
                // Each branch figure is replaced by its rotated copy.
                ats.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
                if (!_childInfos.ContainsKey(id))
                    continue;
                var ci = _childInfos[id];
                // The copy's new center is taken from the circle for marks and from the line
                // segment otherwise.
                var oc = new PointD(0, 0);
                if (mlc == MfgLayerCategory.Mark)
                    oc = NodeCenter(lci.Cpys[i]);
                else 
                    oc = SegmentCenter(lci.Cpys[i]);
                // Children are translated rather than rotated: a parent recorded at (10,0) whose
                // copy is now centered at (0,10) gives dv (-10,10) for every one of its children.
                var dv = new Vector2D(oc.X - ci.ParentX, oc.Y - ci.ParentY);
                var cc = ci.Orgs.Count;
                for (int j = 0; j < cc; j++)
                {
                    // Move changes the child copy in place, so the offset is applied on top of
                    // whatever position that copy already holds.
                    ci.Cpys[j].Move(dv);
                    ats.Add(new ChangeGeometryAction(ci.Orgs[j], ci.Cpys[j]));
                }
            }
        }

        #endregion
    }
}
