using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage;
// using CircuitDesignPackage.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor
{
#if DUPLICATE_COPY // CopyMode builds from 010_CircuitDesignPresentor/src/CopyModeType.cs
    public enum CopyMode
    {
        Swallow = 1, // 포함될 Symbol에 포함되는 형태
        Transplant, // 포함될 Symbol에 덧붙여 지는 형태
    }
#endif

    /// <summary>
    /// Takes a snapshot of the selected figures with their linked figures, for pasting later. Keys
    /// are the original unique names, which copies keep.
    /// </summary>
    public class CopyInfoFromSymbolModule
    {
        private ICircuitDesign _diagram;

        public Dictionary<string, IFigure> Figures;
        public SymbolDocument Document;

        private CopyMode _mode;
        public CopyMode CopyMode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        private bool _containsEntityModel;
        public bool ContainsEntityModel
        {
            get { return _containsEntityModel; }
            private set { _containsEntityModel = value; }
        }

        public bool Empty { get { return Figures.Count == 0; } }

        public CopyInfoFromSymbolModule(ICircuitDesign diagram)
        {
            Figures = new Dictionary<string, IFigure>();
            // With no symbol document on the diagram an empty one is used, and CopyDocument then
            // copies nothing.
            Document = new SymbolDocument();  
            if (diagram.SymDocument != null)
                Document = new SymbolDocument(diagram.SymDocument);

            CopyMode = CopyMode.Swallow;

            ContainsEntityModel = false;
            _diagram = diagram;
            
            CopyDocument();
        }

        /// <summary>
        /// The copy constructor leaves the diagram unset, so a copy never rereads the selection.
        /// </summary>
        public CopyInfoFromSymbolModule(CopyInfoFromSymbolModule ci)
        {
            Figures = ci.CopyFigures();
            Document = new SymbolDocument(ci.Document);
            CopyMode = ci.CopyMode;
            ContainsEntityModel = ci.ContainsEntityModel;
        }

        public CopyInfoFromSymbolModule Copy()
        {
            CopyInfoFromSymbolModule newCI = new CopyInfoFromSymbolModule(this);
            return newCI;
        }

        public IFigure FindFigure(string id)
        {
            if (Figures.ContainsKey(id)) return Figures[id];
            else return null;
        }

        private void CopyDocument()
        {
            if (_diagram == null || _diagram.SymDocument == null) return;

            var selectedFigs = _diagram.Presentor.SelectionService.SelectionFigures;
            SymbolDocument doc = _diagram.SymDocument;
            EntityManager connMgr = doc.EntityMgr;
            Dictionary<string, string> BoundaryInHoleMap = doc.BoundaryAreaIdToHoleTxtIds();
            foreach (IFigure f in selectedFigs.Values)
            {
                // Linked figures may already have been added through another selected figure, so
                // each id is added once; adding it twice would throw in the dictionary.
                if (IsRegisteredFigure(f.UniqueName)) continue;

                if (doc.Holes.ContainsKey(f.UniqueName))
                {
                    AddHoleNumberInfo(f.UniqueName);
                    continue;
                }
                else if (BoundaryInHoleMap.ContainsKey(f.UniqueName))
                {
                    AddHoleNumberInfo(BoundaryInHoleMap[f.UniqueName]);
                    continue;
                }

                if (connMgr.Entities.ContainsKey(f.UniqueName))
                {
                    AddEntityModelInfo(f.UniqueName);
                    ContainsEntityModel = true;
                    continue;
                }

                if (SkipEntityType(f.Category))
                {
                    continue;
                }

                var taggedBy = f.Tag as string;
                // Tagged table cell texts are skipped here because AddTableCellTexts adds them
                // together with their table.
                if (!string.IsNullOrEmpty(taggedBy) && taggedBy.Contains("TABLE"))
                {
                    continue;
                }

                Figures.Add(f.UniqueName, CopyPasteUtil.DeepCopy(f, _diagram.Presentor.SelectionService));
                CopyPasteUtil.AddTableCellTexts(_diagram, f as TableFigure, Figures, null);
            }
        }

        private void AddHoleNumberInfo(string holeNumberId)
        {
            if (IsRegisteredFigure(holeNumberId)) return;

            SymbolDocument doc = _diagram.SymDocument;
            ILayer layer = AppHelper.GetLayer(_diagram, SymbolLayerCategory.ComponentsLayer.ToString());
            if (layer == null) return;
            
            var selectedFigs = _diagram.Presentor.SelectionService.SelectionFigures;
            IFigureContainer fc = _diagram.Presentor.FigureContainer;

            IFigure holeNumberF = null;
            if (selectedFigs.ContainsKey(holeNumberId))
                holeNumberF = selectedFigs[holeNumberId];
            else
                holeNumberF = fc.FindFigure(holeNumberId);
            if (holeNumberF == null) return;

            // The hole number and its boundary are added as a pair, so if either is missing
            // neither is copied.
            if (!doc.Holes.ContainsKey(holeNumberId)) return;

            SymbolHoleNumber holeInfo = doc.Holes[holeNumberId];
            IFigure boundaryF = null;
            if(selectedFigs.ContainsKey(holeInfo.BoundaryAreaId))   
                boundaryF = selectedFigs[holeInfo.BoundaryAreaId];
            else
                boundaryF = layer.FindFigure(holeInfo.BoundaryAreaId);
            if (boundaryF == null) return;

            Figures.Add(holeNumberId, CopyPasteUtil.DeepCopy(holeNumberF, _diagram.Presentor.SelectionService));
            Figures.Add(holeInfo.BoundaryAreaId, CopyPasteUtil.DeepCopy(boundaryF, _diagram.Presentor.SelectionService));
        }

        private void AddEntityModelInfo(string figureId)
        {
            if (IsRegisteredFigure(figureId)) return;

            var selectedFigs = _diagram.Presentor.SelectionService.SelectionFigures;
            if (!selectedFigs.ContainsKey(figureId)) return;

            IFigure figure = selectedFigs[figureId];
            Figures.Add(figureId, CopyPasteUtil.DeepCopy(figure, _diagram.Presentor.SelectionService));

            EntityManager connMgr = _diagram.SymDocument.SchematicConnMgr;
            if (!connMgr.Entities.ContainsKey(figureId)) return;   

            SchmConn schm = connMgr.Entities[figureId] as SchmConn;
            if (schm == null) return;

            IFigureContainer fc = _diagram.Presentor.FigureContainer;

            // Follow texts and follow schematics of an entity come along even when they are not
            // selected; those already registered are skipped.
            foreach (string offPageId in schm.FollowTexts.Values)
            {
                if (IsRegisteredFigure(offPageId)) continue;
                IFigure subTextF = fc.FindFigure(offPageId);
                if (subTextF == null) continue;

                Figures.Add(offPageId, CopyPasteUtil.DeepCopy(subTextF, _diagram.Presentor.SelectionService));
            }

            foreach (string followId in schm.FollowSchms.Values)
            {
                if (IsRegisteredFigure(followId)) continue;
                IFigure subF = fc.FindFigure(followId);
                if (subF == null) continue;

                Figures.Add(followId, CopyPasteUtil.DeepCopy(subF, _diagram.Presentor.SelectionService));
            }
        }

        private bool IsRegisteredFigure(string figureId)
        {
            if (Figures.ContainsKey(figureId)) return true;
            return false;
        }

        private bool SkipEntityType(int entityType)
        {
            
            switch (entityType)
            {
                case -4999:
                case -1000:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Deep copies without a selection service, so dash styles are not switched while copying.
        /// </summary>
        private Dictionary<string, IFigure> CopyFigures()
        {
            Dictionary<string, IFigure> srcFigures = Figures;
            Dictionary<string, IFigure> destFigures = new Dictionary<string, IFigure>();

            foreach (KeyValuePair<string, IFigure> kvp in srcFigures)
            {
                IFigure destF = CopyPasteUtil.DeepCopy(kvp.Value, null);
                destFigures.Add(kvp.Key, destF);
            }

            return destFigures;
        }
    }
}
