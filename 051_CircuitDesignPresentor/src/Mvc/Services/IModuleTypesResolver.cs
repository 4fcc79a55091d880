/*
 * Maps an InterfaceType to a name and to a type name.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleTypesResolver
    {
        string GetName(ViewModel.InterfaceType moduleType);

        string GetTypeName(ViewModel.InterfaceType moduleType);
    }
}
