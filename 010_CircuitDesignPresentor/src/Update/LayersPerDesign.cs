/*
 * Groups four ILayer references and one double. Each is a plain get/set property with no checks,
 * so any of them may be null or replaced at any time.
 */
using ZenbeNex;

namespace CircuitDesignPresentor.Update
{
    public class LayersPerDesign
    {
        private ILayer _annoLyr;
        public ILayer AnnoLyr
        {
            get { return _annoLyr; }
            set { _annoLyr = value; }
        }

        private ILayer _symLyr;
        public ILayer SymLyr
        {
            get { return _symLyr; }
            set { _symLyr = value; }
        }

        private ILayer _segLyr;
        public ILayer SegLyr
        {
            get { return _segLyr; }
            set { _segLyr = value; }
        }

        private ILayer _pinLyr;
        public ILayer PinLyr
        {
            get { return _pinLyr; }
            set { _pinLyr = value; }
        }

        /// <summary>
        /// Stored as given; NetSegmentUpdator below computes its own tolerance instead of reading
        /// this value.
        /// </summary>
        private double _tor;
        public double Tor
        {
            get { return _tor; }
            set { _tor = value; }
        }
    }
}
