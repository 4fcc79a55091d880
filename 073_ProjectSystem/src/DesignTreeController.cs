/*
 * Turns a design entity id into schematic figures to select and then zooms the view onto them.
 * Select picks a lookup by entity type and returns pairs whose first item is the figure to select
 * and whose second is the figure to zoom to. SelectsThenZoom takes that list, clears the current
 * selection, adds the first items and zooms on the distinct second items. Every step reads the
 * presenter and selection service of the design given to the constructor. FilterSelection
 * separately drops top-level nodes from a tree's selection.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    public class DesignTreeController
    {
        /// <summary>
        /// Source of the presenter, selection service and output window used by the methods below.
        /// </summary>
        protected readonly ICircuitDesign _design;

        public DesignTreeController(ICircuitDesign design)
        {
            _design = design;
        }

        public void FilterSelection(DevxObjectTree treeList)
        {
            if (treeList == null) return;

            // Nodes are gathered first and removed in a second loop so that Selection is not
            // changed while it is being enumerated.
            var nodes = new List<TreeListNode>();
            foreach (object obj in treeList.Selection)
            {
                var node = obj as TreeListNode;
                if (node.Level == 0) nodes.Add(node);
            }

            foreach (TreeListNode node in nodes)
            {
                treeList.Selection.Remove(node);
            }
        }

        public void SelectionClear()
        {
            // Both lists are emptied so no figure or controller from the earlier selection remains
            // when new ones are added.
            _design.Presentor.SelectionService.SelectionFigures.Clear();
            _design.Presentor.SelectionService.FigureControllers.Clear();
        }

        public List<Pair<IFigure, IFigure>> Select(string entityId, EntityType cet)
        {
            // Each branch returns pairs of figure to select and figure to zoom to; only pins give
            // a different second figure, the pin's parent.
            switch (cet)
            {
                case EntityType.Wire:
                case EntityType.TempWire:
                    return SelectWire(entityId);

                case EntityType.Multi:
                case EntityType.TempMulti:
                case EntityType.ConnectorType:
                    return SelectMulticore(entityId); // multicore can have symbol figure.

                case EntityType.Pin:
                    return SelectPin(entityId);
                
                case EntityType.TempRouteLine:
                case EntityType.RouteLine:
                // Route line types and any type not listed use the general lookup.
                default:
                    return SelectGeneral(entityId);
            }
        }

        public void SelectsThenZoom(List<Pair<IFigure, IFigure>> fps)
        {
            // An empty list leaves the current selection and view unchanged.
            if (fps.Count == 0) return;

            SelectionClear();

            // Keyed by UniqueName so a figure named by several pairs is zoomed to once; for
            // example, pairs (A,A), (B,B), (A,A) give the targets A and B.
            var ht = new Dictionary<string, IFigure>();

            foreach (Pair<IFigure, IFigure> pair in fps)
            {
                if (pair.FirstItem != null) _design.Presentor.SelectionService.AddFigureController(pair.FirstItem);
                if (pair.SecondItem != null)
                {
                    if (!ht.ContainsKey(pair.SecondItem.UniqueName)) ht.Add(pair.SecondItem.UniqueName, pair.SecondItem);
                }
            }

            var parents = new List<IFigure>();
            if (ht.Count > 0) parents = new List<IFigure>(ht.Values);

            // With exactly one pair, a wire figure is zoomed through the figure of the connection
            // found for its schematic instead of the wire itself. If that connection or its figure
            // is missing, the method returns after selecting, without zooming.
            if (fps.Count == 1)
            { 
                if (fps[0].FirstItem != null)
                {
                    if (fps[0].FirstItem.Category == -6000) // a wire figure; the code the 037 copy compares
                    {
                        SchmConn schm = FindQueries.Schm(_design, fps[0].FirstItem);
                        SchmConn conn = FindQueries.FindConnSchm(_design, schm);
                        if (conn == null) return;
                        IFigure figure = _design.Presentor.FigureContainer.FindFigure(conn.Id);
                        if (figure == null) return;
                        parents = new List<IFigure> { figure }; 
                    }
                }
            }

            double zoomFactor = ZoomScale(parents);

            var zoomFigures = new ZoomToFiguresAction(_design.Presentor.View, parents, zoomFactor);
            zoomFigures.Run();
        }

        private double ZoomScale(List<IFigure> figures)
        {
            // A single figure of category 4000 to 4002 gives 4.0 and any other single figure gives
            // 1.5. Zero or several figures give 1.1, so two parents zoom at 1.1.
            if (figures.Count == 1)
            {
                IFigure one = figures[0];
                switch (one.Category)
                {
                    case 4000: // device, symbol and border figures: the codes 4000 to 4002 of the 037 copy
                    case 4001:
                    case 4002:
                        return 4.0;
                    default:
                        return 1.5;
                }
            }

            return 1.1;
        }

        private List<Pair<IFigure, IFigure>> SelectMulticore(string entityId)
        {
            // Multicore, temp multicore and connector types match schematics through MatchSchms
            // rather than the child lookup used for wires.
            List<SchmConn> schms = FindQueries.MatchSchms(_design, entityId);

            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectWire(string entityId)
        {
            List<SchmConn> schms = FindQueries.ChildSchmsByEntityId(_design, entityId);

            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectGeneral(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);

            // When the list query finds nothing, a single-schematic lookup by the same id is
            // tried, so the result then holds zero or one entry.
            if (schms == null || schms.Count == 0)
            {
                schms = new List<SchmConn>();
                SchmConn schm = FindQueries.Schm(_design, entityId);
                if (schm != null) schms.Add(schm);    
            }

            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectPin(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);

            if (schms == null || schms.Count == 0) return new List<Pair<IFigure, IFigure>>();

            // Only the first schematic found is used. The returned pair selects the pin figure
            // while zooming to its parent figure.
            SchmConn conn = schms[0];
            if (!conn.ExistParent)
            {
                // Each failure writes its own message to the output and returns an empty list,
                // which SelectsThenZoom ignores.
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.NoParentPin);
                return new List<Pair<IFigure, IFigure>>();
            }

            ISelectionService selectableContainer = _design.Presentor.SelectionService;
            string parentId = conn.ParentId;
            IFigure parentFigure = selectableContainer.FigureContainer.FindFigure(parentId);
            if (parentFigure == null)
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.NoParentFigure);
                return new List<Pair<IFigure, IFigure>>();
            }

            IFigure figure = selectableContainer.FigureContainer.FindFigure(conn.Id);
            if (figure == null)
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.NoFigure);
                return new List<Pair<IFigure, IFigure>>();
            }
            return new List<Pair<IFigure, IFigure>> {new Pair<IFigure, IFigure>(figure, parentFigure)};
        }

        private List<Pair<IFigure, IFigure>> Convert(IEnumerable<SchmConn> scs)
        {
            var list = new List<Pair<IFigure, IFigure>>();

            foreach (SchmConn conn in scs)
            {
                // When no figure is found, the pair holds null twice, and the null checks in
                // SelectsThenZoom skip it.
                IFigure figure = _design.Presentor.SelectionService.FigureContainer.FindFigure(conn.Id);
                list.Add(new Pair<IFigure, IFigure>(figure, figure));
            }
            return list; 
        }

        private void ZoomFitByFigure(IFigure f)
        {
            var cad = _design.Presentor as CadControl;

            var zoomItem = new ZoomToFigureAction(_design.Presentor.View, f);
            zoomItem.Run();
        }
    }
}
