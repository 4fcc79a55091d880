/*
 * Holds ten input values for one wire: nine strings and the integer AdjLen. The parameterless
 * constructor sets every string to empty, AdjLen to 0 and Direction to "◁". The copy constructor
 * copies all ten values, and Equals compares them field by field.
 */
namespace CircuitDesignPackage.Misc
{
    public class WireInputData
    {
        string _cavityId;
        public string CavityId
        {
            get { return _cavityId; }
            set { _cavityId = value; }
        }

        string _cavityNum;
        public string CavityNum
        {
            get { return _cavityNum; }
            set { _cavityNum = value; }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        string _optionExpression;
        public string OptionExpression
        {
            get { return _optionExpression; }
            set { _optionExpression = value; }
        }

        string _material;
        public string Material
        {
            get { return _material; }
            set { _material = value; }
        }

        string _csa;
        public string Csa
        {
            get { return _csa; }
            set { _csa = value; }
        }

        string _color;
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        int _adjLen;
        public int AdjLen
        {
            get { return _adjLen; }
            set { _adjLen = value; }
        }

        string _direction;
        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        string _wireId;
        public string WireId
        {
            get { return _wireId; }
            set { _wireId = value; }
        }

        /// <summary>
        /// Every string starts empty rather than null, so Equals can call Equals on each string
        /// field of an instance built here without a null check.
        /// </summary>
        public WireInputData()
        {
            CavityId = string.Empty;
            CavityNum = string.Empty;
            Name = string.Empty;
            Material = string.Empty;
            Csa = string.Empty;
            Color = string.Empty;
            OptionExpression = string.Empty;
            AdjLen = 0;
            Direction = "◁";
            WireId = string.Empty;
        }

        /// <summary>
        /// Copies the ten values one by one; any null in the source is passed on unchanged.
        /// </summary>
        public WireInputData(WireInputData wid)
        {
            CavityId = wid.CavityId;
            CavityNum = wid.CavityNum;
            Name = wid.Name;
            Material = wid.Material;
            Csa = wid.Csa;
            Color = wid.Color;
            OptionExpression = wid.OptionExpression;
            AdjLen = wid.AdjLen;
            Direction = wid.Direction;
            WireId = wid.WireId;
        }

        /// <summary>
        /// Returns false for null or for an argument that is not a WireInputData. Otherwise it
        /// compares all ten fields in order with ordinal string equality and stops at the first
        /// difference; two freshly constructed instances are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wid = obj as WireInputData;
            if (wid == null) return false;
            if (!(CavityId.Equals(wid.CavityId))) return false;
            if (!(CavityNum.Equals(wid.CavityNum))) return false;
            if (!(Name.Equals(wid.Name))) return false;
            if (!(OptionExpression.Equals(wid.OptionExpression))) return false;
            if (!(Material.Equals(wid.Material))) return false;
            if (!(Csa.Equals(wid.Csa))) return false;
            if (!(Color.Equals(wid.Color))) return false;
            if (!(AdjLen.Equals(wid.AdjLen))) return false;
            if (!(Direction.Equals(wid.Direction))) return false;
            if (!(WireId.Equals(wid.WireId))) return false;

            return true;
        }
    }
}
