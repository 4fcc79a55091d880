/*
 * Turns ghost circle figures into real symbol pins and runs, through an UpdateActionInfo, the
 * actions that create them. ConvertPinFigures makes one styled pin figure per circle. Do then
 * numbers each pin from the symbol document's running counter and gives it name and number texts.
 * It also adds the pin entity, plus connectivities that tie each text to its pin and the pin to
 * the document. A cached document, when given, first sets the prefix and counter so that numbering
 * continues from it.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create.Symbol
{
    /// <summary>
    /// Unlike the other creators, this one runs its actions itself instead of returning them.
    /// </summary>
    public class SymbolPinCreator
    {
        private ICircuitDesign _diagram;
        private List<IFigure> _ghostPins;
        private EntityType _pinType;
        /// <summary>
        /// Optional source of the pin name prefix and counter, copied into the active document at
        /// the start of Do.
        /// </summary>
        private SymbolDocument _cacheSymDoc;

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
            ILayer pinLayer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.Pins.ToString());
            // A diagram without a pins layer returns false before any counter or action is
            // touched.
            if (pinLayer == null) return false;

            SymbolDocument symDoc = _diagram.SymDocument;
            if (_cacheSymDoc != null)
            {
                symDoc.PrefixPinName = _cacheSymDoc.PrefixPinName;
                // Copied before the loop, so the first new pin is numbered from the cached
                // counter.
                symDoc.NumOfPinCreated = _cacheSymDoc.NumOfPinCreated;
            }
            ISelectionService ss = _diagram.Presentor.SelectionService;

            List<IFigure> pins = this.ConvertPinFigures();
            foreach (IFigure pf in pins)
            {
                ZenbeNex.Command.CreateFigureOnLayerAction action = new ZenbeNex.Command.CreateFigureOnLayerAction(pf, pinLayer, ss);
                actions.Add(action);

                // The counter is changed on the document at once, not through an action; the value
                // read after this call gives both name and number, e.g. prefix P with counter 4
                // gives "P4" and 4.
                symDoc.IncreasePin();
                string nameContent = symDoc.PrefixPinName + symDoc.NumOfPinCreated;
                int numContent = symDoc.NumOfPinCreated;

                IFigureContainer figureContainer = _diagram.Presentor.FigureContainer;
                // Both texts are laid out against the pin's fit box, facing east.
                SymbolPinTextCreator creator = new SymbolPinTextCreator(_diagram, null, pf.FitBox, Direction.East);
                IFigure nameF = creator.Create(nameContent, "Name");
                nameF.Category = SymbolAttributeCategory.DiagramAttributeText;

                IFigure numF = creator.Create(numContent.ToString(), "Number");
                numF.Category = SymbolAttributeCategory.DiagramAttributeText;

                CreateFigureAction nameAction = new CreateFigureAction(nameF, figureContainer, ss);
                CreateFigureAction numAction = new CreateFigureAction(numF, figureContainer, ss);
                actions.Add(nameAction);
                actions.Add(numAction);

                // The text connectivities take the pin figure's UniqueName as parent, so they
                // belong to the pin.
                SchmConn nameCvty = new SchmConn(nameF.UniqueName) { ParentId = pf.UniqueName };
                nameCvty.Type = SymbolAttributeCategory.DiagramAttributeText;
                SchmConn numCvty = new SchmConn(numF.UniqueName) { ParentId = pf.UniqueName };
                numCvty.Type = SymbolAttributeCategory.DiagramAttributeText;
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, nameCvty));
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, numCvty));

                // The pin entity shares the pin figure's UniqueName as its Id, linking the entity,
                // the graphic and the pin connectivity.
                PinEntity pinEnty = new PinEntity() { Id = pf.UniqueName };
                pinEnty.Name = nameContent;
                pinEnty.Number = numContent;
                pinEnty.Type = EntityType.Pin;
                pinEnty.SubType = (int)_pinType;
                actions.Add(new CreateEntityAction(_diagram.SymDocument.EntityMgr, pinEnty));

                // The pin connectivity is parented to the symbol document and lists the two texts
                // under "Name" and "Number".
                SchmConn pinCvty = new SchmConn() { Id = pf.UniqueName, ParentId = _diagram.SymDocument.Id };
                pinCvty.Type = EntityType.Pin;
                pinCvty.FollowTexts.Add("Name", nameF.UniqueName);
                pinCvty.FollowTexts.Add("Number", numF.UniqueName);
                actions.Add(new CreateEntityAction(_diagram.SymDocument.SchematicConnMgr, pinCvty));
            }

            UpdateActionInfo updateInfo = new UpdateActionInfo(_diagram, actions);
            // All queued actions run together only after every pin is built.
            updateInfo.ExcuteActions();

            return true;
        }
        private List<IFigure> ConvertPinFigures()
        {
            List<IFigure> pinfs = new List<IFigure>();
            // No ghosts means no pins, so Do still creates nothing and returns true.
            if (_ghostPins == null || _ghostPins.Count == 0) return pinfs;
            ProjectSetting ps = new ProjectSetting();
            SystemVariables pinV = FindSettings.SystemVariableConvertor(EntityType.Pin);
            Color pinColor = FindSettings.LineColor(ps, pinV.ToString());
            PenDecoration penDeco = FindSettings.LineStyle(ps, pinV.ToString());
            // Pin stroke color, thickness and dash style come from the project line settings for
            // the pin variable, read once for all pins.
            System.Drawing.Drawing2D.DashStyle dashStyle = SettingUtility.GetDashStyle((short)penDeco.LinePattern);

            foreach (IFigure f in _ghostPins)
            {
                ICircle circleF = f as ICircle;
                // Non-circle ghosts are skipped.
                if (circleF == null) continue;

                // Only the circle's center is kept; the radius always comes from the app's pin
                // pixel setting.
                PinFigure pf = new PinFigure(circleF.CenterX, circleF.CenterY, CircuitAppSettings.PinPixelRadius);
                pf.Category = EntityType.Pin;
                pf.StrokeColor = pinColor;
                pf.StrokeThickness = penDeco.LineThickness;
                pf.StrokeDashStyle = dashStyle;

                pinfs.Add(pf);
            }

            return pinfs;
        }
    }
}
