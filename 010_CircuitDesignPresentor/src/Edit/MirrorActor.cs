/*
 * Base class for mirror operations. Each subclass mirrors one figure across the axis and axis
 * position held in the shared MirrorDatas, and its Do returns the undoable IActions for that
 * change. The MirrorDatas is shared state: subclasses add themselves to it through Register, and
 * RegisterConnectedWires looks up or creates MirrorWire actors in it. This lets a wire glued to
 * several mirrored pins gather all its move points on one actor. The helpers here build the
 * follow-up actions that mirror or reposition the texts and symbols attached to a component, and
 * every geometry change goes through EditHelper.GetChangeGeomAction.
 */
#region using;

using System.Collections.Generic;
using System.ComponentModel;

using ZenbeNex.Kernel;

using GuiLabs.Undo;

using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Manipulate; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.Util;
// using ZenbeNex.Util.Presentor; (no file declares this namespace)
// using ZenbeNex.Util.MVVM; (no file declares this namespace)
using Lemonade.Mathmatics;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;

using CircuitDesignPresentor.Create.Text;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

#endregion;

namespace CircuitDesignPresentor.Edit
{
    internal abstract class MirrorActor
    {
        #region variables;

        /// <summary>
        /// Shared mirror context, holding the diagram, the axis and axis position, the selection,
        /// and the registry of actors by figure id.
        /// </summary>
        protected MirrorDatas _mds;


        /// <summary>
        /// Figure being mirrored, as it was before the operation.
        /// </summary>
        protected IFigure _f;

        /// <summary>
        /// Mirrored copy of _f. It stays null until a subclass's Do assigns it, and ResultGeom
        /// returns it.
        /// </summary>
        protected IFigure _chf;

        /// <summary>
        /// Grid step of the sheet. It is left at 0 when the diagram has no sheet.
        /// </summary>
        protected double _grid;

        #endregion;

        /// <summary>
        /// Builds the undoable actions that mirror this actor's figure and whatever follows it.
        /// </summary>
        abstract public List<IAction> Do();

        /// <summary>
        /// Adds this actor to the shared MirrorDatas. MirrorPin calls it from its constructor,
        /// keyed by its figure's unique name.
        /// </summary>
        abstract protected void Register();

        public MirrorActor(MirrorDatas mds, IFigure f)
        {
            _mds = mds;

            _f = f;

            if (mds.Diagram.Sheet != null) _grid = mds.Diagram.Sheet.GridStepX;
        }

        /// <summary>
        /// Null until Do has run. MirrorPin's Do sets it before anything else reads it.
        /// </summary>
        public IFigure ResultGeom { get { return _chf; } }

        protected IAction GetChangeGeomAction(ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return EditHelper.GetChangeGeomAction(_mds.Diagram, lyr, orgGeom, chgGeom);
        }

        /// <summary>
        /// Repositions five named attribute texts of the component in a fixed order (Name, PartNo,
        /// CustomerNo, SerialNo, HarnessCode), placed against ownerBoundary in direction chgDir.
        /// Each key's actions are appended in turn.
        /// </summary>
        protected List<IAction> GetComponentFollowTextChangeAction(IRectangle2D ownerBoundary, Direction chgDir)
        {
            SchmConn schmComponent = FindQueries.Schm(_mds.Diagram, _f);

            PinOwnerTextCreator creator = new PinOwnerTextCreator(_mds.Diagram, schmComponent, ownerBoundary, chgDir);

            List<IAction> actions = new List<IAction>();

            actions.AddRange(creator.UpdateRepositionActions("Name"));

            actions.AddRange(creator.UpdateRepositionActions("PartNo"));

            actions.AddRange(creator.UpdateRepositionActions("CustomerNo"));
            
            actions.AddRange(creator.UpdateRepositionActions("SerialNo"));

            actions.AddRange(creator.UpdateRepositionActions("HarnessCode"));

            return actions;
        }

        protected List<IAction> GetMFGComponentFollowTextChangeAction(IRectangle2D ownerBoundary)
        {
            List<IAction> actions = new List<IAction>();

            SchmConn schmComponent = FindQueries.Schm(_mds.Diagram, _f);

            // One creator is reused for every attribute. Its fields are set directly, and _attr is
            // overwritten on each pass before UpdateActions reads it.
            Create.Text.MFG.MFGTextCreator creator = new Create.Text.MFG.MFGTextCreator(_mds.Diagram);

            creator._schm = schmComponent;

            creator._bnd = ownerBoundary;

            // The keys of FollowTexts are the attribute names. A component with no follow texts
            // gives an empty list.
            foreach (string attr in schmComponent.FollowTexts.Keys)
            {
                creator._attr = attr;
                actions.AddRange(creator.UpdateActions());
            }

            return actions;
        }

        /// <summary>
        /// Flips a direction only along the mirror axis: with Axis.Y, Down and Up swap, and with
        /// Axis.X, Left and Right swap. Any other pairing comes back unchanged; for example, Left
        /// with Axis.Y stays Left.
        /// </summary>
        protected Direction ToChangeDirection(Direction orgDir)
        {
            if (orgDir == Direction.Down && _mds.Axis == Axis.Y) return Direction.Up;

            else if (orgDir == Direction.Up && _mds.Axis == Axis.Y) return Direction.Down;

            else if (orgDir == Direction.Left && _mds.Axis == Axis.X) return Direction.Right;

            else if (orgDir == Direction.Right && _mds.Axis == Axis.X) return Direction.Left;

            return orgDir;
        }

        /// <summary>
        /// For each pin symbol of the component, mirrors the pin's center. It then hands that
        /// point, as a move point for the glued end, to the MirrorWire actor of every glued wire
        /// segment that is not itself selected.
        /// </summary>
        protected void RegisterConnectedWires(SchmConn schmComponent)
        {
            ILayer wireL = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Schematic.ToString());

            ILayer cptL = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.SchmTriangle.ToString());

            foreach (string cptId in schmComponent.ChildIds.Keys) //cptId : SchmTriangle Id - pinSymbol;
            {
                // Each child id names a pin symbol. Its connectivity record supplies the glue
                // points, and its circle figure supplies the center.
                SchmConn pinSymbol = FindQueries.Schm(_mds.Diagram, cptId);

                ICircle pinSymF = cptL.FindFigure(cptId) as ICircle;
                // A pin with no circle figure on the SchmTriangle layer is skipped, along with all
                // its wires.
                if (pinSymF == null) continue;

                foreach (GluePoint hp in pinSymbol.GluePoints)
                {
                    foreach (GlueElement hgr in hp.Glueiers)
                    {
                        string scmSegmentId = hgr.SchemSegmentId;

                        // Segments in the selection get no move point from this pin.
                        if (_mds.Selected(scmSegmentId)) continue;

                        PointD[] points1 = new PointD[]
                        {
                            new PointD(pinSymF.CenterX,pinSymF.CenterY),
                        };

                        // The pin center is flipped across the axis at AxisPosition. The single
                        // flipped point becomes the new position of the wire end glued to this
                        // pin.
                        PointD[] points2 = _mds.Axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(points1, _mds.AxisPosition) :
                                                             GeometryUtil.GetFlipPointsByAxisY(points1, _mds.AxisPosition);

                        // A wire glued to more than one mirrored pin reuses the actor already
                        // registered for it, so all its end points collect on one MirrorWire.
                        if (_mds.ContainsActor(scmSegmentId))
                        {
                            MirrorWire actor = _mds.Mirrors[scmSegmentId] as MirrorWire;

                            actor.AddMovePoint(hgr.GluePointType, points2[0]);
                        }
                        else
                        {
                            // For the first pin that reaches this wire, the segment figure must
                            // exist on the Schematic layer, or the glue element is skipped.
                            IFigure segmentF = wireL.FindFigure(scmSegmentId);

                            if (segmentF == null) continue;

                            MirrorWire actor = new MirrorWire(_mds, segmentF);

                            actor.AddMovePoint(hgr.GluePointType, points2[0]);

                            // Records the segment's unique name in the shared MirrorDatas after
                            // its actor gets the first move point.
                            _mds.AddCompleteSchm(segmentF.UniqueName);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Mirrors every text listed in the component's FollowTexts across the same axis. Texts
        /// missing from the Text layer are skipped, and a null component gives an empty list.
        /// </summary>
        public List<IAction> GetFollowTextMirrorActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();

            if (schm == null) return actions;

            ILayer textL = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Text.ToString());
            foreach (string textId in schm.FollowTexts.Values)
            {
                IFigure follow = textL.FindFigure(textId);

                if (follow != null)
                {
                    // Restores the figure's original dash style through the selection service
                    // before the mirrored copy is taken from it.
                    BackOrgLinePattern(follow);

                    // Mirror returns a new figure, or null, which skips the text. Category and Tag
                    // are copied so the mirrored copy keeps them.
                    IFigure chgGeom = follow.Mirror(_mds.Axis, _mds.AxisPosition);
                    if (chgGeom == null) continue;
                    chgGeom.Category = follow.Category;
                    chgGeom.Tag = follow.Tag;
                    actions.Add(GetChangeGeomAction(textL, follow, chgGeom));
                }
            }

            return actions;
        }

        public List<IAction> GetFollowTextMirrorActions(string schmId)
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, schmId);
            return GetFollowTextMirrorActions(schm);
        }

        /// <summary>
        /// Works like the text version, but for symbols in FollowSchms. The ObjSymbol entry is
        /// never mirrored here. When ownerChangedF is given, each mirrored symbol is then moved by
        /// the vector that SharedSymbolArrangerComponent computes against the owner's changed
        /// figure.
        /// </summary>
        public List<IAction> GetFollowSymbolMirrorActions(SchmConn schm, IFigure ownerChangedF)
        {
            List<IAction> actions = new List<IAction>();

            if (schm == null) return actions;

            ILayer symbolL = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.SchematicSymbol.ToString());
            foreach (string key in schm.FollowSchms.Keys)
            {
                if (key == "ObjSymbol") continue;

                string symbolId = schm.FollowSchms[key];
                IFigure follow = symbolL.FindFigure(symbolId);


                if (follow != null)
                {
                    BackOrgLinePattern(follow);

                    IFigure chgGeom = follow.Mirror(_mds.Axis, _mds.AxisPosition);
                    if (chgGeom == null) continue;
                    chgGeom.Category = follow.Category;
                    chgGeom.Tag = follow.Tag;

                    if (ownerChangedF != null)
                    {
                        SharedSymbolArrangerComponent arranger = new SharedSymbolArrangerComponent(ownerChangedF, chgGeom);

                        Vector2D moveVec = arranger.Do();

                        chgGeom.Move(moveVec);
                    }

                    actions.Add(GetChangeGeomAction(symbolL, follow, chgGeom));
                }
            }

            return actions;
        }

        public List<IAction> GetFollowSymbolMirrorActions(string schmId, IFigure ownerChangedF)
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, schmId);
            return GetFollowSymbolMirrorActions(schm, ownerChangedF);
        }

        /// <summary>
        /// Repositions only the Name text of the changed figure, placed against its fit box with
        /// Direction.Down.
        /// </summary>
        public List<IAction> GetSpliceFollowTextArrangeAction(IFigure chgF)
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, chgF);

            PinOwnerTextCreator creator = new PinOwnerTextCreator(_mds.Diagram, schm, chgF.FitBox, Direction.Down);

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
