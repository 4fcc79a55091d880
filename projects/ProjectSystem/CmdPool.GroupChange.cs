// Written from its caller because no file of the tree held it: the group-change button of the MFG
// sub mini toolbar (PackageEditor.barButtonItemGroupChange, on SubGuiHelper.Sub_Minitoolbar) calls
// OnGroupChange with that toolbar. The button puts the selection into a group, which the pool runs
// as its "Group" command (DrawingCmdMgr.subGroupping, registered by PackageEditor); the toolbar is
// closed first.
using DevExpress.XtraBars.Ribbon;

namespace ProjectSystem
{
    public partial class CmdPool
    {
        public bool OnGroupChange(RibbonMiniToolbar toolbar)
        {
            if (toolbar != null) toolbar.Hide();
            ExcuteCommand command = GetCommand("Group");
            return command != null && command();
        }
    }
}
