/*
 * Finds schematic figures in a design from a list of ids, selects them and zooms the view onto
 * them. Do loads or activates the design and keeps the resolved instance in _design, which every
 * lookup helper reads. For each id it sends the work through an Enty or Schm dispatcher that picks
 * a helper by the _cet code. The helpers return pairs of a figure to select and a figure to zoom
 * to. SelectsThenZoom then replaces the current selection with the gathered figures and zooms to
 * the distinct zoom figures.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Action;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using Lemonade;


namespace ProjectSystem
{
    public class LinkDataViewer
    {
        /// <summary>
        /// Set only inside Do, after the design is confirmed live; every Select and Find helper
        /// dereferences it, so they are only valid once Do has reached that point.
        /// </summary>
        private ICircuitDesign _design;
        private readonly IApp _app;
        private readonly string _designId;
        private readonly List<string> _ids;
        /// <summary>
        /// Chooses the lookup branch in SelectUsingEnty and SelectUsingSchm; any value not listed
        /// in a switch there falls to the general helper.
        /// </summary>
        private readonly int _cet;
        private List<Pair<IFigure, IFigure>> _selects; // FirstItem is select figure, SecondItem is zoom figure.
        /// <summary>
        /// Read only by SelectWire, where it switches from the child lookup to the usage-based
        /// lookup in FindShareSegmentSchmsConnectedWithPin.
        /// </summary>
        private bool _findOffpage;
        public LinkDataViewer(IApp app, string designId, List<string> ids, int cet, bool findOffpage = false)
        {
            _app = app;
            _designId = designId;
            _ids = ids;
            _cet = cet;
            _findOffpage = findOffpage;
            // Both flags start false, so by default the existing selection is kept until
            // SelectsThenZoom replaces it and the design is loaded writable.
            ClearSelection = false;
            ReadOnly = false;
        }
        private bool _clearSelection;
        public bool ClearSelection
        {
            get { return _clearSelection; }
            set { _clearSelection = value; }
        }
        private bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
        /// <summary>
        /// Returns false when the design cannot be made live or nothing matched, and true after the
        /// selection and zoom were applied; a FindOptionType other than Entity or Schm adds no
        /// pairs, so it always returns false.
        /// </summary>
        public bool Do(FindOptionType fot)
        {
            // ReadOnly only matters here, when the design is not yet live; a design that is
            // already open is just activated with whatever mode it already has.
            if (!_app.LiveDesigns.ContainsKey(_designId))
                _app.LoadDesign(_designId, ReadOnly);
            else
                _app.SetActiveDesign(_designId);

            // Checked again because LoadDesign may fail to add the design to LiveDesigns.
            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            _design = _app.LiveDesigns[_designId];
            // Clears both selection collections and redraws at once, so the old highlight
            // disappears even if no match is found later and the method returns false.
            if (ClearSelection)
            {
                _design.Presentor.SelectionService.SelectionFigures.Clear();
                _design.Presentor.SelectionService.FigureControllers.Clear();
                _design.Presentor.View.RenderAll(true);
            }

            // Rebuilt on each call, so pairs from an earlier Do never carry over; results for all
            // ids are merged into this one list.
            _selects = new List<Pair<IFigure, IFigure>>();
            foreach (var id in _ids)
            {
                if (fot == FindOptionType.Entity) _selects.AddRange(SelectUsingEnty(id));
                if (fot == FindOptionType.Schm) _selects.AddRange(SelectUsingSchm(id));
            }

            if (_selects.Count == 0) return false;
            SelectsThenZoom();
            // Reached only when at least one pair was found, after the view has been zoomed.
            _app.ActivateProperty(true);
            return true;
        }
        private List<Pair<IFigure, IFigure>> SelectUsingSchm(string schmId)
        {
            var selects = new List<Pair<IFigure, IFigure>>();
            switch (_cet)
            {
                case 5003:
                    selects = SelectWireUsingSchm(schmId);
                    break;
                case 6000:
                case 6002:
                case 6003:
                    selects = SelectMulticoreUsingSchm(schmId);
                    break;
                case 1000:
                    selects = SelectPinUsingSchm(schmId);
                    break;
                default:
                    selects = SelectGeneralUsingSchm(schmId);
                    break;
            }
            return selects;
        }
        /// <summary>
        /// For example, with _cet 5001 an id goes to SelectWire, while an unlisted value such as
        /// 2000 goes to SelectGeneral.
        /// </summary>
        private List<Pair<IFigure, IFigure>> SelectUsingEnty(string entityId)
        {
            switch (_cet)
            {
                case -9990:
                case -9989:
                case -9988:
                case -9987:
                case -9000:
                case -8999:
                case -8998:
                case -8997:
                case -8996:
                case -8995:
                case -8000:
                case -7999:
                case -7998:
                case -7997:
                case -7996:
                case -7995:
                case -6000:
                    return SelectObject(entityId);
                case -6999:
                    return SelectSegment(entityId);
                case 1000:
                    return SelectPin(entityId);
                case 5001:
                case 5003:
                    return SelectWire(entityId); // 單芯+多芯系統一
                case 6000:
                case 6002:
                case 6003:
                    return SelectMulticore(entityId);
                default:
                    return SelectGeneral(entityId);
            }
        }
        /// <summary>
        /// Same body as SelectObject: a single matching SchmConn, or an empty list when the lookup
        /// returns null.
        /// </summary>
        private List<Pair<IFigure, IFigure>> SelectSegment(string entityId)
        {
            var schmConn = FindQueries.Schm(_design, entityId);
            if (schmConn == null) return new List<Pair<IFigure, IFigure>>();

            return Convert(new List<SchmConn> {schmConn});
        }
        private List<Pair<IFigure, IFigure>> SelectObject(string entityId)
        {
            var schmConn = FindQueries.Schm(_design, entityId);
            if (schmConn == null) return new List<Pair<IFigure, IFigure>>();

            return Convert(new List<SchmConn> {schmConn});
        }
        private List<Pair<IFigure, IFigure>> SelectMulticore(string entityId) // 多芯纜線/多芯線
        {
            var scs0 = FindQueries.MatchSchms(_design, entityId);
            return Convert(scs0);
        }
        /// <summary>
        /// Both paths produce SchmConn lists that go through Convert, so each found figure is both
        /// selected and zoomed to.
        /// </summary>
        private List<Pair<IFigure, IFigure>> SelectWire(string entityId) // 單芯線
        {
            List<SchmConn> schmConns = new List<SchmConn>();
            if (_findOffpage)
            {
                schmConns = FindShareSegmentSchmsConnectedWithPin(entityId); //已經存在課件，如果直接用物件ID蒐尋PIN的時候，會找到舊的paging配件。
            }
            else
            {
                schmConns = FindQueries.ChildSchmsByEntityId(_design, entityId);
            }
            return Convert(schmConns);
        }
        private List<Pair<IFigure, IFigure>> SelectGeneral(string entityId)
        {
            List<SchmConn> schmConns = FindQueries.Schms(_design, entityId);
            return Convert(schmConns);
        }
        /// <summary>
        /// Only the first SchmConn returned for the id is used; each failed step writes a message
        /// to the output and returns an empty list rather than throwing.
        /// </summary>
        private List<Pair<IFigure, IFigure>> SelectPin(string entityId)
        {
            var schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0) return new List<Pair<IFigure, IFigure>>();

            var schmConn = schms[0];
            if (!schmConn.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message463);
                return new List<Pair<IFigure, IFigure>>();
            }

            // Unlike Convert, the pin figure is selected but the view zooms to its parent figure,
            // found by ParentId in the same figure container.
            var ss = _design.Presentor.SelectionService;
            var parentId = schmConn.ParentId;
            var zoomFigure = ss.FigureContainer.FindFigure(parentId);
            if (zoomFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message469);
                return new List<Pair<IFigure, IFigure>>();
            }
            var figure = ss.FigureContainer.FindFigure(schmConn.Id);
            if (figure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message456);
                return new List<Pair<IFigure, IFigure>>();
            }

            return new List<Pair<IFigure, IFigure>>() { new Pair<IFigure, IFigure>(figure, zoomFigure) };
        }

        // Schm
        private List<Pair<IFigure, IFigure>> SelectMulticoreUsingSchm(string schmId) // 多芯纜線/多芯線
        {
            // Collects the SchmConns listed in MatchIds of the given one; the given SchmConn
            // itself is not added, and an id with no matches gives an empty list.
            var scs0 = new List<SchmConn>();
            var schmConn = FindQueries.Schm(_design, schmId);
            if (schmConn != null && schmConn.ExistMatchs)
            {
                foreach (var mid in schmConn.MatchIds.Keys)
                {
                    var schm = FindQueries.Schm(_design, mid);
                    if (schm == null) continue;
                    scs0.Add(schm);
                }
            }
            return Convert(scs0);
        }
        private List<Pair<IFigure, IFigure>> SelectWireUsingSchm(string schmId) // 單芯線
        {
            List<SchmConn> schmConns = FindQueries.ChildSchmsBySchmId(_design, schmId);
            return Convert(schmConns);
        }
        /// <summary>
        /// Mirrors SelectPin but starts from a schm id and resolves figures through
        /// CircuitFindHelper.FindFigure instead of the selection service container.
        /// </summary>
        private List<Pair<IFigure, IFigure>> SelectPinUsingSchm(string schmId)
        {
            var schmConn = FindQueries.Schm(_design, schmId);
            if (schmConn == null) return new List<Pair<IFigure, IFigure>>();

            if (!schmConn.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message463);
                return new List<Pair<IFigure, IFigure>>();
            }

            var zoomFigure = CircuitFindHelper.FindFigure(_design, schmConn.ParentId);
            if (zoomFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message469);
                return new List<Pair<IFigure, IFigure>>();
            }
            var figure = CircuitFindHelper.FindFigure(_design, schmConn.Id);
            if (figure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Message456);
                return new List<Pair<IFigure, IFigure>>();
            }

            return new List<Pair<IFigure, IFigure>>() { new Pair<IFigure, IFigure>(figure, zoomFigure) };
        }
        private List<Pair<IFigure, IFigure>> SelectGeneralUsingSchm(string schmId)
        {
            var schmConn = FindQueries.Schm(_design, schmId);
            if (schmConn == null) return new List<Pair<IFigure, IFigure>>();

            return Convert(new List<SchmConn> { schmConn });
        }

        /// <summary>
        /// Walks every schematic usage item of the entity; an item whose SchmConn has no matches is
        /// skipped, otherwise each child listed in its ChildIds is resolved and added, and children
        /// that fail to resolve are dropped.
        /// </summary>
        private List<SchmConn> FindShareSegmentSchmsConnectedWithPin(string entityId)
        {
            var scs = new List<SchmConn>();
            var usage = FindQueries.Usage(_design, entityId);
            if (usage == null) return scs;

            foreach (var item in usage.SchemUsageItems)
            {
                var schm = FindQueries.Schm(_design, item.Id);
                if (schm == null) continue;
                if (!schm.ExistMatchs) continue;
                foreach (var sid in schm.ChildIds.Keys)
                {
                    var result = FindQueries.Schm(_design, sid);
                    if (result == null) continue;
                    scs.Add(result);
                }
            }
            return scs;
        }
        /// <summary>
        /// Ids with no figure in the selection service container are silently left out, so the
        /// result can be shorter than the input or empty; a null list gives an empty result.
        /// </summary>
        private List<Pair<IFigure, IFigure>> Convert(IEnumerable<SchmConn> scs)
        {
            var selects = new List<Pair<IFigure, IFigure>>(); // this variable is for select actions.

            if (scs == null) return selects;
            foreach (var sc in scs)
            {
                if (sc == null) continue;
                var figure = _design.Presentor.SelectionService.FigureContainer.FindFigure(sc.Id);
                if (figure == null) continue;
                // The same figure fills both slots, so these results zoom to exactly what they
                // select.
                selects.Add(new Pair<IFigure, IFigure>(figure, figure)); // First item is select figure
            }
            return selects;
        }
        /// <summary>
        /// The selection is cleared again here even if ClearSelection was false, so the final
        /// selection holds only the figures gathered in this Do.
        /// </summary>
        private void SelectsThenZoom()
        {
            if (_selects == null || _selects.Count == 0) return;

            _design.Presentor.SelectionService.SelectionFigures.Clear();
            _design.Presentor.SelectionService.FigureControllers.Clear();

            // Keyed by UniqueName; for example, three pin pairs sharing one parent yield a single
            // zoom figure, which also changes the scale chosen below.
            var zoomDict = new Dictionary<string, IFigure>(); // because some figures may appears repeatedly.          
            foreach (var item in _selects)
            {
                // A null first item adds nothing to the selection, but its second item can still
                // be zoomed to.
                if (item.FirstItem != null) _design.Presentor.SelectionService.AddFigureController(item.FirstItem);
                if (item.SecondItem != null)
                {
                    if (!zoomDict.ContainsKey(item.SecondItem.UniqueName)) zoomDict.Add(item.SecondItem.UniqueName, item.SecondItem);
                }
            }
            if (zoomDict.Count > 0)
            {
                var zoomFigures = new List<IFigure>(zoomDict.Values);
                var scale = ZoomScale(zoomFigures);
                var zatf = new ZoomToFiguresAction(_design.Presentor.View, zoomFigures, scale);
                zatf.Run();
            }
        }
        /// <summary>
        /// Several figures always get scale 2; a single figure gets 4 when its Category is 4000,
        /// 4001 or 4002 and 2 otherwise, so for example one figure of category 4001 gives 4 and two
        /// such figures give 2.
        /// </summary>
        private double ZoomScale(List<IFigure> figures)
        {
            if (figures.Count != 1) return 2;

            var figure = figures[0];
            switch (figure.Category)
            {
                case -8000:
                case -6999:
                case -6000:
                    return 2;
                case 4000:
                case 4001:
                case 4002:
                    return 4;
                default:
                    return 2;
            }
        }
    }
}
