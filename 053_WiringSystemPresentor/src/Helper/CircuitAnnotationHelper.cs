/*
 * Builds and rebuilds the text annotations attached to a circuit's figure on the annotation layer
 * of a harness design. They are returned as lists of undoable actions instead of being applied
 * here. Child annotations are tied to a parent through one-to-one relations whose ParentRelationId
 * names the parent, and FindChildAnnoFigure reads those relations back and filters them by tag.
 * UpdateSqColorFigure uses GetSqColorFigure to rebuild the cross-section and color text from the
 * wire list, then swaps it into each existing figure. UpdateOthersFigure queues deletions of old
 * option and material figures ahead of the new plate, material, option and strip-length figures,
 * so running the list in order removes old figures before the new ones appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Helper
{
    public class CircuitAnnotationHelper
    {
        /// <summary>
        /// Walks every one-to-one relation in the design and keeps those whose ParentRelationId
        /// equals circuitId. It resolves each relation Id to a figure on the annotation layer and
        /// drops relations that have no figure there. A figure passes if its Tag, read as a string,
        /// equals strHarnessTag, or if it has no Tag, so untagged children are returned for
        /// whichever tag is asked for. Returns an empty list when nothing matches.
        /// </summary>
        public static List<IFigure> FindChildAnnoFigure(IHarnessDesign design, string circuitId, string strHarnessTag)
        {
            ILayer annoLyr = AppHelper.GetLayer(design, HarnessLayerType.Annotation);

            IDictionary<string, IOneToOneRelation> relations = design.RelationContainer.OneToOneRelations;

            return (from relation in relations where relation.Value.ParentRelationId == circuitId 
                    select annoLyr.FindFigure(relation.Value.Id) into figure 
                    where figure != null where (string)figure.Tag == strHarnessTag || figure.Tag == null select figure).ToList();
        }

        /// <summary>
        /// Returns an empty list when the circuit or its annotation figure is missing. It creates
        /// nothing when the circuit has no SQ/color child yet, because it only refreshes figures
        /// that are already present.
        /// </summary>
        public static List<IAction> UpdateSqColorFigure(IHarnessDesign design, string cirId)
        {
            List<IAction> actions = new List<IAction>();

            CircuitReference currCir = design.Document.Connectivities.FindItem<CircuitReference>(cirId);
            if (currCir == null) return actions;

            // figure : seal/crimping 포함 하는 Rectangle 도형
            var parentFigure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(currCir.Id);

            if (parentFigure == null) return actions;

            var sqColorFigure = FindChildAnnoFigure(design, cirId, HarnessTags.CircuitSqColor);

            foreach (var figure in sqColorFigure)
            {
                // 새로운 Text Figure 가 되는 SQ&Color
                var currFigure = GetSqColorFigure(design, parentFigure.UniqueName);
                // The parent figure's UniqueName is passed as the circuit id, and a null result
                // (no matching wire) leaves that old figure untouched.
                if (currFigure == null) continue;
                // Taking over the old figure's UniqueName keeps the relation that points at that
                // name valid, so ChangeGeometryAction replaces only the geometry in place.
                currFigure.UniqueName = figure.UniqueName;
                ChangeGeometryAction action = new ChangeGeometryAction(figure, currFigure);

                actions.Add(action);
            }
            return actions;
        }

        /// <summary>
        /// Looks up the circuit and its annotation figure, then scans the design's wire list for
        /// the first wire whose WireName equals CircuitName, returning null if any of these is
        /// missing. The text figure is only built here and is not added to a layer.
        /// </summary>
        public static TextFigure GetSqColorFigure(IHarnessDesign design, string cirId)
        {
            CircuitReference currCir = design.Document.Connectivities.FindItem<CircuitReference>(cirId);
            if (currCir == null) return null;
            // figure : seal/crimping 포함 하는 Rectangle 도형
            var parentFigure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(currCir.Id);
            if (parentFigure == null) return null;
            IList<WireList> wires = FindHelper.GetDbWireListByIHarnessDesignId(design.Id);
            if (wires != null) foreach (WireList wire in wires)
            {
                if (wire.WireName != currCir.CircuitName) continue;
                // 가공된 SQ & Color 텍스트 구하기 
                var crossSection = string.Format("{0,0:0.00}", wire.CrossSectionAreaVal);
                // The cross section gets two decimals, so 0.5 becomes "0.50", and the color keeps
                // only the part before the first underscore, so "B_W" becomes "B"; the text then
                // reads "0.50 B".
                var color = wire.Color.Contains("_") ? wire.Color.Split('_')[0] : wire.Color;
                // 새로운 Text Figure 가 되는 SQ&Color
                var itemFigure = AnnoTextCreator.CircuitSQCol(design, new PointD(0d, 0d), crossSection + " " + color);
                //lower center align : NewSQC Text Figure 가 parentFigure의 하단 중앙에 오도록
                var vector = new Vector2D(parentFigure.FitBox.CenterX - itemFigure.FitBox.CenterX,
                    parentFigure.FitBox.Top - itemFigure.FitBox.Bottom);
                // The figure is created at the origin and then shifted so its horizontal center
                // matches the parent's and its bottom edge lands on the parent's Top edge.
                itemFigure.Move(vector);
                return itemFigure;
            }
            return null;
        }

 

        #region Plate 및 기타 Annotation 등록 함수

        /// <summary>
        /// Regenerates the plate, sub-material, option-expression and strip-length annotations of
        /// one circuit. Old CircuitOthers and OptionExpression children are always queued for
        /// deletion; when category is -9990 only the strip-length text, if any, is rebuilt. Returns
        /// an empty list when the circuit or its annotation figure is missing.
        /// </summary>
        public static List<IAction> UpdateOthersFigure(IHarnessDesign design, string cirId, int category)
        {
            var actions = new List<IAction>();

            ILayer layer;
            IFigure parentItemFigure;
            List<IFigure> optFigures;

            CircuitReference itemCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(cirId);
            if (itemCircuitReference == null) return actions;
            layer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            parentItemFigure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(itemCircuitReference.Id);
            if (parentItemFigure == null) return actions;

            optFigures = FindChildAnnoFigure(design, cirId, HarnessTags.CircuitOthers);
            
            if (optFigures != null)
            {
                foreach (var optFigure in optFigures)
                {
                    // Only the deletion's ExecutionItems are used; adding them ahead of the
                    // creations below means old figures are removed before new ones appear when
                    // the list runs in order.
                    var deletion = new AnnotationDeletion(design, optFigure);
                    actions.AddRange(deletion.ExecutionItems);
                }
            }
            
            optFigures = FindChildAnnoFigure(design, cirId, HarnessTags.OptionExpression);

            if (optFigures != null)
            {
                foreach (var optFigure in optFigures)
                {
                    var deletion = new AnnotationDeletion(design, optFigure);
                    actions.AddRange(deletion.ExecutionItems);
                }
            }
            if (!(-9990 == category))
            {
                if (!string.IsNullOrEmpty(itemCircuitReference.PlateMaterial))
                {
                    var plateFigure = AnnoTextCreator.CircuitPlate(design, new PointD(0d, 0d), itemCircuitReference.PlateMaterial);
                    // The plate is moved by the parent's Left edge less half the plate's width,
                    // with its top aligned to the parent's top.
                    var vec = new Vector2D(parentItemFigure.FitBox.Left - plateFigure.FitBox.HalfWidth,
                        parentItemFigure.FitBox.Top - plateFigure.FitBox.Top);
                    plateFigure.Move(vec);

                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(plateFigure, layer, design.Presentor.SelectionService);
                    actions.Add(action);
                    // The relation ties the new figure to the parent figure's UniqueName; creating
                    // the figure and creating the relation are two separate actions in the list.
                    var figureRelation = new OneToOneRelation(plateFigure.UniqueName) { ParentRelationId = parentItemFigure.UniqueName };

                    // 도형 Relation a생성
                    IAction relationAction = new CreateOneToOneRelation(design.RelationContainer, figureRelation);
                    actions.Add(relationAction);
                }

                //Others (xxx1, xxx2 . . .)
                double interval = -1d;

                // Null or empty material entries are skipped, and every material text is centered
                // horizontally on the parent.
                var arrayCirOthers = itemCircuitReference.Materials.Where(material => !string.IsNullOrEmpty(material)).ToList();

                foreach (var subMaterial in arrayCirOthers)
                {
                    var materialFigure = AnnoTextCreator.CircuitSubMaterial(design, new PointD(0d, 0d), subMaterial);
                    // Interval starts at -1, so the first material's bottom sits at parent Bottom
                    // + 1 and each later one drops by the heights before it: with heights of 3,
                    // bottoms land at Bottom + 1, Bottom - 2, Bottom - 5.
                    var vec = new Vector2D(parentItemFigure.FitBox.CenterX - materialFigure.FitBox.CenterX,
                        parentItemFigure.FitBox.Bottom - (materialFigure.FitBox.Bottom + interval));
                    materialFigure.Move(vec);

                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(materialFigure, layer, design.Presentor.SelectionService);
                    actions.Add(action);
                    var figureRelation = new OneToOneRelation(materialFigure.UniqueName) { ParentRelationId = parentItemFigure.UniqueName };
                    // 도형 Relation a생성
                    IAction relationAction = new CreateOneToOneRelation(design.RelationContainer, figureRelation);
                    actions.Add(relationAction);
                    interval += materialFigure.Height;
                }

                // Option Expression
                if (!string.IsNullOrEmpty(itemCircuitReference.OptionExpression.Content))
                {
                    var optFigure = AnnoTextCreator.CircuitOption(design, new PointD(0d, 0d), itemCircuitReference.OptionExpression.Content);
                    // The option text starts 2 units right of the parent's Right edge, with its
                    // bottom on the parent's Top edge.
                    var vec = new Vector2D(parentItemFigure.FitBox.Right - (optFigure.FitBox.Left + 2d), parentItemFigure.FitBox.Top - optFigure.FitBox.Bottom);
                    optFigure.Move(vec);
                    // AnnotationId is written to the circuit model right away, outside the action
                    // list, and the figure gets category -9982.
                    itemCircuitReference.OptionExpression.AnnotationId = optFigure.UniqueName;
                    optFigure.Category = -9982;
                    ILayer annoLyr = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(optFigure, annoLyr, design.Presentor.SelectionService);
                    actions.Add(action);
                    IAction relationAction = new CreateOneToOneRelation(design.RelationContainer,
                        new OneToOneRelation(optFigure.UniqueName) { ParentRelationId = parentItemFigure.UniqueName });
                    actions.Add(relationAction);
                }
            }

            if (itemCircuitReference.StripLength > 0)
            {  
                // The text is the strip length alone, or "strip/shield" when a shield strip length
                // is set: 5 and 3 give "5/3", while 5 and 0 give "5".
                var strLength = itemCircuitReference.ShieldStripLength > 0 ? itemCircuitReference.StripLength + "/" + itemCircuitReference.ShieldStripLength : itemCircuitReference.StripLength.ToString();

                TextFigure fig = parentItemFigure as TextFigure;

                // The parent, cast to TextFigure, is rotated back by its own angle about its
                // center and its bounds are recomputed, giving an unrotated box to place the text
                // against.
                IFigure tmpFig = fig.RotateAt(-parentItemFigure.RotationAngle,
                    new PointD(parentItemFigure.FitBox.CenterX, parentItemFigure.FitBox.CenterY));

                FigureItemUtil.SetTextBoundBoxes(tmpFig, design.Presentor.View.ViewHandler);
                tmpFig.SetBoundBoxes();
                
                var textFigure = AnnoTextCreator.CircuitAdjLengh(design, new PointD(0d, 0d), strLength);
                // The text starts 1 unit right of that box's Right edge with tops aligned, then is
                // rotated by the parent's angle about the same center so it follows the parent's
                // orientation.
                var vec = new Vector2D(tmpFig.FitBox.Right - (textFigure.FitBox.Left + 1d), tmpFig.FitBox.Top - textFigure.FitBox.Top);
                textFigure.Move(vec);

                IFigure tt = textFigure.RotateAt(parentItemFigure.RotationAngle,
                    new PointD(parentItemFigure.FitBox.CenterX, parentItemFigure.FitBox.CenterY));

                FigureItemUtil.SetTextBoundBoxes(tt, design.Presentor.View.ViewHandler);
                tt.SetBoundBoxes();

                CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(tt, layer, design.Presentor.SelectionService);
                actions.Add(action);
                // Unlike the other annotations here, this relation's parent is the circuit Id
                // rather than the parent figure's UniqueName.
                var figureRelation = new OneToOneRelation(tt.UniqueName) { ParentRelationId = itemCircuitReference.Id };
                IAction relationAction = new CreateOneToOneRelation(design.RelationContainer, figureRelation);
                actions.Add(relationAction);
            }

            return actions;
        }

        #endregion
    }
}
