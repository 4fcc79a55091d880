/*
 * Maps an InterfaceType to a module name: Unknown gives null and any other value its enum name via
 * ToString. Both methods return the same string, so the name and the type name never differ.
 */
using CircuitDesignPresentor.Mvc.ViewModel;
using DevExpress.Mvvm.POCO;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)
namespace CircuitDesignPresentor.Mvc.Services
{
    internal class ModuleTypesResolver : IModuleTypesResolver
    {
        public string GetName(InterfaceType moduleType)
        {
            if ((moduleType == InterfaceType.Unknown)) {
                return null;
            }

            return moduleType.ToString();
        }

        public string GetTypeName(InterfaceType moduleType)
        {
            if ((moduleType == InterfaceType.Unknown)) {
                return null;
            }

            return moduleType.ToString();
        }
    }
}
