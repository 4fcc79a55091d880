/*
 * Moves a schematic pin to the position of its ghost figure and returns the undoable actions for
 * it without applying them. Do is the entry point: it finds the pin's owner and either swaps the
 * pin with another pin of that owner found at the ghost center, or builds a new pin geometry
 * there. GetPinUpdateActions does the per-pin work: it changes the geometry, moves or regenerates
 * the pin's follow texts, and pulls glued wire segments and their wire texts along. Pins
 * inner-matched to the moved pin are then moved the same way, each kept on its own owner edge. The
 * design is read throughout, and segment indicator regeneration is queued in its batch action
 * pool.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.NamingRule;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Pin의 위치를 변경해주는 클래스
    /// </summary>
    public class PinPositionUpdater
    {
        private CircuitDesignPackage.Document.ICircuitDesign _design;
        private IFigure _pinFig;
        private IFigure _ghostPinFig;
        private double _grid;
        private double _minTor;

        public PinPositionUpdater(CircuitDesignPackage.Document.ICircuitDesign design, IFigure pinFig, IFigure ghostPinFig)
        {
            _design = design;
            _pinFig = pinFig;
            _ghostPinFig = ghostPinFig;
            _grid = _design.Sheet.GridStepX;
            // Tolerance used to decide whether a move has no X or no Y component: one tenth of the
            // minimum grid, so sub-grid noise still counts as a straight move.
            _minTor = CircuitAppSettings.MinGrid * 0.1;
        }

        /// <summary>
        /// 실제 Update를 진행한다.
        /// </summary>
        /// <returns></returns>
        public List<AbstractAction> Do()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // A missing figure or an unchanged geometry yields an empty list, so the caller has
            // nothing to execute.
            if (_pinFig == null || _ghostPinFig == null) return actions;
            if (_pinFig.IsSameGeometry(_ghostPinFig)) return actions;

            SchmConn pinSchm = FindQueries.Schm(_design, _pinFig.UniqueName);
            if (pinSchm == null || !pinSchm.ExistParent) return actions;
            IFigure pinOwnerFig = CircuitFindHelper.FindFigure(_design, pinSchm.ParentId);
            // From here on a missing owner figure or owner record yields null rather than an empty
            // list, so callers must be ready for both.
            if (pinOwnerFig == null) return null;

            SchmConn pinOwnerSchm = FindQueries.Schm(_design, pinSchm.ParentId);
            if (pinOwnerSchm == null) return null;

            ICircle ghostCircle = _ghostPinFig as ICircle;
            PointD ghostCenter = new PointD(ghostCircle.CenterX, ghostCircle.CenterY);

            // The ghost center is tested against the owner's other pins; the first one that
            // contains the point is exchanged with the moved pin.
            IFigure swapPinFig = GetSwapPinFigureFromParent(pinOwnerSchm, pinSchm, ghostCenter);
            if (swapPinFig != null)
            {
                // Both copies are taken before either action is built, so each pin's target is the
                // other pin's current geometry and the two pins trade places.
                IFigure pin1 = _pinFig.Copy();
                IFigure pin2 = swapPinFig.Copy();

                actions.AddRange(GetPinUpdateActions(pinOwnerFig, swapPinFig, pin1));
                actions.AddRange(GetPinUpdateActions(pinOwnerFig, _pinFig, pin2));
            }
            else
            {
                // With no pin to swap with, a copy of the pin is combined with a PinFigure of the
                // configured pin radius at the ghost center, and its bound boxes are recomputed to
                // serve as the target geometry.
                PinFigure dummyPinFigure = new PinFigure(ghostCenter, CircuitAppSettings.PinPixelRadius);
                IFigure ghostPin = _pinFig.Copy();
                ghostPin.Save(dummyPinFigure);
                ghostPin.SetBoundBoxes();

                actions.AddRange(GetPinUpdateActions(pinOwnerFig, _pinFig, ghostPin));
            }

            // Inner-matched pins are handled last and are measured against the ghost, not the swap
            // partner's position.
            actions.AddRange(GetInnerMatchedPinUpdateActions(_pinFig, _ghostPinFig));
            return actions;
            
        }

        /// <summary>
        /// Pin Update Action List 얻기
        /// </summary>
        private List<AbstractAction> GetPinUpdateActions(IFigure pinOwnerF, IFigure pinF, IFigure ghostPinF)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (pinOwnerF == null || pinF == null || ghostPinF == null) return actions;

            SchmConn pinSchm = FindQueries.Schm(_design, pinF);
            if (pinSchm == null) return actions;

            // The geometry change comes first; the text and segment actions below are derived from
            // the same new center.
            actions.Add(new ChangeGeometryAction(pinF, ghostPinF));

            // ChangeAction의 pin의 중심점이 Ghost Pin의 중짐점과 다르면
            // text를 위한 refine이 필요함
            ICircle srcCircle = pinF as ICircle;
            ICircle ghostCircle = ghostPinF as ICircle;
            
            PointD center = new PointD(ghostCircle.CenterX, ghostCircle.CenterY);
            Vector2D vector = new Vector2D(center.X - srcCircle.CenterX, center.Y - srcCircle.CenterY);
            // A move along one axis shifts the follow texts by the same vector, for example
            // (10,20) to (10,50) gives (0,30) and every text moves 30 in Y. A diagonal move such
            // as (10,20) to (30,50) falls to the else branch.
            if (GeometryUtil.AreEqual(vector.X, 0.0, _minTor) ||
                GeometryUtil.AreEqual(vector.Y, 0.0, _minTor))
            {
                // 움직인 후 Pin 방향이 같다는 가정
                actions.AddRange(GetFollowTextMoveActions(pinSchm, vector));
            }
            else
            {
                // A diagonal move may put the pin on a different side of its owner, so the side is
                // recomputed from the new center and the texts are rebuilt around the ghost's fit
                // box.
                Direction pinDirectionInOwner = DirectionUtil.GetPinDirectionFromPinOwner(_design, pinOwnerF, center, _minTor);
                actions.AddRange(NameCreationUtil.PinFollowTextUpdator(_design, pinSchm, ghostPinF.FitBox, pinDirectionInOwner));
            }

            // Pin하고 연결된 Segment Refine
            actions.AddRange(GetSegmentEndPointUpdateActions(pinSchm, center));

            return actions;
        }

        /// <summary>
        /// Inner 된 Pin의 위치를 변경
        /// </summary>
        private List<AbstractAction> GetInnerMatchedPinUpdateActions(IFigure pinF, IFigure ghostPinF)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (pinF == null || ghostPinF == null) return actions;

            SchmConn pinSchm = FindQueries.Schm(_design, pinF);
            if (pinSchm == null || !pinSchm.ExistInnerMatchs) return actions;

            List<IFigure> innerPinFigures = GetInnerMatchedPinFigures(pinSchm);

            ICircle ghostCircle = ghostPinF as ICircle;
            foreach (IFigure innerPinF in innerPinFigures)
            {
                SchmConn innerPinSchm = FindQueries.Schm(_design, innerPinF);
                if (innerPinSchm == null) continue;

                IFigure innerPinParentF = CircuitFindHelper.FindFigure(_design, innerPinSchm.ParentId);
                if (innerPinParentF == null) continue;

                SchmConn innerPinParentSchm = FindQueries.Schm(_design, innerPinParentF.UniqueName);
                if (innerPinParentSchm == null) continue;

                // Pins whose side of the owner cannot be determined are left where they are.
                Direction pinDirect = DirectionUtil.GetPinDirectionFromPinOwner(_design, innerPinParentF, innerPinF);
                if (pinDirect == Direction.None) continue;

                ICircle circle = innerPinF as ICircle;
                // ghostCenter starts anew for each inner pin, so no axis carries over from the
                // previous one.
                PointD ghostCenter = new PointD(ghostCircle.CenterX, ghostCircle.CenterY);

                // A pin on a left or right edge keeps its X and takes the ghost's Y; a pin on a
                // top or bottom edge keeps its Y and takes the ghost's X. For example, ghost
                // (40,70) and a left pin at (5,30) give the target (5,70).
                if (pinDirect == Direction.Left || pinDirect == Direction.Right) ghostCenter.X = circle.CenterX;
                if (pinDirect == Direction.Up || pinDirect == Direction.Down) ghostCenter.Y = circle.CenterY;
                
                // Swap Pin을 찾아서 실제 Action사용
                IFigure swapInnerPinF = GetSwapPinFigureFromParent(innerPinParentSchm, innerPinSchm, ghostCenter);
                if (swapInnerPinF != null)
                {
                    IFigure pin1 = innerPinF.Copy();
                    IFigure pin2 = swapInnerPinF.Copy();

                    actions.AddRange(GetPinUpdateActions(innerPinParentF, swapInnerPinF, pin1));
                    actions.AddRange(GetPinUpdateActions(innerPinParentF, innerPinF, pin2));
                }
                else
                {
                    PinFigure dummyPinFigure = new PinFigure(ghostCenter, CircuitAppSettings.PinPixelRadius);
                    IFigure ghostPin = innerPinF.Copy();
                    ghostPin.Save(dummyPinFigure);
                    ghostPin.SetBoundBoxes();

                    actions.AddRange(GetPinUpdateActions(innerPinParentF, innerPinF, ghostPin));
                }
            }
            return actions;
        }

        /// <summary>
        /// Connect된 Segment의 Refine
        /// </summary>
        private List<AbstractAction> GetSegmentEndPointUpdateActions(SchmConn schm, PointD newPoint)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null) return actions;

            ILayer segmentLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Segment);

            // 이동된 Segment 찾기
            Dictionary<string, IFigure> segmentIdDic = new Dictionary<string, IFigure>();
            // Each glue element names one segment and which of its ends, From or To, sits on the
            // pin.
            foreach (GluePoint gluePoint in schm.GluePoints)
            {
                foreach (GlueElement element in gluePoint.Glueiers)
                {
                    string segmentId = element.SchemSegmentId;
                    PointType pointType = element.GluePointType;

                    IFigure segmentF = segmentLayer.FindFigure(segmentId);
                    if (segmentF == null) continue;

                    // The copy keeps the original's name, category and tag, so only its endpoint
                    // differs when it replaces the original geometry.
                    SegmentFigure segment = segmentF.Copy() as SegmentFigure;
                    segment.UniqueName = segmentF.UniqueName;
                    segment.Category = segmentF.Category;
                    segment.Tag = segmentF.Tag;

                    if (pointType == PointType.From)
                    {
                        segment.X1 = newPoint.X;
                        segment.Y1 = newPoint.Y;
                    }
                    if (pointType == PointType.To)
                    {
                        segment.X2 = newPoint.X;
                        segment.Y2 = newPoint.Y;
                    }
                    segment.SetBoundBoxes();
                    // The geometry change is queued before the record lookup, so it stays even if
                    // the segment has no record.
                    actions.Add(new ChangeGeometryAction(segmentF, segment));

                    SchmConn segmentSchm = FindQueries.Schm(_design, segmentF);
                    if (segmentSchm == null) continue; // 있을 수 없는 case

                    // Keyed by the owning wire id with the first segment seen winning, so each
                    // wire gets one text refresh even when several of its segments are glued to
                    // the pin.
                    if (!segmentIdDic.ContainsKey(segmentSchm.ParentId)) 
                        segmentIdDic.Add(segmentSchm.ParentId, segment);
                }
            }

            // Refine된 Segment에 따른 wire text 갱신
            foreach (KeyValuePair<string, IFigure> entry in segmentIdDic)
            {
                string wireId = entry.Key;
                IFigure segment = entry.Value;

                SchmConn segmentParent = FindQueries.Schm(_design, wireId);
                if (segmentParent == null) continue;

                // Wire First, Second는 ChildIds가 sorting되어 있다는 잔제하에 실행됨
                List<IFigure> sortSegments = new List<IFigure>();

                foreach (KeyValuePair<string, string> childEntry in segmentParent.ChildIds)
                {
                    IFigure childSegment = segmentLayer.FindFigure(childEntry.Key);
                    if (childSegment == null) continue;
                    
                    // The child order is kept, and the recorded moved copy takes its original's
                    // place. Other segments of the same wire are taken as they currently are in
                    // the layer.
                    if (segment.UniqueName.Equals(childSegment.UniqueName)) 
                        sortSegments.Add(segment);
                    else sortSegments.Add(childSegment);
                }

                WireTextCreator creator = new WireTextCreator(_design, segmentParent, sortSegments, null);
                // The wire's "Name" text is repositioned against the segment list that includes
                // the moved endpoint.
                actions.AddRange(creator.UpdateRepositionActions("Name"));

                // 현재 LayerCategory.Wire만 체크해서 Wire Connectivity인 경우에만 체크됨
                string ownerSymbolId = segmentParent.ParentId;
                // A wire with an owning symbol also has its ghost-segment indicator queued for
                // regeneration in the design's batch pool.
                if (!string.IsNullOrEmpty(ownerSymbolId))
                    _design.BatchActionPool.AddIndicatorReGenGhostSegment(ownerSymbolId, segment.UniqueName, segment);
            }
            return actions;
        }

        /// <summary>
        /// Pin에 속한 Follow Text Moveing
        /// </summary>
        private List<AbstractAction> GetFollowTextMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null) return actions;

            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.PinFollowText);
            // Each value of FollowTexts is looked up in the pin follow text layer; ids with no
            // figure there are skipped.
            foreach (KeyValuePair<string, string> entry in schm.FollowTexts)
            {
                IFigure srcFigure = layer.FindFigure(entry.Value);
                if (srcFigure == null) continue;

                // Every text gets the same vector, which keeps its offset from the pin.
                actions.Add(new MoveAction(srcFigure, moveVector));
            }
            return actions;
        }

        /// <summary>
        /// 해당 Position에 해당 되는 Pin 찾기
        /// </summary>
        private IFigure GetSwapPinFigureFromParent(SchmConn parentSchm, SchmConn pinSchm, PointD movePoint)
        {
            if (parentSchm == null || pinSchm == null) return null;

            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);

            // Only children found in the pin layer are candidates; the moving pin itself is
            // skipped. The first match in ChildIds order wins.
            foreach (KeyValuePair<string, string> entry in parentSchm.ChildIds)
            {
                string figureId = entry.Key;
                if (pinSchm.Id.Equals(figureId)) continue;

                IFigure pinFigure = pinLayer.FindFigure(figureId);
                if (pinFigure == null) continue;

                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFigure, movePoint)) return pinFigure;
            }
            return null;
        }

        /// <summary>
        /// Get MatchedPin Figure
        /// </summary>
        private List<IFigure> GetInnerMatchedPinFigures(SchmConn pinSchm)
        {
            List<IFigure> pinFigures = new List<IFigure>();
            if (pinSchm == null || !pinSchm.ExistInnerMatchs) return pinFigures;

            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);
            // The keys of InnerMatchIds are looked up in the pin layer, and ids with no pin figure
            // are dropped.
            foreach (KeyValuePair<string, string> entry in pinSchm.InnerMatchIds)
            {
                string figureId = entry.Key;
                IFigure pinFigure = pinLayer.FindFigure(figureId);
                if (pinFigure != null) pinFigures.Add(pinFigure);
            }
            return pinFigures;
        }
    }
}
