/*
 * Gathers the parts of one CAD presenter: view, figure container, selection service, input
 * controller, snap controller and a string id.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using ZenbeNex.View;



namespace ZenbeNex
{
    public interface ICadPresentor
    {
        IView View { get; }
        IFigureContainer FigureContainer { get; set; }
        ISelectionService SelectionService { get; set; }
        IController Controller { get; set; }
        ISnapController SnapController { get; set; }

        string Id { get; set; }
    }
}
