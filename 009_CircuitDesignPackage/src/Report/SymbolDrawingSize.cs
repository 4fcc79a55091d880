/*
 * Layout sizes shared by report drawing. They are public static fields that are not readonly, so
 * any code may change them and every reader sees the change.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Report
{
    public static class SymbolDrawingSize
    {
        public static double CirHeight = 1.4;
        public static double 회로개수하나 = 1.6;
        public static double 회로개수두개 = 1.5;
        public static double CirInterval = 0.2;

        public static double TxtHeight = 2.8;

        public static double MinWidth = 70;
        public static double MinHeight = 90;

        /// <summary>
        /// Built once during type initialization from MinWidth and MinHeight, which must stay
        /// declared above it to be read as 70 and 90; later changes to either do not move these
        /// corner points.
        /// </summary>
        public static PointD[] StdBorderPt = new PointD[] { new PointD(0, MinHeight), new PointD(MinWidth, MinHeight), new PointD(MinWidth, 0), new PointD(0, 0) };

        public static double PageWidth = 1187.9829;
        public static double PageHeight = 842.126;

        public static double TemplateBorderInterval = 10;
        public static double PageBorderInterval = 6;
        public static double BorderInterval = 7;
        public static double NameInterval = 1.5;
        public static double TxtInterval = 2.7;
        public static double TxtInterval2 = 1.7;

        public static double StdOverFlowWidth = 30;

        public static double OverHeadHeight = 2.3;
        public static double OverHeadInterval = 0.5;
        public static double OverPinInitialHeight = 2.3;
        public static double OverCircuitInitialHeight = 2.8;
        public static double OverCircuitHeight = 1.6;

        /// <summary>
        /// CSTemplateWidth and CSTemplateHeight each subtract this twice from the template's
        /// minimum size.
        /// </summary>
        public static double BorderSideTor = 2;
        public static double TxtTor = 5;
        public static double Tor = 6;
        public static double TemplateTor = 10;

        /// <summary>
        /// Also computed once from PageWidth at initialization, about 237.6 with the value above,
        /// and not updated if PageWidth later changes.
        /// </summary>
        public static double Remainder = PageWidth / 5;

        public static int CSOLT = 7;
        public static int CSText = 1;
    }
}
