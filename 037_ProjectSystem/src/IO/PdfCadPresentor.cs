/*
 * Holds a controller, figure container, id, selection service, snap controller and view as
 * settable properties, with no logic beyond storing them.
 */
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex;

namespace ProjectSystem.IO
{
  public class PdfCadPresentor : ICadPresentor
  {
    public IController Controller { get; set; }
    public IFigureContainer FigureContainer { get; set; }
    public string Id { get; set; }
    public ISelectionService SelectionService { get; set; }
    public ISnapController SnapController { get; set; }
    public IView View { get; set; }

    #region Constructor
    public PdfCadPresentor()
    {      
    }
  #endregion
  }
}
