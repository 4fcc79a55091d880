/*
 * Refreshes the design object tree and the project share tree after an edit, as set by three flags
 * fixed at construction. Execute and undo both run the same Update, so the trees are rebuilt from
 * the current state in either direction rather than reverted. Which design-tree refresh happens
 * depends on the active module read from AccessConfigService.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CommPackage;
using GuiLabs.Undo;
using MongoDB.Bson;


namespace CircuitDesignPresentor.Action {
	public class UpdateTreeAction : AbstractAction {
		private readonly ICircuitDesign _design;
		private readonly IProject _project;
		private readonly bool _regenDesignTree;
		private readonly bool _regenShareTree;
		private readonly bool _refreshShareTree;

		public UpdateTreeAction(ICircuitDesign design, bool regenDesignTree, bool regenShareTree, bool refreshShareTree) {
			_design = design;
			_project = design.Project;
			_regenDesignTree = regenDesignTree;
			_regenShareTree = regenShareTree;
			_refreshShareTree = refreshShareTree;
		}
		public UpdateTreeAction(IProject project, ICircuitDesign design, bool regenDesignTree, bool regenShareTree, bool refreshShareTree) {
			_design = design;
			_project = project;
			_regenDesignTree = regenDesignTree;
			_regenShareTree = regenShareTree;
			_refreshShareTree = refreshShareTree;
		}
		public UpdateTreeAction(ICircuitDesign design, UpdateRequireTreeAction urta)
			: this(design, urta.RegenDesignTree, urta.RegenShareTree, urta.RefreshShareTree) {
		}
		/// <summary>
		/// Only the share-tree flag is set and the design stays null, so Update refreshes just the
		/// project's share tree.
		/// </summary>
		public UpdateTreeAction(IProject project) {
			_regenShareTree = true;
			_project = project;
		}
		protected override void ExecuteCore() {
			this.Update();
		}
		protected override void UnExecuteCore() {
			this.Update();
		}

		private void Update() {
			if (!_regenDesignTree && !_regenShareTree && !_refreshShareTree)
				return;

			if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Symbol.ToString()) {
				if ((_design != null) && _regenDesignTree) {
					if (_design.ObjectTree != null)
						_design.ObjectTree.Refresh(Apps.Symbol);
				}
			} else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Design.ToString()) {
				// In the Design module, a share-tree regeneration refreshes the design tree
				// further down, so this refresh is skipped to avoid doing it twice.
				if ((_design != null) && _regenDesignTree && !_regenShareTree) {
					if (_design.ObjectTree != null)
						_design.ObjectTree.Refresh(Apps.Design);
				}
			}
			
			EntityManager currentShareMgr = _project.ShareConnMgrFromMemory;
			if (_regenShareTree) {
				if (_design != null) {
					if (_design.ObjectTree != null)
						_design.ObjectTree.Refresh(Apps.Design);
				}

				if (_project.ShareTree != null)
					_project.ShareTree.Refresh();
			}

			// Activate runs only when no full share-tree regeneration happened; it receives the
			// share manager read before any refresh.
			if (!_regenShareTree && _refreshShareTree) {
				if (_project.ShareTree != null)
					_project.ShareTree.Activate(_design, currentShareMgr, true);
			}
		}
	}
}
