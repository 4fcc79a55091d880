/*
 * Turns ghost circles into real pins on a symbol drawing and records the whole result as one batch
 * of actions. Each circle becomes a pin figure styled from the project's pin line settings and
 * centred on the circle. For each pin the symbol's pin counter is advanced to give a name (prefix
 * plus counter) and a number, two text figures are created for them, and connectivity records tie
 * the texts to the pin and the pin to the symbol document, with a PinEntity holding name, number
 * and pin subtype. All actions are collected first and executed together through UpdateActionInfo
 * at the end.
 */
using System;
using ZenbeNex;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.View;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using System.Drawing.Drawing2D;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Create.Symbol
{
    public class SymbolPinCreator
    {
        ICircuitDesign _diagram;
        List<IFigure> _ghostPins;
        EntityType _pinType;
        SymbolDocument _cacheSymDoc;

        /// <summary>
        /// cacheSymDoc is optional; when given, its pin prefix and counter are copied into the
        /// drawing's symbol document before any pin is numbered.
        /// </summary>
        public SymbolPinCreator(ICircuitDesign diagram, List<IFigure> ghostPins, EntityType pinType, SymbolDocument cacheSymDoc = null)
        {
            _diagram = diagram;
            _ghostPins = ghostPins;
            _pinType = pinType;
            _cacheSymDoc = cacheSymDoc;
        }

        public bool Do()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            ILayer layer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.Pin.ToString());
            // A new symbol drawing has no pin layer yet (the symbol layers made with it hold none):
            // it is made here, as the hole tool makes its hole area layer.
            if (layer == null && _diagram.Presentor is ZenbeNex.CadControl cad)
            {
                layer = new ZenbeNex.DefaultLayer(cad, SymbolLayerCategory.Pin.ToString(), true);
                _diagram.Presentor.FigureContainer.AddLayer(layer);
            }
            // Without a pin layer nothing is created and false is returned.
            if (layer == null) return false;

            // This local is the drawing's own symbol document, not the cached one, so all counting
            // below changes the drawing's counter.
            SymbolDocument cacheSymDoc = _diagram.SymDocument;
            if (_cacheSymDoc != null)
            {
                cacheSymDoc.PrefixPinName = _cacheSymDoc.PrefixPinName;
                cacheSymDoc.NumOfPinCreated = _cacheSymDoc.NumOfPinCreated;
            }

            ISelectionService selService = _diagram.Presentor.SelectionService;
            List<IFigure> pinFigures = ConvertPinFigures();
            foreach (var pinFig in pinFigures)
            {
                CreateFigureOnLayerAction createPinAction = new CreateFigureOnLayerAction(pinFig, layer, selService);
                actions.Add(createPinAction);

                // The counter is advanced directly here rather than through an action in the list.
                cacheSymDoc.IncreasePin();
                // For example, with prefix P and the counter at 4 after IncreasePin, the pin is
                // named P4 and numbered 4.
                string pinName = cacheSymDoc.PrefixPinName + cacheSymDoc.NumOfPinCreated;
                int pinNo = cacheSymDoc.NumOfPinCreated;

                IFigureContainer figureContainer = _diagram.Presentor.FigureContainer;
                // The name and number texts are placed from the pin's fit box.
                SymbolPinTextCreator pinTextCreator = new SymbolPinTextCreator(_diagram, null, pinFig.FitBox, Direction.None);
                IFigure pinNameFig = pinTextCreator.Create(pinName, "Name", null);
                // Both the name text and the number text get the TextName category.
                pinNameFig.Category = (short)EntityType.TextName;
                IFigure pinNoFig = pinTextCreator.Create(pinNo.ToString(), "Number", null);
                pinNoFig.Category = (short)EntityType.TextName;
                CreateFigureAction createPinNameFigAction = new CreateFigureAction(pinNameFig, figureContainer, selService, -1);
                CreateFigureAction createPinNoFigAction = new CreateFigureAction(pinNoFig, figureContainer, selService, -1);
                actions.Add(createPinNameFigAction);
                actions.Add(createPinNoFigAction);

                // Each text gets its own connectivity record whose ParentId is the pin, so it can
                // be found from the pin's id.
                SchmConn followTextNameSchm = new SchmConn(pinNameFig.UniqueName){ParentId = pinFig.UniqueName, Type = pinNameFig.Category};
                SchmConn followTextNumberSchm = new SchmConn(pinNoFig.UniqueName){ParentId = pinFig.UniqueName, Type = pinNoFig.Category};
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, followTextNameSchm));
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, followTextNumberSchm));

                PinEntity pin = new PinEntity() { Id = pinFig.UniqueName, Name = pinName, Number = pinNo, Type = (int)EntityType.Pin, SubType = (int)_pinType };
                actions.Add(new CreateEntityAction(_diagram.SymDocument.EntityMgr, pin));

                // The pin's record has the symbol document as parent and maps the keys Name and
                // Number to the unique names of its two text figures.
                SchmConn schmConn = new SchmConn() { Id = pinFig.UniqueName, ParentId = _diagram.SymDocument.Id, Type = (int)EntityType.Pin };
                schmConn.FollowTexts.Add("Name", pinNameFig.UniqueName);
                schmConn.FollowTexts.Add("Number", pinNoFig.UniqueName);
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, schmConn));
            }

            UpdateActionInfo action = new UpdateActionInfo(_diagram, actions);
            // All figure, entity and connectivity actions for every pin run as one batch here.
            action.ExcuteActions();

            // True is returned once the layer exists, even when no ghost circle produced a pin.
            return true;
        }

        private List<IFigure> ConvertPinFigures()
        {
            List<IFigure> result = new List<IFigure>();
            // A null or empty ghost list gives an empty result, so no pins are created.
            if (_ghostPins == null || _ghostPins.Count == 0) return result;

            // Line colour, thickness and dash pattern are read once from the project settings for
            // the pin variable and applied to every pin.
            ProjectSetting projectSetting = new ProjectSetting();
            SystemVariables var = FindSettings.SystemVariableConvertor(MfgConstant.CT_P);
            Color lineColor = FindSettings.LineColor(projectSetting, var.ToString());
            PenDecoration lineStyle = FindSettings.LineStyle(projectSetting, var.ToString());
            DashStyle dash = SettingUtility.GetDashStyle((short)lineStyle.LinePattern);
            foreach (var ghostPin in _ghostPins)
            {
                ICircle circle = ghostPin as ICircle;
                // Ghost figures that are not circles are skipped.
                if (circle == null) continue;

                // Each pin sits at the ghost circle's centre with the fixed pin radius from the
                // app settings; the ghost's own radius is not used.
                PinFigure pin = new PinFigure(circle.CenterX, circle.CenterY, CircuitAppSettings.PinPixelRadius);
                pin.Category = (short)EntityType.Pin;
                pin.StrokeColor = lineColor;
                pin.StrokeThickness = lineStyle.LineThickness;
                pin.StrokeDashStyle = dash;
                result.Add(pin);
            }
            return result;
        }

    }
}
