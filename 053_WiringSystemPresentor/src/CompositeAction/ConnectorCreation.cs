/*
 * Builds, on each read of ExecutionItems, the ordered list of actions that places a new connector
 * on a harness drawing. Slot figures are merged into the connector figures to form one compound
 * figure, whose unique name is the id of a new connector assignment filled from the UI info. Slot
 * and cavity assignments, each cavity with a contact point, come from the slot and cavity figures.
 * Text annotations and optional extra part assignments are then linked to the compound, and the
 * compound is tied to a topology node. Model changes go into the returned list as actions, but the
 * getter itself edits the passed figures and lists directly, setting names, categories, bounds and
 * list contents.
 */
using System;
using System.Collections.Generic;
using Lemonade.Core.Action;
using System.Windows.Forms;
using ZenbeNex.Command;
using WiringSystem.Presentor.SingleAction;
using GuiLabs.Undo;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Parts;
using ZenbeNex;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
using Lemonade.Mathmatics;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Gui.FBD_UI;
using System.Drawing;
// using Lemonade.Relation; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 커넥터를 생성하는 액션
    /// </summary>
    public class ConnectorCreation : CompositeAction
    {
        #region 전역변수
        /// <summary>
        /// Category codes stamped on the compound connector figure and its connector assignment, on
        /// slot and cavity assignments and cavity figures, and on the molding arrow image; other
        /// code can tell these objects apart by these values.
        /// </summary>
        private const int ConnectorCategory = -9998;
        private const int SlotCategory = -9996;
        private const int CavityCategory = -9995;
        private const int MoldingArrowCategory = -89;

        /// <summary>
        /// Receives the caller's list in the constructor; the getter appends every slot figure to
        /// it, so the caller's list grows too.
        /// </summary>
        List<ZenbeNex.IFigure> m_connFigures = new List<ZenbeNex.IFigure>();
        /// <summary>
        /// Slot figures whose FitBox bounds decide which cavity figures belong to which slot; they
        /// also end up inside the compound figure.
        /// </summary>
        List<ZenbeNex.IFigure> m_slotFigures = new List<ZenbeNex.IFigure>();
        /// <summary>
        /// Cavity figures, each expected to be a TextFigure because its Text becomes the cavity
        /// name; the getter overwrites their Category and UniqueName.
        /// </summary>
        List<ZenbeNex.IFigure> m_cavityFigures = new List<ZenbeNex.IFigure>();
        /// <summary>
        /// UI data the getter reads for part numbers, names, option text and color, sub materials
        /// and the optional feature flags.
        /// </summary>
        private FBDConnectorUIInfo m_fci;
        /// <summary>
        /// Unique name of the topology node the connector is placed on; it is looked up in the
        /// document topologies and is the second end of the connector-node relation.
        /// </summary>
        private string m_nodeFuniqName;
        /// <summary>
        /// Stored as the Tag of the compound connector figure.
        /// </summary>
        private string _connTag;
        #endregion


        /// <summary>
        /// Only stores references; the lists are assigned, not copied, so the getter's changes to
        /// them are seen by the caller.
        /// </summary>
        public ConnectorCreation(IHarnessDesign design, FBDConnectorUIInfo fci, List<ZenbeNex.IFigure> connFigures, List<ZenbeNex.IFigure> slotfigures, List<ZenbeNex.IFigure> cavityFigures, string nodeid,string connTag)
            : base(design)
        {
            this.m_fci = fci;
            this.m_nodeFuniqName = nodeid;
            this.m_connFigures = connFigures;
            this.m_slotFigures = slotfigures;
            this.m_cavityFigures = cavityFigures;
            this._connTag = connTag;
        }

        /// <summary>
        /// Builds a new list on every read; nothing here checks whether it was read before.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // The compound connector and the extra feature compounds go on the Others layer;
                // cavity figures and the text annotations go on the Annotation layer.
                ILayer otherLayer = AppHelper.GetLayer(this.m_design, HarnessLayerType.Others);
                ILayer annotationLayer = AppHelper.GetLayer(this.m_design, HarnessLayerType.Annotation);

                CompoundFigure c;
                List<AbstractAction> resultList = new List<AbstractAction>();

                #region Default Assignment
                // The connector assignment whose Id becomes the compound's UniqueName, the key
                // that the cavity, annotation, node and feature relations point to. The
                // OptionExpression block is a nested initializer, setting Content and ColorArgb on
                // the object the property already holds rather than creating a new one. Slot ids
                // are added to SlotAssignments below, before the assignment's own creation action
                // is built.
                ConnectorAssignment bom = new ConnectorAssignment
                {
                    InternalNumber = m_fci.ConnDBInfo.InternalNumber,
                    ManufactureNumber = m_fci.ConnDBInfo.ManufacturerNumber,
                    SeriesName = m_fci.SeriesName,
                    Name = m_fci.LocationName,
                    OptionExpression = {
                        Content = m_fci.Option,
                        ColorArgb = m_fci.OptionColor.ToArgb ()
                    },
                    PartId = m_fci.ConnDBInfo.Id,
                    Category = ConnectorCategory
                };
                #endregion

                #region CompoundFigure 붙이기
                // Slot figures become part of the compound, yet the same figures are still used
                // below to build slot assignments and to test cavity positions.
                foreach (IFigure figure in m_slotFigures)
                {
                    m_connFigures.Add(figure);
                }

                // Giving the compound the connector assignment's Id lets figure and assignment
                // share one identifier. Bounds are set here because c.FitBox is read later to
                // place the molding arrow and the faulty assembly prevention figure.
                c = new CompoundFigure(this.m_connFigures) { Category = ConnectorCategory, UniqueName = bom.Id, Tag = this._connTag };
                c.SetBoundBoxes();
                #endregion

                // Created now, but its action is added only after all annotation names have been
                // attached to it further down.
                var connNodeRelation = new OneToOneRelation(c.UniqueName, m_nodeFuniqName, "");
                // Collects the new unique names of cavity figures matched to some slot; the second
                // pass uses it to find cavities no slot contains.
                List<string> connectorAnnotation = new List<string>();
                #region 2개
                // Three cases follow: with slots, each cavity is grouped by its position; with no
                // slots, a single new slot takes every cavity.
                if (m_slotFigures != null)
                {
                    #region 1개 이상
                    if (m_slotFigures.Count > 0)
                    {
                        #region Slot 하고 Cavity는 모두 연결되어있음
                        // For each slot, every cavity figure is tested against that slot's box.
                        foreach (IFigure slotFigure in m_slotFigures)
                        {
                            #region warning
                            // The slot's box edges are read once per slot and reused for all
                            // cavity tests.
                            double slotFigureLeft = slotFigure.FitBox.Left;
                            double slotFigureRight = slotFigure.FitBox.Right;
                            double slotFigureTop = slotFigure.FitBox.Top;
                            double slotFigureBottom = slotFigure.FitBox.Bottom;
                            #endregion

                            // In this path the slot assignment takes the slot figure's UniqueName
                            // as its Id, so figure and assignment share an id.
                            SlotAssignment slot = new SlotAssignment
                            {
                                Id = slotFigure.UniqueName,
                                Category = SlotCategory
                            };
                            CreateConnectivityModelAction resultAction1 = new CreateConnectivityModelAction(m_design, slot);
                            resultList.Add(resultAction1);
                            bom.SlotAssignments.Add(slot.Id);

                            foreach (IFigure cavityFigure in m_cavityFigures)
                            {
                                bool inBoard = false;
                                // Refreshes the cavity text figure's boxes through the view
                                // handler before its FitBox center is read.
                                FigureItemUtil.SetTextBoundBoxes(cavityFigure, this.m_design.Presentor.View.ViewHandler);
                                // Tests the cavity's center point against the slot box, passed as
                                // left, right, top, bottom. Example: slot box 0 to 10 across and 0
                                // to 5 down, cavity center (4, 2), so the cavity is placed in this
                                // slot.
                                inBoard = GeometryUtil.IsPointInRectangle(cavityFigure.FitBox.CenterX, cavityFigure.FitBox.CenterY, slotFigureLeft, slotFigureRight, slotFigureTop, slotFigureBottom);
                                if (inBoard)
                                {
                                    // Each cavity gets its own new contact point; its Id is stored
                                    // on the cavity, and the contact point's creation action is
                                    // appended after the cavity's.
                                    ContactPoint contactPoint = new ContactPoint();
                                    
                                    // The as-cast yields null for a figure that is not a
                                    // TextFigure, and reading Text then throws a
                                    // NullReferenceException.
                                    CavityAssignment cavity = new CavityAssignment
                                                          {
                                                              Name = (cavityFigure as TextFigure).Text,
                                                              ContactPoint = contactPoint.Id,
                                                              ParentSlotAssignment = slot.Id,
                                                              Category = CavityCategory
                                                          };

                                    // Links the cavity id into the slot, in the same way the slot
                                    // id was linked into the connector assignment.
                                    slot.CavityAssignments.Add(cavity.Id);
                                    // The cavity figure takes the cavity assignment's Id as its
                                    // UniqueName, so the relation below and the later Contains
                                    // checks use this new name.
                                    cavityFigure.SetBoundBoxes();
                                    cavityFigure.Category = CavityCategory;
                                    cavityFigure.UniqueName = cavity.Id;
                                    CreateConnectivityModelAction resultAction2 = new CreateConnectivityModelAction(m_design, cavity);
                                    resultList.Add(resultAction2);
                                    // Cavity figures are placed on the annotation layer as
                                    // separate figures, not inside the compound.
                                    CreateFigureOnLayerAction cavityFigureAction = new CreateFigureOnLayerAction(cavityFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                                    resultList.Add(cavityFigureAction);

                                    // Ties the cavity figure to the compound connector figure.
                                    OneToOneRelation cavityCompundRelation = new OneToOneRelation(cavityFigure.UniqueName, c.UniqueName, "");
                                    resultList.Add(new CreateOneToOneRelation(this.m_design.RelationContainer, cavityCompundRelation));

                                    CreateConnectivityModelAction action2 = new CreateConnectivityModelAction(this.m_design, contactPoint);
                                    resultList.Add(action2);
                                    // The Contains check keeps a cavity that falls inside more
                                    // than one slot from being listed twice; such a cavity still
                                    // gets a cavity assignment for each slot it falls in.
                                    if (!connectorAnnotation.Contains(cavityFigure.UniqueName))
                                        connectorAnnotation.Add(cavityFigure.UniqueName);
                                }
                            }
                        }
                        #endregion

                        #region cavity 중에 slot에 매핑이 안된것을 체크
                        // Every cavity that matched no slot gets its own new slot. Example: 2
                        // slots and 5 cavities with 3 inside slots gives 2 extra slots, so the
                        // connector assignment lists 4 slot ids.
                        foreach (IFigure cavityFigure in m_cavityFigures)
                        {
                            // Matched cavities were renamed to their cavity ids, so this compares
                            // against the new names stored in connectorAnnotation.
                            if (!connectorAnnotation.Contains(cavityFigure.UniqueName))
                            {
                                // No Id is set here, so the slot keeps its assignment's own Id
                                // instead of a figure name.
                                SlotAssignment slot = new SlotAssignment
                                {
                                        Category = SlotCategory
                                };
                                bom.SlotAssignments.Add(slot.Id);
                                CreateConnectivityModelAction resultAction1 = new CreateConnectivityModelAction(m_design, slot);
                                resultList.Add(resultAction1);

                                ContactPoint contactPoint = new ContactPoint();
                                
                                CavityAssignment cavity = new CavityAssignment
                                {
                                    Name = (cavityFigure as TextFigure).Text,
                                    ContactPoint = contactPoint.Id,
                                    ParentSlotAssignment = slot.Id,
                                    Category = CavityCategory
                                };

                                slot.CavityAssignments.Add(cavity.Id);
                                // Same steps as the matched path, but the figure is not added to
                                // connectorAnnotation and its text boxes are not refreshed through
                                // the view handler first.
                                cavityFigure.SetBoundBoxes();
                                cavityFigure.Category = CavityCategory;
                                cavityFigure.UniqueName = cavity.Id;
                                CreateConnectivityModelAction resultAction2 = new CreateConnectivityModelAction(m_design, cavity);
                                resultList.Add(resultAction2);
                                CreateFigureOnLayerAction cavityFigureAction = new CreateFigureOnLayerAction(cavityFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                                resultList.Add(cavityFigureAction);

                                OneToOneRelation cavityCompundRelation = new OneToOneRelation(cavityFigure.UniqueName, c.UniqueName, "");
                                resultList.Add(new CreateOneToOneRelation(this.m_design.RelationContainer, cavityCompundRelation));

                                CreateConnectivityModelAction action2 = new CreateConnectivityModelAction(this.m_design, contactPoint);
                                resultList.Add(action2);
                            }
                        }
                        #endregion
                    }
                    else if (m_slotFigures.Count == 0)
                    {
                        #region 1개
                        // With no slot figures, one new slot holds every cavity, and no cavity
                        // position is tested.
                        SlotAssignment slot = new SlotAssignment
                        {
                            Category = SlotCategory
                        };
                        bom.SlotAssignments.Add(slot.Id);
                        CreateConnectivityModelAction resultAction1 = new CreateConnectivityModelAction(m_design, slot);
                        resultList.Add(resultAction1);
                        foreach (IFigure cavityFigure in m_cavityFigures)
                        {
                            ContactPoint contactPoint = new ContactPoint();
                            
                            CavityAssignment cavity = new CavityAssignment
                                                    {
                                                        Name = (cavityFigure as TextFigure).Text,
                                                        ContactPoint = contactPoint.Id,
                                                        ParentSlotAssignment = slot.Id,
                                                        Category = CavityCategory
                                                    };

                            slot.CavityAssignments.Add(cavity.Id);
                            cavityFigure.SetBoundBoxes();
                            cavityFigure.Category = CavityCategory;
                            cavityFigure.UniqueName = cavity.Id;
                            CreateConnectivityModelAction resultAction2 = new CreateConnectivityModelAction(m_design, cavity);
                            resultList.Add(resultAction2);
                            CreateFigureOnLayerAction cavityFigureAction = new CreateFigureOnLayerAction(cavityFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                            resultList.Add(cavityFigureAction);

                            OneToOneRelation cavityCompundRelation = new OneToOneRelation(cavityFigure.UniqueName, c.UniqueName, "");
                            resultList.Add(new CreateOneToOneRelation(this.m_design.RelationContainer, cavityCompundRelation));

                            CreateConnectivityModelAction action2 = new CreateConnectivityModelAction(this.m_design, contactPoint);
                            resultList.Add(action2);
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
                // These stay null when the matching text is empty; the non-null ones are attached
                // to the connector-node relation further down.
                IFigure locationFigure = null, internalNumberFigure = null, manuFacturerNumberFigure = null, seriesNameFigure = null, optioncolorFigure = null;
                #region 도면에 Location Figure 붙이기
                if (!String.IsNullOrEmpty(m_fci.LocationName))
                    {
                        // Each annotation below follows one pattern: a text figure made for the
                        // compound, placed on the annotation layer, and related one-to-one to the
                        // compound.
                        locationFigure = FBDHelper.CreateTextFigure(this.m_design, c, HarnessTags.Location, m_fci.LocationName, Color.FromArgb (255, 0, 255, 0), 0.48, 1.0);
                        CreateFigureOnLayerAction resultActionLocationFigure = new CreateFigureOnLayerAction(locationFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                        resultList.Add(resultActionLocationFigure);
                        var Relation = new OneToOneRelation(locationFigure.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation resultRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, Relation);
                        resultList.Add(resultRelation);
                    }
                #endregion

                #region 도면에 SeriesName Figure 붙이기
                if (!String.IsNullOrEmpty(m_fci.SeriesName))
                    {
                        seriesNameFigure = FBDHelper.CreateTextFigure(this.m_design, c, HarnessTags.SeriesName, m_fci.SeriesName, Color.White, 0.384, 0.67);
                        CreateFigureOnLayerAction resultActionInternalNumberFigure = new CreateFigureOnLayerAction(seriesNameFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                        resultList.Add(resultActionInternalNumberFigure);
                        var Relation = new OneToOneRelation(seriesNameFigure.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation resultRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, Relation);
                        resultList.Add(resultRelation);
                    }
                #endregion

                #region 도면에 InternalNumber Figure 붙이기
                // ConnDBInfo must be non-null; it was already read while building the connector
                // assignment.
                if (!String.IsNullOrEmpty(m_fci.ConnDBInfo.InternalNumber))
                    {
                        internalNumberFigure = FBDHelper.CreateTextFigure(this.m_design, c, HarnessTags.InternalNumber, m_fci.ConnDBInfo.InternalNumber, Color.Blue, 0.384, 0.36);
                        CreateFigureOnLayerAction resultActionInternalNumberFigure = new CreateFigureOnLayerAction(internalNumberFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                        resultList.Add(resultActionInternalNumberFigure);
                        var Relation = new OneToOneRelation(internalNumberFigure.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation resultRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, Relation);
                        resultList.Add(resultRelation);
                    }
                #endregion

                #region 도면에 ManuFacturerNumber Figure 붙이기
                if (!String.IsNullOrEmpty(m_fci.ConnDBInfo.ManufacturerNumber))
                    {
                        manuFacturerNumberFigure = FBDHelper.CreateTextFigure(this.m_design, c, HarnessTags.ManufactureNumber, m_fci.ConnDBInfo.ManufacturerNumber, Color.BlueViolet, 0.384, 0.06);
                        CreateFigureOnLayerAction resultActionManufactureNumberFigure = new CreateFigureOnLayerAction(manuFacturerNumberFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                        resultList.Add(resultActionManufactureNumberFigure);
                        var Relation = new OneToOneRelation(manuFacturerNumberFigure.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation resultRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, Relation);
                        resultList.Add(resultRelation);
                    }
                #endregion

                #region 도면에 OptionColor Figure 붙이기
                // The option annotation uses its own helper, which takes the option color.
                if (!String.IsNullOrEmpty(m_fci.Option))
                    {
                        optioncolorFigure = FBDHelper.CreateConnectorOptionTextFigure(this.m_design, c, m_fci.Option, m_fci.OptionColor);
                        CreateFigureOnLayerAction resultActionOptionColorFigure = new CreateFigureOnLayerAction(optioncolorFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                        resultList.Add(resultActionOptionColorFigure);
                        var Relation = new OneToOneRelation(optioncolorFigure.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation resultRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, Relation);
                        resultList.Add(resultRelation);
                    }
                #endregion

                // Unique names of the sub material figures, attached together to the
                // connector-node relation further down.
                List<string> subMaterialFigures = new List<string>();
                #region 도면에 SubMatFigure 붙이기
                // SubMaterialInfos must be non-null because Count is read without a check.
                if (m_fci.SubMaterialInfos.Count != 0)
                {
                    double offsetY;
                    #region 도면에 SubMaterial TextFigure를 붙이고, Association 붙임.
                    // Same object as bom, so each sub material assignment is associated with the
                    // connector assignment.
                    ConnectorAssignment connAssign = bom;
                    for (int i = 0; i < m_fci.SubMaterialInfos.Count; i++)
                        {
                            List<ZenbeNex.IFigure> compositeList = new List<IFigure>();
                            // Each sub material gets a default assignment whose Id is the sub
                            // material figure's UniqueName, linking figure and assignment.
                            DefaultAssignment da = new DefaultAssignment();

                            // Each entry gets an offset 3 units more negative than the one before:
                            // i = 0, 1, 2 gives 0, -3, -6, passed to the helper that builds the
                            // figure.
                            offsetY = i * (-3);
                            var subFigure = FBDHelper.CreateConnectorSubMatTextFigure(this.m_design, c, this.m_fci.SubMaterialInfos[i], offsetY);
                            subMaterialFigures.Add(subFigure.UniqueName);
                            CreateFigureOnLayerAction subFigureAction = new CreateFigureOnLayerAction(subFigure, annotationLayer,this.m_design.Presentor.SelectionService);
                            resultList.Add(subFigureAction);
                            OneToOneRelation subFigureCompundRelation = new OneToOneRelation(subFigure.UniqueName, c.UniqueName, "");
                            CreateOneToOneRelation subCompoundRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, subFigureCompundRelation);
                            resultList.Add(subCompoundRelation);


                            var assignments = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                            int count = assignments.Count + 1;
                            da.Id = subFigure.UniqueName;
                            da.InternalNumber = this.m_fci.SubMaterialInfos[i].InternalNumber;
                            // Type is stored upper-cased with the current culture's rules, and a
                            // null Type throws here.
                            da.Type = this.m_fci.SubMaterialInfos[i].Type.ToUpper();
                            // Category comes from the new DefaultAssignment's own value.
                            AssignmentInfo ainfo = new AssignmentInfo(da.Id, da.Category, da);
                            // Associates this sub material assignment with the connector
                            // assignment.
                            resultList.Add(new AddAssociatePartAction(connAssign, ainfo));
                            // An option text is added only for sub materials with a non-empty
                            // Option, and only when the helper returns a figure.
                            if (!String.IsNullOrEmpty(this.m_fci.SubMaterialInfos[i].Option))
                            {
                                if (subFigure != null)
                                {
                                    var optionFigure = FBDHelper.CreateSubMatOptionTextFigure(this.m_design, subFigure, this.m_fci.SubMaterialInfos[i].Option, this.m_fci.SubMaterialInfos[i].Color);
                                    if (optionFigure != null)
                                    {
                                        CreateFigureOnLayerAction optionFigureCreationAction = new CreateFigureOnLayerAction(optionFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                                        resultList.Add(optionFigureCreationAction);

                                        // This relation targets the sub material figure, not the
                                        // compound, so the chain runs option, then sub material,
                                        // then compound.
                                        OneToOneRelation optionFigureRelation = new OneToOneRelation(optionFigure.UniqueName, subFigure.UniqueName, "");
                                        CreateOneToOneRelation optionRelation = new CreateOneToOneRelation(this.m_design.RelationContainer, optionFigureRelation);
                                        resultList.Add(optionRelation);
                                    }
                                }
                            }
                        }
                    #endregion
                    }
                #endregion

                // May return null; then only the fixing action below is skipped, while the
                // connector-node relation still names this node.
                var node = m_design.Document.Topologies.FindItem<Node>(m_nodeFuniqName);
               
                // Registers the connector assignment; by now its slot id list is fully filled.
                CreatePartAssignmentAction action0 = new CreatePartAssignmentAction(m_design, bom);
                resultList.Add(action0);

                // The compound connector figure itself goes on the Others layer.
                CreateFigureOnLayerAction action3 = new CreateFigureOnLayerAction(c, otherLayer, this.m_design.Presentor.SelectionService);
                resultList.Add(action3);

                // The action is built before the annotation names are added, but it holds the same
                // relation object and is appended only after them.
                CreateOneToOneRelation action4 = new CreateOneToOneRelation(this.m_design.RelationContainer, connNodeRelation);
                if (locationFigure != null)
                {
                    connNodeRelation.AddAnnotation(locationFigure.UniqueName);
                }
                if (internalNumberFigure != null)
                {
                    connNodeRelation.AddAnnotation(internalNumberFigure.UniqueName);
                }
                if (manuFacturerNumberFigure != null)
                {
                    connNodeRelation.AddAnnotation(manuFacturerNumberFigure.UniqueName);
                }
                if (seriesNameFigure != null)
                {
                    connNodeRelation.AddAnnotation(seriesNameFigure.UniqueName);
                }

                if (optioncolorFigure != null)
                {
                    connNodeRelation.AddAnnotation(optioncolorFigure.UniqueName);
                }
                // Sub material figure names are attached as one batch, and only when there are
                // any.
                if (subMaterialFigures.Count != 0)
                    connNodeRelation.AddAnnotations(subMaterialFigures);

                resultList.Add(action4);

                #region 노드에 커넥터 표시가 남도록.
                // Leaves a fixing on the node that refers to the compound's name and category and
                // to the connector assignment.
                if (node != null)
                {
                    AddFixingOnTopologyAction action5 = new AddFixingOnTopologyAction(node, new WiringSystem.Model.PartAssignments.AssignmentInfo(c.UniqueName, c.Category, bom));
                    resultList.Add(action5);
                }
                #endregion


                #region Molding Direction 있으면 금형 Direction을 만들어줬다. 

                // Stays empty unless a molding direction is given; then it holds that direction
                // text.
                string partInternalNumber = "";

                // A non-empty SecondItem triggers the molding direction block; FirstItem is the
                // image resource id. The arrow image is added only when the image loads, but the
                // text and assignment are added either way.
                if (!String.IsNullOrEmpty(m_fci.LRUpDownImageidList.SecondItem))
                    {
                        /// 성형 Arrow 넣은부분
                        var imgpos = FBDHelper.GetImage(m_fci.LRUpDownImageidList.FirstItem);
                        if (imgpos != null)
                        {
                            // Placed to the right of the compound: with FitBox.Right 100 and
                            // CenterY 50, the arguments become 105 and 48.
                            ImageFigure image1 = new ImageFigure(imgpos, "", imgpos.Width, imgpos.Height, c.FitBox.Right + 5, c.FitBox.CenterY - 2, 25, 30);
                            image1.SetBoundBoxes();
                            image1.ImgResourceID = m_fci.LRUpDownImageidList.FirstItem; //이미지 리소스 넣어놈
                            // Tag joins the internal number and the direction text with an
                            // underscore, e.g. "A1" and "L" give "A1_L".
                            image1.Tag = m_fci.ConnDBInfo.InternalNumber + "_" + m_fci.LRUpDownImageidList.SecondItem;
                            image1.Category = MoldingArrowCategory;
                            // Unlike the other figures, the image is added to the presentor's
                            // figure container directly instead of to a layer.
                            CreateFigureAction action6 = new CreateFigureAction(image1, m_design.Presentor.FigureContainer, this.m_design.Presentor.SelectionService, -1);
                            resultList.Add(action6);
                            OneToOneRelation action7 = new OneToOneRelation(image1.UniqueName, c.UniqueName, "");
                            // The only relation here given a ParentRelationId, set to the
                            // compound's name.
                            action7.ParentRelationId = c.UniqueName;
                            CreateOneToOneRelation action8 = new CreateOneToOneRelation(m_design.RelationContainer, action7);
                            resultList.Add(action8);
                        }

                        partInternalNumber = m_fci.LRUpDownImageidList.SecondItem; ///도면에 Molding Direction 붙이기

                        List<IFigure> compositeList2 = new List<IFigure>();
                        DefaultAssignment da2 = new DefaultAssignment();

                        // The label is the direction text followed by a fixed suffix, tagged
                        // "ConnectorAnnotation" and wrapped alone in a compound figure below.
                        TextFigure tfMlgDir = FBDHelper.ConnectorAnnotationTextFigure(m_design, c, m_fci.LRUpDownImageidList.SecondItem + "성형", Color.Red, 0.6, 0.6);
                        tfMlgDir.Tag = "ConnectorAnnotation";
                        compositeList2.Add(tfMlgDir);

                        // The wrapper takes the new default assignment's category and the text
                        // figure's UniqueName, so wrapper, text, relation and assignment share one
                        // id.
                        var compFigMoldDir = new CompoundFigure(compositeList2);
                        compFigMoldDir.Category = da2.Category;
                        compFigMoldDir.SetBoundBoxes();
                        compFigMoldDir.UniqueName = tfMlgDir.UniqueName;
                        CreateFigureOnLayerAction compFigMoldDirActi = new CreateFigureOnLayerAction(compFigMoldDir, otherLayer, this.m_design.Presentor.SelectionService);

                        OneToOneRelation compFigMoldDirRelation = new OneToOneRelation(tfMlgDir.UniqueName, c.UniqueName, "");
                        
                        CreateOneToOneRelation compFigMoldDirRelationAct = new CreateOneToOneRelation(this.m_design.RelationContainer,compFigMoldDirRelation);

                        if (compFigMoldDirActi != null)
                            resultList.Add(compFigMoldDirActi);

                        if (compFigMoldDirRelationAct != null)
                            resultList.Add(compFigMoldDirRelationAct);


                        // The assignment records the direction text as its InternalNumber and is
                        // associated with the connector assignment.
                        da2.Id = compFigMoldDir.UniqueName;
                        da2.InternalNumber = partInternalNumber;
                        da2.Type = HarnessTags.MOLDINGDIRECTION;
                        var assignMnts = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int count2 = assignMnts.Count + 1;
                        AssignmentInfo ainfo2 = new AssignmentInfo(da2.Id, da2.Category, da2);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo2));
                    }
                #endregion

                #region Withdraw Direction
                // Same pattern as molding direction with a fixed label and no image: a wrapped
                // text figure on the Others layer, a relation to the compound and an associated
                // default assignment with no InternalNumber.
                if (m_fci.WithdrawDirectionCheck)
                    {

                        List<IFigure> compositeList4 = new List<IFigure>();
                        DefaultAssignment da4 = new DefaultAssignment();

                        string partInternalNumber2 = "WIRE인출방향";

                        TextFigure tfWithdrawNumber = FBDHelper.ConnectorAnnotationTextFigure(m_design, c, partInternalNumber2, Color.Red, 0.384, 0.6);
                        compositeList4.Add(tfWithdrawNumber);

                        var compFigWithrawDir = new CompoundFigure(compositeList4);
                        compFigWithrawDir.Category = da4.Category;
                        compFigWithrawDir.SetBoundBoxes();
                        compFigWithrawDir.UniqueName = tfWithdrawNumber.UniqueName;
                        CreateFigureOnLayerAction action14 = new CreateFigureOnLayerAction(compFigWithrawDir, otherLayer, this.m_design.Presentor.SelectionService);

                        OneToOneRelation action15 = new OneToOneRelation(tfWithdrawNumber.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation action16 = new CreateOneToOneRelation(this.m_design.RelationContainer, action15);

                        if (action14 != null)
                            resultList.Add(action14);

                        if (action16 != null)
                            resultList.Add(action16);


                        da4.Id = compFigWithrawDir.UniqueName;
                        da4.Type = HarnessTags.WIREDIRECTION;
                        var assignMnts = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int count2 = assignMnts.Count + 1;
                        AssignmentInfo ainfo2 = new AssignmentInfo(da4.Id, da4.Category, da4);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo2));
                    }
                #endregion

                #region TaP Terminal
                // Same wrapped-text pattern, with a fixed label in violet and the tap terminal
                // type.
                if (m_fci.TapTerminalCheck)
                    {
                        List<IFigure> compositeList = new List<IFigure>();
                        DefaultAssignment da = new DefaultAssignment();

                        TextFigure tfTapTerminalNumber = FBDHelper.ConnectorAnnotationTextFigure(m_design, c, "025TAP단자상대매칭커넥터적용", Color.Violet, 0.384, 0.6);
                        compositeList.Add(tfTapTerminalNumber);

                        var compFigTapTerminal = new CompoundFigure(compositeList);
                        compFigTapTerminal.Category = da.Category;
                        compFigTapTerminal.SetBoundBoxes();
                        compFigTapTerminal.UniqueName = tfTapTerminalNumber.UniqueName;
                        CreateFigureOnLayerAction action11 = new CreateFigureOnLayerAction(compFigTapTerminal, otherLayer, this.m_design.Presentor.SelectionService);

                        OneToOneRelation action12 = new OneToOneRelation(tfTapTerminalNumber.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation action13 = new CreateOneToOneRelation(this.m_design.RelationContainer, action12);

                        if (action11 != null)
                            resultList.Add(action11);

                        if (action13 != null)
                            resultList.Add(action13);

                        da.Id = compFigTapTerminal.UniqueName;
                        da.Type = HarnessTags.TAPTERMINAL025;
                        var assignMnts = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int count2 = assignMnts.Count + 1;
                        AssignmentInfo ainfo2 = new AssignmentInfo(da.Id, da.Category, da);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo2));
                    }
                #endregion

                #region FaultyAssemblyPrevention
                // Same wrapped pattern, but the figure comes ready-made from a helper and is moved
                // next to the compound first.
                if (m_fci.FaultyAssemblyPreventionCheck)
                    {
                        List<IFigure> compositeList = new List<IFigure>();
                        DefaultAssignment da = new DefaultAssignment();
                        var figFaultyAssemblyPrevention = FBDHelper.GetFaultyAssemblyPreventionFigure();
                        compositeList.Add(figFaultyAssemblyPrevention);

                        // Shifts the figure so its right edge sits 3 units left of the compound
                        // and its bottom 10 units past the compound's top. Example: compound Left
                        // 50 and Top 40, figure Right 20 and Bottom 15, gives a shift of (27, 35),
                        // putting the right edge at 47 and the bottom at 50.
                        figFaultyAssemblyPrevention.Move(new Vector2D(c.FitBox.Left - figFaultyAssemblyPrevention.FitBox.Right - 3, c.FitBox.Top - figFaultyAssemblyPrevention.FitBox.Bottom + 10));
                        // Bounds are refreshed after the move so the wrapper computes its own
                        // bounds from the new position.
                        figFaultyAssemblyPrevention.SetBoundBoxes();

                        var compFigWithrawDir = new CompoundFigure(compositeList);
                        compFigWithrawDir.Category = da.Category;
                        compFigWithrawDir.SetBoundBoxes();
                        compFigWithrawDir.UniqueName = figFaultyAssemblyPrevention.UniqueName;
                        CreateFigureOnLayerAction action14 = new CreateFigureOnLayerAction(compFigWithrawDir, otherLayer, this.m_design.Presentor.SelectionService);

                        OneToOneRelation action15 = new OneToOneRelation(figFaultyAssemblyPrevention.UniqueName, c.UniqueName, "");
                        CreateOneToOneRelation action16 = new CreateOneToOneRelation(this.m_design.RelationContainer, action15);

                        if (action14 != null)
                            resultList.Add(action14);

                        if (action16 != null)
                            resultList.Add(action16);


                        da.Id = compFigWithrawDir.UniqueName;
                        da.Type = HarnessTags.FAULTYASSEMBLYPREVENTION;
                        var assignMnts = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int count2 = assignMnts.Count + 1;
                        AssignmentInfo ainfo2 = new AssignmentInfo(da.Id, da.Category, da);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo2));
                    }
                #endregion
                #region EndJig
                // Adds only an associated assignment, with no figure or relation; its Id is left
                // at the assignment's own value.
                if (m_fci.EndJigCheck)
                    {
                        DefaultAssignment da = new DefaultAssignment();
                        da.Type = HarnessTags.ENDJIG;
                        AssignmentInfo ainfo = new AssignmentInfo(da.Id, da.Category, da);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo));
                    }
                #endregion
                #region Connector Hold Direction 
                // The hold direction text is kept in the assignment's Description; no figure is
                // made.
                if (!String.IsNullOrEmpty(m_fci.ConnectorHoldDirection))
                    {
                        DefaultAssignment da = new DefaultAssignment();
                        da.Type = HarnessTags.HoldDirection;
                        da.Description = m_fci.ConnectorHoldDirection;
                        AssignmentInfo ainfo = new AssignmentInfo(da.Id, da.Category, da);
                        resultList.Add(new AddAssociatePartAction(bom, ainfo));
                    }
                #endregion
                // Actions appear in the order they were appended above.
                return resultList;
            }
        }
    }
}
