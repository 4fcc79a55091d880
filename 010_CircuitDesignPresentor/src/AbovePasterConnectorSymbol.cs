/*
 * Queues undoable actions that paste a copied connector symbol's holes, pins and remaining figures
 * into the current diagram, then commits them together. Paste first finds the symbol-simple and
 * pin layers by name. Each copied hole then becomes three actions and each copied pin two, and
 * their figure ids are recorded so the final loop over all copied figures skips them. That loop
 * deep-copies every other figure under a new id and passes the old-to-new id map into the table
 * text resets. The document does not change until the transaction records the actions, and the
 * view is re-rendered afterwards.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Foundation;
// using ZenbeNex.Geometry; (no file declares this namespace)
using ZenbeNex.Controller;

namespace CircuitDesignPresentor
{
    public class AbovePasterConnectorSymbol : IPaste
    {
        readonly ICircuitDesign _diagram;
        readonly CopyInfoConnectorSymbolDocument _cicsd;
        public AbovePasterConnectorSymbol(ICircuitDesign diagram, CopyInfoConnectorSymbolDocument cicsd)
        {
            _diagram = diagram;
            _cicsd = cicsd;
        }

        public void Paste()
        {
            var actions = new List<AbstractAction>();

            IFigureContainer ctner = _diagram.Presentor.FigureContainer;
            ISelectionService selSvc = _diagram.Presentor.SelectionService;

            // Both stay null when no layer name matches the category text; on more than one match
            // the last matching layer wins.
            ILayer symbolSimpleLayer = null;
            ILayer pinLayer = null;
            foreach (ILayer layer in _diagram.Presentor.FigureContainer.Layers)
            {
                if (layer.Name == SymbolLayerCategory.SymbolSimpleFigure.ToString()) symbolSimpleLayer = layer;
                if (layer.Name == SymbolLayerCategory.Pin.ToString()) pinLayer = layer;
            }

            // Only the keys are read; the value 0 is never used. Add throws if an id repeats, for
            // example a pin id equal to a hole id or a boundary area id.
            var fIdMap = new Dictionary<string, int>();
            foreach (var holePair in _cicsd.CopySd.Holes)
            {
                // The hole entry is keyed by the copied figure's UniqueName, and its
                // BoundaryAreaId is set to the copied boundary area's name, so the document entry
                // matches the figures created next.
                var fig = _cicsd.CopyFs[holePair.Key].Copy();
                var boundaryArea = _cicsd.CopyFs[holePair.Value.BoundaryAreaId].Copy();
                actions.Add(new AddHoleNumberAction(_diagram, fig.UniqueName, new SymbolHole(holePair.Value) { BoundaryAreaId = boundaryArea.UniqueName }));
                actions.Add(new CreateFigureAction(fig, ctner, selSvc, -1));
                actions.Add(new CreateFigureOnLayerAction(boundaryArea, symbolSimpleLayer, selSvc));

                fIdMap.Add(holePair.Key, 0);
                fIdMap.Add(holePair.Value.BoundaryAreaId, 0);
            }

            foreach (var pinPair in _cicsd.CopySd.Pins)
            {
                var fig = _cicsd.CopyFs[pinPair.Key].Copy();
                fig.Category = 1000;
                actions.Add(new AddPinNumberAction(_diagram, fig.UniqueName, new SymbolPin(pinPair.Value)));
                actions.Add(new CreateFigureOnLayerAction(fig, pinLayer, selSvc));

                fIdMap.Add(pinPair.Key, 0);
            }

            // Built from all copied figures, but looked up only for those not already handled as
            // holes, boundary areas or pins.
            var oldNewIdMap = CopyPasteUtil.OldIdToNewIds(_cicsd.CopyFs);

            foreach (IFigure fig in _cicsd.CopyFs.Values)
            {
                if (fIdMap.ContainsKey(fig.UniqueName))
                    continue;

                string newid = oldNewIdMap[fig.UniqueName];
                var newFig = CopyPasteUtil.DeepCopy(fig, null);
                newFig.UniqueName = newid;

                // For a figure that is not a TableFigure the cast passes null.
                CopyPasteUtil.ResetTableCellText(newFig as TableFigure, oldNewIdMap);
                CopyPasteUtil.ResetCellTextRefTable(newFig, oldNewIdMap);
                actions.Add(new CreateFigureAction(newFig, ctner, selSvc, -1));
            }

            ActionManager a = _diagram.ActionManager;
            // Recording inside one GuiLabs.Undo transaction makes the whole paste a single undo
            // step. Actions keep list order: each hole's number entry before its figures, holes
            // before pins, and pins before the remaining figures.
            using (Transaction t = Transaction.Create(a))
            {
                foreach (var action in actions)
                {
                    a.RecordAction(action);
                }
            }
            _diagram.Presentor.View.RenderAll(true);
        }
    }
}
