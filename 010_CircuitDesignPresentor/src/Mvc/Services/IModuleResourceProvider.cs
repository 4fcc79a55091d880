/*
 * Supplies the caption text for a module of a given InterfaceType.
 */
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleResourceProvider
    {
        string GetCaption(InterfaceType moduleType);
    }
}
