/*
 * Module lookup keyed by InterfaceType. It checks whether a module is loaded, gets one plainly,
 * with a view model or with a Guid key, and releases a module instance.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    /// <summary>
    /// form manager인터페이스.
    /// </summary>
    public interface IModuleLocator
    {
        bool IsModuleLoaded(ViewModel.InterfaceType moduleType);

        object GetModule(ViewModel.InterfaceType moduleType);

        object GetModule(ViewModel.InterfaceType moduleType, object viewModel);

        object GetModule(ViewModel.InterfaceType moduleType, System.Guid keyParameter);

        void ReleaseModule(object module);
    }
}
