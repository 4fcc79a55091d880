/*
 * Feeds a DevExpress TreeList in virtual mode from a binding list of flat wire rows linked by
 * ParentID. Cell reads and edits are routed by the column caption, and six captions map onto
 * WireTreeItem properties. RouteTreeItem extends the row with a parent wire name.
 */
using System.Data.OleDb;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
// using Lemonade.Geometry; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    public class WireTreeItem
    {
        /// <summary>
        /// Chains to the full constructor with six empty strings, so every mapped field starts
        /// empty and isRouted starts false; PairId and Wiretype stay null.
        /// </summary>
        public WireTreeItem() :
            this("", "", "", "", "", "")
        {
        }

        public WireTreeItem(string id, string name, string csa, string color, string mat, string parentId)
        {
            ID = id;
            WireName = name;
            CSA = csa;
            Color = color;
            Material = mat;
            ParentID = parentId; 
            isRouted = false;
        }

        public string ID { get; set; }
        public string ParentID { get; set; }
        public string WireName { get; set; }
        public string CSA { get; set; }
        public string Color { get; set; }
        public string Material { get; set; }
        public string PairId { get; set; }
        public string Wiretype { get; set; }

        public bool isRouted { get; set; }
    }

    public class RouteTreeItem : WireTreeItem
    {
        /// <summary>
        /// Implicitly runs the parameterless base constructor first, so CSA, Color and Material are
        /// empty and isRouted is false before ID, WireName and ParentID are overwritten;
        /// ParentWireName stays null.
        /// </summary>
        public RouteTreeItem(string id, string wireName ,string parentId )
        {
            ID = id;
            WireName = wireName;
            ParentID = parentId;
        }
        public string ParentWireName { get; set; }
    }
    public class WireTreeLists : BindingList<WireTreeItem>, TreeList.IVirtualTreeListData
    {
        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            WireTreeItem infoItem = info.Node as WireTreeItem;
        }
        protected override void InsertItem(int index, WireTreeItem item)
        {  
            
            base.InsertItem(index, item);
        }


        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Captions are matched case-sensitively, and NAME, CSA, COLOR and MAT are upper case
            // here, unlike the project tree's captions. An unmatched caption leaves CellData
            // unchanged, and PairId and Wiretype are never shown. A node that is not a
            // WireTreeItem gives null and throws below.
            WireTreeItem item = info.Node as WireTreeItem;
            switch (info.Column.Caption)
            {
                case "ID":
                    info.CellData = item.ID;
                    break;
                case "NAME":
                    info.CellData = item.WireName;
                    break;
                case "CSA":
                    info.CellData = item.CSA;
                    break;
                case "COLOR":
                    info.CellData = item.Color;
                    break;
                case "MAT":
                    info.CellData = item.Material;
                    break;
                case "ParentID":
                    info.CellData = item.ParentID;
                    break;
            }
        }
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // ToString accepts any value, so a number typed into the CSA column is stored as text
            // in the current culture's format, such as 2.5 or 2,5; a null NewCellData throws
            // NullReferenceException.
            WireTreeItem item = info.Node as WireTreeItem;
            switch (info.Column.Caption)
            {
                case "ID":
                    item.ID = ((object)info.NewCellData).ToString();
                    break;
                case "NAME":
                    item.WireName = ((object)info.NewCellData).ToString();
                    break;
                case "CSA":
                    item.CSA = ((object)info.NewCellData).ToString();
                    break;
                case "COLOR":
                    item.Color = ((object)info.NewCellData).ToString();
                    break;
                case "MAT":
                    item.Material = ((object)info.NewCellData).ToString();
                    break;
                case "ParentID":
                    item.ParentID = ((object)info.NewCellData).ToString();
                    break;
            }
        }
    }
    
}
