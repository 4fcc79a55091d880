/*
 * Builds the ordered list of undoable actions that place a circuit reference in the harness
 * design. The list creates its assignment figure on the annotation layer and its connectivity
 * model item, links the circuit to the cavity's contact point and relates the figure to the owning
 * item. When the circuit carries option text, plate material, adjustment or strip lengths,
 * terminals or materials, each gets its own text figure. Each such figure is positioned relative
 * to the circuit figure's fit box and related to that figure by unique name. Annotation figures
 * are created at the origin and then moved by the difference between their current and target
 * edges. The actions reach the undo history only when Execute records them through the design's
 * action manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Topology;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model;
using ZenbeNex;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using Lemonade.Core;
using Lemonade.Core.Action;
using ZenbeNex.Command;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CircuitAddition : CompositeAction
    {
        // different from ConnectorAddition and ShieldAddition beause of ownership is not determined when a topology is determined
        private readonly PartAdditionInfo m_pai; // ownercircuit.Id here
        /// <summary>
        /// Cavity whose ContactPoint name receives the circuit id; a null value means the circuit
        /// is a joint circuit.
        /// </summary>
        private readonly CavityAssignment m_cavityM;
        private bool isJointCircuit;

        public CircuitAddition(IHarnessDesign design, PartAdditionInfo pai, CavityAssignment cavityModel)
            : base(design)
        {
            m_pai = pai;
            m_cavityM = cavityModel;
            // Fixed at construction. A joint circuit skips both the contact point link and the
            // option annotation below.
            isJointCircuit = (m_cavityM == null);
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // Actions are appended in the order they will be recorded: circuit figure, model
                // item, contact point link, owner relation, then each annotation figure followed
                // by its relation to the circuit figure.
                List<AbstractAction> actions = new List<AbstractAction>();

                // add assignmentFigure
                ILayer layerTopology = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                m_design.Presentor.View.AddVisibleFigure(m_pai.AssignmentFigure, (int)HarnessLayerType.Annotation);
                m_pai.AssignmentFigure.Category = (int)ItemCategory.CircuitReference;
                CreateFigureOnLayerAction cfola = new CreateFigureOnLayerAction(m_pai.AssignmentFigure, layerTopology, m_design.Presentor.SelectionService);
                actions.Add(cfola);
                // add assignment item
                CreateConnectivityModelAction ccma = new CreateConnectivityModelAction(m_design, m_pai.AssignmentItem);
                actions.Add(ccma);
                // add circuit id to contactpoint or jointcircuit
                if (!isJointCircuit)
                {
                    string node = m_cavityM.ContactPoint;
                    // The contact point is looked up by the name stored on the cavity, and the new
                    // assignment item's id is added to it.
                    ContactPoint contactP = m_design.Document.Connectivities.FindItem<ContactPoint>(node);
                    AddCircuitIdinContactPointAction cicpa = new AddCircuitIdinContactPointAction(contactP, m_pai.AssignmentItem.Id);
                    actions.Add(cicpa);
                }

                // Relates the circuit figure, by its unique name, to the owner id carried in the
                // addition info.
                actions.Add(OneToOneRelationCreation(m_pai.AssignmentFigure.UniqueName, m_pai.OwnerId));

                // Both casts assume a circuit reference and a text figure, since the properties
                // and fit boxes used below are read from them without checks.
                CircuitReference circuit = m_pai.AssignmentItem as CircuitReference;
                TextFigure circuitFigure = m_pai.AssignmentFigure as TextFigure;

                // add circuit option annotation
                if (!string.IsNullOrEmpty(circuit.OptionExpression.Content) && !isJointCircuit)
                {
                    // Reached only for non-joint circuits with non-empty option text.
                    TextFigure circuitOptionFigure = AnnoTextCreator.CircuitOption(m_design, new PointD(0, 0), circuit.OptionExpression.Content);
                    // move circuitOptionFigure
                    Vector2D cir = new Vector2D(circuitFigure.FitBox.Right - (circuitOptionFigure.FitBox.Left + 1), circuitFigure.FitBox.Top - circuitOptionFigure.FitBox.Top);
                    // The shift puts the option text's left edge 1 unit left of the circuit
                    // figure's right edge and aligns the tops of the two figures.
                    circuitOptionFigure.Move(cir);
                    // composite actions
                    circuit.OptionExpression.AnnotationId = circuitOptionFigure.UniqueName;
                    ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                    CreateFigureOnLayerAction ccola = new CreateFigureOnLayerAction(circuitOptionFigure, layer, m_design.Presentor.SelectionService);
                    actions.Add(ccola);
                    // The option expression already holds this figure's name as its AnnotationId,
                    // set on the model directly rather than through a recorded action.
                    actions.Add(OneToOneRelationCreation(circuitOptionFigure.UniqueName, circuitFigure.UniqueName));
                }

                // add plate material annotation
                if (!string.IsNullOrEmpty(circuit.PlateMaterial))
                {
                    TextFigure circuitPlateMaterialFigure = AnnoTextCreator.CircuitPlate(m_design, new PointD(0, 0), circuit.PlateMaterial);
                    // move circuitPlateMaterialFigure
                    Vector2D cpm = new Vector2D(circuitFigure.FitBox.Left - circuitPlateMaterialFigure.FitBox.Right,
                         circuitFigure.FitBox.Top - circuitPlateMaterialFigure.FitBox.Top - 0.5);
                    // After this move the plate material text's right edge meets the circuit
                    // figure's left edge, and its top is the circuit top minus 0.5.
                    circuitPlateMaterialFigure.Move(cpm);
                    // composite actions
                    CreateFigureOnLayerAction ccola = new CreateFigureOnLayerAction(circuitPlateMaterialFigure, layerTopology, m_design.Presentor.SelectionService);
                    actions.Add(ccola);
                    actions.Add(OneToOneRelationCreation(circuitPlateMaterialFigure.UniqueName, circuitFigure.UniqueName));
                }

                // add adjustment length
                double yOffset = 1.2;
                // yOffset is the running distance from the circuit top for the stack of
                // annotations on the right. Each placed figure adds its height so that the next
                // one does not overlap it.
                string adjLength = "";
                // Builds a slash-joined label from the nonzero adjustment length, then the
                // positive strip and shield strip lengths. For example, adjustment 5, strip 3 and
                // shield strip 0 give "+5/3", while adjustment -2 alone gives "-2".
                if (circuit.AdjustmentLength != 0)
                {
                    adjLength = circuit.AdjustmentLength.ToString();
                    // A plus sign is prefixed only when ToString produced no minus sign.
                    if (adjLength.Contains("-") == false) adjLength = "+" + adjLength;
                }
                if (circuit.StripLength > 0)
                {
                    if (!string.IsNullOrEmpty(adjLength))
                        adjLength += "/";
                    adjLength += circuit.StripLength.ToString();
                }
                if (circuit.ShieldStripLength > 0)
                {
                    if (!string.IsNullOrEmpty(adjLength))
                        adjLength += "/";
                    adjLength += circuit.ShieldStripLength.ToString();
                }
                if (!string.IsNullOrEmpty(adjLength))
                {
                    TextFigure circuitAdjLenFigure = AnnoTextCreator.CircuitAdjLengh(m_design, new PointD(0, 0), adjLength);
                    // move circuitAdjLenFigure
                    Vector2D cal = new Vector2D(circuitFigure.FitBox.Right - circuitAdjLenFigure.FitBox.Left,
                        circuitFigure.FitBox.Top - (circuitAdjLenFigure.FitBox.Top + yOffset));
                    // After this move the label's left edge sits at the circuit figure's right
                    // edge, with its top at the circuit top minus 1.2.
                    circuitAdjLenFigure.Move(cal);
                    // composite actions
                    CreateFigureOnLayerAction ccola = new CreateFigureOnLayerAction(circuitAdjLenFigure, layerTopology, m_design.Presentor.SelectionService);
                    actions.Add(ccola);
                    actions.Add(OneToOneRelationCreation(circuitAdjLenFigure.UniqueName, circuitFigure.UniqueName));
                    yOffset += circuitAdjLenFigure.Height;
                }

                // add all the terminals
                List<string> tmls = new List<string>();
                // Null or empty terminal names are dropped, so they take no space in the stack.
                tmls.AddRange(circuit.Terminals.Where(tml => !string.IsNullOrEmpty(tml)));
                foreach (string tmlName in tmls)
                {
                    TextFigure circuitTmlFigure = AnnoTextCreator.CircuitTerminal(m_design, new PointD(0, 0), tmlName);
                    // move circuitTmlFigure
                    Vector2D cal = new Vector2D(circuitFigure.FitBox.Right - circuitTmlFigure.FitBox.Left,
                        circuitFigure.FitBox.Top - (circuitTmlFigure.FitBox.Top + yOffset));
                    // Example: if an adjustment label of height 1.0 was placed first, yOffset is
                    // 2.2 and the first terminal's top lands at the circuit top minus 2.2.
                    circuitTmlFigure.Move(cal);
                    // composite actions
                    CreateFigureOnLayerAction ccola = new CreateFigureOnLayerAction(circuitTmlFigure, layerTopology, m_design.Presentor.SelectionService);
                    actions.Add(ccola);
                    actions.Add(OneToOneRelationCreation(circuitTmlFigure.UniqueName, circuitFigure.UniqueName));
                    yOffset += circuitTmlFigure.Height;
                }

                // add material name
                List<string> materials = new List<string>();
                materials.AddRange(circuit.Materials.Where(material => !string.IsNullOrEmpty(material)));
                // Without terminals the material stack restarts at -1.6, measured from the circuit
                // figure's bottom and centred horizontally on it. With terminals it continues the
                // right-hand stack from the current yOffset.
                if (tmls.Count() == 0)
                    yOffset = -1.6;
                foreach (string materialName in materials)
                {
                    TextFigure circuitSubMaterialFigure = AnnoTextCreator.CircuitSubMaterial(m_design, new PointD(0, 0), materialName);
                    // move circuitSubMaterialFigure
                    double x = tmls.Count() > 0 ? circuitFigure.FitBox.Right - circuitSubMaterialFigure.FitBox.Left :
                        circuitFigure.FitBox.CenterX - circuitSubMaterialFigure.FitBox.CenterX;
                    // Without terminals, the first material's top is the circuit bottom plus 1.6,
                    // and with materials of height 1.0 the second is at bottom plus 0.6.
                    double y = tmls.Count() > 0 ? circuitFigure.FitBox.Top - (circuitSubMaterialFigure.FitBox.Top + yOffset) :
                        circuitFigure.FitBox.Bottom - (circuitSubMaterialFigure.FitBox.Top + yOffset);
                    Vector2D csm = new Vector2D(x, y);
                    circuitSubMaterialFigure.Move(csm);
                    // composite actions
                    CreateFigureOnLayerAction ccola = new CreateFigureOnLayerAction(circuitSubMaterialFigure, layerTopology, m_design.Presentor.SelectionService);
                    actions.Add(ccola);
                    actions.Add(OneToOneRelationCreation(circuitSubMaterialFigure.UniqueName, circuitFigure.UniqueName));
                    yOffset += circuitSubMaterialFigure.Height;
                }
                
                // A new list, with newly created annotation figures, is built on every read of the
                // property.
                return actions;
            }
        }

        #region helper methods
        /// <summary>
        /// Wraps a relation from childId to ownerId, set as its parent relation id, in an action on
        /// the design's relation container, so the link is made through the undo history.
        /// </summary>
        private AbstractAction OneToOneRelationCreation(string childId, string ownerId)
        {
            OneToOneRelation circuitMaterialNameOTO = new OneToOneRelation(childId)
            {
                ParentRelationId = ownerId
            };
            return new CreateOneToOneRelation(m_design.RelationContainer, circuitMaterialNameOTO);
        }


        #endregion

    }
}
