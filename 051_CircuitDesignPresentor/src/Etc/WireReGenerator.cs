/*
 * Rebuilds a wire along a new route and returns undoable actions instead of applying them. A route
 * of exactly two points only reshapes the wire's first existing segment and shifts its follow
 * texts by the change of its center. Longer routes are turned into new segment schematics and
 * figures through WireCreator. The returned actions delete the old segments and create the new
 * ones. They also reglue the source and destination pins, replace the wire's child list, and
 * re-place the follow texts at the text pivot, turned to match the middle segment.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Create;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Data;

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
            // The wire schematic and the wire and text layers are resolved once here and used by
            // every method.
            _wireSchm = design.Schm(wireSchmId);
            _wireLyr = design.GetLayer(CircuitLayerCategory.Wire.ToString());
            _txtLyr = design.GetLayer(CircuitLayerCategory.Text.ToString());
        }

        public List<AbstractAction> Do()
        {
            // OrgSegments looks up one figure per child of the wire, in child order. The first of
            // these serves as the style source and as the segment reshaped in the two-point case.
            var childSegSchms = _design.Schms(_wireSchm.ChildIds.Keys);
            var origSegments = OrgSegments(_wireLyr, childSegSchms);

            if (_ri.ResultPath.Count == 2) return ChangeSegment(origSegments[0], _ri.Src.Self);

            var srcPinSchm = _ri.Src.Self;
            var dstPinSchm = _ri.Dst.Self;

            //단순 로직 처리용 생성자이므로 이벤트가 없는
            var creator = new WireCreator(_design, null, _ri.ResultPath);

            var resSchms = new List<SchmConn>();
            var resFigures = new List<IFigure>();

            // AddSegments fills both lists from the route, and SetSegmentLink then links the new
            // segments using both lists.
            creator.AddSegments(resSchms, resFigures);
            creator.SetSegmentLink(resSchms, resFigures);

            foreach (var newF in resFigures)
            {
                creator.CopyStyle(origSegments[0], newF);
            }


            // The route's first new segment is tied to the source pin and its last to the
            // destination pin.
            resSchms[0].AddMatchId(srcPinSchm.Id);
            resSchms[resSchms.Count - 1].AddMatchId(dstPinSchm.Id);

            var actions = new List<AbstractAction>();

            var manager = _design.CDocument.SchematicConnMgr;
            var selectionService = _design.Presentor.SelectionService;

            // Actions come in this order: delete the old segment entities, create the new ones,
            // swap the figures on the wire layer, then update the pins and the wire. Each update
            // gets the current entity and a modified copy.
            foreach (var schm in childSegSchms)
            {
                actions.Add(new DeleteEntityAction(manager, schm));
            }

            foreach (var schm in resSchms)
            {
                schm.ParentId = _wireSchmId;  //Add를 하면 ChildId에 자키 자신을 assing 하게된다.
                actions.Add(new CreateEntityAction(manager, schm));
            }

            foreach (var f in origSegments)
            {
                actions.Add(new DeleteFigureOnLayerAction(f, _wireLyr, selectionService));
            }

            foreach (var f in resFigures)
            {
                actions.Add(new CreateFigureOnLayerAction(f, _wireLyr, selectionService));
            }

            actions.Add(new UpdateEntityAction(manager, srcPinSchm, UpdatePinSchm(srcPinSchm, resSchms[0].Id, PointType.Start)));
            actions.Add(new UpdateEntityAction(manager, dstPinSchm, UpdatePinSchm(dstPinSchm, resSchms[resSchms.Count - 1].Id, PointType.End)));
            actions.Add(new UpdateEntityAction(manager, _wireSchm, UpdateWireSchm(_wireSchm, resSchms)));

            // StrMidSegmentPointIdx picks the new figure whose direction decides how the follow
            // texts are turned.
            var midLs = resFigures[_ri.StrMidSegmentPointIdx] as ILineSegment;

            AddFollowTxtMoveActions(actions, midLs);

            return actions;
        }

        /// <summary>
        /// Returns a copy of the pin whose glue points are replaced by a single glue point. Its one
        /// element links the pin to the given segment at its start or end, and earlier glue points
        /// are not carried over.
        /// </summary>
        private SchmConn UpdatePinSchm(SchmConn schm, string connSegmentSchmId, PointType pt)
        {
            var newS = new SchmConn(schm);

            newS.GluePoints = new List<CircuitDesignPackage.Schematic.GluePoint>();

            var gp = new CircuitDesignPackage.Schematic.GluePoint();

            gp.Glueiers.Add(new CircuitDesignPackage.Schematic.GlueElement()
            {
                GluePointType = pt,
                SchemSegmentId = connSegmentSchmId
            });

            newS.GluePoints.Add(gp);

            return newS;
        }

        /// <summary>
        /// Returns a copy of the wire whose child ids hold only the new segments, dropping the old
        /// ones.
        /// </summary>
        private SchmConn UpdateWireSchm(SchmConn schm, IEnumerable<SchmConn> addSegmentSchms)
        {
            var newS = new SchmConn(schm);
            newS.ChildIds = new Dictionary<string, string>();
            newS.AddChildIds(addSegmentSchms);

            return newS;
        }

        /// <summary>
        /// An entry is added for each schematic, whatever FindFigure returns for it, so the list
        /// stays in step with the children.
        /// </summary>
        private List<IFigure> OrgSegments(ILayer lyr, IEnumerable<SchmConn> schms)
        {
            var list = new List<IFigure>();

            foreach (var schm in schms)
            {
                var f = lyr.FindFigure(schm.Id);
                list.Add(f);
            }

            return list;
        }

        private List<AbstractAction> ChangeSegment(IFigure s, SchmConn fPinSchm)
        {
            var pt1 = _ri.ResultPath[0];
            var pt2 = _ri.ResultPath[1];

            var acts = new List<AbstractAction>();

            var ls = s as ILineSegment;
            SegmentFigure newF = null;

            // When the pin is glued at the segment's Start, the segment runs from pt1 to pt2;
            // otherwise it runs from pt2 to pt1.
            var ptType = fPinSchm.GetGluePointType(s.UniqueName);

            if (ptType == PointType.Start)
                newF = new SegmentFigure(pt1, pt2);
            else
                newF = new SegmentFigure(pt2, pt1);

            acts.Add(new ChangeGeometryAction(s, newF));

            double oldCenterX = ls.CenterX;
            double oldCenterY = ls.CenterY;
            double newCenterX = newF.CenterX;
            double newCenterY = newF.CenterY;
            // Texts follow the shift of the segment center. For example, an old center (0,0) and a
            // new segment from (0,0) to (10,0) with center (5,0) give a move of (5,0).
            var mv = new Vector2D(newCenterX - oldCenterX, newCenterY - oldCenterY);

            AddFollowTxtMoveActions(acts, mv);

            return acts;
        }

        /// <summary>
        /// Puts each follow text's center on a pivot and turns it to match the middle segment.
        /// Horizontal text on a vertical segment is rotated 90 degrees, and upright text on a
        /// non-vertical segment is rotated back to 0.
        /// </summary>
        private void AddFollowTxtMoveActions(List<AbstractAction> actions, ILineSegment midLs)
        {
            double pivotX = midLs.CenterX;   //회전 회귀용으로 미리 backup
            double pivotY = midLs.CenterY;

            foreach (var txtSchmId in _wireSchm.FollowTexts.Values)
            {
                var txtF = _txtLyr.FindFigure(txtSchmId);

                if (txtF == null) continue;

                var oldCenterX = txtF.FitBox.CenterX;
                var oldCenterY = txtF.FitBox.CenterY;

                // With three or more route points, the route's text pivot replaces the segment
                // center, and every text gets the same pivot.
                if (_ri.ResultPath.Count >= 3)
                {
                    pivotX = _ri.TxtPivot.X;
                    pivotY = _ri.TxtPivot.Y;
                }

                // Moving by the pivot minus the text center puts the text center on the pivot.
                var mv = new Vector2D(pivotX - oldCenterX, pivotY - oldCenterY);

                double deltaX = System.Math.Abs(midLs.X2 - midLs.X1);

                bool checkV = false;  //누워 있다가 세워서야 하는 것들을 위함
                bool checkH = true;   //일어나 있다가 다시 누워야 할 것들을 위함해서 

                // A segment counts as vertical when its X ends differ by less than 0.001.
                if (deltaX < 0.001)  //세로라인일 경우
                {
                    checkV = !checkV;   //기본값은 flase 이므로 적용되면 true
                    checkH = !checkH;   //기본값은 true 이므로 적용되게 않아야 하므로 false
                }

                IFigure changeF = null;

                //이부분은 Text 출력 방향값이 잘못 라벨!! RotateAction 을 사용하는 것과 다르다!!

                double dispAngle = System.Math.Abs(txtF.RotationAngle);
                // Exactly one of checkV and checkH is true, so at most one rotation applies. Both
                // rotate about the text's own center before the move.
                if (dispAngle <= 0.001 & checkV)
                {
                    changeF = txtF.RotateAt(90, new PointD(oldCenterX, oldCenterY));
                }

                if (dispAngle > 89.999 & checkH)
                {
                    changeF = txtF.RotateAt(-dispAngle, new PointD(oldCenterX, oldCenterY));
                    changeF.RotationAngle = 0;
                }

                // A rotated copy replaces the text through ChangeFigureAction, and the factory's
                // cached controller for the text's unique name is removed.
                if (changeF != null)
                {
                    changeF.Move(mv);
                    actions.Add(new ChangeFigureAction(txtF, changeF, _txtLyr, _design.Presentor.SelectionService));
                    _design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(txtF.UniqueName);
                }
                else
                {
                    //각도변환이 없으므로 Move 로만 수행 가능함.
                    actions.Add(new MoveAction(txtF, mv));
                }
            }
        }

        private void AddFollowTxtMoveActions(List<AbstractAction> actions, Vector2D mv)
        {
            //각도변환은 없으므로 회귀로직을 수행못함,  append에서 text orientation은 고정하므로 각도 변환이 없다..

            foreach (var txtSchmId in _wireSchm.FollowTexts.Values)
            {
                var txtF = _txtLyr.FindFigure(txtSchmId);

                // Follow texts with no figure on the text layer are skipped.
                if (txtF == null) continue;
                actions.Add(new MoveAction(txtF, mv));
            }
        }
    }
}
