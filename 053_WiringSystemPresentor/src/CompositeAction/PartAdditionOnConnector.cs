/*
 * Builds the undoable action list that adds a connector to a harness design, together with its
 * slots, cavities, contact points, relations, topology fixing, circuit labels, connector table,
 * sub-material figures and text annotations. All of the work happens when ExecutionItems is read.
 * It also moves figures, assigns unique names, fills model collections and adds figures to the
 * view straight away, before any queued action runs, so each read repeats these changes. The
 * helper methods append to the same action list and read the shared m_tableFigures, which
 * ExecutionItems sets first. For that reason the table must exist before sub-material figures are
 * laid out in its cells.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using Lemonade;
using Lemonade.Core;
using Lemonade.Core.Action;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;

using GuiLabs.Undo;

using Lemonade.Mathmatics;

using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;

#endregion //using

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// An Addition action for Connector with its Slot and Cavity
    /// </summary>
    public class PartAdditionOnConnector<T> : CompositeAction where T : TopologyItem
    {
        #region private members

        /// <summary>
        /// Describes the connector itself: its assignment item (read as a ConnectorAssignment), its
        /// figure, and in OwnerId the topology item it is fixed on.
        /// </summary>
        private readonly PartAdditionInfo m_pai;
        /// <summary>
        /// Slot entries in the order that is matched, index by index, against the slot-tagged child
        /// figures of the connector's CompoundFigure.
        /// </summary>
        private readonly List<PartAdditionInfo> m_slotPai;
        /// <summary>
        /// Cavity entries. Each OwnerId names the slot the cavity belongs to, and each
        /// AssignmentFigure is moved as cavity-number text by ChangeConnectivityLocation.
        /// </summary>
        private readonly List<PartAdditionInfo> m_cavityPai;

        /// <summary>
        /// Reference point of the connector block. The vector from this point to the connector
        /// figure's center is the shift applied to every cavity text figure.
        /// </summary>
        private PointD m_connBlockPoint;

        /// <summary>
        /// 相关的专门用于生成报表的子图元
        /// </summary>
        private List<IFigure> m_subFigures;

        /// <summary>
        /// 相关的专门用于生成报表的零件信息
        /// </summary>
        private List<SubMaterialInfo> m_submaterials;

        /// <summary>
        /// 所属父零件组装
        /// </summary>
        PartAssignment m_parentAssignment;

        /// <summary>
        /// 用于生成连接器表格的生成
        /// </summary>
        Pair<IFigure, List<IFigure>> m_tableFigures;
        /// <summary>
        /// Both processors are built from the same design per action instance; the table is only
        /// produced for high-voltage connectors, otherwise m_tableFigures stays null.
        /// </summary>
        TableProcessor m_tableProcessor;
        ConnectivityProcessor m_connectivityProcessor;

        #endregion

        #region constructor

        /// <summary>
        /// Only stores its arguments; nothing is built until ExecutionItems is read. The lists are
        /// kept as references, so changes the caller makes to them afterwards are seen.
        /// </summary>
        public PartAdditionOnConnector(IHarnessDesign design, PartAdditionInfo pai, List<PartAdditionInfo> SlotPai, List<PartAdditionInfo> CavityPai, PointD ConnBlockPoint, List<IFigure> SubFigures, List<SubMaterialInfo> submaterials, PartAssignment parentAssignment)
            : base(design)
        {
            m_pai = pai;
            m_slotPai = SlotPai;
            m_cavityPai = CavityPai;
            m_connBlockPoint = ConnBlockPoint;
            m_subFigures = SubFigures;
            m_submaterials = submaterials;
            m_parentAssignment = parentAssignment;
            m_tableProcessor = new TableProcessor(design);
            m_connectivityProcessor = new ConnectivityProcessor(design);
        }

        #endregion

        #region overrides

        /// <summary>
        /// Order of the list: create connector, slots and cavities with their contact points, the
        /// connector relation, the topology fixing, circuit and table actions, the connector
        /// figure, then sub-material figures and annotation labels.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // The as-cast yields null when the item is not a ConnectorAssignment.
                BaseItem connectorBase = m_pai.AssignmentItem;
                ConnectorAssignment connectorAssignment = connectorBase as ConnectorAssignment;
                IFigure connectorFigure = m_pai.AssignmentFigure;

                // Stays empty for connectors that are not high voltage. In that case
                // ChangeConnectivityLocation only moves cavity numbers and no circuit actions are
                // added.
                Dictionary<string, List<PartAdditionInfo>> circuitPais = new Dictionary<string, List<PartAdditionInfo>>();
                // Pairs each cavity id with the contact point made for it. A duplicate cavity id
                // keeps the first pair because of the ContainsKey checks below.
                Dictionary<string, ConnectivityInfo> connectivityInfo = new Dictionary<string, ConnectivityInfo>();

                // High-voltage connectors get circuit label groups per cavity and a connector
                // table built from the sub-materials.
                if (connectorAssignment.Description == Col.HighVoltage)
                {
                    circuitPais = m_connectivityProcessor.CircuitAdditionInfos(connectorAssignment, m_cavityPai);
                    m_tableFigures = m_tableProcessor.CreateTable(connectorFigure, connectorAssignment, m_submaterials);
                    // The table's first figure name is recorded on the connector so the connector
                    // references its table.
                    if (m_tableFigures != null) connectorAssignment.ReferencedConnectorAssignments.Add(m_tableFigures.FirstItem.UniqueName);
                }

                List<AbstractAction> executionItems = new List<AbstractAction>();
                // Connector creation is queued first, so the connector exists before the slots,
                // cavities and relations that point at its id.
                executionItems.Add(new CreatePartAssignmentAction(m_design, connectorBase));

                SlotAssignment slotAssignment = null;
                SlotAssignment lastSlotAssignment = null;

                //动态修改槽号
                ChangeConnectivityLocation(circuitPais);
                // Called for every connector with the blank count. m_tableFigures is null here
                // unless the high-voltage branch created a table.
                m_tableProcessor.ChangeTableLocation(connectorFigure, m_tableFigures, connectorAssignment.Blanks.Count);
                
                if (connectorAssignment != null)
                {
                    IRelationContainer relationContainer = m_design.RelationContainer;
                    // A new slot is created on every read. It serves as the single slot when no
                    // slot entries exist, and as the fallback slot for cavities whose owner slot
                    // is not found.
                    lastSlotAssignment = new SlotAssignment();

                    // With no slot entries, every cavity is placed in this one implicit slot.
                    if (m_slotPai.Count == 0)
                    {
                        connectorAssignment.SlotAssignments.Add(lastSlotAssignment.Id);
                        executionItems.Add(new CreateConnectivityModelAction(m_design, lastSlotAssignment));

                        // A strip split joint gets an extra cavity named "1", with its own contact
                        // point. It is linked both ways and queued before the regular cavities.
                        if (connectorAssignment is StripSplitJointAssignment)
                        {
                            ContactPoint con_point = new ContactPoint();
                            CavityAssignment cavityAssignment_2 = new CavityAssignment { ContactPoint = con_point.Id, Name = "1" };
                            con_point.CavityAssignment = cavityAssignment_2.Id;
                            executionItems.Add(new AddCavityOnSlotAction(cavityAssignment_2, lastSlotAssignment));
                            executionItems.Add(new CreateConnectivityModelAction(m_design, cavityAssignment_2));
                            executionItems.Add(new CreateConnectivityModelAction(m_design, con_point));
                        }

                        SlotAssignment sl = lastSlotAssignment;
                        for (int j = 0; j < m_cavityPai.Count; j++)
                        {
                            ContactPoint contactPoint = new ContactPoint();
                            BaseItem cavityAssignmentBase = m_cavityPai[j].AssignmentItem;
                            CavityAssignment cavityAssignment = cavityAssignmentBase as CavityAssignment;

                            // Registered before the null check on the cast, so the entry exists
                            // for each cavity processed here.
                            if (!connectivityInfo.ContainsKey(cavityAssignment.Id))
                                connectivityInfo.Add(cavityAssignment.Id, new ConnectivityInfo(contactPoint, cavityAssignment));

                            if (cavityAssignment != null)
                            {
                                //Set contact point and interconnected join
                                cavityAssignment.ContactPoint = contactPoint.Id;
                                contactPoint.CavityAssignment = cavityAssignment.Id;

                                //Assign cavity to last slot 
                                executionItems.Add(new AddCavityOnSlotAction(cavityAssignment, sl));
                                // The cavity and its contact point are created after being placed
                                // on the slot; both already point at each other's ids.
                                executionItems.Add(new CreateConnectivityModelAction(m_design, cavityAssignment));
                                executionItems.Add(new CreateConnectivityModelAction(m_design, contactPoint));

                                // Queues the cavity-to-connector relation and the cavity-number
                                // label.
                                AddCavityExecutionItems(executionItems, connectorBase.Id, m_cavityPai[j]);
                            }
                        }
                    }
                    else
                    {
                        // Each slot is registered on the connector and created in m_slotPai order.
                        for ( int i = 0; i < m_slotPai.Count; i++)
                        {
                            BaseItem slotAssignmentBase = this.m_slotPai[i].AssignmentItem;
                            slotAssignment = slotAssignmentBase as SlotAssignment;

                            connectorAssignment.SlotAssignments.Add(slotAssignment.Id);
                            executionItems.Add(new CreateConnectivityModelAction(m_design, slotAssignment));
                        }

                        for (int i = 0; i < m_cavityPai.Count; i++)
                        {
                            ContactPoint contactPoint = new ContactPoint();
                            BaseItem cavityAssignmentBase = m_cavityPai[i].AssignmentItem;
                            CavityAssignment cavityAssignment = cavityAssignmentBase as CavityAssignment;

                            if (!connectivityInfo.ContainsKey(cavityAssignment.Id))
                                connectivityInfo.Add(cavityAssignment.Id, new ConnectivityInfo(contactPoint, cavityAssignment));

                            SlotAssignment lastOwnerSlot = null;
                            // Finds the owner slot by matching the cavity's OwnerId against slot
                            // ids. A cavity whose OwnerId matches no slot falls to the else branch
                            // and goes into the fallback slot.
                            if (m_slotPai.Find(sp => sp.AssignmentItem.Id.Equals(m_cavityPai[i].OwnerId)) != null)
                            {
                                lastOwnerSlot = m_slotPai.Find(sp => sp.AssignmentItem.Id.Equals(m_cavityPai[i].OwnerId)).AssignmentItem as SlotAssignment;

                                if (cavityAssignment != null)
                                {
                                    //Set contact point and interconnected join
                                    cavityAssignment.ContactPoint = contactPoint.Id;
                                    contactPoint.CavityAssignment = cavityAssignment.Id;

                                    //Assign cavity to last slot 
                                    executionItems.Add(new AddCavityOnSlotAction(cavityAssignment, lastOwnerSlot));
                                    executionItems.Add(new CreateConnectivityModelAction(m_design, cavityAssignment));
                                    executionItems.Add(new CreateConnectivityModelAction(m_design, contactPoint));

                                    AddCavityExecutionItems(executionItems, connectorBase.Id, m_cavityPai[i]);
                                }
                            }
                            else
                            {
                                // The fallback slot is added to the connector and created only
                                // once, on the first cavity that needs it, because of the Contains
                                // check.
                                lastOwnerSlot = lastSlotAssignment;

                                if (!connectorAssignment.SlotAssignments.Contains( lastOwnerSlot.Id))
                                {
                                    connectorAssignment.SlotAssignments.Add(lastOwnerSlot.Id);
                                    executionItems.Add(new CreateConnectivityModelAction(m_design, lastOwnerSlot));
                                }

                                if (cavityAssignment != null)
                                {
                                    //Set contact point and interconnected join
                                    cavityAssignment.ContactPoint = contactPoint.Id;
                                    contactPoint.CavityAssignment = cavityAssignment.Id;

                                    //Assign cavity to last slot 
                                    executionItems.Add(new AddCavityOnSlotAction(cavityAssignment, lastOwnerSlot));
                                    executionItems.Add(new CreateConnectivityModelAction(m_design, cavityAssignment));
                                    executionItems.Add(new CreateConnectivityModelAction(m_design, contactPoint));

                                    AddCavityExecutionItems(executionItems, connectorBase.Id, m_cavityPai[i]);
                                }
                            }
                        }

                        // Here the extra cavity goes onto slotAssignment, which after the slot
                        // loop holds the last entry of m_slotPai. For example, with slots A and B
                        // it goes onto B.
                        if (connectorAssignment is StripSplitJointAssignment)
                        {
                            ContactPoint con_point = new ContactPoint();
                            CavityAssignment cavityAssignment_2 = new CavityAssignment { ContactPoint = con_point.Id, Name = "1" };
                            con_point.CavityAssignment = cavityAssignment_2.Id;
                            executionItems.Add(new AddCavityOnSlotAction(cavityAssignment_2, slotAssignment));
                            executionItems.Add(new CreateConnectivityModelAction(m_design, cavityAssignment_2));
                            executionItems.Add(new CreateConnectivityModelAction(m_design, con_point));
                        }
                    }
                }

                IRelationContainer rc = m_design.RelationContainer;
                string ownerId = m_pai.OwnerId;

                // Relation from the connector to its topology owner. r is kept so that the
                // annotation names can be attached at the end.
                OneToOneRelation r = new OneToOneRelation(connectorBase.Id);
                r.ParentRelationId = ownerId;
                executionItems.Add(new CreateOneToOneRelation(rc, r));

                int category = m_pai.AssignmentItem.Category;

                // The fixing is added only when an owner id exists. T decides which kind of
                // topology item is looked up by that id.
                if (!string.IsNullOrEmpty(ownerId))
                {
                    T item = m_design.Document.Topologies.FindItem<T>(ownerId);
                    AddFixingOnTopologyAction action = new AddFixingOnTopologyAction(item
                        , new AssignmentInfo(connectorBase.Id, category, m_pai.AssignmentItem));

                    executionItems.Add(action);
                }

                // Circuit and table actions come after the connector relation. They use the
                // contact points gathered in connectivityInfo.
                m_connectivityProcessor.AddCircuitExecutionItems(executionItems, circuitPais, connectivityInfo);
                m_tableProcessor.AddTableExecutionItems(executionItems, m_tableFigures, connectorBase.Id);

                //2017.06.01 由于线束设计的动态性，在BOM算法中注释层的标识务必固定唯一性，不可通过count方式排列
                IFigure fg = m_pai.AssignmentFigure;
                // The connector figure takes the connector's id as its unique name and copies the
                // item's category.
                fg.UniqueName = connectorBase.Id;
                fg.Category = category;
                CompoundFigure cf = fg as CompoundFigure;
                if (cf != null)
                {
                    // Collects the child figures whose Tag string equals the slot tag, in the
                    // composite's figure order.
                    List<IFigure> list = cf.Figures.Select(f => new { fg = f, tag = f.Tag as string })
                        .Where(a => !string.IsNullOrEmpty(a.tag))
                        .Where(a => HarnessTags.Slot.Equals(a.tag))
                        .Select(a=>a.fg)
                        .ToList();
                    if (m_slotPai.Count > 0)
                    {
                        // Debug.Assert only checks in debug builds. If fewer slot figures than
                        // slot entries exist, list[i] throws ArgumentOutOfRangeException. Each
                        // slot figure is named after the slot entry at the same index.
                        System.Diagnostics.Debug.Assert(m_slotPai.Count == list.Count);
                        int n = m_slotPai.Count;
                        for (int i = 0; i < n; i++)
                        {
                            list[i].UniqueName = m_slotPai[i].AssignmentItem.Id;
                        }
                    }

                }

                //Add drawing
                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                // The connector figure is queued on the Others layer and is also made visible
                // right away below.
                CreateFigureOnLayerAction createFigureOnLayerAction = new CreateFigureOnLayerAction(fg, layer, m_design.Presentor.SelectionService);
                executionItems.Add(createFigureOnLayerAction);

                //从新加上画面显示
                this.m_design.Presentor.View.AddVisibleFigure(fg, 3);

                #region 添加生成报表所需的注解及其子图元

                //2017.06.01 fg.UniqueName 注释层FigureID的标识建议统一用connectorBase.Id
                List<AssociatedPartsAdditionInfo> additionInfo = new List<AssociatedPartsAdditionInfo>();
                // Fills additionInfo with one entry per sub-material that has a matching
                // sub-figure.
                GetSubMaterialInfo(additionInfo);
                if (additionInfo.Count > 0)
                {
                    //移动相关一步处理
                    double childMoveY = 0;
                    // Both values are passed by ref so that placement carries over between
                    // sub-materials. index walks the table's content cells, and childMoveY stacks
                    // children beside the connector once the cells run out.
                    int index = 0;
                    for (int i = 0; i < additionInfo.Count; i++)
                    {
                        // Entries whose text is "undefined" create no actions and use up no table
                        // cell.
                        if (additionInfo[i].SubMaterialsText == "undefined")
                        {
                            continue;
                        }
                        //生成
                        List<IFigure> txtFigures = AddSubMaterialExcutionItems(executionItems, additionInfo[i]);
                        //移动
                        ChangeSubMaterialsLocation(additionInfo[i], txtFigures, ref childMoveY,ref index);
                    }
                }

                List<String> txtFigureList = new List<String>();
                // Adds the connector's own labels; their unique names are collected in
                // txtFigureList.
                AddTxtFiguresExcutionItems(executionItems, txtFigureList, fg, connectorAssignment);

                // The annotation names are added to r after its create action is queued but before
                // the list is returned for execution.
                r.AddAnnotations(txtFigureList);
                #endregion //报表生成代码:End

                return executionItems;
            }
        }

        /// <summary>
        /// 增加生成报表所需的报表子图等
        /// </summary>
        /// <param name="actions"></param>
        /// <param name="additionInfo"></param>
        /// <returns>所有子层图元的注释文字</returns>
        private List<IFigure> AddSubMaterialExcutionItems(List<AbstractAction> actions, AssociatedPartsAdditionInfo additionInfo)
        {
            // Queues the link of the child part to its parent assignment, the child's creation and
            // relation, its enlarged figure, and its labels. Returns the label figures so
            // ChangeSubMaterialsLocation can move them together with the child figure.
            List<IFigure> figures = new List<IFigure>();

            //Adding Sub-assemblies and its relation
            //设置部分标记
            PartAssignment pa_1 = additionInfo.ParentPartAssignment;
            BaseItem ia_2 = additionInfo.ChildAssignmentInfo.AssignmentItem;
            actions.Add(new AddAssociatePartAction(pa_1, additionInfo.ChildAssignmentInfo));
            actions.Add(new CreatePartAssignmentAction(m_design, ia_2));

            //Adding a relation
            OneToOneRelation relation = new OneToOneRelation(additionInfo.ChildAssignmentInfo.Id) { ParentRelationId = pa_1.Id };
            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));

            //Adding Sub-figure
            IRectangle2D rect = additionInfo.ChildAssignmentsFigure.FitBox;
            // The figure is scaled by 2 about its fit-box center and the result is copied. The
            // copy replaces ChildAssignmentsFigure, so later moves apply to the figure that is
            // actually queued and shown.
            IFigure fig = additionInfo.ChildAssignmentsFigure.ScaleAt(2, new PointD(rect.CenterX, rect.CenterY));
            IFigure conf = fig.Copy();
            conf.UniqueName = additionInfo.ChildAssignmentInfo.Id;
            conf.Category = additionInfo.ChildAssignmentInfo.Category;
            additionInfo.ChildAssignmentsFigure = conf;

            //Add drawing
            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            actions.Add(new CreateFigureOnLayerAction(conf, layer, m_design.Presentor.SelectionService));
            //添加子图元到显示他
            this.m_design.Presentor.View.AddVisibleFigure(conf, 3);

            //添加connectorAssignment solid figure children
            TextFigure tf_2 = AnnoTextCreator.PartNumber(m_design, new PointD(0, 0), additionInfo.SubMaterialsText);
            // Moves the part-number text so its left edge sits 7 units right of the child's
            // center, vertically centered on it. For example, with the child's CenterX at 100 and
            // the text's Left at 0, the text moves by 107 and its left edge lands at 107.
            Vector2D fc_2 = new Vector2D(conf.FitBox.CenterX - (tf_2.FitBox.Left - 7), conf.FitBox.CenterY - tf_2.FitBox.CenterY);
            tf_2.Move(fc_2);
            
            AddTxtExecutionItems(actions, additionInfo.ChildAssignmentInfo.Id, tf_2);
            relation.AddAnnotations(new List<string> { tf_2.UniqueName });
            figures.Add(tf_2);

            TextFigure txt_3 = AnnoTextCreator.QTY(m_design, new PointD(0, 0), additionInfo.SubMaterailQty.ToString() + "EA");
            // Moves the quantity text horizontally by the part-number's right edge plus its own
            // left offset, and centers it vertically on the child. For example, with Right 150 and
            // Left 0, it moves 150 so it starts at the part number's right edge.
            Vector2D t_3 = new Vector2D(tf_2.FitBox.Right + txt_3.FitBox.Left, conf.FitBox.CenterY - txt_3.FitBox.CenterY);
            txt_3.Move(t_3);
            
            AddTxtExecutionItems(actions, additionInfo.ChildAssignmentInfo.Id, txt_3);
            relation.AddAnnotations(new List<string> { txt_3.UniqueName });
            figures.Add(txt_3);
            
            // The option label is added only when the child has option content, and it is
            // top-aligned with the quantity text.
            if (!string.IsNullOrEmpty(additionInfo.ChildAssignmentInfo.AssignmentItem.OptionExpression.Content))
            {
                TextFigure txt_4 = AnnoTextCreator.Option(m_design, new PointD(0, 0), additionInfo.ChildAssignmentInfo.AssignmentItem.OptionExpression.Content);
                Vector2D t_4 = new Vector2D(txt_3.FitBox.Right + txt_4.FitBox.Left, txt_3.FitBox.Top - txt_4.FitBox.Top);
                txt_4.Move(t_4);
                
                AddTxtExecutionItems(actions, additionInfo.ChildAssignmentInfo.Id, txt_4);
                relation.AddAnnotations(new List<string> { txt_4.UniqueName });
                figures.Add(txt_4);
            }

            return figures;

        }

        /// <summary>
        /// 移动子零件图元及其注释到表格或连接器旁边
        /// </summary>
        /// <param name="apai"></param>
        /// <param name="txtFigures"></param>
        /// <param name="childMoveY"></param>
        /// <param name="index"></param>
        private void ChangeSubMaterialsLocation(AssociatedPartsAdditionInfo apai, List<IFigure> txtFigures, ref double childMoveY, ref int index)
        {
            // Lays out one sub-material. Inside a table cell, its label group is centered in the
            // next free cell; with no cell left, the child is stacked to the right of the
            // connector. The offset is computed once and applied to the child and all of its
            // labels.
            IFigure cf = m_pai.AssignmentFigure;
            // Cells tagged as sub-material expressions in the table; none are available when no
            // table was created.
            List<IRectangle2D> contentRects = m_tableProcessor.GetContentRects(m_tableFigures, HarnessTags.SubMaterialExpression);
            IRectangle2D childRect = apai.ChildAssignmentsFigure.FitBox;

            double halfTextWidth = 0;
            if (txtFigures.Count != 0)
            {
                // Half the combined width of the part-number and quantity texts, leaving out the
                // option text. It is used to shift the child left so the child and its labels sit
                // roughly centered in the cell.
                halfTextWidth = txtFigures.Where(t => t.Tag.ToString() != HarnessTags.OptionExpression)
                    .Sum(txt => txt.FitBox.Width) / 2;
            }

            Vector2D offset = null;
            // Without a free cell, the child's center goes 7 units right of the connector's right
            // edge and its top goes to the connector's top plus childMoveY. Then childMoveY drops
            // by 1.4 times the child height; with a height of 10, the next child is shifted a
            // further -14.
            if (contentRects == null || !contentRects.IsValidIndex(index))
            {
                offset = new Vector2D(cf.FitBox.Right - (childRect.CenterX - 7), cf.FitBox.Top - (childRect.Top - childMoveY));
                childMoveY = childMoveY - childRect.Height * 1.4;
            }
            else
            {
                IRectangle2D contentRect = contentRects[index];
                // Centers the child on the cell and then shifts it left by halfTextWidth. index
                // advances only here, so each cell takes one sub-material.
                offset = new Vector2D(contentRect.CenterX - childRect.CenterX - halfTextWidth, contentRect.CenterY - childRect.CenterY);
                index = index + 1;
            }

            // The bounds are refreshed after moving. The text bounds are measured through the view
            // handler, because a text's extent depends on rendering.
            apai.ChildAssignmentsFigure.Move(offset);
            apai.ChildAssignmentsFigure.SetBoundBoxes();
            foreach (IFigure txtFigure in txtFigures)
            {
                txtFigure.Move(offset);
                Rectangle2D textRect = FigureItemUtil.GetTextBoundBox(txtFigure as TextFigure, m_design.Presentor.View.ViewHandler);
                txtFigure.SetBoundBoxes(textRect);
            }
        }

        /// <summary>
        /// 获取生成报表所需的注解和结构信息
        /// </summary>
        /// <param name="additionInfo"></param>
        private void GetSubMaterialInfo(List<AssociatedPartsAdditionInfo> additionInfo)
        {
            // Nothing is produced when m_subFigures is empty. Sub-materials beyond the figure
            // count are skipped, and the loop stops at the first null figure, pairing each
            // sub-material with the figure at the same index.
            IFigure fg;
            //添加：显示生成报表用
            if (m_subFigures.Count != 0)
            {
                IList<DefaultAssignment> items = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                for (int i = 0; i < m_submaterials.Count; i++)
                {
                    if (i >= m_subFigures.Count) //Found null pointer Exception
                    {
                        continue;
                    }

                    fg = m_subFigures[i];
                    if (fg == null)
                        break;

                    #region 添加信息到报表注解内容
                    // The name counter starts after the existing DefaultAssignments. For example,
                    // with 4 existing items, i = 0 gives "SubMaterialAssignment_5".
                    int id = items.Count + (i + 1);
                    DefaultAssignment assignment = new DefaultAssignment()
                    {
                        Type = m_submaterials[i].Type,
                        Type2 = m_submaterials[i].InternalNumber,
                        ManufactureNumber = m_submaterials[i].ManufacturerNumber,
                        OptionExpression = { Content = m_submaterials[i].Option },
                        Qty = m_submaterials[i].Qty,
                        Name = "SubMaterialAssignment_" + id,
                        Description = m_submaterials[i].Description
                    };
                    // The sub-figure takes the new assignment's category so that it matches the
                    // assignment created for it.
                    fg.Category = assignment.Category;

                    // The parent is the assignment passed to the constructor. The internal number
                    // becomes the part-number label text and Qty becomes the quantity label.
                    additionInfo.Add(new AssociatedPartsAdditionInfo(
                        m_parentAssignment, 
                        new AssignmentInfo(assignment.Id, assignment.Category, assignment)
                        , m_pai.AssignmentItem
                        , fg
                        , m_submaterials[i].InternalNumber
                        , m_submaterials[i].Qty));
                    #endregion

                }
            }
        }

        /// <summary>
        /// 添加Itext生成报表所需的注释结构
        /// </summary>
        /// <param name="actions"></param>
        private void AddTxtFiguresExcutionItems(List<AbstractAction> actions, List<string> txtFigureList, IFigure cf, ConnectorAssignment connectorAssignment)
        {
            // moveYAxis accumulates 0.8 times each label height placed at the connector's top, so
            // that the next label's bottom is offset by that amount. For example, a
            // manufacturer-number label 10 high puts the internal number's bottom at Top + 8.
            // Labels hang off m_pai.AssignmentItem.Id or connectorAssignment.Id, which refer to
            // the same item.
            double moveYAxis = 0;

            //ManufactruerNumber
            if (!string.IsNullOrEmpty(connectorAssignment.ManufactureNumber))
            {
                TextFigure ManuNumber = AnnoTextCreator.ManufacturerNumber(m_design, new PointD(0, 0), connectorAssignment.ManufactureNumber);
                // Centers the manufacturer number horizontally on the connector and puts its
                // bottom on the connector's top.
                Vector2D v_1 = new Vector2D(cf.FitBox.CenterX - ManuNumber.FitBox.CenterX, cf.FitBox.Top - ManuNumber.FitBox.Bottom);
                ManuNumber.Move(v_1);
                AddTxtExecutionItems(actions, m_pai.AssignmentItem.Id, ManuNumber);
                txtFigureList.Add(ManuNumber.UniqueName);
                moveYAxis += ManuNumber.FitBox.Height * 0.8;
            }
            //InternalNumber
            TextFigure txt_2 = AnnoTextCreator.InternalNumber(m_design, new PointD(0, 0), connectorAssignment.InternalNumber);
            // The internal number is always added, even without a manufacturer number, in which
            // case moveYAxis is 0.
            Vector2D t_2 = new Vector2D(cf.FitBox.CenterX - txt_2.FitBox.CenterX, cf.FitBox.Top - (txt_2.FitBox.Bottom - moveYAxis));
            txt_2.Move(t_2);
            AddTxtExecutionItems(actions, m_pai.AssignmentItem.Id, txt_2);
            txtFigureList.Add(txt_2.UniqueName);
            moveYAxis += txt_2.FitBox.Height * 0.8;

            //Location
            TextFigure txt_3 = AnnoTextCreator.LocationText(m_design, new PointD(0, 0), m_pai.AssignmentItem.Name);
            // The location text shows the connector's name. It is not added to moveYAxis because
            // no later label stacks on it.
            Vector2D t_3 = new Vector2D(cf.FitBox.CenterX - txt_3.FitBox.CenterX, cf.FitBox.Top - (txt_3.FitBox.Bottom - moveYAxis));
            txt_3.Move(t_3);
            AddTxtExecutionItems(actions, m_pai.AssignmentItem.Id, txt_3);
            txtFigureList.Add(txt_3.UniqueName);
            
            //Blanks
            double moveBlank = 0;
            if (connectorAssignment.Blanks != null)
            {
                foreach (var blank in connectorAssignment.Blanks)
                {
                    if(string.IsNullOrEmpty(blank) )
                    {
                        continue;
                    }
                    TextFigure txt_5 = AnnoTextCreator.BlankText(m_design, new PointD(0, 0), blank);
                    // Blanks stack from the connector's bottom. Each label's top goes to Bottom
                    // minus the height used so far, and empty entries are skipped without using
                    // space.
                    Vector2D t_5 = new Vector2D(cf.FitBox.CenterX - txt_5.FitBox.CenterX, cf.FitBox.Bottom - txt_5.FitBox.Top - moveBlank);
                    txt_5.Move(t_5);
                    AddTxtExecutionItems(actions, m_pai.AssignmentItem.Id, txt_5);
                    txtFigureList.Add(txt_5.UniqueName);
                    moveBlank += txt_5.FitBox.Height;
                }
            }

            //ShrinkTubeCode
            if (!string.IsNullOrEmpty(connectorAssignment.ShrinkTubeCode))
            {
                TextFigure stc = AnnoTextCreator.ShirinkTube(m_design, new PointD(0, 0), connectorAssignment.ShrinkTubeCode);
                // The shrink-tube label starts at the connector's right edge and is top-aligned
                // with it.
                Vector2D vetStc = new Vector2D(cf.FitBox.Right - stc.FitBox.Left, cf.FitBox.Top - stc.FitBox.Top);
                stc.Move(vetStc);
                AddTxtExecutionItems(actions, m_pai.AssignmentItem.Id, stc);
                txtFigureList.Add(stc.UniqueName);
            }

            //PlateMaterial
            if (!string.IsNullOrEmpty(connectorAssignment.PlateMaterial))
            {
                TextFigure tfPlate = AnnoTextCreator.PlateMaterial(m_design, new PointD(0, 0), connectorAssignment.PlateMaterial);
                // The plate-material label's left edge goes 4 units left of the connector's left
                // edge, top-aligned with it.
                Vector2D vetPlate = new Vector2D(cf.FitBox.Left - tfPlate.FitBox.Left-4, cf.FitBox.Top - tfPlate.FitBox.Top);
                tfPlate.Move(vetPlate);
                AddTxtExecutionItems(actions, connectorAssignment.Id, tfPlate);
                txtFigureList.Add(tfPlate.UniqueName);
            }

            //Option
            if (!string.IsNullOrEmpty(connectorAssignment.OptionExpression.Content))
            {
                TextFigure optionFigure = AnnoTextCreator.Option(m_design, new PointD(0, 0), connectorAssignment.OptionExpression.Content);
                //2017.06.01添加下方
                connectorAssignment.OptionExpression.AnnotationId = optionFigure.UniqueName;
                // The option figure's name is stored on the option expression before the move. The
                // label starts at the location text's right edge, top-aligned with it.
                Vector2D v_optionFigure = new Vector2D(txt_3.FitBox.Right - optionFigure.FitBox.Left, txt_3.FitBox.Top - optionFigure.FitBox.Top);
                optionFigure.Move(v_optionFigure);
                AddTxtExecutionItems(actions, connectorAssignment.Id, optionFigure);
                txtFigureList.Add(optionFigure.UniqueName);
            }

            //ConnectorNumber
            TextFigure txt_7 = AnnoTextCreator.ConnectorNumber(m_design, new PointD(0, 0), connectorAssignment.Numbering.ToString());
            // The connector number ends 2 units left of the location text's left edge and is
            // top-aligned with it.
            Vector2D t_7 = new Vector2D(txt_3.FitBox.Left - txt_7.FitBox.Right - 2, txt_3.FitBox.Top - txt_7.FitBox.Top);
            txt_7.Move(t_7);
            AddTxtExecutionItems(actions, connectorAssignment.Id, txt_7);
            txtFigureList.Add(txt_7.UniqueName);
        }

        /// <summary>
        ///This method will change the connectivity group's  postion on connector immediately
        /// </summary>
        /// <param name="circuitPais">the connectivity group's  postion on connector</param>
        private void ChangeConnectivityLocation(Dictionary<string, List<PartAdditionInfo>> circuitPais)
        {
            // Shifts every cavity text by the vector from m_connBlockPoint to the connector
            // center. Then, for cavities that have circuit entries, it stacks those circuit labels
            // relative to the cavity number.
            IFigure cf = m_pai.AssignmentFigure;
            PointD conn_center = new PointD(cf.FitBox.CenterX, cf.FitBox.CenterY);
            PointD point = new PointD(m_connBlockPoint.X, m_connBlockPoint.Y);
            Vector2D vFromPosition = new Vector2D(conn_center.X - point.X, conn_center.Y - point.Y);

            //根据深圳表格的尺寸大小来生成 依次向下ABC
            double firstConnIDOffset;
            double appendGapY = 8;
            const double gapConnID = 6.5;

            for (int i = 0; i < m_cavityPai.Count; i++)
            {
                string connCoreUniqueName = m_cavityPai[i].AssignmentItem.Id;
                IFigure connCoreFigure = m_cavityPai[i].AssignmentFigure;
                //更改针孔号位置
                TextFigure tf_cavityNumber = connCoreFigure as TextFigure;
                if (tf_cavityNumber != null)
                {
                    tf_cavityNumber.Move(vFromPosition);
                    Rectangle2D rect_3 = FigureItemUtil.GetTextBoundBox(tf_cavityNumber, m_design.Presentor.View.ViewHandler);
                    tf_cavityNumber.SetBoundBoxes(rect_3);
                }

                // Cavity numbers are still moved when circuitPais is null; only circuit label
                // placement is skipped.
                if (circuitPais == null)
                    continue;
                //更改SelectorNumber文字位置
                if (circuitPais.ContainsKey(connCoreUniqueName))
                {
                    List<PartAdditionInfo> value = circuitPais[connCoreUniqueName];
                    int pmCount = value.Count;

                    if (value.Count==0)
                        continue;
                    // The first label's offset depends on the label count, with gapConnID = 6.5.
                    // One label gives Top - 13, two give Top - 9.75, and three or more give Top -
                    // 6.5.
                    switch (value.Count)
                    {
                        case 1:
                            firstConnIDOffset = tf_cavityNumber.FitBox.Top - gapConnID - gapConnID;
                            break;
                        case 2:
                            firstConnIDOffset = tf_cavityNumber.FitBox.Top - gapConnID - gapConnID/2;
                            break;
                        default:
                            firstConnIDOffset = tf_cavityNumber.FitBox.Top - gapConnID;
                            break;
                    }

                    appendGapY = 8;
                    int pmCounter0 = 1;
                    foreach (PartAdditionInfo item in value)
                    {
                        TextFigure tfPm = item.AssignmentFigure as TextFigure;
                        if (tfPm != null)
                        {
                            // The k-th label (counting from 1) moves vertically by the first
                            // offset minus 6.5·(k-1), plus 1. For example, with three labels and a
                            // cavity Top of 50, the moves are 44.5, 38 and 31.5.
                            double comOffset = firstConnIDOffset - gapConnID * (pmCounter0 - 1)+1;
                            // Horizontally, the label's center ends 8 units right of the cavity
                            // number's left edge; appendGapY is reset to 8 for each cavity.
                            Vector2D vComOffsetTf = new Vector2D(tf_cavityNumber.FitBox.Left - tfPm.FitBox.CenterX + appendGapY, comOffset);
                            tfPm.Move(vComOffsetTf);
                            Rectangle2D rfm = FigureItemUtil.GetTextBoundBox(tfPm, m_design.Presentor.View.ViewHandler);
                            tfPm.SetBoundBoxes(rfm);
                        }
                        // The counter advances even for entries without a text figure, so the
                        // later labels keep their slots.
                        pmCounter0++;
                    }
                }
            }
        }

        private void AddCavityExecutionItems(List<AbstractAction> actions, string connId, PartAdditionInfo cavityPai)
        {
            // Links the cavity to its connector and adds a cavity-number label, top-left aligned
            // with the cavity figure. The label's unique name is the cavity id, and it gets the
            // fixed category -9995.
            OneToOneRelation relation = new OneToOneRelation(cavityPai.AssignmentItem.Id) { ParentRelationId = connId };
            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));

            //添加针孔标记
            TextFigure cavityNumber = AnnoTextCreator.CavityNumber(m_design, new PointD(0, 0), cavityPai.AssignmentItem.Name);
            cavityNumber.Move(new Vector2D(cavityPai.AssignmentFigure.FitBox.Left - cavityNumber.FitBox.Left, cavityPai.AssignmentFigure.FitBox.Top - cavityNumber.FitBox.Top));
            cavityNumber.UniqueName = cavityPai.AssignmentItem.Id;
            cavityNumber.Category = -9995;
            ILayer layer1 = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            // The label goes on the Annotation layer and is also made visible right away below.
            actions.Add(new CreateFigureOnLayerAction(cavityNumber, layer1, m_design.Presentor.SelectionService));

            //添加针孔号到显示
            m_design.Presentor.View.AddVisibleFigure(cavityNumber, 5);
        }

        private void AddTxtExecutionItems(List<AbstractAction> actions, string parentsID, IFigure txtFigure)
        {
            // Each label gets a relation keyed by its own unique name, with the given parent id.
            // It is queued on the Annotation layer and made visible at once.
            OneToOneRelation txtFigureRelation = new OneToOneRelation(txtFigure.UniqueName) { ParentRelationId = parentsID };
            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, txtFigureRelation));

            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            actions.Add(new CreateFigureOnLayerAction(txtFigure, layer, m_design.Presentor.SelectionService));
            m_design.Presentor.View.AddVisibleFigure(txtFigure, 5);
        }

        #endregion //Overrides
    }

}
