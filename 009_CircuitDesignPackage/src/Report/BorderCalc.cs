/*
 * Grows a template past its minimum size just enough for connector content to fit inside the
 * borders, using allowances from SymbolDrawingSize. The private helpers count how many fixed steps
 * reach a coordinate and return the count through a ref argument.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Report
{
    public static class BorderCalc
    {                                  
        /// <summary>
        /// With the current constants, minWidth 70 leaves 70 - 2*2 = 66 usable. A connWidth of 80
        /// overflows by 14 and gives 84, while any connWidth up to 66 returns 70 unchanged.
        /// </summary>
        public static double CSTemplateWidth(double minWidth, double connWidth)
        {
            double tmplWidth = minWidth;
            double borderSide = SymbolDrawingSize.BorderSideTor * 2;
            double realBorderWidth = tmplWidth - borderSide;
            double overWidth = 0;

            if (realBorderWidth < connWidth)
            {
                overWidth = connWidth - realBorderWidth;
            }

            tmplWidth = tmplWidth + overWidth;
            if (tmplWidth < minWidth) tmplWidth = minWidth;

            return tmplWidth;
        }
        /// <summary>
        /// Usable height subtracts BorderInterval three times and BorderSideTor twice: 90 - 14 - 7
        /// - 4 = 65, so a connHeight of 70 yields 95.
        /// </summary>
        public static double CSTemplateHeight(double minHeight, double connHeight)
        {
            double tmplHeight = minHeight;
            double innerBorder = SymbolDrawingSize.BorderInterval * 2;
            double outerBorder = SymbolDrawingSize.BorderInterval;
            double borderSide = SymbolDrawingSize.BorderSideTor * 2;
            double realBorderHeight = tmplHeight - innerBorder - outerBorder - borderSide;
            double overHeight = 0;

            if (realBorderHeight < connHeight)
            {
                overHeight = connHeight - realBorderHeight;
            }

            tmplHeight = tmplHeight + overHeight;
            if (tmplHeight < minHeight) tmplHeight = minHeight;

            return tmplHeight;
        }
        /// <summary>
        /// Raises ratio until stdCoord * ratio reaches plugCoord; for example, 70 and 150 starting
        /// from ratio 1 end at 3. stdCoord must be positive for the recursion to end.
        /// </summary>
        private static void RecursiveWidth(double stdCoord, double plugCoord, ref int ratio)
        {
            double calcPt = stdCoord * ratio;

            if (calcPt < plugCoord)
            {
                ratio = ratio + 1;
                RecursiveWidth(stdCoord, plugCoord, ref ratio);
            }
        }

        /// <summary>
        /// The first step ends at initCoord and later ones are stdCoord apart: initCoord 2.3,
        /// stdCoord 1.6 and plugCoord 5, starting from ratio 1, end at 3.
        /// </summary>
        private static void RecursiveHeight(double initCoord, double stdCoord, double plugCoord, ref int ratio)
        {
            double calcPt = 0;

            if (ratio == 1)
                calcPt = initCoord;
            else
                calcPt = initCoord + stdCoord * (ratio - 1);

            if (calcPt < plugCoord)
            {
                ratio = ratio + 1;
                RecursiveHeight(initCoord, stdCoord, plugCoord, ref ratio);
            }
        }
    }
}
