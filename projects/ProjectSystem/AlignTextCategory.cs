// Written from its callers because no file of the tree held it: CircuitUtilCmdMgr opens the text
// dialog (DialogUI DlgSinglelineText.UpdateUI) on an upper-right alignment for a text that has no
// align box. The alignment categories run 1 to 9, left to right and top to bottom (ZenbeNex
// FigureItemUtil.GetAlignBoxTextMoveVector), so the upper right is 3.
namespace ProjectSystem
{
    /// <summary>
    /// Alignment of a text in its align box, as the text dialog numbers it.
    /// </summary>
    public enum AlignTextCategory
    {
        UpperRight = 3,
    }
}
