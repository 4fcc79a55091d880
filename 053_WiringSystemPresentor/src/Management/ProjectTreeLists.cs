/*
 * Supplies a DevExpress TreeList in virtual mode from a binding list of flat project rows. Each
 * ProjectTreeItem holds its own ID and a ParentID. The list answers the tree's cell reads and
 * edits by switching on the column caption, which maps five captions onto the item's properties.
 * Category and Tag are carried on the item but are not read or written by these callbacks.
 */
using System;
using System.Data.OleDb;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace WiringSystem.Presentor.Management
{
    public class ProjectTreeItem
    {

        public ProjectTreeItem()
        {
            
        }
        /// <summary>
        /// Copies each argument straight into its property with no checks, so null or duplicate IDs
        /// pass through.
        /// </summary>
        public ProjectTreeItem(string id, string name, string desc, string type, string parentId, string category, object tag)
        {
            ID = id;
            Name = name;
            Description = desc;
            Type= type; 
            ParentID = parentId;
            Category = category;
            Tag = tag;
             
        }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentID { get; set; }
        public string Type { get; set; } 
        public string Category { get; set; }
        public object Tag { get; set; }
    }
    public class ProjectTreeLists : BindingList<ProjectTreeItem>, TreeList.IVirtualTreeListData
    {
        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            ProjectTreeItem infoItem = info.Node as ProjectTreeItem; 
        }
        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // info.Node must be a ProjectTreeItem: the as-cast yields null for any other node, and
            // the switch below then throws on the property read. Captions match case-sensitively,
            // and a caption outside the five cases leaves CellData as it was.
            ProjectTreeItem item = info.Node as ProjectTreeItem;
            switch (info.Column.Caption)
            {
                case "Name":
                    info.CellData = item.Name;
                    break;
                case "Description":
                    info.CellData = item.Description;
                    break;
                case "ID":
                    info.CellData = item.ID;
                    break;
                case "ParentID":
                    info.CellData = item.ParentID;
                    break;
                case "Type":
                    info.CellData = item.Type;
                    break;
            }
        }
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // The (string) casts throw InvalidCastException when the editor returns a non-string
            // value such as a number; a null value is stored as null.
            ProjectTreeItem item = info.Node as ProjectTreeItem;
            switch (info.Column.Caption)
            {
                case "Name":
                    item.Name = (string)info.NewCellData;
                    break;
                case "Description":
                    item.Description = (string)info.NewCellData;
                    break;
                case "ID":
                    item.ID = (string)info.NewCellData;
                    break;
                case "ParentID":
                    item.ParentID = (string)info.NewCellData;
                    break;
                case "Type":
                    item.Type = (string)info.NewCellData;
                    break;
            }
        }
    }  
}
