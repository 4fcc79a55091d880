/*
 * Holds fixed drawing thresholds, the font heights 2.0 and 4.0 and a 40.0 arc sweep angle, as
 * read-only static properties.
 */
namespace ZenbeNex.View
{
    public class GraphicsDefine
    {
        private const double DRAWABLE_MAX_FONTHEIGHT = 4.0;
        private const double MIN_ALLOW_FONTHEIGHT = 2.0;
        private const double MIN_DRAWABLE_ARC_ANGLE = 40.0;

        #region Constructors

        /// <summary>
        /// The private constructor prevents instances; only the static properties are reached.
        /// </summary>
        private GraphicsDefine()
        {
        }

        #endregion

        public static double MinAllowFontHeight
        {
            get { return MIN_ALLOW_FONTHEIGHT; }
        }

        public static double DrawableMaxFontHeight
        {
            get { return DRAWABLE_MAX_FONTHEIGHT; }
        }

        public static double MinDrawableArcSweepAngle
        {
            get
            {
                return MIN_DRAWABLE_ARC_ANGLE;
            }
        }
    }
}
