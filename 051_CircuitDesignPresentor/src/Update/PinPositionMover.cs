/*
 * Works out where the pins of a device, plug or jack would sit and numbers them from 1 in
 * placement order. The lookup starts from the figure's own connection record, or from its parent
 * when the figure is a pin, and the record's type selects one of three builders. Plugs and jacks
 * take pin figures along their pin placement segment, reversed when facing right or top. Devices
 * either project a matched plug's pins onto the device's bounding box or, without a matched pin,
 * lay pins around the four box edges and drop those that cross contact segments of the device's
 * child plugs. RegisterPinPositionMap assigns the numbers in every case.
 */
namespace CircuitDesignPresentor.Update
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.ExtendFigure;
    using CircuitDesignPresentor.Helper;
    using CircuitDesignPresentor.Util;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using GeometryUtil = ZenbeNex.Util.GeometryUtil;
    using RectangleFigure = ZenbeNex.RectangleFigure;
    using SegmentFigure = ZenbeNex.SegmentFigure;

    public class PinPositionMover
    {
        private ICircuitDesign _design;
        private IFigure _figure;
        /// <summary>
        /// Set only when the figure's own record is a pin. It redirects the lookup to the parent
        /// record and enables the matched-plug branch for devices.
        /// </summary>
        private SchmConn _pinSchm = null;

        public PinPositionMover(ICircuitDesign design, IFigure figure)
        {
            _design = design;
            _figure = figure;
            _pinSchm = PinSchm(figure);
        }

        public List<PinFigure> GetGhostPinPositionList()
        {
            var map = GetGhostPinPositionNumberMap();
            // An empty map yields an empty list; otherwise the values are returned without their
            // numbers.
            if (map.Count == 0) return new List<PinFigure>();
            return map.Values.ToList();
        }

        public Dictionary<int, PinFigure> GetGhostPinPositionNumberMap()
        {
            var map = new Dictionary<int, PinFigure>();
            var schm = FindQueries.Schm(_design, _figure);
            if (_pinSchm != null) schm = FindQueries.Schm(_design, _pinSchm.ParentId);
            if (schm == null) return map;

            if (schm.Type == SchmTreeElementType.Device.ToInt())
                return GetDevicePinPositions(schm);
            else if (schm.Type == SchmTreeElementType.Plug.ToInt())
                return GetPlugPinPositions(schm);
            else if (schm.Type == SchmTreeElementType.Jack.ToInt())
                return GetJackPinPositions(schm);

            return map;
        }

        private Dictionary<int, PinFigure> GetDevicePinPositions(SchmConn schm)
        {
            var map = new Dictionary<int, PinFigure>();

            var deviceLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Device);
            var devFigure = deviceLyr.FindFigure(schm.Id);
            if (devFigure == null) return map;

            var plugLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            // The four corners of the device's fit box are used by index below, and every device
            // pin position is derived from them.
            var verticies = new RectangleFigure(devFigure.FitBox);
            var devPs = GeometryUtil.Get4Points(verticies);

            // For a pin matched to a plug, the first inner match is used, and its parent's figure
            // on the plug layer supplies the pin placement segment. Any missing link returns an
            // empty map.
            if (_pinSchm != null && _pinSchm.ExistInnerMatchs)
            {
                var plugSchm = FindQueries.Schm(_design, _pinSchm.InnerMatchIds.Keys.First());
                if (plugSchm == null) return map;
                var plugFig = plugLyr.FindFigure(plugSchm.ParentId);
                if (plugFig == null) return map;
                var ppFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
                if (ppFig == null) return map;

                var pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, ppFig);
                var pinDir = DirectionUtil.GetPlugDirection(plugFig);
                // The same reversal rule as the plug and jack builders applies, so the pin order
                // matches theirs.
                if (pinDir == Direction.Right || pinDir == Direction.Top) pinFigs.Reverse();
                List<PinFigure> ghostPinFigs = new List<PinFigure>();

                var pinRadius = CircuitAppSettings.PinPixelRadius;
                // Each pin keeps its coordinate along the plug and takes the other one from a box
                // corner. A left-facing plug moves pins to corner 2's x, right to corner 0's x,
                // bottom to corner 2's y, and top to corner 0's y. Any other direction adds
                // nothing.
                foreach (var pinFig in pinFigs)
                {
                    ICircle circle = pinFig;
                    if (circle == null) continue;
                    if (pinDir == Direction.Left) ghostPinFigs.Add(new PinFigure(devPs[2].X, circle.CenterY, pinRadius));
                    if (pinDir == Direction.Right) ghostPinFigs.Add(new PinFigure(devPs[0].X, circle.CenterY, pinRadius));
                    if (pinDir == Direction.Bottom) ghostPinFigs.Add(new PinFigure(circle.CenterX, devPs[2].Y, pinRadius));
                    if (pinDir == Direction.Top) ghostPinFigs.Add(new PinFigure(circle.CenterX, devPs[0].Y, pinRadius));
                }
                RegisterPinPositionMap(map, ghostPinFigs);
            }
            else
            {
                // device pin schm doesn't exist.
                var devSchm = FindQueries.Schm(_design, devFigure);
                if (devSchm == null) return map;

                // Contact segments of the device's child plugs, grouped by plug direction; plugs
                // with no figure or no contact segment are skipped.
                var dic = new Dictionary<Direction, List<ILineSegment>>();

                foreach (var kPair in devSchm.ChildIds)
                {
                    var plugUniqName = kPair.Key;
                    var plugFig = plugLyr.FindFigure(plugUniqName);
                    if (plugFig == null) continue;
                    var contactFig = GeometryHelper.ExtractContactSegmentFromPlug(plugFig);

                    if (contactFig == null)
                    {
                        continue;
                    }
                    
                    var plugDir = DirectionUtil.GetPlugDirection(plugFig);
                    if (!dic.ContainsKey(plugDir))
                    {
                        dic.Add(plugDir, new List<ILineSegment> {contactFig as ILineSegment});
                    }
                    else dic[plugDir].Add(contactFig as ILineSegment);
                }
                
                // Pins are laid along edges 0-1, 1-2, 2-3 and 3-0, and edges 0-1 and 3-0 are
                // reversed before use.
                var bPinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(devPs[0], devPs[1]));
                bPinFigs.Reverse();
                var rPinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(devPs[1], devPs[2]));
                var tPinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(devPs[2], devPs[3]));
                var lPinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, new SegmentFigure(devPs[3], devPs[0]));
                lPinFigs.Reverse();

                // Edges are appended in that order, so numbering runs round the box. On each edge,
                // pins crossing a contact of the paired direction are dropped: edge 0-1 with
                // right, 1-2 with bottom, 2-3 with left, and 3-0 with top plugs. For example, if
                // edge 0-1 holds four pins and a right plug's contact crosses the second, three
                // remain and are numbered 1 to 3. An edge with no plug of its paired direction
                // keeps all its pins.
                var ghostPinFigs = new List<PinFigure>();
                if (dic.ContainsKey(Direction.Right)) ghostPinFigs.AddRange(RemoveIntersectSegmentRange(bPinFigs, dic[Direction.Right]));
                else ghostPinFigs.AddRange(bPinFigs);
                if (dic.ContainsKey(Direction.Bottom)) ghostPinFigs.AddRange(RemoveIntersectSegmentRange(rPinFigs, dic[Direction.Bottom]));
                else ghostPinFigs.AddRange(rPinFigs);
                if (dic.ContainsKey(Direction.Left)) ghostPinFigs.AddRange(RemoveIntersectSegmentRange(tPinFigs, dic[Direction.Left]));
                else ghostPinFigs.AddRange(tPinFigs);
                if (dic.ContainsKey(Direction.Top)) ghostPinFigs.AddRange(RemoveIntersectSegmentRange(lPinFigs, dic[Direction.Top]));
                else ghostPinFigs.AddRange(lPinFigs);
                RegisterPinPositionMap(map, ghostPinFigs);
            }
            return map;
        }

        /// <summary>
        /// Pins come straight from the plug's pin placement segment, reversed for right- and
        /// top-facing plugs. A missing figure or segment yields an empty map.
        /// </summary>
        private Dictionary<int, PinFigure> GetPlugPinPositions(SchmConn schm)
        {
            var map = new Dictionary<int, PinFigure>();

            var plugLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            var plugFig = plugLyr.FindFigure(schm.Id);
            if (plugFig == null) return map;

            var pinFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            if (pinFig == null) return map;
            var pinFigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, pinFig);
            Direction plugDir = DirectionUtil.GetPlugDirection(plugFig);
            if (plugDir == Direction.Right || plugDir == Direction.Top) pinFigs.Reverse();

            RegisterPinPositionMap(map, pinFigs);
            return map;
        }

        /// <summary>
        /// Jacks are looked up on the plug layer, and only the first pin placement segment
        /// extracted for the jack's direction is used; finding none gives an empty map.
        /// </summary>
        private Dictionary<int, PinFigure> GetJackPinPositions(SchmConn schm)
        {
            var map = new Dictionary<int, PinFigure>();
            
            var plugLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            var jackFig = plugLyr.FindFigure(schm.Id);
            if (jackFig == null) return map;

            var plugdir = DirectionUtil.GetJackDirection(_design, jackFig, true); 
            var pinFigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jackFig, plugdir);
            if (!pinFigs.Any()) return map;
            var psFig = pinFigs.First();

            var pfigs = GeometryHelper.GetPinFiguresOfSegmentFigure(_design, psFig);
            if (plugdir == Direction.Right || plugdir == Direction.Top) pfigs.Reverse();

            RegisterPinPositionMap(map, pfigs);
            return map;
        }

        /// <summary>
        /// Keeps, in the original order, each pin that intersects none of the segments; an empty
        /// segment list keeps every pin.
        /// </summary>
        private List<PinFigure> RemoveIntersectSegmentRange(List<PinFigure> pinFs, List<ILineSegment> segments)
        {
            List<PinFigure> ms = new List<PinFigure>();
            foreach (var pf in pinFs)
            {
                var empty = false;
                foreach (var seg in segments)
                {
                    if (CircuitCheckHelper.IsIntersectedWithSegment(_design, pf, seg)) empty = true;
                }

                if (!empty) ms.Add(pf);
            }

            return ms;
        }

        /// <summary>
        /// Numbers pins 1, 2, 3 and so on in list order. When a number is already taken, it jumps
        /// to one past the largest existing key and continues from there: with keys {1,2,3} and two
        /// pins, the first pin gets 4 and the second 5. Every call shown passes a fresh map, so the
        /// jump matters only for a map that already holds entries.
        /// </summary>
        private void RegisterPinPositionMap(Dictionary<int, PinFigure> pm, List<PinFigure> pinFs)
        {
            int cnt = 0;
            foreach (var pf in pinFs)
            {
                cnt++;
                if (pm.ContainsKey(cnt))
                {
                    // 혹시 나중에 들어올껏들이 지금 것보다 크면 바꿔주기.
                    foreach (var key in pm.Keys)
                    {
                        if (cnt < key) cnt = key;
                    }

                    cnt++;
                    pm.Add(cnt, pf);
                }
                else
                {
                    pm.Add(cnt, pf);
                }
            }
        }

        /// <summary>
        /// Returns the figure's record only when its type is pin, and null otherwise.
        /// </summary>
        private SchmConn PinSchm(IFigure figure)
        {
            var schm = FindQueries.Schm(_design, figure);
            if (schm == null || schm.Type != SchmTreeElementType.Pin.ToInt()) return null;
            return schm;
        }
    }
}
