#region namespace

// using WiringSystem.Model.Original; (no file declares this namespace)

#endregion

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// One cost row: part number, description, unit, and Qty as a double, so fractional quantities
    /// are kept.
    /// </summary>
    public class MFGViewCSTData
    {
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public double Qty { get; set; }
        public MFGViewCSTData() { }
    }

    /// <summary>
    /// One per-circuit row; unlike MFGViewCSTData, Qty is a string here.
    /// </summary>
    public class MFGViewCIRBOMData
    {
        public string PartNumber { get; set; }
        public string Circuit { get; set; }
        public string Category { get; set; }
        public string InternalNumber { get; set; }
        public string Qty { get; set; }
        public string Unit { get; set; }
    }
}
