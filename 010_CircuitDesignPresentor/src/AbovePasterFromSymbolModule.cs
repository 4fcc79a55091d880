namespace CircuitDesignPresentor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GuiLabs.Undo;
    using ZenbeNex;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using ZenbeNex.View;
    using ZenbeNex.Controller;
    using ZenbeNex.Command;
    // using Lemonade.Utility; (no file declares this namespace)
    using CircuitDesignPresentor.Action;
    using CircuitDesignPresentor.Create.Text;
    using CircuitDesignPackage.Foundation;

    /// <summary>
    /// Implements IPaste to paste a symbol module into a symbol document
    /// </summary>
    public class  AbovePasterFromSymbolModule :IPaste
    {
        /// <summary>
        /// Comfirm to past symbol document
        /// </summary>
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// Copy informations from a symbol 
        /// </summary>
        private readonly CopyInfoFromSymbolModule _copyInfo;
        /// <summary>
        /// Updates the pasted pin texts
        /// </summary>
        private readonly TextUpdator _tu;

        /// <summary>
        /// Ids that were already pasted, used to avoid pasting a figure twice
        /// </summary>
        private Dictionary<string, int> _usedFigureIds;
        /// <summary>
        /// Pasting id record old Id with new created Id
        /// </summary>
        private Dictionary<string, string> _oldToNewIds;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">Design to paste into</param>
        /// <param name="cicsd">Copy Infomation</param>
        public AbovePasterFromSymbolModule(ICircuitDesign diagram, CopyInfoFromSymbolModule cicsd)
        {
            // The design must expose a symbol document and the copy info must carry its source
            // symbol document, otherwise Paste does nothing.
            _diagram = diagram;
            _copyInfo = cicsd;

            _tu = new TextUpdator(null, null);

            _usedFigureIds = new Dictionary<string, int>();
            // Starts from the map built by CopyPasteUtil; OldToNewGuid only adds ids not yet in
            // it, so every later lookup of the same old id gets the same new id.
            _oldToNewIds = CopyPasteUtil.OldIdToNewIds(_copyInfo.Figures);
        }

        /// <summary>
        /// Implement IPaste.Paste
        /// </summary>
        public void Paste()
        {
            // checking conditions
            if (!IsContainsDocument) return;
            
            // create and record actions
            var actions = new List<AbstractAction>();

            // pre convert guids of orginal figure ids
            Dictionary<string, string> oldToNewGuidMap = OldToNewGuid(_copyInfo.Figures);

            // paste hole number figures
            actions.AddRange(AddHoleNumberActions());

            // paste enityt figures
            actions.AddRange(AddEntityActions());

            // paste derectly
            IFigureContainer figureContainer = _diagram.Presentor.FigureContainer;
            ISelectionService selctionService = _diagram.Presentor.SelectionService;
            foreach (var figure in _copyInfo.Figures.Values)
            {
                // Figures already pasted as hole numbers, pins or pin texts are registered, so
                // this loop only pastes the remaining plain figures and never creates one twice.
                if (!RegisterUsedIdMap(figure.UniqueName)) continue;

                string newUniqueName = OldToNewGuid(figure.UniqueName);
                // The map is filled for every copied figure before this loop, so table cell
                // references rewritten below can point at figures created later in the same paste.
                var newFigure = CopyPasteUtil.DeepCopy(figure, null);
                newFigure.UniqueName = newUniqueName;

                // reset reference infomation
                CopyPasteUtil.ResetTableCellText(newFigure as TableFigure, oldToNewGuidMap);
                // Cell text that refers to other figures by old id is rewritten through the map;
                // without this the pasted table would still reference the source figures.
                CopyPasteUtil.ResetCellTextRefTable(newFigure, oldToNewGuidMap);

                actions.Add(new CreateFigureAction(newFigure, figureContainer, selctionService));
            }

            // record actions
            var actionManager = _diagram.ActionManager;
            // All actions go into one transaction, so a single undo removes the whole paste.
            using (GuiLabs.Undo.Transaction.Create(actionManager))
            {
                foreach (var a in actions)
                {
                    actionManager.RecordAction(a);
                }
            }
            // Rendering happens after recording so the view shows the created figures.
            _diagram.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Paste hole number figures
        /// </summary>
        private List<AbstractAction> AddHoleNumberActions()
        {
            var holeActions = new List<AbstractAction>();
          
            // check used layer
            ILayer usedLayer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.HoleNumber.ToString());
            // Without a hole-number layer no hole is pasted, and their figures stay unregistered
            // so the plain-figure loop in Paste copies them instead.
            if (usedLayer == null) return holeActions;

            IFigureContainer fingureContainer = _diagram.Presentor.FigureContainer;
            ISelectionService selectionService = _diagram.Presentor.SelectionService;
            var holeNumbers = this.OldSymDoc.Holes;
            foreach (var hole in holeNumbers)
            {
                IFigure textFigure = _copyInfo.FindFigure(hole.Key);
                // The hole key is the id of its number text figure; a text not in the copy set or
                // already used skips the whole hole.
                if (textFigure == null || !RegisterUsedIdMap(hole.Key)) continue;

                // create hole ID figure
                IFigure newTextFigure = CopyFigure(textFigure);
                holeActions.Add(new CreateFigureAction(newTextFigure, fingureContainer, selectionService));

                // paste hole figure
                IFigure holeFigure;
                _copyInfo.Figures.TryGetValue(hole.Value.BoundaryAreaId, out holeFigure);
                // If the boundary figure is missing, the number text is still created but no hole
                // entity is, because the entity needs the new boundary id.
                if (holeFigure == null || !RegisterUsedIdMap(hole.Value.BoundaryAreaId)) continue;   
                IFigure newHoleFigure = CopyFigure(holeFigure);
                holeActions.Add(new CreateFigureOnLayerAction(newHoleFigure, usedLayer, selectionService));

                // create hole entity content
                var newHole = new SymbolHoleNumber(hole.Value);
                // The copied hole must point to the pasted boundary, not the source one.
                newHole.BoundaryAreaId = newHoleFigure.UniqueName;
                // The hole entity is keyed by the new text figure id, matching how the source keys
                // holes by text id.
                holeActions.Add(new CreateSymbolHoleAction(_diagram, 
                    newTextFigure.UniqueName, newHole));
            }

            return holeActions;
        }

        /// <summary>
        /// Paste entity figures
        /// </summary>
        private List<AbstractAction> AddEntityActions()
        {
            var actions = new List<AbstractAction>();
       
            var selectionService = _diagram.Presentor.SelectionService;
            var fingureContainer = _diagram.Presentor.FigureContainer;
            var viewHandler = _diagram.Presentor.View.ViewHandler;
            // Used only outside GeometryConvert mode; in that mode figures go to the default
            // container instead of the graphic layer.
            var fingureLayer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.Graphic.ToString());
            CopyMode copyMode = _copyInfo.CopyMode;

            var schms = this.OldSymDoc.SchematicConnMgr.Entities;
            foreach (var schm in schms)
            {
                var value = schm.Value as SchmConn;
                if (value == null) continue;
                // Attribute entries are skipped here; their figures are left for the plain-figure
                // loop in Paste.
                if (SkipAttributeType(value)) continue;

                // skip no related figure
                IFigure figure = _copyInfo.FindFigure(value.Id);
                // Registering the id before pin lookup means that even a figure without a pin
                // entity is pasted only here, as a graphic.
                if (figure == null || !RegisterUsedIdMap(value.Id)) continue;
                IFigure newFigure = CopyFigure(figure);
                if (copyMode == CopyMode.GeometryConvert)
                    actions.Add(new CreateFigureAction(newFigure, fingureContainer, selectionService));
                else
                    actions.Add(new CreateFigureOnLayerAction(newFigure, fingureLayer, selectionService));

                // pin id allways link figure id 
                PinEntity pin = this.OldSymDoc.EntityMgr.Find<PinEntity>(value.Id);
                if (pin == null)continue;
                // The pin entity shares its id with its figure, so the copy takes the new figure
                // id.
                PinEntity newPin = new PinEntity(pin) { Id = newFigure.UniqueName };
                
                if (copyMode != CopyMode.GeometryConvert)
                {
                    // The pin counter is raised before naming, so in Swallow mode a document with
                    // 3 created pins gives the next pin number 4 and name prefix plus 4.
                    this.ThisSymDoc.IncreasePin();

                    // increase new pin number                       
                    if (copyMode == CopyMode.Swallow)
                    {
                        newPin.Name = ThisSymDoc.PrefixPinName + ThisSymDoc.NumOfPinCreated;
                        newPin.Number = ThisSymDoc.NumOfPinCreated;
                    }
                    actions.Add(new CreateEntityAction(this.ThisSymDoc.EntityMgr, newPin));
                }

                // pin id allways link figure id 
                var newSchm = new SchmConn(value);
                newSchm.Id = newFigure.UniqueName;
                // In GeometryConvert mode only figures are created; no pin or connection entities
                // are added.
                if (copyMode != CopyMode.GeometryConvert)
                    actions.Add(new CreateEntityAction(this.ThisSymDoc.SchematicConnMgr, newSchm));

                foreach (var followText in value.FollowTexts)
                {
                    var attrType = followText.Key;
                    var oldTextId = followText.Value;

                    IFigure textFigure = _copyInfo.FindFigure(oldTextId);
                    // Only Name and Number texts are marked used here; texts of other kinds are
                    // left to the plain-figure loop in Paste.
                    if (textFigure == null || (attrType != "Name" && attrType != "Number") || !RegisterUsedIdMap(oldTextId)) continue;
                    IFigure newTextFigure = null;

                    // Pin name and number texts are regenerated from the new pin so they show
                    // renumbered values.
                    if (attrType == "Name")
                        newTextFigure = _tu.ChangeName(viewHandler, textFigure, newPin.Name, true);
                    if (attrType == "Number")
                        newTextFigure = _tu.ChangeName(viewHandler, textFigure, newPin.Number.ToString(), true);
                    if (newTextFigure == null) continue;

                    // The text gets the same new id the map already holds for it, so table
                    // references resolved earlier stay consistent.
                    newTextFigure.UniqueName = OldToNewGuid(oldTextId);
                    actions.Add(new CreateFigureAction(newTextFigure, fingureContainer, selectionService));
                   
                    // pin text id allways link figure id 
                    var textSchm = this.OldSymDoc.SchematicConnMgr.Find<SchmConn>(oldTextId);
                    if (textSchm == null)continue;
                    var newTextSchm = new SchmConn(textSchm);
                    newTextSchm.Id = newTextFigure.UniqueName;
                    newTextSchm.ParentId = newSchm.Id;
                    // The new connection's follow-text map is pointed at the new text ids; its
                    // create action is already queued but still holds this object, so the change
                    // is included.
                    newSchm.FollowTexts[attrType] = newTextSchm.Id;
                    if (copyMode != CopyMode.GeometryConvert)
                        actions.Add(new CreateEntityAction(this.ThisSymDoc.SchematicConnMgr, newTextSchm));
                }
            }

            return actions;
        }

        /// <summary>
        /// Check attribute type
        /// </summary>
        private bool SkipAttributeType(SchmConn schm)
        {
            if (schm == null) return true;
            if (schm.Type == (int)EntityType.AttributeValue ||
                schm.Type == (int)EntityType.AttributeRef ||
                schm.Type == (int)EntityType.AttributeName) return true;
            return false;
        }

        /// <summary>
        /// Register used map for checking complete
        /// </summary>
        private bool RegisterUsedIdMap(string id)
        {
            // The first caller to claim an id wins; later callers get false and must skip that
            // figure.
            if (_usedFigureIds.ContainsKey(id)) return false;
            _usedFigureIds.Add(id, 0);
            return true;
        }

        /// <summary>
        /// Copy a specified figure
        /// </summary>
        private IFigure CopyFigure(IFigure figure)
        {
            if (figure == null) return null;
            var newFigure = figure.Copy();
            // Copy does not take over the id, so it is assigned from the shared map.
            newFigure.UniqueName = OldToNewGuid(figure.UniqueName);
            newFigure.Category = figure.Category;
            newFigure.Tag = figure.Tag;
            return newFigure;
        }

        /// <summary>
        /// Pre set guids of orginal figure ids
        /// </summary>
        private Dictionary<string, string> OldToNewGuid(Dictionary<string, IFigure> figureMap)
        {
            // pre convert guids of orginal figure ids
            foreach (string orginId in figureMap.Keys)
            {
                // Fills the map for every copied id up front and returns the same dictionary the
                // instance keeps using.
                OldToNewGuid(orginId);
            }
            return _oldToNewIds;
        }

        /// <summary>
        /// Get new Guid by an orginal  id
        /// </summary>
        private string OldToNewGuid(string orginId)
        {
            if (!_oldToNewIds.ContainsKey(orginId))
                _oldToNewIds.Add(orginId, Guid.NewGuid().ToString());
            return _oldToNewIds[orginId];
        }

        #region Propeties

        /// <summary>
        /// Test the contains of document
        /// </summary>
        private bool IsContainsDocument
        {
            get
            {
                if (this.ThisSymDoc == null ||
                    this.OldSymDoc == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Obtain symbol document
        /// </summary>
        private SymbolDocument ThisSymDoc
        {
            get
            {
                return _diagram.SymDocument;
            }
        }

        /// <summary>
        /// Obtain old copy info
        /// </summary>
        private SymbolDocument OldSymDoc
        {
            get
            {
                return _copyInfo.Document;
            }
        }

        #endregion
    }
}
