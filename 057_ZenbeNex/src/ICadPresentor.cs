/*
 * Groups the parts a presenter hands out: a read-only view, plus a replaceable figure container,
 * selection service, controller and snap controller, and a string Id.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Misc;
using Lemonade.Mathmatics;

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
