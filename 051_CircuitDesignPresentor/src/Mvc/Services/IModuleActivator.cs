/*
 * Creates a module from a type name, optionally given a view model.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleActivator
    {
        object CreateModule(string moduleTypeName);

        object CreateModule(string moduleTypeName, object viewModel);
    }
}
