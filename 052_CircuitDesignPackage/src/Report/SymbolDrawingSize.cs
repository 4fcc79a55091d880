/*
 * Supplies the page sizes, intervals and tolerances used to lay out plug symbols in a chart, and
 * sizes a template border around a connector. SymbolDrawingSize exposes its values as public
 * static fields that are not readonly, so an assignment anywhere changes every later layout in the
 * process. BorderCalc reads its tolerances and intervals from SymbolDrawingSize and enlarges a
 * minimum width or height just enough to fit a connector. PlugCollection, PlugPlacementInfo and
 * BorderInfo are holders that pair sizes, connector info and border locations.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Report
{
    public static class SymbolDrawingSize // Symbol Drawing For Chart
    {
        public static double CirHeight = 1.4;// FILL TYPE에 따른 회로수 변동으로 인해 기존의 OverHead에 키높이를 변경하여 줌.
        public static double 회로개수하나 = 1.6;// FILL TYPE에 따른 회로수 변동으로 인해 기존의 OverHead에 키높이를 변경하여 줌.
        public static double 회로개수두개 = 1.5;// FILL TYPE에 따른 회로수 변동으로 인해 기존의 OverHead에 키높이를 변경하여 줌.
        public static double CirInterval = 0.2;
        public static double TxtHeight = 2.8;
        public static double MinWidth = 70;
        public static double MinHeight = 90;

        /// <summary>
        /// Static initializers run in textual order, so this array takes MinWidth 70 and MinHeight
        /// 90 and gives the corners (0, 90), (70, 90), (70, 0), (0, 0). Reassigning MinWidth or
        /// MinHeight later does not update it.
        /// </summary>
        public static PointD[] StdBorderPt = new PointD[] { new PointD(0d, MinHeight), new PointD(MinWidth, MinHeight),
            new PointD(MinWidth, 0d), new PointD(0d, 0d) };

        public static double PageWidth = 1187.9829;
        public static double PageHeight = 842.126;
        public static double TemplateBorderInterval = 10;
        public static double PageBorderInterval = 6;
        public static double BorderInterval = 7;
        public static double NameInterval = 1.5;
        public static double TxtInterval = 2.7;
        public static double TxtInterval2 = 1.7;
        public static double StdOverFlowWidth = 30;//Border가 비정상적으로 너비가 길어질경우 최대 너비
        public static double OverHeadHeight = 2.3;
        public static double OverHeadInterval = 0.5;
        /// <summary>
        /// This field copies OverHeadHeight's value (2.3) once at type initialization and does not
        /// follow later changes to OverHeadHeight.
        /// </summary>
        public static double OverPinInitialHeight = OverHeadHeight;
        public static double OverCircuitInitialHeight = 2.8;
        public static double OverCircuitHeight = 1.6;

        public static double BorderSideTor = 2;
        public static double TxtTor = 5;
        public static double Tor = 6;
        public static double TemplateTor = 10;
        /// <summary>
        /// Evaluated once at initialization: 1187.9829 / 5 = 237.59658.
        /// </summary>
        public static double Remainder = PageWidth / 5;

        public static int CSOLT = 7;
        public static int CSText = 1;
    }

    public static class BorderCalc
    {
        /// <summary>
        /// The usable width is minWidth minus BorderSideTor on both sides. If the connector is
        /// wider, the border grows by the difference. For example, with minWidth 70 and connWidth
        /// 80, the usable width is 70 - 4 = 66, the difference is 14, and the result is 84. A
        /// connector that fits leaves the result at minWidth.
        /// </summary>
        public static double CSTemplateWidth(double minWidth, double connWidth)
        {
            double result = minWidth;

            //플러그 심볼이 Border에 겹치지 않는지 체크
            double tempCompX2 = SymbolDrawingSize.BorderSideTor * 2;
            double tempX = result - tempCompX2;
            double diffX = 0;

            if (tempX < connWidth)
            {
                diffX = connWidth - tempX;
            }
            result += diffX;

            //계산된 값이 기본보다 작다면 기본값을 사용한다.
            if (result < minWidth)
                result = minWidth;
            return result;
        }

        /// <summary>
        /// The usable height is minHeight minus three BorderIntervals and two BorderSideTors. For
        /// example, with minHeight 90 and connHeight 70, the usable height is 90 - 14 - 7 - 4 = 65,
        /// the border grows by 5, and the result is 95.
        /// </summary>
        public static double CSTemplateHeight(double minHeight, double connHeight)
        {
            double result = minHeight;

            //플러그 심볼이 Border에 겹치지 않는지 체크
            double tempCompY2 = SymbolDrawingSize.BorderInterval * 2;
            double tempCompY3 = SymbolDrawingSize.BorderInterval;
            double tempCompY4 = SymbolDrawingSize.BorderSideTor * 2;
            double tempY = result - tempCompY2 - tempCompY3 - tempCompY4;
            double diffY = 0;

            if (tempY < connHeight)
            {
                diffY = connHeight - tempY;
            }
            result += diffY;

            //계산된 값이 기본보다 작다면 기본값을 사용한다.
            if (result < minHeight)
                result = minHeight;

            return result;
        }

        /// <summary>
        /// Raises ratio until stdCoord * ratio reaches plugCoord. For example, with stdCoord 30,
        /// plugCoord 70 and a starting ratio of 1, the products are 30, 60 and 90, so ratio ends at
        /// 3. stdCoord must be positive for the recursion to end when plugCoord exceeds the first
        /// product.
        /// </summary>
        private static void RecursiveWidth(double stdCoord, double plugCoord, ref int ratio)
        {
            double computedWidth = stdCoord * ratio;
            if (computedWidth < plugCoord)
            {
                ratio++;
                RecursiveWidth(stdCoord, plugCoord, ref ratio);
            }
        }

        /// <summary>
        /// The first step covers initCoord, and each further step adds stdCoord. For example, with
        /// initCoord 2.8, stdCoord 1.6, plugCoord 5 and a starting ratio of 1, the heights are 2.8,
        /// 4.4 and 6.0, so ratio ends at 3.
        /// </summary>
        private static void RecursiveHeight(double initCoord, double stdCoord, double plugCoord, ref int ratio)
        {
            double computedHeight = 0;

            if (ratio == 1)
                computedHeight = initCoord;
            else
                computedHeight = initCoord + stdCoord * (ratio - 1);

            if (computedHeight < plugCoord)
            {
                ratio++;
                RecursiveHeight(initCoord, stdCoord, plugCoord, ref ratio);
            }
        }
    }

    public class PlugCollection
    {
        public double PlugWidth { get; set; }
        public double PlugHeight { get; set; }
        public double BorderWidth { get; set; }
        public double BorderHeight { get; set; }
        public SymbolDrawingConnInfo Pi { get; set; }

        public PlugCollection(double plugW, double plugH, double bw, double bh, SymbolDrawingConnInfo pi)
        {
            PlugWidth = plugW;
            PlugHeight = plugH;
            BorderWidth = bw;
            BorderHeight = bh;
            Pi = pi;
        }
    }

    public class PlugPlacementInfo
    {
        public BorderInfo Bi { get; set; }
        public BorderInfo OverBi { get; set; }
        public SymbolDrawingConnInfo Pi { get; set; }

        /// <summary>
        /// Creates an empty BorderInfo and SymbolDrawingConnInfo but leaves OverBi null; the
        /// two-argument constructor also leaves OverBi null.
        /// </summary>
        public PlugPlacementInfo()
        {
            Bi = new BorderInfo();
            Pi = new SymbolDrawingConnInfo();
        }

        public PlugPlacementInfo(BorderInfo bi, SymbolDrawingConnInfo pi)
        {
            Bi = bi;
            Pi = pi;
        }

        public PlugPlacementInfo(BorderInfo bi, BorderInfo overBi, SymbolDrawingConnInfo pi)
        {
            Bi = bi;
            OverBi = overBi;
            Pi = pi;
        }
    }

    public class BorderInfo
    {
        public Location BorderLoc { get; set; }

        public BorderInfo()
        {
            BorderLoc = new Location();
        }

        public BorderInfo(Location loc)
        {
            BorderLoc = loc;
        }
    }

}
