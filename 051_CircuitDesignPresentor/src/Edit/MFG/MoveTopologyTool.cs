/*
 * Lets the user pick a node and drag its whole branch, together with its clamps and joint
 * positions, to a new place. Init stores originals and moving copies of the branch nodes, segments
 * and attached figures in the layer copy table. Mouse moves shift the copies, which Redraw draws
 * as a ghost. The base tool's click counter picks the stage: a click that leaves it at zero with
 * one hovered node chooses the pivot, and a click that reaches one moves the copies to the click
 * point and records their geometry in one transaction. Any other click resets the counter, and so
 * does the commit click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.Measure; (no file declares this namespace)
using Lemonade.Mathmatics;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class MoveTopologyTool : CreateHarnessTool, IController
    {
        private SchmConn _movePivotNodeSchm;
        private IFigure _movePivotNodeF;
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        private Dictionary<int, LayerCopyInfo> _lcis;
        private DefaultCollisionChecker _dcc;
        private List<NoteGraphics> _ngs;

        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private PointD _mp = new PointD();

        private List<IFigure> _hitNodes = new List<IFigure>();

        public MoveTopologyTool(ICircuitDesign design)
           : base(design)
        {
            _dcc = new DefaultCollisionChecker(design, (int)ConnectivityType.MFG_NODE);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.Pseudo_Point.ToString(), "Move", true);
        }

        /// <summary>
        /// Starts with a chosen node: the counter is raised, nodeF becomes the single hit node, and
        /// Init gathers its branch.
        /// </summary>
        public MoveTopologyTool(ICircuitDesign design, IFigure nodeF)
            : this(design)
        {
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.Pseudo_Point.ToString(), "Move", false);

            IncreaseClickCounter();
            _hitNodes.Add(nodeF);
            Init(_hitNodes[0]);
        }

        public void OnKeyDown(KeyEventArgs e)
        { }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        #region MouseDown
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The counter is raised on every left click, and its new value selects the stage
            // below.
            IncreaseClickCounter();
            if (_clickCounter == 1)
            {
                // Commit: the copies are first moved to the exact click point and then recorded as
                // geometry changes.
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);

                ExecuteActions();

                _design.Presentor.View.RenderAll();
                _design.Presentor.View.RestoreSelectionMode();
            }

            if (_clickCounter == 0 && _hitNodes != null && _hitNodes.Count == 1)                                        // Move 상태에서 pick한 node가 mfg node에 걸리면
            {
                Init(_hitNodes[0]);
            }
            else
            {
                // Resets the counter after a commit, and also when a click reaches zero without
                // exactly one hovered node, so no pick is made.
                InitClickCounter();
            }
        }
        #endregion MouseDown

        #region MouseMove

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hit testing runs only before a pick; once a stage is active the hits are cleared, so
            // no node is highlighted during the drag.
            if (_clickCounter < 0)
            {
                _hitNodes = _dcc.ExecuteNode(e.Location, 10.0);
            }
            else
            {
                _hitNodes = null;
            }

            if (_clickCounter == 0)
            {
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
            }

            _design.Presentor.View.UpdateDynamicView();
        }

        #endregion MouseMove

        public void OnMouseUp(MouseEventArgs e)
        { }

        #region Redraw

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_hitNodes != null && _hitNodes.Count == 1)
            {
                foreach (var n in _hitNodes)
                {
                    n.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen);
                }
            }   

            if (_clickCounter == 0)
            {
                var ni1 = _lcis[(int)ComponentProvider.LayerCategory.Bunch_Of_Branch];
                var si1 = _lcis[(int)ComponentProvider.LayerCategory.Branch];
                foreach (var f in ni1.Cpys)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                }
                foreach (var f in si1.Cpys)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                }
            }
        }

        #endregion Redraw

        public void Update()
        { }

        /// <summary>
        /// Does nothing for a null figure. The hit figure itself becomes the pivot figure, and its
        /// schematic children are not checked.
        /// </summary>
        private void Init(IFigure hitNode)
        {
            if (hitNode == null)
                return;

            _movePivotNodeF = hitNode;  
            _movePivotNodeSchm = FindQueries.Schm(_design, hitNode.UniqueName);
            var findBranch = FindQueries.Branch(_design, _movePivotNodeSchm, "");
            _branchNodes = findBranch.FirstItem;
            _branchSegments = findBranch.SecondItem; 

            var ni1 = _lcis[(int)ComponentProvider.LayerCategory.Bunch_Of_Branch];
            var si1 = _lcis[(int)ComponentProvider.LayerCategory.Branch];
            foreach (var n in _branchNodes)
            {
                EditHelper.AddOrgNCpy(n, ni1);
                var schm = FindQueries.Schm(_design, n); 
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
                // Joint position figures hanging off each branch node are collected too, so they
                // move with it.
                AddJointPosition(schm);
            }

            // Clamps matched to the branch segments are keyed by id, so a clamp shared by several
            // segments is added only once.
            var ids = new Dictionary<string,SchmConn>();

            foreach (var s in _branchSegments)
            {
                EditHelper.AddOrgNCpy(s, si1);
                var schm = FindQueries.Schm(_design, s); 
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);

                foreach (var mid in schm.MatchIds.Keys)
                {
                    var schm2 = FindQueries.Schm(_design, mid);

                    if (schm2.Type == (int)ConnectivityType.MFG_CIRCLE_CLAMP || schm2.Type == (int)ConnectivityType.MFG_TAPE_CLAMP)
                    {
                        if (!ids.ContainsKey(mid))
                        {
                            ids.Add(mid, schm2);
                        }
                        
                    }
                }
            }

            // The clamps' figures, and then their attached figures, get originals and copies, so
            // they move with the segments.
            EditHelper.AddOrgNCpys(_design, _lcis, 0, new List<string>(ids.Keys));

            foreach (KeyValuePair<string, SchmConn> entry in ids)
            {
                EditHelper.AddAttachOrgNCpys(_design, _lcis, entry.Value);
            }


            var n1 = hitNode as ICircle;
            if (n1 != null)
            {
                _smo.SaveOldLocation(n1.CenterX, n1.CenterY);
            }
        }

        /// <summary>
        /// Same stepping as in the merge tool: copies move by the step from the saved locations,
        /// then both locations are reset to the pointer.
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);
            var mos = _smo.GetMoveOffsetVector;
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var ci in _lcis.Values.Distinct())
            {
                foreach (var f in ci.Cpys)
                {
                    f.Move(mos);
                }
            }
            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
        }

        /// <summary>
        /// Each original gets its copy's geometry. Orgs and Cpys are paired by index, so both lists
        /// must be filled together, and all changes are recorded in one transaction.
        /// </summary>
        private void ExecuteActions()
        {
            var actions = new List<AbstractAction>();

            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var ci in _lcis.Values.Distinct())
            {
                var size = ci.Orgs.Count;
                for (int j = 0; j < size; j++)
                {
                    actions.Add(new ChangeGeometryAction(ci.Orgs[j], ci.Cpys[j]));
                }
            }

            using (Transaction.Create(_design.ActionManager))
            {
                foreach (var a in actions)
                {
                    _design.ActionManager.RecordAction(a);
                }
            }
        }
        /// <summary>
        /// For each child of a branch node whose entity matches exactly one id, the matched figure
        /// is looked up on the Joint_Position layer. The presentor's figure container is used when
        /// that entry has no layer, and the figure is kept only if its Tag reads JointPosition.
        /// </summary>
        private void AddJointPosition(SchmConn schm)
        {
            if (schm == null)
                return;

            foreach (var id in schm.ChildIds.Keys)
            {
                var schm2 = FindQueries.Schm(_design, id); 
                if (schm2 == null) continue;
                if (schm2.MatchIds == null) continue;

                if (schm2.MatchIds.Count() == 1)
                {
                    var key = schm2.MatchIds.First().Key;
                    var li4 = _lcis[(int)ComponentProvider.LayerCategory.Joint_Position];

                    var li2 = li4.Layer;
                    IFigure f = null;
                    if (li2 != null)
                    {
                        f = li2.FindFigure(key);                                             
                    }
                    else
                    {
                        f = _design.Presentor.FigureContainer.FindFigure(key);
                    }

                    if (f == null)
                    {
                        continue;
                    }

                    if (f.Tag.ToString() != "JointPosition")
                    {
                        continue;
                    }

                    // Original and copy are appended together to keep the two lists index-aligned,
                    // and the copy keeps the original's Category.
                    var copiedF = f.Copy();
                    copiedF.Category = f.Category;
                    li4.Orgs.Add(f);
                    li4.Cpys.Add(copiedF);
                }
            }
        }
    }
}
