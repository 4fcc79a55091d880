// Stand-in for Windows7.Multitouch (not the real library): GestureHandler and GestureEventArgs, written from the calls this project makes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Windows7.Multitouch
{
    /// <summary>
    /// Gesture events of a control. There is no touch input here, so none of the events is
    /// ever raised; handlers can still be attached.
    /// </summary>
    public class GestureHandler : Handler
    {
        public GestureHandler(Control control)
            : base(control)
        {
        }

        public event EventHandler<GestureEventArgs> PanBegin;
        public event EventHandler<GestureEventArgs> Pan;
        public event EventHandler<GestureEventArgs> PanEnd;
        public event EventHandler<GestureEventArgs> Zoom;
        public event EventHandler<GestureEventArgs> TwoFingerTap;
    }

    /// <summary>Data of one gesture step.</summary>
    public class GestureEventArgs : EventArgs
    {
        public GestureEventArgs(Point location, double zoomFactor)
        {
            Location = location;
            ZoomFactor = zoomFactor;
        }

        /// <summary>Where the gesture happens, in client coordinates of the control.</summary>
        public Point Location { get; private set; }

        /// <summary>Zoom ratio against the previous zoom step.</summary>
        public double ZoomFactor { get; private set; }
    }
}
