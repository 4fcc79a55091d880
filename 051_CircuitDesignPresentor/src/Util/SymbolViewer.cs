/*
 * Builds undo actions that switch the symbol display flag on or off for the schematic connections
 * behind selected figures. Do acts only in the Wiring module and returns an empty list elsewhere.
 * It first loads the symbol link managers for the libraries used by the figures' entities. Then,
 * for each figure, it copies the connection with its ObjSymbol visible attribute set and adds the
 * follow-up actions from AttributesUtil plus an update that swaps the old connection for the copy.
 * The caller runs the returned list.
 */
using System.Collections.Generic;
using ZenbeNex;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Network;
using AccessConfigService;

namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// 선택한 심볼에 대해 symbol text를 보이게 혹은 안 보이게 조정해 주는 클래스.
    /// </summary>
    public class SymbolViewer
    {
        private readonly ICircuitDesign _design;
        private List<IFigure> _figs;
        private bool _visible;


        public SymbolViewer(ICircuitDesign dgn, List<IFigure> figs, bool visible)
        {
            _design = dgn;
            _figs = figs;
            _visible = visible;
        }

        public List<AbstractAction> Do()
        {
            var actions = new List<AbstractAction>();

            // symbol text visible option
            if (AccessConfiguration.ActiveModule == CommPackage.Apps.Wiring.ToString())
            {
                var slm = GetSymbolLinkManager(_figs);
                AddConnectorLogicActions(actions, slm);
            }

            return actions;
        }

        /// <summary>
        /// Collects each distinct library id from the figures' entities, using the schematic
        /// connection id when no entity id is linked, and loads their link managers in symbol-only
        /// view.
        /// </summary>
        private CacheSymbolLinkManagers GetSymbolLinkManager(List<IFigure> figs)
        {
            // schmco->entity 을 찾는다
            var libs = new Dictionary<string, int>();

            foreach (var item in figs)
            {
                var sc = FindQueries.Schm(_design, item.UniqueName);
                if (sc == null)
                    continue;

                string entId = FindQueries.EntityIdBySchm(_design, sc);
                if (string.IsNullOrEmpty(entId))
                    entId = sc.Id;

                var ep = FindQueries.EntityById<EntityPack>(_design, entId);
                if (ep == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(ep.LibraryId))
                {
                    continue;
                }

                if (libs.ContainsKey(ep.LibraryId))
                {
                    continue;
                }
                libs.Add(ep.LibraryId, 0);
            }

            var slm = NetObjGetter.GetCacheSymbolLinkManager(libs.Keys, SymbolViewType.SymbolOnly);

            return slm;
        }

        private void AddConnectorLogicActions(
            List<AbstractAction> actions, CacheSymbolLinkManagers slm)
        {
            var em = _design.CDocument.SchematicConnMgr;

            // A figure is skipped when its schematic connection, connectivity or entity cannot be
            // found.
            foreach (var item in _figs)
            {
                // fig->schmco
                var sc = FindQueries.Schm(_design, item.UniqueName);
                if (sc == null)
                    continue;

                // entity를 찾을 수 없는 경우
                var cv = FindQueries.Cvty(_design, sc);
                if (cv == null)
                    continue;

                var ec = FindQueries.EntityByCvty<EntityPack>(_design, cv);
                if (ec == null)
                    continue;

                // 보이는 심볼 설정을 바꾼다.
                var nSc = new SchmConn(sc);
                // Only the copy is edited, so the old connection remains for the update action; a
                // value of 1 shows the symbol and 0 hides it.
                if (!nSc.VisibleAttributes.ContainsKey("ObjSymbol"))
                    nSc.VisibleAttributes.Add("ObjSymbol", 0);

                if (_visible)
                    nSc.VisibleAttributes["ObjSymbol"] = 1;
                else
                    nSc.VisibleAttributes["ObjSymbol"] = 0;

                #region actions

                // old schm-to-fig map
                AttributesUtil.UpdateFollowSchmActions(actions, _design, nSc, ec, slm);

                // schmconn                    
                actions.Add(new UpdateEntityAction(em, sc, nSc));
                #endregion // actions

            }
        }
    }
}
