/*
 * Shows a property panel for one or more selected circuit references and writes the edits back to
 * the harness design. The constructor resolves the figure ids to circuit models, and initForm
 * merges their values: a field that differs across the selection shows the variousValue marker,
 * and editors that do not apply to a circuit are disabled. The crimp-material list is edited
 * through m_MaterialList, with part numbers picked from a popup grid of EtcPart entries. On OK,
 * each circuit is copied with the edited fields, its old figure or joint is deleted and rebuilt
 * through composite actions, and these are recorded in one transaction per circuit before the view
 * is redrawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Symbol;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Model;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lemonade.Core;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// Single instance edits the whole selection passed to the constructor; modelList is replaced
    /// after each apply so later applies work on the rebuilt copies.
    /// </summary>
    public class EditControl_Circuit : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Source of documents, layers, relations, the action manager and the presenter view used
        /// by every step below.
        /// </summary>
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Circuits being edited, in the order of the figure ids; ids with no matching circuit are
        /// not included.
        /// </summary>
        private List<CircuitReference> modelList;
        /// <summary>
        /// Library parts keyed by string, shown in the popup grid; only the values are read.
        /// </summary>
        private Dictionary<string, EtcPart> _etcMap;
        /// <summary>
        /// Marker shown in a field when the selected circuits disagree; any field still holding it
        /// on apply is left untouched.
        /// </summary>
        string variousValue = "*다양함*";
        /// <summary>
        /// Rows bound to the popup grid, rebuilt from _etcMap by InitPopup.
        /// </summary>
        ArrayList etcList = new ArrayList();
        /// <summary>
        /// The material list being edited; materialListBox is only a display of it, refilled by
        /// EtcRefreshRow.
        /// </summary>
        public List<string> m_MaterialList = new List<string>();
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tx_AdjLength;
        private DevExpress.XtraEditors.SimpleButton OK_Button;
        private DevExpress.XtraEditors.ComboBoxEdit tx_plt;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit tx_Strip;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit tx_SldStrip;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton etc_AddRow;
        private DevExpress.XtraEditors.SimpleButton etc_RemoveRow;
        private DevExpress.XtraEditors.ListBoxControl materialListBox;
        private DevExpress.XtraEditors.PopupContainerEdit tx_srcPartNumber;
        private DevExpress.XtraEditors.LabelControl lb_Name;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.PopupContainerControl popUpETC;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;

        /// <summary>
        /// InitializeComponent must run first because initForm and InitPopup set properties on the
        /// controls it creates; modelList must be filled before initForm reads it.
        /// </summary>
        public EditControl_Circuit(IHarnessDesign design, List<string> figList, Dictionary<string, EtcPart> etcMap)
        {
            InitializeComponent();

            m_design = design;
            modelList = getModel(figList);
            _etcMap = etcMap;

            initForm();
            InitPopup();
        }

        /// <summary>
        /// Looks each figure id up among the document's connectivities; ids that resolve to no
        /// CircuitReference are skipped silently, so an empty result leaves the editors blank.
        /// </summary>
        private List<CircuitReference> getModel(List<string> figList)
        {
            var retList = new List<CircuitReference>();

            foreach (string figId in figList)
            {
                var cir = m_design.Document.Connectivities.FindItem<CircuitReference>(figId);
                if (cir != null) retList.Add(cir);
            }

            return retList;
        }

        //Form 초기화.
        private void initForm()
        {
            // Reset so the list reflects only the current selection.
            m_MaterialList = new List<string>();
            Dictionary<string, object> rstList = new Dictionary<string, object>();

            // Enabled flags are only ever turned off here, so a field disabled for any one circuit
            // stays disabled for the whole selection.
            foreach (CircuitReference model_item in modelList)
            {
                var connectorAssignment = FindHelper.GetConnectorModelByCircuitModel(m_design, model_item);
                // The connector assignment owning this circuit decides the branch; category -9990
                // takes the isSSO path, which is also rebuilt differently on apply.
                bool isSSO = (connectorAssignment.Category == -9990);

                if (isSSO)
                {
                    tx_plt.Enabled = false;
                    // A circuit name containing SldChar leaves every editor except the plate combo
                    // enabled; HvChar keeps only the strip length and adjustment; any other isSSO
                    // circuit keeps only the adjustment.
                    if (model_item.CircuitName.Contains(HarnessAppSettings.SldChar))
                    {

                    }
                    else if (model_item.CircuitName.Contains(HarnessAppSettings.HvChar))
                    {
                        this.tx_srcPartNumber.Enabled = false;
                        this.etc_AddRow.Enabled = false;
                        this.etc_RemoveRow.Enabled = false;
                        this.tx_SldStrip.Enabled = false;
                    }
                    else
                    {
                        this.tx_srcPartNumber.Enabled = false;
                        this.etc_AddRow.Enabled = false;
                        this.etc_RemoveRow.Enabled = false;
                        this.tx_SldStrip.Enabled = false;
                        this.tx_Strip.Enabled = false;
                    }
                }
                else
                {
                    // Non-isSSO circuits never edit strip or shield-strip lengths.
                    this.tx_SldStrip.Enabled = false;
                    this.tx_Strip.Enabled = false;
                }

                // Merges each value into rstList; for example adjustments 0, 5, 0 give "0", then
                // the marker on 5, and the marker stays because "0" differs from it.
                rstList = chkProp(rstList, "txPlt", model_item.PlateMaterial);
                rstList = chkProp(rstList, "txAdL", model_item.AdjustmentLength.ToString());
                rstList = chkProp(rstList, "txSld", model_item.ShieldStripLength.ToString());
                rstList = chkProp(rstList, "txStr", model_item.StripLength.ToString());
                rstList = chkProp(rstList, "txNam", model_item.CircuitName.ToString());

                // The "lsMat" key only marks that a first circuit has already filled
                // m_MaterialList; its stored value is never read.
                if (rstList.ContainsKey("lsMat"))
                {
                    bool isChange = false;

                    // Lists of different length, or any differing entry at the same position,
                    // replace the whole list with the single marker entry.
                    if (m_MaterialList.Count != model_item.Materials.Count)
                    {
                        isChange = true;
                    }
                    else
                    {
                        for (int i = 0; i < m_MaterialList.Count; i++)
                        {
                            if (m_MaterialList[i] != model_item.Materials[i])
                            {
                                isChange = true;
                            }
                        }
                    }

                    if (isChange)
                    {
                        m_MaterialList.Clear();
                        m_MaterialList.Add(variousValue);
                    }
                }
                else
                {
                    // First circuit: its non-empty materials become the starting list.
                    rstList.Add("lsMat", "");
                    foreach (string newElt in model_item.Materials.Where(mt => !string.IsNullOrEmpty(mt)))
                    {
                        m_MaterialList.Add(newElt);
                    }
                }
            }

            // Assumes at least one circuit was found; with an empty modelList these keys are
            // absent from rstList.
            tx_AdjLength.Text = rstList["txAdL"].ToString();
            tx_plt.Text = rstList["txPlt"].ToString();
            tx_SldStrip.Text = rstList["txSld"].ToString();
            tx_Strip.Text = rstList["txStr"].ToString();
            lb_Name.Text = rstList["txNam"].ToString();

            foreach (string elt in m_MaterialList)
            {
                materialListBox.Items.Add(elt);
            }
        }

        /// <summary>
        /// Adds the key on first sight; later values that differ by ToString replace it with the
        /// marker. Null counts as an empty string, so null and "" compare equal.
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

        private void InitPopup()
        {
            // Find box shows a loading text while the grid is filled, then is cleared at the end.
            gridETCView.FindFilterText = "Library Loading...";

            etcList = new ArrayList();
            foreach (EtcPart package in _etcMap.Values)
            {
                // Each library part becomes an ETCGridMaster row; the grid columns come from that
                // type's properties.
                etcList.Add(new ETCGridMaster(package.Id, package.InternalNumber, package.ManufacturerNumber, package.OEMNumber, package.TypeIdentity, package.Description, package.MaterialType, package.Unit));
            }
            gridETCControl.DataSource = etcList;

            // Only InternalNumber and Description stay visible, both read-only, so the popup acts
            // purely as a picker.
            gridETCView.Columns["Id"].Visible = false;
            gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["ManufacturerNumber"].Visible = false;
            gridETCView.Columns["OEMNumber"].Visible = false;
            gridETCView.Columns["Type"].Visible = false;
            gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["MaterialType"].Visible = false;
            gridETCView.Columns["Unit"].Visible = false;
            gridETCView.BestFitColumns();

            gridETCView.FindFilterText = "";
        }

        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the focused row's InternalNumber into the part-number editor and closes
            // the popup; a non-row focus does nothing.
            if (e.KeyCode == Keys.Return)
            {
                ColumnView currentView = (ColumnView)gridETCControl.FocusedView;
                ETCGridMaster master = currentView.GetFocusedRow() as ETCGridMaster;
                if (master == null)
                    return;

                tx_srcPartNumber.Text = master.InternalNumber;
                tx_srcPartNumber.ClosePopup();
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit test so clicks on headers, the find panel or empty space are ignored.
            GridHitInfo hitinfo = gridETCView.CalcHitInfo(e.X, e.Y);

            if (!hitinfo.InRow)
                return;
            ETCGridMaster master = gridETCView.GetRow(hitinfo.RowHandle) as ETCGridMaster;
            if (master == null)
                return;

            tx_srcPartNumber.Text = master.InternalNumber;
            tx_srcPartNumber.ClosePopup();
        }

        private void tx_srcPartNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The ellipsis button reuses the typed text as the grid's find filter before the popup
            // shows.
            string strEtcId = tx_srcPartNumber.Text;
            this.gridETCView.FindFilterText = strEtcId;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Wired to OK_Button; all edits are recorded first, then the whole view is rendered
            // once.
            reCreateMultiCircuitAction();
            m_design.Presentor.View.RenderAll(true);
        }

        private void reCreateMultiCircuitAction()
        {
            List<GuiLabs.Undo.IAction> actionList = new List<GuiLabs.Undo.IAction>();

            // Enabled editors mark which fields apply to every selected circuit; disabled ones are
            // never written.
            bool isPlate = tx_plt.Enabled;
            bool isMaterial = tx_srcPartNumber.Enabled;
            bool isAdjust = tx_AdjLength.Enabled;
            bool isSld = tx_SldStrip.Enabled;
            bool isStrip = tx_Strip.Enabled;

            var newModelList = new List<CircuitReference>();

            foreach (CircuitReference model_item in modelList)
            {
                var connectorAssignment = FindHelper.GetConnectorModelByCircuitModel(m_design, model_item);
                bool isSSO = (connectorAssignment.Category == -9990);
                List<string> materials = new List<string>();

             
                    // Materials are taken from the list box, skipping empty entries; the same list
                    // is built for each circuit.
                    foreach (var _item in materialListBox.Items)
                    {
                        if (!string.IsNullOrEmpty(_item.ToString())) materials.Add(_item.ToString());
                    }

                //원본 복사본 생성.

                var newModel = new CircuitReference(model_item)
                {
                    Id = model_item.Id
                };
                // Copies collected here replace modelList at the end, so the next apply starts
                // from the rebuilt circuits.
                newModelList.Add(newModel);
                // Each field is written only when its editor is enabled and does not hold the
                // "various" marker, so a field that differed across the selection keeps each
                // circuit's own value. An emptied length box also keeps each circuit's value.
                if (isPlate && tx_plt.Text != variousValue) newModel.PlateMaterial = tx_plt.Text;
                // A list containing the marker means the selection had differing materials, so
                // each circuit keeps its own.
                if (isMaterial && !materials.Contains(variousValue)) newModel.Materials = materials;
                if (isAdjust && tx_AdjLength.Text != variousValue && !string.IsNullOrEmpty(tx_AdjLength.Text)) newModel.AdjustmentLength = Convert.ToDouble(tx_AdjLength.Text);
                if (isSld && tx_SldStrip.Text != variousValue && !string.IsNullOrEmpty(tx_SldStrip.Text)) newModel.ShieldStripLength = Convert.ToDouble(tx_SldStrip.Text);
                if (isStrip && tx_Strip.Text != variousValue && !string.IsNullOrEmpty(tx_Strip.Text)) newModel.StripLength = Convert.ToDouble(tx_Strip.Text);
                
                
                // A circuit under an isSSO joint is updated by deleting the joint and creating a
                // new one in the same place, linked to the copied circuit.
                if (isSSO)
                {
                    //split 생성 부분
                    var connectorLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                    // The joint figure is found on the Others layer by the assignment's Id; its
                    // pivot becomes the new joint's position.
                    var assignmentFigure = connectorLayer.FindFigure(connectorAssignment.Id);
                    var sso = connectorAssignment as StripSplitJointAssignment;
                    var compoundFigure = assignmentFigure as ZenbeNex.CompoundFigure;
                    var partPosition = new Lemonade.Mathmatics.PointD(
                        compoundFigure.PivotX, compoundFigure.PivotY);

                    // The joint's parent relation gives the segment it sits on, needed to place
                    // the new joint on the nearest line segment.
                    var segmentId = m_design.RelationContainer.OneToOneRelations[connectorAssignment.Id].ParentRelationId;
                    var segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
                    var segFigure = segmentLayer.FindFigure(segmentId);

                    double rltTargetCoordinate;
                    double offset;
                    int startVertexIndex;

                    var closestLineSegment = AppHelper.GetClosestLineSegmentInfo(segFigure, partPosition,
                        out rltTargetCoordinate, out offset, out startVertexIndex);
                    var currentUserGrid = new Lemonade.Mathmatics.PointD(
                      m_design.SheetInformation.GridStepX, m_design.SheetInformation.GridStepY);

                    // Circuits currently attached to the joint, used below to rebuild its left and
                    // right circuit lists.
                    var oldCirList = FindHelper.GetCircuitModelMapByConnectorModel(m_design, connectorAssignment);

                    var deleteConnectorAction = new CompositeAction.ConnectorDeletion(m_design, assignmentFigure, null);

                    // Deletion actions go first in actionList so the old joint is gone before the
                    // new one with the same Id is added.
                    actionList.AddRange(deleteConnectorAction.ExecutionItems);

                    // Joint properties are copied from the old joint with the same Id, except
                    // ShrinkTubeColor, which is set empty; circuit names start empty and are
                    // filled by circuitListAdd.
                    var newSso = new StripSplitJointAssignment()
                    {
                        IsUltraSonicMelting = sso.IsUltraSonicMelting,
                        Name = sso.Name,
                        OptionExpression = { Content = sso.OptionExpression.Content },
                        MainCircuit = sso.MainCircuit,
                        ShrinkTubeCode = sso.ShrinkTubeCode,
                        ShrinkTubeColor = "",
                        MaterialList = sso.MaterialList,
                        LeftJointInfo =
                        {
                            Length = sso.LeftJointInfo.Length,
                            HeadNodeId = sso.LeftJointInfo.HeadNodeId
                        },
                        RightJointInfo =
                        {
                            Length = sso.RightJointInfo.Length,
                            HeadNodeId = sso.RightJointInfo.HeadNodeId
                        },
                        GroupNo = sso.GroupNo,
                        Id = sso.Id
                    };
                    // Circuits handed to the joint creator, left side first, then right, in the
                    // old joint's name order.
                    List<CircuitReference> cirModelList = new List<CircuitReference>();
                    foreach (string cirLName in sso.LeftJointInfo.CircuitNames)
                    {
                        circuitListAdd(newSso.LeftJointInfo, oldCirList, cirLName, cirModelList, newModel);
                    }
                    foreach (string cirRName in sso.RightJointInfo.CircuitNames)
                    {
                        circuitListAdd(newSso.RightJointInfo, oldCirList, cirRName, cirModelList, newModel);
                    }
                    // Cavity numbers are copied only for box joints, which also get a red symbol.
                    if (sso.IsBoxJoint)
                    {
                        newSso.LeftJointInfo.BoxedJointCavityNumber = sso.LeftJointInfo.BoxedJointCavityNumber;
                        newSso.RightJointInfo.BoxedJointCavityNumber = sso.RightJointInfo.BoxedJointCavityNumber;
                    }


                    // The symbol is placed at the old pivot using the sheet's grid step.
                    var jointSymbol = new CenterStripJointSymbol(
                        new ZenbeNex.SymbolCreationInfo(partPosition, currentUserGrid, ZenbeNex.Direction.Unknown));
                    if (sso.IsBoxJoint) jointSymbol.JointColor = Color.Red;

                    var partAdditionInfo = new CompositeAction.PartAdditionInfo(segmentId, newSso, null);

                    // The creator is given the segment owner, the new joint, its circuits, and the
                    // closest line segment found above.
                    var addJointAction = new CompositeAction.CenterStripJointCreator<Model.Topology.Segment>(m_design, partAdditionInfo, jointSymbol, cirModelList, closestLineSegment, partPosition);
                    actionList.AddRange(addJointAction.ExecutionItems);
                }
                //CircuitReference
                else
                {
                    // A plain circuit reference is rebuilt in its cavity: its figure is on the
                    // Annotation layer under the circuit's Id.
                    var connectorLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                    var assignmentFigure = connectorLayer.FindFigure(model_item.Id);
                    // A copy of the figure is kept for the re-add, renamed to the new model's Id,
                    // which equals the old one.
                    var deleteFigure = assignmentFigure.Copy();

                    deleteFigure.UniqueName = newModel.Id;

                    var deleteConnectorAction = new CompositeAction.DeleteAction.CircuitReferenceDeletion(
                        m_design, assignmentFigure, null);
                    actionList.AddRange(deleteConnectorAction.ExecutionItems);

                    // The relation keyed by the figure's UniqueName gives the owning cavity, which
                    // receives the new circuit.
                    var relation = m_design.RelationContainer.OneToOneRelations[assignmentFigure.UniqueName];

                    var cavityId = relation.ParentRelationId;
                    var cavity = m_design.Document.Connectivities.FindItem<CavityAssignment>(cavityId);

                    var circuitReferenceInfo = new CompositeAction.PartAdditionInfo
                    {
                        OwnerId = cavityId,
                        AssignmentItem = newModel,
                        AssignmentFigure = deleteFigure
                    };


                    var concreateAction =
                        new CompositeAction.CircuitAddition(m_design, circuitReferenceInfo, cavity);
                    actionList.AddRange(concreateAction.ExecutionItems);

                }

                // Each circuit's delete and add actions are recorded inside one transaction on the
                // ActionManager.
                using (GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
                {
                    foreach (var item in actionList)
                    {
                        m_design.ActionManager.RecordAction(item);
                    }
                }
                // Cleared so the next circuit's transaction holds only its own actions.
                actionList.Clear();
            }
            modelList = newModelList;
        }
        /// <summary>
        /// For each old circuit whose name matches Item, the name is added to the new joint side,
        /// and the edited copy is used in place of the circuit with the same name as cirModel.
        /// </summary>
        private void circuitListAdd(SplitJointInfo JointInfo, Dictionary<string, CircuitReference> oldCirList, object Item, ICollection<CircuitReference> circuitList, CircuitReference cirModel)
        {
            foreach (var model in from cir in oldCirList where cir.Value.CircuitName.Equals(Item.ToString()) select cir.Value)
            {
                JointInfo.CircuitNames.Add(Item.ToString());
                circuitList.Add(model.CircuitName.Equals(cirModel.CircuitName) ? cirModel : model);
            }
        }

        //event handler (key-down)
        private void propertyForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Wired to the editors and the control itself, so Enter in any of them applies the
            // edits through OK.
            if (e.KeyCode == Keys.Return)
            {
                OK_Button.PerformClick();
            }
        }

        private void etc_AddRow_Click(object sender, EventArgs e)
        {
            // An empty part-number box adds nothing.
            if (String.IsNullOrEmpty(tx_srcPartNumber.Text)) return;
            EtcAddRow();
            EtcRefreshRow();
        }
        private void etc_RemoveRow_Click(object sender, EventArgs e)
        {
            EtcDeleteRow();
            EtcRefreshRow();
        }

        //event handler user-function
        private void EtcAddRow()
        {
            // The typed or picked part number is appended, then the box is cleared and focused for
            // the next entry.
            m_MaterialList.Add(tx_srcPartNumber.Text);
            tx_srcPartNumber.Text = "";
            tx_srcPartNumber.Focus();
        }
        private void EtcRefreshRow()
        {
            // Rebuilt from scratch after every add or remove so the list box matches
            // m_MaterialList exactly.
            materialListBox.Items.Clear();
            foreach (string elt in m_MaterialList)
            {
                materialListBox.Items.Add(elt);
            }
        }
        private void EtcDeleteRow()
        {
            // Removes only the first entry equal to the selection, so one of several duplicates is
            // removed per click.
            if (materialListBox.SelectedItem == null) return;

            string selItem = materialListBox.SelectedItem as string;

            for (int i = 0; i < m_MaterialList.Count; i++)
            {
                string chkVal = m_MaterialList[i];
                if (selItem == chkVal)
                {
                    m_MaterialList.Remove(chkVal);
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed; the design and library map are not.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Designer layout: tx_plt offers a fixed item list with typing disabled, popUpETC is
        /// attached as tx_srcPartNumber's popup, and the grid's find panel is always shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Name = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tx_AdjLength = new DevExpress.XtraEditors.TextEdit();
            this.OK_Button = new DevExpress.XtraEditors.SimpleButton();
            this.tx_plt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tx_Strip = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tx_SldStrip = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.etc_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.etc_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.materialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.tx_srcPartNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AdjLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_plt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Strip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_SldStrip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_srcPartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).BeginInit();
            this.popUpETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(41, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Circuit";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.lb_Name);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(300, 52);
            this.panelControl1.TabIndex = 1;
            // 
            // lb_Name
            // 
            this.lb_Name.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Name.Location = new System.Drawing.Point(93, 25);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Size = new System.Drawing.Size(73, 16);
            this.lb_Name.TabIndex = 2;
            this.lb_Name.Text = "Circuit Name";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 25);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(68, 14);
            this.labelControl7.TabIndex = 2;
            this.labelControl7.Text = "Circuit Name";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 66);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Plate Material";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Adjustment";
            // 
            // tx_AdjLength
            // 
            this.tx_AdjLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_AdjLength.Location = new System.Drawing.Point(88, 33);
            this.tx_AdjLength.Name = "tx_AdjLength";
            this.tx_AdjLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_AdjLength.Size = new System.Drawing.Size(193, 20);
            this.tx_AdjLength.TabIndex = 3;
            this.tx_AdjLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.Location = new System.Drawing.Point(8, 308);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(286, 27);
            this.OK_Button.TabIndex = 6;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // tx_plt
            // 
            this.tx_plt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_plt.Location = new System.Drawing.Point(93, 63);
            this.tx_plt.Name = "tx_plt";
            this.tx_plt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_plt.Properties.Items.AddRange(new object[] {
            "",
            "T",
            "G",
            "V",
            "B"});
            this.tx_plt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tx_plt.Size = new System.Drawing.Size(201, 20);
            this.tx_plt.TabIndex = 1;
            this.tx_plt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.tx_Strip);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.tx_SldStrip);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.tx_AdjLength);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Location = new System.Drawing.Point(8, 172);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(286, 125);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "Length";
            // 
            // tx_Strip
            // 
            this.tx_Strip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Strip.Location = new System.Drawing.Point(88, 63);
            this.tx_Strip.Name = "tx_Strip";
            this.tx_Strip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Strip.Size = new System.Drawing.Size(193, 20);
            this.tx_Strip.TabIndex = 4;
            this.tx_Strip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 97);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 14);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Remains Shield";
            // 
            // tx_SldStrip
            // 
            this.tx_SldStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_SldStrip.Location = new System.Drawing.Point(88, 93);
            this.tx_SldStrip.Name = "tx_SldStrip";
            this.tx_SldStrip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_SldStrip.Size = new System.Drawing.Size(193, 20);
            this.tx_SldStrip.TabIndex = 5;
            this.tx_SldStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 66);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(25, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Strip";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(8, 97);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(79, 15);
            this.labelControl6.TabIndex = 51;
            this.labelControl6.Text = "Crimp material";
            // 
            // etc_AddRow
            // 
            this.etc_AddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.etc_AddRow.Location = new System.Drawing.Point(262, 93);
            this.etc_AddRow.Name = "etc_AddRow";
            this.etc_AddRow.Size = new System.Drawing.Size(32, 23);
            this.etc_AddRow.TabIndex = 45;
            this.etc_AddRow.TabStop = false;
            this.etc_AddRow.Text = "+";
            this.etc_AddRow.Click += new System.EventHandler(this.etc_AddRow_Click);
            // 
            // etc_RemoveRow
            // 
            this.etc_RemoveRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.etc_RemoveRow.Location = new System.Drawing.Point(262, 119);
            this.etc_RemoveRow.Name = "etc_RemoveRow";
            this.etc_RemoveRow.Size = new System.Drawing.Size(32, 47);
            this.etc_RemoveRow.TabIndex = 46;
            this.etc_RemoveRow.TabStop = false;
            this.etc_RemoveRow.Text = "-";
            this.etc_RemoveRow.Click += new System.EventHandler(this.etc_RemoveRow_Click);
            // 
            // materialListBox
            // 
            this.materialListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.materialListBox.Location = new System.Drawing.Point(93, 119);
            this.materialListBox.Name = "materialListBox";
            this.materialListBox.Size = new System.Drawing.Size(163, 47);
            this.materialListBox.TabIndex = 48;
            this.materialListBox.TabStop = false;
            // 
            // tx_srcPartNumber
            // 
            this.tx_srcPartNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_srcPartNumber.Location = new System.Drawing.Point(93, 93);
            this.tx_srcPartNumber.Name = "tx_srcPartNumber";
            this.tx_srcPartNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.tx_srcPartNumber.Properties.CharacterCasing = CharacterCasing.Upper;
            this.tx_srcPartNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.tx_srcPartNumber.Properties.PopupControl = this.popUpETC;
            this.tx_srcPartNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_srcPartNumber.Size = new System.Drawing.Size(163, 20);
            this.tx_srcPartNumber.TabIndex = 2;
            this.tx_srcPartNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_srcPartNumber_ButtonClick);
            this.tx_srcPartNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // popUpETC
            // 
            this.popUpETC.Controls.Add(this.gridETCControl);
            this.popUpETC.Location = new System.Drawing.Point(8, 341);
            this.popUpETC.Name = "popUpETC";
            this.popUpETC.Size = new System.Drawing.Size(286, 184);
            this.popUpETC.TabIndex = 83;
            // 
            // gridETCControl
            // 
            this.gridETCControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridETCControl.Location = new System.Drawing.Point(0, 0);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(286, 184);
            this.gridETCControl.TabIndex = 7;
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            this.gridETCView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView_KeyDown);
            this.gridETCView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView_MouseDown);
            // 
            // EditControl_Circuit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.popUpETC);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.etc_AddRow);
            this.Controls.Add(this.etc_RemoveRow);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.materialListBox);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.tx_srcPartNumber);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tx_plt);
            this.Name = "EditControl_Circuit";
            this.Size = new System.Drawing.Size(300, 583);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AdjLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_plt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Strip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_SldStrip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_srcPartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).EndInit();
            this.popUpETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
