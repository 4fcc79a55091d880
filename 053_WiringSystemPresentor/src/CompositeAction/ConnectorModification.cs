/*
 * Turns an edited connector dialog state into one undoable batch of actions that brings the
 * design's figures, relations and part assignments in line with it. The constructor resolves the
 * annotation and "others" layers and records what the connector currently has: its figure, its
 * assignment and which sub-parts are attached. ExecutionItems compares that record with the new UI
 * values and queues create, delete or change actions for each item: location, series name, option,
 * the flag-driven annotations, sub-materials, molding direction and hold direction. All assignment
 * edits go to a working copy of the connector assignment. The old assignment is deleted and the
 * copy is created at the end of the batch. The private helpers queue the deletions and prune the
 * copy, so they depend on the copy already existing.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Composite action that edits a single connector. The base class runs the list that
    /// ExecutionItems returns.
    /// </summary>
    public class ConnectorModification : CompositeAction
    {
        /// <summary>
        /// The requested state from the dialog. Each of its fields is compared against
        /// m_currentConnInfo to decide whether that item is added, replaced, removed or left alone.
        /// </summary>
        FBDConnectorUIInfo m_modConnUiInfo;
        /// <summary>
        /// The connector's own figure, looked up by the assignment Id. Every new annotation is
        /// positioned from it and related to its UniqueName.
        /// </summary>
        IFigure m_connF;

        /// <summary>
        /// Snapshot of what the connector had before the edit. currentConnMandFigureSetting fills
        /// it from the assignment's associated parts.
        /// </summary>
        CurrentConnInfo m_currentConnInfo;
        /// <summary>
        /// Layer that holds location, series, option and sub-material texts. GetOtorTxtName and
        /// DeleteSubMatFigure search here.
        /// </summary>
        ILayer m_annoLyr;
        /// <summary>
        /// Layer that holds the compound figures for the flag-driven annotations.
        /// DeleteSubTextFigure searches only this layer.
        /// </summary>
        ILayer m_otherLyr;

        /// <summary>
        /// Working copy of the connector assignment. It is rebuilt each time ExecutionItems is
        /// read. The helpers remove entries from it, and it replaces the original at the end of the
        /// batch.
        /// </summary>
        ConnectorAssignment m_copyConnM = null;
        /// <summary>
        /// Without connM nothing is captured, and ExecutionItems cannot run, because it
        /// dereferences m_currentConnInfo.
        /// </summary>
        public ConnectorModification(IHarnessDesign design, FBDConnectorUIInfo modconnUiInfo, ConnectorAssignment connM)
            : base(design)
        {
            // The layers are resolved once here. The getter and the helpers then share them
            // instead of looking them up per item.
            m_annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            m_otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            // Must be assigned before the snapshot call below, because
            // currentConnMandFigureSetting scans the associated parts only when m_modConnUiInfo is
            // not null.
            m_modConnUiInfo = modconnUiInfo;
            if (connM != null)
                currentConnMandFigureSetting(connM);

        }
        /// <summary>
        /// Builds the action list from scratch on each read. The copy is made first because the
        /// deletion helpers prune it. Items are handled in a fixed order: texts, flags,
        /// sub-materials, molding direction, hold direction, and finally the assignment swap.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // Actions are appended in the order they must run. For an item, a figure is
                // created before the relation that points at it, and deletions are queued before
                // re-creations.
                List<AbstractAction> executionItems = new List<AbstractAction>();
                ISelectionService selectionService = m_design.Presentor.SelectionService;
                IRelationContainer relationContainer = m_design.RelationContainer;
                IFigureContainer figureContainer = m_design.Presentor.FigureContainer;

                // Requires a connector assignment captured by the constructor. If the connector
                // figure was not found, ConnectorAssignment stays null and this line throws.
                string id = m_currentConnInfo.ConnectorAssignment.Id;
                // Indexed without a ContainsKey check, so the connector must already have a
                // one-to-one relation in the container.
                IOneToOneRelation connectorOTORelation = m_design.RelationContainer.OneToOneRelations[id];

                // The copy keeps the original Id. Relations and figures keyed by that Id stay
                // valid after the old assignment is deleted and this one is created.
                m_copyConnM = m_currentConnInfo.ConnectorAssignment.Copy() as ConnectorAssignment;
                m_copyConnM.Id = id;
                #region otorrelation text
                // These three ids record text figures removed in this pass. They are set but not
                // read again in this getter.
                string locationTextid = "";
                string serisNameTxtId = "";
                string optionTxtId = "";
                // These three ids record text figures created in this pass. Non-empty ones are
                // added to the connector relation's annotation list after the text sections.
                string newLocationTxtId = "";
                string newSeriesNameTxtId = "";
                string newOptionTxtId = "";

                // Each lookup returns the annotation-layer figure attached to the connector whose
                // Tag equals the given tag, or null if there is none.
                IFigure locationTxtF = GetOtorTxtName(connectorOTORelation, HarnessTags.Location);
                IFigure serisNameTxtF = GetOtorTxtName(connectorOTORelation, HarnessTags.SeriesName);
                IFigure optionTxtF = GetOtorTxtName(connectorOTORelation, HarnessTags.ConnectorOption);

                //location
                if (string.IsNullOrEmpty(m_modConnUiInfo.LocationName))
                {
                    // An empty location in the dialog with no existing text means nothing to
                    // delete. The copy's Name is then left as it was copied.
                    if (locationTxtF != null)
                    {
                        // Clearing the name and deleting both the text figure and its relation
                        // keeps the model and the drawing in step.
                        m_copyConnM.Name = "";
                        executionItems.Add(new DeleteFigureOnLayerAction(locationTxtF, m_annoLyr, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, locationTxtF.UniqueName));
                        locationTextid = locationTxtF.UniqueName;
                    }
                }
                else
                {
                    // The comparison is with the assignment's Name, not the figure text. An
                    // unchanged name queues nothing, even if the text figure is missing.
                    if (m_currentConnInfo.ConnectorAssignment.Name != m_modConnUiInfo.LocationName)
                    {
                        // The new figure is always built. Whether it replaces an old one or is
                        // added fresh is decided next.
                        IFigure newLocationF = FBDHelper.CreateTextFigure(m_design, m_connF, HarnessTags.Location, m_modConnUiInfo.LocationName, Color.FromArgb(0xff, 0, 0xff, 0), 0.48, 1);
                        // When a location text already exists, it is swapped in place rather than
                        // deleted and recreated.
                        if (locationTxtF != null)
                        {
                            // Reusing the old UniqueName keeps the existing relation and
                            // annotation entry pointing at the replaced figure. That is why this
                            // branch records no new id.
                            if (!string.IsNullOrEmpty(locationTxtF.UniqueName))
                                newLocationF.UniqueName = locationTxtF.UniqueName;
                            // ChangeGeometryAction moves the new figure's geometry into the
                            // existing figure object.
                            ChangeGeometryAction changeGeometryAction = new ChangeGeometryAction(locationTxtF, newLocationF);
                            executionItems.Add(changeGeometryAction);
                            // The name is written to the copy whether the text figure is replaced
                            // or created.
                            m_copyConnM.Name = m_modConnUiInfo.LocationName;
                        }
                        else
                        {
                            // With no prior text, the figure is created on the annotation layer.
                            // It is then tied to the connector by a fresh one-to-one relation.
                            CreateFigureOnLayerAction createLocationText = new CreateFigureOnLayerAction(newLocationF, m_annoLyr, m_design.Presentor.SelectionService);
                            executionItems.Add(createLocationText);
                            // The relation goes from the text to the connector. The third argument
                            // is left empty, as it is for every relation this class creates.
                            OneToOneRelation otoRelation = new OneToOneRelation(newLocationF.UniqueName, m_connF.UniqueName, "");
                            CreateOneToOneRelation createLocationOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                            executionItems.Add(createLocationOTO);
                            // Recorded so the connector relation's annotation list can pick up the
                            // new text after all three text sections.
                            newLocationTxtId = newLocationF.UniqueName;
                            m_copyConnM.Name = m_modConnUiInfo.LocationName;
                        }
                    }
                }
                //series
                if (string.IsNullOrEmpty(m_modConnUiInfo.SeriesName))
                {
                    // Same scheme as the location: an empty series name removes an existing text
                    // and clears SeriesName on the copy.
                    if (serisNameTxtF != null)
                    {
                        m_copyConnM.SeriesName = "";
                        executionItems.Add(new DeleteFigureOnLayerAction(serisNameTxtF, m_annoLyr, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, serisNameTxtF.UniqueName));

                        serisNameTxtId = serisNameTxtF.UniqueName;
                    }
                }
                else
                {
                    // Compared with the assignment's SeriesName. An unchanged value leaves the
                    // figure and the copy untouched.
                    if (m_currentConnInfo.ConnectorAssignment.SeriesName != m_modConnUiInfo.SeriesName)
                    {
                        //이전 텍스트 수정
                        IFigure newSeriesNameF = FBDHelper.CreateTextFigure(m_design, m_connF, HarnessTags.SeriesName, m_modConnUiInfo.SeriesName, Color.White, 0.384, 0.67);
                        // An existing series text is replaced in place and keeps its UniqueName.
                        // Otherwise a new text and relation are created.
                        if (serisNameTxtF != null)
                        {
                            if (!string.IsNullOrEmpty(serisNameTxtF.UniqueName))
                                newSeriesNameF.UniqueName = serisNameTxtF.UniqueName;
                            ChangeGeometryAction changeGeometryAction = new ChangeGeometryAction(serisNameTxtF, newSeriesNameF);
                            executionItems.Add(changeGeometryAction);
                            // As with the location, the series name reaches the copy in both the
                            // replace and the create branch.
                            m_copyConnM.SeriesName = m_modConnUiInfo.SeriesName;
                        }
                        else
                        {
                            // Create-then-relate order, as for the location. The new id is
                            // recorded for AddAnnotation below.
                            CreateFigureOnLayerAction createFaultyAsPreText = new CreateFigureOnLayerAction(newSeriesNameF, m_annoLyr, m_design.Presentor.SelectionService);
                            executionItems.Add(createFaultyAsPreText);
                            OneToOneRelation otoRelation = new OneToOneRelation(newSeriesNameF.UniqueName, m_connF.UniqueName, "");
                            CreateOneToOneRelation createSeriesNameOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                            executionItems.Add(createSeriesNameOTO);

                            newSeriesNameTxtId = newSeriesNameF.UniqueName;
                            m_copyConnM.SeriesName = m_modConnUiInfo.SeriesName;
                        }
                    }
                }

                //option
                if (string.IsNullOrEmpty(m_modConnUiInfo.Option))
                {
                    // Clearing the option removes its text and relation and resets both content
                    // and colour on the copy. ColorArgb 0 is the all-zero ARGB value.
                    if (optionTxtF != null)
                    {
                        executionItems.Add(new DeleteFigureOnLayerAction(optionTxtF, m_annoLyr, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, optionTxtF.UniqueName));
                        optionTxtId = optionTxtF.UniqueName;
                        m_copyConnM.OptionExpression.Content = "";
                        m_copyConnM.OptionExpression.ColorArgb = 0;
                    }
                }
                else
                {
                    // Unlike location and series, a non-empty option is always rebuilt. Any old
                    // text is deleted and a new one is created, even when the value is unchanged.
                    if (optionTxtF != null)
                    {
                        executionItems.Add(new DeleteFigureOnLayerAction(optionTxtF, m_annoLyr, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, optionTxtF.UniqueName));
                        optionTxtId = optionTxtF.UniqueName;
                    }

                    // The new option text is created whether or not an old one existed, so its id
                    // always reaches the annotation list.
                    IFigure newOptionF = FBDHelper.CreateConnectorOptionTextFigure(m_design, m_connF, m_modConnUiInfo.Option, m_modConnUiInfo.OptionColor);
                    CreateFigureOnLayerAction createLocationText = new CreateFigureOnLayerAction(newOptionF, m_annoLyr, m_design.Presentor.SelectionService);
                    executionItems.Add(createLocationText);
                    OneToOneRelation otoRelation = new OneToOneRelation(newOptionF.UniqueName, m_connF.UniqueName, "");
                    CreateOneToOneRelation createOptionOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                    executionItems.Add(createOptionOTO);
                    m_copyConnM.OptionExpression.Content = m_modConnUiInfo.Option;
                    // The colour is stored as a packed ARGB int via Color.ToArgb.
                    m_copyConnM.OptionExpression.ColorArgb = m_modConnUiInfo.OptionColor.ToArgb();
                    newOptionTxtId = newOptionF.UniqueName;
                }
                #endregion

                    // These calls change the relation object immediately, while the list is being
                    // built, instead of through a queued action. Only figures created in this pass
                    // are added, because replaced ones kept their registered names.
                    if (!string.IsNullOrEmpty(newLocationTxtId))
                        connectorOTORelation.AddAnnotation(newLocationTxtId);
                    if (!string.IsNullOrEmpty(newSeriesNameTxtId))
                        connectorOTORelation.AddAnnotation(newSeriesNameTxtId);
                    if (!string.IsNullOrEmpty(newOptionTxtId))
                        connectorOTORelation.AddAnnotation(newOptionTxtId);


                #region sub material

                // The four flag items follow one pattern. If the flag is newly set, a figure and
                // assignment are added. If it is newly cleared, they are removed. If the flag is
                // unchanged, nothing is queued.
                if (m_modConnUiInfo.FaultyAssemblyPreventionCheck)
                {
                    if (!m_currentConnInfo.FaultyAssemblyPreventionCheck)
                    {
                        List<IFigure> newFaultyAsPreFigures = new List<IFigure>();
                        DefaultAssignment faultyAsPrevent = new DefaultAssignment();
                        // The prevention marker is a ready-made figure from FBDHelper rather than
                        // a text. It is placed relative to the connector before being wrapped.
                        IFigure faultyAsPreventF = FBDHelper.GetFaultyAssemblyPreventionFigure();

                        newFaultyAsPreFigures.Add(faultyAsPreventF);
                        // The vector's x is the connector's left minus the marker's right minus 3.
                        // With Left 100 and marker Right 20, that gives 77. The y is the
                        // connector's top minus the marker's bottom plus 10.
                        faultyAsPreventF.Move(new Vector2D(m_connF.FitBox.Left - faultyAsPreventF.FitBox.Right - 3, m_connF.FitBox.Top - faultyAsPreventF.FitBox.Bottom + 10));
                        faultyAsPreventF.SetBoundBoxes();
                        // The marker is wrapped in a compound figure on the others layer. The
                        // compound takes the inner figure's UniqueName, so one name finds both the
                        // figure and the assignment.
                        CompoundFigure newFaultyAsPreCF = new CompoundFigure(newFaultyAsPreFigures);
                        newFaultyAsPreCF.Category = faultyAsPrevent.Category;
                        newFaultyAsPreCF.SetBoundBoxes();
                        newFaultyAsPreCF.UniqueName = faultyAsPreventF.UniqueName;

                        CreateFigureOnLayerAction createFaultyAsPreCF = new CreateFigureOnLayerAction(newFaultyAsPreCF, m_otherLyr, m_design.Presentor.SelectionService);
                        executionItems.Add(createFaultyAsPreCF);
                        OneToOneRelation otoRelation = new OneToOneRelation(faultyAsPreventF.UniqueName, m_connF.UniqueName, "");
                        CreateOneToOneRelation createFaultyAsPreOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                        executionItems.Add(createFaultyAsPreOTO);

                        // The assignment Id equals the figure's UniqueName. DeleteSubTextFigure
                        // later finds the figure on the others layer with this Id.
                        faultyAsPrevent.Id = faultyAsPreventF.UniqueName;
                        faultyAsPrevent.Type = HarnessTags.FAULTYASSEMBLYPREVENTION;

                        IList<DefaultAssignment> values = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        // This count is computed here and in the later sections but is not read
                        // afterwards.
                        int newNumber = values.Count + 1;


                        AssignmentInfo associateAssignInfo = new AssignmentInfo(faultyAsPrevent.Id, faultyAsPrevent.Category, faultyAsPrevent);
                        // The new part is attached to the copy, not to the current assignment, so
                        // it goes into the model through the final swap.
                        executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                    }
                }
                else
                {
                    // Removal happens only if the snapshot saw the part. The helper removes only
                    // the first associated part of that type.
                    if (m_currentConnInfo.FaultyAssemblyPreventionCheck)
                        DeleteSubTextFigure(executionItems, HarnessTags.FAULTYASSEMBLYPREVENTION);
                }


                if (m_modConnUiInfo.TapTerminalCheck)
                {
                    if (!m_currentConnInfo.TapTerminalCheck)
                    {
                        List<IFigure> newTapTerFigures = new List<IFigure>();
                        DefaultAssignment tapTerAssignment = new DefaultAssignment();
                        // The annotation text is a fixed literal coloured Violet. It is wrapped in
                        // a compound figure on the others layer, like the prevention marker.
                        IFigure tapTerF = FBDHelper.ConnectorAnnotationTextFigure(m_design, m_connF, "025TAP단자상대매칭커넥터적용", Color.Violet, 0.384, 0.6);
                        
                        newTapTerFigures.Add(tapTerF);
                        CompoundFigure newTapTerCF = new CompoundFigure(newTapTerFigures);
                        newTapTerCF.Category = tapTerAssignment.Category;
                        newTapTerCF.SetBoundBoxes();
                        newTapTerCF.UniqueName = tapTerF.UniqueName;

                        CreateFigureOnLayerAction createTapTerCF = new CreateFigureOnLayerAction(newTapTerCF, m_otherLyr, m_design.Presentor.SelectionService);
                        executionItems.Add(createTapTerCF);
                        OneToOneRelation otoRelation = new OneToOneRelation(tapTerF.UniqueName, m_connF.UniqueName, "");
                        CreateOneToOneRelation createTapTerOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                        executionItems.Add(createTapTerOTO);

                        // Id and Type tie the assignment to the figure and to the TAPTERMINAL025
                        // check used by the snapshot and the delete helper.
                        tapTerAssignment.Id = tapTerF.UniqueName;
                        tapTerAssignment.Type = HarnessTags.TAPTERMINAL025;

                        IList<DefaultAssignment> values = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int newNumber = values.Count + 1;
                        AssignmentInfo associateAssignInfo = new AssignmentInfo(tapTerAssignment.Id, tapTerAssignment.Category, tapTerAssignment);
                        executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                    }


                }
                else
                {
                    if (m_currentConnInfo.TapTerminalCheck)
                        DeleteSubTextFigure(executionItems, HarnessTags.TAPTERMINAL025);
                }

                if (m_modConnUiInfo.EndJigCheck)
                {
                    if (!m_currentConnInfo.EndJigCheck)
                    {
                        // End jig adds only an assignment with no figure or relation. Its Id is
                        // whatever a new DefaultAssignment holds, and it is passed to
                        // AssignmentInfo unchanged.
                        DefaultAssignment endJigAssignment = new DefaultAssignment();
                        endJigAssignment.Type = HarnessTags.ENDJIG;
                        AssignmentInfo associateAssignInfo = new AssignmentInfo(endJigAssignment.Id, endJigAssignment.Category, endJigAssignment);
                        executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                    }
                }
                else
                {
                    // Removing an end jig finds no figure on the others layer, so only the
                    // association and the part assignment are queued.
                    if (m_currentConnInfo.EndJigCheck)
                        DeleteSubTextFigure(executionItems, HarnessTags.ENDJIG);
                }

                if (m_modConnUiInfo.WithdrawDirectionCheck)
                {
                    if (!m_currentConnInfo.WithdrawDirectionCheck)
                    {
                        List<IFigure> withdirFigures = new List<IFigure>();
                        DefaultAssignment withdirAssignment = new DefaultAssignment();
                        // The withdraw-direction text is stored as a TextFigure so its Text can
                        // become the assignment's InternalNumber below.
                        TextFigure withDirectionF = FBDHelper.ConnectorAnnotationTextFigure(m_design, m_connF, "WIRE인출방향", Color.Red, 0.6, 0.6);
                        withdirFigures.Add(withDirectionF);
                        CompoundFigure newWithdirCF = new CompoundFigure(withdirFigures);
                        newWithdirCF.Category = withdirAssignment.Category;
                        newWithdirCF.SetBoundBoxes();
                        newWithdirCF.UniqueName = withDirectionF.UniqueName;
                        CreateFigureOnLayerAction createWithdirCF = new CreateFigureOnLayerAction(newWithdirCF, m_otherLyr, m_design.Presentor.SelectionService);
                        executionItems.Add(createWithdirCF);
                        OneToOneRelation otoRelation = new OneToOneRelation(withDirectionF.UniqueName, m_connF.UniqueName, "");
                        CreateOneToOneRelation createWithdirOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                        executionItems.Add(createWithdirOTO);

                        withdirAssignment.Id = withDirectionF.UniqueName;
                        withdirAssignment.InternalNumber = withDirectionF.Text;
                        withdirAssignment.Type = HarnessTags.WIREDIRECTION;
                        IList<DefaultAssignment> values = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int newNumber = values.Count + 1;
                        AssignmentInfo associateAssignInfo = new AssignmentInfo(withdirAssignment.Id, withdirAssignment.Category, withdirAssignment);
                        executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                    }

                }
                else
                {
                    if (m_currentConnInfo.WithdrawDirectionCheck)
                        DeleteSubTextFigure(executionItems, HarnessTags.WIREDIRECTION);
                }

                IOneToOneRelation connnectorOto = null;
                if (m_design.RelationContainer.OneToOneRelations.ContainsKey(m_copyConnM.Id))
                    connnectorOto = m_design.RelationContainer.OneToOneRelations[m_copyConnM.Id];

                // Sub-materials are replaced wholesale. If the dialog lists any, every existing
                // sub-material is removed and the whole list is recreated.
                if (m_modConnUiInfo.SubMaterialInfos.Count > 0)
                {
                    // ConnectorSubPart holds the InternalNumbers of associated parts that matched
                    // none of the flag types. A non-empty list means there are old sub-materials
                    // to clear.
                    if (m_currentConnInfo.ConnectorSubPart.Count > 0)
                    {
                        DeleteSubMatFigure(executionItems);
                    }

                    // Each sub-material text is offset by i * -4. The first gets 0, the second -4
                    // and the third -8, so they stack at a fixed step.
                    double yMove;
                    ConnectorAssignment tempCopyConnM = m_copyConnM;
                    for (int i = 0; i < m_modConnUiInfo.SubMaterialInfos.Count; i++)
                    {
                        List<IFigure> newSubMatFigures = new List<IFigure>();
                        DefaultAssignment newSubMatAssignment = new DefaultAssignment();

                        yMove = i * -4;
                        TextFigure tempSub = FBDHelper.CreateConnectorSubMatTextFigure(m_design, m_connF, m_modConnUiInfo.SubMaterialInfos[i], yMove);

                        // The new text's name is added to the connector relation directly, not
                        // through a queued action.
                        if (tempSub != null)
                            connectorOTORelation.AddAnnotation(tempSub.UniqueName);
                        if (connnectorOto != null)
                            connnectorOto.AddAnnotation(tempSub.UniqueName);
                        CreateFigureOnLayerAction createCF = new CreateFigureOnLayerAction(tempSub, m_annoLyr, m_design.Presentor.SelectionService);
                        executionItems.Add(createCF);
                        OneToOneRelation otoRelation = new OneToOneRelation(tempSub.UniqueName, m_connF.UniqueName, "");
                        CreateOneToOneRelation createSubMatOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                        executionItems.Add(createSubMatOTO);

                        IList<DefaultAssignment> values = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int newNumber = values.Count + 1;
                        newSubMatAssignment.Id = tempSub.UniqueName;
                        newSubMatAssignment.InternalNumber = m_modConnUiInfo.SubMaterialInfos[i].InternalNumber;
                        // The type is upper-cased before storing. Later comparisons in this class
                        // against the flag tags use the stored value as-is.
                        newSubMatAssignment.Type = m_modConnUiInfo.SubMaterialInfos[i].Type.ToUpper();

                        AssignmentInfo associateAssignInfo = new AssignmentInfo(newSubMatAssignment.Id, newSubMatAssignment.Category, newSubMatAssignment);
                    
                        executionItems.Add(new AddAssociatePartAction(tempCopyConnM, associateAssignInfo));


                        // A sub-material option becomes a second text related to the sub-material
                        // text, not to the connector. DeleteSubMatFigure finds it again as that
                        // text's single child.
                        if (!string.IsNullOrEmpty(m_modConnUiInfo.SubMaterialInfos[i].Option))
                        {
                            if (tempSub != null)
                            {
                                IFigure newSubMatOptionF = FBDHelper.CreateSubMatOptionTextFigure(m_design, tempSub, m_modConnUiInfo.SubMaterialInfos[i].Option, m_modConnUiInfo.SubMaterialInfos[i].Color);
                                if (newSubMatOptionF != null)
                                {
                                    CreateFigureOnLayerAction createSubMatOptionCF = new CreateFigureOnLayerAction(newSubMatOptionF, m_annoLyr, m_design.Presentor.SelectionService);
                                    executionItems.Add(createSubMatOptionCF);
                                    OneToOneRelation subOtoRelation = new OneToOneRelation(newSubMatOptionF.UniqueName, tempSub.UniqueName, "");
                                    CreateOneToOneRelation createSubMatOptionOTO = new CreateOneToOneRelation(m_design.RelationContainer, subOtoRelation);
                                    executionItems.Add(createSubMatOptionOTO);
                                }
                            }
                        }
                    }
                }
                else if (m_modConnUiInfo.SubMaterialInfos.Count == 0)
                {
                    if (m_currentConnInfo.ConnectorSubPart.Count > 0)
                    {
                        DeleteSubMatFigure(executionItems);
                    }
                }
                #region 몰딩방향
                // SecondItem holds the molding direction text and FirstItem the image resource id.
                // A non-empty direction rebuilds both the image and the annotation.
                if (!string.IsNullOrEmpty(m_modConnUiInfo.LRUpDownImageidList.SecondItem))
                {
                    string tempMD = "";
                    string timageCompo = m_modConnUiInfo.LRUpDownImageidList.SecondItem;
                    string[] temps = timageCompo.Split(',');
                    if (temps.Length > 0)
                    {
                        // If the connector already had a direction, the old annotation and old
                        // image are queued for deletion before the new ones are created.
                        if (!string.IsNullOrEmpty(m_currentConnInfo.LRUpDownImageidList.SecondItem))
                        {
                            DeleteSubTextFigure(executionItems, HarnessTags.MOLDINGDIRECTION);

                            // Images live among the default figures rather than on a harness
                            // layer, so they are matched by Tag instead of by relation.
                            IEnumerable<IFigure> imgFigures = m_design.Presentor.FigureContainer.DefaultFigures;

                            foreach (IFigure f in imgFigures)
                            {
                                if (f.Tag == null)
                                    continue;
                                // The image is matched by a Tag starting with the connector's
                                // internal number and "_", and only the first match is removed.
                                if (f.Tag.ToString().StartsWith(m_currentConnInfo.ConnectorAssignment.InternalNumber + "_"))
                                {
                                    executionItems.Add(new DeleteFigureAction(f, figureContainer, selectionService, -1));
                                    break;
                                }

                            }
                        }
                        // A missing image resource skips only the image. The text annotation and
                        // the assignment are still created.
                        Image fi = FBDHelper.GetImage(m_modConnUiInfo.LRUpDownImageidList.FirstItem);
                        if (fi != null)
                        {
                            ImageFigure imgF = new ImageFigure(fi, "", fi.Width, fi.Height, m_connF.FitBox.Right + 5, m_connF.FitBox.CenterY - 2, 25, 25);
                            imgF.SetBoundBoxes();
                            imgF.ImgResourceID = m_modConnUiInfo.LRUpDownImageidList.FirstItem;
                            // The Tag is built from the internal number and the old direction
                            // text, which is what the StartsWith check above looks for on later
                            // edits.
                            imgF.Tag = m_currentConnInfo.ConnectorAssignment.InternalNumber + "_" + m_currentConnInfo.LRUpDownImageidList.SecondItem;
                            executionItems.Add(new CreateFigureAction(imgF, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService, -1));

                        }
                        List<IFigure> newMDFigures = new List<IFigure>();
                        DefaultAssignment mdDA = new DefaultAssignment();
                        // The direction text gets a fixed suffix. Its Tag is then set to the
                        // literal "ConnectorAnnotation".
                        IFigure mdTextFi = FBDHelper.ConnectorAnnotationTextFigure(m_design, m_connF, m_modConnUiInfo.LRUpDownImageidList.SecondItem+"성형", Color.Red, 0.6, 0.6);
                        mdTextFi.Tag = "ConnectorAnnotation";
                        newMDFigures.Add(mdTextFi);

                        tempMD = m_modConnUiInfo.LRUpDownImageidList.SecondItem;
                        
                        CompoundFigure newMDCF = new CompoundFigure(newMDFigures);
                        newMDCF.Category = mdDA.Category;
                        newMDCF.SetBoundBoxes();
                        newMDCF.UniqueName = mdTextFi.UniqueName;
                        CreateFigureOnLayerAction createMDCF = new CreateFigureOnLayerAction(newMDCF, m_otherLyr, m_design.Presentor.SelectionService);
                        executionItems.Add(createMDCF);
                        OneToOneRelation otoRelation = new OneToOneRelation(mdTextFi.UniqueName, m_connF.UniqueName, "");
                        CreateOneToOneRelation createWithdirOTO = new CreateOneToOneRelation(m_design.RelationContainer, otoRelation);
                        executionItems.Add(createWithdirOTO);

                        // The assignment stores the compound's UniqueName as Id and the bare
                        // direction as InternalNumber. The snapshot reads InternalNumber back as
                        // SecondItem on the next edit.
                        mdDA.Id = newMDCF.UniqueName;
                        mdDA.InternalNumber = tempMD;
                        mdDA.Type = HarnessTags.MOLDINGDIRECTION;
                        IList<DefaultAssignment> values = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
                        int newNumber = values.Count + 1;
                        AssignmentInfo associateAssignInfo = new AssignmentInfo(mdDA.Id, mdDA.Category, mdDA);
                        executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                    }
                }
                else
                {
                    // An empty direction always asks for deletion. The image is removed only if
                    // the snapshot recorded a previous direction.
                    DeleteSubTextFigure(executionItems, HarnessTags.MOLDINGDIRECTION);
                    IEnumerable<IFigure> imgFigures = m_design.Presentor.FigureContainer.DefaultFigures;

                    foreach (IFigure f in imgFigures)
                    {
                        if (f.Tag == null)
                            continue;
                        if (!string.IsNullOrEmpty(m_currentConnInfo.LRUpDownImageidList.SecondItem) && f.Tag.ToString().StartsWith(m_currentConnInfo.ConnectorAssignment.InternalNumber + "_"))
                        {
                            executionItems.Add(new DeleteFigureAction(f, figureContainer, selectionService, -1));
                            break;
                        }
                    }
                }
                #endregion
                // Hold direction is always removed first. When a value is given, a new assignment
                // carrying that value as Description is attached. It has no figure.
                if (!string.IsNullOrEmpty(m_modConnUiInfo.ConnectorHoldDirection))
                {
                    DeleteSubTextFigure(executionItems, HarnessTags.HoldDirection);
                    DefaultAssignment holdDAssignment = new DefaultAssignment();
                    holdDAssignment.Type = HarnessTags.HoldDirection;
                    holdDAssignment.Description = m_modConnUiInfo.ConnectorHoldDirection;
                    AssignmentInfo associateAssignInfo = new AssignmentInfo(holdDAssignment.Id, holdDAssignment.Category, holdDAssignment);
                    executionItems.Add(new AddAssociatePartAction(m_copyConnM, associateAssignInfo));
                }
                else
                {
                    DeleteSubTextFigure(executionItems, HarnessTags.HoldDirection);
                }

                // The old assignment is deleted and the edited copy is created with the same Id.
                // Every change queued on m_copyConnM reaches the model only through this pair.
                executionItems.Add(new DeletePartAssignmentAction(m_design, m_currentConnInfo.ConnectorAssignment));
                executionItems.Add(new CreatePartAssignmentAction(m_design, m_copyConnM));

                #endregion
                return executionItems;
            }
        }

        /// <summary>
        /// Queues removal of every associated part whose annotation-layer figure is tagged
        /// "SubMaterial", together with its figure, its relation and a single child option text.
        /// Parts whose figure is not found are skipped.
        /// </summary>
        private void DeleteSubMatFigure(List<AbstractAction> executionItems)
        {
            IRelationContainer relationContainer = m_design.RelationContainer;
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            ILayer figureContainer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            string id = m_currentConnInfo.ConnectorAssignment.Id;
            IDictionary<string, IOneToOneRelation> otos = m_design.RelationContainer.OneToOneRelations;
            // Iterates the current assignment's associated parts. Keys are removed only from the
            // copy, so the dictionary being iterated is not changed.
            foreach (KeyValuePair<string, AssignmentInfo> pair in m_currentConnInfo.ConnectorAssignment.AssociatedPartAssignments)
            {
                AssignmentInfo removeAssignmentInfo = pair.Value;
                BaseItem subPart = pair.Value.AssignmentItem;
                string relationId = pair.Value.Id;
                // The AssignmentInfo Id is the sub-material text's UniqueName, as set when it was
                // created above.
                IFigure removingFigure = figureContainer.FindFigure(relationId);
                if (removingFigure == null)
                    continue;

                if (removingFigure.Tag != null && removingFigure.Tag.ToString().Equals("SubMaterial"))
                {
                    if (removeAssignmentInfo != null)
                        executionItems.Add(new DeleteAssociatePartAction(m_currentConnInfo.ConnectorAssignment, removeAssignmentInfo));
                    // Pruning the copy keeps the removed part out of the assignment that the final
                    // swap creates.
                    if (m_copyConnM.AssociatedPartAssignments.ContainsKey(pair.Key))
                        m_copyConnM.AssociatedPartAssignments.Remove(pair.Key);
                    if (subPart != null)
                        executionItems.Add(new DeletePartAssignmentAction(m_design, subPart));
                    if (removingFigure != null)
                    {
                        executionItems.Add(new DeleteFigureOnLayerAction(removingFigure, figureContainer, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, removingFigure.UniqueName));
                        // Exactly one one-level child is treated as the option text and deleted
                        // too. With zero or several children, none are touched.
                        List<IFigure> tempIFigures = HarnessControllerHelper.FindOneLevelChildFigures(m_design, removingFigure.UniqueName);
                        if (tempIFigures.Count == 1)
                        {
                            IFigure sub2F = tempIFigures[0];
                            executionItems.Add(new DeleteFigureOnLayerAction(sub2F, figureContainer, selectionService));
                            executionItems.Add(new DeleteOneToOneRelation(relationContainer, sub2F.UniqueName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues a figure deletion and a relation deletion for each id, looking the figures up on
        /// the annotation layer.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, IEnumerable<string> connectTextIds)
        {
            ILayer figureContainer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;
            foreach (string tempRemoveId in connectTextIds)
            {
                IFigure removingFigure = figureContainer.FindFigure(tempRemoveId);
                executionItems.Add(new DeleteFigureOnLayerAction(removingFigure, figureContainer, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, tempRemoveId));
            }
        }

        /// <summary>
        /// Removes the first associated part of the given Type, with its figure on the Others layer
        /// when present. Associated parts that are not a DefaultAssignment are skipped.
        /// </summary>
        private void DeleteSubTextFigure(List<AbstractAction> executionItems, string Type)
        {
            // Parts whose AssignmentItem is not a DefaultAssignment are skipped by the type test.
            IRelationContainer relationContainer = m_design.RelationContainer;
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            foreach (KeyValuePair<string, AssignmentInfo> pair in m_currentConnInfo.ConnectorAssignment.AssociatedPartAssignments)
            {
                //타입에 따른 수정
                if (pair.Value.AssignmentItem is DefaultAssignment && (pair.Value.AssignmentItem as DefaultAssignment).Type == Type)
                {
                    AssignmentInfo removeAssignmentInfo = pair.Value;
                    BaseItem subPart = pair.Value.AssignmentItem;
                    string relationId = pair.Value.Id;
                    // Searched only on the others layer. End jig and hold direction parts have no
                    // figure there, so only their assignment and association are removed.
                    IFigure removingFigure = m_otherLyr.FindFigure(relationId);
                    if (removeAssignmentInfo != null)
                        executionItems.Add(new DeleteAssociatePartAction(m_currentConnInfo.ConnectorAssignment, removeAssignmentInfo));

                    // The key is removed from the copy so the re-created assignment no longer
                    // carries this part.
                    if (m_copyConnM.AssociatedPartAssignments.ContainsKey(pair.Key))
                        m_copyConnM.AssociatedPartAssignments.Remove(pair.Key);

                    if (subPart != null)
                        executionItems.Add(new DeletePartAssignmentAction(m_design, subPart));

                    if (removingFigure != null)
                    {
                        executionItems.Add(new DeleteFigureOnLayerAction(removingFigure, m_otherLyr, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, removingFigure.UniqueName));
                        if (m_copyConnM != null)
                        {
                            // A second removal, keyed by the figure's UniqueName, in case the copy
                            // stores the part under that name instead of the pair's key.
                            if (m_copyConnM.AssociatedPartAssignments.ContainsKey(removingFigure.UniqueName))
                                m_copyConnM.AssociatedPartAssignments.Remove(removingFigure.UniqueName);
                        }
                    }
                    // Stops after the first part of the type. A second part with the same Type
                    // stays attached.
                    break;
                }
            }
        }
        /// <summary>
        /// Returns the first annotation-layer figure among the relation's annotation ids whose Tag
        /// string equals type. Null relations, missing figures and untagged figures all end in
        /// null.
        /// </summary>
        private IFigure GetOtorTxtName(IOneToOneRelation oto, string type)
        {
            ILayer figureContainer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            if (oto != null)
            {
                foreach (string id in oto.AnnotationTextIds)
                {
                    IFigure f = figureContainer.FindFigure(id);
                    if (f == null)
                        continue;

                    if (f.Tag == null)
                        continue;
                    if (f.Tag.ToString().Equals(type))
                        return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills m_currentConnInfo from the connector's existing associated parts. The flags and
        /// lists it sets are the baseline that ExecutionItems diffs against.
        /// </summary>
        private void currentConnMandFigureSetting(ConnectorAssignment connM)
        {
            // The snapshot object is created even when the figure is missing. In that case
            // ConnectorAssignment stays unset and the flags keep their defaults.
            m_currentConnInfo = new CurrentConnInfo();
            IFigure f = m_design.Presentor.FigureContainer.FindFigure(connM.Id);
            if (f != null)
            {
                m_connF = f;
                m_currentConnInfo.ConnectorAssignment = connM;
                if (m_currentConnInfo.ConnectorAssignment != null && m_modConnUiInfo != null)
                {
                    // Each DefaultAssignment is sorted by its Type. The first matching tag sets
                    // its flag, and non-default items are ignored.
                    foreach (KeyValuePair<string, AssignmentInfo> pair in m_currentConnInfo.ConnectorAssignment.AssociatedPartAssignments)
                    {
                        DefaultAssignment subAssignment = pair.Value.AssignmentItem as DefaultAssignment;
                        if (subAssignment == null)
                        {
                            continue;
                        }
                        else if (subAssignment.Type.Equals(HarnessTags.FAULTYASSEMBLYPREVENTION))
                        {
                            m_currentConnInfo.FaultyAssemblyPreventionCheck = true;
                        }
                        else if (subAssignment.Type.Equals(HarnessTags.TAPTERMINAL025))
                        {
                            m_currentConnInfo.TapTerminalCheck = true;
                        }
                        else if (subAssignment.Type.Equals(HarnessTags.WIREDIRECTION))
                        {
                            m_currentConnInfo.WithdrawDirectionCheck = true;
                        }
                        else if (subAssignment.Type.Equals(HarnessTags.ENDJIG))
                        {
                            m_currentConnInfo.EndJigCheck = true;
                        }
                        else if (subAssignment.Type.Equals(HarnessTags.MOLDINGDIRECTION))
                        {
                            // For molding direction, the snapshot keeps the assignment Id and the
                            // direction text. SecondItem is compared and reused in the image Tag
                            // by ExecutionItems.
                            m_currentConnInfo.LRUpDownImageidList.FirstItem = subAssignment.Id;
                            m_currentConnInfo.LRUpDownImageidList.SecondItem = subAssignment.InternalNumber;

                        }
                        else
                        {
                            // Any other typed part with an InternalNumber counts as a
                            // sub-material. A non-empty list triggers DeleteSubMatFigure during
                            // the rebuild.
                            if (!string.IsNullOrEmpty(subAssignment.Type))
                            {
                                if (!string.IsNullOrEmpty(subAssignment.InternalNumber))
                                    m_currentConnInfo.ConnectorSubPart.Add(subAssignment.InternalNumber);
                            }
                        }
                    }
                }
            }
        }
    }
}
