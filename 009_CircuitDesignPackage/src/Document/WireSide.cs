/*
 * Holds five string values behind plain get/set properties. The constructor starts each at an
 * empty string, so reads return "" rather than null until something is assigned.
 */
namespace CircuitDesignPackage.Document
{
    public class WireSide
    {
        private string _connLoc;
        private string _pinId;
        private string _pinPlt;
        private string _jointId;
        private string _jointType;

        public WireSide()
        {
            _connLoc = "";
            _pinId = "";
            _pinPlt = "";
            _jointId = "";
            _jointType = "";
        }

        /// <summary>
        /// Setters store whatever is passed, including null, with no trimming or validation; the
        /// same holds for the four properties below.
        /// </summary>
        public string ConnLoc
        {
            get { return _connLoc; }
            set { _connLoc = value; }
        }
        public string PinId
        {
            get { return _pinId;}
            set { _pinId = value; }
        }
        public string PinPlt
        {
            get { return _pinPlt; }
            set { _pinPlt = value; }
        }
        public string JointId
        {
            get { return _jointId;}
            set { _jointId = value; }
        }
        public string JointType
        {
            get { return _jointType; }
            set { _jointType = value; }
        }
    }
}
