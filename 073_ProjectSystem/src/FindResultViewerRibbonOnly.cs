/*
 * Loads or activates a design by id, works out the real type of the target entity, and collects
 * groups of schematic connections together with figures to highlight. Do runs Init and then Find
 * only while the result list is empty. Each call then steps to the next group, zooms the view to
 * its figures and installs a highlight tool. _finds and _currSearchIdx hold that state across
 * calls, and Next tells the caller whether another group remains.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Interface; (no file declares this namespace)
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Entity;
// using Lemonade.SystemInterface; (no file declares this namespace)
// using Lemonade.FileSystem; (no file declares this namespace)
using CircuitDesignPackage.Manager;

namespace ProjectSystem
{
    public class FindResultViewerRibbonOnly : IProjectAction
    {
        ICircuitDesign _design;
        private readonly AboveApp _app;
        private readonly string _designId;
        private readonly string _entId;
        private EntityType _cet;

        /// <summary>
        /// Each entry pairs the connections to zoom to (FirstItem) with the figures to highlight
        /// (SecondItem). Entries are appended by the Find* methods in search order.
        /// </summary>
        private List<Pair<List<SchmConn>, List<IFigure>>> _finds;
        /// <summary>
        /// Starts at -1 because ZoomToFigure increments before indexing, so the first Do shows
        /// group 0.
        /// </summary>
        private int _currSearchIdx = -1;

        public FindResultViewerRibbonOnly(AboveApp app, string designId, string entityId
            )
        {
            _app = app;
            _designId = designId;
            _entId = entityId;
            _finds = new List<Pair<List<SchmConn>, List<IFigure>>>();
        }

        public bool Do()
        {
            if (!_app.LiveDesigns.ContainsKey(_designId))
            {
                // LoadDesign can leave the design unloaded, so the check on the next numbered line
                // decides whether the action fails.
                _app.LoadDesign(_designId, false);
            }
            else
            {
                _app.SetActiveDesign(_designId);
            }

            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            // The search runs once per action. If it finds nothing, _finds stays empty and every
            // later Do repeats Init and Find.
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
            // Reports whether one more group exists after the current index. For example, with 3
            // groups, index 1 gives 2 < 3 (true) and index 2 gives false.
            if (_finds.Count == 0) return false;
            if (_currSearchIdx + 1 < _finds.Count) return true;

            return false;
        }

        private void Init()
        {
            _design = _app.LiveDesigns[_designId];

            EntityPack ep = FindQueries.EntityById<EntityPack>(_design, _entId);
            // If no entity matches, _cet keeps its previous value, and that value alone chooses
            // the branch in Find.
            if (ep != null) _cet = EntityPack.GetRealType(ep);
        }

        /// <summary>
        /// Schm을 찾아 저장
        /// </summary>
        private void Find()
        {
            // Wires give one group per usage item, a multicore wire gives one group for all its
            // matches, and a pin gives its parent symbol. Any other type gives one group per
            // connection.
            switch (_cet)
            {
                case EntityType.Wire:
                    FindWire(_entId);
                    break;
                case EntityType.MulticoreWire:
                    FindMulticore(_entId);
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
        /// 일치와이어는 각 심별로 대응하는 심이 다름
        /// </summary>
        /// <param name="entityId"></param>
        private void FindMulticore(string entityId)
        {
            // All matches share one group. Because NamedText can return null, the highlight list
            // may contain null entries.
            List<SchmConn> schms = FindQueries.MatchSchms(_design, entityId);
            List<IFigure> names = new List<IFigure>();
            foreach (SchmConn sc in schms)
            {
                IFigure f = NamedText(sc);
                names.Add(f);
            }
            _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, names));
        }

        private void FindWire(string entityId)
        {
            Usage u = FindQueries.Usage(_design, entityId);
            if (u == null) return;
            //주회로의 컨넥티비존재 모두 포함
            foreach (SchemUsageItem s in u.SchemUsageItems)
            {
                // Usage items with no matching connection are skipped rather than ending the
                // search.
                SchmConn p = FindQueries.Schm(_design, s.Id);
                if (p == null)
                {
                    //double list
                    continue;
                }
                string ntId = p.GetFollowTextId("Name");
                IFigure namedText = null;
                // The name text is looked up directly here, without the hidden-figure check that
                // NamedText applies.
                if (!string.IsNullOrEmpty(ntId)) namedText = CircuitFindHelper.FindFigure(_design, ntId, CircuitLayerCategory.Text);
                // The group holds the usage item's connection first, then each child that resolves
                // to a connection.
                List<SchmConn> schms = new List<SchmConn>();
                schms.Add(p);

                foreach (string id in p.ChildIds.Keys)
                {
                    SchmConn c = FindQueries.Schm(_design, id);
                    if (c == null)
                    { //double list
                        continue;
                    }
                    schms.Add(c);
                }
                if (schms.Count > 0)
                    _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, new List<IFigure>() {namedText }));
            }
        }

        private void FindGeneral(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);
            foreach (SchmConn sc in schms)
            {
                IFigure f = NamedText(sc);
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>(){sc }, new List<IFigure>(){f}));
            }
        }

        private void FindPin(string entityId)
        {
            List<SchmConn> scs = FindQueries.Schms(_design, entityId);
            if (scs == null || scs.Count == 0) return;

            // Only the first match is used. A pin with no parent adds no group, so Do still
            // returns true but zooms nothing.
            SchmConn pin = scs[0];
            if (!pin.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.str_CannotBePartlyFind);
                return;
            }
            ISelectionService ss = _design.Presentor.SelectionService;

            string symId = pin.ParentId;

            SchmConn symbol = FindQueries.Schm(_design, symId);

            // Pin groups carry an empty highlight list.
            if (symbol != null) _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>()
            { symbol }, new List<IFigure>()));
        }

        private IFigure NamedText(SchmConn schm)
        {
            string ntId = schm.GetFollowTextId("Name");
            IFigure namedText = null;
            if (!string.IsNullOrEmpty(ntId))
            {
                // A name text held as an invisible figure yields null, so no highlight is produced
                // for it.
                if (_design.Presentor.FigureContainer.ContainsUnvisibleFigure(ntId)) return null;
                namedText = CircuitFindHelper.FindFigure(_design, ntId, CircuitLayerCategory.Text);
            }
            return namedText;
        }

        private List<IFigure> Convert(IEnumerable<SchmConn> scs)
        {
            List<IFigure> figures = new List<IFigure>();

            // Gathers each connection's main figure plus every follow-text figure, skipping any
            // lookup that fails. For example, 2 connections each with 1 found follow text yield 4
            // figures.
            foreach (SchmConn sc in scs)
            {
                IFigure mainFigure = _design.Presentor.SelectionService.FigureContainer.FindFigure(sc.Id);
                if (mainFigure != null) figures.Add(mainFigure);

                foreach (string ntId in sc.FollowTexts.Values)
                {
                    IFigure namedText = CircuitFindHelper.FindFigure(_design, ntId, CircuitLayerCategory.Text);
                    if (namedText != null) figures.Add(namedText);
                }
            }

            return figures;
        }

        private void ZoomToFigure()
        {
            // Checking Next before the increment keeps the index in range. After the last group,
            // Do still returns true without moving the view.
            if (!Next()) return;
            _currSearchIdx++;
            List<IFigure> fs = Convert(_finds[_currSearchIdx].FirstItem);
            // A group whose figures all fail to resolve is skipped without zooming, but the index
            // has already advanced past it.
            if (fs.Count == 0) return;

            var action = new CircuitZoomToFiguresAction(_design.Presentor.View, fs, _design.Sheet.GridStepX, 1.1);
            action.Run();

            // Highlighting only happens when the presentor is a CadControl. Its controller is
            // replaced by a tool given both the zoom figures and the group's highlight figures.
            var cad = _design.Presentor as CadControl;

            if (cad != null)
            {
                var hilights = _finds[_currSearchIdx].SecondItem;
                cad.Controller = new FindZoomFitHilightTool(cad, fs, hilights);
            }
        }
    }
}
