/*
 * Collects the figures that should travel with a harness figure when it moves. It walks the
 * connectivity model down from connector to slots, cavities, circuit references and the
 * annotations tied to each circuit. At each level, figures are looked up by id in the Annotation
 * or Others layer. Each Find...Childs method returns only figures the selection service reports as
 * not selected. FindOneLevelChildFigures does no such filtering.
 */
using System;
using System.Collections.Generic;

using ZenbeNex;
using Lemonade.Core;
using ZenbeNex.Controller;

using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    public class HarnessControllerHelper
    {
        /// <summary>
        /// Returns an empty list for a null assignment. For each slot id on the connector, it
        /// resolves the slot assignment and then visits every cavity id in it. It adds the cavity
        /// figure and then everything FindCavityChilds gathers for that cavity.
        /// </summary>
        public static List<IFigure> FindConnectorChilds(IHarnessDesign design, ConnectorAssignment ca)
        {
            var figures = new List<IFigure>();
            if (ca == null) return figures;

            // A non-null cast marks a strip split joint. Its cavity figures are left out, but the
            // circuits below its cavities are still gathered.
            var stripSplitJointAssi = ca as StripSplitJointAssignment;
            var annoLyr = design.GetLayer(HarnessLayerType.Annotation);
            foreach (var slotId in ca.SlotAssignments)
            {
                var slotAssignment = design.Document.Connectivities.FindItem<SlotAssignment>(slotId);
                foreach (var cavityId in slotAssignment.CavityAssignments)
                {
                    // For an ordinary connector, a cavity figure is added only if it exists in the
                    // Annotation layer and is not already selected.
                    if (stripSplitJointAssi == null)
                    {
                        var cavityFigure = annoLyr.FindFigure(cavityId);
                        if (cavityFigure != null)
                        {
                            if (design.Presentor.SelectionService.NotSelected(cavityId))
                                figures.Add(cavityFigure);
                        }
                    }
                    // Circuits are collected for every cavity, whether or not the cavity figure
                    // itself was found or added.
                    var circuitFigures = FindCavityChilds(design, cavityId);
                    figures.AddRange(circuitFigures);
                }
            }
            return figures;
        }

        /// <summary>
        /// Resolves the cavity assignment to its contact point and gathers each circuit reference
        /// that point lists. Returns an empty list when the cavity id does not resolve.
        /// </summary>
        public static List<IFigure> FindCavityChilds(IHarnessDesign design, string cavityId)
        {
            var figures = new List<IFigure>();
            var cavityAssignment = design.Document.Connectivities.FindItem<CavityAssignment>(cavityId);
            if (cavityAssignment == null) return figures;

            var annoLyr = design.GetLayer(HarnessLayerType.Annotation);
            var conPoint = design.Document.Connectivities.FindItem<ContactPoint>(cavityAssignment.ContactPoint);
            // Unresolved circuit references and circuits with no Annotation-layer figure are
            // skipped individually rather than ending the loop.
            foreach (var cirId in conPoint.CircuitReferencesID)
            {
                var cr = design.Document.Connectivities.FindItem<CircuitReference>(cirId);
                if (cr == null) continue;
 
                var circuitFigure = annoLyr.FindFigure(cr.Id);
                if (circuitFigure == null) continue;
                // If the circuit figure is already selected, its secondary figures are skipped as
                // well. Children are collected only together with an unselected circuit.
                if (design.Presentor.SelectionService.NotSelected(cirId))
                {
                    figures.Add(circuitFigure);

                    var secondaryFigures = FindCircuitChilds(design, cirId);
                    figures.AddRange(secondaryFigures);
                }
            }

            return figures;
        }

        /// <summary>
        /// Returns a non-empty list only when the design category is exactly "FBD" and the figure
        /// is tagged as a sub-material. In every other case the list is empty.
        /// </summary>
        public static List<IFigure> FindFBDSubMaterialChilds(IHarnessDesign design, IFigure figure)
        {
            var figures = new List<IFigure>();
            var selService = design.Presentor.SelectionService;
            // The direct children come unfiltered from FindOneLevelChildFigures, so the selection
            // check is applied here, one child at a time.
            if (design.Category.Equals("FBD"))
            {
                if (figure.Tag != null && figure.Tag.Equals(HarnessTags.SubMaterial))
                {
                    var fs = FindOneLevelChildFigures(design, figure.UniqueName);
                    foreach (var f in fs)
                    {
                        if (selService.NotSelected(f.UniqueName)) figures.Add(f);
                    }
                }
            }

            return figures;
        }

        /// <summary>
        /// Gathers the figures that hang off one circuit reference. These are the annotation of its
        /// option expression plus related figures from the one-to-one relations whose parent is
        /// this circuit. Each one must carry an accepted tag and not be selected.
        /// </summary>
        public static List<IFigure> FindCircuitChilds(IHarnessDesign design, string circuitId)
        {
            var figures = new List<IFigure>();
            var annoLyr = design.GetLayer(HarnessLayerType.Annotation);

            var cr = design.Document.Connectivities.FindItem<CircuitReference>(circuitId);
            if (cr == null) return figures;

            var selService = design.Presentor.SelectionService;

            // The option-expression annotation is only looked up when an id is set, and is added
            // only if found and unselected.
            if (cr.OptionExpression.AnnotationId != null)
            {
                var figure = annoLyr.FindFigure(cr.OptionExpression.AnnotationId);
                if (figure != null)
                {
                    if (selService.NotSelected(cr.OptionExpression.AnnotationId))
                        figures.Add(figure);
                }
            }

            // The whole one-to-one relation map is scanned, so the cost grows with the total
            // number of relations in the design, not with this circuit's children.
            var otOneToOneRelations = design.RelationContainer.OneToOneRelations;
            var othLyr = design.GetLayer(HarnessLayerType.Others);
            foreach (var kv in otOneToOneRelations)
            {
                // Relation keys are child figure ids and ParentRelationId names the parent, so
                // only children of this circuit pass.
                if (!kv.Value.ParentRelationId.Equals(cr.Id)) continue;
                var figure = annoLyr.FindFigure(kv.Key);
                if (figure != null)
                {
                    // The Annotation layer accepts only four tags: sequence colour, other circuit
                    // info, adjusted length and terminal colour block. Other tagged figures with
                    // this parent are ignored.
                    if ((string)figure.Tag == HarnessTags.CircuitSqColor ||
                      (string)figure.Tag == HarnessTags.CircuitOthers||
                       (string)figure.Tag == HarnessTags.AdjLength||
                       (string)figure.Tag == HarnessTags.TerminalColorBlock)
                    {
                        if (selService.NotSelected(figure.UniqueName))
                        {
                            figures.Add(figure);
                        }
                    }
                }

                // The same child id is also looked up in the Others layer, independently of the
                // Annotation hit. Here a different set of tags is accepted, including the literal
                // "CircuitNumberTextFigure".
                var otFigure = othLyr.FindFigure(kv.Key);
                if (otFigure == null) continue;
                else if (
                          (string)otFigure.Tag == HarnessTags.CircuitBlock ||
                          (string)otFigure.Tag == "CircuitNumberTextFigure" ||
                          (string)otFigure.Tag == HarnessTags.dtCheckBox||
                          (string)otFigure.Tag == HarnessTags.TerminalDirection)
                {
                    if (selService.NotSelected(otFigure.UniqueName))
                    {
                        figures.Add(otFigure);
                    }
                }
            }

            return figures;
        }

        /// <summary>
        /// Returns the direct children of a figure id, found through one-to-one relations whose
        /// parent matches. Only the Annotation layer is searched, and no selection filtering is
        /// done here.
        /// </summary>
        public static List<IFigure> FindOneLevelChildFigures(IHarnessDesign design, string id)
        {
            var figs = new List<IFigure>();
            var rl = design.RelationContainer.OneToOneRelations;
            var annLyr = design.GetLayer(HarnessLayerType.Annotation);
            foreach (var kv in rl)
            {
                if (kv.Value.ParentRelationId.Equals(id))
                {
                    var annFig = annLyr.FindFigure(kv.Key);
                    if (annFig != null) figs.Add(annFig);
                }
            }
            return figs;
        }
    }
}
