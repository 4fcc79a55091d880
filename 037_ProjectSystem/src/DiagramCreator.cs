/*
 * Builds a CircuitDesign around an existing Design document and, when a CadControl is given,
 * prepares that control for editing. Create first settles one grid step for the sheet, the move
 * offset and the grid layer. If the figure container has no layers, it adds a grid layer, one
 * layer per category name of the active module, and the project's colours. It then locks the
 * SheetFrame layer and fills it through AddSheetFrame. Finally it wraps document and control in a
 * CircuitDesign, installs the controller factory and ghost grip drawers, and in the Logic module
 * maps figure categories to those drawers.
 */
using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Ex.Presentor; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor;
using CircuitDesignCommands;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.ExtendLayer;
// using CircuitDesignPresentor.UndoAction; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using CommPackage;
// using WiringSystem.App; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
using ZenbeNex.Helper;

namespace ProjectSystem
{
    public class DiagramCreator
    {
        private readonly IApp _app;
        /// <summary>
        /// Read by Create and AddSheetFrame; Create can write the sheet's grid steps and canvas
        /// colour key back into it.
        /// </summary>
        private Design _document;
        private CadControl _cad;

        public DiagramCreator(IApp app, Design document, CadControl cad)
        {
            _app = app;
            _document = document;
            _cad = cad;
        }

        /// <summary>
        /// The grid step comes from the sheet if its X step is positive, otherwise from
        /// CircuitAppSettings.Grid. For example, a sheet with GridStepX 0 and an application grid
        /// of 5 has both sheet steps set to 5. A sheet with GridStepX 2.5 uses 2.5 on both axes and
        /// keeps its own GridStepY.
        /// </summary>
        public ICircuitDesign Create(string designName)
        {
            double gridStep = CircuitAppSettings.Grid;
            // Only the X step is tested, and the chosen value is then used for both axes of the
            // move offset and the grid layer.
            if (_document.Sheet.GridStepX > 0)
            {
                gridStep = _document.Sheet.GridStepX;
            }
            else
            {
                _document.Sheet.GridStepX = gridStep;
                _document.Sheet.GridStepY = gridStep;
            }

            CircuitDesign diagram;

            if (_cad != null)
            {
                IFigureContainer fc = _cad.FigureContainer;
                IFigureMoveOffset offset = _cad.SelectionService.FigureMoveOffset;
                // Moving figures uses the same step as the sheet grid on both axes.
                offset.GridX = gridStep;
                offset.GridY = gridStep;

                // Layers are built only for an empty container, so a control that already has
                // layers keeps them and nothing is added twice.
                if (fc.Layers.Count == 0)
                {
                    // Added before the category layers, so the grid layer comes first in the
                    // container's layer list.
                    CircuitGridLayer circuitLayer = new CircuitGridLayer(_app, _cad, gridStep, gridStep);
                    fc.AddLayer(circuitLayer);
                    
                    // A default ColorSet is used when there is no app or the document's project is
                    // not in the tree.
                    ColorSet colorSet = new ColorSet();
                    if (_app != null)
                    {
                        IProject proj = _app.ProjectTree.FindProject(_document.ProjectId);
                        if (proj != null)
                        {
                            // The colour set is looked up with an empty key before a null Setting
                            // is replaced. The new or existing setting's DefaultColorSetKey is
                            // then stored on the sheet.
                            colorSet = CircuitDesignPackage.Setting.FindSettings.ColorSet(proj.Setting, "");
                            if (proj.Setting == null) proj.Setting = new CircuitDesignPackage.Setting.ProjectSetting();
                            _document.Sheet.CanvasColorKey = proj.Setting.DefaultColorSetKey;
                        }
                    }
                    // The colour set holds ARGB integers, so they are turned into Colors for the
                    // canvas background and the grid dots.
                    _cad.BackColor = Color.FromArgb(colorSet.BackgroundColor);
                    circuitLayer.PenColor = Color.FromArgb(colorSet.DotColor);

                    // In a module other than Logic or Mfg the list is empty, and only the grid
                    // layer exists.
                    List<string> layerNames = GetLayerNames();
                    foreach (string layerName in layerNames)
                    {
                        fc.AddLayer(new DefaultLayer(_cad, layerName, true));
                    }
                }

                // GetLayer is dereferenced without a null check, so this assumes a layer named
                // SheetFrame exists, e.g. one created from CircuitLayerCategory in the Logic
                // module.
                ILayer sheetFrameLayer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.SheetFrame.ToString());
                // Frame figures cannot be edited by the user once they are placed on this layer.
                sheetFrameLayer.CanEditFigure = false;

                AddSheetFrame();
            }
            

            // The design is built even when no CadControl was given; the lines below use _cad
            // regardless.
            diagram = new CircuitDesign(_app, _document, _cad);
            diagram.Name = designName;
            // The factory gets this diagram, so the controllers it makes for figures work against
            // this design.
            _cad.SelectionService.FigureControllerFactory =
                new CircuitDesignPresentor.Controller.CircuitControllerFactory(diagram);
            
            // Run after the layers and the frame are in place, so the new layers take part in the
            // reordering.
            CADUtil.ChangeHitLayerOrders(_cad);

            ZenbeNex.Controller.SelectionController controller = _cad.SelectionService as ZenbeNex.Controller.SelectionController;
            int beginIdx = 0;
            if (controller != null)
            {
                // beginIdx is the index the jack drawer gets when appended. With two drawers
                // already present it lands at index 2, and 2 is the starting index handed to the
                // map creator.
                beginIdx = controller.GhostGripDrawers.Count;
                controller.GhostGripDrawers.Add(new CircuitDesignPresentor.CAD.JackGhostDrawer());
            }

            // The category-to-drawer map is only filled in the Logic module; other modules get
            // the jack drawer without a mapping.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                IDictionary<int, int> dic =
                    new CircuitFigureToGhostGripDrawerMapCreator(beginIdx).Create();
                IDictionary<int, int> dic2 = _cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
                // Entries go into the selection service's own map rather than replacing it.
                DictionaryUtil.Copy(dic, dic2);
            }
            return diagram;
        }

        /// <summary>
        /// Returns the enum names of the active module's layer categories in enum value order, for
        /// example every CircuitLayerCategory name in Logic. Any other module gets an empty list.
        /// </summary>
        private List<string> GetLayerNames()
        {
            string[] list = new string[0];
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                list = Enum.GetNames(typeof(CircuitLayerCategory));
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                list = Enum.GetNames(typeof(MfgLayerCategory));

            int cnt = list.Length;
            var lst = new List<string>();
            for (int i = 0; i < cnt; i++)
            {
                lst.Add(list[i]);
            }
            return lst;
        }

        private void AddSheetFrame()
        {
            // The frame needs both the control, for the target layer, and the document, for the
            // sheet.
            if (_cad == null || _document == null) return;

            List<IFigure> figures = new List<IFigure>();

            CircuitSheet sheet = _document.Sheet;
            // A sheet with a template id gets its frame from the template, filled with the
            // document name and its database sequence number as text. Otherwise a plain frame is
            // made from the sheet alone.
            if (!string.IsNullOrEmpty(sheet.TemplateId))
            {
                string name = _document.Name;
                string no = _document.FromDB.SequenceNumber.ToString();
                DiagramTemplateCreator creator = new DiagramTemplateCreator(_cad);
                List<IFigure> figs = creator.Create(sheet, name, no);
                // An empty result adds nothing. Otherwise all parts are grouped into one
                // CompoundFigure, so the frame is handled as a single figure.
                if (figs.Count != 0)
                {
                    figures.Add(new CompoundFigure(figs));
                }
            }
            else
            {
                SheetFrameCreator creator = new SheetFrameCreator(_cad, sheet);
                List<IFigure> figs = creator.Create();
                if (figs.Count != 0)
                {
                    figures.Add(new CompoundFigure(figs));
                }
            }
          
            ILayer layer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.SheetFrame.ToString());

            // Unlike the lookup in Create, a missing layer here just means no frame is added.
            if (layer == null) return;

            foreach (IFigure fig in figures)
            {
                layer.AddFigure(fig);
            }

        }

    }
}
