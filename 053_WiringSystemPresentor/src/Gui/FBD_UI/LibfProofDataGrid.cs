/*
 * Holds a numbered record with type and option text and a bool flag, copied unchanged from the
 * constructor's arguments; the properties stay settable afterwards.
 */
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class LibfProofDataGrid
    {
        public int Number { get; set; }
        public string Type { get; set; }
        public string Option { get; set; }
        public bool ApplyItem { get; set; }

        public LibfProofDataGrid(int sNumber, string sType, string sOption, bool sApplyItem)
        {
            Number = sNumber;
            Type = sType;
            Option = sOption;
            ApplyItem = sApplyItem;
        }
    }
}
