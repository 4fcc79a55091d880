/*
 * Turns a dragged pin into a list of GuiLabs.Undo AbstractAction objects that move the pin from
 * its current figure (pinFig) to a preview figure (ghostPinFig). Actions are only collected in
 * m_actions and returned by Do; nothing here applies them, so every figure is still at its old
 * place while later actions are computed. UpdatePinLocation looks up the pin's parent. For
 * component parents, a sibling pin under the preview is swapped into the old spot. For PLUG
 * parents, inner-matched pins and the enclosing boundary outline are adjusted. In both cases
 * attached wires and inner-matched pins then follow.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZenbeNex;
// using ZenbeNex.Type; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Command;
// using Lemonade.Utility; (no file declares this namespace)
using GuiLabs.Utils;
using GuiLabs.Undo;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Extend; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.UndoAction; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Update
{
    public class PinUpdater
    {
        private ICircuitDesign m_design;
        /// <summary>
        /// Shared output list: each helper appends to it in call order, and Do hands back this same
        /// instance, so a second Do call appends after the first call's actions.
        /// </summary>
        private List<AbstractAction> m_actions;
        /// <summary>
        /// The pin in its present position. Because recorded actions are not applied, its center
        /// stays the pre-move position for the whole run and is used as the swap target for an
        /// overlapped sibling.
        /// </summary>
        private PinFigure pinFig;
        /// <summary>
        /// The preview pin at the requested position; its center is the target for the pin, its
        /// wires and its text.
        /// </summary>
        private PinFigure ghostPinFig;

        /// <summary>
        /// Looked up once in the constructor by the pin's UniqueName. Some methods hold a local of
        /// the same name that holds a different record.
        /// </summary>
        private SchmConn pinSchm;

        /// <summary>
        /// Only the sheet's X grid step is read; it is used to snap Y values as well as X values.
        /// </summary>
        private double _grid;

        /// <summary>
        /// The casts yield null for figures that are not PinFigure, and the next lookup
        /// dereferences this.pinFig, so a non-PinFigure pin makes the constructor throw a
        /// NullReferenceException.
        /// </summary>
        public PinUpdater(ICircuitDesign design, IFigure pinFig, IFigure ghostPinFig)
        {
            this.m_design = design;
            this.m_actions = new List<AbstractAction>();
            this.pinFig = pinFig as PinFigure;
            this.ghostPinFig = ghostPinFig as PinFigure;
            this.pinSchm = FindQueries.Schm(m_design, this.pinFig.UniqueName);
            this._grid = m_design.Sheet.GridStepX;
        }

        /// <summary>
        /// Returns null when nothing moved, otherwise the collected actions. The list can still be
        /// empty when the pin has no parent record or its parent figure is missing, so callers must
        /// handle both null and empty.
        /// </summary>
        public List<AbstractAction> Do()
        {
            if (pinFig.IsSameGeometry(ghostPinFig)) return null;
            UpdatePinLocation();
            return m_actions;
        }

        /// <summary>
        /// Control path: parent lookup, then a type-specific pin update, then the dragged pin's
        /// wires, then inner-matched pins. The inner-pin step comes last because it needs the
        /// sibling record that the device branch returns.
        /// </summary>
        public void UpdatePinLocation()
        {
            // A pin with no record or no parent id yields no actions at all; Do then returns the
            // empty list rather than null.
            if (pinSchm == null || string.IsNullOrEmpty(pinSchm.ParentId))
                return;

            //부모피겨를 찾아 스킴을 따옴
            IFigure parentFig = CircuitFindHelper.FindFigure(m_design, pinSchm.ParentId);
            if (parentFig == null)
            {
                // Only a debug line is written; no exception is raised, and no actions are
                // recorded.
                m_design.App.AppendDbgTxt("[에러] 핀의 부모피겨를 찾을 수 없습니다.");
                return;
            }

            // The result is used in the switch below without a null check, so the parent figure
            // must have a record.
            SchmConn parentSchm = FindQueries.Schm(m_design, parentFig.UniqueName);
            // Set only in the component branch, to the sibling pin that the preview landed on; it
            // stays null for PLUG parents and for every other entity type.
            SchmConn connFichedSchm = null; // 고정되어 있는 핀회로
            //부모피겨엔티티가 부품일 경우 접속점 갱신
            switch ((EntityType)parentSchm.Type)
            {
                // For these three component types, overlapping a sibling pin swaps the two pins
                // instead of stacking them.
                case EntityType.AUTO_COMP: case EntityType.MOS_COMP: case EntityType.BIPOLAR_COMP:
                    connFichedSchm = this.UpdatePinLocationByDevicePinMove(parentFig);
                    break;
                // Entity types that match no case get no pin-geometry action here, yet the wire
                // and inner-pin steps below still run for them.
                case EntityType.PLUG:
                    this.UpdatePinLocationByConnectorPinMove(parentFig);
                    break;
            }


            //핀과 연결되어 있는 와이어 변경
            PointD endPoint = new PointD(ghostPinFig.CenterX, ghostPinFig.CenterY);
            // Wires of the dragged pin get the preview center as their new end point; the swapped
            // sibling's wires were already redirected inside the device branch.
            CircuitUpdateHelper.ChangeWireGeometry(m_design, pinSchm, endPoint, m_actions);

            // Order matters for UpdateInnerPinLocationByPinMove: the sibling (if any) is first and
            // the dragged pin second, so the list holds one or two entries.
            List<SchmConn> schms = new List<SchmConn>();
            if(connFichedSchm != null)
            schms.Add(connFichedSchm);
            schms.Add(pinSchm);
            // For a PLUG pin that has inner matches, UpdatePinByExistInnerMatch has already
            // recorded a move for its inner pin, and this call then records a further geometry
            // change for that same inner pin.
            UpdateInnerPinLocationByPinMove(schms, ghostPinFig);
        }

        /* 디바이스핀을 이동시킬때 핀을 갱신하는 함수 */
        private SchmConn UpdatePinLocationByDevicePinMove(IFigure parentFig)
        {
            // Finds a sibling pin of the component under the preview. If one is found, that
            // sibling takes the dragged pin's old geometry and the dragged pin takes the
            // preview's. Returns the sibling's record, or null when there is no overlap.
            IFigure fichedFig = null, movedFig = null;
            bool ifFindMovedFig = false;

            //부모피겨엔티티의 자식피겨들을 순회하여 미리보기핀과 겹치는 피겨를 찾음
            SchmConn parentSchm = FindQueries.Schm(m_design, parentFig.UniqueName);
            // The loop does not break, so when several children contain the preview center, the
            // last one enumerated is the one used.
            foreach (string childId in parentSchm.ChildIds.Keys)
            {
                fichedFig = CircuitFindHelper.FindFigure(m_design, childId, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);

                //NoCont 피겨는 NULL이므로 SKIP
                if (fichedFig == null)
                    continue;
                else
                {
                    //원, 원 충돌검사
                    ICircle srcCircleFig = ghostPinFig;
                    ICircle desCircleFig = fichedFig as ICircle;
                    // The pixel radius is converted to model units by taking a difference, which
                    // removes the view offset and keeps only the scale. For example, with
                    // XPixelToPosition(p) = 0.5p + 100 and a radius of 6 px, the result is 103 -
                    // 100 = 3.
                    double radius = m_design.Presentor.View.ViewHandler.XPixelToPosition(desCircleFig.Radius)
                        - m_design.Presentor.View.ViewHandler.XPixelToPosition(0);

                    if (srcCircleFig != null && desCircleFig != null)
                    {
                        // The test uses only the preview's center and the child's radius; the
                        // preview's own radius plays no part.
                        if (GeometryUtil.IsPointInCircle(
                            srcCircleFig.CenterX, srcCircleFig.CenterY,
                            desCircleFig.CenterX, desCircleFig.CenterY, radius))
                        {
                            ifFindMovedFig = true;
                            movedFig = fichedFig;
                        }
                    }
                }
            }

            Direction movedPinDirection = Direction.NONE;
            // A local record fetched by figure instead of by name; it shadows the field of the
            // same name.
            SchmConn pinSchm = FindQueries.Schm(m_design, this.pinFig);
            SchmConn movedPinSchm = null;

            if (ifFindMovedFig)
            {
                movedPinSchm = FindQueries.Schm(m_design, movedFig);
                
                // The direction is taken from pinFig while it is still at its old spot, which
                // becomes the sibling's new spot, so the sibling's label is placed for that side
                // of the part.
                movedPinDirection = DirectionUtil.GetDirectionOfPinFigByCompoundFig(m_design, parentFig, pinFig);

                // The sibling goes first, onto the old pin geometry, and its follow text and wires
                // are aimed at the old pin box and center.
                m_actions.Add(new ChangeGeometryAction(movedFig, pinFig));
                m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                    m_design, movedPinSchm, pinFig.FitBox, movedPinDirection));

                PointD movedWireEndPt = new PointD(pinFig.CenterX, pinFig.CenterY);
                CircuitUpdateHelper.ChangeWireGeometry(m_design, movedPinSchm, movedWireEndPt, m_actions);

                // The direction is recomputed from the preview, because the dragged pin may now
                // sit on a different side of the component.
                movedPinDirection = DirectionUtil.GetDirectionOfPinFigByCompoundFig(m_design, parentFig, ghostPinFig);

                m_actions.Add(new ChangeGeometryAction(pinFig, ghostPinFig));
                m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                                m_design, pinSchm, ghostPinFig.FitBox, movedPinDirection));
            }
            else
            {
                // No overlap: only the dragged pin and its follow text are moved to the preview.
                movedPinDirection = DirectionUtil.GetDirectionOfPinFigByCompoundFig(m_design, parentFig, ghostPinFig);

                m_actions.Add(new ChangeGeometryAction(pinFig, ghostPinFig));
                m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                                m_design, pinSchm, ghostPinFig.FitBox, movedPinDirection));
            }

            // Null when no sibling overlapped; the caller then passes only the dragged pin to the
            // inner-pin update.
            return movedPinSchm;
        }

        /// <summary>
        /// Same overlap search as the device case, but the inner-match and boundary work runs
        /// first. Every pin and text update uses one direction, taken from the plug figure rather
        /// than from each pin.
        /// </summary>
        private void UpdatePinLocationByConnectorPinMove(IFigure parentFigure)
        {
            IFigure fichedFig = null, movedFig = null;
            bool ifFindMovedFig = false;

            //부모피겨엔티티의 자식피겨들을 순회하여 미리보기핀과 겹치는 피겨를 찾음
            SchmConn parentSchm = FindQueries.Schm(m_design, parentFigure.UniqueName);
            foreach (string childId in parentSchm.ChildIds.Keys)
            {
                fichedFig = CircuitFindHelper.FindFigure(m_design, childId, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);

                if (fichedFig == null)
                    continue;
                else
                {
                    // Unlike the device variant, neither circle is null-checked before use, so
                    // every DEVICE_CON child found here must be an ICircle.
                    ICircle srcCircleFig = ghostPinFig;
                    ICircle desCircleFig = fichedFig as ICircle;
                    double radius = m_design.Presentor.View.ViewHandler.XPixelToPosition(desCircleFig.Radius)
                        - m_design.Presentor.View.ViewHandler.XPixelToPosition(0);
                    if (GeometryUtil.IsPointInCircle(
                        srcCircleFig.CenterX, srcCircleFig.CenterY,
                        desCircleFig.CenterX, desCircleFig.CenterY, radius))
                    {
                        ifFindMovedFig = true;
                        movedFig = fichedFig;
                    }
                }
            }

            // Records the inner-match and boundary actions before the pin's own geometry change,
            // so they come earlier in m_actions.
            bool isConnectorPin = UpdateInnerPinLocationByConnectorPinMove();

            if (isConnectorPin)
            {
                SchmConn pinSchm = FindQueries.Schm(m_design, this.pinFig);
                // The plug's single direction serves both the swapped sibling and the dragged pin;
                // a pin's side is not recomputed after it moves.
                Direction movedPinDirection = DirectionUtil.GetDirectionOfPlugFig(parentFigure);

                if (ifFindMovedFig)
                {
                    SchmConn movedPinSchm = FindQueries.Schm(m_design, movedFig);

                    // Swap order mirrors the device case: the sibling takes the old pin box, its
                    // wires are re-ended at the old center, then the dragged pin takes the
                    // preview.
                    m_actions.Add(new ChangeGeometryAction(movedFig, pinFig));
                    m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                        m_design, movedPinSchm, pinFig.FitBox, movedPinDirection));

                    PointD movedWireEndPt = new PointD(pinFig.CenterX, pinFig.CenterY);
                    CircuitUpdateHelper.ChangeWireGeometry(m_design, movedPinSchm, movedWireEndPt, m_actions);

                    m_actions.Add(new ChangeGeometryAction(pinFig, ghostPinFig));
                    m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                                    m_design, pinSchm, ghostPinFig.FitBox, movedPinDirection));

                }
                else
                {
                    m_actions.Add(new ChangeGeometryAction(pinFig, ghostPinFig));
                    m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                                    m_design, pinSchm, ghostPinFig.FitBox, movedPinDirection));
                }
            }
        }

        /// <summary>
        /// Relocates the inner-matched pins of the given records. Only the first key of each
        /// record's InnerMatchIds is used, so at most two inner pins are gathered from the one or
        /// two records the caller passes.
        /// </summary>
        private void UpdateInnerPinLocationByPinMove(List<SchmConn> schms, IFigure ghostPin)
        {
            // This local copy of the X grid step hides the field of the same name inside this
            // method.
            double _grid = m_design.Sheet.GridStepX;
            List<IFigure> innerPins = new List<IFigure>();
            foreach (SchmConn schm in schms)
            {
                // Records without inner matches are skipped; if none remain, no action is added.
                if (schm.ExistInnerMatchs == false) continue;

                string innerId = schm.InnerMatchIds.Keys.First();
                IFigure innerPin = CircuitFindHelper.FindFigure(m_design, innerId, CircuitLayerCategory.DEVICE_CON);
                innerPins.Add(innerPin);
            }
            if (innerPins.Count == 0) return;

            double x = 0;
            double y = 0;

            // A single inner pin keeps its coordinate along the axis of its side and takes the
            // preview's coordinate on the other axis, both snapped with GeometryUtil.SnapToGrid.
            if (innerPins.Count == 1)
            {
                string innerId = innerPins[0].UniqueName;
                SchmConn innerSchm = FindQueries.Schm(m_design, innerId);
                IFigure innerPin = CircuitFindHelper.FindFigure(m_design, innerId, CircuitLayerCategory.DEVICE_CON);
                SchmConn parentSchm = FindQueries.Schm(m_design, innerSchm.ParentId);
                IFigure parentFigure = CircuitFindHelper.FindFigure(m_design, parentSchm.Id);

                // The direction is measured on the inner pin against its own parent figure, not
                // against the dragged pin's parent.
                Direction dir = DirectionUtil.GetDirectionOfPinFigByCompoundFig(m_design, parentFigure, innerPin);

                switch (dir)
                {
                    // For a LEFT or RIGHT pin, X stays at the inner pin's X and Y follows the
                    // preview. If the direction matches no case, x and y keep their initial 0.
                    case Direction.RIGHT: case Direction.LEFT:
                        x = GeometryUtil.SnapToGrid( (innerPin as ICircle).CenterX, _grid);
                        y = GeometryUtil.SnapToGrid( ghostPinFig.CenterY, _grid);
                        break;
                    case Direction.UP: case Direction.DOWN:
                        x = GeometryUtil.SnapToGrid(ghostPinFig.CenterX, _grid);
                        y = GeometryUtil.SnapToGrid( (innerPin as ICircle).CenterY, _grid);
                        break;
                }

                // Built only as a target geometry for ChangeGeometryAction; it is not added to the
                // design.
                PinFigure innerGhostPin = new PinFigure(x, y, CircuitAppSettings.PinPixelRadius);
                m_actions.Add(new ChangeGeometryAction(innerPin, innerGhostPin));
                m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                    m_design, innerSchm, innerGhostPin.FitBox, dir));
                // The inner pin's wires are re-ended at the center of the new, snapped pin box.
                CircuitUpdateHelper.ChangeWireGeometry(m_design, innerSchm, new PointD( innerGhostPin.FitBox.CenterX, innerGhostPin.FitBox.CenterY), m_actions);
            }
            else if (innerPins.Count == 2)
            {
                // With two inner pins, they trade places: the first takes the second's snapped
                // center and the second takes the first's. Because no action is applied yet, the
                // second pass still reads the first pin's original center.
                SchmConn innerSchm1 = FindQueries.Schm(m_design, innerPins[0].UniqueName);
                SchmConn innerSchm2 = FindQueries.Schm(m_design, innerPins[1].UniqueName);

                SchmConn parentSchm = FindQueries.Schm(m_design, innerSchm1.ParentId);
                IFigure parentFigure = CircuitFindHelper.FindFigure(m_design, parentSchm.Id);

                // One direction, taken from the first inner pin and its parent, is used for both
                // follow-text updates.
                Direction dir = DirectionUtil.GetDirectionOfPinFigByCompoundFig(m_design, parentFigure, innerPins[0]);
                IFigure innerGhostPin = null;
                for (int i = 0; i < innerPins.Count; i++)
                {
                    if (i == 0)
                    {
                        x = GeometryUtil.SnapToGrid((innerPins[i + 1] as ICircle).CenterX, _grid);
                        y = GeometryUtil.SnapToGrid((innerPins[i + 1] as ICircle).CenterY, _grid);
                        innerGhostPin = new PinFigure(x, y, CircuitAppSettings.PinPixelRadius);

                        m_actions.Add(new ChangeGeometryAction(innerPins[i], innerGhostPin));
                        // Text and wires use the other pin's unsnapped FitBox, while the pin
                        // geometry uses the snapped center, so these can differ by up to the
                        // snapping offset.
                        m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                            m_design, innerSchm1, innerPins[i + 1].FitBox, dir));

                        CircuitUpdateHelper.ChangeWireGeometry(m_design, innerSchm1, new PointD(innerPins[i + 1].FitBox.CenterX, innerPins[i + 1].FitBox.CenterY), m_actions);
                    }
                    else
                    {
                        x = GeometryUtil.SnapToGrid((innerPins[i - 1] as ICircle).CenterX, _grid);
                        y = GeometryUtil.SnapToGrid((innerPins[i - 1] as ICircle).CenterY, _grid);
                        innerGhostPin = new PinFigure(x, y, CircuitAppSettings.PinPixelRadius);

                        m_actions.Add(new ChangeGeometryAction(innerPins[i], innerGhostPin));
                        m_actions.AddRange(NameCreationUtil.PinFollowTextUpdator(
                            m_design, innerSchm2, innerPins[i - 1].FitBox, dir));

                        CircuitUpdateHelper.ChangeWireGeometry(m_design, innerSchm2, new PointD(innerPins[i - 1].FitBox.CenterX, innerPins[i - 1].FitBox.CenterY), m_actions);
                    }
                }
            }
        }
        /// <summary>
        /// Dispatches on whether the dragged plug pin has inner matches. The method returns true on
        /// every path, so the caller's connector branch always runs.
        /// </summary>
        private bool UpdateInnerPinLocationByConnectorPinMove()
        {
            if (pinSchm.ExistInnerMatchs)
                UpdatePinByExistInnerMatch();
            else
                UpdatePinByNotExistInnerMatch();

            return true;
        }

        /// <summary>
        /// Handles a plug pin with no inner match. It may create a pin on the plug, may shift a
        /// collided sibling's inner pin back, and can enlarge the boundary outline that encloses
        /// the plug.
        /// </summary>
        private void UpdatePinByNotExistInnerMatch()
        {
            /*방향에 따른 폭과, 높이 변화량 계산*/
            SchmConn parentSchm = FindQueries.Schm(m_design, this.pinSchm.ParentId);
            IFigure plugFig = CircuitFindHelper.FindFigure(m_design, parentSchm.Id, CircuitLayerCategory.PLUG_BODY);
            // The parent record and plug body are used before the ParentId check below, so both
            // must resolve even when the method then returns.
            Direction plugDir = DirectionUtil.GetDirectionOfPlugFig(plugFig);
         
            // A plug with no parent has no boundary to test against, so nothing further is
            // recorded.
            if (string.IsNullOrEmpty(parentSchm.ParentId))
                return;

            IFigure boundaryFig = CircuitFindHelper.FindFigure(m_design, parentSchm.ParentId);

            double x = ghostPinFig.CenterX;
            double y = ghostPinFig.CenterY;

            // Top is read as the larger Y and Bottom as the smaller, so Y grows upward in this
            // box.
            double min_X = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Left, _grid);
            double max_X = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Right, _grid);
            double max_Y = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Top, _grid);
            double min_Y = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Bottom, _grid);

            double w = 0; double h = 0;
            bool ifChangeGeometry = false;

            // w and h give the offset from a pin to its counterpart across the plug body. RIGHT
            // gives +width, LEFT -width, UP -height and DOWN +height, all grid-snapped.
            switch (plugDir)
            {
                case Direction.RIGHT:
                    w = GeometryUtil.SnapToGrid(plugFig.FitBox.Width, _grid);
                    // The inside test is strict on both ends, so a preview exactly on a snapped
                    // boundary edge does not trigger pin creation.
                    if (y > min_Y && y < max_Y) ifChangeGeometry = true; 
                    break;
                case Direction.LEFT:
                    w = -GeometryUtil.SnapToGrid(plugFig.FitBox.Width, _grid);
                    if (y > min_Y && y < max_Y)  ifChangeGeometry = true; 
                    break;
                case Direction.UP:
                    h = -GeometryUtil.SnapToGrid(plugFig.FitBox.Height, _grid);
                    if (x > min_X && x < max_X)  ifChangeGeometry = true; 
                    break;
                case Direction.DOWN:
                    h = GeometryUtil.SnapToGrid(plugFig.FitBox.Height, _grid);
                    if (x > min_X && x < max_X)  ifChangeGeometry = true;
                    break;
            }

            // CreatePin is given the plug body and the preview figure; what it records is appended
            // to m_actions.
            if (ifChangeGeometry) CircuitUpdateHelper.CreatePin(m_design, plugFig, ghostPinFig, m_actions);

           
            bool ifFindMovedFig = false;
            IFigure fichedFig = null, movedFig = null, piTxt = null;
            IFigure innerPin = null;

            /*부모피겨엔티티의 자식피겨들을 순회하여 미리보기핀과 겹치는 피겨를 찾음*/
            Vector2D moveMent = new Vector2D(ghostPinFig.CenterX - pinFig.CenterX, ghostPinFig.CenterY - pinFig.CenterY);
            // This search uses the plug's children and moveMent, which is the preview center minus
            // the old pin center.
            foreach (string childId in parentSchm.ChildIds.Keys)
            {
                fichedFig = CircuitFindHelper.FindFigure(m_design, childId, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);

                if (fichedFig == null)
                    continue;
                else
                {
                    ICircle srcCircleFig = ghostPinFig;
                    ICircle desCircleFig = fichedFig as ICircle;
                    double radius = m_design.Presentor.View.ViewHandler.XPixelToPosition(desCircleFig.Radius)
                        - m_design.Presentor.View.ViewHandler.XPixelToPosition(0);
                    if (GeometryUtil.IsPointInCircle(
                        srcCircleFig.CenterX, srcCircleFig.CenterY,
                        desCircleFig.CenterX, desCircleFig.CenterY, radius))
                    {
                        ifFindMovedFig = true;
                        movedFig = fichedFig;
                    }
                }
            }

            // 변경된 핀과 뭉친 원 컴파운드 피겨를 찾았다면 변경된 핀이 이동된 핀이 되는경우 또는 부모피겨의 영역을 갱신해야 되는경우임.
            if (ifFindMovedFig)
            {
                SchmConn movedSchmConn = FindQueries.Schm(m_design, movedFig.UniqueName);
                // When the collided sibling has an inner match, the last enumerated inner pin and
                // its "Name" follow text are shifted by -moveMent. The record must hold a "Name"
                // key, or the dictionary lookup throws.
                if (movedSchmConn.ExistInnerMatchs)
                {
                    /*내부매칭자 피겨 UniqueName 을 찾음. 보관하는 방식 변경된 점*/
                    foreach (string innerId in movedSchmConn.InnerMatchIds.Keys)
                        innerPin = CircuitFindHelper.FindFigure(m_design, innerId, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);

                    SchmConn innerSchm = FindQueries.Schm(m_design, innerPin.UniqueName);
                    piTxt = CircuitFindHelper.FindFigure(m_design, innerSchm.FollowTexts["Name"],
                        CircuitLayerCategory.DEVICE_FSET);

                    m_actions.Add(new MoveAction((IMovable)innerPin, -moveMent));
                    m_actions.Add(new MoveAction((IMovable)piTxt, -moveMent));
                }

                /*피겨렌더그룹에 속한 피겨가 아닌 피겨를 찾음*/
                IFigure select_fig_NG = null;
                // The boundary update below runs only when a collision was found in this method.
                SchmConn parentSchm_NG = FindQueries.Schm(m_design, boundaryFig.UniqueName);
                EntityType ent = (EntityType)parentSchm_NG.Type;

                List<PinFigure> ifxFig = GeometryHelper.GetIndependentCircleFigures(m_design, ent, Direction.NONE, boundaryFig); // 수정된 핀찾기 메서드.
                PinFigure cmpPinFig = pinFig;

                // Looks for an independent pin at the old pin center offset by (w, h), using exact
                // double equality, so only pins at exactly that grid point match.
                IEnumerable<PinFigure> pins = ifxFig.Where(p => p.CenterX == cmpPinFig.CenterX + w && p.CenterY == cmpPinFig.CenterY + h); // 수정된 피겨 찾기.

                // With no counterpart, the boundary is grown to reach one grid step past the old
                // pin. For example, with Y from 0 to 100, grid 10 and the pin at 120, the new
                // rectangle spans 0 to 130.
                if (pins.Any() == false) // 찾아지지 않은 경우
                {
                    switch (plugDir)
                    {
                        case Direction.RIGHT: case Direction.LEFT:

                            // Both checks run in turn; a pin that lies inside the span on this
                            // axis leaves the rectangle null and the boundary unchanged.
                            if (max_Y < cmpPinFig.CenterY) select_fig_NG = new RectangleFigure(min_X, min_Y, max_X, cmpPinFig.CenterY + _grid);
                            if (min_Y > cmpPinFig.CenterY) select_fig_NG = new RectangleFigure(min_X, cmpPinFig.CenterY - _grid, max_X, max_Y);

                            break;
                        case Direction.UP: case Direction.DOWN:
                            if (max_X < cmpPinFig.CenterX) select_fig_NG = new RectangleFigure(min_X, min_Y, cmpPinFig.CenterX + _grid, max_Y);
                            if (min_X> cmpPinFig.CenterX) select_fig_NG = new RectangleFigure(cmpPinFig.CenterX - _grid, min_Y, max_X, max_Y); 
                            break;
                    }
                }

                if (select_fig_NG != null)
                {
                    List<IFigure> figs = new List<IFigure>() { select_fig_NG };
                    // The rectangle is wrapped in a CompoundFigure carrying the boundary's
                    // Category, and that becomes the boundary's new geometry.
                    CompoundFigure cmpFigure = new CompoundFigure(figs);
                    cmpFigure.Category = boundaryFig.Category;

                    m_actions.Add(new ChangeGeometryAction(boundaryFig, cmpFigure));
                }
            }
        }

        /// <summary>
        /// Handles a plug pin that has inner matches. Its inner pin and that pin's name text are
        /// moved by the same delta as the drag. A collided sibling's inner pin is moved back by the
        /// opposite delta, or a pin is created. Then the outline around the inner pin is grown.
        /// </summary>
        private void UpdatePinByExistInnerMatch()
        {
            bool ifFindMovedFig = false;
            IFigure movedFig = null;
            IFigure piTxt = null;
            IFigure destinationFig = null;
            IFigure movedDestin = null;

            // The local named pinSchm holds the record of the dragged pin's parent plug, not the
            // pin's own record.
            SchmConn pinSchm = FindQueries.Schm(m_design, this.pinSchm.ParentId);
            IFigure plugBodyFig = CircuitFindHelper.FindFigure(m_design, pinSchm.Id, CircuitLayerCategory.PLUG_BODY);
            Direction plugDir = DirectionUtil.GetDirectionOfPlugFig(plugBodyFig);
            Vector2D moveMent = new Vector2D(ghostPinFig.CenterX - pinFig.CenterX, ghostPinFig.CenterY - pinFig.CenterY);
            SchmConn innerSchm = null;
            
            string destination_Id;
            // After the loop destinationFig is the figure of the last enumerated key; it must be
            // found, since it is dereferenced just below.
            foreach (string innerId in this.pinSchm.InnerMatchIds.Keys)
            {
                destination_Id = innerId;
                destinationFig = CircuitFindHelper.FindFigure(m_design, destination_Id, CircuitLayerCategory.DEVICE_CON);
            }

            innerSchm = FindQueries.Schm(m_design, destinationFig.UniqueName);

            piTxt = CircuitFindHelper.FindFigure(m_design, innerSchm.FollowTexts["Name"],
                CircuitLayerCategory.DEVICE_FSET);

            // The inner pin and its name text shift by the full drag delta, keeping their position
            // relative to the dragged pin.
            m_actions.Add(new MoveAction((IMovable)destinationFig, moveMent));
            m_actions.Add(new MoveAction((IMovable)piTxt, moveMent));

            // The wire end is computed from the pre-move center plus moveMent, because the
            // MoveAction above is not yet applied.
            PointD endPoint = new PointD(
                (destinationFig as PinFigure).CenterX + moveMent.X,
                (destinationFig as PinFigure).CenterY + moveMent.Y);
            CircuitUpdateHelper.ChangeWireGeometry(m_design, innerSchm, endPoint, m_actions);


            /*부모피겨엔티티의 자식피겨들을 순회하여 미리보기핀과 겹치는 피겨를 찾음*/
            foreach (string childId in pinSchm.ChildIds.Keys)
            {
                IFigure fichedFig = CircuitFindHelper.FindFigure(m_design, childId, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);

                //NoCont 피겨는 NULL이므로 SKIP
                if (fichedFig == null)
                    continue;
                else
                {
                    ICircle srcCircleFig = ghostPinFig;
                    ICircle desCircleFig = fichedFig as ICircle;
                    double radius = m_design.Presentor.View.ViewHandler.XPixelToPosition(desCircleFig.Radius)
                        - m_design.Presentor.View.ViewHandler.XPixelToPosition(0);
                    if (GeometryUtil.IsPointInCircle(
                        srcCircleFig.CenterX, srcCircleFig.CenterY,
                        desCircleFig.CenterX, desCircleFig.CenterY, radius))
                    {
                        ifFindMovedFig = true;
                        movedFig = fichedFig;
                    }
                }
            }

            // 변경된 핀과 뭉친 원 컴파운드 피겨를 찾았다면 변경된 핀이 이동된 핀이 되는경우 또는 부모피겨의 영역을 갱신해야 되는경우임.
            if (ifFindMovedFig)
            {
                // A collided sibling with inner matches has its inner pin, name text and wire end
                // moved by -moveMent, the opposite of the dragged pin's inner pin.
                SchmConn movedSchmConn = FindQueries.Schm(m_design, movedFig.UniqueName);
                if (movedSchmConn.ExistInnerMatchs)
                {

                    /*내부매칭자 피겨를 찾음 & 보관방식 변경(2013.08.02)*/
                    foreach (string innerId in movedSchmConn.InnerMatchIds.Keys)
                    {
                        destination_Id = innerId;
                        movedDestin = CircuitFindHelper.FindFigure(m_design, destination_Id, CircuitDesignPackage.CircuitLayerCategory.DEVICE_CON);
                    }


                    var _innerMatch = CircuitFindHelper.FindSchemCvtyBySchemId(m_design, movedDestin.UniqueName);
                    piTxt = CircuitFindHelper.FindFigure(m_design, _innerMatch.FollowTexts["Name"],
                        CircuitLayerCategory.DEVICE_FSET);

                    m_actions.Add(new MoveAction((IMovable)movedDestin, -moveMent));
                    m_actions.Add(new MoveAction((IMovable)piTxt, -moveMent));

                    PointD movedPoint = new PointD(
                        (movedDestin as PinFigure).CenterX - moveMent.X,
                        (movedDestin as PinFigure).CenterY - moveMent.Y);
                    CircuitUpdateHelper.ChangeWireGeometry(m_design, _innerMatch, movedPoint, m_actions);
                }
                else
                {
                    // A collided sibling with no inner match leads to CreatePin with the plug body
                    // and the old pin figure, not the preview.
                    CircuitUpdateHelper.CreatePin(m_design, plugBodyFig, pinFig, m_actions);
                }
            }

            /*피겨렌더그룹에 속한 피겨가 아닌 피겨를 찾음*/
            RectangleFigure select_fig_EM = null;
            // The boundary is the parent of the inner-matched pin's record, which differs from the
            // plug's parent used in UpdatePinByNotExistInnerMatch; a missing boundary skips the
            // resize.
            IFigure boundaryFig = CircuitFindHelper.FindFigure(m_design, innerSchm.ParentId);

            if (boundaryFig != null)
            {
                // 영역 업데이트
                double min_X = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Left, _grid);
                double max_X = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Right, _grid);
                double max_Y = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Top, _grid);
                double min_Y = GeometryUtil.SnapToGrid(boundaryFig.FitBox.Bottom, _grid);

                double w = 0; double h = 0;
                

                SchmConn part_EM = FindQueries.Schm(m_design, boundaryFig.UniqueName);
                EntityType ent = (EntityType)part_EM.Type;

                List<PinFigure> ifxFig = GeometryHelper.GetIndependentCircleFigures(m_design, ent, Direction.NONE, boundaryFig); // 수정된 핀찾기 메서드.
                // Here the counterpart search and expansion use the preview center, whereas
                // UpdatePinByNotExistInnerMatch uses the old pin center.
                PinFigure cmpPinFig = ghostPinFig;


                // Same signed offsets as before, taken from the plug body: RIGHT +width, LEFT
                // -width, UP -height, DOWN +height.
                switch (plugDir)
                {
                    case Direction.RIGHT:
                        w = GeometryUtil.SnapToGrid(plugBodyFig.FitBox.Width, _grid);
                        break;
                    case Direction.LEFT:
                        w = -GeometryUtil.SnapToGrid(plugBodyFig.FitBox.Width, _grid);
                        break;
                    case Direction.UP:
                        h = -GeometryUtil.SnapToGrid(plugBodyFig.FitBox.Height, _grid);
                        break;
                    case Direction.DOWN:
                        h = GeometryUtil.SnapToGrid(plugBodyFig.FitBox.Height, _grid);
                        break;
                }

                // Exact double equality is used again, so a counterpart must sit exactly at
                // preview center plus (w, h).
                IEnumerable<PinFigure> enumConPins = ifxFig.Where(p => p.CenterX == cmpPinFig.CenterX + w && p.CenterY == cmpPinFig.CenterY + h); // 컨넥터 핀의 자동뭉침.

                if (enumConPins.Any() == false) // 찾아지지 않은 경우 확장 업뎃.
                {
                    switch (plugDir)
                    {
                        case Direction.RIGHT: case Direction.LEFT:

                            // Extends the box one grid step past the preview; a preview inside the
                            // span leaves select_fig_EM null and the boundary unchanged.
                            if (max_Y < cmpPinFig.CenterY) select_fig_EM = new RectangleFigure(min_X, min_Y, max_X, cmpPinFig.CenterY + _grid);
                            if (min_Y > cmpPinFig.CenterY) select_fig_EM = new RectangleFigure(min_X, cmpPinFig.CenterY - _grid, max_X, max_Y);
                            break;
                        case Direction.UP: case Direction.DOWN:
                            if (max_X < cmpPinFig.CenterX) select_fig_EM = new RectangleFigure(min_X, min_Y, cmpPinFig.CenterX + _grid, max_Y);
                            if (min_X > cmpPinFig.CenterX) select_fig_EM = new RectangleFigure(cmpPinFig.CenterX - _grid, min_Y, max_X, max_Y);
                            break;
                    }
                }

                if (select_fig_EM != null) // 확장.
                {
                    IFigure convFig = null;

                    // A boundary whose Category is 2000 gets a plain compound rectangle. Any other
                    // category gets a jack outline built around the rectangle for the reversed
                    // plug direction.
                    if (boundaryFig.Category == 2000)
                        convFig = new CompoundFigure(new List<IFigure>() { select_fig_EM });
                    else
                        convFig = GeometryHelper.ConvertJackConnectorFigureByInnerRect(m_design, select_fig_EM, DirectionUtil.ReverseDirection(plugDir));

                    // The category is copied so the replacement geometry stays in the boundary's
                    // original category.
                    convFig.Category = boundaryFig.Category;

                    m_actions.Add(new ChangeGeometryAction(boundaryFig, convFig));
                }
            }
        }
    }
}
