/*
 * Shows where one entity appears in one design. Do opens or activates the design, collects groups
 * of schematic connections with their name text figures, and then zooms to one group per call. The
 * grouping depends on the entity's real type: multicore connections form one group, each wire
 * usage forms a group of the connection and its children, a pin is shown through its parent
 * connection, and any other type gives one group per connection. Next tells the caller whether
 * another group remains.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Model;
// using Lemonade.Geometry.Space; (no file declares this namespace)
using ZenbeNex.Info;
using ZenbeNex.Action;
using ZenbeNex.Controller;

using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;

using System.Collections.Generic;
using System;
using LocalizationPackage;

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
        /// Groups to show: each pairs the connections to zoom around with the figures handed to the
        /// highlight tool.
        /// </summary>
        private List<Pair<List<SchmConn>, List<IFigure>>> _finds;
        /// <summary>
        /// Set by the first Do; later calls only move on to the next group.
        /// </summary>
        private bool _onceExecuted = false;
        /// <summary>
        /// Index of the last group shown; ZoomToFigure increments it before use, so -1 means
        /// nothing has been shown yet.
        /// </summary>
        private int _currSearchIdx = -1;

        public FindResultViewer(IApp app, string designId, string entityId)
        {
            _app = app;
            _designId = designId;
            _entId = entityId;

            _finds = new List<Pair<List<SchmConn>, List<IFigure>>>();
        }

        /// <summary>
        /// The first call loads the design if it is not live and otherwise makes it active; it
        /// returns false only when the design is still not live afterwards.
        /// </summary>
        public bool Do()
        {
            if(_onceExecuted)
            {
                ZoomToFigure();
                return true;
            }
            _onceExecuted = true;

            bool newDesignOpen = false;
            if (!_app.LiveDesigns.ContainsKey(_designId))
            {
                newDesignOpen = true;
                _app.LoadDesign(_designId, false);
            }
            else
                _app.SetActiveDesign(_designId);

            if (!_app.LiveDesigns.ContainsKey(_designId))
                return false;


            Init();
            Find();

            // A freshly loaded design is handed to the app through
            // WhenSizeEventTriggeredZoomSelectView instead of being zoomed now; an already live
            // one is zoomed immediately.
            if (newDesignOpen)
                (_app as AboveApp).WhenSizeEventTriggeredZoomSelectView = this;
            else
                ZoomToFigure();

            return true;
        }

        /// <summary>
        /// True while a group beyond _currSearchIdx exists; with 3 groups it returns true at -1, 0
        /// and 1, and false once group 2 has been shown.
        /// </summary>
        public bool Next()
        {
            if (_finds.Count == 0)
                return false;

            if (_currSearchIdx + 1 < _finds.Count)
                return true;

            return false;
        }

        /// <summary>
        /// If the entity is not found in the design, _cet keeps its earlier value and Find
        /// dispatches on that.
        /// </summary>
        private void Init()
        {
            _design = _app.LiveDesigns[_designId];

            EntityPack pack = FindQueries.EntityById<EntityPack>(_design, _entId);
            if (pack != null)
                _cet = EntityPack.GetRealType(pack);
        }

        private void Find()
        {
            switch (_cet)
            {
                case EntityType.Wire:
                    FindWire(_entId);
                    break;
                case EntityType.Multicore:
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
        /// Every connection matched for a multicore goes into a single group, together with each
        /// one's name text.
        /// </summary>
        private void FindMulticore(string entityId)
        {
            List<SchmConn> scs = FindQueries.MatchSchms(_design, entityId);
           
            List<IFigure> figures = new List<IFigure>();
            foreach (SchmConn sc in scs)
            {
                IFigure text = NamedText(sc);
                figures.Add(text);
            }
            _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(scs, figures));
        }

        /// <summary>
        /// Each schematic usage item yields a group of its connection plus any existing child
        /// connections, highlighted with the connection's Name text, which stays null when there is
        /// none.
        /// </summary>
        private void FindWire(string entityId)
        {
            Usage usage = FindQueries.Usage(_design, entityId);
            if (usage == null)
                return;

            foreach (SchemUsageItem item in usage.SchemUsageItems)
            {
                SchmConn schm = FindQueries.Schm(_design, item.Id);
                if (schm == null)
                    continue;

                string textId = schm.GetFollowTextId("Name");
                IFigure text = null;
                if (!string.IsNullOrEmpty(textId))
                    text = CircuitFindHelper.FindFigure(_design, textId, CircuitLayerCategory.TEXT);

                List<SchmConn> schms = new List<SchmConn>();
                schms.Add(schm);
                foreach (string childId in schm.ChildIds.Keys)
                {
                    SchmConn child = FindQueries.Schm(_design, childId);
                    if (child != null)
                        schms.Add(child);
                }

                if (schms.Count > 0)
                    _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(schms, new List<IFigure>() { text }));
            }
        }

        /// <summary>
        /// Produces one group per connection, each with its own name text.
        /// </summary>
        private void FindGeneral(string entityId)
        {
            List<SchmConn> scs = FindQueries.Schms(_design, entityId);

            foreach(SchmConn sc in scs)
            {
                IFigure text = NamedText(sc);
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>() { sc }, new List<IFigure>() { text }));
            }
        }

        /// <summary>
        /// Only the first connection is used. A pin with no parent writes a notice to the output
        /// and adds nothing; otherwise its parent connection is added with no highlight figures.
        /// </summary>
        private void FindPin(string entityId)
        {
            List<SchmConn> schms = FindQueries.Schms(_design, entityId);
            if (schms == null || schms.Count == 0)
                return;

            SchmConn schm = schms[0];
            if (!schm.ExistParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.msgslineFindNoConnectionWire);
                return;
            }

            ISelectionService selectionService = _design.Presentor.SelectionService;
            string tmp = schm.ParentId;
            SchmConn parentSchm = FindQueries.Schm(_design, tmp);
            if(parentSchm != null)
                _finds.Add(new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>() { parentSchm }, new List<IFigure>()));
        }

        /// <summary>
        /// Returns null when the connection has no Name follow text or when that text is among the
        /// container's invisible figures.
        /// </summary>
        private IFigure NamedText(SchmConn schm)
        {
            string textId = schm.GetFollowTextId("Name");
            IFigure text = null;
            if (!string.IsNullOrEmpty(textId))
            {
                if (_design.Presentor.FigureContainer.ContainsUnvisibleFigure(textId))
                    return null;
                text = CircuitFindHelper.FindFigure(_design, textId, CircuitLayerCategory.TEXT);
            }

            return text;
        }

        /// <summary>
        /// For each connection, collects its figure from the selection service's container and all
        /// of its follow text figures, skipping ids that have no figure.
        /// </summary>
        private List<IFigure> Convert(IEnumerable<SchmConn> scs)
        {
            List<IFigure> result = new List<IFigure>();
            foreach (SchmConn schm in scs)
            {
                IFigure fig = _design.Presentor.SelectionService.FigureContainer.FindFigure(schm.Id);
                if (fig != null)
                    result.Add(fig);

                foreach (string id in schm.FollowTexts.Values)
                {
                    IFigure text = CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.TEXT);
                    if (text != null)
                        result.Add(text);
                }
            }
            return result;
        }

        //해당사항을 view에 표시
        private void ZoomToFigure()
        {
            // Advances to the next group and zooms around its figures with a 1.1 factor and the
            // sheet's grid step. A group with no figures is skipped without zooming, but the index
            // has still advanced.
            if (!Next())
                return;

            _currSearchIdx++;//Next를 한 다음에는 인덱스 증가

            List<IFigure> findFigs = Convert(_finds[_currSearchIdx].FirstItem);
            if (findFigs.Count == 0)
                return;

            //영역 줌
            CircuitZoomToFiguresAction zoomAction = new CircuitZoomToFiguresAction(_design.Presentor.View, findFigs, _design.Sheet.GridStepX, 1.1);
            zoomAction.Run();

            // When the presenter is a CadControl, its controller is replaced by a highlight tool
            // given the zoomed figures and the group's second list.
            CadControl cc = _design.Presentor as CadControl;
            if (cc != null)
            {
                List<IFigure> schms = _finds[_currSearchIdx].SecondItem;
                cc.Controller = new FindZoomFitHilightTool(cc, findFigs, schms);
            }
        }
    }
}
