/*
 * Creates a module from a type name, optionally handing it a view model.
 */
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleActivator
    {
        object CreateModule(string moduleTypeName);
        object CreateModule(string moduleTypeName, object viewModel);
    }
}
