/*
 * Builds the deletion plan for the selected schematic figures and returns it as a DelObjInfo.
 * Generate sends each selected figure to a handler chosen by its entity category; the handlers
 * fill the shared _doi maps and the pair map inherited from DelObjAdder. For a net or a wire, the
 * handler checks once per parent whether the whole parent can go. If it can, the parent and its
 * children are queued; if not, only the selected segment is queued and recorded per parent for
 * later regrouping. Texts and other followers whose parent stays may be hidden rather than
 * deleted.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Geometry;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Gui;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// 生成删除对象间相关的一些重要参数包括级联删除
    /// </summary>
    internal class AboveDelObjInfoGenerator : DelObjAdder
    {
        /// <summary>
        /// Passes a new, empty connection-pair map to the base class, so the pairs collected by
        /// Generate start from nothing for each generator.
        /// </summary>
        public AboveDelObjInfoGenerator(ICircuitDesign design, IDictionary<string, IFigure> selFigures) : 
            base(design, selFigures, new Dictionary<string, Pair<SchmConn, IFigure>>())
        {

        }

        /// <summary>
        /// 不设删除链
        /// </summary>
        public override void Add()
        {

        }

        /// <summary>
        /// Each selected figure is handled at most once here: figures already in the delete list,
        /// for example queued by an earlier figure's cascade, are skipped. The finished pair map is
        /// attached to _doi only after the loop, so callers see the complete set.
        /// </summary>
        public DelObjInfo Generate()
        {
            foreach (var val in _selFigures.Values)
            {
                if (ExistDelSchmList(val)) continue;

                EntityType category = (EntityType)val.Category;
                switch (category)
                {
                    // Geometry shapes and connectors are queued together with their parent and
                    // children under the RectOrderWire layer category.
                    case EntityType.Line:
                    case EntityType.Arc:
                    case EntityType.Polyline:
                    case EntityType.Polygon:
                    case EntityType.Connector:
                        AddDelSchmWithParentChilds(val, val.UniqueName, CircuitLayerCategory.RectOrderWire);
                        break;

                    case EntityType.Net:
                        AddDelNet(val);
                        break;

                    case EntityType.Wire:
                        AddDelWire(val);
                        break;

                    case EntityType.Indicator:
                        AddDelIndicator(val);
                        break;
                    case EntityType.Pin:
                        AddDelPinSchmWithInnerMatch(val);
                        break;
                    default:
                        AddDelOthers(val);
                        break;
                }
            }

            _doi.DelSchmPairMap = _delSchmMap;
            return _doi;
        }

        /// <summary>
        /// Caches, in DelNetMap keyed by parent id, whether the parent net can be deleted. This way
        /// CanDeleteWireSchm runs once per parent even when several segments of the same net are
        /// selected.
        /// </summary>
        private void AddDelNet(IFigure f)
        {
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (schm == null)
            {
                if (AddDelSchm(schm, f)) return;
            }

            SchmConn parent = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schm.ParentId);
            bool canDeleteParent = false;

            var delNetMap = _doi.DelNetMap;
            var segmentNetMap = _doi.DelSideNetSegmentMap;
            if (delNetMap.ContainsKey(parent.Id))
            {
                canDeleteParent = delNetMap[parent.Id];
            }
            else
            {
                canDeleteParent = BoolQueries.CanDeleteWireSchm(_design, parent);
                delNetMap.Add(parent.Id, canDeleteParent);
            }

            // When the whole parent can go, it is queued with its children and no figure is
            // passed. Otherwise only this segment is queued, and its id is stored under the parent
            // in DelSideNetSegmentMap. That map is the input that DelNetGroupAdder later uses to
            // regroup the remaining segments.
            if(canDeleteParent)
            {
                AddDelSchmWithParentChilds(null, 
                    parent.Id, CircuitLayerCategory.DiagramConnectiveWire);
            }
            else
            {
                if (!segmentNetMap.ContainsKey(parent.Id))
                    segmentNetMap.Add(parent.Id, new Dictionary<string, int>());
                AddDelSchm(schm, f);
                segmentNetMap[parent.Id].Add(schm.Id, 0);
            }
        }

        /// <summary>
        /// Works like AddDelNet, with its own DelWireMap cache and side-segment map. It also tracks
        /// wires whose parent itself has a parent, meaning the wire is grouped.
        /// </summary>
        private void AddDelWire(IFigure f)
        {
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (schm == null)
            {
                if (AddDelSchm(schm, f)) return;
            }

            SchmConn parent = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schm.ParentId);
            bool canDeleteParent = false;

            bool isWireGrouped = parent.ExistParent;
            var diagramMulticoreMap = _doi.DelMulticoreByWiresMap;
            var delWireMap = _doi.DelWireMap;
            var segmentWireMap = _doi.DelSideWireSegmentMap;
            

            if (delWireMap.ContainsKey(parent.Id))
            {
                canDeleteParent = delWireMap[parent.Id];
            }
            else
            {
                canDeleteParent = BoolQueries.CanDeleteWireSchm(_design, parent);
                delWireMap.Add(parent.Id, canDeleteParent);
            }

            // A grouped wire whose parent can be deleted is registered under the set id
            // (parent.ParentId) in DelMulticoreByWiresMap. For example, two selected segments of
            // wire W in set S give S -> {W}, because the second insert is ignored.
            if (isWireGrouped && canDeleteParent)
            {
                string setId = parent.ParentId;
                if (!diagramMulticoreMap.ContainsKey(setId))
                    diagramMulticoreMap.Add(setId, new Dictionary<string, int>());

                var childMap = diagramMulticoreMap[setId];
                if (!childMap.ContainsKey(parent.Id))
                    childMap.Add(parent.Id, 0);
            }
            if (canDeleteParent)
            {
                AddDelSchmWithParentChilds(null, 
                    parent.Id, CircuitLayerCategory.DiagramConnectiveWire);
            }
            else
            {
                if (!segmentWireMap.ContainsKey(parent.Id))
                    segmentWireMap.Add(parent.Id, new Dictionary<string, int>());
                AddDelSchm(schm, f);
                segmentWireMap[parent.Id].Add(schm.Id, 0);
            }
        }

        /// <summary>
        /// A matched indicator is registered under the first key of its MatchIds in
        /// DelMulticoreByIndicatorsMap, with repeated ids ignored. The indicator is queued for
        /// deletion whether or not it is matched.
        /// </summary>
        private void AddDelIndicator(IFigure f)
        {
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (schm == null)
            {
                if (AddDelSchm(schm, f)) return;
            }

            var diagramMulticoreMap = _doi.DelMulticoreByIndicatorsMap;
            if (schm.ExistMatchs)
            {
                string setId = new List<string>(schm.MatchIds.Keys)[0];
                if (!diagramMulticoreMap.ContainsKey(setId))
                    diagramMulticoreMap.Add(setId, new Dictionary<string, int>());

                var children = diagramMulticoreMap[setId];
                if (!children.ContainsKey(schm.Id))
                    children.Add(schm.Id, 0);
            }

            AddDelSchm(schm, new Pair<SchmConn, IFigure>(schm, f));
        }

        

        /// <summary>
        /// A tagged text figure whose parent has update info is left alone when its parent is also
        /// selected. It is only hidden when the parent accepts removal from its follow-schematic
        /// visibility. Any other case falls through to the generic handling below.
        /// </summary>
        private void AddDelOthers(IFigure f)
        {
            string tag = f.Tag as string;
            if (!string.IsNullOrEmpty(tag) && f.Category == -(int)ConnCategory.Text)
            {
                string parentId = FindQueries.ParentSchmId(_design, f);
                Pair<SchmConn, SchmConn> info = _doi.UptInfo.SchmInfo(parentId);
                if (info != null)
                {
                    if (_selFigures.ContainsKey(parentId)) return;
                    if (info.SecondItem.UpdateFollowSchmVisibility(f.UniqueName, KeyAlterType.Delete))
                    {
                        _doi.HideFigures.Add(f.UniqueName, f);
                        return;
                    }
                }
                
            }


            // Symbols are queued only when DanglingNoneMoveSymbol finds a glued segment with no
            // figure. Every other figure is hidden if UpdateFollowTxt succeeds, and otherwise
            // queued for deletion.
            SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);

            if (f.Category <= 0 && f.Category == -(int)ConnCategory.Symbol)
            {
                if (DanglingNoneMoveSymbol(f))
                    AddDelSchm(schm, f);
            }
            else
            {
                bool condtion0 = UpdateFollowTxt(schm);
                if (condtion0)
                {
                    _doi.HideFigures.Add(f.UniqueName, f);
                }
                else AddDelSchm(schm, f);
            }
        }

        /// <summary>
        /// Returns true at the first gluer whose segment id has no figure in the figure container.
        /// Returns false when the symbol has no schematic connection or when every glued segment
        /// still has a figure.
        /// </summary>
        private bool DanglingNoneMoveSymbol(IFigure f)
        {
            var symSchm = FindQueries.Schm(_design, f);
            if (symSchm != null)
            {
                foreach (var gp in symSchm.GluePoints)
                {
                    foreach (var gel in gp.Glueiers)
                    {
                        string segId = gel.SchemSegmentId;
                        var segFigure = _design.Presentor.FigureContainer.FindFigure(segId);
                        if (segFigure == null) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the connection has an unselected, existing parent that is not a
        /// net or a wire and has no "Plate" follow text. The parent must also have update info, and
        /// that info must accept deleting this id from its follow-text visibility. Every other case
        /// returns false, so the figure is deleted instead of hidden.
        /// </summary>
        private bool UpdateFollowTxt(SchmConn schm)
        {
            if (schm == null || string.IsNullOrEmpty(schm.ParentId))
                return false;
            else if (_selFigures.ContainsKey(schm.ParentId))
                return false;
            else
            {
                var parent = FindQueries.Schm(_design, schm.ParentId);
                if (parent == null) return false;
                else if (parent.Type == (int)EntityType.Net) return false;
                else if (parent.Type == (int)EntityType.Wire) return false;
                else if (parent.FollowTexts.ContainsKey("Plate")) return false;
                else
                {
                    var info = _doi.UptInfo.SchmInfo(schm.ParentId);
                    if (info == null) return false;
                    else return info.SecondItem.UpdateFollowTxtVisibility(schm.Id, KeyAlterType.Delete);
                }
            }
        }


    }
}
