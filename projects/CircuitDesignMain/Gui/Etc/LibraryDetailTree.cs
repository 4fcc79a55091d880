// Written from its callers because no file of the tree held it: the property tree of a library part
// that the part editors (PnlPartStandardInfo, PnlWireStandardInfo) and the revision view (ucRevision)
// create in their designers. It is a tree list; the context-menu handlers of PropertyTreeEvent cast the
// clicked tree to it and reach the library editor through Manager (its GUI holds the data view).
using CircuitDesignPackage.Data;
using DevExpress.XtraTreeList;

namespace CircuitDesignMain.Gui.Etc
{
    public class LibraryDetailTree : TreeList
    {
        /// <summary>The library editor's manager whose part this tree shows; set by the panel that hosts the tree.</summary>
        public LibraryManager Manager { get; set; }

        /// <summary>Shows the part's data again after an input box changed it (PnlWireStandardInfo):
        /// the rows are built anew from the data, as the panel builds them when it shows a part.</summary>
        public void Refresh(LibraryInfo data)
        {
            if (data == null || data.LibBase == null) return;
            DataSource = CircuitDesignPresentor.Helper.Library.PropertyTreeData.GetTreeListData(data, data.LibBase.Type, true);
            ExpandAll();
        }

        /// <summary>Opens the cavity branch of the part (the row "CavityData@" + part id) so that added
        /// cavity rows show (PropertyTreeEvent's cavity commands).</summary>
        public void CavityExpand(string partId)
        {
            var node = FindNodeByFieldValue("ID", "CavityData@" + partId);
            if (node != null) node.Expanded = true;
        }
    }
}
