/*
 * Maps a module interface type to a caption: null for Unknown, otherwise the enum member's name.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
  public class ModuleResourceProvider : IModuleResourceProvider
  {
    public string GetCaption(ViewModel.InterfaceType moduleType)
    {
      if (moduleType == ViewModel.InterfaceType.Unknown)
      {
        return null;
      }

      return moduleType.ToString();
    }
  }
}
