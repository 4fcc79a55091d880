/*
 * Turns a tree entity id into figures on the drawing, selects them and zooms the view onto them.
 * Select picks a lookup by EntityType and returns a list of pairs: FirstItem is the figure to
 * select and SecondItem is the figure to zoom onto. SelectsThenZoom takes that list, replaces the
 * current selection and runs a zoom action whose scale ZoomScale picks. Every lookup goes through
 * the ICircuitDesign passed to the constructor, and every empty result comes back as an empty
 * list, which SelectsThenZoom ignores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using DevExpress.XtraTreeList.Nodes;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Action.CommandAction;
using ZenbeNex.Controller;
// using Lemonade.Collection; (no file declares this namespace)
// using Lemonade.Data; (no file declares this namespace)
using LocalizationPackage;


namespace ProjectSystem
{
    public class DesignTreeController
    {
        protected readonly ICircuitDesign _design;

        public DesignTreeController(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// Drops root-level (Level 0) nodes from the tree's multi-selection so that only entity
        /// nodes stay selected. Matches are gathered first and removed in a second loop, because
        /// removing items from Selection while enumerating it would break the foreach.
        /// </summary>
        public void FilterSelection(DevxObjectTree treeList)
        {
            if (treeList == null) return;
            var removeNodes = new List<TreeListNode>();
            foreach (TreeListNode n in treeList.Selection)
            {
                TreeListNode node = n as TreeListNode;
                if (node.Level == 0)
                    removeNodes.Add(node);
            }

            foreach (var n in removeNodes)
            {
                treeList.Selection.Remove(n);
            }
        }

        public void SelectionClear()
        {
            _design.Presentor.SelectionService.SelectionFigures.Clear();
            _design.Presentor.SelectionService.FigureControllers.Clear();
        }

        /// <summary>
        /// Wire, multicore and pin types each have their own lookup, and every other type falls
        /// through to SelectGeneral.
        /// </summary>
        public List<Pair<IFigure, IFigure>> Select(string entityId, EntityType cet)
        {
            switch (cet)
            {
                case EntityType.WIRE:
                case EntityType.MULTIWIRE:
                    return SelectWire(entityId);
                case EntityType.MULTICORE:
                case EntityType.MULTISHEATH:
                case EntityType.MULTITUBE:
                    return SelectMulticore(entityId);
                case EntityType.BASEALL_PIN:

                    return SelectPin(entityId);
            }

            return SelectGeneral(entityId);
        }

        public void SelectsThenZoom(List<Pair<IFigure, IFigure>> fps)
        {
            // An empty list returns before SelectionClear, so the current selection stays as it
            // was.
            if (fps.Count == 0) return;
            SelectionClear();
            Dictionary<string, IFigure> figures = new Dictionary<string, IFigure>();
            foreach (var c in fps)
            {
                if (c.FirstItem != null)
                    _design.Presentor.SelectionService.AddFigureController(c.FirstItem);
                if (c.SecondItem != null)
                {
                    // Zoom targets are de-duplicated by UniqueName, because Convert puts the same
                    // figure in both slots and several pairs can point at one figure.
                    if (!figures.ContainsKey(c.SecondItem.UniqueName))
                        figures.Add(c.SecondItem.UniqueName, c.SecondItem);
                }
            }

            // 선택 후 줌
            List<IFigure> zoomFigures = new List<IFigure>();
            if (figures.Count > 0)
                zoomFigures = new List<IFigure>(figures.Values);
            // With exactly one pair whose selected figure has category -6000, the zoom target
            // becomes the figure related to it through FindConnSchm. If that figure can't be
            // found, the method returns after selecting but before zooming.
            if (fps.Count == 1)
            {
                if (fps[0].FirstItem != null)
                {
                    if (fps[0].FirstItem.Category == -6000)
                    {
                        var schmConn = FindQueries.Schm(_design, fps[0].FirstItem);
                        var relatedSchm = FindQueries.FindConnSchm(_design, schmConn);
                        if (relatedSchm == null) return;
                        var entityFigure = _design.Presentor.FigureContainer.FindFigure(relatedSchm.Id);
                        if (entityFigure == null) return;
                        zoomFigures = new List<IFigure>() { entityFigure };
                    }
                }
            }

            var zoomScale = ZoomScale(zoomFigures);
            ZoomToFiguresAction zoomToFiguresAction = new ZoomToFiguresAction(_design.Presentor.View, zoomFigures, zoomScale);
            zoomToFiguresAction.Run();
        }

        private double ZoomScale(List<IFigure> figures)
        {
            // Zero or several figures zoom at 1.1. A single figure zooms at 4.0 when its category
            // is 4000 to 4002 and at 1.5 otherwise, so a lone figure of category 4001 gets 4.0.
            if (figures.Count != 1) return 1.1;

            var f = figures[0];
            if (f.Category >= 4000 && f.Category <= 4002)
                return 4.0;
            return 1.5;
        }

        private List<Pair<IFigure, IFigure>> SelectMulticore(string entityId)
        {
            var schms = FindQueries.MatchSchms(_design, entityId);
            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectWire(string entityId)
        {
            var schms = FindQueries.ChildSchmsByEntityId(_design, entityId);

            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectGeneral(string entityId)
        {
            // When the plural lookup gives null or nothing, the single-item lookup is tried so
            // that one match can still be selected.
            var schms = FindQueries.Schms(_design, entityId);

            if (schms == null || schms.Count == 0)
            {
                schms = new List<SchmConn>();
                var schm = FindQueries.Schm(_design, entityId);
                if (schm != null)
                    schms.Add(schm);
            }

            return Convert(schms);
        }

        private List<Pair<IFigure, IFigure>> SelectPin(string entityId)
        {
            var schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0)
                return new List<Pair<IFigure, IFigure>>();
            // Only the first match is used. The pin figure is paired with its parent's figure, so
            // the pin gets selected and the zoom centres on its container.
            var schm = schms[0];

            if (!schm.ExistParent)
            {
                // Each failure writes a message to the output pane and returns an empty list, so
                // nothing is selected or zoomed.
                _design.App.AppendOutputTxt(MenuStrings._1343);
                return new List<Pair<IFigure, IFigure>>();
            }

            ISelectionService ss = _design.Presentor.SelectionService;
            var parentId = schm.ParentId;
            IFigure parentFigure = ss.FigureContainer.FindFigure(parentId);
            if (parentFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings._1344);
                return new List<Pair<IFigure, IFigure>>();
            }

            IFigure schmFigure = ss.FigureContainer.FindFigure(schm.Id);
            if (schmFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings._1276);
                return new List<Pair<IFigure, IFigure>>();
            }

            return new List<Pair<IFigure, IFigure>>() { new Pair<IFigure, IFigure>(schmFigure, parentFigure) };
        }


        private List<Pair<IFigure, IFigure>> Convert(IEnumerable<SchmConn> scs)
        {
            var fps = new List<Pair<IFigure, IFigure>>();
            foreach (var c in scs)
            {
                // The same figure fills both slots of the pair. A FindFigure miss gives a pair of
                // nulls, and SelectsThenZoom skips it.
                IFigure figure = _design.Presentor.SelectionService.FigureContainer.FindFigure(c.Id);
                fps.Add(new Pair<IFigure, IFigure>(figure, figure));
            }

            return fps;
        }

        private void ZoomFitByFigure(IFigure f)
        {
            CadControl cadControl = _design.Presentor as CadControl;
            ZoomToFigureAction zoomToFigureAction = new ZoomToFigureAction(_design.Presentor.View, f);
            zoomToFigureAction.Run();
        }
    }
}
