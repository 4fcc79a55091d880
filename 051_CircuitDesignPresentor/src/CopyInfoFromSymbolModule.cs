/*
 * Captures the current selection of a symbol diagram as deep-copied figures keyed by unique name,
 * together with a copy of the symbol document. The diagram constructor runs CopyDocument at once.
 * It sorts each selected figure into one of these paths: hole text or boundary area (both are
 * copied as a pair), entity model (the figure plus its follow texts and follow schematics),
 * skipped category or TABLE tag, or a plain deep copy with its table cell texts. The copy
 * constructor clones the figures with no selection service and keeps no diagram.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor
{
    public class CopyInfoFromSymbolModule
    {
        /// <summary>
        /// Keys are figure unique names. Most adds are guarded by IsRegisteredFigure, because
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public Dictionary<string, IFigure> Figures;
        CircuitDesignPackage.Document.ICircuitDesign _diagram;
        public CopyMode CopyMode { get; set; }
        public bool ContainsEntityModel { get; private set; }
        public SymbolDocument Document;
        public bool Empty { get { return Figures.Count == 0; } }
        public CopyInfoFromSymbolModule(CircuitDesignPackage.Document.ICircuitDesign diagram)
        {
            Figures = new Dictionary<string, IFigure>();
            Document = new SymbolDocument();
            // Document defaults to an empty SymbolDocument. It is replaced by a copy of the
            // diagram's document when one exists.
            if (diagram.SymDocument != null) Document = new SymbolDocument(diagram.SymDocument);
            CopyMode = CopyMode.Swallow;
            this.ContainsEntityModel = false;
            _diagram = diagram;
            // This runs after _diagram is assigned because CopyDocument reads it. If the diagram
            // has no SymDocument, Figures stays empty.
            this.CopyDocument();
        }
        /// <summary>
        /// _diagram is left null here and CopyDocument is not called. The figures come only from
        /// ci, deep-copied again.
        /// </summary>
        public CopyInfoFromSymbolModule(CopyInfoFromSymbolModule ci)
        {
            this.Figures = ci.CopyFigures();
			this.Document = new SymbolDocument(ci.Document);
            this.CopyMode = ci.CopyMode;
            this.ContainsEntityModel = ci.ContainsEntityModel;
        }
        public CopyInfoFromSymbolModule Copy()
        {
            CopyInfoFromSymbolModule copyInfoMd = new CopyInfoFromSymbolModule(this);
            return copyInfoMd;
        }
        /// <summary>
        /// Returns null for an id that is not captured.
        /// </summary>
        public IFigure FindFigure(string id)
        {
            if (Figures.ContainsKey(id)) return Figures[id];
            return null;
        }
        void CopyDocument()
        {
            if (_diagram == null || _diagram.SymDocument == null) return;
            IDictionary<string, IFigure> selectionFigures = _diagram.Presentor.SelectionService.SelectionFigures;
            SymbolDocument doc = _diagram.SymDocument;
            EntityManager entityMgr = doc.EntityMgr;
            // Maps a boundary area id to its hole text id, so that selecting the boundary alone
            // still copies the hole pair.
            Dictionary<string, string> boundaryToHoleTxtIds = doc.BoundaryAreaIdToHoleTxtIds();
            foreach (IFigure fg in selectionFigures.Values)
            {
                if (IsRegisteredFigure(fg.UniqueName)) continue;
                if (doc.Holes.ContainsKey(fg.UniqueName))//hole text를 선택한 경우.
                {
                    AddHoleNumberInfo(fg.UniqueName);
                    continue;
                }
                // The boundary is resolved to its hole text, so AddHoleNumberInfo adds the text
                // and the boundary together.
                if (boundaryToHoleTxtIds.ContainsKey(fg.UniqueName))//boundary area를 선택한 경우.
                {
                    AddHoleNumberInfo(boundaryToHoleTxtIds[fg.UniqueName]);
                    continue;
                }
                // Selected entity models set ContainsEntityModel, which the copy constructor
                // carries along.
                if (entityMgr.Entities.ContainsKey(fg.UniqueName))
                {
                    AddEntityModelInfo(fg.UniqueName);
                    ContainsEntityModel = true;
                    continue;
                }
                //사용하지 않는 figure들을 복사 목록에서 제외.
                if (SkipEntityType(fg.Category)) continue;
                string tag = fg.Tag as string;
                // Figures whose string Tag contains "TABLE" are left out of the copy list.
                if (!string.IsNullOrEmpty(tag) && tag.Contains("TABLE")) continue;
                Figures.Add(fg.UniqueName, CopyPasteUtil.DeepCopy(fg, _diagram.Presentor.SelectionService));
                // For a figure that is not a TableFigure, the cast passes null.
                CopyPasteUtil.AddTableCellTexts(_diagram, fg as TableFigure, Figures, null);
            }
        }
        /// <summary>
        /// Looks for the text figure in the selection first and then in the figure container, and
        /// for the boundary in the selection first and then in the hole-number layer. Both figures
        /// are added only when the layer, the text, the Holes entry and the boundary are all found.
        /// Otherwise nothing is added.
        /// </summary>
        void AddHoleNumberInfo(string holeNumberId)
        {
            if (IsRegisteredFigure(holeNumberId)) return;
            SymbolDocument symDocument = _diagram.SymDocument;
            ILayer holeLayer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.HoleNumber.ToString());
            if (holeLayer == null) return;
            IDictionary<string, IFigure> selectionFigures = _diagram.Presentor.SelectionService.SelectionFigures;
            IFigureContainer figureContainer = _diagram.Presentor.FigureContainer;
            IFigure txtFigure = null;
            if (selectionFigures.ContainsKey(holeNumberId)) txtFigure = selectionFigures[holeNumberId];
            else txtFigure = figureContainer.FindFigure(holeNumberId);
            if (txtFigure == null) return;
            if (!symDocument.Holes.ContainsKey(holeNumberId)) return;            
            SymbolHoleNumber holeNumber = symDocument.Holes[holeNumberId];
            IFigure boundaryFigure = null;
            if (selectionFigures.ContainsKey(holeNumber.BoundaryAreaId)) boundaryFigure = selectionFigures[holeNumber.BoundaryAreaId];
            else boundaryFigure = holeLayer.FindFigure(holeNumber.BoundaryAreaId);
            if (boundaryFigure == null) return;
            Figures.Add(holeNumberId, CopyPasteUtil.DeepCopy(txtFigure, _diagram.Presentor.SelectionService));
            Figures.Add(holeNumber.BoundaryAreaId, CopyPasteUtil.DeepCopy(boundaryFigure, _diagram.Presentor.SelectionService));
        }
        /// <summary>
        /// Only figures that are in the current selection are copied. Follow texts and follow
        /// schematics are added only when SchematicConnMgr holds a SchmConn under the same id. They
        /// are looked up in the figure container, and ids that cannot be found there are skipped.
        /// </summary>
        void AddEntityModelInfo(string figureId)
        {
            if (IsRegisteredFigure(figureId)) return;
            IDictionary<string, IFigure> selectionFigures = _diagram.Presentor.SelectionService.SelectionFigures;
            if (!selectionFigures.ContainsKey(figureId)) return;
            IFigure fgEntity = selectionFigures[figureId];
			Figures.Add(figureId, CopyPasteUtil.DeepCopy(fgEntity, _diagram.Presentor.SelectionService));
            EntityManager schmMgr = _diagram.SymDocument.SchematicConnMgr;
            if (!schmMgr.Entities.ContainsKey(figureId)) return;
            SchmConn schm = schmMgr.Entities[figureId] as SchmConn;
            if (schm == null) return;
            IFigureContainer figContainer = _diagram.Presentor.FigureContainer;
            // Follow ids already registered in Figures are skipped.
            foreach (string followTextId in schm.FollowTexts.Values)
            {
                if (IsRegisteredFigure(followTextId)) continue;
                IFigure foFig = figContainer.FindFigure(followTextId);
                if (foFig == null) continue;
                Figures.Add(followTextId, CopyPasteUtil.DeepCopy(foFig, _diagram.Presentor.SelectionService));
            }
            foreach (string followSchmId in schm.FollowSchms.Values)
            {
                if (IsRegisteredFigure(followSchmId)) continue;
                IFigure foSchmFig = figContainer.FindFigure(followSchmId);
                if (foSchmFig == null) continue;
                Figures.Add(followSchmId, CopyPasteUtil.DeepCopy(foSchmFig, _diagram.Presentor.SelectionService));
            }
        }
        bool IsRegisteredFigure(string figureId)
        {
            if (Figures.ContainsKey(figureId)) return true;
            return false;
        }
        /// <summary>
        /// Returns true only for the WiringBranch and WireManageEntity categories. Figures of those
        /// categories are excluded from the copy.
        /// </summary>
        bool SkipEntityType(int entityType)
        {
            switch (entityType)
            {
                case (int)CircuitDesignPackage.EntityCategory.WiringBranch:
                case (int)CircuitDesignPackage.EntityCategory.WireManageEntity:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each figure is deep-copied with a null selection service, and the same keys are kept.
        /// </summary>
        Dictionary<string, IFigure> CopyFigures()
        {
            Dictionary<string, IFigure> orgFigures = this.Figures;
            Dictionary<string, IFigure> copyedFigures = new Dictionary<string, IFigure>();
            foreach (var kvp in orgFigures)
            {
				IFigure newFigure = CopyPasteUtil.DeepCopy(kvp.Value, null);
                copyedFigures.Add(kvp.Key , newFigure);
            }
            return copyedFigures;
        }
    }
}
