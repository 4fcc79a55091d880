/*
 * Supplies the caption text for a module identified by InterfaceType.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IModuleResourceProvider
    {
        string GetCaption(ViewModel.InterfaceType moduleType);
    }
}
