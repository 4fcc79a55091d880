/*
 * Holds one record that pairs Asis and Tobe values for length and thickness, plus a type and a
 * Tobe pin name, all set together by the constructor.
 */
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class LibPinLengthOptDataGrid
    {
        public string Type { get; set; }
        public double AsisLength { get; set; }
        public double TobeLength { get; set; }
        public double AsisThickness { get; set; }
        public double TobeThickness { get; set; }
        public string TobePinName { get; set; }

        /// <summary>
        /// Each argument is copied unchanged to its property, and nothing checks the Tobe values
        /// against the Asis values.
        /// </summary>
        public LibPinLengthOptDataGrid(string sType, double sAsisLength, double sTobeLength, 
            double sAsisThickness, double sTobeThickness, string sTobePinName)
        {
            Type = sType;
            AsisLength = sAsisLength;
            TobeLength = sTobeLength;
            AsisThickness = sAsisThickness;
            TobeThickness = sTobeThickness;
            TobePinName = sTobePinName;
        }
    }
}
