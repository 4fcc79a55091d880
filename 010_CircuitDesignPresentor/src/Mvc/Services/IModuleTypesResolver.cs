/*
 * Maps an InterfaceType to a name and to a type name.
 */
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleTypesResolver
    {
        string GetName(InterfaceType moduleType);
        string GetTypeName(InterfaceType moduleType);
    }
}
