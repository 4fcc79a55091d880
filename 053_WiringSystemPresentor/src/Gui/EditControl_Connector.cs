/*
 * Edits one or more connector part assignments at once and rebuilds their drawing from the edited
 * values. The constructor resolves the given ids to ConnectorAssignment models, and initForm shows
 * each property's shared value, or the variousValue marker where the selected connectors disagree.
 * On OK, reCreateMultiConnectorAction builds an ordered list of undoable actions for each
 * connector. That list deletes the old assignment, its figure, its relations, its annotation texts
 * and its cavity-number texts, then recreates them with the same ids, reusing the old text
 * positions. OK_Button_Click records the whole list in one transaction and redraws. The layer
 * fields are filled at the start of reCreateMultiConnectorAction, and the text helpers read them,
 * so the helpers must only run inside that call.
 */
using WiringSystem.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using MongoRepository;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;


namespace WiringSystem.Presentor.Gui
{
    public partial class EditControl_Connector : XtraUserControl
    {
        /// <summary>
        /// Supplies the document, relation container, action manager and view that every step below
        /// reads or changes.
        /// </summary>
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// The connectors being edited. reCreateMultiConnectorAction swaps in the replacement
        /// models, so a second OK acts on the models the first OK created, not on the deleted ones.
        /// </summary>
        private List<ConnectorAssignment> modelList;
        /// <summary>
        /// Part list of the parent revision; it is read only by the option editor dialog.
        /// </summary>
        private readonly IList<PartList> _partList;
        /// <summary>
        /// Set at the start of reCreateMultiConnectorAction. DeleteConnectorConnectionTextFigures,
        /// DeleteChildTextFigures and AddTxtExecutionItems use _annoLyr, so they depend on that
        /// call order.
        /// </summary>
        private ILayer _otherLyr;
        private ILayer _nodeLyr;
        private ILayer _annoLyr;

        /// <summary>
        /// Marker shown when selected connectors hold different values. On OK, a text field still
        /// equal to it means "leave each connector's own value unchanged".
        /// </summary>
        private string variousValue = "*다양함*";
        /// <summary>
        /// Set in Option_KeyDown and read in Option_KeyPress; KeyDown fires before KeyPress for the
        /// same keystroke, so the flag always reflects the current key.
        /// </summary>
        private bool TF_Key = false;
        
        /// <summary>
        /// figList holds model ids; ids that do not resolve to a ConnectorAssignment are dropped,
        /// so the form can show fewer connectors than ids passed.
        /// </summary>
        public EditControl_Connector(IHarnessDesign design, List<string> figList)
        {
            // Must run before initForm, which writes into the designer-created controls.
            InitializeComponent();
            this.m_design = design;
            this.modelList = getModel(figList);
            this.initForm();

            // Fetched by the design's ParentRevisionId after the form is filled; only the option
            // dialog reads it, and that can only open once the constructor has returned.
            _partList = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(m_design.ParentRevisionId).PartList;            
        }

        #region [Init]
        /// <summary>
        /// Looks up each id in order and keeps only hits; an id listed twice is looked up and added
        /// twice.
        /// </summary>
        private List<ConnectorAssignment> getModel(List<string> figList)
        {
            List<ConnectorAssignment> modelList = new List<ConnectorAssignment>();
            foreach (var id in figList)
            {
                ConnectorAssignment model = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(id);
                if (model != null) modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// Folds every property across all models into prop through chkProp, so each key ends with
        /// the common value or the marker. Example: plates "T" then "G" store "T" first, then the
        /// mismatch replaces it with the marker. Keys are only added inside the loop, so at least
        /// one model is expected.
        /// </summary>
        private void initForm()
        {
            string txOpt = variousValue;
            string txVSm = variousValue;
            string txCmp = variousValue;
            string txPlt = variousValue;
            string txLoc = variousValue;
            string txInt = variousValue;
            string txMan = variousValue;

            Dictionary<string, object> prop = new Dictionary<string, object>();
            foreach (ConnectorAssignment model in modelList)
            {
                prop = chkProp(prop, "txOpt", model.OptionExpression.Content);
                prop = chkProp(prop, "txVSm", model.IsVirtual);
                prop = chkProp(prop, "txCmp", model.IsBeforeCrimp);
                prop = chkProp(prop, "txPlt", model.PlateMaterial);
                prop = chkProp(prop, "txLoc", model.Name);
                prop = chkProp(prop, "txInt", model.InternalNumber);
                prop = chkProp(prop, "txMan", model.ManufactureNumber);
            }
            // Null model values were stored as empty strings by chkProp, so ToString here yields
            // "" rather than failing.
            this.edit_Option.Text = prop["txOpt"].ToString();
            this.combobox_Plate.Text = prop["txPlt"].ToString();
            this.lb_Loc.Text = prop["txLoc"].ToString();
            this.lb_internalNo.Text = prop["txInt"].ToString();
            this.lb_manuNo.Text = prop["txMan"].ToString();

            // Marker becomes a null EditValue, which the check box shows as indeterminate; a
            // stored true (ToString gives "True", equal to bool.TrueString) checks it; otherwise
            // the designer default is kept.
            if (prop["txVSm"].Equals(variousValue)) this.checkEditVS.EditValue = null;
            else if (prop["txVSm"].ToString().Equals(bool.TrueString)) this.checkEditVS.EditValue = true;


            // Same three-way mapping as the virtual flag, applied to the crimp flag.
            if (prop["txCmp"].Equals(variousValue)) this.checkEditCrimping.EditValue = null;
            else if (prop["txCmp"].ToString().Equals(bool.TrueString)) this.checkEditCrimping.EditValue = true;

        }

        /// <summary>
        /// The first value for a key is stored as given. Later values are compared by string form,
        /// and any mismatch replaces the entry with the marker, which then stays unless a later
        /// value's text equals the marker. Null counts as empty string, so null and "" are treated
        /// as equal. Returns the same dictionary it was passed.
        /// </summary>
        private Dictionary<string, object> chkProp(Dictionary<string, object> prop, string key, object value)
        {
            if (value == null) value = string.Empty;
            if (prop.ContainsKey(key))
            {
                if (prop[key].ToString() != value.ToString()) prop[key] = variousValue;
            }
            else
            {
                prop.Add(key, value);
            }
            return prop;
        }
        #endregion

        #region [Option Expression]
        /// <summary>
        /// False only when Ctrl is the sole modifier held, so Ctrl shortcuts type normally. Any
        /// other keystroke, including Enter or Ctrl+Shift combinations, sets the flag and routes
        /// the next KeyPress to the editor dialog.
        /// </summary>
        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            TF_Key = (Control.ModifierKeys == Keys.Control) ? false : true;
        }

        /// <summary>
        /// When the flag is set, the typed character is swallowed and the option editor opens,
        /// seeded with the current text. On OK the box takes the dialog's validated option with the
        /// caret at the end; on cancel the text stays as it was.
        /// </summary>
        private void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;

                // Right and Bottom of a direct child are in this control's client coordinates, so
                // this.PointToScreen turns the box's lower-right corner into the screen point
                // handed to the dialog.
                Point p1 = new Point(edit_Option.Right, edit_Option.Bottom);
                Point p2 = this.PointToScreen(p1);

                FrmOptionEditor frm = new FrmOptionEditor(_partList, edit_Option.Text, p2);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    edit_Option.Text = frm._ValidOption;
                    edit_Option.SelectionStart = edit_Option.Text.Length;
                }
            }
            else e.Handled = false;
        }
        #endregion

        #region [OK_BTN_Click]
        /// <summary>
        /// Only option, virtual flag, crimp flag and plate are editable. Location, internal and
        /// manufacturer numbers are carried over from the existing models by the copy constructor.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {            
            string txOpt = edit_Option.Text;
            // A null EditValue means the box was left indeterminate, and each connector keeps its
            // own flag.
            object txVSm = checkEditVS.EditValue;
            object txCmp = checkEditCrimping.EditValue;
            string txPlt = combobox_Plate.Text;
            
            List<AbstractAction> actList = reCreateMultiConnectorAction(txOpt, txVSm, txCmp, txPlt);
            ActionManager actMgr = m_design.ActionManager;

            // Groups every recorded action into one transaction so a single undo reverts the whole
            // edit. List order is kept, so each connector's deletions precede recreations that
            // reuse the same ids.
            using (Transaction.Create(m_design.ActionManager))
            {
                foreach (AbstractAction act in actList)
                {
                    actMgr.RecordAction(act);
                }
            }

            // Redraws after the transaction closes so the recreated figures and texts show up.
            m_design.Presentor.View.RenderAll(true);
        }
        #endregion

        #region [Recreate Action]
        /// <summary>
        /// For each connector, this reads the old figure, relations and text positions while they
        /// still exist, then builds a replacement model with the edited values applied. It queues
        /// deletions first and creations second. Nothing is deleted here; the actions only run once
        /// recorded. Circuit references get the new plate material written directly on the model
        /// rather than through an action.
        /// </summary>
        private List<AbstractAction> reCreateMultiConnectorAction(string txOpt, object txVSm, object txCmp, string txPlt)
        {
            List<AbstractAction> actList = new List<AbstractAction>();
            List<ConnectorAssignment> NewmodelList = new List<ConnectorAssignment>();

            // Cached in fields for the helper methods called below.
            this._otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            this._nodeLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            this._annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            foreach (var connModel in modelList)
            {
                ///////////////////////////////////////////////////////////////
                //************************ [일단 예전 도면] ***********************
                ///////////////////////////////////////////////////////////////
                IFigure oldFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Others).FindFigure(connModel.Id);
                // The original stays the one queued for deletion, while the copy supplies the
                // children for the new compound figure and serves as the anchor box for default
                // text placement.
                IFigure newFigure = oldFigure.Copy(); //단순 복사본에 불과하다.

                //Model Data 만들기.
                ConnectorAssignment replacemodel = new ConnectorAssignment(connModel) { Id = connModel.Id };
                #region [replace]
                // Text fields equal to the marker are skipped; null flags keep the copied values.
                // Example: three connectors with mixed plates and an untouched plate box keep "T",
                // "G" and "V"; choosing "B" gives all three "B". Choosing the empty item writes an
                // empty plate.
                if (txOpt != variousValue) replacemodel.OptionExpression.Content = txOpt;
                // Non-null EditValue from a CheckEdit is a boxed bool here, which the cast
                // unboxes.
                if (txVSm != null) replacemodel.IsVirtual = (bool)txVSm;
                if (txCmp != null) replacemodel.IsBeforeCrimp = (bool)txCmp;
                if (txPlt != variousValue) replacemodel.PlateMaterial = txPlt;
                #endregion

                //Annotation Locatate
                Dictionary<LocInfo, List<PointD>> annoLocMap = AnnotationLocate(connModel);

                //CompoundFigure
                List<IFigure> figList = new List<IFigure>();
                // The copied figure is treated as a CompoundFigure; its children are regrouped
                // into a new compound that carries the connector's id and the Connector category.
                foreach (IFigure figure in ((CompoundFigure)newFigure).Figures)
                {
                    #region [virtual이면 스타일 바꾸기]
                    if (txVSm != null)
                    {
                        // Virtual connectors are stroked red and others blue, but only when the
                        // flag was set explicitly; with an indeterminate box each child keeps its
                        // stroke.
                        figure.StrokeColor = (txVSm.ToString().Equals(bool.TrueString)) ? Color.Red : Color.Blue; 
                    }
                    #endregion
                    figList.Add(figure);
                }

                // Reusing the old id keeps layer lookups and relation keys pointing at the
                // recreated figure.
                CompoundFigure newBaseFigure = new CompoundFigure(figList) { UniqueName = replacemodel.Id, Category = (int)FigureCategory.Connector, };
                CompoundFigure tempCompFigure = newBaseFigure as CompoundFigure;

                //Cavity Model & 1:1 Relation 정보.
                Dictionary<string, CavityAssignment> cavAssModelMap = FindHelper.GetCavityModelMapByConnectorModel(m_design, connModel);
                // Built from the old model now, before any queued deletion has run.
                IRelationContainer relContainer = m_design.RelationContainer;
                // Read through the indexer, so the connector must already have a one-to-one
                // relation.
                IOneToOneRelation rel = m_design.RelationContainer.OneToOneRelations[connModel.Id]; 
                #region [delete작업]
                //1. Connector & 2. Connector Figure 삭제 & 3.  1:1 Relation
                actList.Add(new DeletePartAssignmentAction(m_design, connModel));
                // Removes the original figure from the Others layer, not the copy being reused.
                actList.Add(new DeleteFigureOnLayerAction(oldFigure, _otherLyr, m_design.Presentor.SelectionService));
                actList.Add(new DeleteOneToOneRelation(relContainer, rel));

                //4. Connector Text & 5.  Text 1:1 Relation
                DeleteConnectorConnectionTextFigures(actList, rel.AnnotationTextIds);

                //6. [CavityAssignment의 Cav num Text & 7. 1:1 Relation 삭제]                
                if (relContainer.OneToManyRelations.ContainsKey(connModel.Id))
                {
                    // Present only when the connector has child texts; the relation and each text
                    // it lists are queued for removal.
                    IOneToManyRelation oneToManyRelation = relContainer.OneToManyRelations[connModel.Id];
                    actList.Add(new DeleteOneToManyRelation(relContainer, oneToManyRelation));                    
                    DeleteChildTextFigures(actList, oneToManyRelation.ConnectionIds);
                }

                //8.  Cavity assignment Figure 삭제 & 9. Cavity Figure 재생성
                foreach (var cavAssModel in cavAssModelMap.Values)
                {
                    // Cavity texts sit on the annotation layer keyed by cavity assignment id.
                    IFigure cavFigureOld = _annoLyr.FindFigure(cavAssModel.Id);
                    //8. Cavity assignment Figure 삭제
                    actList.Add(new DeleteFigureOnLayerAction(cavFigureOld, _annoLyr, m_design.Presentor.SelectionService));
                    
                    //9. Cavity Figure,
                    var cavText = AnnoTextCreator.CavityNumber(m_design, new PointD(0, 0), cavAssModel.Name);
                    // The new text is created at the origin and then shifted by the gap between
                    // the two FitBox top-left corners. Example: old corner (120,40) and new corner
                    // (0,-3) give a move of (120,43), landing it exactly where the old text was.
                    cavText.Move(new Vector2D(cavFigureOld.FitBox.Left - cavText.FitBox.Left, cavFigureOld.FitBox.Top - cavText.FitBox.Top));
                    cavText.UniqueName = cavAssModel.Id;
                    // The old tag is kept so tag-based lookups still match the recreated text.
                    cavText.Tag = cavFigureOld.Tag;
                    cavText.Category = (int)ItemCategory.CavityAssignment;
                    actList.Add(new CreateFigureOnLayerAction(cavText, _annoLyr, m_design.Presentor.SelectionService));  
                }
                #endregion

                //[신규]
                actList.Add(new CreateFigureOnLayerAction(tempCompFigure, _otherLyr, m_design.Presentor.SelectionService));
                // The replacement model is queued after its figure, under the same id as the
                // deleted one.
                actList.Add(new CreatePartAssignmentAction(m_design, replacemodel));

                List<string> oneToOneTexts = new List<string>();
                // Queues the recreated annotation texts and collects their names into
                // oneToOneTexts for the connector's new relation.
                AddTxtFiguresExcutionItems(actList, annoLocMap, oneToOneTexts, newFigure, replacemodel);

                // The parent link survives only when it names a Node found in the topologies;
                // otherwise the new relation gets an empty parent id.
                var oldRelation = relContainer.OneToOneRelations[connModel.Id];
                var oldRelationParentId = oldRelation.ParentRelationId;
                var oldParent = m_design.Document.Topologies.FindItem<Node>(oldRelationParentId);
                var newRel = new OneToOneRelation(replacemodel.Id) { ParentRelationId = oldParent == null ? "" : m_design.Document.Topologies.FindItem<Node>(oldParent.Id).Id };
                actList.Add(new CreateOneToOneRelation(m_design.RelationContainer, newRel));
                // Links the connector's new relation to every text created above.
                newRel.AddAnnotations(oneToOneTexts);

                // Pushes the plate material down through slot, cavity and contact point to every
                // circuit reference. Missing slots, contact points without references and
                // unresolved references are skipped.
                if ((replacemodel as ConnectorAssignment).SlotAssignments.Count > 0)
                {
                    foreach (var slovAssID in (replacemodel as ConnectorAssignment).SlotAssignments)
                    {
                        var slotAssModel = m_design.Document.Connectivities.FindItem<SlotAssignment>(slovAssID) as SlotAssignment;
                        if (slotAssModel == null) continue; 

                        foreach (var cavAssID in slotAssModel.CavityAssignments)
                        {
                            var cavAssmodel = m_design.Document.Connectivities.FindItem<CavityAssignment>(cavAssID) as CavityAssignment;
                            var contactPoint = m_design.Document.Connectivities.FindItem<ContactPoint>(cavAssmodel.ContactPoint) as ContactPoint;

                            if (contactPoint.CircuitReferencesID.Count == 0) continue;

                            foreach (var circuitRefId in contactPoint.CircuitReferencesID)
                            {
                                var circuitRef = m_design.Document.Connectivities.FindItem<CircuitReference>(circuitRefId) as CircuitReference;
                                if ((object)circuitRef == null)
                                    continue;
                                else
                                    circuitRef.PlateMaterialByConnector = replacemodel.PlateMaterial;
                            }                          
                        }
                    }
                }                    

                // Replacements are collected so modelList can be swapped once the loop ends.
                NewmodelList.Add(replacemodel as ConnectorAssignment);
            }
            modelList = NewmodelList;
            return actList;
        }

        /// <summary>
        /// Records where each existing connector text sits, keyed by its tag, so recreated texts
        /// return to the same place. Single-value tags use Add and are expected once per connector.
        /// Blank and ShrinkTube points accumulate in relation order. Texts missing from the layer
        /// or without a tag are skipped.
        /// </summary>
        private Dictionary<LocInfo, List<PointD>> AnnotationLocate(ConnectorAssignment connModel)
        {
            Dictionary<LocInfo, List<PointD>> locMap = new Dictionary<LocInfo, List<PointD>>();

            ILayer annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            IDictionary<string, IOneToOneRelation> relMap = m_design.RelationContainer.OneToOneRelations;
            // Called while building the list, before any deletion runs, so the old texts are still
            // on the layer.
            IEnumerable<string> textIds = relMap[connModel.Id].AnnotationTextIds;
            foreach (string textId in textIds)
            {

                TextFigure txtFigure = annoLayer.FindFigure(textId) as TextFigure;
                if (txtFigure == null) continue;

                if (txtFigure.Tag == null) continue;

                if (txtFigure.Tag.ToString() == HarnessTags.Location) locMap.Add(LocInfo.Location, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                if (txtFigure.Tag.ToString() == HarnessTags.InternalNumber) locMap.Add(LocInfo.InternalNumber, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                if (txtFigure.Tag.ToString() == HarnessTags.ManufactureNumber) locMap.Add(LocInfo.ManufactureNumber, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                if (txtFigure.Tag.ToString() == HarnessTags.OptionExpression) locMap.Add(LocInfo.Option, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                if (txtFigure.Tag.ToString() == HarnessTags.Blank)
                {
                    if (locMap.ContainsKey(LocInfo.Blank)) locMap[LocInfo.Blank].Add(new PointD(txtFigure.X, txtFigure.Y));
                    else locMap.Add(LocInfo.Blank, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                }
                if (txtFigure.Tag.ToString() == HarnessTags.ShrinkTube)
                {
                    if (locMap.ContainsKey(LocInfo.ShrinkTube)) locMap[LocInfo.ShrinkTube].Add(new PointD(txtFigure.X, txtFigure.Y));
                    else locMap.Add(LocInfo.ShrinkTube, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                }
                if (txtFigure.Tag.ToString() == HarnessTags.PlateMaterial) locMap.Add(LocInfo.PlateMaterial, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });
                if (txtFigure.Tag.ToString() == HarnessTags.ConnectorNumber) locMap.Add(LocInfo.ConnectorNumber, new List<PointD>() { new PointD(txtFigure.X, txtFigure.Y) });

            }
            return locMap;
        }

        /// <summary>
        /// For each connector text id, this queues removal of the figure from the annotation layer
        /// and of the text's own one-to-one relation, which is keyed by that id.
        /// </summary>
        private void DeleteConnectorConnectionTextFigures(List<AbstractAction> executionItems, IEnumerable<string> connectTextIds)
        {
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;
            foreach (string connectTextId in connectTextIds)
            {                
                IFigure figureOld = this._annoLyr.FindFigure(connectTextId);
                executionItems.Add(new DeleteFigureOnLayerAction(figureOld, this._annoLyr, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, connectTextId));
            }
        }

        /// <summary>
        /// Same pattern for the cavity-number texts listed by the connector's one-to-many relation.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, IEnumerable<string> connectTextIds)
        {
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;
            foreach (string connectTextId in connectTextIds)
            {
                IFigure cavTextFigureOld = this._annoLyr.FindFigure(connectTextId);
                executionItems.Add(new DeleteFigureOnLayerAction(cavTextFigureOld, this._annoLyr, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, connectTextId));
            }
        }
                
        /// <summary>
        /// For each text kind, a position recorded by AnnotationLocate is reused; otherwise a
        /// default layout relative to cf's FitBox applies. The upper stack grows from the
        /// connector's top edge by totalH. Example: a manufacturer text of height 3 puts the
        /// internal-number bottom at Top+3, and another height-3 text puts the location bottom at
        /// Top+6.
        /// </summary>
        private void AddTxtFiguresExcutionItems(List<AbstractAction> actions, Dictionary<LocInfo, List<PointD>> locMap, List<string> txtFigureList, IFigure cf, ConnectorAssignment connectorAssignment)
        {
            double totalH = 0;
            double locX, locY;

            // Add Manufacture number.
            if (!string.IsNullOrEmpty(connectorAssignment.ManufactureNumber))
            {
                locX = (locMap.ContainsKey(LocInfo.ManufactureNumber)) ? locMap[LocInfo.ManufactureNumber][0].X : 0;
                locY = (locMap.ContainsKey(LocInfo.ManufactureNumber)) ? locMap[LocInfo.ManufactureNumber][0].Y : 0;
                TextFigure manuTextFigure = AnnoTextCreator.ManufacturerNumber(m_design, new PointD(locX, locY), connectorAssignment.ManufactureNumber);
                if (!locMap.ContainsKey(LocInfo.ManufactureNumber))
                {
                    // Centred horizontally on the connector with its bottom on the connector's top
                    // edge.
                    Vector2D moveVector2 = new Vector2D(cf.FitBox.CenterX - manuTextFigure.FitBox.CenterX, cf.FitBox.Top - manuTextFigure.FitBox.Bottom);
                    manuTextFigure.Move(moveVector2);
                }
                AddTxtExecutionItems(actions, connectorAssignment.Id, manuTextFigure);

                txtFigureList.Add(manuTextFigure.UniqueName);
                totalH += manuTextFigure.FitBox.Height;
            }

            // Add Internal number.
            locX = (locMap.ContainsKey(LocInfo.InternalNumber)) ? locMap[LocInfo.InternalNumber][0].X : 0;
            locY = (locMap.ContainsKey(LocInfo.InternalNumber)) ? locMap[LocInfo.InternalNumber][0].Y : 0;
            TextFigure inText = AnnoTextCreator.InternalNumber(m_design, new PointD(locX, locY), connectorAssignment.InternalNumber);
            if (!locMap.ContainsKey(LocInfo.InternalNumber))
            {
                // totalH still grows when a recorded position was reused, so the default stacking
                // offset counts every text placed before it.
                Vector2D moveVector3 = new Vector2D(cf.FitBox.CenterX - inText.FitBox.CenterX, cf.FitBox.Top - (inText.FitBox.Bottom - totalH));
                inText.Move(moveVector3);
            }
            AddTxtExecutionItems(actions, connectorAssignment.Id, inText);

            txtFigureList.Add(inText.UniqueName);
            totalH += inText.FitBox.Height;

            // Location
            locX = (locMap.ContainsKey(LocInfo.Location)) ? locMap[LocInfo.Location][0].X : 0;
            locY = (locMap.ContainsKey(LocInfo.Location)) ? locMap[LocInfo.Location][0].Y : 0;
            TextFigure location = AnnoTextCreator.LocationText(m_design, new PointD(locX, locY), connectorAssignment.Name);
            if (!locMap.ContainsKey(LocInfo.Location))
            {
                Vector2D moveVector1 = new Vector2D(cf.FitBox.CenterX - location.FitBox.CenterX, cf.FitBox.Top - (location.FitBox.Bottom - totalH));
                location.Move(moveVector1);
            }
            AddTxtExecutionItems(actions, connectorAssignment.Id, location);
            txtFigureList.Add(location.UniqueName);

            // A Numbering of -1 means no number text is created.
            if (connectorAssignment.Numbering != -1)
            {
                locX = (locMap.ContainsKey(LocInfo.ConnectorNumber)) ? locMap[LocInfo.ConnectorNumber][0].X : 0;
                locY = (locMap.ContainsKey(LocInfo.ConnectorNumber)) ? locMap[LocInfo.ConnectorNumber][0].Y : 0;
                TextFigure connNumTextFigure1 = AnnoTextCreator.ConnectorNumber(m_design, new PointD(locX, locY), connectorAssignment.Numbering.ToString());
                if (!locMap.ContainsKey(LocInfo.ConnectorNumber))
                {
                    // Ends 2 units left of the location text, with tops aligned.
                    Vector2D val = new Vector2D(location.FitBox.Left - connNumTextFigure1.FitBox.Right - 2.0, location.FitBox.Top - connNumTextFigure1.FitBox.Top);
                    connNumTextFigure1.Move(val);
                }
                AddTxtExecutionItems(actions, connectorAssignment.Id, connNumTextFigure1);
                txtFigureList.Add(connNumTextFigure1.UniqueName);
            }

            // Blank texts stack down from the connector's bottom edge, each shifted by the heights
            // already placed; totalH2 grows only in that default case.
            double totalH2 = 0;
            { //Blank Text
                if (connectorAssignment.Blanks != null)
                {
                    int idx = 0;
                    foreach (string blank in connectorAssignment.Blanks)
                    {
                        // Recorded blank points are indexed by the blank's position, so when any
                        // exist there should be one for each blank.
                        locX = (locMap.ContainsKey(LocInfo.Blank)) ? locMap[LocInfo.Blank][idx].X : 0;
                        locY = (locMap.ContainsKey(LocInfo.Blank)) ? locMap[LocInfo.Blank][idx].Y : 0;

                        TextFigure blankTextFigure = AnnoTextCreator.BlankText(m_design, new PointD(locX, locY), blank);
                        if (!locMap.ContainsKey(LocInfo.Blank))
                        {
                            Vector2D val11 = new Vector2D(cf.FitBox.CenterX - blankTextFigure.FitBox.CenterX, cf.FitBox.Bottom - blankTextFigure.FitBox.Top - totalH2);
                            blankTextFigure.Move(val11);
                            totalH2 += blankTextFigure.FitBox.Height;
                        }
                        AddTxtExecutionItems(actions, connectorAssignment.Id, blankTextFigure);
                        txtFigureList.Add(blankTextFigure.UniqueName);
                        ++idx;
                    }
                }
            }
            { //Shrink Tube
                if (!string.IsNullOrEmpty(connectorAssignment.ShrinkTubeCode))
                {
                    locX = (locMap.ContainsKey(LocInfo.ShrinkTube)) ? locMap[LocInfo.ShrinkTube][0].X : 0;
                    locY = (locMap.ContainsKey(LocInfo.ShrinkTube)) ? locMap[LocInfo.ShrinkTube][0].Y : 0;
                    TextFigure shrinkText = AnnoTextCreator.ShirinkTube(m_design, new PointD(locX, locY), connectorAssignment.ShrinkTubeCode);
                    if (!locMap.ContainsKey(LocInfo.ShrinkTube))
                    {
                        // Default places the shrink tube text's left edge on the connector's right
                        // edge, with tops aligned.
                        Vector2D val12 = new Vector2D(cf.FitBox.Right - shrinkText.FitBox.Left, cf.FitBox.Top - shrinkText.FitBox.Top);
                        shrinkText.Move(val12);
                    }
                    AddTxtExecutionItems(actions, connectorAssignment.Id, shrinkText);
                    txtFigureList.Add(shrinkText.UniqueName);
                }
            }
            { //Plate Material Text
                if (!string.IsNullOrEmpty(connectorAssignment.PlateMaterial))
                {
                    locX = (locMap.ContainsKey(LocInfo.PlateMaterial)) ? locMap[LocInfo.PlateMaterial][0].X : 0;
                    locY = (locMap.ContainsKey(LocInfo.PlateMaterial)) ? locMap[LocInfo.PlateMaterial][0].Y : 0;
                    TextFigure plateMaterialText = AnnoTextCreator.PlateMaterial(m_design, new PointD(locX, locY), connectorAssignment.PlateMaterial);
                    if (!locMap.ContainsKey(LocInfo.PlateMaterial))
                    {
                        // Default moves the plate text's left edge to 4 units left of the
                        // connector's left edge, with tops aligned.
                        Vector2D val13 = new Vector2D(cf.FitBox.Left - plateMaterialText.FitBox.Left - 4.0, cf.FitBox.Top - plateMaterialText.FitBox.Top);
                        plateMaterialText.Move(val13);
                    }
                    AddTxtExecutionItems(actions, connectorAssignment.Id, plateMaterialText);
                    txtFigureList.Add(plateMaterialText.UniqueName);
                }
            }
            {
                if (!string.IsNullOrEmpty(connectorAssignment.OptionExpression.Content))
                {
                    locX = (locMap.ContainsKey(LocInfo.Option)) ? locMap[LocInfo.Option][0].X : 0;
                    locY = (locMap.ContainsKey(LocInfo.Option)) ? locMap[LocInfo.Option][0].Y : 0;
                    TextFigure optionTextFig = AnnoTextCreator.Option(m_design, new PointD(locX, locY), connectorAssignment.OptionExpression.Content);
                    // The option expression records the name of its text figure, linking model and
                    // annotation.
                    connectorAssignment.OptionExpression.AnnotationId = optionTextFig.UniqueName;
                    if (!locMap.ContainsKey(LocInfo.Option))
                    {

                        // Default puts the option text just right of the location text, with tops
                        // aligned.
                        Vector2D val13 = new Vector2D(location.FitBox.Right - optionTextFig.FitBox.Left, location.FitBox.Top - optionTextFig.FitBox.Top);
                        optionTextFig.Move(val13);
                    }
                    AddTxtExecutionItems(actions, connectorAssignment.Id, optionTextFig);
                    txtFigureList.Add(optionTextFig.UniqueName);
                }
            }
        }
                
        /// <summary>
        /// Queues a relation from the text's name to the parent connector id, plus the figure's
        /// creation on the annotation layer. The figure is also registered as visible in the view
        /// immediately, outside the action list.
        /// </summary>
        private void AddTxtExecutionItems(List<AbstractAction> actions, string parentsID, IFigure txtFigure)
        {

            OneToOneRelation r2 = new OneToOneRelation(txtFigure.UniqueName) { ParentRelationId = parentsID };
            OneToOneRelation newRel2 = r2;

            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, newRel2));
            actions.Add(new CreateFigureOnLayerAction(txtFigure, _annoLyr, m_design.Presentor.SelectionService));
            m_design.Presentor.View.AddVisibleFigure(txtFigure, (int)HarnessLayerType.Annotation);
        }
        #endregion
        
        /// <summary>
        /// Wired to the check boxes, the plate combo and the control itself, so Enter there acts as
        /// OK. The option box is not wired here; Enter in it opens the option editor instead.
        /// </summary>
        private void propertyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.OK_Button.PerformClick();
            }
        }
    }
}
