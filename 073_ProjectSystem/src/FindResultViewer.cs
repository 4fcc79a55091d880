/*
 * Locates an entity in a design and steps the CAD view through the matching schematic figures, one
 * result at a time. The first Do loads or activates the design, resolves the entity's real type
 * and fills _finds with groups. Each group pairs the schematic connections to zoom to with the
 * name-text figures to highlight. Later Do calls only advance to the next group and zoom. When the
 * design had to be loaded, the first zoom isn't done at once; this viewer is handed to the app
 * instead.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using CommPackage;
using AccessConfigService;
using LocalizationPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;

namespace ProjectSystem
{
    public class FindResultViewer : IProjectAction
    {
        private ICircuitDesign _design;
        private readonly IApp _app;
        private readonly string _designId;
        private readonly string _entId;
        private EntityType _cet;
        /// <summary>
        /// Each entry is one result: FirstItem holds the connections that are turned into zoom
        /// figures, SecondItem the figures passed to the highlight tool; SecondItem may contain
        /// nulls.
        /// </summary>
        private readonly List<Pair<List<SchmConn>, List<IFigure>>> _finds;
        private bool _onceExecuted = false;
        /// <summary>
        /// Index of the result shown last; it is -1 before the first zoom, so the first
        /// ZoomToFigure shows entry 0.
        /// </summary>
        private int _currSearchIdx = -1;

        public FindResultViewer(IApp app, string designId, string entityId)
        {
            _app = app;
            _designId = designId;
            _entId = entityId;
            _finds = new List<Pair<List<SchmConn>, List<IFigure>>>();
        }

        public bool Do()
        {
            if (_onceExecuted)
            {
                ZoomToFigure();
                return true;
            }

            _onceExecuted = true;
            bool hasNotLoadedDesign = false;
            // _onceExecuted is already set here, so if the design still isn't live after loading,
            // false is returned and later calls find an empty list and do nothing.
            if (!_app.LiveDesigns.ContainsKey(_designId))
            {
                hasNotLoadedDesign = true;
                _app.LoadDesign(_designId, false);
            }
            else
                _app.SetActiveDesign(_designId);

            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            Init();
            Find();

            if (hasNotLoadedDesign)
                ((AboveApp)_app).WhenSizeEventTriggeredZoomSelectView = this;
            else
                ZoomToFigure();

            return true;
        }

        /// <summary>
        /// True while an entry after the current index exists: with 3 results and index 1 it is
        /// true (2 &lt; 3); with index 2 it is false, so the last result stays shown.
        /// </summary>
        public bool Next()
        {
            if (_finds.Count == 0) return false;
            if (_currSearchIdx + 1 < _finds.Count) return true;

            return false;
        }

        private void Init()
        {
            _design = _app.LiveDesigns[_designId];
            EntityPack entityPack = FindQueries.EntityById<EntityPack>(_design, _entId);
            if (entityPack != null)
                _cet = EntityPack.GetRealType(entityPack);
        }

        private void Find()
        {
            switch (_cet)
            {
                case EntityType.WIRE:
                    FindWire(_entId);
                    break;
                case EntityType.MULTICORE:
                    FindMulticore(_entId);
                    break;
                case EntityType.PIN:
                    FindPin(_entId);
                    break;
                default:
                    FindGeneral(_entId);
                    break;
            }
        }

        private void FindMulticore(string entityId)
        {
            // A multicore gives a single result holding all matched schematics, with one name text
            // per schematic (null where hidden or absent).
            List<SchmConn> schms =  FindQueries.MatchSchms(_design, entityId);
            List<IFigure> namedTexts = new List<IFigure>();
            foreach (SchmConn schm in schms)
            {
                IFigure figure = NamedText(schm);
                namedTexts.Add(figure);
            }

            _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, namedTexts));
        }

        private void FindWire(string entityId)
        {
            Usage usage = FindQueries.Usage(_design, entityId);
            if (usage == null) return;

            // Each usage item becomes its own result: the item's schematic plus every child
            // schematic that resolves, highlighted only by the parent's Name text.
            foreach (SchemUsageItem suItem in usage.SchemUsageItems)
            {
                
                SchmConn targetSchm = FindQueries.Schm(_design, suItem.Id);
                if (targetSchm == null) continue;
                
                string nameFigureId = targetSchm.GetFollowTextId("Name");
                IFigure namedText = null;
                if (!string.IsNullOrEmpty(nameFigureId))
                    namedText = CircuitFindHelper.FindFigure(_design, nameFigureId, CircuitLayerCategory.Diagram);

                List<SchmConn> conns = new List<SchmConn>();
                conns.Add(targetSchm);

                foreach (string childId in targetSchm.ChildIds.Keys)
                {
                    SchmConn child = FindQueries.Schm(_design, childId);
                    if (child == null) continue;

                    conns.Add(child);
                }

                if (conns.Count > 0)
                    _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(conns, new List<IFigure>(){namedText}));
            }
        }

        private void FindGeneral(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);
            foreach (var schm in schms)
            {
                IFigure namedText = NamedText(schm);
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>(){schm} ,new List<IFigure>(){ namedText}));
            }
        }

        /// <summary>
        /// Only the first schematic is used and its parent is the zoom target, with nothing to
        /// highlight; a schematic without a parent writes an error to the output and adds no
        /// result.
        /// </summary>
        private void FindPin(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0) return;

            SchmConn targetSchm = schms[0];
            if (!targetSchm.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.InternalError_SchmHasNoParent);
                return;
            }

            ISelectionService selService = _design.Presentor.SelectionService;
            string parentId = targetSchm.ParentId;
            SchmConn target = FindQueries.Schm(_design, parentId);
            if (target != null)
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>() {target }, new List<IFigure>()));
        }

        /// <summary>
        /// Returns null when the schematic has no Name follow text or when that figure is held as
        /// invisible in the container, so hidden names are not highlighted.
        /// </summary>
        private IFigure NamedText(SchmConn schm)
        {
            string nameFigureId = schm.GetFollowTextId("Name");

            IFigure namedText = null;
            if (!string.IsNullOrEmpty(nameFigureId))
            {
                if (_design.Presentor.FigureContainer.ContainsUnvisibleFigure(nameFigureId))
                    return null;

                namedText = CircuitFindHelper.FindFigure(_design, nameFigureId, CircuitLayerCategory.Diagram);
            }
            return namedText;
        }

        /// <summary>
        /// Builds the zoom targets: each connection's own figure plus all of its follow-text
        /// figures on the Diagram layer, skipping ids that don't resolve.
        /// </summary>
        private List<IFigure> Convert(IEnumerable<SchmConn> scs)
        {
            List<IFigure> result = new List<IFigure>();
            foreach (var conn in scs)
            {
                IFigure target = _design.Presentor.SelectionService.FigureContainer.FindFigure(conn.Id);
                if (target != null)
                    result.Add(target);

                foreach (var follow in conn.FollowTexts.Values)
                {
                    IFigure namedText = CircuitFindHelper.FindFigure(_design, follow, CircuitLayerCategory.Diagram);
                    if (namedText != null)
                        result.Add(namedText);
                }
            }

            return result;
        }

        /// <summary>
        /// The index is advanced before the figure check, so an entry that converts to no figures
        /// is still passed over and the next call moves on to the following result.
        /// </summary>
        private void ZoomToFigure()
        {
            if (!Next()) return;
            _currSearchIdx++;

            List<IFigure> figures = Convert(_finds[_currSearchIdx].FirstItem);
            if (figures.Count == 0) return;

            // The zoom uses the design sheet's grid step and a factor of 1.1; afterwards the CAD
            // control's controller is replaced by a highlight tool given the zoomed figures and
            // the entry's name texts.
            CircuitZoomToFiguresAction act = new CircuitZoomToFiguresAction(_design.Presentor.View, figures, _design.Sheet.GridStepX, 1.1);
            act.Run();
            ZenbeNex.CadControl control = (_design.Presentor as ZenbeNex.CadControl);
           
            if (control != null)
            {
                List<IFigure> itmes = _finds[_currSearchIdx].SecondItem;
                control.Controller = new FindZoomFitHilightTool(control, figures, itmes);
            }
        }

    }
}
