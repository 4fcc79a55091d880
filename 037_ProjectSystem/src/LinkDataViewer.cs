/*
 * Loads or activates a design by id, turns a list of ids into canvas figures, selects those
 * figures and zooms the view onto them. Do chooses between entity-based and schematic-based
 * lookups from the FindOptionType, and each lookup then branches on the _cet category code given
 * to the constructor. Every lookup returns pairs of figures. The first item of a pair is added to
 * the selection and the second is the figure the view zooms to. Most lookups put the same figure
 * in both slots, while pin lookups pair the pin with its parent. _design is set only inside Do, so
 * every private lookup relies on Do having run first.
 */
using ZenbeNex.Action;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Stores;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Collections.Generic;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;
using System;

namespace ProjectSystem
{
    public class LinkDataViewer
    {
        /// <summary>
        /// Assigned in Do from the app's live designs and null before that, which is why the
        /// private lookups can only be reached through Do.
        /// </summary>
        private ICircuitDesign _design;
        private readonly IApp _app;
        private readonly string _designId;
        /// <summary>
        /// Resolved one at a time in Do and treated as entity ids or schematic ids, depending on
        /// the option passed to Do.
        /// </summary>
        private readonly List<string> _ids;
        /// <summary>
        /// Category code that picks the branch in both SelectUsingEnty and SelectUsingSchm for
        /// every id.
        /// </summary>
        private readonly int _cet;
        /// <summary>
        /// Rebuilt on each Do call and holds (figure to select, figure to zoom to) pairs gathered
        /// from all ids.
        /// </summary>
        private List<Pair<IFigure, IFigure>> _selects;
        /// <summary>
        /// When true, wire entity lookups (codes 5001 and 5003) search through the entity's usage
        /// items instead of taking the entity's direct child schematics.
        /// </summary>
        private bool _findOffpage;

        public LinkDataViewer(IApp app, string designId, List<string> ids, int cet,bool findOffpage=false)
        {
            _app = app;
            _designId = designId;
            _ids = ids;
            _cet = cet;
            _findOffpage = findOffpage;
            // Both flags start false and only affect Do if they are set before it is called.
            ClearSelection = false;
            ReadOnly = false;
        }

        public bool ClearSelection { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Returns true only when the design is live after loading and at least one figure was
        /// found. In that case the selection is replaced, the view is zoomed and the property panel
        /// is activated.
        /// </summary>
        public bool Do(FindOptionType fot)
        {
            // A design that is not yet live is loaded using ReadOnly, and one that is already live
            // is only made active.
            if (!_app.LiveDesigns.ContainsKey(_designId))
                _app.LoadDesign(_designId, ReadOnly);
            else
                _app.SetActiveDesign(_designId);

            // Loading may not add the design, so membership is checked again before the dictionary
            // is indexed.
            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            _design = _app.LiveDesigns[_designId];
            // Clearing and redrawing happens before the search, so the old selection is gone even
            // when nothing is found and Do returns false.
            if (ClearSelection)
            {
                _design.Presentor.SelectionService.SelectionFigures.Clear();
                _design.Presentor.SelectionService.FigureControllers.Clear();
                _design.Presentor.View.RenderAll(true);
            }

            _selects = new List<Pair<IFigure, IFigure>>();

            // Each id runs the lookup for the chosen option. With any FindOptionType other than
            // MARK or SCHEMATIC nothing is added, and Do returns false.
            foreach (var f in _ids)
            {
                if (fot == FindOptionType.MARK)
                    _selects.AddRange(SelectUsingEnty(f));
                if (fot == FindOptionType.SCHEMATIC)
                    _selects.AddRange(SelectUsingSchm(f));
            }

            if (_selects.Count == 0)
                return false;

            // SelectsThenZoom clears the selection on its own, so the existing selection is
            // replaced whether or not ClearSelection is set.
            SelectsThenZoom();

            _app.ActivateProperty(true);
            return true;
        }

        /// <summary>
        /// 選擇圖控元件
        /// </summary>
        /// <param name="schmId"></param>
        private List<Pair<IFigure, IFigure>> SelectUsingSchm(string schmId)
        {
            var result = new List<Pair<IFigure, IFigure>>();

            // Code 5003 expands to child schematics, codes 6000, 6002 and 6003 to matched
            // schematics, and code 1000 to a pin paired with its parent. Any other code gives the
            // single schematic itself.
            switch (_cet)
            {
                case 5003:
                    result = SelectWireUsingSchm(schmId);
                    break;
                case 6000:
                case 6002:
                case 6003:
                    result = SelectMulticoreUsingSchm(schmId);
                    break;
                case 1000:
                    result = SelectPinUsingSchm(schmId);
                    break;

                default:
                    result = SelectGeneralUsingSchm(schmId);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 選擇entity
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectUsingEnty(string entityId)
        {
            // Codes -6999 and the listed negative codes resolve one schematic, 6000/6002/6003 all
            // matched schematics, 5001/5003 wire schematics, and 1000 a pin with its parent. Any
            // other code gives every schematic of the entity.
            switch (_cet)
            {
                case -6999:
                    return SelectSegment(entityId);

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

                case 6000:
                case 6002:
                case 6003:
                    return SelectMulticore(entityId);
                case 5001:
                case 5003:
                    return SelectWire(entityId);

                case 1000:
                    return SelectPin(entityId);

                default:
                    return SelectGeneral(entityId);
            }
        }

        /// <summary>
        /// 選擇連結線
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectSegment(string entityId)
        {
            // A missing schematic gives an empty list, so Do simply gets nothing from this id.
            var linkSchm = FindQueries.Schm(_design, entityId);
            if (linkSchm == null) return new List<Pair<IFigure, IFigure>>();//沒導到物件,同時需連結資訊

            return Convert(new List<SchmConn>() { linkSchm });
        }

        /// <summary>
        /// 選擇元件
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectObject(string entityId)
        {
            var osgSchm = FindQueries.Schm(_design, entityId);
            if (osgSchm == null) return new List<Pair<IFigure, IFigure>>();

            return Convert(new List<SchmConn>() { osgSchm });
        }

        /// <summary>
        /// 選擇對所有Multicore
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectMulticore(string entityId)
        {
            // Every schematic matched to the entity is converted. Convert drops null entries and
            // those with no figure on the canvas.
            var mcSchms = FindQueries.MatchSchms(_design, entityId);
            return Convert(mcSchms);
        }

        /// <summary>
        /// 選擇線段
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectWire(string entityId)
        {
            List<SchmConn> linkSchms = new List<SchmConn>();

            // With _findOffpage set, wire schematics are gathered as children of each schematic
            // that uses the entity, rather than as direct children of the entity.
            if (_findOffpage)
            {
                linkSchms=FindShareSegmentSchmsConnectedWithPin(entityId);
            }
            else
            {
                linkSchms = FindQueries.ChildSchmsByEntityId(_design, entityId);
            }

            return Convert(linkSchms);
        }

        /// <summary>
        /// 一般通用
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectGeneral(string entityId)
        {
            var schms = FindQueries.Schms(_design, entityId);
            return Convert(schms);
        }

        /// <summary>
        /// 選擇接腳
        /// </summary>
        /// <param name="entityId"></param>
        private List<Pair<IFigure, IFigure>> SelectPin(string entityId)
        {
            // Only the first schematic of the entity is used, and any later ones are ignored.
            var schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0) return new List<Pair<IFigure, IFigure>>();

            var pinSchm = schms[0];
            if (!pinSchm.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_PARENT);
                return new List<Pair<IFigure, IFigure>>();
            }

            // The parent figure is looked up by ParentId and the pin figure by its own id, both in
            // the selection service's figure container. Each failure writes its own message to the
            // output panel.
            var selectService = _design.Presentor.SelectionService;

            var parentUniqueName = pinSchm.ParentId;
            var parentFigure = selectService.FigureContainer.FindFigure(parentUniqueName);
            if (parentFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_PARENT_FIGURE);
                return new List<Pair<IFigure, IFigure>>();
            }

            var childFigure = selectService.FigureContainer.FindFigure(pinSchm.Id);
            if (childFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_FIGURE);
                return new List<Pair<IFigure, IFigure>>();
            }

            // The pin is the item that gets selected and its parent is the zoom target, so
            // SelectsThenZoom frames the parent figure.
            return new List<Pair<IFigure, IFigure>>() { new Pair<IFigure, IFigure>(childFigure, parentFigure) };
        }

        /// <summary>
        /// 選擇多股線
        /// </summary>
        /// <param name="schmId"></param>
        private List<Pair<IFigure, IFigure>> SelectMulticoreUsingSchm(string schmId)
        {
            var result = new List<SchmConn>();

            // Only the matched schematics are returned, not the queried one. A schematic without
            // matches gives an empty list.
            var schm = FindQueries.Schm(_design, schmId);
            if (schm != null && schm.ExistMatchs)
            {
                foreach (var matchId in schm.MatchIds.Keys)
                {
                    var matchSchm = FindQueries.Schm(_design, matchId);
                    if (matchSchm == null) continue;

                    result.Add(matchSchm);
                }
            }

            return Convert(result);
        }

        /// <summary>
        /// 選擇線段
        /// </summary>
        /// <param name="schmId"></param>
        private List<Pair<IFigure, IFigure>> SelectWireUsingSchm(string schmId)
        {
            // Children are found by schematic id here, whereas SelectWire searches by entity id.
            var result = FindQueries.ChildSchmsBySchmId(_design, schmId);
            return Convert(result);
        }

        /// <summary>
        /// 選擇接腳
        /// </summary>
        /// <param name="schmId"></param>
        private List<Pair<IFigure, IFigure>> SelectPinUsingSchm(string schmId)
        {
            var schm = FindQueries.Schm(_design, schmId);
            if (schm == null) return new List<Pair<IFigure, IFigure>>();

            if (!schm.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_PARENT);
                return new List<Pair<IFigure, IFigure>>();
            }

            // Figures are found through CircuitFindHelper here, whereas SelectPin uses the
            // selection service's container. The failure messages are the same.
            var parentFigure = CircuitFindHelper.FindFigure(_design, schm.ParentId);
            if (parentFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_PARENT_FIGURE);
                return new List<Pair<IFigure, IFigure>>();
            }

            var childFigure = CircuitFindHelper.FindFigure(_design, schm.Id);
            if (childFigure == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.NOT_FOUND_FIGURE);
                return new List<Pair<IFigure, IFigure>>();
            }

            return new List<Pair<IFigure, IFigure>>() { new Pair<IFigure, IFigure>(childFigure, parentFigure) };
        }

        /// <summary>
        /// 選擇圖形
        /// </summary>
        /// <param name="schmId"></param>
        private List<Pair<IFigure, IFigure>> SelectGeneralUsingSchm(string schmId)
        {
            var schm = FindQueries.Schm(_design, schmId);
            if (schm == null) return new List<Pair<IFigure, IFigure>>();

            return Convert(new List<SchmConn>() { schm });
        }

        /// <summary>
        /// Returns an empty list when the entity has no usage. Otherwise it collects the child
        /// schematics that can be found under each usage item whose schematic exists. Items without
        /// children add nothing.
        /// </summary>
        private List<SchmConn> FindShareSegmentSchmsConnectedWithPin(string entityId)
        {
            var result=new List<SchmConn>();
            var usage = FindQueries.Usage(_design, entityId);
            if (usage == null)
                return result;

            foreach(var item in usage.SchemUsageItems)
            {
                var matchSchm = FindQueries.Schm(_design, item.Id);
                if (matchSchm == null) continue;

                // Every using schm with children adds them, whether or not it has matches.
                if (matchSchm.ExistChilds)
                {
                    foreach(var id in matchSchm.ChildIds.Keys)
                    {
                        var matchChildSchm =FindQueries.Schm(_design, id);
                        if (matchChildSchm == null) continue;
                        result.Add(matchChildSchm);
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Maps schematics to pairs whose two items are the same figure, so each figure is both
        /// selected and zoomed to. Null input gives an empty list, and null schematics or ids with
        /// no figure are skipped. Duplicates are kept.
        /// </summary>
        private List<Pair<IFigure, IFigure>> Convert(IEnumerable<SchmConn> scs)
        {
            var result = new List<Pair<IFigure, IFigure>>();
            if (scs == null) return result;

            foreach (var schm in scs)
            {
                if (schm == null) continue;

                var figure = _design.Presentor.SelectionService.FigureContainer.FindFigure(schm.Id);
                if (figure == null) continue;

                result.Add(new Pair<IFigure, IFigure>(figure, figure));
            }
            return result;
        }

        /// <summary>
        /// 將資訊選取並縮放到適當比例
        /// </summary>
        private void SelectsThenZoom()
        {
            if (_selects == null || _selects.Count == 0) return;

            // The selection is emptied without a redraw, and AddFigureController then rebuilds it
            // from the first items.
            _design.Presentor.SelectionService.SelectionFigures.Clear();
            _design.Presentor.SelectionService.FigureControllers.Clear();

            // Zoom targets are keyed by UniqueName, so a parent shared by several pins is zoomed
            // to once. For example, two pins of one component give a single zoom figure.
            var parents = new Dictionary<string, IFigure>();
            foreach (var pair in _selects)
            {
                if (pair.FirstItem != null)
                    _design.Presentor.SelectionService.AddFigureController(pair.FirstItem);
                if (pair.SecondItem != null)
                {
                    if (!parents.ContainsKey(pair.SecondItem.UniqueName))
                        parents.Add(pair.SecondItem.UniqueName, pair.SecondItem);
                }
            }

            // The zoom runs only when at least one pair carried a second item.
            if (parents.Count > 0)
            {
                var figures = new List<IFigure>(parents.Values);
                var valScale = ZoomScale(figures);
                var action = new ZoomToFiguresAction(_design.Presentor.View, figures, valScale);
                action.Run();
            }
        }
        /// <summary>
        /// 根據圖形種類配置適當的顯示比例
        /// </summary>
        /// <param name="figures"></param>
        /// <returns></returns>
        private double ZoomScale(List<IFigure> figures)
        {
            // A single figure of category 4000, 4001 or 4002 gets scale 4. Every other case,
            // including several figures, gets 2.
            if (figures.Count == 1)
            {
                var f = figures[0];

                switch (f.Category)
                {
                    case -8000:
                    case -6999:
                        return 2;
                    case -6000:
                        return 2;
                    case 4000:
                    case 4001:
                    case 4002:
                        return 4;
                }
            }
            return 2;
        }
    }
}
