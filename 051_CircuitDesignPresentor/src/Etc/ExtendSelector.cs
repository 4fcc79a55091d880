// using CadControl.Forms; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignPackage.Assembly.Figures; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Localization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Etc
{
    public class ExtendSelector
    {
        private ICircuitDesign _design;

        public ExtendSelector(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// Grows the current selection so that each selected Schm or Fiber figure brings in every
        /// sibling under the same parent connection. It first collects the distinct parents, then
        /// selects the parents' children, then redraws the view.
        /// </summary>
        public void Do()
        {
            ILayer featureLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Feature.ToString());

            ISelectionService service = _design.Presentor.SelectionService;
            IDictionary<string, IFigure> selectionFigs = service.SelectionFigures;
            // Keyed by parent id so that a parent shared by several selected figures is looked up
            // and expanded only once.
            Dictionary<string, SchmConn> targetConns = new Dictionary<string, SchmConn>();
            foreach (var elem in selectionFigs)//Selection에 걸린 Figure 찾고
            {
                // Figures of any other category are left selected but never used to find a parent.
                if (elem.Value.Category != (int)CircuitFigureCategory.Schm && elem.Value.Category != (int)CircuitFigureCategory.Fiber)
                    continue;

                var schm = FindQueries.Schm(_design, elem.Key);
                if (schm == null) continue;
                // A figure with no parent id has no siblings to add.
                if (string.IsNullOrEmpty(schm.ParentId)) continue;
                if (targetConns.ContainsKey(schm.ParentId)) continue;
                var targetConn = FindQueries.Schm(_design, schm.ParentId);
                if (targetConn == null) continue;
                targetConns.Add(schm.ParentId, targetConn);
            }
            foreach (var elem in targetConns)
            {
                // The parent itself is not added, only the figures listed in its ChildIds.
                foreach (var childId in elem.Value.ChildIds)
                {
                    // Children are looked up on the feature layer only, so a child with no figure
                    // there is skipped.
                    var schm = Helper.CircuitFindHelper.FindFigure(_design, childId.Key, featureLayer);
                    if (schm == null) continue;
                    if (!service.SelectionFigures.ContainsKey(schm.UniqueName)) service.SelectionFigures.Add(schm.UniqueName, schm);
                    // A controller is added and updated only for figures that lack one, so figures
                    // that were already selected keep their existing controller.
                    if (!service.FigureControllers.ContainsKey(schm.UniqueName))
                    {
                        service.AddFigureController(schm);
                        IFigureController controller = service.FigureControllers[schm.UniqueName];
                        controller.Update();
                    }


                }
            }

            // Redraws the whole view once, after all selection changes, so the new selection
            // becomes visible.
            _design.Presentor.View.RenderAll(true);
        }

    }
}
