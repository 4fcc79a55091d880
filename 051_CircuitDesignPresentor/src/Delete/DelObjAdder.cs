/*
 * Base for the deletion collectors: it holds the design, the selected figures and the deletion map
 * that subclasses fill through Add. Map entries are keyed by schm id, or by the figure's
 * UniqueName when there is no schm. Each AddDelSchm overload checks the key first and returns
 * whether it added anything, so a repeated request is ignored instead of making Dictionary.Add
 * throw. Callers use that result to decide whether to also record a pin id.
 * AddDelSchmWithParentChilds queues a schm's inline matches and children before the schm itself.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using Lemonade;
using System.Collections.Generic;
using System.Diagnostics;

namespace CircuitDesignPresentor.Delete
{
    abstract class DelObjAdder
    {
        protected readonly ICircuitDesign _design;
        protected readonly IDictionary<string, IFigure> _selFigures;
        /// <summary>
        /// This map is shared with the caller: the subclasses pass in a DelObjInfo's
        /// DelSchmPairMap, so additions land there directly.
        /// </summary>
        protected readonly Dictionary<string, Pair<SchmConn, IFigure>> _delSchmMap;
        /// <summary>
        /// A fresh instance for each adder, not the caller's, so pin ids recorded here stay with
        /// this adder.
        /// </summary>
        protected DelObjInfo _doi; 

        public DelObjAdder(ICircuitDesign design, IDictionary<string, IFigure> selFigures, Dictionary<string, Pair<SchmConn, IFigure>> delSchmMap)
        {
            _design = design;
            _selFigures = selFigures;
            _delSchmMap = delSchmMap;
            _doi = new DelObjInfo();
            _doi.UptInfo = new UpdateInfo(design, new Dictionary<string, Pair<SchmConn, SchmConn>>(), null, null);
        }

        public abstract void Add();

        /// <summary>
        /// When schm is null, the figure's UniqueName becomes the key and the schm half stays null.
        /// A null figure adds nothing, even when a schm is given.
        /// </summary>
        protected bool AddDelSchm(SchmConn schm, IFigure f)
        {
            // _delSchmMap에 이미 target Schm이 들어있는 지.
            if (ExistDelSchmList(schm)) return false;
            if (f == null) return false;

            if (schm == null)
            {
                if (ExistDelSchmList(f.UniqueName)) return false;
                _delSchmMap.Add(f.UniqueName, new Pair<SchmConn, IFigure>(null, f));
                return true;
            }
            _delSchmMap.Add(schm.Id, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }

        protected bool AddDelSchm(SchmConn schm, CircuitLayerCategory clc)
        {
            // _delSchmMap에 이미 target Schm이 들어있는 지.
            if (ExistDelSchmList(schm)) return false;

            // The figure is looked up on the given layer. The assertion checks it only in debug
            // builds.
            IFigure f = CircuitFindHelper.FindFigure(_design, schm.Id, clc);
            Debug.Assert(f != null);
            _delSchmMap.Add(schm.Id, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }

        protected bool AddDelSchm(string schmId, CircuitLayerCategory clc)
        {
            // _delSchmMap에 이미 target Schm이 들어있는 지.
            if (ExistDelSchmList(schmId)) return false;

            // The schm may come back null; the pair is stored anyway, with whatever figure was
            // found.
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            IFigure f = CircuitFindHelper.FindFigure(_design, schmId, clc);
            Debug.Assert(f != null);
            _delSchmMap.Add(schmId, new Pair<SchmConn, IFigure>(schm, f));
            return true;
        }

        protected bool AddDelSchm(string schmId, Pair<SchmConn, IFigure> item)
        {
            // _delSchmMap에 이미 target Schm이 들어있는 지.
            if (ExistDelSchmList(schmId)) return false;
            _delSchmMap.Add(schmId, item);
            return true;
        }

        protected bool AddDelSchm(SchmConn schm, Pair<SchmConn, IFigure> item)
        {
            // A null schm returns false, so callers can pass unresolved lookups straight in.
            if (schm == null) return false;

            // _delSchmMap에 이미 target Schm이 들어있는 지.
            if (ExistDelSchmList(schm)) return false;
            _delSchmMap.Add(schm.Id, item);
            return true;
        }

        protected bool ExistDelSchmList(SchmConn sc)
        {
            if (sc == null) return false;
            return _delSchmMap.ContainsKey(sc.Id);
        }

        protected bool ExistDelSchmList(string schmId)
        {
            return _delSchmMap.ContainsKey(schmId);
        }

        protected bool ExistDelSchmList(IFigure f)
        {
            return _delSchmMap.ContainsKey(f.UniqueName);
        }

        /// <summary>
        /// Queues in this order: inline matches, then children on childLayerCatg, then the parent
        /// itself with figure f. If the parent id doesn't resolve, only the figure is queued, under
        /// its UniqueName, and nothing at all when f is also null.
        /// </summary>
        protected void AddDelSchmWithParentChilds(IFigure f, string parentSchmId, CircuitLayerCategory childLayerCatg)
        {
            SchmConn parentSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            if (parentSchm == null)
            {
                AddDelSchm(parentSchm, f);
                return;
            }

            AddDelInline(parentSchm);
            AddDelChilds(childLayerCatg, parentSchm);
            AddDelSchm(parentSchmId, new Pair<SchmConn, IFigure>(parentSchm, f));
        }

        /// <summary>
        /// Queues the pin schm found by the figure's UniqueName. If the pin's parent has a figure
        /// on the SymbolContent layer, nothing is queued. Otherwise, when the parent isn't selected
        /// either, the pin's inner-match templates are queued as pins first. Pin ids go into
        /// _doi.DelPinMap only when newly added, which keeps DelPinMap.Add from hitting a duplicate
        /// key.
        /// </summary>
        protected void AddDelPinSchmWithInnerMatch(IFigure f)
        {
            var pinSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (pinSchm == null)
            {
                AddDelSchm(pinSchm, f);
                return;
            }

            string symSchmId = pinSchm.ParentId;
            IFigure symF = CircuitFindHelper.FindFigure(_design, symSchmId, CircuitLayerCategory.SymbolContent);
            if (symF != null) return;

            if (!_selFigures.ContainsKey(symSchmId))
            {
                // symbol을 삭제하지 않으므로. symbol에 붙어있는 pin들의 template도 삭제 대상에 담아준다.
                foreach (string tpSchmId in pinSchm.InnerMatchIds.Keys)
                {
                    bool added = AddDelSchm(tpSchmId, CircuitLayerCategory.Pin);
                    if (added) _doi.DelPinMap.Add(tpSchmId, true);
                }
            }

            bool added2 = AddDelSchm(pinSchm.Id, new Pair<SchmConn, IFigure>(pinSchm, f));
            if (added2) _doi.DelPinMap.Add(pinSchm.Id, true);
        }

        private bool NotDeletableInline(SchmConn schm)
        {
            var blockToDel = false;
            if (schm.ExistMatchs && schm.Inline)
            {
                foreach (string matchSchemId in schm.MatchIds.Keys)
                {
                    if (!_selFigures.ContainsKey(matchSchemId))
                    {
                        blockToDel = true;
                    }
                    else
                    {
                        blockToDel = false;
                    }
                }
            }
            return blockToDel;
        }

        /// <summary>
        /// Children without a figure on the given layer are skipped, and a child whose schm can't
        /// be found makes AddDelSchm return false. A child of Type 1000 that was newly added is
        /// also put into DelPinMap.
        /// </summary>
        private void AddDelChilds(CircuitLayerCategory childLayerCatg, SchmConn schm)
        {
            foreach (string childId in schm.ChildIds.Keys)
            {
                IFigure childF = CircuitFindHelper.FindFigure(_design, childId, childLayerCatg);
                if (childF == null) continue;

                SchmConn childSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(childId);
                if (AddDelSchm(childSchm, new Pair<SchmConn, IFigure>(childSchm, childF)))
                {
                    if (childSchm.Type == 1000) _doi.DelPinMap.Add(childSchm.Id, true);
                }
            }
        }

        /// <summary>
        /// Applies only to inline schms. Each match that isn't itself selected is queued with its
        /// InlineComp figure and its Pin-layer children, provided both its schm and its figure are
        /// found.
        /// </summary>
        private void AddDelInline(SchmConn schm)
        {
            if (!schm.Inline) return;

            foreach (string matchId in schm.MatchIds.Keys)
            {
                if (_selFigures.ContainsKey(matchId)) continue;

                SchmConn inlineSchm = FindQueries.Schm(_design, matchId);
                IFigure inlineF = CircuitFindHelper.FindFigure(_design, matchId, CircuitLayerCategory.InlineComp);
                if (inlineSchm != null && inlineF != null)
                {
                    AddDelSchm(inlineSchm, inlineF);
                    AddDelChilds(CircuitLayerCategory.Pin, inlineSchm);
                }
            }
        }
    }
}
