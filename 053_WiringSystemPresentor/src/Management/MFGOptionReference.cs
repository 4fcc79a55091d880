using System.Windows.Forms;

using MongoRepository;

using WiringSystem.Model;

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// ELSE is listed after the named categories, so its numeric value follows theirs.
    /// The full names and their numbers (from 1, so that 0 means "not found" in
    /// DesignDataExcelInput.getCat) are those of the second copy in OptionCategory.cs; the short
    /// names stand for the same categories (OptionRefTable: reg, han, enk, ene, mis, bdy, myr, frm).
    /// </summary>
    public enum OptionCategory
    {
        REGION = 1, HANDLE = 2, ENG_K = 3, ENG_E = 4, MISSION = 5, BODY = 6, M_YEAR = 7, FRAME = 8,

        REG = REGION, HAN = HANDLE, ENK = ENG_K, MIS = MISSION, BDY = BODY, MYR = M_YEAR, FRM = FRAME,

        ELSE = 9,
    }

    public class MFGOptionReference : Entity
    {
        /// <summary>
        /// Category starts as REG, and CategoryStr is left null.
        /// </summary>
        public MFGOptionReference()
        {
            OptCode = "";
            RefCode = "";
            Category = OptionCategory.REG;
            Description = "";
        }

        // Option Code
        public string OptCode { get; set; }
        
        // Category
        public OptionCategory Category { get; set; }

        /// <summary>
        /// CategoryStr is kept separately from Category, so nothing here keeps the two in step.
        /// </summary>
        public string CategoryStr { get; set; }

        // Option Description
        public string Description { get; set; }

        public string RefCode { get; set; }
    }

    public class OptionRefTable
    {
        /// <summary>
        /// Holds one string per category for a part number; ene has no matching OptionCategory
        /// value.
        /// </summary>
        public OptionRefTable()
        {
            pNo = "";
            reg = "";
            han = "";
            enk = "";
            ene = "";
            mis = "";
            bdy = "";
            myr = "";
            frm = "";
        }

        public string pNo { get; set; }
        public string reg { get; set; }
        public string han { get; set; }
        public string enk { get; set; }
        public string ene { get; set; }
        public string mis { get; set; }
        public string bdy { get; set; }
        public string myr { get; set; }
        public string frm { get; set; }

    }
}
