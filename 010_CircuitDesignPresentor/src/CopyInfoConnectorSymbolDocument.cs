/*
 * Captures the selected holes, pins and other figures of a circuit design as deep copies, and can
 * clone that capture. The constructor runs CopyDocument once. It fills CopyFs with copied figures
 * keyed by unique name, and CopySd with new SymbolHole and SymbolPin records keyed by the same
 * ids. Copy builds an empty instance from a null design and refills both collections from this
 * one. Empty reports whether any figure was captured.
 */
using System;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor
{
    public class CopyInfoConnectorSymbolDocument
    {
        /// <summary>
        /// Copied figures keyed by unique name; for each copied hole this holds both the hole
        /// figure and its boundary figure.
        /// </summary>
        private Dictionary<string, IFigure> _copyFs = new Dictionary<string, IFigure>();
        private SymbolDocument _copySd = new SymbolDocument();

        /// <summary>
        /// A null design leaves both collections empty, and Copy relies on this to start from a
        /// blank instance.
        /// </summary>
        public CopyInfoConnectorSymbolDocument(ICircuitDesign diagram)
        {
            CopyDocument(diagram);
        }

        public SymbolDocument CopySd
        {
            get { return _copySd; }
        }

        public Dictionary<string, IFigure> CopyFs
        {
            get { return _copyFs; }
        }

        public bool Empty
        {
            get 
            {
                // True when nothing was captured, for example for a null design or when no
                // selected figure passed the filters in CopyDocument.
                return _copyFs.Count == 0;
            }
        }

        #region Method
        /// <summary>
        /// CopyInformation의 클론(Copy) 객체를 리턴한다.
        /// </summary>
        /// <returns>Clonde 정보가 저장된 객체</returns>
        public CopyInfoConnectorSymbolDocument Copy()
        {
            CopyInfoConnectorSymbolDocument ciConSymbol = new CopyInfoConnectorSymbolDocument(null);

            // CopyDiagram 객체를 새로운 객체에 복사한다.
            foreach (var fig in this._copyFs.Values)
            {
                // The clone deep-copies figures with a null selection service, while CopyDocument
                // passes the design's selection service.
                ciConSymbol.CopyFs.Add(fig.UniqueName,
                    CopyPasteUtil.DeepCopy(fig, null));
            }

            foreach (var hole in this._copySd.Holes)
            {
                ciConSymbol.CopySd.Holes.Add(hole.Key,
                    new SymbolHole(hole.Value));
            }

            foreach (var pin in this._copySd.Pins)
            {
                ciConSymbol.CopySd.Pins.Add(pin.Key,
                    new SymbolPin(pin.Value));
            }
            return ciConSymbol;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Helps to get all Figures and their DataId
        /// </summary>
        /// <param name="diagram"> design whose selected figures are copied </param>
        private void CopyDocument(ICircuitDesign diagram)
        {
            if (diagram == null)
                return;

            IDictionary<string, IFigure> selectedItemFigures =
                diagram.Presentor.SelectionService.SelectionFigures;

            SymbolDocument document = diagram.SymDocument;

            ILayer circuitboundaryLayer = null;
            // If several layers carry the CircuitBoundary name, the last one found is used.
            foreach (ILayer layer in diagram.Presentor.FigureContainer.Layers)
            {
                if (layer.Name == CircuitDesignPackage.SymbolLayerCategory.CircuitBoundary.ToString()) circuitboundaryLayer = layer;
            }

            // Hole 복사 
            foreach (KeyValuePair<string, SymbolHole> item in document.Holes)
            {
                string id = item.Key;
                SymbolHole holeinfo = item.Value;

                // A hole is copied only when its figure is selected and its boundary figure exists
                // in the boundary layer. The boundary figure is then copied too, under its
                // BoundaryAreaId, even if it was not itself selected.
                if (!selectedItemFigures.ContainsKey(id))
                    continue;

                var bf = circuitboundaryLayer.FindFigure(holeinfo.BoundaryAreaId);
                if (bf == null) continue;

                // Dictionary.Add throws on a key already present, so each id added here must be
                // new to _copyFs.
                _copyFs.Add(id, CopyPasteUtil.DeepCopy(selectedItemFigures[id], diagram.Presentor.SelectionService));
                _copyFs.Add(holeinfo.BoundaryAreaId, CopyPasteUtil.DeepCopy(bf, diagram.Presentor.SelectionService));
                _copySd.Holes.Add(id, new SymbolHole(holeinfo));
            }

            // Pin 복사 
            foreach (KeyValuePair<string, SymbolPin> item in document.Pins)
            {
                string id = item.Key;

                if (!selectedItemFigures.ContainsKey(id))
                    continue;

                _copyFs.Add(id, CopyPasteUtil.DeepCopy(selectedItemFigures[id], diagram.Presentor.SelectionService));
                _copySd.Pins.Add(id, new SymbolPin(item.Value));
            }

            var rls = document.BoundaryAreaIdToHoleTxtIds();
            // Hole, Pin이 아닌 객체 복사
            foreach (IFigure fig in selectedItemFigures.Values)
            {
                // Holes, pins and figures whose name is a key of the map from
                // BoundaryAreaIdToHoleTxtIds are not copied in this loop. Figures whose string Tag
                // contains TABLE are also skipped, so what remains is the plain selected figures.
                if (_copySd.Holes.ContainsKey(fig.UniqueName) || rls.ContainsKey(fig.UniqueName))
                    continue;

                if (_copySd.Pins.ContainsKey(fig.UniqueName))
                    continue;

                var tag = fig.Tag as string;
                if (!string.IsNullOrEmpty(tag) && tag.Contains("TABLE"))
                    continue;

                _copyFs.Add(fig.UniqueName, 
                    CopyPasteUtil.DeepCopy(fig, diagram.Presentor.SelectionService));

                // Called for every copied figure with fig cast to TableFigure, which is null when
                // fig is not a table, and with _copyFs as the collection to fill.
                CopyPasteUtil.AddTableCellTexts(diagram, fig as TableFigure, _copyFs, null);
            }
        }
        #endregion
    }
}
