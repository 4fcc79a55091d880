/*
 * Queues the removal of a segment. First comes the full HarnessItemDeletion cascade for its figure
 * on the Segment layer. Next come the annotation texts tied to the segment's properties. Last,
 * when a circuit tree was supplied, comes one circuit-tree update for each wire list found on the
 * segment. FBD designs read PartProperties and other designs read Properties; MFG designs also
 * remove the tapping material and tapping method texts. Each text goes through its own
 * HarnessItemDeletion with NullAssignment types, so it gets the same relation and annotation
 * cleanup as any other item.
 */
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.PartAssignments;

using System.Collections.Generic;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction {
    public class SimpleSegmentDeletion : CompositeAction {
        private readonly IFigure m_segmentFigure;

        /// <summary>
        /// Optional; when it is null, the circuit-tree step is skipped.
        /// </summary>
        private readonly TreeList m_tlcircuit;
        public SimpleSegmentDeletion(IHarnessDesign design, IFigure segmentFigure, TreeList cirTree = null)
            : base(design) {
            this.m_segmentFigure = segmentFigure;
            m_tlcircuit = cirTree;
        }

        public override IEnumerable<AbstractAction> ExecutionItems {
           get {
                var executionItems = new List<AbstractAction>();
                var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
                var annoLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var otherLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                var exteriorLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.ExteriorMaterial);
                // NullAssignment fills P, so any parent-part lookup in the cascade searches for a
                // NullAssignment.
                var segmentModel = new HarnessItemDeletion<Segment, Model.PartAssignments.NullAssignment>(m_design, lyr, m_segmentFigure);
                executionItems.AddRange(segmentModel.ExecutionItems);
                // The segment must exist in the topology under the figure's unique name, since its
                // property lists drive the text deletions below.
                var segTopo = m_design.Document.Topologies.FindItem<Segment>(this.m_segmentFigure.UniqueName);
                #region delete text
                var designCategoryVal = m_design.Category;
                if (designCategoryVal == DesignCategory.FBD.ToString()) {
                    foreach (var pp in segTopo.PartProperties) {
                        var annoId = pp.VirtualLength.AnnotationId;
                        if (!string.IsNullOrEmpty(annoId))
                            executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                m_design, annoLyr, annoId).ExecutionItems);
                        annoId = pp.OptionExpression.AnnotationId;
                        if (!string.IsNullOrEmpty(annoId))
                            executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                m_design, annoLyr, annoId).ExecutionItems);
                    }
                }
                else {

                    // Non-FBD branch: each property has its VirtualLength and OptionExpression
                    // texts removed, the same as in the FBD branch.
                    foreach (var sp in segTopo.Properties) {
                        var annoId = sp.VirtualLength.AnnotationId;
                        if (!string.IsNullOrEmpty(annoId))
                            executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                m_design, annoLyr, annoId).ExecutionItems);
                        annoId = sp.OptionExpression.AnnotationId;
                        if (!string.IsNullOrEmpty(annoId))
                            executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                m_design, annoLyr, annoId).ExecutionItems);
                        //delete tapping material
                        // we need to knew what design type is.
                        if (designCategoryVal == DesignCategory.MFG.ToString()) { // the harness (MFG) design carries the tapping annotations
                            annoId = sp.TappingMaterial.AnnotationId;
                            if (!string.IsNullOrEmpty(annoId))
                                executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                    m_design, annoLyr, annoId).ExecutionItems);
                            annoId = sp.TappingMethod.AnnotationId;
                            if (!string.IsNullOrEmpty(annoId))
                                executionItems.AddRange(new HarnessItemDeletion<NullAssignment, NullAssignment>(
                                    m_design, annoLyr, annoId).ExecutionItems);
                        }
                    }
                }

                #endregion

                // remove wire list relation to circuit list.
                if (m_tlcircuit != null)
                {
                    // Each wire list group on this segment yields one
                    // UpdateCircuitTreeByAddCircuitAction keyed by its WireName, queued after all
                    // deletions. Example: a segment carrying two wire lists adds two update
                    // actions.
                    var wlgrp = FindHelper.GetWireListOnSegment(m_design, m_segmentFigure.UniqueName);
                    foreach (var wg in wlgrp)
                    {
                        var ucada = new UpdateCircuitTreeByAddCircuitAction(m_design, m_tlcircuit, wg.WireName);
                        executionItems.Add(ucada);
                    }
                }

                return executionItems;
            }
        }
    }
}
