using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Graph; (no file declares this namespace)
using System.Windows.Forms;
using CircuitDesignPresentor.Controller;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Pans the drawing by a fixed world-space step per arrow key press, moving the viewport bounds
    /// rather than any figure.
    /// </summary>
    public class ViewPanning
    {
        ICircuitDesign _design;
        /// <summary>
        /// A negative step means "not yet measured"; it is computed from the view on the first Do
        /// call and then kept.
        /// </summary>
        double _gx = -1;
        double _gy = -1;

        public ViewPanning(ICircuitDesign design, double panX, double panY)
        {
            _design = design;
            _gx = panX;
            _gy = panY;
        }

        /// <summary>
        /// Keys other than Left, Right and Up all pan downward, so callers should filter to arrow
        /// keys first.
        /// </summary>
        public void Do(KeyEventArgs e, bool rander = true)
        {
            if (_design == null) return;
            IView view = _design.Presentor.View;
            // Panning is skipped while exactly one pin controller is selected, leaving the arrow
            // keys to that controller.
            if (ControllerChecker()) return;
            if (_gx < 0)
            {
                int surfaceWidth = view.SurfaceWidth;
                // The step is one twentieth of the surface; an 800-pixel-wide surface gives a
                // 40-pixel step converted to world units.
                double onePixelX = surfaceWidth / 20.0;
                double limitsX = view.ViewHandler.XPixelToPosition(onePixelX);
                double nonPanX = view.ViewHandler.XPixelToPosition(0);
                _gx = limitsX - nonPanX;
            }

            if (_gy < 0)
            {
                int surfaceHeight = view.SurfaceHeight;
                double onePixelY = surfaceHeight / 20.0;
                double limitsY = view.ViewHandler.YPixelToPosition(onePixelY);
                double nonPanY = view.ViewHandler.YPixelToPosition(0);

                // Operands are reversed against X, which keeps the step positive when pixel Y
                // grows downward while world Y grows upward.
                _gy = nonPanY - limitsY;
            }

            Vector2D vec = new Vector2D();
            if (e.KeyCode == Keys.Left) vec = new Vector2D(-_gx, 0);
            else if (e.KeyCode == Keys.Right) vec = new Vector2D(_gx, 0);
            else if (e.KeyCode == Keys.Up) vec = new Vector2D(0, _gy);
            else vec = new Vector2D(0, -_gy);

            // A fresh viewport is built from the current bounds and shifted as a whole, so the
            // zoom level stays the same.
            ViewPort vp = new ViewPort(view.ViewHandler.MinX, view.ViewHandler.MaxX, view.ViewHandler.MinY, view.ViewHandler.MaxY);
            vp.MinX += vec.X;
            vp.MaxX += vec.X;
            vp.MinY += vec.Y;
            vp.MaxY += vec.Y;
            view.ViewHandler.SetViewPort(vp);

            // Passing rander as false lets callers batch several pans before a single repaint.
            if (rander) view.RenderAll(true);
        }

        bool ControllerChecker()
        {
            // With more than one selected figure, any controller set is ignored and panning goes
            // ahead.
            if (_design.Presentor.SelectionService.SelectionFigures.Count > 1) return false;
            IDictionary<string, IFigureController> fcs = _design.Presentor.SelectionService.FigureControllers;
            if (fcs.Count != 1) return false;
            PinController pc = fcs.First().Value as PinController;
            if (pc == null) return false;
            return true;
        }
    }

    /// <summary>
    /// Extends the selection from any selected wire to every sibling wire under the same multicore
    /// parent.
    /// </summary>
#if DUPLICATE_COPY // ExtendSelector builds from 051_CircuitDesignPresentor/src/Etc/ExtendSelector.cs
    public class ExtendSelector
    {
        ICircuitDesign _design;

        public ExtendSelector(ICircuitDesign design)
        {
            _design = design;
        }

        public void Do()
        {
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire.ToString());
            ISelectionService svc = _design.Presentor.SelectionService;
            IDictionary<string, IFigure> selecteds = svc.SelectionFigures;

            Dictionary<string, SchmConn> parents = new Dictionary<string, SchmConn>();
            foreach (KeyValuePair<string, IFigure> f in selecteds)
            {
                // Only schematic and sheet inner wires can belong to a multicore parent; other
                // selected figures are skipped.
                if (f.Value.Category != (int)EntityType.SheetInnerWire && f.Value.Category != (int)EntityType.SchmWire)continue;
                SchmConn signal = FindQueries.Schm(_design, f.Key);
                if (signal == null) continue;
                if (string.IsNullOrEmpty(signal.ParentId)) continue;
                // Each parent is gathered once, however many of its children are selected.
                if (parents.ContainsKey(signal.ParentId)) continue;
                SchmConn parent = FindQueries.Schm(_design, signal.ParentId);
                if (parent == null) continue;
                parents.Add(signal.ParentId, parent);
            }

            
            foreach (KeyValuePair<string, SchmConn> pwir in parents)
            {
                foreach (KeyValuePair<string, string> cid in pwir.Value.ChildIds)
                {
                    var childw = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, cid.Key, layer);
                    if (childw == null) continue;
                    // Both checks guard against adding the same figure twice when a sibling was
                    // already selected.
                    if (!svc.SelectionFigures.ContainsKey(childw.UniqueName))
                        svc.SelectionFigures.Add(childw.UniqueName, childw);

                    if (!svc.FigureControllers.ContainsKey(childw.UniqueName))
                    {
                        svc.AddFigureController(childw);
                        // The controller is read back from the service after adding it, and
                        // updated so its handles match the figure.
                        IFigureController fc = svc.FigureControllers[childw.UniqueName];
                        fc.Update();
                    }
                }
            }

            _design.Presentor.View.RenderAll(true);
        }
    }
#endif
}
