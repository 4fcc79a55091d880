/*
 * Builds an ICircuitDesign for a Design document and, when a CAD control is supplied, prepares
 * that control to show and edit it. Create settles the grid step first. On an empty figure
 * container it adds a coloured grid layer and named layers, locks the frame layer and fills it via
 * AddSheetFrame. After wrapping the document it installs the controller factory, hit layer order
 * and ghost drawers on the shared control.
 */
namespace ProjectSystem
{
    using System;
    using System.Collections.Generic;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.View;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.ExtendLayer;
    using CircuitDesignPresentor.Controller;
    using CircuitDesignPresentor.CAD;
    using CircuitDesignPresentor.Util;
    using CircuitDesignPackage.Setting;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using CommPackage;
    using NetDataPkg;

public class DiagramCreator
    {
        private readonly IApp _app;
        private Design _document;

        /// <summary>
        /// May be null; Create then builds the design and skips every CAD step.
        /// </summary>
        private CadControl _cad;

        //--------------------------------------------------------------------
        public DiagramCreator(IApp app,Design document, CadControl cad)
        {
            _app = app;
            _document = document;
            _cad = cad;
        }

        public ICircuitDesign Create(string designName)
        {
            // A positive sheet GridStepX wins; otherwise the app setting is written to both axes,
            // e.g. GridStepX 0 with a setting of 10 stores 10 on X and Y.
            double gridStep = CircuitAppSettings.Grid;
            if (_document.Sheet.GridStepX > 0)
            {
                gridStep = _document.Sheet.GridStepX;
            }
            else
            {
                _document.Sheet.GridStepX = gridStep;
                _document.Sheet.GridStepY = gridStep;
            }


        if (_cad != null)
        {
                var layers = _cad.FigureContainer;

                // Dragged figures snap to the same step as the grid.
                var moveOffset = _cad.SelectionService.FigureMoveOffset;
                moveOffset.GridX = gridStep;
                moveOffset.GridY = gridStep;

                //  배경 레이어.     
                if (layers.Layers.Count == 0)
                {
                    var layer = new CircuitGridLayer(_app, _cad, gridStep, gridStep);

                    layers.AddLayer(layer);

                    // A default ColorSet is used when there is no app or the project is not found;
                    // only a found project also sets the sheet's canvas colour key.
                    ColorSet colorsSet = new ColorSet();
                    if (_app != null)
                    {
                        IProject p = _app.ProjectTree.FindProject(_document.ProjectId);
                        if (p != null)
                        {
                            colorsSet = FindSettings.ColorSet(p.Setting, "");
                            _document.Sheet.CanvasColorKey = p.Setting.DefaultColorSetKey;
                        }
                    }

                    _cad.BackColor = Color.FromArgb(colorsSet.BackgroundColor);
                    layer.PenColor = Color.FromArgb(colorsSet.DotColor);

                //  레이어 추가.

                    List<string> LayerNames = GetLayerNames();

                // Layers are only created while the container is empty, so a second Create on the
                // same control does not add them again.
                for (int i = 0; i < LayerNames.Count; i++)
                {
                    layers.AddLayer(new DefaultLayer(_cad, LayerNames[i], true));
                }
                }
                // The frame layer is found by its CircuitLayerCategory name; when no layer has
                // that name, the lock is skipped.
                var cadLayer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.FrameLayer.ToString());
                if (cadLayer != null)
                    cadLayer.CanEditFigure = false;

                AddSheetFrame();
            }

            CircuitDesign diagram = new CircuitDesign(_app,_document,_cad);
            diagram.Name = designName;

            if (_cad == null)
                return diagram;

            // _cad is dereferenced from here on.
            _cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(diagram);

            // Runs only after all layers exist and the factory is set.
            CADUtil.ChangeHitLayerOrders(_cad);

                SelectionController selectionController =
                    _cad.SelectionService as SelectionController;
                // The count is read before the add, so it matches the position JackGhostDrawer
                // takes; it stays 0 when the selection service is not a SelectionController, and
                // it seeds the map creator below.
                Int32 ghostGripDrawerOrder = 0;
                if( null != selectionController )
                {
                    ghostGripDrawerOrder = selectionController.GhostGripDrawers.Count;
                    selectionController.GhostGripDrawers.Add(new JackGhostDrawer());
                }

                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.WornDown.ToString())
                {
                    var jackCategoryToGhostDrawerMap =
                        new CircuitFigureToGhostGripDrawerMapCreator(ghostGripDrawerOrder).Create();
                    var figureCategoryToGhostDrawerMap = _cad.SelectionService.FigureCategoryToGhostGripDrawerMap;

                    Lemonade.DictionaryUtil.Copy(
                        jackCategoryToGhostDrawerMap,
                        figureCategoryToGhostDrawerMap);
                }

                return diagram;
        }

        /// <summary>
        /// Names come from CircuitLayerCategory or MfgLayerCategory by active module; any other
        /// module yields an empty list and no named layers.
        /// </summary>
        private List<string> GetLayerNames()
        {
            string[] layerNames = new string[0];

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.WornDown.ToString())
                layerNames = Enum.GetNames(typeof(CircuitLayerCategory));
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.ReportPrediction.ToString())
                layerNames = Enum.GetNames(typeof(MfgLayerCategory));

            int count = layerNames.Length;
            List<string> retList = new List<string>();
            for (int i = 0; i < count; i++)
            {            
                retList.Add(layerNames[i]);
            }
            return retList;
        }

        /// <summary>
        /// Wraps the sheet border into a single CompoundFigure: from DiagramTemplateCreator when
        /// the sheet names a template, else from SheetFrameCreator; an empty figure list adds
        /// nothing.
        /// </summary>
        private void AddSheetFrame()
        {
            if (_cad == null || _document == null)
                return;

            List<IFigure> sheets = new List<IFigure>();

            CircuitSheet sheet = _document.Sheet;
            if (! string.IsNullOrEmpty(sheet.TemplateId))
            {
                    var name = _document.Name;
                    // FromDB must be a CircuitDocument here or the cast throws; its sequence
                    // number goes to the template with the document name.
                    var no = ((CircuitDocument)_document.FromDB).SequenceNumber.ToString();

                    DiagramTemplateCreator creator = new DiagramTemplateCreator(_cad);
                    List<IFigure> templateFigures = creator.Create(sheet, name, no);
                    if (templateFigures.Count != 0)
                    {
                        sheets.Add(new CompoundFigure(templateFigures));
                    }
            }
            else
            {
                    SheetFrameCreator creator = new SheetFrameCreator(_cad, sheet);
                    List<IFigure> frameFigures = creator.Create();
                    if (frameFigures.Count != 0)
                    {
                        sheets.Add(new CompoundFigure(frameFigures));
                    }
            }

            // Without a frame layer the built figures are dropped.
            ILayer layer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.FrameLayer.ToString());
            if (layer == null)
                return;

            foreach (var figure in sheets)
            {
                layer.AddFigure(figure);
            }
        }
    }
}
