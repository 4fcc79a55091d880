/*
 * Rebuilds a wire's geometry along a computed route and returns the steps as undoable actions. The
 * constructor resolves the wire's schematic and the wire and wire text layers. Do either reshapes
 * a lone segment through ChangeSegment, or replaces all segments and relinks both pins and the
 * wire's child list through copies made by UpdatePinSchm and UpdateWireSchm. In both cases the
 * wire's follow texts are moved to keep up with the new route.
 */
using System;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Action;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Etc
{
    public class WireReGenerator
    {
        private readonly ICircuitDesign _design;
        private readonly RouteInfo _ri;
        private readonly string _wireSchmId;
        private readonly SchmConn _wireSchm;
        private readonly ILayer _wireLyr;
        private readonly ILayer _txtLyr;

        public WireReGenerator(ICircuitDesign design, string wireSchmId, RouteInfo ri)
        {
            _design = design;
            _wireSchmId = wireSchmId;
            _ri = ri;
            _wireSchm = FindQueries.Schm(design, wireSchmId);
            _wireLyr = AppHelper.GetLayer(design, CircuitLayerCategory.CircuitWires.ToString());
            _txtLyr = AppHelper.GetLayer(design, CircuitLayerCategory.WireTexts.ToString());
        }

        /// <summary>
        /// A two-point path on a one-segment wire only reshapes that segment. Otherwise every
        /// segment is deleted and new ones are created.
        /// </summary>
        public List<AbstractAction> Do()
        {
            // The old segments are the wire's current children; figs holds their figures in the
            // same order, and figs[0] later gives the style for every new segment.
            var schms = FindQueries.Schms(_design, _wireSchm.ChildIds.Keys);
            var figs = OrgSegments(_wireLyr, schms);

            // Two points make exactly one segment, so a one-segment wire has figs[0] reshaped in
            // place and keeps its ids and links.
            if (_ri.ResultPath.Count == 2 && figs.Count == 1)
                return ChangeSegment(figs[0], _ri.Src.Self);

            var srcPinSchm = _ri.Src.Self;
            var dstPinSchm = _ri.Dst.Self;

            var wc = new WireCreator(_design, null, _ri.ResultPath);
            var newSchms = new List<SchmConn>();
            var newFigs = new List<IFigure>();

            // New segments are built from ResultPath and linked to each other before any action is
            // made.
            wc.AddSegments(newSchms, newFigs);
            wc.SetSegmentLink(newSchms, newFigs);

            foreach (IFigure fig in newFigs)
            {
                wc.CopyStyle(figs[0], fig);
            }

            // The first new segment is matched to the source pin and the last to the destination
            // pin, so the route is taken to run from Src to Dst.
            newSchms[0].AddMatchId(srcPinSchm.Id);
            newSchms[newSchms.Count - 1].AddMatchId(dstPinSchm.Id);

            var actions = new List<AbstractAction>();

            var ts = _design.CDocument.SchematicConnMgr;

            // Old entities are deleted before the new ones are created, and figures follow the
            // same order; each new entity gets this wire as parent.
            foreach (SchmConn schm in schms)
            {
                actions.Add(new DeleteEntityAction(ts, schm));
            }
            foreach (SchmConn schm in newSchms)
            {
                schm.ParentId = _wireSchmId;
                actions.Add(new CreateEntityAction(ts, schm));
            }
            var selectionService = _design.Presentor.SelectionService;
            foreach (IFigure fig in figs)
            {
                actions.Add(new DeleteFigureOnLayerAction(fig, _wireLyr, selectionService));
            }
            foreach (IFigure fig in newFigs)
            {
                actions.Add(new CreateFigureOnLayerAction(fig, _wireLyr, selectionService));
            }

            // The pins are replaced by copies that hold one glue element each for this wire,
            // pointing at the new end segments; earlier glue elements of this wire's segments are
            // dropped.
            actions.Add(new UpdateEntityAction(ts, srcPinSchm, UpdatePinSchm(srcPinSchm, newSchms[0].Id, PointType.Start)));
            actions.Add(new UpdateEntityAction(ts, dstPinSchm, UpdatePinSchm(dstPinSchm, newSchms[newSchms.Count - 1].Id, PointType.End)));
            actions.Add(new UpdateEntityAction(ts, _wireSchm, UpdateWireSchm(_wireSchm, newSchms)));

            // StrMidSegmentPointIdx indexes newFigs, picking the segment whose centre anchors the
            // follow texts when the route has only two points.
            var midLs = newFigs[_ri.StrMidSegmentPointIdx] as ILineSegment;
            AddFollowTxtMoveActions(actions, midLs);

            return actions;
        }

        #region update schm functions
        
        /// <summary>
        /// Returns a copy of the pin whose only glue element for this wire names the segment
        /// attached at end pt; glue elements of other wires are kept.
        /// The stored pin is changed only through the update action.
        /// </summary>
        private SchmConn UpdatePinSchm(SchmConn schm, string connSegmentSchmId, PointType pt)
        {
            var newSchm = new SchmConn(schm);
            // _wireSchm is not changed before the actions run, so its ChildIds still lists the old
            // segments; the null test keeps the key lookup off null ids.
            foreach (GluePoint oldGp in newSchm.GluePoints)
                oldGp.Glueiers.RemoveAll(ge => ge.SchemSegmentId != null && _wireSchm.ChildIds.ContainsKey(ge.SchemSegmentId));

            newSchm.AddGlueElement(new GlueElement { GluePointType = pt, SchemSegmentId = connSegmentSchmId }, 0);

            return newSchm;
        }

        /// <summary>
        /// Copies the wire and replaces its child list with the new segments only, so no old
        /// segment id survives in the update.
        /// </summary>
        private SchmConn UpdateWireSchm(SchmConn schm, IEnumerable<SchmConn> addSegmentSchms)
        {
            var newSchm = new SchmConn(schm);
            newSchm.ChildIds = new Dictionary<string, string>();
            newSchm.AddChildIds(addSegmentSchms);

            return newSchm;
        }
        #endregion // update schm functions

        /// <summary>
        /// Looks each segment up on the layer by its schematic id, keeping the order of schms.
        /// </summary>
        private List<IFigure> OrgSegments(ILayer lyr, IEnumerable<SchmConn> schms)
        {
            var figs = new List<IFigure>();

            foreach (SchmConn schm in schms)
            {
                var fig = lyr.FindFigure(schm.Id);
                figs.Add(fig);
            }

            return figs;
        }

        private List<AbstractAction> ChangeSegment(IFigure s, SchmConn fPinSchm)
        {
            var p1 = _ri.ResultPath[0];
            var p2 = _ri.ResultPath[1];
            var actions = new List<AbstractAction>();
            var l = s as ILineSegment;
            SegmentFigure newFig = null;
            // pt is the glue type the source pin has for this segment; Start keeps the route's
            // direction p1 to p2 and any other type reverses it, so the end glued to the pin keeps
            // its role.
            var pt = fPinSchm.GetGluePointType(s.UniqueName);

            if (pt == PointType.Start)
                newFig = new SegmentFigure(p1, p2);
            else
                newFig = new SegmentFigure(p2, p1);

            actions.Add(new ChangeGeometryAction(s, newFig));

            var px = l.CenterX;        // original center x
            var py = l.CenterY;        // original center y
            var nx = newFig.CenterX;     // new center x
            var ny = newFig.CenterY;     // new center y
            // Texts move by the shift of the segment centre: an old centre (10, 0) and a new one
            // (10, 5) move every follow text by (0, 5) without rotating it.
            var mv = new Vector2D(nx - px, ny - py);

            AddFollowTxtMoveActions(actions, mv);

            return actions;
        }

        /// <summary>
        /// Moves each follow text so its fit-box centre lands on the middle segment's centre, or on
        /// TxtPivot when the route has more than two points, and turns it to match the segment.
        /// </summary>
        private void AddFollowTxtMoveActions(List<AbstractAction> actions, ILineSegment midLs)
        {
            var px = midLs.CenterX;        //  middle point x
            var py = midLs.CenterY;        //  middle point y

            foreach (string txtId in _wireSchm.FollowTexts.Values)
            {
                var txt = _txtLyr.FindFigure(txtId); // current text location

                if (txt is null) continue;

                var tfb = txt.FitBox;
                var tx = tfb.CenterX;       // cur text x
                var ty = tfb.CenterY;       // cur text y

                if (_ri.ResultPath.Count > 2)
                {
                    px = _ri.TxtPivot.X;
                    py = _ri.TxtPivot.Y;
                }
                    
                // mv is measured from the text's current centre, and rotation below is about that
                // same centre, so the move still lands on target. Example: centre (5, 3) and
                // target (0, 10) give mv (-5, 7).
                var mv = new Vector2D(px - tx, py - ty);
                // 각도 보정, inf 경계 고려
                // 라인 기울기 inf or 0 체크
                var w = Math.Abs(midLs.X2 - midLs.X1);
                var wzc = false;
                var hzc = true;

                // A horizontal extent under 0.001 marks the middle segment as vertical and flips
                // the flags: wzc calls for a 90° turn of an unrotated text, hzc for undoing a
                // turned text on a non-vertical segment.
                if (w < 0.001)
                {
                    wzc = !wzc;
                    hzc = !hzc;
                }

                IFigure rotTxt = null;
                var angle = Math.Abs(txt.RotationAngle);

                if (angle <= 0.001 && wzc)
                {
                    rotTxt = txt.RotateAt(90, new PointD(tx, ty));
                }

                // A text at about 90° or more is rotated back by its absolute angle and its angle
                // set to 0.
                if (angle > 89.999 && hzc)
                {
                    rotTxt = txt.RotateAt(-angle, new PointD(tx, ty));
                    rotTxt.RotationAngle = 0;
                }

                // A rotated text replaces the old figure through a change action, and the old
                // text's controller is dropped from the cache; an unrotated one is only moved.
                if (rotTxt != null)
                {
                    rotTxt.Move(mv);
                    actions.Add(new ChangeFigureAction(txt, rotTxt, _txtLyr, _design.Presentor.SelectionService, null));
                    _design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(txt.UniqueName);
                }
                else
                {
                    actions.Add(new MoveAction(txt, mv));
                }
            }
        } // AddFollowTxtMoveActions

        /// <summary>
        /// Moves every follow text found on the text layer by the same vector; ids with no figure
        /// are skipped.
        /// </summary>
        private void AddFollowTxtMoveActions(List<AbstractAction> actions, Vector2D mv)
        {
            foreach (string txtId in _wireSchm.FollowTexts.Values)
            {
                var txt = _txtLyr.FindFigure(txtId); // current text location
                if (txt != null)
                {
                    actions.Add(new MoveAction(txt, mv));
                }
            }
        } // AddFollowTxtMoveActions
    }
}
