/*
 * Wire part adding cross-section area, outside diameter and allowable current as numbers, and
 * gauge, material and contact resistance as strings, all zero or empty by default.
 */
using System;
using NetDataPkg.NewLibData;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Wire : Part
    {
        public Wire()
        {
            CrossSectionArea = 0;
            AmericanWireGage = "";
            OutsideDiameter = 0;
            Material = "";
            AllowableCurrent = 0;
            ContactResistance = "";
        }

        /// <summary>
        /// Copies the six wire fields after the implicit Part constructor runs, so the copy has a
        /// new id and default common fields such as PartNumber and Color rather than the source's.
        /// </summary>
        public Wire(Wire wr)
        {
            CrossSectionArea = wr.CrossSectionArea;
            AmericanWireGage = wr.AmericanWireGage;
            OutsideDiameter = wr.OutsideDiameter;
            Material = wr.Material;
            AllowableCurrent = wr.AllowableCurrent;
            ContactResistance = wr.ContactResistance;
        }

        #region Attribute
        public double CrossSectionArea { get; set; }
        public string AmericanWireGage { get; set; }
        public double OutsideDiameter { get; set; }
        public string Material { get; set; }
        public double AllowableCurrent { get; set; }
        public string ContactResistance { get; set; }
        #endregion

    }
}
