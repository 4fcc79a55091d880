/*
 * Base class for the workers that rotate one figure each. Each subclass registers itself in the
 * shared RotatorDatas from its constructor. Its Do then turns the figure about RotPoint by
 * RotAngle and returns undoable actions. The helpers here build the actions for a figure's follow
 * texts and follow symbols, and compute the new direction after the turn. They also pull in wires
 * glued to a component's pins by giving those wires move points. Subclasses set _chf in Do, and
 * ResultGeom reads it afterwards.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
// using Lemonade.Behavior; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    abstract class RotateActor
    {
        /// <summary>
        /// Rotation state for the whole operation; every actor created from here is handed this
        /// same instance.
        /// </summary>
        protected RotatorDatas _rds;

        /// <summary>
        /// The unrotated figure, passed as the original geometry to each change action.
        /// </summary>
        protected IFigure _f;

        /// <summary>
        /// Rotated copy made by RotateAt in a subclass's Do; it is not assigned before Do runs.
        /// </summary>
        protected IFigure _chf;

        /// <summary>
        /// Horizontal grid step of the sheet; stays 0 when the diagram has no sheet.
        /// </summary>
        protected double _grid;
        
        /// <summary>
        /// Builds the undoable actions for this actor's figure and its dependents; Rotator calls it
        /// once for each registered actor.
        /// </summary>
        public abstract List<IAction> Do();

        /// <summary>
        /// Called from each subclass constructor to add the actor to _rds.Rotators, and possibly to
        /// create actors for related figures.
        /// </summary>
        protected abstract void Register();

        /// <summary>
        /// Register is not called here, so each subclass calls it after setting any fields its
        /// registration needs.
        /// </summary>
        public RotateActor(RotatorDatas rds, IFigure f)
        {
            _rds = rds;
            _f = f;
            if (rds.Diagram.Sheet != null)
                _grid = rds.Diagram.Sheet.GridStepX;
        }

        /// <summary>
        /// Read this only after Do, since that is where _chf is assigned; each read copies the
        /// original Tag onto the rotated figure.
        /// </summary>
        public IFigure ResultGeom
        {
            get
            {
                _chf.Tag = _f.Tag;
                return _chf;
            }
        }

        protected IAction GetChangeGeomAction(ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return EditHelper.GetChangeGeomAction(_rds.Diagram, lyr, orgGeom, chgGeom);
        }

        /// <summary>
        /// Adds the rotation to the direction's angle and wraps once at 360. For example, a
        /// direction at 270 rotated by 180 gives 450, which becomes 90, and the pair holds the
        /// direction for 90 and the angle 90.
        /// </summary>
        protected Pair<Direction, int> GetDirectionUpdateInfo(Direction orgDir)
        {
            int angle = orgDir.Angle() + _rds.RotAngle;
            if (angle >= 360) angle -= 360;
            Direction dir = DirectionUtil.FromAngleDirection(angle);
            return new Pair<Direction, int>(dir, angle);
        }

        /// <summary>
        /// For each pin of the component, finds the wires glued to it and gives them the pin core's
        /// new position as a move point, so each wire end follows its rotated pin.
        /// </summary>
        protected void RegisterConnectedWires(SchmConn schmComponent)
        {
            ILayer wireLayer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstWireEnd.ToString());
            ILayer corePointLayer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstPinCore.ToString());

            foreach (string schmPinKey in schmComponent.ChildIds.Keys)
            {
                SchmConn spin = FindQueries.Schm(_rds.Diagram, schmPinKey);
                ICircle corePoint = corePointLayer.FindFigure(schmPinKey) as ICircle;
                // A pin with no core circle on the InstPinCore layer adds no move points.
                if (corePoint == null) continue;

                foreach (GluePoint gp in spin.GluePoints)
                {
                    foreach (GlueElement gluier in gp.Glueiers)
                    {
                        string schmWire = gluier.SchemSegmentId;
                        // Selected wires get their own actor from the selection loop in Rotator,
                        // so they are skipped here.
                        if (_rds.Selected(schmWire)) continue;

                        double basex = _rds.RotPoint.X;
                        double basey = _rds.RotPoint.Y;
                        double cpx = corePoint.CenterX;
                        double cpy = corePoint.CenterY;
                        // The new centre is the pin core's centre turned about RotPoint, with
                        // RotAngle converted from degrees to radians for GeometryUtil.
                        double angle = MathUtil.DegreeToRadian(_rds.RotAngle);
                        PointD newcp = GeometryUtil.GetRotatePoint(basex, basey, cpx, cpy, angle);
                        
                        // A wire that already has an actor only gains another move point, so a
                        // wire glued to two rotated pins is moved at both ends by one actor.
                        if (_rds.ContainsActor(schmWire))
                        {
                            RotatorWire wireR = _rds.Rotators[schmWire] as RotatorWire;
                            wireR.AddMovePoint(gluier.GluePointType, newcp);
                        }
                        else
                        {
                            // Otherwise a new wire actor is made for the segment on the
                            // InstWireEnd layer; if the segment is not found, it is skipped.
                            IFigure segment = wireLayer.FindFigure(schmWire);
                            if (segment == null) continue;
                            RotatorWire wr = new RotatorWire(_rds, segment);
                            wr.AddMovePoint(gluier.GluePointType, newcp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repositions the five named text attributes around the rotated boundary using the new
        /// direction in ci.FirstItem, so ci must not be null.
        /// </summary>
        protected List<IAction> GetComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Pair<Direction, int> ci)
        {
            SchmConn schmComponent = FindQueries.Schm(_rds.Diagram, _f);

            List<IAction> actions = new List<IAction>();
            PinOwnerTextCreator tc = new PinOwnerTextCreator(_rds.Diagram, schmComponent, ownerBoundary, ci.FirstItem);
            actions.AddRange(tc.UpdateRepositionActions("Name"));
            actions.AddRange(tc.UpdateRepositionActions("SerialNo"));
            actions.AddRange(tc.UpdateRepositionActions("PartNo"));
            actions.AddRange(tc.UpdateRepositionActions("CustomerNo"));
            actions.AddRange(tc.UpdateRepositionActions("HarnessCode"));
            return actions;
        }
        /// <summary>
        /// One MFGTextCreator is reused for every follow-text attribute, with _attr and the
        /// rotation angle set again before each UpdateActions call.
        /// </summary>
        protected List<IAction> GetMFGComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Pair<Direction, int> ci = null)
        {
            List<IAction> actions = new List<IAction>();
            SchmConn schmComponent = FindQueries.Schm(_rds.Diagram, _f);
            MFGTextCreator tcs = new MFGTextCreator(_rds.Diagram);
            tcs._schm = schmComponent;
            tcs._bnd = ownerBoundary;
            foreach (string atr in schmComponent.FollowTexts.Keys)
            {
                tcs._attr = atr;
                tcs._angle = _rds.RotAngle;
                actions.AddRange(tcs.UpdateActions());
            }
            return actions;
        }

        /// <summary>
        /// 소속 파트의 당겨오는 기호에 대한 회전 Action 집합을 생성한다.
        /// </summary>
        /// <param name="schm"></param>
        /// <returns></returns>
        public List<IAction> GetFollowTextRotateActions(SchmConn schm)
        {
            List<IAction> geomchgActions = new List<IAction>();
            // A null schm gives an empty list instead of an error, so the string overload can pass
            // ids that do not resolve.
            if (schm == null) return geomchgActions;

            ILayer textLayer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstText.ToString());

            foreach (string atch in schm.FollowTexts.Values)
            {
                IFigure f = textLayer.FindFigure(atch);
                if (f == null) continue;

                // Each follow text turns about the same point as its owner, so it keeps its place
                // relative to the owner; the new figure takes Category and Tag from the original.
                IFigure chf = f.RotateAt(_rds.RotAngle, _rds.RotPoint);
                chf.Category = f.Category;
                chf.Tag = f.Tag;

                geomchgActions.Add(GetChangeGeomAction(textLayer, f, chf));
            }
            return geomchgActions;
        }
        public List<IAction> GetFollowTextRotateActions(string schmId)
        {
            SchmConn schm = FindQueries.Schm(_rds.Diagram, schmId);
            return GetFollowTextRotateActions(schm);
        }

        /// <summary>
        /// Only the splice's Name text is repositioned, always with direction Right, around the
        /// changed figure's fit box.
        /// </summary>
        public List<IAction> GetSpliceFollowArrangeAction(IFigure chgF)
        {
            SchmConn schmSplice = FindQueries.Schm(_rds.Diagram, chgF);
            PinOwnerTextCreator tc = new PinOwnerTextCreator(_rds.Diagram, schmSplice, chgF.FitBox, Direction.Right);
            return new List<IAction>(tc.UpdateRepositionActions("Name"));
        }

        /// <summary>
        /// 소속 파트의 당겨오는 심볼에 대한 회전 Action 집합을 생성한다.
        /// </summary>
        /// <param name="schm"></param>
        /// <param name="ownerChangedF">소속 파트가 rotate된 후의 도형</param>
        /// <returns></returns>
        public List<IAction> GetFollowSymbolRotateActions(SchmConn schm, IFigure ownerChangedF)
        {
            List<IAction> geomchgActions = new List<IAction>();
            ILayer instSymbol = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstFollowSymbol.ToString());

            foreach (string schmA in schm.FollowSchms.Keys)
            {
                // The ObjSymbol entry gets no action here.
                if (schmA == "ObjSymbol") continue;

                string atch = schm.FollowSchms[schmA];
                IFigure f = (IFigure)instSymbol.FindFigure(atch);
                if (f == null) continue;
                // Follow symbols are rotated and then moved by MoveOffset, whereas follow texts
                // are only rotated.
                IFigure chf = f.RotateAt(_rds.RotAngle, _rds.RotPoint);
                chf.Move(_rds.MoveOffset);

                // When an owner figure is given, the arranger returns a correction vector, applied
                // after the offset, so the symbol sits correctly against the rotated owner.
                if (ownerChangedF != null)
                {
                    SharedSymbolArrangerComponent sc = new SharedSymbolArrangerComponent(ownerChangedF, chf);
                    Vector2D v = sc.Do();
                    chf.Move(v);
                }

                geomchgActions.Add(GetChangeGeomAction(instSymbol, f, chf));
            }
            return geomchgActions;
        }
        public List<IAction> GetFollowSymbolRotateActions(string schmId, IFigure ownerChangedF)
        {
            SchmConn schm = FindQueries.Schm(_rds.Diagram, schmId);
            return GetFollowSymbolRotateActions(schm, ownerChangedF);
        }

        /// <summary>
        /// 원래 선 패턴으로 되돌린다.
        /// </summary>
        /// <param name="f">원본 도형</param>
        protected void BackOrgLinePattern(IFigure f)
        {
            ISelectionService svc = GetSVC();
            svc.BackToOriginDashStyle(f);
        }

        protected ISelectionService GetSVC()
        {
            return _rds.Diagram.Presentor.SelectionService;
        }
    }
}
