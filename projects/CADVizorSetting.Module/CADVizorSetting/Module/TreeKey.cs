// Written from its caller (028 Module/PnlSettingMgr.cs tl_MouseDown) because no file of the tree
// holds it: the keys of the setting tree's nodes that UiHelper.GetHitNodeKey returns. The values are
// those the 006 copy of the same handler tests (6 and 12 take the clicked node's name, 7 to 9 its
// parent's), which LeftTreeCxtMenuController (041) also switches on.
namespace CADVizorSetting.Module
{
    public enum TreeKey
    {
        Block = 6,
        BlockGroup = 7,
        BlockGroupSignal = 8,
        BlockGroupStatus = 9,
        BlockSignal = 12
    }
}
