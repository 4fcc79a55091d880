/*
 * Row object for a design review grid, holding pin-level values of a location as strings. Each
 * value lives in a public s-prefixed field wrapped by a matching property, so writing either one
 * changes the same value.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace WiringSystem.Presentor.Library_UI_UserControl
{
    public class DesignReviewGridmaster
    {
        /// <summary>
        /// These fields are public alongside their properties, so code that binds by property and
        /// code that touches the fields directly see the same data.
        /// </summary>
        public string sID;
        public string sLocation;
        public string sPinNumber;
        public string sPinName;
        public string sDiameter;
        public string sPlating;
        public string sSpecialWire;
        public string sWireType;

        public string ID
        {
            get { return sID; }
            set { sID = value; }
        }
        public string Location
        {
            get { return sLocation; }
            set { sLocation = value; }
        }
        public string PinNumber
        {
            get { return sPinNumber; }
            set { sPinNumber = value; }
        }
        public string PinName
        {
            get { return sPinName; }
            set { sPinName = value; }
        }
        public string Diameter
        {
            get { return sDiameter; }
            set { sDiameter = value; }
        }
        public string Plating
        {
            get { return sPlating; }
            set { sPlating = value; }
        }
        public string SpecialWire
        {
            get { return sSpecialWire;}
            set { sSpecialWire = value;}
        }
        public string WireType
        {
            get { return sWireType; }
            set { sWireType = value; }
        }
        /// <summary>
        /// The parameters share the fields' names, so the body must assign through this. Without
        /// it, each parameter would be assigned to itself and the fields would stay null. Values,
        /// including null, are stored without checks.
        /// </summary>
        public DesignReviewGridmaster(
            string sID,
            string sLocation,
            string sPinNumber,
            string sPinName,
            string sDiameter,
            string sPlating,
            string sSpecialWire,
            string sWireType)
        {
            this.sID = sID;
            this.sLocation = sLocation;
            this.sPinNumber = sPinNumber;
            this.sPinName = sPinName;
            this.sDiameter = sDiameter;
            this.sPlating = sPlating;
            this.sSpecialWire = sSpecialWire;
            this.sWireType = sWireType;
          
        }
    }
}
