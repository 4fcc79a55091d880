/*
 * Holds one record of text and numeric values in public settable properties. A single constructor
 * sets all nine at once, copying its arguments in order.
 */
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class LibCircuitTestPinVerificationDataGrid
    {
        public string Type { get; set; }
        public string Series { get; set; }
        public string Contact { get; set; }
        /// <summary>
        /// The four double values are stored as given. Nothing checks their range or how they
        /// relate to each other, so negative or NaN values pass through.
        /// </summary>
        public double PinLength { get; set; }
        public double PinInsertLength { get; set; }
        public double MarginLength { get; set; }
        public double PinThickness { get; set; }
        public string ApplyPin { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// Arguments map by position, so swapping two double arguments at a call site still
        /// compiles and stores the values in the wrong properties.
        /// </summary>
        public LibCircuitTestPinVerificationDataGrid(string sType, string sSeries, 
            string sContact, double sPinLength, double sPinInsertLength, 
            double sMarginLength, double sPinThickness, string sApplyPin, string sNote)
        {
            Type = sType;
            Series = sSeries;
            Contact = sContact;
            PinLength = sPinLength;
            PinInsertLength = sPinInsertLength;
            MarginLength = sMarginLength;
            PinThickness = sPinThickness;
            ApplyPin = sApplyPin;
            Note = sNote;
        }
    }
}
