/*
 * Holds five string values together (Wire, Pin, Connector, EndLen, SubMat) as one plain mutable
 * record, with no behaviour beyond getting and setting them.
 */
namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class EndLengthData
    {
        /// <summary>
        /// Every field starts as null and there is no constructor, so each property reads null
        /// until it is assigned.
        /// </summary>
        private string _wire = null;
        private string _pin = null;
        private string _connector = null;
        private string _endLen = null;
        private string _subMat = null;

        public string Wire
        {
            get { return _wire; }
            set { _wire = value; }
        }
        public string Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }
        public string Connector
        {
            get { return _connector; }
            set { _connector = value; }
        }
        /// <summary>
        /// EndLen is kept as text: the setter stores any string as given, with no parsing or range
        /// check.
        /// </summary>
        public string EndLen
        {
            get { return _endLen; }
            set { _endLen = value; }
        }
        public string SubMat
        {
            get { return _subMat; }
            set { _subMat = value; }
        }
    }
}
