/*
 * Collects a wire's name, cross section area, color, material, diameter, option and internal
 * number from a WireList, or uses defaults of empty strings and zeros.
 */
namespace WiringSystem.Presentor.Management
{
    public class WireProp
    {
        public WireProp()
        {
            WireName = "";
            CSA = 0;
            Color = "";
            Material = "";
            diameter = 0;
            option = "";
            internalNumber = "";
        }

        /// <summary>
        /// The names differ from the source: CSA comes from CrossSectionAreaVal, diameter from
        /// OutsideDiaMeter and option from OptionExpression. The values are read once, so later
        /// changes to w do not show here.
        /// </summary>
        public WireProp(WireList w)
        {
            WireName = w.WireName;
            CSA = w.CrossSectionAreaVal;
            Color = w.Color;
            Material = w.Material;
            diameter = w.OutsideDiaMeter;
            option = w.OptionExpression;
            internalNumber = w.InternalNumber;
        }

        public string WireName
        {
            get;
            set;
        }

        public double CSA
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }

        public string Material
        {
            get;
            set;
        }

        public double diameter
        {
            get;
            set;
        }

        public string option
        {
            get;
            set;
        }

        public string internalNumber
        {
            get;
            set;
        }
    }
}
