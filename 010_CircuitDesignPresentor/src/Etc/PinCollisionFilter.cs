/*
 * Resolves which pin, if any, lies under a point while the pointer moves over the canvas. Pins
 * whose names are keys in _unEableConnectPinMap are dropped from the candidate list, so they never
 * count as hits, and Clear empties that map. One Extract overload tests the ghost figures of given
 * pin ids. The other tests pins, or pin owners, drawn from a figure list.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Etc
{
    // 마우스를 캔버스 위에서 이동시킬 때, 마우스 하단에 선분이
    // 탐지되면, 핀도 탐지되는데, 선분을 이동시키거나, 선분을 line으로 이어 붙일 때
    // 핀에 걸리는 경우가 발생하는데, 선분과 충돌가능성이 있는 핀을 
    // 리스트에 등록해두고, 리스트에 걸린경우에는 핀 충돌을 체크하지 않는 방식으로 해결한다.
    public class PinCollisionFilter
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Only the keys are consulted; the bool values are not read in this class.
        /// </summary>
        private Dictionary<string, bool> _unEableConnectPinMap;
        public PinCollisionFilter(ICircuitDesign design)
        {
            _design = design;
            _unEableConnectPinMap = new Dictionary<string, bool>();
        }
        public void Clear()
        {
            _unEableConnectPinMap.Clear();
        }
        public IFigure Extract(List<string> pinIds, PointD collPoint)
        {
            if (pinIds == null) return null;
            foreach(var pinId in pinIds)
            {
                // The hit is tested against the ghost figure held by the selection service's
                // controller, but the figure returned comes from the design's pin layer.
                var f = _design.Presentor.SelectionService.FigureControllers[pinId].GhostFigure;
                if (GeometryUtil.IsPointInCircle(collPoint.X, collPoint.Y, f as ZenbeNex.Kernel.ICircle))
                {
                    return CircuitFindHelper.FindFigure(_design, pinId, CircuitLayerCategory.Pin);
                }
            }
            return null;
        }
        public IFigure Extract(List<IFigure> fs, double x, double y)
        {
            var pinCandidates = CandidatePins(fs);
            if (pinCandidates.Count == 0) return null;
            // The hit radius is 15% of the horizontal grid step. For example, a step of 10 gives a
            // radius of 1.5 around the pin centre, and the first candidate in range wins.
            double margin = _design.Sheet.GridStepX * 0.15;
            foreach(var f in pinCandidates)
            {
                var c = f as ZenbeNex.Kernel.ICircle;
                if (c == null) continue;
                if (GeometryUtil.IsPointInCircle(x, y, c.CenterX, c.CenterY, margin)) return f;
            }
            return null;
        }
        private List<IFigure> CandidatePins(List<IFigure> fs)
        {
            var ret = new List<IFigure>();
            foreach (var f in fs)
            {
                if (f.Category == 1000)
                {
                    if (_unEableConnectPinMap.ContainsKey(f.UniqueName)) continue;
                    ret.Add(f);
                }
                else if (f.Category == 4000)
                {
                    var schm = FindQueries.Schm(_design, f.UniqueName);
                    if (schm == null) continue;
                    // A category 4000 figure contributes the figure named by the first child id of
                    // its schematic record, not itself.
                    var owner = CircuitFindHelper.FindFigure(_design, schm.ChildIds.First().Key);
                    if (owner == null) continue;
                    ret.Add(owner);
                }
                else continue;
            }
            return ret;
        }
    }
}
