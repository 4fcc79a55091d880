// Written from its callers because no file of the tree held it in this assembly
// (CircuitDesignPresentor.Gui.MFG.Component.ClipInfo is its relative in another assembly): what
// the clip dialogs (Insert_Clip, InsertClipForm) collect and CreateClipTool, FBDClipCreation and
// FBDHelper turn into a clip figure. HoldDirection is "Up", "Down", "Side" or empty.
namespace WiringSystem.Presentor
{
    /// <summary>
    /// Plain data holder for one clip; every string property starts empty rather than null, so
    /// callers can compare or concatenate without null checks.
    /// </summary>
    public class ClipInfo
    {
        public ClipInfo()
        {
            InternalNumber = "";
            ManufacturerNumber = "";
            TALDAVEXPartNumber = "";
            Option = "";
            SectionCode = "";
            ClipType = "";
            ImageId = "";
            ClipCode = "";
            HoldDirection = "";
        }

        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string TALDAVEXPartNumber { get; set; }
        public string Option { get; set; }
        public string SectionCode { get; set; }
        public string ClipType { get; set; }
        public string ImageId { get; set; }
        public string ClipCode { get; set; }
        public string HoldDirection { get; set; }
    }
}
