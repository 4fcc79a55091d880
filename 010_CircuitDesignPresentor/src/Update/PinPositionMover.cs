/*
 * Builds numbered ghost pin positions for a figure's schm, as PinFigures keyed from 1. The
 * constructor resolves _pinSchm, the figure's own schm if its type code is 1000.
 * GetGhostPinPositionNumberMap picks the schm to work on and dispatches by type code to the
 * device, plug or jack builder. Each builder gathers PinFigures along placement segments, reverses
 * Right and Down lists so numbering follows draw order, and numbers them through
 * RegisterPinPositionMap.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    public class PinPositionMover
    {
        ICircuitDesign _design;
        IFigure _figure;
        /// <summary>
        /// Null unless the figure's schm has type code 1000; it redirects which schm is used and,
        /// for devices, switches to the inner-match branch.
        /// </summary>
        SchmConn _pinSchm;

        public PinPositionMover(ICircuitDesign design, IFigure figure)
        {
            _design = design;
            _figure = figure;
            _pinSchm = PinSchm(figure);
        }

        /// <summary>
        /// Holds the same PinFigures as the number map, taken from its values; empty when nothing
        /// is found.
        /// </summary>
        public List<PinFigure> GetGhostPinPositionList()
        {
            Dictionary<int, PinFigure> pinPositionMap = GetGhostPinPositionNumberMap();

            if (pinPositionMap.Count == 0) return new List<PinFigure>();

            return pinPositionMap.Values.ToList();
        }

        public Dictionary<int, PinFigure> GetGhostPinPositionNumberMap()
        {
            Dictionary<int, PinFigure> pinPositionMap = new Dictionary<int, PinFigure>();
            SchmConn schm = FindQueries.Schm(_design, _figure);

            // With _pinSchm set, its parent schm replaces the figure's own schm.
            if (_pinSchm != null) schm = FindQueries.Schm(_design, _pinSchm.ParentId);

            if (schm == null) return pinPositionMap;
            // Type codes 2000, 3002 and 3003 select device, plug and jack handling; any other type
            // yields an empty map.
            if (schm.Type == 2000) return GetDevicePinPositions(schm);
            if (schm.Type == 3002) return GetPlugPinPositions(schm);
            if (schm.Type == 3003) return GetJackPinPositions(schm);
            return pinPositionMap;
        }

        private Dictionary<int, PinFigure> GetDevicePinPositions(SchmConn schm)
        {
            var pinPositionMap = new Dictionary<int, PinFigure>();
            var circuitLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CirCircuitBlock);
            var deviceFigure = circuitLayer.FindFigure(schm.Id);

            if (deviceFigure == null) return pinPositionMap;

            var pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.VerPin);
            var deviceRect = new RectangleFigure(deviceFigure.FitBox);
            // The corners are used in order so that sides 0→1, 1→2, 2→3 and 3→0 are taken as left,
            // top, right and bottom.
            var points = GeometryUtil.Get4Points(deviceRect);

            // When _pinSchm has inner matches, ghost pins mirror the pins of the parent figure of
            // the first matched schm instead of the device's own sides.
            if(_pinSchm != null && _pinSchm.ExistInnerMatchs)
            {
                var facingPlugSchm = FindQueries.Schm(_design, _pinSchm.InnerMatchIds.Keys.First());
                if (facingPlugSchm == null) return pinPositionMap;

                var facingPlugCompoundFigure = pinLayer.FindFigure(facingPlugSchm.ParentId);

                if (facingPlugCompoundFigure == null) return pinPositionMap;

                var facingPlacementSegmentFigure = GeometryHelper.ExtractPinPlacementSegmentFromPlug(facingPlugCompoundFigure);

                if (facingPlacementSegmentFigure == null) return pinPositionMap;

                List<PinFigure> inPinFigures = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, facingPlacementSegmentFigure);
                Direction direction = DirectionUtil.GetPlugDirection(facingPlugCompoundFigure);

                // Reversed for Right and Down, matching the plug and jack builders.
                if (direction == Direction.Right || direction == Direction.Down) inPinFigures.Reverse();
                var ghostPins = new List<PinFigure>();
                double pixelRadius = CircuitAppSettings.PinPixelRadius;

                foreach (PinFigure pinFigure in inPinFigures)
                {
                    var pinCircle = pinFigure as ICircle;

                    // Non-circle figures are skipped, so there can be fewer ghosts than facing
                    // pins.
                    if (pinCircle == null) continue;
                    // Each ghost keeps the facing pin's coordinate along the side and takes the
                    // device edge's other coordinate; for example, a Left-facing pin at CenterY 40
                    // yields a ghost at (points[2].X, 40).
                    if (direction == Direction.Left) ghostPins.Add(new PinFigure(points[2].X, pinCircle.CenterY, pixelRadius));
                    if (direction == Direction.Right) ghostPins.Add(new PinFigure(points[0].X, pinCircle.CenterY, pixelRadius));
                    if (direction == Direction.Up) ghostPins.Add(new PinFigure(pinCircle.CenterX, points[2].Y, pixelRadius));
                    if (direction == Direction.Down) ghostPins.Add(new PinFigure(pinCircle.CenterX, points[0].Y, pixelRadius));

                }

                RegisterPinPositionMap(pinPositionMap, ghostPins);
            }
            else
            {
                // Without inner matches, each child id of the device schm is looked up on the pin
                // layer and its contact segment is grouped by that plug's direction.
                var deviceSchm = FindQueries.Schm(_design, deviceFigure);

                if (deviceSchm == null) return pinPositionMap;

                var facingPlugSegments = new Dictionary<Direction, List<ILineSegment>>();

                foreach (var pair in deviceSchm.ChildIds)
                {
                    string facingPlugId = pair.Key;
                    var plugFigure = pinLayer.FindFigure(facingPlugId);

                    if (plugFigure == null) continue;

                    var fpSegment = GeometryHelper.ExtractContactSegmentFromPlug(plugFigure);

                    if (fpSegment == null) continue;

                    Direction direction = DirectionUtil.GetPlugDirection(plugFigure);

                    if(!facingPlugSegments.ContainsKey(direction))
                        facingPlugSegments.Add(direction, new List<ILineSegment>() { fpSegment as ILineSegment });
                    else
                        facingPlugSegments[direction].Add(fpSegment as ILineSegment);
                }

                //use reverse list because draw order to pinpositions
                List<PinFigure> leftFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(points[0], points[1]));
                leftFigs.Reverse();

                var topFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(points[1], points[2]));
                var rightFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(points[2], points[3]));
                var bottomFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(points[3], points[0]));
                bottomFigs.Reverse();

                var ghostPins = new List<PinFigure>();

                // Sides are filtered by plug direction: left by Right, top by Up, right by Left,
                // bottom by Down; pins touching those contact segments are dropped, and sides with
                // no such plugs keep every pin.
                if (facingPlugSegments.ContainsKey(Direction.Right))
                    ghostPins.AddRange(RemoveIntersectSegmentRange(leftFigs, facingPlugSegments[Direction.Right]));
                else
                    ghostPins.AddRange(leftFigs);

                if (facingPlugSegments.ContainsKey(Direction.Up))
                    ghostPins.AddRange(RemoveIntersectSegmentRange(topFigs, facingPlugSegments[Direction.Up]));
                else
                    ghostPins.AddRange(topFigs);

                if (facingPlugSegments.ContainsKey(Direction.Left))
                    ghostPins.AddRange(RemoveIntersectSegmentRange(rightFigs, facingPlugSegments[Direction.Left]));
                else
                    ghostPins.AddRange(rightFigs);

                if (facingPlugSegments.ContainsKey(Direction.Down))
                    ghostPins.AddRange(RemoveIntersectSegmentRange(bottomFigs, facingPlugSegments[Direction.Down]));
                else
                    ghostPins.AddRange(bottomFigs);

                // Sides are appended left, top, right, bottom, so numbering runs through the sides
                // in that order.
                RegisterPinPositionMap(pinPositionMap, ghostPins);
            }

            return pinPositionMap;
        }

        private Dictionary<int, PinFigure> GetPlugPinPositions(SchmConn schm)
        {
            var pinPositionMap = new Dictionary<int, PinFigure>();
            var plugs = AppHelper.GetLayer(_design, CircuitLayerCategory.VerPin);
            var plug = plugs.FindFigure(schm.Id);

            if (plug == null) return pinPositionMap;

            // An absent plug figure or placement segment gives an empty map.
            var placementSegment = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plug);

            if (placementSegment == null) return pinPositionMap;

            List<PinFigure> pinFigures = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, placementSegment);
            Direction direction = DirectionUtil.GetPlugDirection(plug);

            //use reverse list because draw order to pinpositions
            if (direction == Direction.Right || direction == Direction.Down) pinFigures.Reverse();

            RegisterPinPositionMap(pinPositionMap, pinFigures);

            return pinPositionMap;
        }

        private Dictionary<int, PinFigure> GetJackPinPositions(SchmConn schm)
        {
            var pinPositionMap = new Dictionary<int, PinFigure>();
            var joins = AppHelper.GetLayer(_design, CircuitLayerCategory.VerPin);
            var jack = joins.FindFigure(schm.Id);

            if (jack == null) return pinPositionMap;

            // Only the first placement segment found for the jack's direction is used; none gives
            // an empty map.
            Direction direction = DirectionUtil.GetJackDirection(_design, jack, true);
            var placementSegments = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jack, direction);

            if (placementSegments.Count == 0)
                return pinPositionMap;

            var placementSegment = placementSegments[0];
            List<PinFigure> pinFigures = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, placementSegment);

            //use reverse list because draw order to pinpositions
            if (direction == Direction.Right || direction == Direction.Down) pinFigures.Reverse();

            RegisterPinPositionMap(pinPositionMap, pinFigures);

            return pinPositionMap;
        }

        /// <summary>
        /// Returns the pins that intersect none of the segments, in their original order; despite
        /// its name, removedFs holds these kept pins, and an empty segment list keeps every pin.
        /// </summary>
        private List<PinFigure> RemoveIntersectSegmentRange(List<PinFigure> pinFs, List<ILineSegment> segments)
        {
            var removedFs = new List<PinFigure>();

            foreach (PinFigure pinF in pinFs)
            {
                bool isIntersected = false;

                foreach (var segment in segments)
                {
                    if(CircuitCheckHelper.IsIntersectedWithSegment(_design, pinF, segment))
                        isIntersected = true;
                }

                if(!isIntersected) removedFs.Add(pinF);
            }

            return removedFs;
        }

        /// <summary>
        /// Numbers pins from 1 in list order; every caller here passes a new empty map, so keys run
        /// 1..n. If a key is already taken it jumps past the largest existing key: with keys 1 and
        /// 2 present, three pins get 3, 4 and 5.
        /// </summary>
        private void RegisterPinPositionMap(Dictionary<int, PinFigure> pm, List<PinFigure> pinFs)
        {
            int key = 0;

            foreach (PinFigure pinF in pinFs)
            {
                key++;

                if(pm.ContainsKey(key))
                {
                    // Finds the largest key in use so the new key cannot collide.
                    foreach (var num in pm.Keys)
                    {
                        if (key < num) key = num;
                    }

                    key++;
                    pm.Add(key, pinF);
                }
                else
                {
                    pm.Add(key, pinF);
                }
            }
        }

        private SchmConn PinSchm(IFigure figure)
        {
            var schm = FindQueries.Schm(_design, figure);
            // Only a schm whose type code is 1000 is kept; anything else yields null.
            if (schm == null || schm.Type != 1000) return null;
            return schm;
        }

    }
}
