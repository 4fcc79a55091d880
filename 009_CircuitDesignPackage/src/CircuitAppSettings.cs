/*
 * Process-wide mutable defaults for grid spacing, drawing scales and radii, plus four auto-route
 * and wire-move flags; every member is static, so a change made anywhere is seen by all later
 * readers.
 */
namespace CircuitDesignPackage
{
    public static class CircuitAppSettings
    {
        public static double Grid = 2.0;
        public static double MinGrid = 1.0;
        public static double PlateScale = 1.5;
        public static double PinScale = 1.0;
        public static double TextScale = 0.5;
        public static double TextMargin = 0.1;
        public static double PinPixelRadius = 5.0;
        public static double SpliceRadius = 0.5;
        public static double SplicePinRadius = 0.2;
        public static double JackCornerScale = 0.25;

        public static bool OnAutoRoute { get; set; }
        public static bool EnableAutoRoute { get; set; }
        public static bool OnceExecutedAutoRoute { get; set; }
        public static bool OnceExecutedWireBodyMove { get; set; }
    }
}
