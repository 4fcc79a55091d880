/*
 * Edits the shared properties of one or more EtcAssignment items at once. The constructor looks up
 * the assignments for the given figure ids and fills each field with their common value, or with a
 * placeholder marker where they differ. It also builds a part-picker grid from the supplied part
 * map and loads the parent revision's part list for the option editor. On OK, every selected
 * assignment is deleted and recreated with the edited values inside one undo transaction, and then
 * the view is redrawn. Any field still holding the marker keeps each item's own value.
 */
namespace WiringSystem.Presentor.Gui
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using ZenbeNex;
    using Lemonade.Core;
    using Library_UI_UserControl;
    using GuiLabs.Undo;
    using MongoDB.Driver.Builders;
    using MongoRepository;
    using WiringSystem.Model;
    using WiringSystem.Model.Parts;
    using WiringSystem.Model.PartAssignments;
    using Management;
    using Presentor.CompositeAction;
    using Presentor.CompositeAction.DeleteAction;

    public class EditControl_Etc : UserControl
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Marker shown where the selected items disagree; on OK, any field whose text equals it
        /// leaves that property unchanged on every item.
        /// </summary>
        private string variousValue = "*다양함*";

        /// <summary>
        /// Rows bound to the picker grid, rebuilt from _etcMap in InitPopup.
        /// </summary>
        private ArrayList etcList = new ArrayList();
        /// <summary>
        /// Assignments being edited; replaced by their recreated copies after each OK, so a second
        /// OK works on the current objects.
        /// </summary>
        private List<EtcAssignment> modelList;
        /// <summary>
        /// Part list of the parent revision, handed to the option editor dialog.
        /// </summary>
        private readonly IList<PartList> _partList;

        private Dictionary<string, EtcPart> _etcMap;

        /// <summary>
        /// Set on each key down in tx_Option; true unless Ctrl is held, which makes the following
        /// KeyPress open the option editor instead of typing.
        /// </summary>
        private bool TF_Key;
        /// <summary>
        /// Set by tx_Qty's Modified event, so OK takes the typed quantity even when the selected
        /// items started with different quantities.
        /// </summary>
        private bool qtyModified;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton OK_Button;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private TextEdit tx_Option;
        private TextEdit tx_Qty;
        private PopupContainerControl popUpETC;
        private GridControl gridETCControl;
        private GridView gridETCView;
        private PopupContainerEdit tx_InternalNumber;
        private ComboBoxEdit tx_Unit;
        private ComboBoxEdit tx_Process;
        private LabelControl labelControl6;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before any text is set, modelList must be filled
        /// before initForm reads it, and _etcMap must be assigned before InitPopup binds it.
        /// </summary>
        public EditControl_Etc(IHarnessDesign design, List<string> figList, Dictionary<string, EtcPart> etcMap)
        {
            this.InitializeComponent();
            this.tx_Qty.Modified += (s, e) => this.qtyModified = true;
            this.m_design = design;
            modelList = this.getModel(figList);
            _etcMap = etcMap;
            initForm();
            InitPopup();
            // The part list comes from the revision stored under the design's ParentRevisionId.
            var projectId = m_design.ParentRevisionId;
            _partList =
                (new MongoRepository<Revision>(WiringSystem.Presentor.HarnessAppSettings.ProjectAddress))
                    .GetById(projectId).PartList;
        }

        /// <summary>
        /// Ids that do not resolve to an EtcAssignment are skipped, so the result can be shorter
        /// than figList or empty.
        /// </summary>
        private List<EtcAssignment> getModel(List<string> figList)
        {
            List<EtcAssignment> res = new List<EtcAssignment>();
            foreach (string id in figList)
            {
                EtcAssignment model = m_design.Document.PartAssignments.FindItem<EtcAssignment>(id);
                if (model != null) res.Add(model);
            }
            return res;
        }

        /// <summary>
        /// Folds each item's five values through chkProp: the first item seeds each key, and a
        /// later item that differs turns it into the marker, e.g. quantities 2 and 3 show the
        /// marker. modelList needs at least one item, otherwise the lookups below find no key and
        /// throw.
        /// </summary>
        private void initForm()
        {
            string txOpt = variousValue;    //ETC
            string txInt = variousValue;    //ETC
            string txQty = variousValue;    //ETC
            string txUnt = variousValue;    //ETC
            string txPrc = variousValue;    //ETC

            Dictionary<string, object> res = new Dictionary<string, object>();

            foreach (EtcAssignment item in this.modelList)
            {
                res = this.chkProp(res, "txOpt", item.OptionExpression.Content);       //ETC
                res = this.chkProp(res, "txInt", item.PartNumber);       //ETC
                res = this.chkProp(res, "txQty", item.Qty);       //ETC
                res = this.chkProp(res, "txUnt", item.Unit);       //ETC
                res = this.chkProp(res, "txPrc", item.Process);       //ETC
            }
            this.tx_Option.Text = res["txOpt"].ToString();     //ETC
            this.tx_InternalNumber.Text = res["txInt"].ToString();     //ETC
            this.tx_Qty.Text = res["txQty"].ToString();     //ETC
            this.tx_Unit.Text = res["txUnt"].ToString();     //ETC
            this.tx_Process.Text = res["txPrc"].ToString();     //ETC
            // Stored code "B" shows as the B label; any other code, including an empty one, shows
            // as the A label.
            if (res["txPrc"].ToString() != variousValue) this.tx_Process.Text = res["txPrc"].ToString() == "B" ? "B : 압착" : "A : 조립";
        }

        /// <summary>
        /// Null becomes an empty string, so null and "" count as equal, and values are compared by
        /// their ToString form. Once a key holds the marker it stays the marker unless a later
        /// value's text equals the marker. The same dictionary is changed and returned.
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

        /// <summary>
        /// Projects each part in the map into a grid row and shows only the read-only
        /// InternalNumber and Description columns; the other columns are hidden but still bound.
        /// </summary>
        private void InitPopup()
        {
            gridETCView.FindFilterText = "Library Loading...";

            etcList = new ArrayList();
            foreach (var row in this._etcMap.Values)
                etcList.Add(new ETCGridMaster(row.Id, row.InternalNumber, row.ManufacturerNumber, row.OEMNumber, row.TypeIdentity,
                    row.Description, row.MaterialType, row.Unit));
            gridETCControl.DataSource = etcList;
            gridETCView.Columns["Id"].Visible = false;
            gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["ManufacturerNumber"].Visible = false;
            gridETCView.Columns["OEMNumber"].Visible = false;
            gridETCView.Columns["Type"].Visible = false;
            gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["MaterialType"].Visible = false;
            gridETCView.Columns["Unit"].Visible = false;
            gridETCView.BestFitColumns();

            // Clears the loading text so the list opens unfiltered.
            gridETCView.FindFilterText = "";
        }

        /// <summary>
        /// Enter copies the focused row's internal number into the box and closes the popup; focus
        /// on no row does nothing.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            ColumnView view = gridETCControl.FocusedView as ColumnView;
            if (e.KeyCode == Keys.Return)
            {
                var terminal = view.GetFocusedRow() as ETCGridMaster;
                if (terminal == null) return;
                this.tx_InternalNumber.Text = terminal.InternalNumber;
                tx_InternalNumber.ClosePopup();
            }
        }

        /// <summary>
        /// Clicks outside a data row, such as on headers or the find panel, are ignored; a click on
        /// a row picks it at once.
        /// </summary>
        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridETCView.CalcHitInfo(e.X, e.Y);
            if (!info.InRow) return;
            ETCGridMaster terminal = gridETCView.GetRow(info.RowHandle) as ETCGridMaster;
            if (terminal == null) return;
            this.tx_InternalNumber.Text = terminal.InternalNumber;
            tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// Seeds the find panel with the current text, so the popup opens filtered to what was
        /// typed.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string val = tx_InternalNumber.Text;
            gridETCView.FindFilterText = val;
        }

        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            this.TF_Key = !(Control.ModifierKeys == Keys.Control);
        }

        /// <summary>
        /// Without Ctrl, every character key is swallowed and opens the option editor at the box's
        /// bottom-right corner with the current text; on OK the text is replaced by the editor's
        /// result and the caret moves to the end. Ctrl combinations type normally.
        /// </summary>
        private void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;
                Point pt = new Point(this.tx_Option.Right, this.tx_Option.Bottom);
                // Right and Bottom are in this control's coordinates, so they are converted to
                // screen coordinates for the dialog.
                Point newPt = this.PointToScreen(pt);

                FrmOptionEditor f = new FrmOptionEditor(_partList, tx_Option.Text, newPt);
                f.ShowDialog();

                if (f.DialogResult == DialogResult.OK)
                {
                    tx_Option.Text = f._ValidOption;
                    tx_Option.SelectionStart = tx_Option.Text.Length;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// All actions are recorded inside one Transaction, so the whole edit forms a single undo
        /// step.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            string txOpt = tx_Option.Text;     //ETC
            string txInt = tx_InternalNumber.Text;     //ETC
            // The numeric mask drops the marker, so differing quantities count as "various" until the user edits the box.
            string txQty = qtyModified || modelList.Select(m => m.Qty).Distinct().Count() < 2 ? tx_Qty.Text : variousValue;     //ETC
            string txUnt = tx_Unit.Text;     //ETC
            // Converts the combo label back to a code. The placeholder is kept as it is, and any
            // other text than the exact A label becomes "B".
            string txPrc = tx_Process.Text == variousValue ? variousValue : (tx_Process.Text == "A : 조립" ? "A" : "B");     //ETC
            List<AbstractAction> actionList = this.reCreateMultiEtcAction(txOpt, txInt, txQty, txUnt, txPrc);
            using (Transaction t = Transaction.Create(this.m_design.ActionManager))
            {
                foreach (AbstractAction newAction in actionList)
                {
                    this.m_design.ActionManager.RecordAction(newAction);
                }
            }
            m_design.Presentor.View.RenderAll(true);
        }

        private List<AbstractAction> reCreateMultiEtcAction(string txOpt, string txInt, string txQty, string txUnt, string txPrc)
        {
            List<AbstractAction> actionList = new List<AbstractAction>();
            var layer = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            List<EtcAssignment> newMList = new List<EtcAssignment>();
            foreach (var model in this.modelList)
            {
                // The one-to-one relation keyed by the assignment id gives the owner the recreated
                // part is attached to.
                IOneToOneRelation origin_r = this.m_design.RelationContainer.OneToOneRelations[model.Id];
                string SecId = origin_r.ParentRelationId;
                IFigure origin_f = layer.FindFigure(model.Id);
                IFigure new_f =  origin_f.Copy();

                // Deletion steps come first, so the old item is removed before the copy with the
                // same Id is added.
                EtcDeletion delAction = new EtcDeletion(m_design, model.Id);
                actionList.AddRange(delAction.ExecutionItems);

                EtcAssignment newModel = new EtcAssignment(model) { Id = model.Id };

                if (txOpt != variousValue) newModel.OptionExpression.Content = txOpt;
                if (txInt != variousValue) newModel.PartNumber = txInt;
                if (txQty != variousValue) newModel.Qty = Convert.ToDouble(txQty);
                if (txUnt != variousValue) newModel.Unit = txUnt;
                if (txPrc != variousValue) newModel.Process = txPrc;

                // The figure's UniqueName is set to the assignment id, matching how the original
                // figure was found by id on the layer.
                new_f.UniqueName = newModel.Id;
                new_f.Category = -9974;
                var partInfo = new PartAdditionInfo()
                {
                    OwnerId = SecId,
                    AssignmentItem = newModel,
                    AssignmentFigure = new_f,
                };
                var createAction = new EtcCreation(m_design, partInfo);
                actionList.AddRange(createAction.ExecutionItems);
                newMList.Add(newModel);
            }
            // Keeps later edits pointing at the recreated objects instead of the deleted ones.
            this.modelList = newMList;
            return actionList;
        }


        /// <summary>
        /// Enter in the quantity, internal number, unit or process boxes, or on the control itself,
        /// acts as clicking OK.
        /// </summary>
        private void propertyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.OK_Button.PerformClick();
            }
        }

        /// <summary>
        /// Disposes the designer container's components when disposing is true, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OK_Button = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tx_Option = new DevExpress.XtraEditors.TextEdit();
            this.tx_Qty = new DevExpress.XtraEditors.TextEdit();
            this.popUpETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.tx_Unit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tx_Process = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).BeginInit();
            this.popUpETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Unit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Process.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(300, 27);
            this.panelControl1.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Etc Model";
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.Location = new System.Drawing.Point(8, 170);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(286, 27);
            this.OK_Button.TabIndex = 5;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 36);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(37, 14);
            this.labelControl5.TabIndex = 19;
            this.labelControl5.Text = "Option";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 114);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(22, 14);
            this.labelControl4.TabIndex = 22;
            this.labelControl4.Text = "Unit";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 88);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(20, 14);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Qty";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 62);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(89, 14);
            this.labelControl3.TabIndex = 20;
            this.labelControl3.Text = "Internal Number";
            // 
            // tx_Option
            // 
            this.tx_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Option.Location = new System.Drawing.Point(108, 33);
            this.tx_Option.Name = "tx_Option";
            this.tx_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_Option.Size = new System.Drawing.Size(186, 20);
            this.tx_Option.TabIndex = 1;
            this.tx_Option.KeyDown += new KeyEventHandler(this.Option_KeyDown);
            this.tx_Option.KeyPress += new KeyPressEventHandler(this.Option_KeyPress);
            // 
            // tx_Qty
            // 
            this.tx_Qty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Qty.Location = new System.Drawing.Point(108, 85);
            this.tx_Qty.Name = "tx_Qty";
            this.tx_Qty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Qty.Size = new System.Drawing.Size(186, 20);
            this.tx_Qty.TabIndex = 3;
            this.tx_Qty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // popUpETC
            // 
            this.popUpETC.Controls.Add(this.gridETCControl);
            this.popUpETC.Location = new System.Drawing.Point(8, 203);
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
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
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
            // tx_InternalNumber
            // 
            this.tx_InternalNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_InternalNumber.Location = new System.Drawing.Point(108, 59);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpETC;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Size = new System.Drawing.Size(186, 20);
            this.tx_InternalNumber.TabIndex = 2;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // tx_Unit
            // 
            this.tx_Unit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Unit.Location = new System.Drawing.Point(108, 111);
            this.tx_Unit.Name = "tx_Unit";
            this.tx_Unit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tx_Unit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_Unit.Properties.Items.AddRange(new object[] {
            "EA",
            "G",
            "MM"});
            this.tx_Unit.Size = new System.Drawing.Size(186, 20);
            this.tx_Unit.TabIndex = 4;
            this.tx_Unit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // tx_Process
            // 
            this.tx_Process.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Process.Location = new System.Drawing.Point(108, 137);
            this.tx_Process.Name = "tx_Process";
            this.tx_Process.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tx_Process.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_Process.Properties.Items.AddRange(new object[] {
            "A : 조립",
            "B : 압착"});
            this.tx_Process.Size = new System.Drawing.Size(186, 20);
            this.tx_Process.TabIndex = 5;
            this.tx_Process.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(8, 140);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(73, 14);
            this.labelControl6.TabIndex = 22;
            this.labelControl6.Text = "Process Code";
            // 
            // EditControl_Etc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.popUpETC);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.tx_Option);
            this.Controls.Add(this.tx_Qty);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.tx_Process);
            this.Controls.Add(this.tx_Unit);
            this.Name = "EditControl_Etc";
            this.Size = new System.Drawing.Size(300, 583);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).EndInit();
            this.popUpETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Unit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Process.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
