/*
 * Rotates one wire segment and, when that segment is selected, drags along what is attached to it.
 * Each constructor first rotates a copy, then registers. A selected segment creates actors for
 * unselected glued neighbours, for splices and for matched devices or connectors, and every
 * segment checks whether its owner's indicators can turn as a whole. Neighbour actors receive
 * fixed end points taken from this segment's rotated copy, and in Do they stretch to those points
 * instead of rotating. Do also queues indicator regeneration data and segment geometry for later
 * text layout.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Util;
using CircuitDesignPresentor.Helper;

// internal class!! don't edit!!
namespace CircuitDesignPresentor.Edit
{
    using MovablePoints = Dictionary<PointType, PointD>;
    internal class RotatorWire : RotateActor
    {
        // 회전 대상이 되는 글로벌 line-segment를 가진다. 하지만, 이것이 회전된 것인지는 확신할 수 없다.
        // 대신, 어느쪽의 이웃 line-segment가 이동한다면, 이것은 유일한 이동 포인트(move point)를 가지게 된다
        private ILineSegment _ls;

        public RotatorWire(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            // This must be computed before Register, because RegisterUnselectedNeighborSegment
            // reads these rotated end points to place the glued neighbours.
            _ls = (f.RotateAt(_rds.RotAngle, _rds.RotPoint)) as ILineSegment;
            PointMovers = new MovablePoints();
            Register();
        }

        /// <summary>
        /// Keyed by end point, with the position that end must move to, taken from a selected glued
        /// neighbour's rotated copy; each end holds at most one point.
        /// </summary>
        public MovablePoints PointMovers
        {
            get;
            set;
        }

        public override List<IAction> Do()
        {
            var schm1 = FindQueries.Schm(_rds.Diagram, _f);
            var schmOwner = FindQueries.Schm(_rds.Diagram, schm1.ParentId);

            var layerWire = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.CircuitWireLayer.ToString());
            var ret = new List<IAction>();
            
            // 회전대상이 한쪽에만 이동하여, 연결되어 있을 경우라면, 이것은 일반 wire와 동일하게 회전한다.
            if (CanRotate())
            {
                _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
                var geomAction = GetChangeGeomAction(layerWire, _f, _chf);
                var textActions = GetFollowSymbolRotateActions(schm1);
                var offpageRotators = GetOffpageTextRotateActions(schm1);
                ret.Add(geomAction);
                ret.AddRange(textActions);
                ret.AddRange(offpageRotators);
            }
            // 회전대상이 양쪽으로 이동할 경우라면, 이것은 회전하지 않고 이동(translate) 한다.
            else
            {
                // Only the ends listed in PointMovers are overwritten, and any other end keeps its
                // coordinates. For example, a segment from (0,0) to (10,0) with point One set to
                // (0,5) becomes (0,5) to (10,0).
                _chf = _f.Copy();
                var ls = _chf as ILineSegment;
                foreach (var item in PointMovers)
                {
                    if (item.Key == PointType.One)
                    {
                        ls.X1 = item.Value.X;
                        ls.Y1 = item.Value.Y;
                    }
                    else
                    {
                        ls.X2 = item.Value.X;
                        ls.Y2 = item.Value.Y;
                    }
                }
                // Bound boxes are recomputed because the end points were edited directly on the
                // copy.
                _chf.SetBoundBoxes();
                var geomAction = GetChangeGeomAction(layerWire, _f, _chf);
                ret.Add(geomAction);
            }
            
            // This runs after either branch, so the indicator and layout data describe the
            // segment's final geometry.
            AddIndicatorRegenInfo(schmOwner, schm1, _chf);
            _rds.AddWireSegmentSchmForTextLayout(schmOwner.Id, schm1.Id, _chf);
            return ret;
        }

        /// <summary>
        /// Neighbours, splices and components are pulled in only when this segment itself is
        /// selected. A segment created as someone's neighbour therefore only checks indicators,
        /// which keeps the spread to one unselected segment beyond the selection.
        /// </summary>
        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
            
            var schmSegment = FindQueries.Schm(_rds.Diagram, _f);
            var schmWire = FindQueries.Schm(_rds.Diagram, schmSegment.ParentId);
            
            if (_rds.Selected(schmSegment.Id))
            {
                RegisterUnselectedNeighborSegment(schmSegment);
                RegisterSplices(schmSegment);
                RegisterComponents(schmWire);
            }
            RegisterIndicators(schmWire);
        }

        /// <summary>
        /// For every glue of this selected segment, the unselected neighbour is told where its
        /// glued end must go. An existing actor is taken from Rotators; otherwise a new RotatorWire
        /// is built, which registers itself. A neighbour glued at its point One gets this segment's
        /// rotated point Two, and one glued at point Two gets point One.
        /// </summary>
        private void RegisterUnselectedNeighborSegment(SchmConn segmentSchm)
        {
            foreach (var gp in segmentSchm.GluePoints)
            {
                foreach (var glue in gp.Glueiers)
                {
                    var neighborSegmentId = glue.SchemSegmentId;
                    if (_rds.Selected(neighborSegmentId))
                        continue;

                    if (_rds.ContainsActor(neighborSegmentId))
                    {
                        var neighborActor = _rds.Rotators[neighborSegmentId] as RotatorWire;
                        if (glue.GluePointType == PointType.One) neighborActor.AddMovePoint(glue.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (glue.GluePointType == PointType.Two) neighborActor.AddMovePoint(glue.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }
                    else
                    {
                        var neighborF = CircuitFindHelper.FindFigure(_rds.Diagram, neighborSegmentId, CircuitLayerCategory.CircuitWireLayer);
                        var neighborActor = new RotatorWire(_rds, neighborF);
                        if (glue.GluePointType == PointType.One) neighborActor.AddMovePoint(glue.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (glue.GluePointType == PointType.Two) neighborActor.AddMovePoint(glue.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }
                }
            }
        }

        /// <summary>
        /// The owner's indicators are rotated as a whole only when the wire has a parent, the owner
        /// is not yet complete and every child of the owner is fully selected. The first child that
        /// is not fully selected ends the method with nothing registered. Marking the owner
        /// complete stops later segments from repeating this work and makes AddIndicatorRegenInfo
        /// skip it.
        /// </summary>
        private void RegisterIndicators(SchmConn schmWire)
        {
            if (schmWire.ExistParent == false)
                return;

            var ownerSchm = FindQueries.Schm(_rds.Diagram, schmWire.ParentId);
            if (_rds.ContainsCompleteSchm(ownerSchm.Id))
                return;

            foreach (var sId in ownerSchm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_rds.Diagram, sId);
                if (childSchm.SelectedAll(_rds.Selecteds) == false)
                    return;
            }

            _rds.AddCompleteSchm(ownerSchm.Id);
            foreach (var k in ownerSchm.MatchIds.Keys)
            {
                if (_rds.ContainsActor(k))
                    continue;

                var figureOther = CircuitFindHelper.FindFigure(_rds.Diagram, k, CircuitLayerCategory.CircuitIndicatorLayer);
                new RotatorIndicator(_rds, figureOther);
            }
        }

        /// <summary>
        /// Each match id is followed up to its owning entity. Devices and device references become
        /// device actors, while components, component references and connectors become connector
        /// actors, each looked up on its own layer. Owners that are themselves selected, and all
        /// other entity types, are skipped.
        /// </summary>
        private void RegisterComponents(SchmConn schmWire)
        {
            foreach (var item in schmWire.MatchIds)
            {
                var schmMatch = FindQueries.Schm(_rds.Diagram, item.Key);
                var schmOwner = FindQueries.Schm(_rds.Diagram, schmMatch.ParentId);
                if (_rds.Selected(schmOwner.Id))
                    continue;

                switch ((CircuitDesignPackage.EntityType)schmOwner.Type)
                {
                    case EntityType.Device:
                    case EntityType.DeviceReference:
                        {
                            var figureOwner = CircuitFindHelper.FindFigure(_rds.Diagram, schmOwner.Id, CircuitLayerCategory.CircuitDeviceLayer);
                            new RotatorDevice(_rds, figureOwner);
                        }
                        break;
                    case EntityType.Component:
                    case EntityType.ComponentReference:
                    case EntityType.Connector:
                        {
                            var figureOwner = CircuitFindHelper.FindFigure(_rds.Diagram, schmOwner.Id, CircuitLayerCategory.CircuitConnectorLayer);
                            new RotatorConnector(_rds, figureOwner);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// This does the same walk as RegisterComponents, but over the segment's own match ids, and
        /// turns splice pads, cables and harnesses into RotatorSplice actors.
        /// </summary>
        private void RegisterSplices(SchmConn schmSegment)
        {
            foreach (var item in schmSegment.MatchIds)
            {
                var schmMatch = FindQueries.Schm(_rds.Diagram, item.Key);
                var schmOwner = FindQueries.Schm(_rds.Diagram, schmMatch.ParentId);
                if (_rds.Selected(schmOwner.Id))
                    continue;

                switch ((CircuitDesignPackage.EntityType)schmOwner.Type)
                {
                    case EntityType.SplicePad:
                    case EntityType.Cable:
                    case EntityType.Harness:
                        {
                            var figureOwner = CircuitFindHelper.FindFigure(_rds.Diagram, schmOwner.Id, CircuitLayerCategory.CircuitSpliceLayer);
                            new RotatorSplice(_rds, figureOwner);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The first point recorded for an end wins, and later calls for that end are ignored.
        /// </summary>
        public void AddMovePoint(PointType pt, PointD p)
        {
            if (PointMovers.ContainsKey(pt))
                return;

            if (pt == PointType.One)
                PointMovers.Add(pt, p);
            else
                PointMovers.Add(pt, p);
        }

        // 이동점(moving point)가 없다면, 즉 이웃 line segment가 이동되지 않았다면
        // 현재 line segment는 rotation 할 수 있다.
        private bool CanRotate()
        {
            if (PointMovers.Count == 0)
                return true;

            return false;
        }

        // 새로운 line segment(ghostSegment)로 인해 indicator를 regenerate할 수 조건이 성립한다면,
        // indicator regeneration을 위한 정보를 batch action에 추가한다.
        private void AddIndicatorRegenInfo(SchmConn schmWire, SchmConn schmSegment, IFigure ghostSegment)
        {
            if (schmWire.ExistParent == false)
                return;

            var ownerId = schmWire.ParentId;
            // When the whole owner is complete, its indicators already have their own actors from
            // RegisterIndicators, so nothing is queued per segment.
            if (_rds.ContainsCompleteSchm(ownerId))
                return;

            // Each segment is queued at most once, because its id is marked complete right after
            // this check.
            if (_rds.ContainsCompleteSchm(schmSegment.Id))
                return;

            _rds.AddCompleteSchm(schmSegment.Id);
            _rds.BatchActions.AddIndicatorReGenGhostSegment(ownerId, schmSegment.Id, ghostSegment);
        }

        // 이 line segment(schmSegment) 가 명칭 또는 color text 등을 가진다면 rotate 한다.
        // 이때 문자를 이동시키는 방식으로 작동하고 geom 정보에만 바인되므로 undo/redo의 idempotent 문제는 존재하지 않는다.
        private List<IAction> GetOffpageTextRotateActions(SchmConn schmSegment)
        {
            // Handles each follow text that exists on the off-page layer and has a reference
            // location. Its angle is set to 0 for a new left or right direction and to 90 for top
            // or bottom, and it is then placed beside the matching end of the rotated segment.
            var ret = new List<IAction>();
            var tolerence = _rds.Diagram.App.Settings.Tolerence;
            var layerText = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.CircuitOptionalDisplayTextLayer.ToString());
            var layerOffpage = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.CircuitOptionalDisplayLayer.ToString());
            var offPageTolerence = _rds.Diagram.Sheet.GridStepX * 0.1;

            // "Off-page" is made by FollowText
            var offpageDistance = Create.OffPageSymbolCreator.OffpageDistance(_rds.Diagram);
            foreach (var item in schmSegment.FollowTexts)
            {
                var typeId = item.Key;
                var textId = item.Value;
                var current = layerOffpage.FindFigure(textId);
                if (current == null)
                    continue;

                var locationWithDir = CircuitDesignPackage.FindQueries.OffpageLocationWithDir(layerText, schmSegment, typeId);
                if (locationWithDir == null)
                    continue;

                var refLocation = locationWithDir.FirstItem;
                var refDir = locationWithDir.SecondItem;
                var updateInfo = GetDirectionUpdateInfo(refDir);
                var newDir = updateInfo.FirstItem;
                var newAngle = 90.0;
                var currentRotate = current.RotationAngle;

                if (newDir == Direction.Right || newDir == Direction.Left)
                    newAngle = 0.0;

                IFigure offpageChangeF = current;
                IText currentText = current as IText;
                PointD refPointOfDir = new PointD(currentText.X, currentText.Y);
                ILineSegment prevLs = _f as ILineSegment;
                ILineSegment currLs = _chf as ILineSegment;

                PointD end = new PointD(currLs.X2, currLs.Y2);
                // The anchor is the rotated end that matches the original end the reference lies
                // on, with point Two as the default. For example, with a grid step of 10, a
                // reference within 1 unit of the original point One selects the rotated point One.
                if (GeometryUtil.AreEqual(refLocation, new PointD(prevLs.X1, prevLs.Y1), offPageTolerence))
                    end = new PointD(currLs.X1, currLs.Y1);

                bool needTranslate = true;
                // If the angles differ, a text at about 0 degrees is rotated by newAngle around
                // its insertion point, and any other angle is rotated back to 0. For example,
                // going from 0 to 90 rotates by 90, while going from 90 to 0 rotates by -90 and
                // resets RotationAngle.
                if (!GeometryUtil.AreEqual(newAngle, currentRotate, 0.0001))
                {
                    needTranslate = false;
                    if (currentRotate <= tolerence)
                    {
                        offpageChangeF = current.RotateAt(newAngle, refPointOfDir);
                    }
                    else
                    {
                        offpageChangeF = current.RotateAt(-currentRotate, refPointOfDir);
                        offpageChangeF.RotationAngle = 0;
                    }
                }

                // The base move brings the fit box's left-bottom corner onto the anchor, and the
                // switch shifts it to the new side. For example, with Right, a height of 4 and
                // offpageDistance 2, the box starts 2 units past the anchor in X and is centred on
                // it by subtracting 2 in Y.
                PointD gap = new PointD(offpageChangeF.FitBox.Left, offpageChangeF.FitBox.Bottom);
                Vector2D move = new Vector2D(end.X - gap.X, end.Y - gap.Y);
                var textWidth = offpageChangeF.FitBox.Width;
                var textHeight = offpageChangeF.FitBox.Height;
                var halfTextWidth = offpageChangeF.FitBox.Width * 0.5;
                var halfTextHeight = offpageChangeF.FitBox.Height * 0.5;
                switch (newDir)
                {
                    case Direction.Right:
                        move.Y -= halfTextHeight;
                        move.X += offpageDistance;
                        break;
                    case Direction.Left:
                        move.Y -= halfTextHeight;
                        move.X -= textWidth + offpageDistance;
                        break;
                    case Direction.Top:
                        move.X -= halfTextWidth;
                        move.Y += offpageDistance;
                        break;
                    case Direction.Bottom:
                        move.X -= halfTextWidth;
                        move.Y -= textHeight + offpageDistance;
                        break;
                }
                // An unrotated text gets a move action on the existing figure. A rotated copy is
                // moved first and then swapped in through a geometry change on the off-page layer.
                if (needTranslate)
                {
                    ret.Add(new ZenbeNex.Command.MoveAction(offpageChangeF, move));
                }
                else
                {
                    offpageChangeF.Move(move);
                    ret.Add(GetChangeGeomAction(layerOffpage, current, offpageChangeF));
                }
            }
            return ret;
        }
    }
}
