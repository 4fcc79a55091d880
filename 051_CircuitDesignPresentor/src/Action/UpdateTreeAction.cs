/*
 * Refreshes the design's object tree and the project's share tree according to three flags and the
 * active module. Execute and undo run the same Update, so the trees are refreshed both when a
 * change is done and when it is undone.
 */
using System;
using GuiLabs.Undo;
using Lemonade;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.EntityHistoryManager; (no file declares this namespace)
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Action
{
    public class UpdateTreeAction : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private readonly IProject _project;
        private readonly bool _regenDesignTree;
        private readonly bool _regenShareTree;
        private readonly bool _refreshShareTree;
        public UpdateTreeAction(ICircuitDesign design, bool regenDesignTree, bool regenShareTree, bool refreshShareTree)
        {
            _design = design;
            // The project is read from the design, so this constructor needs a non-null design.
            _project = design.Project;
            _regenDesignTree = regenDesignTree;
            _regenShareTree = regenShareTree;
            _refreshShareTree = refreshShareTree;
        }

        public UpdateTreeAction(IProject project, ICircuitDesign design, bool regenDesignTree, bool regenShareTree, bool refreshShareTree)
        {
            _design = design;
            _project = project;
            _regenDesignTree = regenDesignTree;
            _regenShareTree = regenShareTree;
            _refreshShareTree = refreshShareTree;
        }

        /// <summary>
        /// Copies the three flags from an UpdateRequireTreeAction.
        /// </summary>
        public UpdateTreeAction(ICircuitDesign design, UpdateRequireTreeAction urta) :
            this(design, urta.RegenDesignTree, urta.RegenShareTree, urta.RefreshShareTree)
        {
        }

        /// <summary>
        /// Leaves the design null and the other two flags false, so only the share tree is
        /// regenerated and the design-tree steps are skipped.
        /// </summary>
        public UpdateTreeAction(IProject project)
        {
            _regenShareTree = true;
            _project = project;
        }

        protected override void ExecuteCore()
        {
            Update();
        }

        protected override void UnExecuteCore()
        {
            Update();
        }

        /// <summary>
        /// The null checks on the design and on both trees let the project-only constructor, and
        /// designs without an object tree, pass through.
        /// </summary>
        private void Update()
        {
            //Optimize the code: execute this action if and only if one of these variables is true!
            if (!_regenDesignTree && !_regenShareTree && !_refreshShareTree)
                return;

            #region **Model TreeView - Top Corner, Common Info-TreeView
            // Which object tree is refreshed depends on the active module. In Mfg, the refresh
            // is skipped here when the share tree is also regenerated, because that step below
            // refreshes the same tree.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Logic.ToString())
            {
                // In Logic the design tree is refreshed whenever it is requested, whatever the
                // share-tree flags say.
                if (_design != null && _regenDesignTree)
                {
                    if (_design.ObjectTree != null)
                        _design.ObjectTree.Refresh(CommPackage.Apps.Logic);
                }
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                if (_design != null && _regenDesignTree && !_regenShareTree)
                {
                    if (_design.ObjectTree != null)
                        _design.ObjectTree.Refresh(CommPackage.Apps.Mfg);
                }
            }
            #endregion

            //Get the data source of share-tree.
            EntityManager connMgr = _project.ShareConnMgrFromMemory;

            #region **Regenerate the ShareTree. 
            // Example: flags false, true, true in Mfg with a design skip the refresh above,
            // refresh the Mfg object tree and the share tree here, and skip the activation below.
            if (_regenShareTree)
            {
                #region **Update the model tree in the part of Routing module operation. (Model TreeView - Bottom Corner, TreeView-Routing).
                // Regenerating the share tree also refreshes the design's Mfg object tree.
                if (_design != null)
                {
                    if (_design.ObjectTree != null)
                        _design.ObjectTree.Refresh(CommPackage.Apps.Mfg);
                }
                #endregion
                #region **Update the share tree.
                if (_project.ShareTree != null)
                    _project.ShareTree.Refresh();
                #endregion
            }
            #endregion

            //For ShareTree.
            #region **Only refresh share tree node.
            if (!_regenShareTree && _refreshShareTree)
            {
                // The lighter step, used only when no regeneration happened; it activates the
                // share tree for the design with the project's share connection manager.
                if (_project.ShareTree != null)
                    _project.ShareTree.Activate(_design, connMgr, true);
            }
            #endregion
        }
    }
}
