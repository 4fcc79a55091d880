/*
 * Holds one bill-of-materials row as a plain bag of auto-properties with no logic or validation.
 * String properties stay null and numeric ones zero until a caller sets them, so readers must
 * handle unset values.
 */
using System;

namespace WiringSystem.Presentor.Bom
{
    public class BOMData
    {

        public string InternalNumber { get; set; }
        public double Dim { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        public string Work { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerNumber { get; set; }
        public string OEMNumber { get; set; }

        public double Dia { get; set; }
        public string Type { get; set; }
        public string MaterialType { get; set; }
        public int ItCode { get; set; }

        public double Weight { get; set; }
        public double g_Weight { get; set; }

        public string GroupNo { get; set; }
    }

}
