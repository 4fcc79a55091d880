/*
 * Prepares a CAD control for a symbol diagram and returns a new circuit design bound to the symbol
 * document. Create makes the symbol layers and copies the sheet's grid step to the figure mover.
 * It then installs the controller factory and the ghost grip drawer map, and adds the template
 * frame and guide line figures. For every category except Connector and SelfTemplate, it then runs
 * two create-entity actions that add a device entity and a schematic connection keyed by the
 * symbol document's id. The constructor only stores its arguments, and all work happens in Create.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using System.Net.NetworkInformation;
using CircuitDesignPresentor.Controller;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Util;
using ProjectSystem.Util;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Connectivity;

namespace ProjectSystem.Action
{
    public class SymbolDiagramCreator
    {
        private readonly IApp _app;
        private readonly SymbolDocument _symDoc;
        private CadControl _cad;
        /// <summary>
        /// Symbol category as an int, compared against SymbolType values to choose whether a frame
        /// is drawn and whether entities are created.
        /// </summary>
        private int _category;

        public SymbolDiagramCreator(IApp app, SymbolDocument symbolDocument, CadControl cad,  int category)
        {
            _app = app;
            _symDoc = symbolDocument;
            _cad = cad;
            _category = category;
        }

        public ICircuitDesign Create()
        {
            // Returns null instead of a design when either the control or the symbol document is
            // missing, and leaves the control unchanged.
            if (_cad == null) return null;
            if (_symDoc == null) return null;

            LayerUtil.InitSymbolLayers(_app, _symDoc, _cad);

            // {create design}: no circuit document (as the 073 symbol loader makes it), so that
            // saving and closing take the symbol saver only
            var circuitDesign = new CircuitDesign(_app, null, _cad);

            // {create schematic design}
            circuitDesign.SymDocument = _symDoc;
            
            // {grid step setting}
            IFigureMoveOffset cadMover = _cad.SelectionService.FigureMoveOffset;
            // The move offset takes its grid step from the symbol sheet, so figures moved on this
            // control snap to that sheet's grid.
            cadMover.GridX = _symDoc.Sheet.GridStepX;
            cadMover.GridY = _symDoc.Sheet.GridStepY;

            // {entity factory setting : apply controller factory} left down click 할 때 figureController 생성, 
            _cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(circuitDesign);

            // { grip drawer setting : selectedFigure CategoryToHandleDrawer Map}
            IDictionary<int, int> figureTypeHandleDrawerMap =
                new CircuitFigureToGhostGripDrawerMapCreator(0).Create();

            IDictionary<int, int> cadFigureCatg2GhostGrip = _cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
            // DictionaryUtil.Copy takes the created map as its source and the selection service's
            // existing map as its target; the service's map is not reassigned.
            DictionaryUtil.Copy(figureTypeHandleDrawerMap, cadFigureCatg2GhostGrip);

            // {for newCreation template type}
            AddTemplateFrame();
            // The guide line is added for every category, while AddTemplateFrame draws only for
            // SelfTemplate; both run before the entity actions.
            AddGuideLine();

            if (!SkipSymbolDiagramType(_category))
            {
                // {init action} {init metadata}
                var actions = new List<AbstractAction>();

                // The device entity and the schematic connection both take the symbol document's
                // id, so each manager holds them under this symbol's id.
                var addEntity = new DeviceEntity();
                addEntity.Id = _symDoc.Id;
                addEntity.Name = _symDoc.Name;
                actions.Add(new CreateEntityAction(_symDoc.EntityMgr, addEntity));

                var schConn = new SchmConn() { Id = _symDoc.Id };
                actions.Add(new CreateEntityAction(_symDoc.SchematicConnMgr, schConn));

                foreach (var action in actions)
                {
                    // Each action is executed directly here and is not handed to any action
                    // manager.
                    action.Execute();
                }
            }

            return circuitDesign;
        }

        private bool SkipSymbolDiagramType(int category)
        {
            // Connector and SelfTemplate symbols get no device entity and no schematic connection;
            // any other category returns false.
            if (category == (int) SymbolType.Connector) return true;
            if (category == (int) SymbolType.SelfTemplate) return true;
            return false;
        }

        private void AddTemplateFrame()
        {
            // Only SelfTemplate symbols get a sheet frame, and its figures go straight into the
            // figure container rather than onto a named layer.
            if (_category != (int) SymbolType.SelfTemplate) return;

            var sheetFrameCreator = new SheetFrameCreator(_cad, _symDoc.Sheet);
            var frameFigures = sheetFrameCreator.Create();
            if (frameFigures == null) return;
            
            foreach (var figure in frameFigures)
            {
                _cad.FigureContainer.AddFigure(figure);
            }
        }

        private void AddGuideLine()
        {
            // InitSymbolLayers makes no guide line layer: a missing one is made here, as the
            // symbol editor's UpdateGuideLine makes it.
            var layer = _cad.FigureContainer.GetLayer(SymbolLayerCategory.GuideLine.ToString());
            if (layer == null)
            {
                layer = new DefaultLayer(_cad, SymbolLayerCategory.GuideLine.ToString(), true);
                layer.CanEditFigure = false;
                _cad.FigureContainer.AddLayer(layer);
            }

            // The guide lines span the document's view size in millimetres, and a null result from
            // the creator adds nothing to the layer.
            var guideLineCreator = new GuideLineCreator(_cad, _symDoc.ViewSize.Width, _symDoc.ViewSize.Height, "mm");
            var compoundFigure = guideLineCreator.Create();
            if (compoundFigure == null) return;

            layer.AddFigure(compoundFigure);
        }
    }
}
