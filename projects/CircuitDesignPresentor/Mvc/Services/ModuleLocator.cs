// Written from its caller because no file of the tree holds it: MainViewModel registers it with
// its service container and asks it for the module of each InterfaceType.
using System;
using System.Collections.Generic;
using CircuitDesignPresentor.Mvc.ViewModel;
using DevExpress.Mvvm;

namespace CircuitDesignPresentor.Mvc.Services
{
    /// <summary>
    /// Creates each module once, through the container's IModuleActivator and the class name
    /// IModuleTypesResolver gives, and hands out the same instance afterwards.
    /// </summary>
    public class ModuleLocator : IModuleLocator
    {
        readonly IServiceContainer _container;
        readonly Dictionary<InterfaceType, object> _modules = new Dictionary<InterfaceType, object>();
        readonly Dictionary<Guid, object> _keyedModules = new Dictionary<Guid, object>();

        public ModuleLocator(IServiceContainer container)
        {
            _container = container;
        }

        public bool IsModuleLoaded(InterfaceType moduleType)
        {
            return _modules.ContainsKey(moduleType);
        }

        public object GetModule(InterfaceType moduleType)
        {
            return GetModule(moduleType, null);
        }

        /// <summary>
        /// The loaded module of this type, or a new one created with viewModel; Unknown and
        /// types no class is found for give null.
        /// </summary>
        public object GetModule(InterfaceType moduleType, object viewModel)
        {
            object module;
            if (_modules.TryGetValue(moduleType, out module)) return module;
            module = CreateModule(moduleType, viewModel);
            if (module != null) _modules.Add(moduleType, module);
            return module;
        }

        /// <summary>
        /// One module per key, so several modules of one type can be open at once.
        /// </summary>
        public object GetModule(InterfaceType moduleType, Guid keyParameter)
        {
            object module;
            if (_keyedModules.TryGetValue(keyParameter, out module)) return module;
            module = CreateModule(moduleType, null);
            if (module != null) _keyedModules.Add(keyParameter, module);
            return module;
        }

        public void ReleaseModule(object module)
        {
            foreach (var pair in new List<KeyValuePair<InterfaceType, object>>(_modules))
                if (pair.Value == module) _modules.Remove(pair.Key);
            foreach (var pair in new List<KeyValuePair<Guid, object>>(_keyedModules))
                if (pair.Value == module) _keyedModules.Remove(pair.Key);
            var disposable = module as IDisposable;
            if (disposable != null) disposable.Dispose();
        }

        object CreateModule(InterfaceType moduleType, object viewModel)
        {
            var resolver = _container.GetService<IModuleTypesResolver>();
            var activator = _container.GetService<IModuleActivator>();
            if (resolver == null || activator == null) return null;
            string typeName = resolver.GetTypeName(moduleType);
            if (typeName == null) return null;
            return viewModel == null ? activator.CreateModule(typeName) : activator.CreateModule(typeName, viewModel);
        }
    }
}
