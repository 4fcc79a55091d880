/*
 * Base of the rotation actors. Each actor wraps one figure and shares one RotatorDatas with the
 * other actors. Through Register, each actor creates actors for related figures, so one rotation
 * spreads over connected pins, wires, connectors and devices. Do on each actor then returns the
 * undoable actions for its part, built with the helpers here for glued wires, follow texts and
 * follow symbols.
 */
namespace CircuitDesignPresentor.Edit
{
    using System;
    using System.Collections.Generic;
    using GuiLabs.Undo;
    using ZenbeNex;
    using ZenbeNex.Command;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    // using Lemonade.Collections; (no file declares this namespace)
    using Lemonade.Mathmatics;
    using CircuitDesignPresentor.Util;
    using CircuitDesignPresentor.Create.Text;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Schematic;
    using CircuitDesignPresentor.Create.Text.MFG;
    using ZenbeNex.Controller;
    using Lemonade;

    /// <summary>
    /// Represents a RotateActor class.
    /// </summary>
    internal abstract class RotateActor
    {
        /// <summary>
        /// The data storage for rotate action.
        /// </summary>
        protected RotatorDatas _rds;

        /// <summary>
        /// The original figure; _chf holds its rotated result, which Do sets.
        /// </summary>
        protected IFigure _f;
        protected IFigure _chf;
        /// <summary>
        /// Grid step of the sheet; stays 0 when the diagram has no sheet.
        /// </summary>
        protected Double   _grid;

        /// <summary>
        /// Returns the actions of rotate by mouse move.
        /// </summary>
        /// <returns>Composite action.</returns>
        public abstract List<IAction> Do();

        /// <summary>
        /// Register self to the data storage, insert action and associated actors.
        /// </summary>
        protected abstract void Register();

        public RotateActor(RotatorDatas rds, IFigure f)
        {
            _rds = rds;
            _f   = f;
            if (rds.Diagram.Sheet != null)
                _grid = rds.Diagram.Sheet.GridStepX;
        }

        /// <summary>
        /// Gets the figure by the rotation.
        /// </summary>
        public IFigure ResultGeom
        {
            get
            {
                // Valid only after Do has set _chf; the original's Tag is copied onto the result
                // on every read.
                _chf.Tag = _f.Tag;
                return _chf; 
            }
        }

        protected IAction GetChangeGeomAction(ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return EditHelper.GetChangeGeomAction(_rds.Diagram, lyr, orgGeom, chgGeom);
        }

        /// <summary>
        /// Returns the direction info after rotate.
        /// </summary>
        /// <param name="orgDir">The original direction.</param>
        protected Pair<Direction, int> GetDirectionUpdateInfo(Direction orgDir)
        {
            // A single subtraction folds sums from 360 up to 719 back into range: a direction at
            // 270 turned by 180 gives 450, which becomes 90. The pair carries the resulting
            // direction and that angle.
            int angle = DirectionUtil.Angle(orgDir) + _rds.RotAngle;
            if (angle >= 360) angle -= 360;
            
            Direction dir = DirectionUtil.FromAngleDirection(angle);
            return new Pair<Direction, int>(dir, angle);
        }

        protected void RegisterConnectedWires(SchmConn schmComponent)
        {
            var wlyr  = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.WIRE.ToString());
            var plyrs = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.PIN .ToString());
            foreach (string pid in schmComponent.ChildIds.Keys)
            {
                var pschm  = FindQueries.Schm(_rds.Diagram, pid);
                var pfigure = plyrs.FindFigure(pid) as ICircle;
                // Children without a circle figure on the pin layer have no glue ends to move.
                if (pfigure == null)
                    continue;
                foreach (GluePoint gp in pschm.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        string segId = ge.SchemSegmentId;
                        if (_rds.Selected(segId))
                            continue;
                        double x1   = _rds.RotPoint.X;
                        double y1   = _rds.RotPoint.Y;
                        double x2   = pfigure.CenterX;
                        double y2   = pfigure.CenterY;
                        // RotAngle is in degrees and is converted to radians for GetRotatePoint.
                        double radi = MathUtil.DegreeToRadian(_rds.RotAngle);
                        PointD pnt  = GeometryUtil.GetRotatePoint(x1, y1, x2, y2, radi);
                        if (_rds.ContainsActor(segId))   // Updates immediately.
                        {
                            // An existing wire actor just gets one more end point, so one actor
                            // moves a wire glued to two pins of this component at both ends.
                            var wactor = _rds.Rotators[segId] as RotatorWire;
                            wactor.AddMovePoint(ge.GluePointType, pnt);
                            continue;
                        }
                        var ownerWireFigure = wlyr.FindFigure(segId);
                        if (ownerWireFigure == null)
                            continue;
                        // A wire that has no actor yet gets a new one, seeded with this end point.
                        var wire = new RotatorWire(_rds, ownerWireFigure);
                        wire.AddMovePoint(ge.GluePointType, pnt);
                    }
                }
            }
        }

        protected List<IAction> GetComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Pair<Direction, int> ci)
        {
            var schm    = FindQueries.Schm(_rds.Diagram, _f);
            var actions = new List<IAction>();
            // Repositions the Name, PartNo, CustomerNo, SerialNo and HarnessCode texts around the
            // new boundary so that they face ci.FirstItem.
            var pot     = new PinOwnerTextCreator(_rds.Diagram, schm, ownerBoundary, ci.FirstItem);
            actions.AddRange(pot.UpdateRepositionActions("Name"));
            actions.AddRange(pot.UpdateRepositionActions("PartNo"));
            actions.AddRange(pot.UpdateRepositionActions("CustomerNo"));
            actions.AddRange(pot.UpdateRepositionActions("SerialNo"));
            actions.AddRange(pot.UpdateRepositionActions("HarnessCode"));
            return actions;
        }

        protected List<IAction> GetMFGComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Pair<Direction, int> ci = null)
        {
            var actions = new List<IAction>();
            var schm    = FindQueries.Schm(_rds.Diagram, _f);
            // One creator is reused: its schematic and boundary are set once, then the attribute
            // and angle are reset before each UpdateActions call, one call per follow-text key.
            var pot     = new MFGTextCreator(_rds.Diagram);
            pot._schm = schm;
            pot._bnd  = ownerBoundary;
            foreach (string attr in schm.FollowTexts.Keys)
            {
                pot._attr = attr;
                pot._angle = _rds.RotAngle;
                actions.AddRange(pot.UpdateActions());
            }
            return actions;
        }

        public List<IAction> GetFollowTextRotateActions(SchmConn schm)
        {
            var actions = new List<IAction>();
            // A null schematic yields an empty list.
            if (schm == null)
                return actions;
            var lyr = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.TEXT.ToString());
            foreach (string id in schm.FollowTexts.Values)
            {
                var fig = lyr.FindFigure(id);
                if (fig != null)
                {
                    // Follow texts are rotated rigidly about the same pivot as their owner, and
                    // Category and Tag are set on the result explicitly.
                    var fr = fig.RotateAt(_rds.RotAngle, _rds.RotPoint);
                    fr.Category = fig.Category;
                    fr.Tag      = fig.Tag;
                    actions.Add(GetChangeGeomAction(lyr, fig, fr));
                }
            }
            return actions;
        }

        public List<IAction> GetFollowTextRotateActions(String schmId)
        {
            var schm = FindQueries.Schm(_rds.Diagram, schmId);
            return GetFollowTextRotateActions(schm);
        }

        public List<IAction> GetSpliceFollowArrangeAction(IFigure chgF)
        {
            var schm = FindQueries.Schm(_rds.Diagram, chgF);
            // Splice names are always laid out to the right of the changed figure.
            var pot  = new PinOwnerTextCreator(_rds.Diagram, schm, chgF.FitBox, Direction.Right);
            return new List<IAction>(pot.UpdateRepositionActions("Name"));
        }

        public List<IAction> GetFollowSymbolRotateActions(SchmConn schm, IFigure ownerChangedF = null)
        {
            var actions = new List<IAction>();
            var lyr     = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.SYMBOL.ToString());
            foreach (string tp in schm.FollowSchms.Keys)
            {
                // The "ObjSymbol" entry is left out of the rotation.
                if (tp == "ObjSymbol")
                    continue;
                string fsid = schm.FollowSchms[tp];
                var fsf     = lyr.FindFigure(fsid);
                if (fsf != null)
                {
                    var fr = fsf.RotateAt(_rds.RotAngle, _rds.RotPoint);
                    // After it is rotated about the pivot, the symbol is also shifted by
                    // MoveOffset.
                    fr.Move(_rds.MoveOffset);
                    // If connected with other connector.
                    if (ownerChangedF != null)
                    {
                        // The arranger computes an extra offset from the owner's new geometry and
                        // the rotated symbol, and that offset is applied on top.
                        var spa = new SharedSymbolArrangerComponent(ownerChangedF, fr);
                        var ofs = spa.Do();
                        fr.Move(ofs);
                    }
                    actions.Add(GetChangeGeomAction(lyr, fsf, fr));
                }
            }
            return actions;
        }

        public List<IAction> GetFollowSymbolRotateActions(String schmId, IFigure ownerChangedF)
        {
            var schm = FindQueries.Schm(_rds.Diagram, schmId);
            return GetFollowSymbolRotateActions(schm, ownerChangedF);
        }

        protected void BackOrgLinePattern(IFigure f)
        {
            var svc = GetSVC();
            // Restores the figure's original dash style through the presenter's selection service.
            svc.BackToOriginDashStyle(f);
        }

        protected ISelectionService GetSVC()
        {
            return _rds.Diagram.Presentor.SelectionService;
        }
    }
}
