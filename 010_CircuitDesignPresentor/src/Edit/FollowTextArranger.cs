/*
 * Collects undo actions that reposition the text attached to each selected figure. Do makes one
 * pass over the selection and dispatches on EntityType. Most kinds get their actions at once from
 * a text creator suited to that kind. Pins are grouped by owner id and wires or cables by wire id,
 * so those are handled after the loop by PinTextAction and WireTextAction, whose actions come
 * after the per-figure ones. Selected figures of other categories add nothing. Nothing is recorded
 * here; the caller receives the whole action list.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Action;
namespace CircuitDesignPresentor.Edit
{
    public class FollowTextArranger
    {
        readonly ICircuitDesign _design;
        double _grid;
        public FollowTextArranger(ICircuitDesign design)
        {
            _design = design;
            // Reads Sheet in the constructor, so the design must have a sheet when the arranger is
            // created.
            _grid = _design.Sheet.GridStepX;
        }
        
        public List<IAction> Do()
        {
            List<IAction> acts = new List<IAction>();
            IDictionary<string, IFigure> fs = _design.Presentor.SelectionService.SelectionFigures;
            // The selection values are copied to a list before the loop walks them.
            List<IFigure> fsList = new List<IFigure>(fs.Values);

            Dictionary<string, List<IFigure>> wireToSegMap = new Dictionary<string, List<IFigure>>();
            Dictionary<string, List<IFigure>> ownerToPinMap = new Dictionary<string, List<IFigure>>();
            // Category branching
            foreach (IFigure f in fsList)
            {
                // Null entries in the selection are skipped.
                if (f == null)
                    continue;
                EntityType category = (EntityType)f.Category;
                switch (category)
                {
                    case EntityType.Device:
                    case EntityType.Connector: 
                    case EntityType.Splice: 
                    case EntityType.Terminal:
                    case EntityType.Seal:
                    case EntityType.Cavity:
                    case EntityType.Clip:
                    case EntityType.Tube:
                    case EntityType.Tape:
                    case EntityType.Grommet:
                    case EntityType.Protector:
                    case EntityType.Label:
                    case EntityType.Mark:
                    case EntityType.Band:
                    case EntityType.Cover:
                    case EntityType.Bracket:
                        // Physical parts get their Name, Order and Option texts repositioned.
                        acts.AddRange(ObjectTextAction(f));
                        break;

                    case EntityType.SchmObj:
                    case EntityType.SchmSymbol:
                        acts.AddRange(DeviceTextAction(f));
                        break;
                    case EntityType.SchmConnector:
                    case EntityType.SchmPlug:
                    case EntityType.SchmJack:
                        acts.AddRange(ConnectorTextAction(f));
                        break;
                    case EntityType.SchmSpl:
                        acts.AddRange(SpliceTextAction(f));
                        break;
                    case EntityType.SchmPin:
                        // Pins are only grouped here; their actions are built after the loop, once
                        // per owner.
                        OwnerToPins(ownerToPinMap, f);
                        break;
                    case EntityType.SchmWire:
                    case EntityType.SchmCable:
                        // Wires are only grouped here. A wire reached through several selected
                        // figures is handled once.
                        WireToSegments(wireToSegMap, f);
                        break;
                    
                    case EntityType.AssyWireSeg:
                        acts.AddRange(SegmentTextAction(f));
                        break;

                    case EntityType.AssyIndLed:
                    case EntityType.AssyIndTick:
                    case EntityType.AssyIndCap:
                    case EntityType.AssyIndArrow:
                    case EntityType.AssyIndFlag:
                    case EntityType.AssyIndText:
                        acts.AddRange(IndicatorTextAction(f));
                        break;
                }
            }
            // Wire actions go before pin actions, and both come after the per-figure actions.
            acts.AddRange(WireTextAction(wireToSegMap));
            acts.AddRange(PinTextAction(ownerToPinMap));
            return acts;
        }

        private List<IAction> SegmentTextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            var schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return acts;
            Create.Text.MFG.MFGTextCreator creator = new Create.Text.MFG.MFGTextCreator(_design, schm, f.FitBox, "Length", 0.0);
            List<AbstractAction> aas = creator.UpdateActions();
            if (aas != null)
                acts.AddRange(aas);
            return acts;
        }

        private List<IAction> ObjectTextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return acts;
            // One creator serves three attributes by switching _attr before each UpdateActions
            // call. A null result for an attribute is skipped.
            MFGTextCreator creator = new MFGTextCreator(_design, schm, f.FitBox);
            creator._attr = "Name";
            List<AbstractAction> aas = creator.UpdateActions();
            if (aas != null)
                acts.AddRange(aas);

            creator._attr = "Order";
            aas = creator.UpdateActions();
            if (aas != null)
                acts.AddRange(aas);

            creator._attr = "Option";
            aas = creator.UpdateActions();
            if (aas != null)
                acts.AddRange(aas);
            return acts;
        }

        /// <summary>
        /// Repositions the Name text, using a direction derived from the figure's rotation angle.
        /// </summary>
        List<IAction> TextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            var schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return acts;
            var direction = DirectionUtil.GetDirectionFromAngle(f.RotationAngle);
            PinOwnerTextCreator creator = new PinOwnerTextCreator(_design, schm, f.FitBox, direction);
            acts.AddRange(creator.UpdateRepositionActions("Name"));
            return acts;
        }
        
        List<IAction> DeviceTextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            var schm = FindQueries.Schm(_design, f);
             if (schm == null)
                return acts;
             var direction = DirectionUtil.GetDirectionFromAngle(f.RotationAngle);
            Create.Text.PinOwnerTextCreator creator = new PinOwnerTextCreator(_design, schm, f.FitBox, direction);
            acts.AddRange(creator.UpdateRepositionActions("Name"));
            return acts;
        }
        
        List<IAction> ConnectorTextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return acts;
            Direction direction;
            // Only SchmPlug uses the plug direction. SchmConnector and SchmJack both use the jack
            // direction.
            if (schm.Type == (int)EntityType.SchmPlug)
                direction = DirectionUtil.GetPlugDirection(f);
            else
                direction = DirectionUtil.GetJackDirection(_design, f, true);
            // The same creator and direction move five connector texts, one call per attribute
            // name.
            Create.Text.PinOwnerTextCreator creator = new PinOwnerTextCreator(_design, schm, f.FitBox, direction);
            acts.AddRange(creator.UpdateRepositionActions("Name"));
            acts.AddRange(creator.UpdateRepositionActions("PartNo"));
            acts.AddRange(creator.UpdateRepositionActions("CustomerNo"));
            acts.AddRange(creator.UpdateRepositionActions("SerialNo"));
            acts.AddRange(creator.UpdateRepositionActions("HarnessCode"));
            return acts;
        }

        List<IAction> SpliceTextAction(IFigure f)
        {
            List<IAction> acts = new List<IAction>();
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return acts;
            // Splices take the default Direction, since no orientation is derived for them.
            PinOwnerTextCreator creator = new PinOwnerTextCreator(_design, schm, f.FitBox, default(Direction));
            acts.AddRange(creator.UpdateRepositionActions("Name"));
            return acts;
        }

        List<IAction> WireTextAction(Dictionary<string, List<IFigure>> wireToSegMap)
        {
            List<IAction> acts = new List<IAction>();
            foreach (var kv in wireToSegMap)
            {
                // Not null-checked: WireToSegments adds a key only after the wire record was
                // found.
                SchmConn schm = FindQueries.Schm(_design, kv.Key);
                var wireTextCreator = new WireTextCreator(_design, schm, kv.Value, null).UpdateRepositionActions("Name");
                acts.AddRange(wireTextCreator);
                // Besides the Name text, the cross-reference texts along the same segment figures
                // are rearranged.
                FollowTextArrangerCrossRef followCrossRef = new FollowTextArrangerCrossRef(_design, kv.Value);
                acts.AddRange(followCrossRef.Do());
            }
            return acts;
        }

        List<IAction> PinTextAction(Dictionary<string, List<IFigure>> ownerToPinMap)
        {
            List<IAction> acts = new List<IAction>();
            // Layers are looked up once and reused for every owner.
            ILayer deviceLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Device.ToString());
            ILayer connectorLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Connector.ToString());
            foreach (var kv in ownerToPinMap)
            {
                SchmConn ownerSchm = FindQueries.Schm(_design, kv.Key);
                if (ownerSchm == null)
                    continue;
                IFigure owner = null;
                // Device owners are searched in the device layer, and plugs and jacks in the
                // connector layer. Any other owner type leaves owner null.
                if (ownerSchm.Type == (int)EntityType.SchmObj)
                    owner = CircuitFindHelper.FindFigure(_design, ownerSchm.Id, deviceLayer);
                if (ownerSchm.Type == (int)EntityType.SchmPlug)
                    owner = CircuitFindHelper.FindFigure(_design, ownerSchm.Id, connectorLayer);
                if (ownerSchm.Type == (int)EntityType.SchmJack)
                    owner = CircuitFindHelper.FindFigure(_design, ownerSchm.Id, connectorLayer);

                // Symbol pins need no owner figure. Any other owner whose figure is not found is
                // skipped along with all its pins.
                bool isSymbol = ownerSchm.Type == (int)EntityType.SchmSymbol;
                if (!isSymbol && owner == null)
                    continue;
                // For symbol owners this stays default for every pin. For others it is recomputed
                // per pin before use, so no direction carries over.
                Direction dir = default(Direction);
                foreach (IFigure pinFig in kv.Value)
                {
                    var schmPin = FindQueries.Schm(_design, pinFig);
                    if (schmPin == null)
                        continue;
                    if (!isSymbol)
                    {
                        dir = DirectionUtil.GetPinDirectionFromPinOwner(_design, owner, pinFig);
                        PinTextCreator creator0 = new PinTextCreator(_design, schmPin, pinFig.FitBox, dir);
                        acts.AddRange(new List<IAction>(creator0.UpdateRepositionActions("Name")));
                    }
                    else
                    {
                        // Symbol pins get both their Name and Number texts repositioned.
                        SymbolPinTextCreator creator0 = new SymbolPinTextCreator(_design, schmPin, pinFig.FitBox, dir);
                        acts.AddRange(new List<IAction>(creator0.UpdateRepositionActions("Name")));
                        acts.AddRange(new List<IAction>(creator0.UpdateRepositionActions("Number")));
                    }

                    // Each pin whose record is found also gets its Plate text repositioned with
                    // the same direction, whatever kind of owner it has.
                    PlateTextCreator creator = new PlateTextCreator(_design, schmPin, pinFig.FitBox, dir);
                    acts.AddRange(new List<IAction>(creator.UpdateRepositionActions("Plate")));
                }
            }
            return acts;
        }

        private List<IAction> IndicatorTextAction(IFigure f)
        {
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return new List<IAction>();
            IndicatorTextCreator creator0 = new IndicatorTextCreator(_design, schm, f.FitBox);
            return new List<IAction>(creator0.UpdateRepositionActions("Name"));
        }

        private void WireToSegments(Dictionary<string, List<IFigure>> wireToSegMap, IFigure f)
        {
            // Looks up the selected figure's record and uses its ParentId as the wire id.
            SchmConn segConn = FindQueries.Schm(_design, f.UniqueName);
            if (segConn == null)
                return;
            // A wire already collected through another selected figure is skipped here, so its
            // segments are gathered only once.
            if (wireToSegMap.ContainsKey(segConn.ParentId))
                return;
            SchmConn wireConn = FindQueries.Schm(_design, segConn.ParentId);
            if (wireConn == null)
                return;
            // The list holds every child segment figure found in the WireSegment layer, not only
            // the selected ones. Missing figures are skipped, so the list may end up empty.
            wireToSegMap.Add(wireConn.Id, new List<IFigure>());
            ILayer segLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.WireSegment.ToString());
            foreach (var kv in wireConn.ChildIds)
            {
                IFigure segFig = CircuitFindHelper.FindFigure(_design, kv.Key, segLayer);
                if (segFig == null)
                    continue;
                wireToSegMap[wireConn.Id].Add(segFig);
            }
        }

        private void OwnerToPins(Dictionary<string, List<IFigure>> ownerToPinMap, IFigure f)
        {
            SchmConn pinConn = FindQueries.Schm(_design, f.UniqueName);
            if (pinConn == null)
                return;
            // The first pin of an owner creates that owner's list, and later pins with the same
            // ParentId are appended.
            if(!ownerToPinMap.ContainsKey(pinConn.ParentId))
                ownerToPinMap.Add(pinConn.ParentId, new List<IFigure>(){f});
            else
                ownerToPinMap[pinConn.ParentId].Add(f);
        }
    }
}
