/*
 * Holds numeric figures for one named item: an overall cost and bundle length, plus values grouped
 * under Conn_, Wire_ and Tml_ prefixes; it contains no logic.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public class TopologyItemData
    {
        public string Item { get; set; }
        public double Cost { get; set; }
        public double BundleLen { get; set; }

        public double Conn_End { get; set; }
        public double Conn_Inline { get; set; }
        public double Conn_Weight { get; set; }
        public double Conn_Cost { get; set; }

        public double Wire_General { get; set; }
        public double Wire_Special { get; set; }
        public double Wire_Len { get; set; }
        public double Wire_Weight { get; set; }
        public double Wire_Cost { get; set; }

        public double Tml_General { get; set; }
        public double Tml_Earth { get; set; }
        public double Tml_Joint { get; set; }
        public double Tml_Weight { get; set; }
        public double Tml_Cost { get; set; }

        /// <summary>
        /// Leaves Item null and every number at 0; callers fill values through the setters.
        /// </summary>
        public TopologyItemData()
        {
            
        }
}
}
