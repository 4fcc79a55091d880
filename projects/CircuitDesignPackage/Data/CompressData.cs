// Written from its callers because no file of the tree held it: a crimp (compress) record of a
// terminal, the wire material and cross-section it takes. The library editor's material choosers
// (008 ui_material, CompressUI/ui_material) list the MaterialCombi values; the DRARIREL wiring table
// (070 WiringTable) finds a record by Material and CSA. Members are those the callers use.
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
    }
}
