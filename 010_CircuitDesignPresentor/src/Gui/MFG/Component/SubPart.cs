// using ADOAccess.Model; (no file declares this namespace)
// using CircuitDesignPresentor.Resource.I18n; (no file declares this namespace)
// using Lemonade.L3Object.IO; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Holds one sub-part record as text fields plus a numeric quantity. Every property is a bare
    /// get/set over its backing field, with no checks on the value.
    /// </summary>
    public class SubPart
    {
        private string _SubType;
        public string SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }

        private string _PartNo;
        public string PartNo
        {
            get { return _PartNo; }
            set { _PartNo = value; }
        }

        
        private string _Manufacturer;
        public string Manufacturer
        {
            get { return _Manufacturer; }
            set { _Manufacturer = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Stored as a double, so a quantity can be fractional, such as 0.5.
        /// </summary>
        private double _Qty;
        public double Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        private string _Opt;
        public string Opt
        {
            get { return _Opt; }
            set { _Opt = value; }
        }

        private string _LibraryId;
        public string LibraryId
        {
            get { return _LibraryId; }
            set { _LibraryId = value; }
        }

        private string _UniqueName;
        public string UniqueName
        {
            get { return _UniqueName; }
            set { _UniqueName = value; }
        }

        /// <summary>
        /// Sets every text field to an empty string rather than null and the quantity to 1, so code
        /// reading a new instance needs no null checks.
        /// </summary>
        public SubPart()
        {
            this.SubType = string.Empty;
            this.PartNo = string.Empty;
            this.Manufacturer = string.Empty;
            this.Description = string.Empty;
            this.Opt = string.Empty;
            this.LibraryId = string.Empty;
            this.UniqueName = string.Empty;
            this.Qty = 1;
        }

        /// <summary>
        /// Copies the seven text fields from ori. A null ori throws NullReferenceException at the
        /// first read.
        /// </summary>
        public SubPart(SubPart ori)
        {
            this.SubType = ori.SubType;
            this.PartNo = ori.PartNo;
            this.Manufacturer = ori.Manufacturer;
            this.Description = ori.Description;
            this.Opt = ori.Opt;
            this.LibraryId = ori.LibraryId;
            this.UniqueName = ori.UniqueName;
            // Qty is not taken from ori, so a copy of a part with Qty 3 starts at 1.
            this.Qty = 1;
        }
    }
}
