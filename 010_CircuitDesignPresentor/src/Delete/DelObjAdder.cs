/*
 * Base for the deletion adders: each subclass's Add fills a shared map of what to delete. The map
 * is keyed by schematic connectivity id, or by figure UniqueName when a figure has none, and each
 * value pairs the SchmConn (possibly null) with its figure. Each AddDelSchm overload refuses a key
 * already in the map and reports whether it added, so the first entry for an id wins and
 * Dictionary.Add never meets a duplicate. Helper methods expand a selection into related objects:
 * an inline's unselected partner and its pin containers, a parent's children and a pin's inner
 * matches. Newly added pins are also recorded in the DelPinMap of the owned DelObjInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CircuitDesignPackage;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Database; (no file declares this namespace)
// using Lemonade.ObjectDB; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// 삭제되어야할 객체들을 추가
    /// </summary>
    abstract class DelObjAdder
    {
        protected readonly ICircuitDesign _design;
        /// <summary>
        /// The selection is keyed by id, and several helpers skip any id found here.
        /// </summary>
        protected readonly IDictionary<string, IFigure> _selFigures;
        /// <summary>
        /// 삭제시킬 SchmConn의 Key는 SchmConn Id, Value는 SchmConn과 IFigure의 쌍을 추가한다.
        /// 이유는 SchmConn은 ModelId가 없어서 IFigure가 필요하다.
        /// </summary>
        protected readonly Dictionary<string, Pair<SchmConn, IFigure>> _delSchmMap;
        /// <summary>
        /// 삭제 객체정보
        /// </summary>
        protected DelObjInfo _doi;

        public abstract void Add();
        
        /// <param name="selFigures">선택된 Layout Figure 리스트</param>
        /// <param name="delSchmMap">스키메틱 및 IFigure 리스트</param>
        public DelObjAdder(ICircuitDesign design, IDictionary<string, IFigure> selFigures, Dictionary<string, Pair<SchmConn, IFigure>> delSchmMap)
        {
            _design = design;
            _selFigures = selFigures;
            _delSchmMap = delSchmMap;
            // Starts a fresh DelObjInfo whose UpdateInfo begins with an empty map of schematic
            // pairs.
            _doi = new DelObjInfo();
            _doi.UptInfo = new UpdateInfo(design, new Dictionary<string, Pair<SchmConn, SchmConn>>(), null, null);
        }

        #region Add DelSchm
        /// <returns>추가 여부</returns>
        protected bool AddDelSchm(SchmConn schm, IFigure f)
        {
            // A null schm passes this check, because ExistDelSchmList returns false for null; a
            // null figure is never queued.
            if (ExistDelSchmList(schm))
                return false;
            if (f == null)
                return false;
            if (schm == null)
            {
                if (ExistDelSchmList(f.UniqueName))
                    return false;
                // With no schematic connectivity there is no id, so the figure's UniqueName
                // becomes the key.
                _delSchmMap.Add(f.UniqueName, new Pair<SchmConn, IFigure>(null, f));
                return true;
            }
            _delSchmMap.Add(schm.Id, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }
        protected bool AddDelSchm(SchmConn schm, CircuitLayerCategory clc)
        {
            // schm must be non-null, because its Id is read right after the existence check.
            if (ExistDelSchmList(schm))
                return false;
            IFigure f = CircuitFindHelper.FindFigure(_design, schm.Id, clc);
            // Debug.Assert fires only in debug builds; in other builds a null figure would be
            // stored in the pair.
            Debug.Assert(f != null);
            _delSchmMap.Add(schm.Id, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }
        protected bool AddDelSchm(string schmId, CircuitLayerCategory clc)
        {
            if(ExistDelSchmList(schmId))
                return false;
            // The schematic looked up by id may be null; only the figure is asserted.
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            IFigure f = CircuitFindHelper.FindFigure(_design, schmId, clc);
            Debug.Assert(f != null);
            _delSchmMap.Add(schmId, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }
        /// <summary>
        /// 중간의 Segment를 추가한다. InlineMatch Child
        /// </summary>
        protected bool AddDelSchm(string schmId, Pair<SchmConn, IFigure> item)
        {
            if (ExistDelSchmList(schmId))
                return false;
            _delSchmMap.Add(schmId, item);
            return true;
        }
        protected bool AddDelSchm(SchmConn schm, Pair<SchmConn, IFigure> item)
        {
            // Unlike the figure overload, this one refuses a null schematic, which AddDelChilds
            // relies on before it reads childSchm.Type.
            if (schm == null)
                return false;
            if (ExistDelSchmList(schm))
                return false;
            _delSchmMap.Add(schm.Id, item);
            return true;
        }
        #endregion

        #region Exist DelSchm
        /// <summary>
        /// 삭제 스케메틱리스트에 있는지를 검사.
        /// </summary>
        protected bool ExistDelSchmList(SchmConn sc)
        {
            if (sc == null)
                return false;
            return _delSchmMap.ContainsKey(sc.Id);
        }
        /// <summary>
        /// ID가 리스트에 있는지를 검사.
        /// </summary>
        protected bool ExistDelSchmList(string schmId)
        {
            return _delSchmMap.ContainsKey(schmId);
        }
        protected bool ExistDelSchmList(IFigure f)
        {
            // f must be non-null.
            return _delSchmMap.ContainsKey(f.UniqueName);
        }
        #endregion

        /// <summary>
        /// 자식이 있는 객체를 추가
        /// </summary>
        /// <param name="f"></param>
        /// <param name="parentSchmId"></param>
        /// <param name="childLayerCatg"></param>
        protected void AddDelSchmWithParentChilds(IFigure f, string parentSchmId, CircuitLayerCategory childLayerCatg)
        {
            // With no SchmConn only the figure is queued under its UniqueName, and the method
            // returns whether or not that key was already taken.
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            if (schm == null)
            {
                AddDelSchm(schm, f);
                return;
            }
            // Order: the unselected inline partner first, then this schm's children in the given
            // layer, then the parent itself under parentSchmId.
            AddDelInline(schm);
            AddDelChilds(childLayerCatg, schm);
            AddDelSchm(parentSchmId, new Pair<SchmConn, IFigure>(schm, f));

        }
        /// <summary>
        /// Queues a pin figure, found by looking up its UniqueName, and also its inner matches when
        /// the pin's parent is not selected.
        /// </summary>
        protected void AddDelPinSchmWithInnerMatch(IFigure f)
        {
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (schm == null)
            {
                AddDelSchm(schm, f);
                return;
            }

            string parentId = schm.ParentId;
            // When the parent resolves to a VirtualConnectPin figure, nothing at all is queued,
            // not even the pin.
            IFigure parent = CircuitFindHelper.FindFigure(_design, parentId, CircuitLayerCategory.VirtualConnectPin);
            if (parent != null)
                return;

            #region InienrMatch ( PinContainer 의 ChildIds )
            // Inner matches are removed with the pin only if the parent is not selected, and each
            // one newly queued as a PinContainer is recorded in DelPinMap.
            if (!_selFigures.ContainsKey(parentId))
            {
                foreach (string childId in schm.InnerMatchIds.Keys)
                {
                    bool result = AddDelSchm(childId, CircuitLayerCategory.PinContainer);
                    if (result)
                        _doi.DelPinMap.Add(childId, true);
                }
            }
            #endregion
            // The pin goes into DelPinMap only when this call actually added it to the delete map.
            bool result2 = AddDelSchm(schm.Id, new Pair<SchmConn, IFigure>(schm, f));
            if (result2)
                _doi.DelPinMap.Add(schm.Id, true);
        }
        #region Add DelSchm for Inline and Inline Child
        /// <summary>
        /// Returns false unless the schm is inline and has matches; with a single match id it is
        /// true exactly when that match is not selected, and with several ids the last one
        /// enumerated decides.
        /// </summary>
        bool NotDeletableInline(SchmConn schm)
        {
            bool result = false;
            if (schm.ExistMatchs && schm.Inline)
            {
                /// Inline은 하나만 있으니 첫번째 것만 찾는다.
                foreach (string matchId in schm.MatchIds.Keys)
                {
                    /// 선택목록에 들어있지 않으면 지우지 못하는 Schem이된다.
                    if (!_selFigures.ContainsKey(matchId))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// Schm의 Child를 찾아 삭제 맵에 추가한다.
        /// </summary>
        /// <param name="childLayerCatg"></param>
        /// <param name="schm"></param>
        private void AddDelChilds(CircuitLayerCategory childLayerCatg, SchmConn schm)
        {
            foreach (string childId in schm.ChildIds.Keys)
            {
                // Each child is looked up as a figure in childLayerCatg, and a child without one
                // is skipped.
                IFigure childFig = CircuitFindHelper.FindFigure(_design, childId, childLayerCatg);
                /// Child는 부모가 지워지더라도 안보일 수 있으므로, 완료 처리
                if (childFig == null)
                    continue;
                SchmConn childSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(childId);
                // A child whose schematic does not resolve is refused by AddDelSchm, so Type is
                // read only for newly queued children; pin-type children are also recorded in
                // DelPinMap.
                if (AddDelSchm(childSchm, new Pair<SchmConn, IFigure>(childSchm, childFig)))
                    if (childSchm.Type == (int)EntityType.PinType)
                        _doi.DelPinMap.Add(childSchm.Id, true);

            }
        }
        /// <summary>
        /// Deleting one side of an inline also queues each unselected partner that has a schematic
        /// and a RectSymbol figure, together with its PinContainer children; selected partners are
        /// skipped.
        /// </summary>
        private void AddDelInline(SchmConn schm)
        {
            if (!schm.Inline) return;
            /// Inline은 하나만 있으니 첫번째 것만 찾는다.
            foreach (string matchId in schm.MatchIds.Keys)
            {
                if (_selFigures.ContainsKey(matchId))
                    continue;
                SchmConn matchSchm = FindQueries.Schm(_design, matchId);
                IFigure matchFig = CircuitFindHelper.FindFigure(_design, matchId, CircuitLayerCategory.RectSymbol);
                if (matchSchm != null && matchFig != null)
                {
                    AddDelSchm(matchSchm, matchFig);
                    AddDelChilds(CircuitLayerCategory.PinContainer, matchSchm);
                }
            }
        }
        #endregion
    }
}
