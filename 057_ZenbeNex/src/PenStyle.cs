/*
 * Holds settable pen settings. A new instance has flat start and end caps, width 1.2f and a solid
 * dash; everything else is left at its type default.
 */
using System.Drawing.Drawing2D;

namespace ZenbeNex
{
    public class PenStyle
    {
        public PenStyle()
        {
            this.StartLineCap = LineCap.Flat;
            this.EndLineCap   = LineCap.Flat;
            this.Width        = 1.2f;
            this.DashStyle    = DashStyle.Solid;
        }

        public LineCap StartLineCap
        {
            get;
            set;
        }

        public LineCap EndLineCap
        {
            get;
            set;
        }

        /// <summary>
        /// Custom caps start null, since the constructor sets only the plain LineCap values.
        /// </summary>
        public CustomLineCap StartCustomLineCap
        {
            get;
            set;
        }

        public CustomLineCap EndCustomLineCap
        {
            get;
            set;
        }

        public DashStyle DashStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Neither color is set by the constructor, so both start as default(Color), with every
        /// component, alpha included, at zero.
        /// </summary>
        public System.Drawing.Color Color
        {
            get;
            set;
        }

        public System.Drawing.Color FillColor
        {
            get;
            set;
        }

        public float Width
        {
            get;
            set;
        }
    }
}
