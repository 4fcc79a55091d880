/*
 * Holds one row of the purchase cost grid, pairing cost code and note values with the source part
 * row they describe. Every value is a string. The constructor assigns each argument unchanged,
 * with no parsing, trimming or checks, so null or empty arguments pass straight through to the
 * properties. The sInternalNumber argument is stored as TalrimexCode.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    using WiringSystem.Model;

    /// <summary>
    /// 구매 가격 DB (DBGrid) 컬럼 관리를 위한 클래스
    /// </summary>
    public class CostDBGridItem
    {
        /// <summary>
        /// Set from the constructor's sInternalNumber parameter, not from a parameter with a
        /// matching name.
        /// </summary>
        public string TalrimexCode { get; set; }
        /// <summary>
        /// Three code and note pairs are kept: unsuffixed, B and H. Each is set from the scostCode
        /// and scostNote parameter with the same suffix.
        /// </summary>
        public string CostCode { get; set; }
        public string CostNote { get; set; }
        public string CostCodeB { get; set; }
        public string CostNoteB { get; set; }
        public string CostCodeH { get; set; }
        public string CostNoteH { get; set; }
        public string DBCategory { get; set; }

        // 원본 Row Data
        public string ID { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerNumber { get; set; }
        public string OEMNumber { get; set; }
        public string Weight { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// The parameter order differs from the property order: row data first, then the three cost
        /// pairs, then the category. All fifteen parameters are strings, so swapped arguments still
        /// compile and are stored in the wrong properties.
        /// </summary>
        public CostDBGridItem(string sID,
                              string sInternalNumber,
                              string sDescription,
                              string sManufacturer,
                              string sManufacturerNumber,
                              string sOEMNumber,
                              string sWeight,
                              string sUnit,
                              string scostCode,
                              string scostNote,
                              string scostCodeB,
                              string scostNoteB,
                              string scostCodeH,
                              string scostNoteH,
                              string sDBCategory)
        {
            this.TalrimexCode = sInternalNumber;
            this.CostCode = scostCode;
            this.CostNote = scostNote;
            this.CostCodeB = scostCodeB;
            this.CostNoteB = scostNoteB;
            this.CostCodeH = scostCodeH;
            this.CostNoteH = scostNoteH;
            this.DBCategory = sDBCategory;

            this.ID = sID;
            this.Description = sDescription;
            this.Manufacturer = sManufacturer;
            this.ManufacturerNumber = sManufacturerNumber;
            this.OEMNumber = sOEMNumber;
            this.Weight = sWeight;
            this.Unit = sUnit;
        }
    }    
}
