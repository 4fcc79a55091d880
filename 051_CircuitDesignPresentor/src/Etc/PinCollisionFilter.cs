/*
 * Finds the pin figure that a point falls on. The first Extract tests the ghost circle of each
 * given pin id against the point and returns that pin's schematic-layer figure. The second Extract
 * builds candidate pins from mixed figures and returns the first whose centre lies within 15% of a
 * grid step of the point. Clear empties the map of pin names that CandidatePins skips.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Etc
{
    public class PinCollisionFilter
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Keyed by figure UniqueName; CandidatePins only checks whether a key exists and never
        /// reads the bool value.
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

        public IFigure Extract(List<string> pinIds , PointD collPoint)
        {
            if (pinIds == null) 
                return null;
            foreach (var pinId in pinIds)
            {
                // The hit test uses the controller's ghost figure as a circle, but the figure
                // returned is looked up again by id on the schematic layer.
                var pin = _design.Presentor.SelectionService.FigureControllers[pinId].GhostFigure;
                if (GeometryUtil.IsPointInCircle(collPoint.X, collPoint.Y, pin as ICircle))
                {
                    // The first matching id wins, so the order of pinIds decides which pin is
                    // returned when ghost circles overlap.
                    return CircuitFindHelper.FindFigure(_design, pinId, CircuitLayerCategory.Schematic);
                }
            }
            return null;
        }

        public IFigure Extract(List<IFigure> fs,double x , double y)
        {
            var cs = CandidatePins(fs);
            if (cs.Count == 0)
                return null;
            // The fixed radius ignores each pin's own circle size. For example, GridStepX 10 gives
            // a radius of 1.5, so the point must lie within 1.5 units of the pin centre.
            var radius = _design.Sheet.GridStepX * 0.15;
            foreach (var figure in cs)
            {
                var pinCircle = figure as ICircle;
                if (pinCircle == null) continue;
                // Candidates are tested in list order, and the first pin in range is returned even
                // if a later one is closer.
                if (GeometryUtil.IsPointInCircle(x, y, pinCircle.CenterX , pinCircle.CenterY, radius))
                    return figure;
            }
            return null;
        }

        private List<IFigure> CandidatePins(List<IFigure> fs)
        {
            var cs = new List<IFigure>();
            foreach (var figure in fs)
            {
                // Category 1000 figures are taken as pins directly, unless their name is in the
                // skip map.
                if (figure.Category == 1000)
                {
                    if(_unEableConnectPinMap.ContainsKey(figure.UniqueName))
                    {
                        continue;
                    }

                    cs.Add(figure);
                }
                else if (figure.Category == 4000)
                {
                    // A category 4000 figure is resolved through its schematic connection to its
                    // first child figure. ChildIds must not be empty here, because First throws on
                    // an empty sequence.
                    var symbol = FindQueries.Schm(_design,figure.UniqueName);
                    if(symbol == null)
                        continue;

                    var pin = CircuitFindHelper.FindFigure(_design, symbol.ChildIds.First().Key);
                    if(pin==null)
                        continue;

                    cs.Add(pin);
                }
                else
                {
                    continue;
                }
            }

            return cs;
        }
    }
}
