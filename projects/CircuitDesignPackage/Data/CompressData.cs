// Written from its callers because no file of the tree held it: a crimp (compress) record of a
// terminal, the wire material and cross-section it takes. The library editor's material choosers
// (008 ui_material, CompressUI/ui_material) list the MaterialCombi values; the DRARIREL wiring table
// (070 WiringTable) finds a record by Material and CSA and copies its crimp heights, insulation
// heights and widths (left and right side, each with its tolerance) into the wiring table's row.
// Members are those the callers use.
namespace CircuitDesignPackage.Data
{
    public class CompressData
    {
        public CompressData()
        {
            Material = string.Empty;
            CSA = string.Empty;
            MaterialCombi = string.Empty;
        }

        /// <summary>The wire material the crimp takes.</summary>
        public string Material { get; set; }

        /// <summary>The wire cross-section the crimp takes, as text.</summary>
        public string CSA { get; set; }

        /// <summary>The material combination the crimp is listed under.</summary>
        public string MaterialCombi { get; set; }

        // The crimp specification as the wiring table shows it (ReportData keeps the same names
        // as text): crimp height and insulation crimp height of the left (L) and right (R) side,
        // each with its tolerance (_TOR), and the minimum and maximum crimp width (W) and
        // insulation width (I) of each side.
        public string LHEIGHT { get; set; } = string.Empty;
        public string LHEIGHT_TOR { get; set; } = string.Empty;
        public string LINSULATION { get; set; } = string.Empty;
        public string LINSULATION_TOR { get; set; } = string.Empty;
        public string RHEIGHT { get; set; } = string.Empty;
        public string RHEIGHT_TOR { get; set; } = string.Empty;
        public string RINSULATION { get; set; } = string.Empty;
        public string RINSULATION_TOR { get; set; } = string.Empty;
        public string LWMIN { get; set; } = string.Empty;
        public string LWMAX { get; set; } = string.Empty;
        public string LIMIN { get; set; } = string.Empty;
        public string LIMAX { get; set; } = string.Empty;
        public string RWMIN { get; set; } = string.Empty;
        public string RWMAX { get; set; } = string.Empty;
        public string RIMIN { get; set; } = string.Empty;
        public string RIMAX { get; set; } = string.Empty;
    }
}
