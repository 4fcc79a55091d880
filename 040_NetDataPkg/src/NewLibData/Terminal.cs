/*
 * Terminal part adding series, plating material, a cross-section area range, a strip value and a
 * wire number, defaulted to empty strings, zero and a new range.
 */
using System;
using NetDataPkg.NewLibData;
using WiringSystem.Model.Foundation;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Terminal : Part
    {
        public Terminal()
        {
            Series = "";
            PlatingMaterial = "";
            CrossSectionAreaRange = new ValueRange();
            Strip = 0;
            WireNumber = "";
        }

        /// <summary>
        /// Copies only the five terminal fields; Part's parameterless constructor runs first, so
        /// Id, PartNumber and the other common fields get defaults, not the source's values.
        /// </summary>
        public Terminal(Terminal tml)
        {
            Series = tml.Series;
            PlatingMaterial = tml.PlatingMaterial;
            CrossSectionAreaRange = tml.CrossSectionAreaRange;
            Strip = tml.Strip;
            WireNumber = tml.WireNumber;
        }

        #region Attribute
        public string Series { get; set; }
        public string PlatingMaterial { get; set; }
        public ValueRange CrossSectionAreaRange { get; set; }
        public double Strip { get; set; }
        public string WireNumber { get; set; }
        #endregion

    }
}
