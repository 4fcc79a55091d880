using System;
using WiringSystem.Model;


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class MBom
    {
        public string Type { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Description { get; set; }
        public string Qty { get; set; }
        public string Dim { get; set; }

        /// <summary>
        /// Every property starts as an empty string rather than null, so display or concatenation
        /// code can read any field before it is set.
        /// </summary>
        public MBom()
        {
            Type = "";
            InternalNumber = "";
            ManufacturerNumber = "";
            Description = "";
            Qty = "";
            Dim = "";
        }

    }
    /// <summary>
    /// Per-circuit detail row; all four fields are text and likewise start empty.
    /// </summary>
    public class MBomSub 
    {
        public string cir_no { get; set; }
        public string sq { get; set; }
        public string color { get; set; }
        public string a_dim {get;set; }

        public MBomSub()
        {
            cir_no = "";
            sq = "";
            color = "";
            a_dim = "";
        }
    }
}
