using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPackage.Document {
    /// <summary>
    /// Sets up tree nodes: icons, count captions and re-merging of cached nodes.
    /// </summary>
    public interface ITreeCompositor {
        object GetNodeObj(CVTreeNode node);
        bool SetSpecialImageIcon(TreeListNode node);
        /// <summary>
        /// split controls how child counts are shown in the parent caption.
        /// </summary>
        bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split);
        bool SetCountName(TreeListNode node, int count);

        // node cache needs to be disposed (or refreshed) and the cacheNode list will be regenerated.
        // returned tree controller may need to be updated to fit newly merged tree
        bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category);
        
        bool UseBestFitColumns();
    } // vizor specific
}
