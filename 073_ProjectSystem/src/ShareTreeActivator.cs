/*
 * Makes sure a design has its object tree and its project has a share tree, then activates the
 * share tree for that design. The object tree is built only when missing. The share tree is built
 * when missing or when the refresh flag is set; on refresh, the container's controls are replaced
 * with the new tree's GUI.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using System.Xml.XPath;
using ZenbeNex;
// using ZenbeNex.Core; (no file declares this namespace)
using ZenbeNex.Kernel;
// using ZenbeNex.Primitives; (no file declares this namespace)
// using ZenbeNex.Math; (no file declares this namespace)
using ZenbeNex.View;
using MongoDB.Driver;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Libraries; (no file declares this namespace)
// using CircuitDesignPackage.Query; (no file declares this namespace)


namespace ProjectSystem
{
    class ShareTreeActivator : IProjectAction
    {
        readonly AboveApp _app;
        readonly ICircuitDesign _icd;
        readonly CacheProjectManager _cpm;
        bool _refreshShareTree = false;

        public ShareTreeActivator(AboveApp app, ICircuitDesign icd, CacheProjectManager cpm, bool refreshShareTree = false)
        {
            _app = app;
            _icd = icd;
            _cpm = cpm;
            _refreshShareTree = refreshShareTree;
        }

        public bool Do()
        {
            // With no design or no project there is nothing to activate, so false is returned.
            if (_icd == null) return false;
            if (_icd.Project == null) return false;

            if (_icd.ObjectTree == null)
                _icd.ObjectTree = TreeFactory.CreateDesignTree(_icd, _app.Guis.ObjectTreeImgList, _cpm);

            if (_icd.Project.ShareTree == null || _refreshShareTree)
            {
                if (_icd.Project.ShareTree != null) _icd.Project.ShareTree = null;
                _icd.Project.ShareTree = TreeFactory.CreateShareTree(_icd.Project, _app.Guis.ShareTreeImgList, _cpm);
            }

            // The container is rebuilt only on refresh, so a share tree that already existed keeps
            // its current GUI in place.
            if (_refreshShareTree && _icd.Project.ShareTree != null)
            {
                _app.Guis.ShareTreeContainer.Controls.Clear();
                _app.Guis.ShareTreeContainer.Controls.Add(_icd.Project.ShareTree.TreeGui);
            }

            _icd.Project.ShareTree.Activate(_icd, null, false);

            return true;
        }
    }
}
