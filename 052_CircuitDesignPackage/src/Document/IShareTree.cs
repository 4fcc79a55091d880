/*
 * Extends the object tree for shared entities. Activate binds it to a design with a
 * cacheSharedCvtyMgr, and enforceUpdate defaults to false. Nodes are enabled or disabled singly by
 * entity id or in batches of node objects.
 */
using CircuitDesignPackage.Entity;
using DevExpress.XtraTreeList.Nodes;
// using Lemonade.Drawing; (no file declares this namespace)
using System.Windows.Forms;

namespace CircuitDesignPackage.Document {
    public interface IShareTree : IObjectTree {        
        bool Activate(ICircuitDesign icd, EntityManager cacheSharedCvtyMgr, bool enforceUpdate = false);

        void EnableNode(string entityId);
        void UnableNode(string entityId);
        void EnableNodes(object[] nodes);
        void UnableNodes(object[] nodes);
        bool Enabled(object[] nodes);
        void Refresh();
    }
}
