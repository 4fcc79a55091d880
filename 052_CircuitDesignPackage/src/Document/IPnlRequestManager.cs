/*
 * Exposes the request panel's state as settable properties. It holds a map of TreeListNode by
 * string key and binding lists of GroupRequest, including a list of such lists. It also holds the
 * current request, entity managers, a RequestDataList and figures.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace CircuitDesignPackage.Document {
    public interface IPnlRequestManager {
        /// <summary>
        /// Every member has a setter, so an implementer's lists and maps can be swapped wholesale
        /// by any holder.
        /// </summary>
        Dictionary<string, TreeListNode> treeNodes { get; set; }
        BindingList<GroupRequest> blRequest { get; set; }
        BindingList<GroupRequest> treeData { get; set; }
        GroupRequest currentUr { get; set; }
        BindingList<GroupRequest> fakeTreeData { get; set; }
        List<BindingList<GroupRequest>> groupBlRequest { get; set; }
        List<EntityManager> entities { get; set; }
        RequestDataList dataList { get; set; }
        List<IFigure> figureList { get; set; }
    }
}
