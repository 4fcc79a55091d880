/*
 * Orders WireInputData entries by cavity number and, on ties, by how low each cavity's drawn
 * figures reach on the Others manufacturing layer. Sort has the shape of a Comparison delegate, so
 * it can be passed to List.Sort; each tie looks up both cavities in the design and scans their
 * figures.
 */
using System;

using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Mfg;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using NLog;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Misc
{
    public class WireInputDataSorter
    {
        private readonly ICircuitDesign _design = null;
        private readonly ILayer _lyr = null;

        public WireInputDataSorter(ICircuitDesign design)
        {
            _design = design;
            _lyr = AppHelper.GetLayer(design, MfgLayerCategory.Others.ToString());
        }

        /// <summary>
        /// 캐비티 번호 > Row bottom 으로 체크 (캐비티 1, 2 순으로 하기 위해)
        /// </summary>
        public int Sort(WireInputData wid1, WireInputData wid2)
        {
            // A cavity number that does not parse becomes 0, so it sorts before cavity 1.
            int cav1 = 0;
            int cav2 = 0;
            int.TryParse(wid1.CavityNum, out cav1);
            int.TryParse(wid2.CavityNum, out cav2);

            int temp = cav1.CompareTo(cav2);
            if (temp == 0)
            {
                SchmConn cs1 = FindQueries.Schm(_design, wid1.CavityId);
                SchmConn cs2 = FindQueries.Schm(_design, wid2.CavityId);

                double rowBottomY1 = RowBottomY(cs1);
                double rowBottomY2 = RowBottomY(cs2);

                // A higher bottom Y sorts first: with bottoms of 20 and 5, wid1 comes before wid2.
                if (rowBottomY1 > rowBottomY2)
                    return -1;
                else if (rowBottomY1 < rowBottomY2)
                    return 1;
                else
                    return 0;
            }
            else
            {
                return temp;
            }
        }

        /// <summary>
        /// 캐비티의 가장 아랫부분 Y 좌표를 찾는다.
        /// </summary>
        private double RowBottomY(SchmConn cavityS)
        {
            // A missing cavity, or one without matches, yields MaxValue, so among equal cavity
            // numbers it sorts ahead of any cavity that has figures.
            if (cavityS == null) return double.MaxValue;
            if (cavityS.MatchIds.Count == 0) return double.MaxValue;

            double y = double.MaxValue;
            // Only compound figures whose first child is a rectangle count. y is the smallest Y1
            // among them and stays MaxValue if none qualify.
            foreach (string xid in cavityS.MatchIds.Keys)
            {
                CompoundFigure f = _lyr.FindFigure(xid) as CompoundFigure;
                if (f == null || f.Figures.Count == 0) continue;

                IRect d = f.Figures[0] as IRect;
                if (d == null) continue;

                y = Math.Min(y, d.Y1);
            }

            return y;
        }
    }
}
