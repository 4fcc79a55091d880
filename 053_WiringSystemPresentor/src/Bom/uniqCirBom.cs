/*
 * Holds one circuit BOM line tagged with four identifying strings, with all values kept as text.
 */
namespace WiringSystem.Presentor.Bom
{
    public class uniqCirBom
    {
        public string prjCode { get; set; }
        public string grpCode { get; set; }
        public string uniqueid { get; set; }
        public string cir_no { get; set; }
        public string Category { get; set; }
        public string InternalNumber { get; set; }
        public string QTY { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Takes the four identifying values as given, null included, and starts the remaining
        /// fields as empty strings.
        /// </summary>
        public uniqCirBom(string _prj, string _grp, string _uniq, string _cir)
        {
            this.prjCode = _prj;
            this.grpCode = _grp;
            this.uniqueid = _uniq;
            this.cir_no = _cir;
            Category = ""; ;
            InternalNumber = "";
            QTY = "";
            Unit = "";
        }

        /// <summary>
        /// Sets every field to an empty string, so an object built this way holds no null until a
        /// caller assigns one.
        /// </summary>
        public uniqCirBom()
        {
            prjCode = "";
            grpCode = "";
            uniqueid = "";
            cir_no = "";
            Category = ""; ;
            InternalNumber = "";
            QTY = "";
            Unit = "";
        }

     }

}
