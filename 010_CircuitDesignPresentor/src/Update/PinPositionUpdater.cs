/*
 * Turns the drag of one schematic pin into a list of undoable actions that update that pin, its
 * matched pins and the wires glued to them. Do takes the ghost pin's center as the target. If that
 * point falls inside a sibling pin of the same owner, the two pins swap places; otherwise a new
 * pin circle is built at the point. The same step is then repeated for each inner matched pin.
 * GetPinUpdateActions does the shared work: it changes the pin geometry, moves or re-lays its
 * follow texts, and drags the glued segment ends, which in turn reposition the wire name texts.
 * Apart from queuing indicator regeneration in the design's batch action pool, nothing changes
 * until the caller runs the returned actions.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Pin Figure와 포함하는 Owner Figure의 Pin관련 Connectivity 정보 업데이트
    ///     둘다 Schematic에 한정
    /// </summary>
	public class PinPositionUpdater
    {
        private ICircuitDesign _design;    // 현재 Design
        private IFigure _pinFig;           // 원래의 Pin Figure
        private IFigure _ghostPinFig;      // 이동한(Selection에 의해) 고스트 Pin Figure
        private double _grid;
        /// <summary>
        /// Tolerance of one tenth of the minimum grid. It decides whether a pin moved along only
        /// one axis and is passed on when finding the pin's direction from its owner.
        /// </summary>
        private double _minTor;

        #region constructor/destructor
        public PinPositionUpdater(ICircuitDesign design, IFigure pinFig, IFigure ghostPinFig)
        {
            _design = design;
            _pinFig = pinFig;
            _ghostPinFig = ghostPinFig;
            _grid = _design.Sheet.GridStepX;
            _minTor = CircuitAppSettings.MinGrid * 0.1;
        }
        #endregion

        public List<AbstractAction> Do()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (_pinFig == null || _ghostPinFig == null) return actions;
            // An unchanged geometry means the pin did not move, so no action is produced.
            if (_pinFig.IsSameGeometry(_ghostPinFig)) return actions;

            // 소유하는 Figure 이동에 의한 Pin 이동
            SchmConn pinSchm = FindQueries.Schm(_design, _pinFig.UniqueName);
            // Only pins that belong to an owner figure are handled here; a free pin yields an
            // empty list.
            if (pinSchm == null || !pinSchm.ExistParent) return actions;
            IFigure pinOwnerF = CircuitFindHelper.FindFigure(_design, pinSchm.ParentId);
            // When the owner figure or its schematic record is missing, null is returned instead
            // of a list.
            if (pinOwnerF == null) return null;

            SchmConn pinOwnerSchm = FindQueries.Schm(_design, pinSchm.ParentId);
            if (pinOwnerSchm == null) return null;

            // Pin Search
            ICircle circle = _ghostPinFig as ICircle;
            // The ghost is read as a circle, and its center is the point the pin is dropped on.
            PointD movePoint = new PointD(circle.CenterX, circle.CenterY);

            // Ghost Pin 포함 소유자 안에 다른 원래 Pin이 포함되면, 서로 Swap 시킨다.
            IFigure swapPin = GetSwapPinFigureFromParent(pinOwnerSchm, pinSchm, movePoint);
            if (swapPin != null)
            {
                // Both copies are taken before any action is built. The sibling then gets this
                // pin's original shape and this pin gets the sibling's shape, so the two pins
                // exchange positions.
                IFigure origSwapFig = _pinFig.Copy();
                IFigure ghostSwapFig = swapPin.Copy();
                actions.AddRange(GetPinUpdateActions(pinOwnerF, swapPin, origSwapFig));
                actions.AddRange(GetPinUpdateActions(pinOwnerF, _pinFig, ghostSwapFig));
            }
            // Ghost Pin이 다른 Pin과 겹치지 않는 경우
            // Ghost Pin으로의 갱신
            else
            {
                // A fresh circle of the standard pin radius is saved into a copy of the original
                // pin, and its bounds are recomputed. The result is the target figure for the
                // geometry change.
                PinFigure ghostPinF = new PinFigure(movePoint, CircuitAppSettings.PinPixelRadius);
                IFigure ghostPinFig = _pinFig.Copy();
                ghostPinFig.Save(ghostPinF);
                ghostPinFig.SetBoundBoxes();

                actions.AddRange(GetPinUpdateActions(pinOwnerF, _pinFig, ghostPinFig));
            }

            // 매칭핀 중에 Ghost와 기존 PinFig의 위치가 다르면 동일 위치로 이동한다.
            actions.AddRange(GetInnerMatchedPinUpdateActions(_pinFig, _ghostPinFig));

            return actions;
        }

        /// <summary>
        /// Pin위치 변경에 따른 Connectivity 갱신
        /// </summary>
        /// <param name="pinOwnerF">PinOwner</param>
        /// <param name="pinF">Original Pin Figure</param>
        /// <param name="ghostPinF">Ghost Pin Figure</param>
        /// <returns>변경 Actions</returns>
        private List<AbstractAction> GetPinUpdateActions(IFigure pinOwnerF, IFigure pinF, IFigure ghostPinF)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (pinOwnerF == null || pinF == null || ghostPinF == null) return actions;

            SchmConn pinSchm = FindQueries.Schm(_design, pinF);
            if (pinSchm == null) return actions;

            actions.Add(new ChangeGeometryAction(pinF, ghostPinF));

            ICircle orgCircle = pinF as ICircle;
            ICircle ghostCircle = ghostPinF as ICircle;
            PointD ghostPoint = new PointD(ghostCircle.CenterX, ghostCircle.CenterY);
            // Example: a center moving from (10,10) to (15,10) gives the vector (5,0). Y is within
            // tolerance of zero, so the follow texts just shift by (5,0). A move to (13,14) gives
            // (3,4) and takes the else branch.
            Vector2D moveVector = new Vector2D(ghostPoint.X - orgCircle.CenterX, ghostPoint.Y - orgCircle.CenterY);

            // Pin이 한 축 방향으로만(Tolerance 이내) 이동하면 Followtext만 이동한다.
            if (GeometryUtil.AreEqual(moveVector.X, 0d, _minTor) || GeometryUtil.AreEqual(moveVector.Y, 0d, _minTor))
            {
                actions.AddRange(GetFollowTextMoveActions(pinSchm, moveVector));
            }
            //대각선 이동도 업데이트 되도록 _minTor 을 추가.
            else
            {
                // On a diagonal move the texts can't simply be shifted. The pin's side of the
                // owner is worked out again at the new point, and the follow texts are laid out
                // anew around the ghost's fit box.
                Direction pinDir = DirectionUtil.GetPinDirectionFromPinOwner(_design, pinOwnerF, ghostPoint, _minTor);
                actions.AddRange(NameCreationUtil.PinFollowTextUpdator(_design, pinSchm, ghostPinF.FitBox, pinDir));
            }
            // In both branches, every segment end glued to this pin is moved to the new center.
            actions.AddRange(GetSegmentEndPointUpdateActions(pinSchm, ghostPoint));

            return actions;
        }

        private List<AbstractAction> GetInnerMatchedPinUpdateActions(IFigure pinF, IFigure ghostPinF)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (pinF == null || ghostPinF == null) return actions;

            SchmConn pinSchm = FindQueries.Schm(_design, pinF);
            // Base Pin, Not MatchedPin.
            if (pinSchm == null || !pinSchm.ExistInnerMatchs) return actions;

            List<IFigure> innerMatchedPinFigures = GetInnerMatchedPinFigures(pinSchm);

            ICircle ghostCircle = ghostPinF as ICircle;
            foreach (IFigure innerMatchedPin in innerMatchedPinFigures)
            {
                SchmConn innerMatchedSchm = FindQueries.Schm(_design, innerMatchedPin);
                if (innerMatchedSchm == null) continue;

                IFigure pinOwner = CircuitFindHelper.FindFigure(_design, innerMatchedSchm.ParentId);
                if (pinOwner == null) continue;
                SchmConn innerMatchedOwnerSchm = FindQueries.Schm(_design, pinOwner.UniqueName);
                if (innerMatchedOwnerSchm == null) continue;

                Direction pinDir = DirectionUtil.GetPinDirectionFromPinOwner(_design, pinOwner, innerMatchedPin);
                // Without a known side of its owner, a matched pin can't be placed, so it is left
                // as it is.
                if (pinDir == Direction.Unknown) continue;

                ICircle innerMatchCircle = innerMatchedPin as ICircle;
                // The point starts at the ghost center for each matched pin, so no axis carries
                // over from the previous matched pin.
                PointD ghostPoint = new PointD(ghostCircle.CenterX, ghostCircle.CenterY);
                // Example: ghost center (40,20), matched pin at (100,10) on the Left side. The
                // result is (100,20): the pin keeps its own X on its owner edge and takes only the
                // ghost's Y.
                if (pinDir == Direction.Left || pinDir == Direction.Right)
                    ghostPoint.X = innerMatchCircle.CenterX;
                if (pinDir == Direction.Top || pinDir == Direction.Bottom)
                    ghostPoint.Y = innerMatchCircle.CenterY;

                // Ghost Pin 포함 소유자 안에 다른 원래 Pin이 포함되면, 서로 Swap 시킨다.
                IFigure swapPin = GetSwapPinFigureFromParent(innerMatchedOwnerSchm, innerMatchedSchm, ghostPoint);
                // Same swap-or-move rule as in Do, but applied within the matched pin's own owner.
                if (swapPin != null)
                {
                    IFigure origSwapFig = innerMatchedPin.Copy();
                    IFigure ghostSwapFig = swapPin.Copy();
                    actions.AddRange(GetPinUpdateActions(pinOwner, swapPin, origSwapFig));
                    actions.AddRange(GetPinUpdateActions(pinOwner, innerMatchedPin, ghostSwapFig));
                }
                // Ghost Pin이 다른 Pin과 겹치지 않는 경우
                // Ghost Pin으로의 갱신
                else
                {
                    PinFigure ghostPinCircle = new PinFigure(ghostPoint, CircuitAppSettings.PinPixelRadius);
                    IFigure ghostPinFig = innerMatchedPin.Copy();
                    ghostPinFig.Save(ghostPinCircle);
                    ghostPinFig.SetBoundBoxes();

                    actions.AddRange(GetPinUpdateActions(pinOwner, innerMatchedPin, ghostPinFig));
                }
            }

            return actions;
        }

        private List<AbstractAction> GetSegmentEndPointUpdateActions(SchmConn schm, PointD newPoint)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null) return actions;

            ILayer segmentLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicSegment);
            // Maps each owning wire id to the first rebuilt segment found for it, so that each
            // wire's texts are redone once.
            Dictionary<string, IFigure> ownerDic = new Dictionary<string, IFigure>();
            foreach (GluePoint gp in schm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    string segmentFigUName = ge.SchemSegmentId;
                    PointType seg = ge.GluePointType;
                    IFigure segmentFig = segmentLayer.FindFigure(segmentFigUName);
                    if (segmentFig == null)
                        continue;

                    SegmentFigure newSegment = segmentFig.Copy() as SegmentFigure;
                    // The copy keeps the original's name, category and tag, so the change action
                    // replaces the figure in place.
                    newSegment.UniqueName = segmentFig.UniqueName;
                    newSegment.Category = segmentFig.Category;
                    newSegment.Tag = segmentFig.Tag;
                    // The glue point type picks which end follows the pin. Any other type leaves
                    // the copy's ends as they were, but a change action is still added.
                    if (seg == PointType.FirstPoint)
                    {
                        newSegment.X1 = newPoint.X;
                        newSegment.Y1 = newPoint.Y;
                    }

                    if (seg == PointType.SecondPoint)
                    {
                        newSegment.X2 = newPoint.X;
                        newSegment.Y2 = newPoint.Y;
                    }
                    newSegment.SetBoundBoxes();

                    IFigure origSegment = segmentFig;
                    IFigure ghostSegment = newSegment as IFigure;
                    ChangeGeometryAction geometryAction = new ChangeGeometryAction(origSegment, ghostSegment);
                    actions.Add(geometryAction);

                    SchmConn segSchm = FindQueries.Schm(_design, segmentFig);
                    if (segSchm == null)
                        continue;

                    // If two glued segments share one owner, only the first rebuilt segment is
                    // kept here.
                    if (!ownerDic.ContainsKey(segSchm.ParentId))
                        ownerDic.Add(segSchm.ParentId, ghostSegment);
                }
            }

            foreach (KeyValuePair<string, IFigure> ownerInfo in ownerDic)
            {
                string parentID = ownerInfo.Key;
                IFigure segment = ownerInfo.Value;
                SchmConn SchmOwner = FindQueries.Schm(_design, parentID);
                if (SchmOwner == null)
                    continue;

                List<IFigure> figs = new List<IFigure>();
                foreach (KeyValuePair<string, string> childInfo in SchmOwner.ChildIds)
                {
                    string childID = childInfo.Key;
                    IFigure child = segmentLayer.FindFigure(childID);
                    if (child == null)
                        continue;
                    // The owner's children are gathered with the recorded rebuilt segment in place
                    // of its old figure, so the text layout uses the new end point. Other children
                    // not found on the segment layer are skipped.
                    if (segment.UniqueName.Equals(child.UniqueName))
                        figs.Add(segment);
                    else
                        figs.Add(child);
                }

                WireTextCreator wireCreator = new WireTextCreator(_design, SchmOwner, figs);
                // Only the owner's "Name" text is repositioned, from the gathered segment shapes.
                actions.AddRange(wireCreator.UpdateRepositionActions("Name"));

                // 인디케이터도 갱신
                string relegationID = SchmOwner.ParentId;
                // When the wire itself has a parent, that parent's indicator is queued for
                // rebuilding from the rebuilt segment.
                if (!string.IsNullOrEmpty(relegationID))
                    _design.BatchActionPool.AddIndicatorReGenGhostSegment(relegationID, segment.UniqueName, segment);
            }

            return actions;
        }

        private List<AbstractAction> GetFollowTextMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null)
                return actions;

            ILayer txtLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicText);
            // Each follow text found on the text layer is shifted by the pin's full move vector;
            // ids with no figure are skipped.
            foreach (KeyValuePair<string, string> item in schm.FollowTexts)
            {
                IFigure fig = txtLayer.FindFigure(item.Value);
                if (fig == null)
                    continue;
                actions.Add(new MoveAction(fig, moveVector));
            }

            return actions;
        }

        private IFigure GetSwapPinFigureFromParent(SchmConn parentSchm, SchmConn pinSchm, PointD movePoint)
        {
            if (parentSchm == null || pinSchm == null) return null;
            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicPin);
            foreach (KeyValuePair<string, string> childInfo in parentSchm.ChildIds)
            {
                string pinUniqueName = childInfo.Key;
                // The pin being moved is skipped. The first other child whose pin figure contains
                // the point is returned as the swap partner, so child order decides when several
                // overlap.
                if (pinSchm.Id.Equals(pinUniqueName))
                    continue;
                IFigure targetPin = pinLayer.FindFigure(pinUniqueName);
                if (targetPin == null)
                    continue;

                if (CircuitCheckHelper.IsPointInPinFigure(_design, targetPin, movePoint))
                    return targetPin;
            }
            return null;
        }

        private List<IFigure> GetInnerMatchedPinFigures(SchmConn pinSchm)
        {
            List<IFigure> innerMatchedPins = new List<IFigure>();
            if (pinSchm == null || !pinSchm.ExistInnerMatchs) return innerMatchedPins;

            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicPin);
            // The match keys are looked up on the pin layer, and ids with no figure there are
            // dropped.
            foreach (KeyValuePair<string, string> item in pinSchm.InnerMatchIds)
            {
                string pinUniqueName = item.Key;
                IFigure targetPin = pinLayer.FindFigure(pinUniqueName);
                if (targetPin != null) innerMatchedPins.Add(targetPin);
            }
            return innerMatchedPins;
        }
    }
}
