/*
 * Locates modules by InterfaceType, reports whether one is loaded, fetches it plain, with a view
 * model or with a Guid key, and releases it.
 */
using CircuitDesignPresentor.Mvc.ViewModel;
using System;

namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleLocator
    {
        bool IsModuleLoaded(InterfaceType moduleType);
        object GetModule(InterfaceType moduleType);
        object GetModule(InterfaceType moduleType, object viewModel);
        object GetModule(InterfaceType moduleType, Guid keyParameter);
        void ReleaseModule(object module);
    }
}
