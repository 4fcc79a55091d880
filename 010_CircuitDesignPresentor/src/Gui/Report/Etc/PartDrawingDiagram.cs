/*
 * Prepares a document sheet and its CAD control for circuit drawing and returns a new
 * CircuitDesign bound to both. Create settles the grid step first. When a CAD control is given, it
 * then sets move snapping and, only while the figure container has no layers, adds a grid layer
 * coloured from the project's colour set and one plain layer per layer name of the active module.
 * The sheet group layer is then locked and the design is built. The selection pieces (controller
 * factory, hit order, jack ghost drawer) are installed last because the factory needs the finished
 * design.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.CAD;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPresentor.Util;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
// using CircuitDesignPresentor.Gui.InputData.FileFunction.CircuitData; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.InputData.FileFunction.BackendData; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.Report.Etc
{
    public class PartDrawingDiagram
    {
        /// <summary>
        /// Optional collaborators: a null _app skips the project colour lookup, and a null _cad
        /// skips all CAD setup, leaving only the design object.
        /// </summary>
        private readonly IApp _app;
        private Design _document;
        private CadControl _cad;

        public PartDrawingDiagram(IApp app, Design document, CadControl cad)
        {
            _app = app;
            _document = document;
            _cad = cad;
        }

        /// <summary>
        /// 创建电路设计
        /// </summary>
        /// <param name="designName"></param>
        /// <returns></returns>
        public ICircuitDesign Create(string designName = "")
        {
            // The sheet's own X step wins when positive; otherwise the app-wide grid setting is
            // used and written to both sheet axes, so later calls read it back from the sheet.
            // Example: sheet X of 0 and a setting of 10 give a step of 10 and a sheet grid of 10
            // by 10.
            double gridStepValue = CircuitAppSettings.Grid;
            if (_document.Sheet.GridStepX > 0)
            {
                gridStepValue = _document.Sheet.GridStepX;
            }
            else
            {
                _document.Sheet.GridStepX = gridStepValue;
                _document.Sheet.GridStepY = gridStepValue;
            }

            if (_cad != null)
            {
                IFigureContainer fc = _cad.FigureContainer;
                // Figure moves snap to the same step on both axes, taken from the X value only.
                _cad.SelectionService.FigureMoveOffset.GridX = gridStepValue;
                _cad.SelectionService.FigureMoveOffset.GridY = gridStepValue;

                // Layers are built only on an empty container, so a CAD control that already has
                // layers keeps them and its colours as they are.
                if (fc.Layers.Count == 0)
                {
                    // grid
                    CircuitGridLayer gLayer = new CircuitGridLayer(_app, _cad, gridStepValue, gridStepValue);
                    fc.AddLayer(gLayer);

                    // This default ColorSet is kept when there is no app or no project with the
                    // document's ProjectId.
                    ColorSet cSetting = new ColorSet();

                    if (_app != null)
                    {
                        IProject proj = _app.ProjectTree.FindProject(_document.ProjectId);
                        if (proj != null)
                        {
                            cSetting = CircuitDesignPackage.Setting.FindSettings.ColorSet(proj.Setting);
                            _document.Sheet.CanvasColorKey = proj.Setting.DefaultColorSetKey;
                        }
                    }

                    _cad.BackColor = Color.FromArgb(cSetting.BackgroundColor);
                    gLayer.PenColor = Color.FromArgb(cSetting.DotColor);

                    // etc layer. not for circuit drawing layer.
                    List<string> names = GetLayerNames();
                    foreach (var name in names)
                    {
                        fc.AddLayer(new DefaultLayer(_cad, name, true));
                    }
                }

                // The sheet group layer is looked up by its enum name, so it must be among the
                // layers added above; its figures are then made non-editable.
                ILayer layer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.SheetGroupLayer.ToString());
                layer.CanEditFigure = false;
            }

            CircuitDesign d = new CircuitDesign(_app, _document, _cad) {Name = designName};

            if (_cad != null)
            {
                _cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(d);
                CADUtil.ChangeHitLayerOrders(_cad);

                SelectionController controller = _cad.SelectionService as SelectionController;
                int jackGhostDrawerIndex = 0;
                if (controller != null)
                {
                    jackGhostDrawerIndex = controller.GhostGripDrawers.Count;
                    controller.GhostGripDrawers.Add(new JackGhostDrawer());
                }
            }

            return d;
        }

        /// <summary>
        /// Copies the enum names of CircuitLayerCategory or MfgLayerCategory into a new list,
        /// choosing by an exact string match of the active module against the CIRCUIT or DRAWING
        /// name; other modules get an empty list.
        /// </summary>
        private List<string> GetLayerNames()
        {
            string[] names = new string[0];

            if (AccessConfiguration.ActiveModule == Apps.CIRCUIT.ToString())
                names = Enum.GetNames(typeof (CircuitLayerCategory));
            else if (AccessConfiguration.ActiveModule == Apps.DRAWING.ToString())
                names = Enum.GetNames(typeof (MfgLayerCategory));

            int length = names.Length;
            List<string> temp = new List<string>();

            for (int i = 0; i < length; i++)
            {
                temp.Add(names[i]);
            }

            return temp;
        }
    }
}
