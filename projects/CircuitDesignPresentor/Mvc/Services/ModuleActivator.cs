// Written from its caller because no file of the tree holds it: MainViewModel registers one per
// main module, naming the assembly and the namespace its module classes are in.
using System;
using System.Reflection;
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Services
{
    /// <summary>
    /// Creates a module from its class name, looked up in one namespace of one assembly.
    /// </summary>
    public class ModuleActivator : IModuleActivator
    {
        readonly Assembly _assembly;
        readonly string _rootNamespace;

        public ModuleActivator(Assembly assembly, string rootNamespace)
        {
            _assembly = assembly;
            _rootNamespace = rootNamespace;
        }

        /// <summary>
        /// A new instance of rootNamespace.moduleTypeName, or null when the assembly has no such
        /// class.
        /// </summary>
        public object CreateModule(string moduleTypeName)
        {
            if (string.IsNullOrEmpty(moduleTypeName)) return null;
            Type moduleType = _assembly.GetType(_rootNamespace + "." + moduleTypeName);
            if (moduleType == null) return null;
            return Activator.CreateInstance(moduleType);
        }

        /// <summary>
        /// Creates the module and, when it supports a view model, gives it the data (the
        /// application the caller passes) and initializes it.
        /// </summary>
        public object CreateModule(string moduleTypeName, object viewModel)
        {
            object module = CreateModule(moduleTypeName);
            var supportViewModel = module as ISupportViewModel;
            if (supportViewModel != null)
            {
                supportViewModel.Data = viewModel;
                supportViewModel.Init();
            }
            return module;
        }
    }
}
