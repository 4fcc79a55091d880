// Written from its callers because no file of the tree held it: the row of the plant tree
// (CostDbFactoryPanel) and of the report tree (RealCostResultPanel). The tree lists bind a list of
// these: ID is the key field, ParentID the parent field, Category picks the state image.
using System.Collections.Generic;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public class ItemsTreeItem
    {
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string Name { get; set; }
        public int Category { get; set; }
    }

    public class TreeItems : List<ItemsTreeItem>
    {
    }
}
