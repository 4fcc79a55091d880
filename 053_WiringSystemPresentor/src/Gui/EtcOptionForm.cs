/*
 * Shows a modal dialog for choosing an ETC part, its option text, unit, quantity and process code,
 * then hands the choices back through the public m_ fields. The constructor turns the caller's
 * part map into grid rows, shown in a popup under the internal-number editor. Clicking a row or
 * pressing Enter on it fills the editor; Enter also loads the part's picture from MongoDB GridFS.
 * Typing in the option box opens FrmOptionEditor, fed with the part list of the design's parent
 * revision. The caller should read the m_ fields only after DialogResult is OK, because BoxInform
 * fills them only when OK is pressed.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Presentor.Management;

#endregion

namespace WiringSystem.Presentor.Gui {
    public class EtcOptionForm : DevExpress.XtraEditors.XtraForm {
        private readonly IHarnessDesign _mDesign;
        public string m_MaterialType; // Material Type
        public string m_OptionBox;
        public string m_UnitBox;
        public string m_OemBox; // OEM NO
        public string m_PartNumberBox;
        public double m_QtyBox;
        public string m_process; // 공정 Code 정보 받기
        public string m_typeEntity;
        public string m_ManufactureNo;
        /// <summary>
        /// Stays "" unless BoxInform finds a map entry whose InternalNumber equals the typed
        /// number.
        /// </summary>
        public string m_PartId = "";
        /// <summary>
        /// Grid data source, rebuilt by InitPopup with one ETCGridMaster per map value.
        /// </summary>
        private ArrayList etcList = new ArrayList();
        private readonly IList<PartList> openPartnumberlist;
        /// <summary>
        /// Only the values are read; the keys are never used.
        /// </summary>
        private Dictionary<string, EtcPart> _etcMap;

        public BaseItem SelectModel;
        /// <summary>
        /// Set by Option_KeyDown and read by Option_KeyPress, which fires after it for the same
        /// key.
        /// </summary>
        private bool TF_Key;
        private System.Windows.Forms.Label InternalNumberLabel;
        private System.Windows.Forms.Label OptionLabel;
        private DevExpress.XtraEditors.SimpleButton Okbutton;
        private DevExpress.XtraEditors.LabelControl UnitLabel;
        private DevExpress.XtraEditors.LabelControl QtyLabel;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public DevExpress.XtraEditors.ComboBoxEdit tx_Process;
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        public DevExpress.XtraEditors.TextEdit tx_Option;
        public DevExpress.XtraEditors.ComboBoxEdit tx_Unit;
        public DevExpress.XtraEditors.TextEdit tx_Qty;
        private PopupContainerControl popUpETC;
        private GridControl gridETCControl;
        private GridView gridETCView;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox ETCPictureBox;
        private System.Windows.Forms.Label labelRoll;

        public EtcOptionForm(IHarnessDesign Design, string typeEntity, Dictionary<string,EtcPart> etcMap) {
            this.m_typeEntity = typeEntity;
            this._etcMap = etcMap;

            // InitPopup binds and configures grid columns, so it must follow InitializeComponent,
            // which creates the grid.
            InitializeComponent();
            InitPopup();

            Text = " Add Block (" + this.m_typeEntity + ")";

            _mDesign = Design;

            // The designer preset is "EA", so on opening the roll note is hidden and the label
            // reads "Qty".
            this.labelRoll.Visible = this.tx_Unit.Text.Equals("MM");
            this.QtyLabel.Text = this.tx_Unit.Text.Equals("MM") ? "Length": "Qty";

            // Needs _mDesign to be assigned first; this list is passed to every FrmOptionEditor
            // the form opens.
            openPartnumberlist = (new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress)).GetById(_mDesign.ParentRevisionId).PartList;
        }

        /// <summary>
        /// Does nothing when no internal number is typed. The loop stops at the first entry that
        /// either is not an ETCGridMaster or matches the typed number, and only a match loads an
        /// image.
        /// </summary>
        public void Edit() {
            if (this.tx_InternalNumber.Text == "") return;
            foreach (var etc in etcList.Cast<object>().Select(etc => etc as ETCGridMaster).Where(clip => clip == null || clip.InternalNumber == this.tx_InternalNumber.Text)) {
                if (etc != null) getPartImage(etc.Id);
                return;
            }
        }

        /// <summary>
        /// The grid builds its columns from ETCGridMaster properties, so these column names must
        /// match them. Hidden columns keep their values on the row object, which the selection
        /// handlers read.
        /// </summary>
        private void InitPopup() {
            etcList = new ArrayList();
            foreach (EtcPart etc in _etcMap.Values) {
                etcList.Add(new ETCGridMaster(etc.Id, etc.InternalNumber, etc.ManufacturerNumber, etc.OEMNumber, etc.TypeIdentity, etc.Description, etc.MaterialType, etc.Unit));
            }
            this.gridETCControl.DataSource = etcList;

            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["OEMNumber"].Visible = false;
            this.gridETCView.Columns["Type"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["MaterialType"].Visible = false;
            this.gridETCView.Columns["Unit"].Visible = false;        
        }

        private void Okbutton_Click(object sender, EventArgs e) {
            BoxInform();
            // An empty internal number is refused only for "B/Strap"; other types may close with
            // no part.
            if (m_typeEntity.Equals("B/Strap") && string.IsNullOrEmpty(tx_InternalNumber.Text)) {
                DevExpress.XtraEditors.XtraMessageBox.Show(" Internal Number를 입력하세요. ");
                return;
            }
            // Setting DialogResult closes the modal form.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Copies the editors into the public fields. For example, Qty "2.50" becomes 2.5. Process
        /// becomes "A" only for the exact text "A : 조립"; any other text gives "B".
        /// </summary>
        private void BoxInform() {
            m_PartNumberBox = tx_InternalNumber.Text;
            m_OptionBox = tx_Option.Text;
            m_UnitBox = tx_Unit.Text;
            m_QtyBox = Convert.ToDouble(tx_Qty.Text);
            m_process = tx_Process.Text == "A : 조립" ? "A" : "B";

            // ETC는 Internal Number 입력 안할시에 Unit , Qty , Process도 따라서 입력되도록 수정

            if (string.IsNullOrEmpty(m_PartNumberBox)) {
                // With no internal number, unit, quantity and process are all cleared, so no
                // leftover defaults such as "EA" or 1.0 are returned.
                m_UnitBox = "";
                m_QtyBox = 0;
                m_process = "";
            } else {
                if (_etcMap.Values.Any(e => e.InternalNumber.Equals(m_PartNumberBox)))
                {
                    // Takes the first match; if nothing matches, m_PartId keeps its previous
                    // value.
                    m_PartId = _etcMap.Values.First(e => e.InternalNumber.Equals(m_PartNumberBox)).Id;
                }
            }           
        }

        private void Option_KeyDown(object sender, KeyEventArgs e) {
            // True unless Control is the only modifier held, so Ctrl plus a key reaches the text
            // box as usual.
            TF_Key = (ModifierKeys != Keys.Control);
        }

        private void Option_KeyPress(object sender, KeyPressEventArgs e) {
            if (TF_Key) {
                e.Handled = true; //키입력막고 새창이 이벤트 실행 
                // Opens the editor below the option box's lower-right corner, converted to screen
                // coordinates.
                var btnPoint = new Point(tx_Option.Right, tx_Option.Bottom);
                var pos = this.PointToScreen(btnPoint);

                var form = new FrmOptionEditor(openPartnumberlist, tx_Option.Text, pos);
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK) {
                    tx_Option.Text = form._ValidOption;
                    // Puts the caret after the text returned by the editor.
                    tx_Option.SelectionStart = tx_Option.Text.Length;
                }
            } else {
                e.Handled = false; //일반키입력시 키입력이 되도록 한다.
            }
        }

        /// <summary>
        /// Enter picks the focused row and loads its image, but unlike a mouse click it leaves the
        /// unit unchanged.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                var view = (ColumnView)gridETCControl.FocusedView;
                var etc = view.GetFocusedRow() as ETCGridMaster;
                if (etc == null) return;
                tx_InternalNumber.Text = etc.InternalNumber;
                m_MaterialType = etc.MaterialType;
                getPartImage(etc.Id);
                tx_InternalNumber.ClosePopup();
                m_ManufactureNo = etc.ManufacturerNumber;
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e) {
            GridHitInfo hitInfo = gridETCView.CalcHitInfo(e.X, e.Y);
            // Clicks outside data rows, such as on the header or the find panel, are ignored.
            if (!hitInfo.InRow) { return; }

            var catalogPart = gridETCView.GetRow(hitInfo.RowHandle) as ETCGridMaster;
            if (catalogPart == null) return;
            this.tx_InternalNumber.Text = catalogPart.InternalNumber;
            m_MaterialType = catalogPart.MaterialType;
            // Contains checks for a substring of the joined text, so "EA", "G" and "MM" match. So
            // would any fragment of it, such as "A". Changing tx_Unit here fires its handlers,
            // which update the labels.
            if ("EA|G|MM".Contains(catalogPart.Unit))
            {
                this.tx_Unit.Text = catalogPart.Unit;
            }
            
            m_ManufactureNo = catalogPart.ManufacturerNumber;
            tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// Copies the typed text into the grid's find filter, so the popup lists only matching
        /// rows.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            var searchWord = tx_InternalNumber.Text;
            gridETCView.FindFilterText = searchWord;
        }

        /// <summary>
        /// Looks up the part id in the blob manager to get a GridFS file id, then loads that file.
        /// If there is no mapping, the picture is cleared. If the file is missing or does not
        /// decode, the previous picture stays.
        /// </summary>
        private void getPartImage(string partID) {
            GridFileMatcher blobinfo = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(partID);
            if(blobinfo != null) {
                MongoGridFSFileInfo Mgridblob = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(blobinfo.FileId)));
                if(Mgridblob != null) {
                    Image partimage = null;
                    using(MongoGridFSStream blobstream = Mgridblob.OpenRead()) {
                        Byte[] Data = IO.StreamHelper.ReadToLength(blobstream);
                        partimage = Lemonade.ImageUtil.ByteArrayToImage(Data);
                    }
                    if(partimage != null) {
                        this.ETCPictureBox.Image = partimage;
                    }
                }
            } else {
                this.ETCPictureBox.Image = null;
            }
        }

        /// <summary>
        /// With "MM" the roll note is shown and the quantity label becomes "Length"; "EA" and "G"
        /// show "Qty".
        /// </summary>
        private void tx_Unit_SelectedIndexChanged(object sender, EventArgs e) {
            this.labelRoll.Visible = this.tx_Unit.Text.Equals("MM");
            this.QtyLabel.Text = this.tx_Unit.Text.Equals("MM") ? "Length" : "Qty";
        }

        /// <summary>
        /// Does the same as the SelectedIndexChanged handler, so typed and code-set values also
        /// update the labels.
        /// </summary>
        private void tx_Unit_EditValueChanged(object sender, EventArgs e) {
            this.labelRoll.Visible = this.tx_Unit.Text.Equals("MM");
            this.QtyLabel.Text = this.tx_Unit.Text.Equals("MM") ? "Length" : "Qty";
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Sets the defaults BoxInform reads: unit "EA", quantity "1.00" with an N2 mask, and
        /// process "A : 조립". popUpETC is added to the form but serves as the dropdown of
        /// tx_InternalNumber.
        /// </summary>
        private void InitializeComponent() {
            this.tx_Option = new DevExpress.XtraEditors.TextEdit();
            this.InternalNumberLabel = new System.Windows.Forms.Label();
            this.OptionLabel = new System.Windows.Forms.Label();
            this.Okbutton = new DevExpress.XtraEditors.SimpleButton();
            this.UnitLabel = new DevExpress.XtraEditors.LabelControl();
            this.tx_Unit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tx_Qty = new DevExpress.XtraEditors.TextEdit();
            this.QtyLabel = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.tx_Process = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ETCPictureBox = new System.Windows.Forms.PictureBox();
            this.labelRoll = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Unit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Process.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).BeginInit();
            this.popUpETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ETCPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tx_Option
            // 
            this.tx_Option.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tx_Option.Location = new System.Drawing.Point(181, 48);
            this.tx_Option.Name = "tx_Option";
            this.tx_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_Option.Size = new System.Drawing.Size(128, 20);
            this.tx_Option.TabIndex = 2;
            this.tx_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option_KeyDown);
            this.tx_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Option_KeyPress);
            // 
            // InternalNumberLabel
            // 
            this.InternalNumberLabel.AutoSize = true;
            this.InternalNumberLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.InternalNumberLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.InternalNumberLabel.Location = new System.Drawing.Point(12, 30);
            this.InternalNumberLabel.Name = "InternalNumberLabel";
            this.InternalNumberLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.InternalNumberLabel.Size = new System.Drawing.Size(94, 15);
            this.InternalNumberLabel.TabIndex = 29;
            this.InternalNumberLabel.Text = "Internal Number";
            // 
            // OptionLabel
            // 
            this.OptionLabel.AutoSize = true;
            this.OptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.OptionLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.OptionLabel.Location = new System.Drawing.Point(178, 30);
            this.OptionLabel.Name = "OptionLabel";
            this.OptionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.OptionLabel.Size = new System.Drawing.Size(44, 15);
            this.OptionLabel.TabIndex = 30;
            this.OptionLabel.Text = "Option";
            // 
            // Okbutton
            // 
            this.Okbutton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold);
            this.Okbutton.Appearance.Options.UseFont = true;
            this.Okbutton.Location = new System.Drawing.Point(215, 140);
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size(75, 23);
            this.Okbutton.TabIndex = 6;
            this.Okbutton.Text = "OK";
            this.Okbutton.Click += new System.EventHandler(this.Okbutton_Click);
            // 
            // UnitLabel
            // 
            this.UnitLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.UnitLabel.Location = new System.Drawing.Point(95, 79);
            this.UnitLabel.Name = "UnitLabel";
            this.UnitLabel.Size = new System.Drawing.Size(22, 15);
            this.UnitLabel.TabIndex = 34;
            this.UnitLabel.Text = "Unit";
            // 
            // tx_Unit
            // 
            this.tx_Unit.EditValue = "EA";
            this.tx_Unit.Location = new System.Drawing.Point(95, 97);
            this.tx_Unit.Name = "tx_Unit";
            this.tx_Unit.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Unit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tx_Unit.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tx_Unit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.tx_Unit.Properties.Items.AddRange(new object[] {
            "EA",
            "G",
            "MM"});
            this.tx_Unit.Size = new System.Drawing.Size(52, 20);
            this.tx_Unit.TabIndex = 4;
            this.tx_Unit.SelectedIndexChanged += new System.EventHandler(this.tx_Unit_SelectedIndexChanged);
            this.tx_Unit.EditValueChanged += new System.EventHandler(this.tx_Unit_EditValueChanged);
            // 
            // tx_Qty
            // 
            this.tx_Qty.EditValue = "1.00";
            this.tx_Qty.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tx_Qty.Location = new System.Drawing.Point(12, 97);
            this.tx_Qty.Name = "tx_Qty";
            this.tx_Qty.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Qty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Qty.Properties.Mask.EditMask = "N2";
            this.tx_Qty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Qty.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_Qty.Size = new System.Drawing.Size(77, 20);
            this.tx_Qty.TabIndex = 3;
            // 
            // QtyLabel
            // 
            this.QtyLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.QtyLabel.Location = new System.Drawing.Point(12, 79);
            this.QtyLabel.Name = "QtyLabel";
            this.QtyLabel.Size = new System.Drawing.Size(19, 15);
            this.QtyLabel.TabIndex = 36;
            this.QtyLabel.Text = "Qty";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.label1.Location = new System.Drawing.Point(178, 79);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(78, 15);
            this.label1.TabIndex = 37;
            this.label1.Text = "Process Code";
            // 
            // tx_Process
            // 
            this.tx_Process.EditValue = "A : 조립";
            this.tx_Process.Location = new System.Drawing.Point(181, 97);
            this.tx_Process.Name = "tx_Process";
            this.tx_Process.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Process.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tx_Process.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tx_Process.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.tx_Process.Properties.Items.AddRange(new object[] {
            "A : 조립",
            "B : 압착"});
            this.tx_Process.Size = new System.Drawing.Size(127, 20);
            this.tx_Process.TabIndex = 5;
            // 
            // tx_InternalNumber
            // 
            this.tx_InternalNumber.Location = new System.Drawing.Point(12, 48);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpETC;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Size = new System.Drawing.Size(135, 20);
            this.tx_InternalNumber.TabIndex = 1;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            // 
            // popUpETC
            // 
            this.popUpETC.Controls.Add(this.gridETCControl);
            this.popUpETC.Location = new System.Drawing.Point(12, 169);
            this.popUpETC.Name = "popUpETC";
            this.popUpETC.Size = new System.Drawing.Size(490, 240);
            this.popUpETC.TabIndex = 81;
            // 
            // gridETCControl
            // 
            this.gridETCControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridETCControl.Location = new System.Drawing.Point(0, 0);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(490, 240);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ETCPictureBox);
            this.groupBox2.Location = new System.Drawing.Point(331, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 122);
            this.groupBox2.TabIndex = 82;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image";
            // 
            // ETCPictureBox
            // 
            this.ETCPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ETCPictureBox.Location = new System.Drawing.Point(3, 18);
            this.ETCPictureBox.Name = "ETCPictureBox";
            this.ETCPictureBox.Size = new System.Drawing.Size(154, 101);
            this.ETCPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ETCPictureBox.TabIndex = 31;
            this.ETCPictureBox.TabStop = false;
            // 
            // labelRoll
            // 
            this.labelRoll.AutoSize = true;
            this.labelRoll.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelRoll.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.labelRoll.Location = new System.Drawing.Point(25, 120);
            this.labelRoll.Name = "labelRoll";
            this.labelRoll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelRoll.Size = new System.Drawing.Size(122, 15);
            this.labelRoll.TabIndex = 83;
            this.labelRoll.Text = "(※Roll단위 구매자재)";
            this.labelRoll.Visible = false;
            // 
            // EtcOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 167);
            this.Controls.Add(this.labelRoll);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.popUpETC);
            this.Controls.Add(this.tx_Process);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.QtyLabel);
            this.Controls.Add(this.tx_Qty);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this.Okbutton);
            this.Controls.Add(this.tx_Option);
            this.Controls.Add(this.InternalNumberLabel);
            this.Controls.Add(this.OptionLabel);
            this.Controls.Add(this.tx_Unit);
            this.Controls.Add(this.tx_InternalNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EtcOptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Add Block ";
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Unit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Process.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpETC)).EndInit();
            this.popUpETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ETCPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
