/*
 * Pastes content copied from another symbol document into this design's symbol document. Paste
 * runs three passes in order: symbol holes with their boundary areas, then schematic entries with
 * their pin entities and Name and Number texts, then every remaining copied figure. The used-id
 * set lets each source figure be created at most once across the passes. The old-to-new id map
 * gives every reference to one source id the same new id, whichever pass makes the figure. All
 * actions from the three passes are recorded in one transaction before the view is redrawn.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    public class AbovePasterFromSymbolModule : IPaste
    {
        private readonly ICircuitDesign _diagram;
        private readonly CopyInfoFromSymbolModule _copyInfo;
        private readonly TextUpdator _tu;

        /// <summary>
        /// Keys are the source ids that already have a creation action; the value is always 0 and
        /// only membership matters.
        /// </summary>
        private Dictionary<string, int> _usedFigureIds;
        /// <summary>
        /// Maps each source id to the id of its pasted copy; entries are only ever added, never
        /// replaced, so repeated lookups of one old id give the same new id.
        /// </summary>
        private Dictionary<string, string> _oldToNewIds;

        public AbovePasterFromSymbolModule(ICircuitDesign diagram, CopyInfoFromSymbolModule cicsd)
        {
            _diagram = diagram;
            _copyInfo = cicsd;

            _tu = new TextUpdator(null, null);
            _usedFigureIds = new Dictionary<string, int>();
            _oldToNewIds = CopyPasteUtil.OldIdToNewIds(_copyInfo.Figures);
        }

        public void Paste()
        {
            // Both the target and the source symbol documents are needed; if either is missing,
            // nothing is pasted and no transaction is opened.
            if (!IsContainsDocument) return;

            List<AbstractAction> allActions = new List<AbstractAction>();
            // Gives every copied figure a new id before any copy is made, so references to figures
            // created later in the loop can already be rewritten; the returned map is the paster's
            // own map, not a copy.
            Dictionary<string, string> textRefTableMap = OldToNewGuid(_copyInfo.Figures);

            // The hole and entity passes run first so they claim their figures; the loop below
            // then skips those figures and only handles the rest.
            allActions.AddRange(AddHoleNumberActions());
            allActions.AddRange(AddEntityActions());
            
            IFigureContainer fc = _diagram.Presentor.FigureContainer;
            ISelectionService s = _diagram.Presentor.SelectionService;
            foreach (IFigure v in _copyInfo.Figures.Values)
            {
                // A figure already created by an earlier pass returns false here and is skipped;
                // any other figure is marked used now.
                if (!RegisterUsedIdMap(v.UniqueName)) continue;

                string guid = OldToNewGuid(v.UniqueName);

                // This pass uses a deep copy, and the copy's table cell texts and text references
                // are rewritten through the same id map as every other pasted figure.
                IFigure c = CopyPasteUtil.DeepCopy(v);
                c.UniqueName = guid;
                CopyPasteUtil.ResetTableCellText(c as TableFigure, textRefTableMap);
                CopyPasteUtil.ResetCellTextRefTable(c, textRefTableMap);
                allActions.Add(new CreateFigureAction(c, fc, s));
            }

            ActionManager actionManager = _diagram.ActionManager;
            // One transaction covers holes, entities and plain figures together, so a single undo
            // removes the whole paste.
            using (Transaction.Create(actionManager))
            {
                foreach (AbstractAction a in allActions)
                {
                    actionManager.RecordAction(a);
                }
            }
            _diagram.Presentor.View.RenderAll();
        }
        
        /// <summary>
        /// Symbol holes are created.
        /// </summary>
        private List<AbstractAction> AddHoleNumberActions()
        {
            // Every hole that is pasted yields a hole figure, a boundary area figure on the hole
            // layer and a hole record.
            List<AbstractAction> all = new List<AbstractAction>();

            ILayer symLayer = AppHelper.GetLayer(
                _diagram,
                SymbolLayerCategory.SymbolHole.ToString());
            // Without a hole layer in the target no holes are pasted here, and because nothing is
            // marked used their figures are left to the general loop in Paste.
            if (symLayer == null) return all;

            IFigureContainer fc = _diagram.Presentor.FigureContainer;
            ISelectionService s = _diagram.Presentor.SelectionService;
            
            var newDictionaryForHole = OldSymDoc.Holes;
            foreach (KeyValuePair<string, SymbolHoleNumber> pair in newDictionaryForHole)
            {
                IFigure holeOriginalFigure = _copyInfo.FindFigure(pair.Key);
                if (holeOriginalFigure == null) continue;
                if (!RegisterUsedIdMap(pair.Key)) continue;

                IFigure holeNewFigure = CopyFigure(holeOriginalFigure);
                all.Add(new CreateFigureAction(holeNewFigure, fc, s));

                // The hole figure is already marked used and queued, so if its boundary area isn't
                // among the copied figures the hole is still pasted as a plain figure, without a
                // hole record.
                IFigure areaOriginalFigure;
                _copyInfo.Figures.TryGetValue(pair.Value.BoundaryAreaId, out areaOriginalFigure);
                if (areaOriginalFigure == null) continue;
                if (!RegisterUsedIdMap(pair.Value.BoundaryAreaId)) continue;

                IFigure areaNewFigure = CopyFigure(areaOriginalFigure);
                // The area goes onto the hole layer directly rather than into the default figure
                // container.
                all.Add(new CreateFigureOnLayerAction(areaNewFigure, symLayer, s));

                // The copied record points at the new area's id and is keyed by the new hole
                // figure's id, so the pasted hole refers only to pasted figures.
                SymbolHoleNumber tempSymbolHole = new SymbolHoleNumber(pair.Value);
                tempSymbolHole.BoundaryAreaId = areaNewFigure.UniqueName;
                all.Add(new CreateSymbolHoleAction(_diagram, holeNewFigure.UniqueName, tempSymbolHole));
            }

            return all;
        }

        private List<AbstractAction> AddEntityActions()
        {
            List<AbstractAction> all = new List<AbstractAction>();

            ISelectionService s = _diagram.Presentor.SelectionService;
            IFigureContainer fc = _diagram.Presentor.FigureContainer;
            IViewHandler viewHanlder = _diagram.Presentor.View.ViewHandler;

            ILayer schmlayer = AppHelper.GetLayer(
                _diagram,
                SymbolLayerCategory.Schematic.ToString());
            CopyMode copyMode = _copyInfo.CopyMode;

            // Source schematic entries that are not SchmConn, are skipped attribute types or have
            // no figure in the copy are passed over here.
            var newDicitionaryForEntity = OldSymDoc.SchematicConnMgr.Entities;
            foreach (KeyValuePair<string, ICircuitEntity> pair in newDicitionaryForEntity)
            {
                SchmConn schm = pair.Value as SchmConn;
                if(schm == null) continue;

                if (SkipAttributeType(schm)) continue;

                IFigure originalFigure = _copyInfo.FindFigure(schm.Id);
                if(originalFigure == null) continue;
                if (!RegisterUsedIdMap(schm.Id)) continue;

                IFigure newFigure = CopyFigure(originalFigure);
                
                // In GeometryConvert mode only figures go in, through the default container, and
                // no pin or schematic records are added; other modes put the figure on the
                // schematic layer.
                if(copyMode != CopyMode.GeometryConvert)
                    all.Add(new CreateFigureOnLayerAction(newFigure, schmlayer, s));
                else
                    all.Add(new CreateFigureAction(newFigure, fc, s));

                // Only pin entries go further; for any other entry the work ends with its figure,
                // and its follow texts are left to the general loop.
                PinEntity pin = OldSymDoc.EntityMgr.Find<PinEntity>(schm.Id);
                if (pin == null) continue;

                PinEntity newPin = new PinEntity(pin);
                newPin.Id = newFigure.UniqueName;
                if (copyMode != CopyMode.GeometryConvert)
                {
                    // In Swallow mode the pin takes its name and number from the target's pin
                    // counter, read after IncreasePin; for example, with a prefix of "P" and a
                    // count of 4 the pin becomes P4, number 4. Other modes keep the source name
                    // and number.
                    ThisSymDoc.IncreasePin();
                    if(copyMode == CopyMode.Swallow)
                    {
                        newPin.Name = ThisSymDoc.PrefixPinName + ThisSymDoc.NumOfPinCreated;
                        newPin.Number = ThisSymDoc.NumOfPinCreated;
                    }
                    all.Add(new CreateEntityAction(ThisSymDoc.EntityMgr, newPin));
                }

                // The new schematic record is made in every mode so the text loop can store the
                // new text ids on it, but it is only added to the target outside GeometryConvert.
                SchmConn newSchm = new SchmConn(schm) { Id = newFigure.UniqueName };
                if (copyMode != CopyMode.GeometryConvert)
                    all.Add(new CreateEntityAction(ThisSymDoc.SchematicConnMgr, newSchm));

                // Reset text
                foreach (var textPair in schm.FollowTexts)
                {
                    // Name and Number texts are rebuilt from the new pin's values, so a Swallow
                    // renumbering shows in the pasted text.
                    string type = textPair.Key;
                    string oldId = textPair.Value;

                    IFigure oldTextFigure = _copyInfo.FindFigure(oldId);
                    if (oldTextFigure == null) continue;
                    // Texts of other types are not marked used, so they are left to the general loop.
                    if (type != "Name" && type != "Number") continue;
                    if (!RegisterUsedIdMap(oldId)) continue;

                    IFigure newTextFigure = null;
                    if (type == "Name") newTextFigure = _tu.ChangeName(viewHanlder, oldTextFigure, newPin.Name, true);
                    if (type == "Number") newTextFigure = _tu.ChangeName(viewHanlder, oldTextFigure, newPin.Number.ToString(), true);
                    if (newTextFigure == null) continue;

                    // The rebuilt text takes the mapped id, so any other reference to the old text
                    // resolves to this figure.
                    newTextFigure.UniqueName = OldToNewGuid(oldId);
                    all.Add(new CreateFigureAction(newTextFigure, fc, s));

                    SchmConn oldSchmText = OldSymDoc.SchematicConnMgr.Find<SchmConn>(oldId);
                    if (oldSchmText == null) continue;
                    SchmConn newSchmText = new SchmConn(oldSchmText);
                    newSchmText.Id = newTextFigure.UniqueName;
                    // The text record is tied to the new pin's schematic record, and that record's
                    // follow-text entry for this type is pointed at the new text id.
                    newSchmText.ParentId = newSchm.Id;
                    newSchm.FollowTexts[type] = newSchmText.Id;
                    
                    if(copyMode != CopyMode.GeometryConvert)
                        all.Add(new CreateEntityAction(ThisSymDoc.SchematicConnMgr, newSchmText));
                }
            }

            return all;
        }

        /// <summary>
        /// Returns true for entries the entity pass must leave out; they are not marked used, so
        /// their figures can still be created, without records, by the general loop in Paste.
        /// </summary>
        private bool SkipAttributeType(SchmConn schm)
        {
            if (schm == null) return true;

            // The attribute is not copied.
            if (schm.Type == (int)EdiTableType.AttributeAdBand10Default
                || schm.Type == (int)EdiTableType.AttributeAdBocPower
                || schm.Type == (int)EdiTableType.AttributeHeatSinkCritical)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true only the first time an id is seen and marks it used; later calls with the
        /// same id return false, which is how, for example, the general loop skips a figure the
        /// hole pass already created.
        /// </summary>
        private bool RegisterUsedIdMap(string id)
        {
            if (_usedFigureIds.ContainsKey(id)) return false;
            _usedFigureIds.Add(id, 0);
            return true;
        }

        /// <summary>
        /// A shallow Copy with the mapped id and Category and Tag carried over, unlike the deep
        /// copy used by the general loop in Paste.
        /// </summary>
        private IFigure CopyFigure(IFigure figure)
        {
            if (figure == null) return null;

            IFigure f = figure.Copy();
            f.UniqueName = OldToNewGuid(figure.UniqueName);
            f.Category = figure.Category;
            f.Tag = figure.Tag;
            return f;
        }

        /// <summary>
        /// Makes sure every key of the given map has a new id, then returns the shared id map
        /// itself.
        /// </summary>
        private Dictionary<string, string> OldToNewGuid(Dictionary<string, IFigure> figureMap)
        {
            foreach (string oldId in figureMap.Keys)
            {
                 OldToNewGuid(oldId);
            }
            return _oldToNewIds;
        }

        /// <summary>
        /// Assigns a new Guid string only when the id has no entry yet, so an id the constructor
        /// already seeded keeps its value.
        /// </summary>
        private string OldToNewGuid(string orginId)
        {
            if (!_oldToNewIds.ContainsKey(orginId))
                _oldToNewIds.Add(
                    orginId,
                    Guid.NewGuid().ToString());

            return _oldToNewIds[orginId];
        }

        private bool IsContainsDocument
        {
            get{
                // Both the target and the source documents must exist before anything can be
                // pasted.
                if (ThisSymDoc == null || OldSymDoc == null) return false;
                return true;
            }
        }

        private SymbolDocument ThisSymDoc
        {
            get { return _diagram.SymDocument; }
        }

        private SymbolDocument OldSymDoc
        {
            get { return _copyInfo.Document; }
        }
    }
}
