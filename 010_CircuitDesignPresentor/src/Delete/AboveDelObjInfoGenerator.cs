/*
 * Collects everything a delete of the selected figures must touch into one DelObjInfo. Generate
 * walks the selection, skips figures already queued, and sends each one to a handler by its entity
 * category. Net and wire segments either queue their whole owner connection with its children or
 * only themselves, depending on a per-owner deletability answer cached in the info's maps.
 * Indicators are indexed under their matched pin. Graphics and texts that follow a symbol are
 * hidden rather than deleted. The base class holds the shared queue (_delSchmMap) and the info
 * object (_doi) that these handlers fill.
 */
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Chunks; (no file declares this namespace)
using System.Collections.Generic;
// using Lemonade.Utility; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using System.Windows.Forms;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// 삭제될 객체들을 모으는 클래스
    /// </summary>
    internal class AboveDelObjInfoGenerator : DelObjAdder
    {
        /// <summary>
        /// The base starts with an empty pair map, so only the handlers below add schematic pairs.
        /// </summary>
        public AboveDelObjInfoGenerator(ICircuitDesign design,
                                        IDictionary<string, IFigure> selFigures)
            : base(design, selFigures, new Dictionary<string, Pair<SchmConn, IFigure>>())
        {
        }

        /// <summary>
        /// Add does nothing here; all collection happens in Generate.
        /// </summary>
        override public void Add()
        {
        }

        public DelObjInfo Generate()
        {
            foreach (IFigure f in _selFigures.Values)
            {
                //이미 삭제목록에 추가되어 있다.
                if (ExistDelSchmList(f)) continue;

                // Block-like entities (blocks, dashed boundaries, connectors, terminals and
                // multicores) are queued with their parent and children on the plate layer.
                switch ((EntityType)f.Category)
                {
                    case EntityType.Block:
                    case EntityType.DashedBoundary:
                    case EntityType.Connector:
                    case EntityType.Terminal:
                    case EntityType.MultiCore:
                        AddDelSchmWithParentChilds(f, f.UniqueName, CircuitLayerCategory.Plate);
                        break;
                    case EntityType.Net: AddDelNet(f); break;
                    case EntityType.Wire: AddDelWire(f); break;
                    case EntityType.Indicator: AddDelIndicator(f); break;
                    case EntityType.Pin: AddDelPinSchmWithInnerMatch(f); break;
                    default:
                        AddDelOthers(f);
                        break;
                }
            }

            // The queue gathered by the handlers is attached to the same _doi instance the base
            // class holds, and that instance is returned.
            _doi.DelSchmPairMap = this._delSchmMap;
            return _doi;
        }

        #region private function

        private void AddDelNet(IFigure f)
        {
            SchmConn sc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (sc == null)
            {
                //이 경우는 넷 조각에 해당되는 선만(wire)만 가지고 있기 때문에
                // 존재하지 않을 수 없다
                if (AddDelSchm(sc, f)) return;
            }

            SchmConn ownerSc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(sc.ParentId);
            bool canDelWire = false;
            Dictionary<string, bool> delWireMap = this._doi.DelNetMap;
            Dictionary<string, Dictionary<string, int>> delSideNetSegmentMap
                = this._doi.DelSideNetSegmentMap;
            // The deletability answer is cached per owner id, so CanDeleteWireSchm runs once per
            // owner even when several of its segments are selected.
            if (delWireMap.ContainsKey(ownerSc.Id))
            {
                canDelWire = delWireMap[ownerSc.Id];
            }
            else
            {
                canDelWire = BoolQueries.CanDeleteWireSchm(this._design, ownerSc);
                delWireMap.Add(ownerSc.Id, canDelWire);
            }

            if (canDelWire)
            {
                // When the owner can go, it is queued as a whole on the wire layer, together with
                // its parent and children.
                AddDelSchmWithParentChilds(null, ownerSc.Id, CircuitLayerCategory.Wire);
            }
            else
            {
                if (!delSideNetSegmentMap.ContainsKey(ownerSc.Id))
                    delSideNetSegmentMap.Add(ownerSc.Id, new Dictionary<string, int>());

                //이웃이 삭제되지 않는다면, 넷은 혼자서 삭제되어야 함.
                AddDelSchm(sc, f);
                // The inner dictionary works as a set of segment ids; the 0 value carries no
                // meaning.
                delSideNetSegmentMap[ownerSc.Id].Add(sc.Id, 0);
            }
        }

        private void AddDelWire(IFigure f)
        {//와이어에서 이 함수가 호출된다는 것은 멀티와이어에 포함되어 있는 선이기 때문임
            SchmConn sc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);

            if (sc == null)
            {
                if (AddDelSchm(sc, f)) return;
            }

            // The segment's parent is the multi-wire that contains it; its deletability is cached
            // in DelWireMap by the parent's id.
            SchmConn parentSc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(sc.ParentId);
            bool existParent = parentSc.ExistParent;
            bool canDelWire = false;

            var delCurrentMap = this._doi.DelMulticoreByWiresMap;
            var delWireMap = this._doi.DelWireMap;
            var delSideWireSegmentMap = this._doi.DelSideWireSegmentMap;

            if (delWireMap.ContainsKey(parentSc.Id))
            {
                canDelWire = delWireMap[parentSc.Id];
            }
            else
            {
                canDelWire = BoolQueries.CanDeleteWireSchm(this._design, parentSc);
                delWireMap.Add(parentSc.Id, canDelWire);
            }

            // A deletable multi-wire that has a parent of its own is recorded under that parent's
            // id in DelMulticoreByWiresMap. The guards keep repeated segments of the same
            // multi-wire from adding a duplicate key.
            if (existParent && canDelWire)
            {//부모가 있으면, 추가해준다.
                string currParentId = parentSc.ParentId;               
               
                if (!delCurrentMap.ContainsKey(currParentId))
                    delCurrentMap.Add(currParentId, new Dictionary<string, int>());

                var dic = delCurrentMap[currParentId];
                if (!dic.ContainsKey(parentSc.Id))
                    dic.Add(parentSc.Id, 0);

            }

            //이웃하고 있는 멀티 와이어가 삭제되는지 확인

            if (canDelWire)
            {//멀티와이어 전체가 삭제되기 때문에 파트너들에 대해 삭제 리스트를 만든다
                AddDelSchmWithParentChilds(null, parentSc.Id, CircuitLayerCategory.Wire);
            }
            else
            {
                if (!delSideWireSegmentMap.ContainsKey(parentSc.Id))
                    delSideWireSegmentMap.Add(parentSc.Id, new Dictionary<string, int>());

                //이웃이 파괴되지 않을 경우 와이어 세그먼트만 삭제
                AddDelSchm(sc, f);
                delSideWireSegmentMap[parentSc.Id].Add(sc.Id, 0);
            }
        }

        private void AddDelIndicator(IFigure f)
        {
            SchmConn sc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (sc == null)
            {
                if (AddDelSchm(sc, f)) return;
            }
            var delCurrentMap = this._doi.DelMulticoreByIndicatorsMap;

            if (sc.ExistMatchs)
            {
                // Only the first matched id is used, which assumes an indicator is matched to a
                // single pin.
                string pinId = (new List<string>(sc.MatchIds.Keys))[0];//pin 하나만 연결
                if (!delCurrentMap.ContainsKey(pinId))
                    delCurrentMap.Add(pinId, new Dictionary<string, int>());

                var dic = delCurrentMap[pinId];
                if (!dic.ContainsKey(sc.Id))
                    dic.Add(sc.Id, 0);
            }

            // An indicator is always queued through the pair overload, whether or not it had a
            // match.
            AddDelSchm(sc, new Pair<SchmConn, IFigure>(sc, f));
        }
        private void AddDelOthers(IFigure f)
        {
            //심볼에 귀속되어 있는 그래픽요소가 심볼을 선택했을 때 그것의 AddDelPair가 발생하는 것을 방지
            string overrideData = f.Tag as string;

            // A figure with a string tag and a category of minus Block is a graphic belonging to a
            // symbol. If that symbol is itself selected, its own deletion covers the graphic. If
            // the symbol's update info reports that it drives the graphic's visibility, the
            // graphic is hidden instead of deleted.
            if (!string.IsNullOrEmpty(overrideData) && f.Category == -(int)EntityType.Block)
            {
                string parentSchmId = FindQueries.ParentSchmId(_design, f);
                Pair<SchmConn, SchmConn> parentSchmPair = _doi.UptInfo.SchmInfo(parentSchmId);
                if (parentSchmPair != null)
                {
                    if (this._selFigures.ContainsKey(parentSchmId)) return;

                    if (parentSchmPair.SecondItem.UpdateFollowSchmVisibility(f.UniqueName, 0))
                    {//심볼에 의해 자동으로 텍스트가 업데이트 되는 경우이다                    
                        _doi.HideFigures.Add(f.UniqueName, f);
                        return;
                    }
                }
            }

            SchmConn sc = this._design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            // A figure with a category of minus Connector is a glue point. It is queued only when
            // DanglingNoneMoveSymbol reports a missing glued segment; otherwise it is left
            // untouched.
            if (f.Category <= 0 && f.Category == -(int)EntityType.Connector)
            {//glue point는 더이상 존재할 필요가 없다                         

                bool existParentSchm = DanglingNoneMoveSymbol(f);
                if (existParentSchm) AddDelSchm(sc, f);
                else return;
            }
            else
            {
                //텍스트가 다른 심볼에 종속되어 있을 경우 텍스트 업데이트는 심볼에게 맡기는 것이 조커다.
                bool isFollowText = UpdateFollowTxt(sc);
                if (isFollowText)
                {
                    _doi.HideFigures.Add(f.UniqueName, f);
                }
                else AddDelSchm(sc, f);
            }
        }

        /// <summary>
        /// Returns true as soon as any glue element on the figure's schematic refers to a segment
        /// no longer in the figure container. It returns false when the schematic is not found or
        /// every segment still exists.
        /// </summary>
        private bool DanglingNoneMoveSymbol(IFigure f)
        {
            SchmConn sc = FindQueries.Schm(_design, f);
            if (sc != null)
            {
                foreach (GluePoint gp in sc.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        string segId = ge.SchemSegmentId;
                        IFigure segFig = _design.Presentor.FigureContainer.FindFigure(segId);
                        if (segFig == null) return true;//실질적으로 파괴된 것이다.
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false, so the text is deleted normally, when there is no parent, the parent is
        /// selected too, the parent cannot be found, the parent is a net or wire, the parent has a
        /// "Plate" follow text, or there is no update info. Otherwise the parent's update info
        /// decides through UpdateFollowTxtVisibility.
        /// </summary>
        private bool UpdateFollowTxt(SchmConn schm)
        {
            if (schm == null || string.IsNullOrEmpty(schm.ParentId)) return false;

            else if (this._selFigures.ContainsKey(schm.ParentId)) return false;

            else
            {
                SchmConn parentSchm = FindQueries.Schm(_design, schm.ParentId);


                if (parentSchm == null) return false;

                else if (parentSchm.Type == (int)EntityType.Net) return false;
                else if (parentSchm.Type == (int)EntityType.Wire) return false;

                else if (parentSchm.FollowTexts.ContainsKey("Plate")) return false;

                else
                {
                    Pair<SchmConn, SchmConn> parentSchmPair
                        = _doi.UptInfo.SchmInfo(schm.ParentId);

                    if (parentSchmPair == null) return false;

                    else return parentSchmPair.SecondItem.UpdateFollowTxtVisibility(schm.Id, 0);
                }

            }
        }

        #endregion
    }
}
