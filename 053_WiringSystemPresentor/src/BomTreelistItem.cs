/*
 * Data holder for one node of a parent/child tree, linked to its parent through ParentID. Every
 * string starts out empty.
 */
namespace WiringSystem.Presentor
{
    public class BomTreelistItem
    {
        public BomTreelistItem()
        {
            ID = "";
            partnumber = "";
            Description = "";
            // An empty ParentID is the default, so a new item has no parent link until one is
            // assigned.
            ParentID = "";
            isBuild = false;
        }
        public string ID { get; set; }
        public string partnumber { get; set; }
        public string Description { get; set; }
        public string ParentID { get; set; }
        public bool isBuild { get; set; }
    }
}
