/*
 * Decides whether a new pin may be placed on a selected device figure and where to put it. Extract
 * rejects a selection that already contains a pin (category 1000 or 4000). It also rejects one
 * where a category 2000 figure is selected together with one of its own schematic children.
 * Otherwise it returns the first category 2000 or 3000 figure, paired with the click location
 * snapped to the sheet grid.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Etc
{
    public class PinCreatableParentFilter
    {
        private readonly ICircuitDesign _design;
        public PinCreatableParentFilter(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// Returns null for a null list, a rejected selection, or a list with no 2000/3000 figure.
        /// </summary>
        public Pair<IFigure, PointD> Extract(List<IFigure> fs , PointD loc)
        {
            if(fs == null)
                return null;

            if(ExistPin(fs))
                return null;

            if(!IsConnectableDeviceEdge(fs))
                return null;

            foreach (var figure in fs)
            {
                if (figure.Category == 2000 || figure.Category == 3000)
                {
                    // Each axis snaps to its own grid step, X to GridStepX and Y to GridStepY.
                    var snapX = GeometryUtil.SnapToGrid(loc.X , _design.Sheet.GridStepX);
                    var snapY = GeometryUtil.SnapToGrid(loc.Y, _design.Sheet.GridStepY);
                    return new Pair<IFigure, PointD>(figure,new PointD(snapX,snapY));
                }
            }

            return null;
        }

        /// <summary>
        /// Stops at the first pin-like figure it meets; an empty list gives false.
        /// </summary>
        public bool ExistPin(List<IFigure> fs)
        {
            foreach (var figure in fs)
            {
                if (figure.Category == 1000 || figure.Category == 4000)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsConnectableDeviceEdge(List<IFigure> fs)
        {
            // Duplicate UniqueNames are skipped before the category check, so a repeated figure is
            // counted once.
            var figureMap = new Dictionary<string, IFigure>();
            var schematics = new List<SchmConn>();

            foreach (var figure in fs)
            {
                //1.장치선비교 -> 장치선 추가
                if (figureMap.ContainsKey(figure.UniqueName))
                    continue;

                figureMap.Add(figure.UniqueName, figure);

                //2.선택된 item들 중 센서심볼 추출출
                if (figure.Category == 2000)
                {
                    var schmConn = FindQueries.Schm(_design, figure.UniqueName);
                    if (schmConn == null)
                        continue;

                    schematics.Add(schmConn);
                }
            }

            // Returns false if any child id of a selected category 2000 figure's connection is
            // also in the selection. An empty selection, or one with no such overlap, gives true.
            foreach (var schematic in schematics)
            {
                foreach (var childId in schematic.ChildIds)
                {
                    if (figureMap.ContainsKey(childId.Key))
                        return false;
                }
            }

            return true;
        }
    }
}
