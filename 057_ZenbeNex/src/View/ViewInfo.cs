using System.Drawing;

namespace ZenbeNex.View
{
    /// <summary>
    /// Container for graphical parameters that used in drawing.
    /// </summary>
    public class ViewInfo
    {
        /// <summary>
        /// Holds the graphics, stroke and control size that a draw call reads.
        /// </summary>
        public Graphics RenderGraphics
        {
            get;
            set;
        }


        public Pen Stroke
        {
            get;
            set;
        }


        /// <summary>
        /// Control width and height are pixel sizes of the drawing surface.
        /// </summary>
        public int ControlWidth
        {
            get;
            set;
        }


        public int ControlHeight
        {
            get;
            set;
        }

    }
}
