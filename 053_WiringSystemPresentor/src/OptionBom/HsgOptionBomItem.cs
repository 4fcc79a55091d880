/*
 * Row of an option BOM with cost, quantity, location and circuit columns. Both constructors start
 * every string at empty and every number at zero, so nothing is null. The parameterized one then
 * fills only number, option, name, category, code and figure id, leaving the other columns for
 * later assignment.
 */
namespace WiringSystem.Presentor.OptionBom
{
    public class HsgOptionBomItem
    {
        /// <summary>
        /// The int category goes into IntCategory, and the string Category stays empty. id becomes
        /// FigureID, and name is stored as given, unlike HsgItem, which derives its name.
        /// </summary>
        public HsgOptionBomItem(int no ,string option, string name,int category,string id,string talrimexCode)
        {
            No = no;
            Option = option;
            Category = "";
            CostCode = "";
            CostCodeB = "";
            CostCodeH = "";
            VenCode = "";
            Qty = 0;
            Location = "";
            ProductName = "";
            PinNo = 0;
            Circuit = "";
            Note = "";
            Name = name;
            IntCategory = category;
            CostNote = "";
            CostNoteB = "";
            CostNoteH = "";
            TalrimexCode = talrimexCode;
            FigureID = id;
        }
        public HsgOptionBomItem()
        {
            No = 0;
            Option = "";
            Category = "";
            CostCode = "";
            CostCodeB = "";
            CostCodeH = "";
            VenCode = "";
            Qty = 0;
            Location = "";
            ProductName = "";
            PinNo = 0;
            Circuit = "";
            Note = "";
            Name = "";
            IntCategory = 0;
            CostNote = "";
            CostNoteB = "";
            CostNoteH = "";
            TalrimexCode = "";
            FigureID = "";
        }
        public int No { get; set; }
        public string Option { get; set; }
        public string Category { get; set; }
        public string CostCode { get; set; }
        public string CostCodeB { get; set; }
        public string CostCodeH { get; set; }
        public string VenCode { get; set; }
        /// <summary>
        /// Qty is a double and PinNo an int, while the cost and code columns are strings.
        /// </summary>
        public double Qty { get; set; }
        public string Location { get; set; }
        public string ProductName { get; set; }
        public int PinNo { get; set; }
        public string Circuit { get; set; }
        public string Note { get; set; }
        public string Name { get; set; }
        public int IntCategory { get; set; }
        public string CostNote { get; set; }
        public string CostNoteB { get; set; }
        public string CostNoteH { get; set; }
        public string TalrimexCode { get; set; }
        public string FigureID { get; set; }
    }
}
