/*
 * Rotates one wire segment about the shared rotation point and enlists the other actors that must
 * move with it, all kept in the shared RotatorDatas. The constructor keeps a rotated preview of
 * the segment and then registers. For a selected segment, registration pushes new endpoint
 * positions into unselected glued neighbour segments and creates actors for glued splices,
 * connectors and devices. Do later either rotates the segment whole, along with its follow symbols
 * and off-page texts, or only moves the ends that neighbours pushed in. Both paths record
 * indicator regeneration and text layout data.
 */
using System;
using System.Collections.Generic;

using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Util;

using CircuitDesignPresentor.Helper;

using Lemonade.Mathmatics;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;

using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
    class RotatorWire : RotateActor
    {
        /// <summary>
        /// Rotated preview built in the constructor; neighbours are pinned to its endpoints during
        /// Register, before Do computes _chf.
        /// </summary>
        ILineSegment _ls;
        /// <summary>
        /// Endpoint overrides keyed by which end of this segment moves; a single entry switches Do
        /// from rotating to moving endpoints.
        /// </summary>
        Dictionary<PointType, PointD> _pointMovers;
        public RotatorWire(RotatorDatas rds, IFigure f)
            :base(rds, f)
        {
            _ls = _f.RotateAt(_rds.RotAngle, _rds.RotPoint) as ILineSegment;

            // Created before Register, because Register publishes this actor in _rds.Rotators,
            // where other RotatorWire instances look it up and call AddMovePoint.
            _pointMovers = new Dictionary<PointType, PointD>();

            Register();
        }

        public override List<IAction> Do()
        {
            SchmConn schmSegment = FindQueries.Schm(_rds.Diagram, _f);
            SchmConn schmWire = FindQueries.Schm(_rds.Diagram, schmSegment.ParentId);
            ILayer layer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.Segment.ToString());
            List<IAction> actions = new List<IAction>();

            if (CanRotate())
            {
                _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
                IAction act = GetChangeGeomAction(layer, _f, _chf);

                List<IAction> spinSymbols   = GetFollowSymbolRotateActions(schmSegment);
                List<IAction> spinOffpages  = GetOffpageTextRotateActions(schmSegment);

                actions.Add(act);
                actions.AddRange(spinSymbols);
                actions.AddRange(spinOffpages);
            }
            else
            {
                // A pinned segment keeps its orientation; it is copied, and only the ends listed
                // in _pointMovers are replaced.
                _chf = _f.Copy();
                ILineSegment ls = _chf as ILineSegment;
                // Example: with only a From entry of (5,7), the copy gets X1=5 and Y1=7 while its
                // To end stays put; with both entries, both ends move.
                foreach(KeyValuePair<PointType, PointD> pair in _pointMovers)
                {
                    if(pair.Key == PointType.From)
                    {
                        ls.X1 = pair.Value.X;
                        ls.Y1 = pair.Value.Y;
                    }
                    else
                    {
                        ls.X2 = pair.Value.X;
                        ls.Y2 = pair.Value.Y;
                    }
                }

                // Recomputes the bounding boxes from the edited endpoints.
                _chf.SetBoundBoxes();

                IAction act = GetChangeGeomAction(layer, _f, _chf);
                actions.Add(act);
            }

            //RegenerateFunc 설정
            AddIndicatorRegenInfo(schmWire, schmSegment, _chf);
           
            //indicator regen by segment information
            _rds.AddWireSegmentSchmForTextLayout(schmWire.Id, schmSegment.Id, _chf);
            
            return actions;
        }

        public Dictionary<PointType, PointD> PointMovers
        {
            get { return _pointMovers; }
            set { _pointMovers = value; }
        }

        protected override void Register()
        {
            // Registration into _rds comes first, so any later ContainsActor check for this
            // segment finds it instead of creating a duplicate.
            _rds.AddRotator(_f.UniqueName, this);
            
            //find schms
            SchmConn schmSegment = FindQueries.Schm(_rds.Diagram, _f);
            SchmConn schmWire = FindQueries.Schm(_rds.Diagram, schmSegment.ParentId);

            // Only a selected segment drags along neighbours, splices and components; an
            // unselected one, such as a neighbour created below, only registers itself and
            // possibly the indicators.
            if (_rds.Selected(schmSegment.Id))
            {
                RegisterUnselectedNeighborSegment(schmSegment);
                RegisterSplices(schmSegment);
                RegisterComponents(schmWire);
            }

            RegisterIndicators(schmWire);
        }

        /// <summary>
        /// Pins each unselected segment glued to this one to the rotated preview. The glue type
        /// names the neighbour's own end and is mapped to the opposite end of _ls.
        /// </summary>
        private void RegisterUnselectedNeighborSegment(SchmConn schmSegment)
        {
            foreach (GluePoint gp in schmSegment.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    string id = ge.SchemSegmentId;
                    if (_rds.Selected(id))
                        continue;

                    if (_rds.ContainsActor(id))
                    {
                        RotatorWire rw = _rds.Rotators[id] as RotatorWire;
                        // Example: a neighbour glued at its From end gets its From moved to
                        // (_ls.X2, _ls.Y2).
                        if (ge.GluePointType == PointType.From)
                            rw.AddMovePoint(ge.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (ge.GluePointType == PointType.To)
                            rw.AddMovePoint(ge.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }
                    else
                    {
                        // A new actor registers itself in its constructor, so a later glue point
                        // on the same neighbour reaches it through ContainsActor.
                        IFigure fig = CircuitFindHelper.FindFigure(_rds.Diagram, id, CircuitLayerCategory.Segment);
                        RotatorWire rw = new RotatorWire(_rds, fig);
                        if (ge.GluePointType == PointType.From)
                            rw.AddMovePoint(ge.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (ge.GluePointType == PointType.To)
                            rw.AddMovePoint(ge.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }

                }
            }
        }

        /// <summary>
        /// Rotates the parent symbol's indicators only once every child of that symbol is fully
        /// selected, and does so once per symbol.
        /// </summary>
        private void RegisterIndicators(SchmConn schmWire)
        {
            if (!schmWire.ExistParent)
                return;

            SchmConn matchedSymbol = FindQueries.Schm(_rds.Diagram, schmWire.ParentId);

            if (_rds.ContainsCompleteSchm(matchedSymbol.Id))
                return;

            foreach (string childId in matchedSymbol.ChildIds.Keys)
            {
                SchmConn childSchm = FindQueries.Schm(_rds.Diagram, childId);
                // A single partly selected child ends the method without marking the symbol, so a
                // later segment can check again.
                if (!BoolQueries.SelectedAll(childSchm, _rds.Selecteds))
                    return;
            }

            // Marking the symbol complete also makes AddIndicatorRegenInfo skip all of its
            // segments, so the indicators are rotated as figures rather than regenerated.
            _rds.AddCompleteSchm(matchedSymbol.Id);

            foreach (string indicatorId in matchedSymbol.MatchIds.Keys)
            {
                if (_rds.ContainsActor(indicatorId))
                    continue;

                IFigure fig = CircuitFindHelper.FindFigure(_rds.Diagram, indicatorId, CircuitLayerCategory.MatchIndicator);
                new RotatorIndicator(_rds, fig);
            }
        }

        /// <summary>
        /// For each glued symbol on the wire whose owner is unselected, creates a rotator of the
        /// matching kind. The new actor is not kept here, so it has to enter _rds through its own
        /// constructor.
        /// </summary>
        private void RegisterComponents(SchmConn schmWire)
        {

            foreach (string id in schmWire.MatchIds.Keys)
            {
                SchmConn schmGlueSymbol = FindQueries.Schm(_rds.Diagram, id);
                SchmConn schmGlue = FindQueries.Schm(_rds.Diagram, schmGlueSymbol.ParentId);

                if (_rds.Selected(schmGlue.Id))
                    continue;

                // Module owners and any other types get no actor.
                switch ((EntityType)schmGlue.Type)
                {
                    case EntityType.Equipment:
                    case EntityType.Connector:
                    case EntityType.Pair:
                        {
                            IFigure fig = CircuitFindHelper.FindFigure(_rds.Diagram, schmGlue.Id, CircuitLayerCategory.Connector);
                            new RotatorConnector(_rds, fig);
                            break;
                        }
                    case EntityType.Device:
                    case EntityType.Chip:
                        {
                            IFigure fig = CircuitFindHelper.FindFigure(_rds.Diagram, schmGlue.Id, CircuitLayerCategory.Device);
                            new RotatorDevice(_rds, fig);
                            break;
                        }
                    case EntityType.Module:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Same pattern as RegisterComponents, but driven by the segment's matches and limited to
        /// splice-like owners: off-page, power off-page and wire.
        /// </summary>
        private void RegisterSplices(SchmConn schmSegment)
        {
            foreach (string id in schmSegment.MatchIds.Keys)
            {
                SchmConn schmGlueSymbol = FindQueries.Schm(_rds.Diagram, id);
                SchmConn schmGlue = FindQueries.Schm(_rds.Diagram, schmGlueSymbol.ParentId);

                if (_rds.Selected(schmGlue.Id))
                    continue;

                switch ((EntityType)schmGlue.Type)
                {
                    case EntityType.Off:
                    case EntityType.PowerOff:
                    case EntityType.Wire:
                        {
                            IFigure fig = CircuitFindHelper.FindFigure(_rds.Diagram, schmGlue.Id, CircuitLayerCategory.Splice);
                            new RotatorSplice(_rds, fig);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Only the first point given for an end is kept; later calls for the same end are ignored.
        /// </summary>
        public void AddMovePoint(PointType pt, PointD p)
        {
            if (_pointMovers.ContainsKey(pt))
                return;

            if (pt == PointType.From)
                _pointMovers.Add(pt, p);
            else
                _pointMovers.Add(pt, p);
        }

        /// <summary>
        /// True only while no neighbour has pinned an endpoint.
        /// </summary>
        private bool CanRotate()
        {
            if (_pointMovers.Count == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Queues one ghost-segment indicator regeneration per segment, and only when the wire's
        /// parent symbol was not already rotated whole. The completion set holds both symbol ids
        /// and segment ids.
        /// </summary>
        private void AddIndicatorRegenInfo(SchmConn schmWire, SchmConn schmSegment, IFigure ghostSegment)
        {
            //no parent... check point
            if (!schmWire.ExistParent)
                return;

            string parentId = schmWire.ParentId;
            
            //Regen Func 설정 완료 시 작업 종료.
            if (_rds.ContainsCompleteSchm(parentId))
                return;

            //set regenerator for wiring segment
            if (_rds.ContainsCompleteSchm(schmSegment.Id))
                return;

            _rds.AddCompleteSchm(schmSegment.Id);

            _rds.BatchActions.AddIndicatorReGenGhostSegment(parentId, schmSegment.Id, ghostSegment);
        }

        /// <summary>
        /// Moves each follow text of an off-page symbol to the symbol's rotated end, turning it to
        /// 0 or 90 degrees for the new direction. Texts missing from the annotation layer, or with
        /// no off-page location, are skipped.
        /// </summary>
        private List<IAction> GetOffpageTextRotateActions(SchmConn schmSegment)
        {
            List<IAction> actions = new List<IAction>();

            double tol = _rds.Diagram.App.Settings.Tolerence;
            
            ILayer layerOffpageText     = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.OffPageText.ToString());
            ILayer layerAnnotation      = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.Annotation.ToString());
            // A symbol within a tenth of a horizontal grid step of the original From end counts as
            // sitting on it.
            double tolPosition          = _rds.Diagram.Sheet.GridStepX * 0.1;

            double deviation            = CircuitDesignPresentor.Create.OffPageSymbolCreator.OffpageDistance(_rds.Diagram);

            //Check Follow Text
            foreach (KeyValuePair<string, string> pair in schmSegment.FollowTexts)
            {
                string symbolId         = pair.Key;
                string figUniqueName    = pair.Value;

                IFigure textNameFigure  = layerAnnotation.FindFigure(figUniqueName);
                if (textNameFigure == null)
                    continue;

                //OffpageFigure
                Pair<PointD, Direction> symbolPositionDir         = FindQueries.OffpageLocationWithDir(layerOffpageText, schmSegment, symbolId);
                if(symbolPositionDir == null)
                {
                    continue;
                }
                PointD symbolLocation       = symbolPositionDir.FirstItem;
                Direction symbolDir         = symbolPositionDir.SecondItem;
                
                Pair<Direction,int> rotDir  = GetDirectionUpdateInfo(symbolDir);

                Direction toDir     = rotDir.FirstItem;
                // The text is horizontal (0) when the new direction is East or West, and vertical
                // (90) otherwise.
                double angleToRot   = 90;
                double curAngle     = textNameFigure.RotationAngle;
                if (toDir == Direction.East || toDir == Direction.West)
                    angleToRot = 0;

                IFigure tmpFigure   = textNameFigure;

                IText originText    = textNameFigure as IText;
                PointD originLoc    = new PointD(originText.X, originText.Y);


                ILineSegment origin = _f as ILineSegment;
                ILineSegment toLs   = _chf as ILineSegment;

                PointD tarLoc       = new PointD(toLs.X2, toLs.Y2);

                // The text follows the end it was on: To by default, From when the symbol matched
                // the original From point.
                if (GeometryUtil.AreEqual(symbolLocation, new PointD(origin.X1, origin.Y1), tolPosition))
                    tarLoc          = new PointD(toLs.X1, toLs.Y1);


                //RotationAngle Set
                bool MoveOnly = true;
                // Only the two angles 0 and 90 are produced. An angle at or below the settings
                // tolerance is treated as unrotated and turned by angleToRot; any other angle is
                // undone, and the figure is reset to 0.
                if (!GeometryUtil.AreEqual(angleToRot, curAngle, 0.0001))
                {
                    MoveOnly = false;
                    if(curAngle <= tol)
                    {
                        tmpFigure = textNameFigure.RotateAt(angleToRot, originLoc);
                    }
                    else
                    {
                        tmpFigure = textNameFigure.RotateAt(-curAngle, originLoc);
                        tmpFigure.RotationAngle = 0;
                    }
                }
                // Aligns the rotated figure's fit-box left-bottom corner with the target end, then
                // applies a per-direction offset.
                PointD tarPoint = new PointD(tmpFigure.FitBox.Left, tmpFigure.FitBox.Bottom);
                Vector2D vTransfer = new Vector2D(tarLoc.X - tarPoint.X, tarLoc.Y - tarPoint.Y);

                double tarPointW    = tmpFigure.FitBox.Width;
                double tarPointH    = tmpFigure.FitBox.Height;
                double sizeW        = tmpFigure.FitBox.Width * 0.5;
                double sizeH        = tmpFigure.FitBox.Height * 0.5;
                // Example, West: tarLoc (100,50), box left 10, bottom 20, 30 wide, 6 high,
                // deviation 2. The vector (90,30) becomes (58,27), so the box's right edge lands
                // at 98 and its vertical centre at 50.
                switch (toDir)
                {
                    case Direction.East:
                        vTransfer.Y -= sizeH;
                        vTransfer.X += deviation; 
                        break;
                    case Direction.West:
                        vTransfer.Y -= sizeH;
                        vTransfer.X -= tarPointW + deviation;
                        break;
                    case Direction.North:
                        vTransfer.X -= sizeW;
                        vTransfer.Y += deviation; 
                        break;
                    case Direction.South:
                        vTransfer.X -= sizeW;
                        vTransfer.Y -= tarPointH + deviation;
                        break;
                }

                // An unrotated text is moved in place by an action. A rotated copy is moved first,
                // then swapped in as a geometry change on the annotation layer.
                if (MoveOnly)
                {
                    actions.Add(new MoveAction(tmpFigure, vTransfer));
                }
                else
                {
                    tmpFigure.Move(vTransfer);
                    actions.Add(GetChangeGeomAction(layerAnnotation, textNameFigure, tmpFigure));
                }
            }

            return actions;
        }
    }
}
