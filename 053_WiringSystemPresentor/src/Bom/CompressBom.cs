/*
 * Holds one row of seven string fields with no logic; Sqaure is used as named.
 */
namespace WiringSystem.Presentor.Bom
{
    public class CompressBom
    {
        public string Terminal { get; set; }
        public string WireInfo { get; set; }
        public string Sqaure { get; set; }

        public string InsMaterial { get; set; }
        public string PartNumber { get; set; }
        public string Circuit { get; set; }

        public string Connector { get; set; }

        /// <summary>
        /// Every field starts as an empty string, so a partly filled row never holds null.
        /// </summary>
        public CompressBom()
        {
            Terminal = "";
            WireInfo = "";
            Sqaure = "";
            InsMaterial = "";
            PartNumber = "";
            Circuit = "";
            Connector = "";
        }

    }
}
