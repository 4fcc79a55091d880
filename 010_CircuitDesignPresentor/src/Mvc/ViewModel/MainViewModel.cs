/*
 * Switches the host between modules identified by InterfaceType. The static constructor registers
 * a resource provider and a type resolver in the default container once per process. Each instance
 * registers a module activator chosen by the main module's type name, plus locator, transition and
 * workspace services. A selection change goes through SetSelectedModuleType and
 * OnSelectedModuleTypeChanged, which saves or sets up the workspace, fetches the module from the
 * locator, caches it in Modules, restores the workspace, runs the optional initializer, and then
 * raises ModuleTransitionCompleted.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using CircuitDesignPresentor.Mvc.Services;
    using DevExpress.Mvvm;
    // using CircuitDesignPresentor.Command.Import; (no file declares this namespace)
    using CircuitDesignPresentor.Mvc.Helper;
    // using CircuitDesignPresentor.Tool.ImportTool.PartData.Mvc.Model; (no file declares this namespace)
    // using CircuitDesignPresentor.SelectionServiceEx; (no file declares this namespace)
    using MsgPack;
    // using ViewController; (no file declares this namespace)
    using CircuitDesignPackage;
    // using CircuitDesignPackage.Diagram; (no file declares this namespace)
    using CircuitDesignPackage.Document;
    // using CircuitDesignPackage.CircuitPin; (no file declares this namespace)
    using ZenbeNex;
    // using CircuitDesignManager; (no file declares this namespace)
    // using CircuitDesignManager.Connectors; (no file declares this namespace)
    // using CircuitDesignPackage.CircuitElementFigure; (no file declares this namespace)

    public class MainViewModel : ViewModelBase
    {
        static MainViewModel()
        {
            ServiceContainer.Default.RegisterService(new Services.ModuleResourceProvider());
            ServiceContainer.Default.RegisterService(new ModuleTypesResolver());
        }


        public MainViewModel(IMainModule mainModule)
            : base()
        {
            RegisterServices(mainModule);
            Modules = new Dictionary<string, object>();
        }

        /// <summary>
        /// The activator searches the main module's assembly under a namespace built from its type.
        /// A type named "CADVizorSetting.PnlSetting" in namespace "CADVizorSetting" gives
        /// "CADVizorSetting.Module". Main module types not listed here get no activator.
        /// </summary>
        private void RegisterServices(IMainModule mainModule)
        {
            Type mainModuleType = mainModule.GetType();
            if (mainModuleType.ToString() == "CADVizorSetting.PnlSetting")
            {
                ServiceContainer.RegisterService(new Services.ModuleActivator(mainModuleType.Assembly, 
                    mainModuleType.Namespace + ".Module"));
            }else if (mainModuleType.ToString() == "CircuitDesignMain.Gui.Editor.Library.UI.FrmPart")
            {
                ServiceContainer.RegisterService(new Services.ModuleActivator(mainModuleType.Assembly, 
                    mainModuleType.Namespace + ".Mvc"));
            }else if (mainModuleType.ToString() == "CircuitDesignMain.Gui.Editor.Library.UI.Mvc.PnlPartMgr")
            {
                ServiceContainer.RegisterService(new Services.ModuleActivator(mainModuleType.Assembly, 
                    mainModuleType.Namespace + ".Input"));
            }
            else if (mainModuleType.ToString() == "CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC.ucPartdata")
            {
                ServiceContainer.RegisterService(new Services.ModuleActivator(mainModuleType.Assembly,
                    mainModuleType.Namespace));
            }
            
            // These three services are registered for every main module type, whether or not an
            // activator was registered above.
            ServiceContainer.RegisterService(new Services.ModuleLocator(ServiceContainer));
            ServiceContainer.RegisterService(new Services.TransitionService(mainModule));
            ServiceContainer.RegisterService(new Services.WorkspaceService(mainModule));
        }


        private InterfaceType selectedInterfaceType;

        #region notification event
        public event EventHandler ModuleAdded;
        public event EventHandler ModuleRemoved;
        public event EventHandler ModuleTransitionCompleted;
        #endregion

        public delegate void ModuleInitializeMethod(object module);

        public virtual object SelectedModule { get; set; }
        
        public Dictionary<string, object> Modules { get; set; }

        /// <summary>
        /// Setting this property only stores the value; it starts no transition and does not change
        /// the workspace or SelectedModule.
        /// </summary>
        public InterfaceType SelectedInterfaceType
        {
            get { return selectedInterfaceType; }
            set
            {
                selectedInterfaceType = value;
            }
        }

        /// <summary>
        /// False when the requested type is already selected, which matches the early return in
        /// SetSelectedModuleType.
        /// </summary>
        public bool CanSelectModule(InterfaceType interfaceType)
        {
            return SelectedInterfaceType != interfaceType;
        }

        /// <summary>
        /// The app is passed as the data argument, so the module is fetched through GetModule(type,
        /// viewModel) with the app as its view model.
        /// </summary>
        public void SelectModule(InterfaceType interfaceType, IApp app)
        {
            SelectModule(interfaceType, null, app);
        }

        public void SelectModule(InterfaceType interfaceType, ModuleInitializeMethod initialize, object data = null)
        {
            SetSelectedModuleType(interfaceType, initialize, data);
        }

        public void SetSelectedModuleType(InterfaceType interfaceType, ModuleInitializeMethod initialize, object data = null)
        {
            // Reselecting the current type does nothing; otherwise the previous type is captured
            // before the field changes so the old workspace can be saved.
            if (SelectedInterfaceType == interfaceType) return;
            InterfaceType prevType = SelectedInterfaceType;
            selectedInterfaceType = interfaceType;
            OnSelectedModuleTypeChanged(prevType, initialize, data);
        }

        public object GetModule(InterfaceType type)
        {
            return this.GetService<IModuleLocator>().GetModule(type);
        }

        public object GetModule(InterfaceType type, object viewModel)
        {
            return this.GetService<IModuleLocator>().GetModule(type, viewModel);
        }

        public string GetModuleName(InterfaceType type)
        {
            return this.GetService<IModuleTypesResolver>().GetName(type);
        }

        protected virtual void OnSelectedModuleTypeChanged(InterfaceType oldType, ModuleInitializeMethod newModuleInitialize, object data = null)
        {
            ITransitionService transitionService = this.GetService<ITransitionService>();
            // The transition is animated only when both the old and the new type are known, so the
            // first selection from Unknown is not animated.
            using (transitionService.EnterTransition(SelectedInterfaceType != InterfaceType.Unknown && oldType != InterfaceType.Unknown))
            {
                IWorkspaceService ws = this.GetService<IWorkspaceService>();
                IModuleTypesResolver resolver = this.GetService<IModuleTypesResolver>();
                // The first selection sets up the default workspace; each later one saves the
                // outgoing module's workspace under its resolved name.
                if (oldType == InterfaceType.Unknown)
                    ws.SetupDefaultWorkspace();
                else ws.SaveWorkspace(resolver.GetName(oldType));

                SelectedModule = data == null ? GetModule(SelectedInterfaceType) : GetModule(selectedInterfaceType, data);
                #region DevExpress gridview didn't work well in UC.But that's all right with Window Form.

                if (SelectedInterfaceType != InterfaceType.Unknown)
                {
                    if (SelectedModule != null)
                    {
                        // Only the first module fetched for each type name is cached, and later
                        // fetches do not replace it.
                        if (!(Modules.ContainsKey(selectedInterfaceType.ToString())))
                            Modules.Add(selectedInterfaceType.ToString(), SelectedModule);
                    }

                    ws.RestoreWorkspace(resolver.GetName(SelectedInterfaceType));
                }
                #endregion
                // The initializer runs inside the transition scope and only when a module was
                // found.
                if (SelectedModule != null && newModuleInitialize != null)
                    newModuleInitialize(SelectedModule);

            }
            // Raised after the transition scope is disposed, with the new module as sender, which
            // can be null.
            if (ModuleTransitionCompleted != null) ModuleTransitionCompleted(SelectedModule, EventArgs.Empty);
        }

        /// <summary>
        /// Raises ModuleRemoved for the old module before the new module gets its view model
        /// attached and ModuleAdded is raised.
        /// </summary>
        protected virtual void OnSelectedModuleChanged(object oldModule)
        {
            if (oldModule != null)
            {
                if (ModuleRemoved != null)
                {
                    ModuleRemoved(oldModule, EventArgs.Empty);
                }
            }

            if (SelectedModule != null)
            {
                ViewModelHelper.EnsureModuleViewModel(SelectedModule, this, null);
                if (ModuleAdded != null)
                {
                    ModuleAdded(SelectedModule, EventArgs.Empty);
                }
            }
        }

    }
}
