/*
 * Finds the schematic objects tied to one entity id in a design and steps through them one match
 * at a time, zooming the view to each and highlighting it. Do makes sure the design is loaded or
 * active. On the first call it runs Init to fetch the design and entity type, then Find, which
 * picks a finder by type; each finder appends pairs of connection lists and name-text figures to
 * _finds. Every Do then calls ZoomToFigure, which advances _currSearchIdx, turns that pair's
 * connections into figures, zooms and installs a highlight tool. Next tells callers whether
 * another match remains.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using ZenbeNex.Controller;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using Lemonade.Core;

namespace ProjectSystem
{
    /// <summary>
    /// Holds the match list and a cursor across calls, so the same instance has to be reused for Do
    /// to move on to the next match rather than start over.
    /// </summary>
    public class FindResultViewerRibbonOnly:IProjectAction
    {
        ICircuitDesign _design;

        readonly AboveApp _app;
        readonly string _designId, _entId;
        EntityType _cet;
        /// <summary>
        /// Each entry is one match: the first list holds the connections to zoom to, the second the
        /// name-text figures given to the highlight tool; that second list may contain a null
        /// figure.
        /// </summary>
        List<Pair<List<SchmConn>, List<IFigure>>> _finds;
        /// <summary>
        /// Index of the match last shown; -1 means none yet, so the first ZoomToFigure moves it to
        /// 0.
        /// </summary>
        int _currSearchIdx = -1;

        public FindResultViewerRibbonOnly(AboveApp app, string designId, string entityId)
        {
            _app = app;
            _designId = designId;
            _entId = entityId;
            _finds = new List<Pair<List<SchmConn>, List<IFigure>>>();
        }

        public bool Do()
        {
            // A design that is not live is loaded, and one already live is only made active; the
            // check after this catches a load that did not add the design.
            if (!_app.LiveDesigns.ContainsKey(_designId))
            {
                // Open design
                _app.LoadDesign(_designId, false);
            }
            else
            {
                _app.SetActiveDesign(_designId);
            }

            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            // The search runs only once per instance; later calls reuse _finds and just advance
            // the cursor.
            if (_finds.Count == 0)
            {
                Init();
                Find();
            }
            ZoomToFigure();

            return true;
        }

        public bool Next()
        {
            if (_finds.Count == 0) return false;
            // True while an unshown match remains: with 3 matches and index 1, 2 < 3 gives true,
            // while at index 2 it gives false.
            return (_currSearchIdx+1 < _finds.Count) ? true : false;
        }

        void Init()
        {
            _design = _app.LiveDesigns[_designId];

            var ep = FindQueries.EntityById<EntityPack>(_design, _entId);
            // If no entity is found, _cet keeps its default value, and Find routes that value
            // through its switch.
            if (ep != null) _cet = EntityPack.GetRealType(ep);
        }

        void Find()
        {
            // Multicore, wire and pin have their own lookups; any other type gets one match per
            // schematic object.
            switch (_cet)
            {
                case EntityType.Multicore:
                    FindMulticore(_entId);
                    break;
                case EntityType.Wire:
                    FindWire(_entId);
                    break;
                case EntityType.Pin:
                    FindPin(_entId);
                    break;
                default:
                    FindGeneral(_entId);
                    break;
            }
        }

        /// <summary>
        /// All matched objects form a single match, so one zoom frames every one of them together.
        /// </summary>
        void FindMulticore(string entityId)
        {
            var schms = FindQueries.MatchSchms(_design, entityId);
            var figs = new List<IFigure>();
            foreach (var sc in schms)
            {
                var fig = NamedText(sc);
                figs.Add(fig);
            }
            // The match is added even when the list is empty; ZoomToFigure then finds no figures
            // and returns without zooming.
            _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, figs));
        }

        void FindWire(string entityId)
        {
            var wireUsage = FindQueries.Usage(_design, entityId);
            if (wireUsage == null) return;

            // Each usage item becomes one match made of its schematic object plus the child
            // objects it lists, so all parts of one use are framed together.
            foreach (var sui in wireUsage.SchemUsageItems)
            {
                var schm = FindQueries.Schm(_design, sui.Id);
                if (schm == null) continue;

                // NamedText
                string sName = schm.GetFollowTextId("Name");
                IFigure txtFig = null;
                // Unlike NamedText, this makes no hidden-figure check, and a missing name leaves
                // null in the figure list.
                if (!string.IsNullOrEmpty(sName))
                    txtFig = CircuitFindHelper.FindFigure(_design, sName, CircuitLayerCategory.Text);

                // Schms
                var schms = new List<SchmConn> { schm };
                foreach (var id in schm.ChildIds.Keys)
                {
                    var s = FindQueries.Schm(_design, id);
                    if (s == null) continue;
                    schms.Add(s);
                }

                if (schms.Count > 0)
                    _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, new List<IFigure> { txtFig }));
            }
        }

        void FindGeneral(string entityId)
        {
            var schms = FindQueries.Schms(_design, entityId);
            foreach (var sc in schms)
            {
                var fig = NamedText(sc);
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn> { sc }, new List<IFigure> { fig }));
            }
        }

        /// <summary>
        /// A pin is shown through its parent. Only the first matched object is examined, and a pin
        /// without a parent writes a message to the output and adds no match.
        /// </summary>
        void FindPin(string entityId)
        {
            var schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0) return;

            var pin = schms[0];
            if (!pin.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.언더라인_포트);
                return;
            }

            var selSvc = _design.Presentor.SelectionService;

            string parId = pin.ParentId;
            var parent = FindQueries.Schm(_design, parId);
            // The parent match carries no text figures, so the highlight tool gets an empty list.
            if (parent != null)
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn> { parent }
                            , new List<IFigure>()));
        }

        /// <summary>
        /// Returns the figure of the object's Name follow text, or null when there is no such text
        /// id or when the container holds that figure as not visible.
        /// </summary>
        private IFigure NamedText(SchmConn schm)
        {
            string sName = schm.GetFollowTextId("Name");
            IFigure txtFig = null;
            if (!string.IsNullOrEmpty(sName))
            {
                if (_design.Presentor.FigureContainer.ContainsUnvisibleFigure(sName))
                    return null;

                txtFig = CircuitFindHelper.FindFigure(_design, sName, CircuitLayerCategory.Text);
            }

            return txtFig;
        }

        /// <summary>
        /// For each connection, gathers its own figure and every follow-text figure found on the
        /// text layer, skipping ids that have no figure; the zoom frames these figures.
        /// </summary>
        List<IFigure> Convert(IEnumerable<SchmConn> scs)
        {
            var lst = new List<IFigure>();
            foreach (var sc in scs)
            {
                var figSch = _design.Presentor.SelectionService.FigureContainer.FindFigure(sc.Id);
                if (figSch != null)
                    lst.Add(figSch);
                foreach (var v in sc.FollowTexts.Values)
                {
                    var fig = CircuitFindHelper.FindFigure(_design, v, CircuitLayerCategory.Text);
                    if (fig != null) lst.Add(fig);
                }
            }
            return lst;
        }

        void ZoomToFigure()
        {
            // The cursor moves before conversion, so a match with no figures is passed over on
            // this call, and the next Do goes on to the following match.
            if (!Next()) return;
            _currSearchIdx++;
            var figs = Convert(_finds[_currSearchIdx].FirstItem);
            if (figs.Count == 0) return;

            // Fits the view to the figures, passing the sheet's horizontal grid step and a factor
            // of 1.1.
            CircuitZoomToFiguresAction zoomAction = new CircuitZoomToFiguresAction(_design.Presentor.View, figs, _design.Sheet.GridStepX, 1.1);
            zoomAction.Run();

            // Highlighting only happens when the presentor is a CadControl; otherwise the view is
            // zoomed and no highlight tool is set.
            CadControl cad = _design.Presentor as CadControl;
            if (cad != null)
            {
                List<IFigure> textFigs = _finds[_currSearchIdx].SecondItem;
                cad.Controller = new FindZoomFitHilightTool(cad, figs, textFigs);
            }
        }
    }
}
