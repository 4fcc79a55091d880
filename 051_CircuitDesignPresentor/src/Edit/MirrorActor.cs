/*
 * Base class for the per-figure mirror actors. Each subclass constructor runs Register, which
 * records the actor in the shared MirrorDatas and may build actors for related figures. Later, Do
 * returns undoable actions that replace the figure with a copy reflected about MirrorDatas.Axis at
 * AxisPosition. The helpers here build the common follow-up actions: mirroring or re-placing the
 * texts and symbols that follow a component, turning directions for the axis, and moving the ends
 * of unselected wires glued to a component's pins.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Edit
{
    internal abstract class MirrorActor
    {
        /// <summary>
        /// Related actors are built with this same instance, so registration and lookups all see
        /// one set of dictionaries.
        /// </summary>
        protected MirrorDatas _mds;
        
        protected IFigure _f;
        /// <summary>
        /// Null until Do assigns the mirrored copy, and returned as ResultGeom.
        /// </summary>
        protected IFigure _chf;

        /// <summary>
        /// Horizontal grid step of the diagram's sheet; it stays 0 when the diagram has no sheet.
        /// </summary>
        protected double _grid;

        public abstract List<IAction> Do();
        protected abstract void Register();

        public MirrorActor(MirrorDatas mds, IFigure f)
        {
            _mds = mds;
            _f = f;
            if (mds.Diagram.Sheet != null) _grid = mds.Diagram.Sheet.GridStepX;
        }

        public IFigure ResultGeom
        {
            get { return _chf; }
        }
        protected IAction GetChangeGeomAction(ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return EditHelper.GetChangeGeomAction(_mds.Diagram, lyr, orgGeom, chgGeom);
        }

        /// <summary>
        /// Does not mirror the texts: PinOwnerTextCreator places the Name, SerialNo, PartNo,
        /// CustomerNo and HarnessCode texts again around the mirrored boundary for the changed
        /// direction, and the actions are collected in that order.
        /// </summary>
        protected List<IAction> GetComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Direction chgDir)
        {
            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, _f);
            var creator = new Create.Text.PinOwnerTextCreator(_mds.Diagram, ownerSchm, ownerBoundary, chgDir);
            var t = new List<IAction>();
            t.AddRange(creator.UpdateRepositionActions("Name"));
            t.AddRange(creator.UpdateRepositionActions("SerialNo"));
            t.AddRange(creator.UpdateRepositionActions("PartNo"));
            t.AddRange(creator.UpdateRepositionActions("CustomerNo"));
            t.AddRange(creator.UpdateRepositionActions("HarnessCode"));

            return t;
        }

        /// <summary>
        /// One MFGTextCreator serves every follow-text attribute of the owner: schematic and
        /// boundary are set once, and _attr is overwritten before each UpdateActions call.
        /// </summary>
        protected List<IAction> GetMFGComponentFollowTextChangeAction(IRectangle2D ownerBoundary)
        {
            List<IAction> result = new List<IAction>();

            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, _f);
            Create.Text.MFG.MFGTextCreator creator = new Create.Text.MFG.MFGTextCreator(_mds.Diagram);
            creator._schm = ownerSchm;
            creator._bnd = ownerBoundary;
            foreach (string attr in ownerSchm.FollowTexts.Keys)
            {
                creator._attr = attr;
                result.AddRange(creator.UpdateActions());
            }

            return result;
        }

        /// <summary>
        /// Reflection reverses only the part of a direction that crosses the axis: Axis.Y swaps
        /// Left and Right, Axis.X swaps Up and Down, and any other pairing comes back unchanged.
        /// For example, Left with Axis.Y gives Right, while Up with Axis.Y stays Up.
        /// </summary>
        protected Direction ToChangeDirection(Direction orgDir)
        {
            if (orgDir == Direction.Left && _mds.Axis == Axis.Y)
                return Direction.Right;
            else if (orgDir == Direction.Right && _mds.Axis == Axis.Y)
                return Direction.Left;
            else if (orgDir == Direction.Up && _mds.Axis == Axis.X)
                return Direction.Down;
            else if (orgDir == Direction.Down && _mds.Axis == Axis.X)
                return Direction.Up;
            else
                return orgDir;
        }

        /// <summary>
        /// Keeps unselected wires attached: for each wire glued to one of the component's child
        /// pins, the pin centre is reflected and handed to that wire's MirrorWire as the new place
        /// of the glued end.
        /// </summary>
        protected void RegisterConnectedWires(SchmConn schmComponent)
        {
            ILayer wlyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.WireSegment.ToString());
            ILayer wplyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Pin.ToString());

            foreach (string matchId in schmComponent.ChildIds.Keys)
            {
                SchmConn sc  = FindQueries.Schm(_mds.Diagram, matchId);
                ICircle cc = wplyr.FindFigure(matchId) as ICircle;
                if (cc == null) continue;

                foreach (GluePoint gp in sc.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        string wireId = ge.SchemSegmentId;
                        // A selected wire is skipped, because it gets its own actor from the
                        // selection.
                        if (_mds.Selected(wireId)) continue;
                        
                        PointD[] org = new PointD[] { new PointD(cc.CenterX, cc.CenterY) };
                        PointD[] chg = _mds.Axis == Axis.X ?
                            GeometryUtil.GetFlipPointsByAxisX(org, _mds.AxisPosition) :
                            GeometryUtil.GetFlipPointsByAxisY(org, _mds.AxisPosition);

                        // A wire glued to several mirrored pins reuses its existing actor, so it
                        // collects one move point per glued end instead of getting a second actor.
                        if (_mds.ContainsActor(wireId))
                        {
                            MirrorWire matchWire = _mds.Mirrors[wireId] as MirrorWire;
                            matchWire.AddMovePoint(ge.GluePointType, chg[0]);
                        }
                        else
                        {
                            IFigure wf = wlyr.FindFigure(wireId);
                            if (wf == null) continue;

                            // Only the first glued end creates the actor; the wire is also
                            // recorded with AddCompleteSchm.
                            MirrorWire matchWire = new MirrorWire(_mds, wf);
                            matchWire.AddMovePoint(ge.GluePointType, chg[0]);

                            _mds.AddCompleteSchm(wf.UniqueName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null schematic gives an empty list, and a text id missing from the Text layer is
        /// skipped.
        /// </summary>
        public List<IAction> GetFollowTextMirrorActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();
            if (schm == null) return actions;

            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Text.ToString());

            foreach (string fWireId in schm.FollowTexts.Values)
            {
                IFigure orgF = lyr.FindFigure(fWireId);
                if (orgF == null) continue;

                // The figure is reset to its original dash style before Mirror copies it. Category
                // and Tag are then carried over onto the copy.
                BackOrgLinePattern(orgF);
                IFigure chgF = orgF.Mirror(_mds.Axis, _mds.AxisPosition);
                chgF.Category = orgF.Category;
                chgF.Tag = orgF.Tag;
                actions.Add(GetChangeGeomAction(lyr, orgF, chgF));
            }
            return actions;
        }
        public List<IAction> GetFollowTextMirrorActions(string schmId)
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, schmId);
            return GetFollowTextMirrorActions(schm);
        }
        /// <summary>
        /// Symbol counterpart of the text method; the "ObjSymbol" entry is skipped. When
        /// ownerChangedF is given, SharedSymbolArrangerComponent returns a vector from the mirrored
        /// owner and symbol, and the symbol is moved by it.
        /// </summary>
        public List<IAction> GetFollowSymbolMirrorActions(SchmConn schm, IFigure ownerChangedF)
        {
            List<IAction> actions = new List<IAction>();
            if (schm == null) return actions;
            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Symbol.ToString());

            foreach (string follow in schm.FollowSchms.Keys)
            {
                if (follow == "ObjSymbol") continue;
                
                string fSymbolId = schm.FollowSchms[follow];
                
                IFigure orgF = lyr.FindFigure(fSymbolId);
                if (orgF == null) continue;

                BackOrgLinePattern(orgF);
                IFigure chgF = orgF.Mirror(_mds.Axis, _mds.AxisPosition);
                chgF.Category = orgF.Category;
                chgF.Tag = orgF.Tag;

                if (ownerChangedF != null)
                {
                    var arranger = new SharedSymbolArrangerComponent(ownerChangedF, chgF);
                    Vector2D move = arranger.Do();
                    chgF.Move(move);
                }
                actions.Add(GetChangeGeomAction(lyr, orgF, chgF));
            }

            return actions;
        }
        public List<IAction> GetFollowSymbolMirrorActions(string schmId, IFigure ownerChangedF)
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, schmId);
            return GetFollowSymbolMirrorActions(schm, ownerChangedF);
        }

        /// <summary>
        /// Places only the owner's Name text around the figure's FitBox, always with
        /// Direction.Right.
        /// </summary>
        public List<IAction> GetSpliceFollowTextArrangeAction(IFigure chgF)
        {
            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, chgF);
            var creator = new Create.Text.PinOwnerTextCreator(_mds.Diagram, ownerSchm, chgF.FitBox, Direction.Right);
            return new List<IAction>(creator.UpdateRepositionActions("Name"));
        }

        protected void BackOrgLinePattern(IFigure f)
        {
            ISelectionService svc = GetSVC();
            svc.BackToOriginDashStyle(f);
        }

        protected ISelectionService GetSVC()
        {
            return _mds.Diagram.Presentor.SelectionService;
        }
    }
}
