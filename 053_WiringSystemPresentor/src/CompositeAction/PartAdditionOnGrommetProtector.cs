/*
 * Builds the undoable action list that creates a grommet or protector part assignment, binds a
 * figure to it and lays out its annotation texts. The ExecutionItems getter first queues the
 * assignment, then takes either a new group of the current selection (add mode) or the supplied
 * figure. It names the figure after the assignment Id and links both through a one-to-one
 * relation. Child assignments are added per reference segment, then part number, type label,
 * description, option, sub part number and oil texts are created, moved next to the figure or the
 * part-number box, and shown in the view. Each text gets a relation whose parent is the assignment
 * Id, and its name is also recorded on the main relation. Connector designs use AppHelper creators
 * and their own offsets; other designs use AnnoTextCreator and also recompute reference segments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using BaseFigure = ZenbeNex.BaseFigure;
using TextFigure = ZenbeNex.TextFigure;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 일반 아이템 선택후 제품번호 부여 액션
    /// </summary>
    public class PartAdditionOnGrommetProtector : CompositeAction
    {
        /// <summary>
        /// Category codes compared with the assignment's Category in CreateChildAssignment; any
        /// other value gives no child assignment.
        /// </summary>
        private const int GrommetCategory = -9985;
        private const int ProtectorCategory = -9979;

        /// <summary>
        /// Assignment being created; its Id becomes the figure's UniqueName and the parent relation
        /// id of every annotation.
        /// </summary>
        private readonly MultiSegmentLocationAssignment m_msla;
        /// <summary>
        /// True groups the current selection into a new figure; false uses m_copyfigure and adds it
        /// to the Others layer.
        /// </summary>
        private readonly bool mAddMode;
        private readonly IFigure m_copyfigure;
        /// <summary>
        /// When true, an extra text figure is placed by the part figure and recorded on its own.
        /// </summary>
        private readonly bool m_oliCheck;
        /// <summary>
        /// Prefixed to annotation Tags and set as the grouped figure's Tag; in connector designs it
        /// is also the text of the blue type label.
        /// </summary>
        private readonly string m_type;
        /// <summary>
        /// Part-number placement; the default PointD() means place relative to the part figure
        /// instead.
        /// </summary>
        private readonly PointD m_inPoint;

        public PartAdditionOnGrommetProtector(IHarnessDesign design,
            MultiSegmentLocationAssignment msla,
            bool AddMode, IFigure mfigure, bool OilCheck, string Type, PointD inPoint)
            : base(design)
        {
            m_msla = msla;
            mAddMode = AddMode;
            m_copyfigure = mfigure;
            m_oliCheck = OilCheck;
            m_type = Type;
            m_inPoint = inPoint;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var otherslayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                // The assignment action comes first, so the later actions that refer to m_msla.Id
                // run after it exists.
                var actions = new List<AbstractAction> { new CreatePartAssignmentAction(m_design, m_msla) };

                var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                IFigure figure = null;
                if (mAddMode)
                {
                    // Groups the currently selected figures on the Others layer; its actions are
                    // appended so the grouping runs inside this composite.
                    var originalFigure = new GroupAction(m_design.Presentor, null, otherslayer, null,
                                                         m_design.Presentor.SelectionService.SelectionFigures.Values);
                    actions.AddRange(originalFigure.Actions());
                    // If ResultObject is not an IFigure, figure stays null and no Tag is set.
                    figure = originalFigure.ResultObject as IFigure;
                    if (figure != null)
                        figure.Tag = m_type;
                }
                else
                {
                    figure = m_copyfigure;
                }

                if (figure != null)
                {
                    figure.SetBoundBoxes();

                    // Naming the figure after the assignment Id is what lets the relation below be
                    // keyed by m_msla.Id.
                    figure.UniqueName = m_msla.Id;
                    figure.Category = m_msla.Category;
                }

                // Main relation; every annotation created below adds its UniqueName here.
                var relation = new OneToOneRelation(figure.UniqueName);
                
                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));
                // Only the supplied figure needs a create action; in add mode the figure comes
                // from the group actions above.
                if (!mAddMode)
                {
                    var addFigureAction = new CreateFigureOnLayerAction(figure,
                    AppHelper.GetLayer(m_design, HarnessLayerType.Others),
                    m_design.Presentor.SelectionService);
                    actions.Add(addFigureAction);
                }
                // The view shows the figure at once while the list is being built, before any
                // action runs.
                m_design.Presentor.View.AddVisibleFigure(figure, 3);
                // Appends child assignment and fixing actions, one pair per id in
                // m_msla.ReferenceSegments.
                AddChildAssignments(actions);

                if (m_oliCheck)
                {
                    // Example: FitBox Left 10, Top 20 gives origin (7, 23); a GridStepX of 5 gives
                    // font size 3.
                    PointD origin = new PointD(figure.FitBox.Left - 3, figure.FitBox.Top + 3);
                    double fontsize = m_design.SheetInformation.GridStepX * 0.6;
                    TextFigure text = new TextFigure("오일 도포 할 것", origin, fontsize);
                    text.SetBoundBoxes();
                    text.FillColor = Color.White;
                    // Recorded straight into the figure container's action manager, so this text
                    // is not part of the returned list.
                    m_design.Presentor.FigureContainer.ActionManager.RecordAction(new CreateFigureAction(text, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService));

                }

                // addedPoint.Y sums the heights of annotations already placed, so each later one
                // is offset by that much more.
                var addedPoint = new PointD(0,0);
                // Part-number box; it stays a new empty Rectangle2D when there is no part number,
                // and later texts placed from an explicit point still use it.
                ZenbeNex.Kernel.IRectangle2D partnumberbb=new Rectangle2D();
                #region part number
                if (!string.IsNullOrEmpty(m_msla.PartNumber))
                {
                    var pannofigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                              ? AppHelper.CreatePartNumberFigure(m_design, m_inPoint, m_msla.PartNumber,m_type)
                                              : AnnoTextCreator.PartNumber(m_design, m_inPoint, m_msla.PartNumber);

                    pannofigure.Tag = m_type + pannofigure.Tag;
                    // Only with no explicit point: left edges are aligned and the text's top goes
                    // to the figure's bottom. Example: figure Left 10, Bottom 50, text Left 0, Top
                    // 0 moves by (10, 50), or (10, 46.5) in a connector design.
                    if (m_inPoint == new PointD())
                    {
                        double plusHeight = 0;
                            if (m_design.Category == DesignCategory.Connector.ToString())
                                plusHeight = -3.5;

                        var translatevector = new Vector2D(figure.FitBox.Left - pannofigure.FitBox.Left,
                                                           figure.FitBox.Bottom - pannofigure.FitBox.Top + plusHeight);
                        pannofigure.Move(translatevector);
                    }
                    m_design.Presentor.View.AddVisibleFigure(pannofigure, 5);
                    // Taken after the move so later texts can be placed from the part number's
                    // final position.
                    partnumberbb = pannofigure.FitBox;
                    actions.Add(new CreateFigureOnLayerAction(pannofigure, layer, m_design.Presentor.SelectionService));

                    var pannorelation = new OneToOneRelation(pannofigure.UniqueName) { ParentRelationId = m_msla.Id };
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, pannorelation));

                    relation.AddAnnotation(pannofigure.UniqueName);
                    addedPoint.Y += pannofigure.Height;
                }
                #endregion part number

                // Connector designs get a type label 0.15 left of the figure and 1 past its
                // bottom. Example: figure Left 10, Bottom 50, label Left 0, Top 0 moves by (9.85,
                // 51).
                if (m_design.Category == DesignCategory.Connector.ToString())
                {
                    TextFigure part = AnnoTextCreator.CreateTextFigure(m_design, new PointD(0, 0), m_type, HarnessTags.GrommetProtector, 0.56, "글림체", 0.6, Color.DodgerBlue);
                    var translatevector1 = new Vector2D(figure.FitBox.Left - part.FitBox.Left - 0.15, figure.FitBox.Bottom - part.FitBox.Top + 1);
                    part.Move(translatevector1);
                    

                    m_design.Presentor.View.AddVisibleFigure(part, 5);
                    actions.Add(new CreateFigureOnLayerAction(part, layer, m_design.Presentor.SelectionService));

                    var partnumberrelation = new OneToOneRelation(part.UniqueName) { ParentRelationId = m_msla.Id };
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, partnumberrelation));

                    relation.AddAnnotation(part.UniqueName);
                }
                #region description, reference segments
                if (m_design.Category != DesignCategory.Connector.ToString())
                {
                    if (!string.IsNullOrEmpty(m_msla.Description))
                    {
                        var discriptionFigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                                    ? AppHelper.CreateDescriptionFigure(m_design, new PointD(0, 0), m_msla.Description,m_type)
                                                    : AnnoTextCreator.Description(m_design, new PointD(0, 0), m_msla.Description);
                        discriptionFigure.Tag = m_type + "Description";
                        // Default point: below the figure, shifted by addedPoint.Y (figure Bottom
                        // 50 and a part number 4 high put the top at 46); otherwise directly under
                        // the part-number box.
                        var translatevector = m_inPoint == new PointD() ? new Vector2D(figure.FitBox.Left - discriptionFigure.FitBox.Left,
                                                    figure.FitBox.Bottom - (discriptionFigure.FitBox.Top + addedPoint.Y)) : new Vector2D(partnumberbb.Left - discriptionFigure.FitBox.Left,
                                                    partnumberbb.Bottom - discriptionFigure.FitBox.Top);

                        discriptionFigure.Move(translatevector);


                        m_design.Presentor.View.AddVisibleFigure(discriptionFigure, 5);
                        actions.Add(new CreateFigureOnLayerAction(discriptionFigure, layer, m_design.Presentor.SelectionService));

                        var discriptionRelation = new OneToOneRelation(discriptionFigure.UniqueName) { ParentRelationId = m_msla.Id };
                        actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, discriptionRelation));

                        relation.AddAnnotation(discriptionFigure.UniqueName);

                        addedPoint.Y += discriptionFigure.Height;
                    }

                    var segLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
                    // Replaces ReferenceSegments with the segments GetReferenceSegments finds for
                    // the figure on the segment layer; AddChildAssignments ran earlier with the
                    // list held before this.
                    m_msla.ReferenceSegments = AppHelper.GetReferenceSegments(figure, segLayer.Figures, false).Keys.ToList();
                }
                #endregion description, reference segments
                #region option
                if (!string.IsNullOrEmpty(m_msla.OptionExpression.Content))
                {
                    var optionFigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                               ? AppHelper.CreateOptionFigure(m_design, new PointD(0, 0),
                                                                              m_msla.OptionExpression.Content)
                                                   : AnnoTextCreator.Option(m_design, new PointD(0, 0),
                                                                            m_msla.OptionExpression.Content);
                    // Moves the option so its left edge sits 2 left of the part number's right
                    // edge and its bottom meets the part number's top.
                    var translatevector = new Vector2D(partnumberbb.Right - (optionFigure.FitBox.Left + 2),
                                                        partnumberbb.Top - optionFigure.FitBox.Bottom);
                    optionFigure.Move(translatevector);
                    // Stores the option text's name on the expression so the two stay linked.
                    m_msla.OptionExpression.AnnotationId = optionFigure.UniqueName;

                    m_design.Presentor.View.AddVisibleFigure(optionFigure, 5);
                    actions.Add(new CreateFigureOnLayerAction(optionFigure, layer, m_design.Presentor.SelectionService));

                    var optionRelation = new OneToOneRelation(optionFigure.UniqueName) { ParentRelationId = m_msla.Id };
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, optionRelation));

                    relation.AddAnnotation(optionFigure.UniqueName);
                }
                #endregion option
                #region sub part number
                if (m_msla.SubMaterials != null && m_msla.SubMaterials.Count > 0)
                {
                    foreach (string text in m_msla.SubMaterials)
                    {
                        var subpannofigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                                  ? AppHelper.CreateSubPartNumberFigure(m_design, new PointD(0, 0), text)
                                                  : AnnoTextCreator.SubPartNumber(m_design, new PointD(0, 0), text);
                        // With an explicit point the offset starts from the part-number box's Top
                        // less addedPoint.Y, unlike the description, which starts from its Bottom.
                        var translatevector = m_inPoint == new PointD() ? new Vector2D(figure.FitBox.Left - subpannofigure.FitBox.Left,
                                                    figure.FitBox.Bottom - (subpannofigure.FitBox.Top + addedPoint.Y)) : new Vector2D(partnumberbb.Left - subpannofigure.FitBox.Left,
                                                    partnumberbb.Top - (subpannofigure.FitBox.Top + addedPoint.Y));
                        subpannofigure.Move(translatevector);

                        m_design.Presentor.View.AddVisibleFigure(subpannofigure, 5);
                        actions.Add(new CreateFigureOnLayerAction(subpannofigure, layer, m_design.Presentor.SelectionService));

                        var subpannorelation = new OneToOneRelation(subpannofigure.UniqueName) { ParentRelationId = m_msla.Id };
                        actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, subpannorelation));

                        relation.AddAnnotation(subpannofigure.UniqueName);

                        addedPoint.Y += subpannofigure.Height;
                    }
                }
                #endregion sub part number
                #region oil
                // Keys are oil part numbers and values quantities; each pair yields a part-number
                // text and a quantity text.
                if (m_msla.OilDic.Count > 0)
                {
                    foreach (var pair in m_msla.OilDic)
                    {
                        string partnumber = pair.Key;
                        string qty = Convert.ToString(pair.Value);

                        var subpannofigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                                 ? AppHelper.CreateOilPartNumberFigure(m_design, new PointD(0, 0), partnumber)
                                                 : AnnoTextCreator.SubPartNumber(m_design, new PointD(0, 0), partnumber);
                        var translatevector = m_inPoint == new PointD() ? new Vector2D(figure.FitBox.Left - subpannofigure.FitBox.Left,
                                                    figure.FitBox.Bottom - (subpannofigure.FitBox.Top + addedPoint.Y)) : new Vector2D(partnumberbb.Left - subpannofigure.FitBox.Left,
                                                    partnumberbb.Top - (subpannofigure.FitBox.Top + addedPoint.Y));
                        subpannofigure.Move(translatevector);

                        m_design.Presentor.View.AddVisibleFigure(subpannofigure, 5);
                        actions.Add(new CreateFigureOnLayerAction(subpannofigure, layer, m_design.Presentor.SelectionService));

                        var subpannorelation = new OneToOneRelation(subpannofigure.UniqueName) { ParentRelationId = m_msla.Id };
                        actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, subpannorelation));

                        relation.AddAnnotation(subpannofigure.UniqueName);

                        var subqtyfigure = m_design.Category.Equals(DesignCategory.Connector.ToString())
                                                   ? AppHelper.CreateQtyFigure(m_design, new PointD(0, 0), qty)
                                                   : AnnoTextCreator.QTY(m_design, new PointD(0, 0), qty);
                        // Puts the quantity just right of its part number, with bottom edges
                        // aligned.
                        var translatevector2 = new Vector2D(subpannofigure.FitBox.Right - subqtyfigure.FitBox.Left,
                                                            subpannofigure.FitBox.Bottom - subqtyfigure.FitBox.Bottom);
                        subqtyfigure.Move(translatevector2);

                        m_design.Presentor.View.AddVisibleFigure(subqtyfigure, 5);
                        // Connector quantities are created straight in the figure container with
                        // no layer, relation or annotation entry; other designs treat them like
                        // the other texts.
                        if (m_design.Category.Equals(DesignCategory.Connector.ToString()))
                            actions.Add(new CreateFigureAction(subqtyfigure, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService));
                        else
                        {
                            actions.Add(new CreateFigureOnLayerAction(subqtyfigure, layer, m_design.Presentor.SelectionService));
                            var subqtyrelation = new OneToOneRelation(subqtyfigure.UniqueName) { ParentRelationId = m_msla.Id };
                            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, subqtyrelation));
                            relation.AddAnnotation(subqtyfigure.UniqueName);
                        }
                        // Only the part number's height is added, since the quantity shares its
                        // row.
                        addedPoint.Y += subpannofigure.Height;
                    }
                }
                #endregion

                return actions;
            }
        }
        /// <summary>
        /// For each reference segment, queues a child assignment and a fixing that attaches it to
        /// that segment.
        /// </summary>
        private void AddChildAssignments(List<AbstractAction> executionItems)
        {
            foreach (string segmentId in m_msla.ReferenceSegments)
            {
                ChildMultiSegmentLocationAssignment childAssignment =
                    CreateChildAssignment(m_msla.Id, m_msla.Category);
                if (childAssignment != null)
                {
                    executionItems.Add(new CreatePartAssignmentAction(m_design, childAssignment));

                    var segment = m_design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Segment>(segmentId);
                    var childfixaction = new AddFixingOnTopologyAction(segment, new AssignmentInfo(childAssignment.Id, childAssignment.Category));
                    executionItems.Add(childfixaction);
                }
            }
        }
        /// <summary>
        /// Maps the parent category to a child type; any other category returns null and
        /// AddChildAssignments skips that segment.
        /// </summary>
        private ChildMultiSegmentLocationAssignment CreateChildAssignment(string parentAssignmentId, int partType)
        {
            switch (partType)
            {
                case GrommetCategory:
                    return new ChildGrommetAssignment(parentAssignmentId);
                case ProtectorCategory:
                    return new ChildProtectionAssignment(parentAssignmentId);
            }
            return null;
        }
    }
}
