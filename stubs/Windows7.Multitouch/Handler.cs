// Stand-in for Windows7.Multitouch (not the real library): Handler and the digitizer capabilities, written from the calls this project makes.
using System;
using System.Windows.Forms;

namespace Windows7.Multitouch
{
    /// <summary>Base of the touch handlers; one handler is attached to one control.</summary>
    public abstract class Handler
    {
        private static readonly DigitizerCapabilitiesInfo s_digitizerCapabilities = new DigitizerCapabilitiesInfo();

        protected Handler(Control control)
        {
            if (control == null)
                throw new ArgumentNullException(nameof(control));
            Control = control;
        }

        /// <summary>The control the handler listens on.</summary>
        public Control Control { get; private set; }

        /// <summary>What the touch digitizer of this machine can do.</summary>
        public static DigitizerCapabilitiesInfo DigitizerCapabilities
        {
            get { return s_digitizerCapabilities; }
        }
    }

    /// <summary>
    /// Capabilities of the touch digitizer. No touch digitizer is reachable here, so the
    /// machine is reported as not multi-touch ready.
    /// </summary>
    public sealed class DigitizerCapabilitiesInfo
    {
        internal DigitizerCapabilitiesInfo()
        {
        }

        public bool IsMultiTouchReady
        {
            get { return false; }
        }
    }
}
