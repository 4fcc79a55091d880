// Written from its callers because no file of the tree held it: the diagram dialog of the logic
// module. NewDiagramCreator (037 and 073) creates it with the project id and the project's setting,
// calls Creator() and, after OK, reads GetDesign, GetProjectDB and GetSheet; DiagramEditor calls
// Editor(diagram, sheet, isLive) instead and sends the changes DiagramEditor.ChangedDiagram compares
// (name, revision, description, code, start code, item code) and the sheet. A new diagram's sheet
// starts from the project setting's sheet set, field by field as PanelUI's PnlPageSetupTemplate
// (GetInitSheet) fills it. The dialog changes no project record: GetProjectDB gives null, and the
// callers then read the project from the server.
// Layout in code, captions plain English.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;

namespace ProjectSystem.UI
{
    public class FrmLogicDesign : XtraForm
    {
        private readonly string _projectId;
        private readonly ProjectSetting _setting;
        private DesignDB _design;
        private CircuitSheet _sheet;

        private TextBox _txtName;
        private TextBox _txtRevision;
        private TextBox _txtCode;
        private NumericUpDown _numStartCode;
        private TextBox _txtItemCode;
        private TextBox _txtDescription;
        private ComboBox _cmbOrientation;
        private Label _lblItemCode;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public FrmLogicDesign(string projectId, ProjectSetting setting)
        {
            _projectId = projectId;
            _setting = setting;
            InitializeComponent();
            _lblItemCode.Visible = ShowItemCode;
            _txtItemCode.Visible = ShowItemCode;
        }

        /// <summary>Whether the dialog shows the diagram's item code (the manufacturing diagram dialog does).</summary>
        protected virtual bool ShowItemCode
        {
            get { return false; }
        }

        /// <summary>Starts a new diagram of the project, its sheet from the project's sheet set.</summary>
        public void Creator()
        {
            _design = new DesignDB();
            _design.ProjectId = _projectId;
            _design.CreationUserId = AccessConfigService.AccessConfiguration.User;
            _design.CreationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _sheet = InitSheet(_setting);
            _design.SheetInfoId = _sheet.Id;
            FillValues(true);
        }

        /// <summary>Shows a stored diagram and its sheet for editing; the given records stay as they are.</summary>
        public void Editor(DesignDB design, CircuitSheet sheet, bool isLive)
        {
            _design = new DesignDB(design);
            _sheet = sheet != null ? new CircuitSheet(sheet) : InitSheet(_setting);
            FillValues(!isLive);
        }

        /// <summary>The diagram with the dialog's values.</summary>
        public DesignDB GetDesign()
        {
            if (_design == null) Creator();
            _design.Name = _txtName.Text;
            _design.Revision = _txtRevision.Text;
            _design.Description = _txtDescription.Text;
            _design.Code = _txtCode.Text;
            _design.StartCode = (int)_numStartCode.Value;
            if (ShowItemCode) _design.ItemCode = _txtItemCode.Text;
            return _design;
        }

        /// <summary>The diagram's project as the dialog changed it: none, the dialog changes no project.</summary>
        public ProjectDB GetProjectDB()
        {
            return null;
        }

        /// <summary>The diagram's sheet with the orientation chosen.</summary>
        public CircuitSheet GetSheet()
        {
            if (_sheet == null) _sheet = InitSheet(_setting);
            _sheet.HorizontalLong = _cmbOrientation.SelectedIndex == 0;
            return _sheet;
        }

        /// <summary>A new sheet from the project's sheet set (the default sheet set when there is no setting).</summary>
        private static CircuitSheet InitSheet(ProjectSetting setting)
        {
            var sheet = new CircuitSheet();
            SheetSet sheetSet = setting != null && setting.SheetSet != null ? setting.SheetSet : new SheetSet();
            sheet.SizeChar = sheetSet.PaperSize;
            // Only 1 stands for millimetres; every other unit value is inches.
            sheet.Unit = sheetSet.Unit == 1 ? "mm" : "inch";
            sheet.GridStepX = sheetSet.GridSize;
            sheet.GridStepY = sheetSet.GridSize;
            sheet.HorizontalLong = true;
            sheet.HoriSectionNums = sheetSet.ColSections;
            sheet.HoriStartChar = sheetSet.StartColChar;
            sheet.VertSectionNums = sheetSet.RowSections;
            sheet.VertStartChar = sheetSet.StartRowChar;
            sheet.SectionFrameThickness = sheetSet.FrameThickness;
            sheet.ShowSectionFrameSeparatorLine = true;
            return sheet;
        }

        /// <summary>Puts the diagram's values into the editors; the sheet of an open diagram is not changed here.</summary>
        private void FillValues(bool canEditSheet)
        {
            _txtName.Text = _design.Name;
            _txtRevision.Text = _design.Revision;
            _txtDescription.Text = _design.Description;
            _txtCode.Text = _design.Code;
            _numStartCode.Value = Math.Max(_numStartCode.Minimum, Math.Min(_numStartCode.Maximum, _design.StartCode));
            _txtItemCode.Text = _design.ItemCode;
            _cmbOrientation.SelectedIndex = _sheet.HorizontalLong ? 0 : 1;
            _cmbOrientation.Enabled = canEditSheet;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_txtName.Text))
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.NameNullInfo), localizer.GetCaption(MenuStrings.NullInfo), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblName = new Label();
            var lblRevision = new Label();
            var lblCode = new Label();
            var lblStartCode = new Label();
            var lblOrientation = new Label();
            var lblDescription = new Label();
            var buttons = new FlowLayoutPanel();
            _lblItemCode = new Label();
            _txtName = new TextBox();
            _txtRevision = new TextBox();
            _txtCode = new TextBox();
            _numStartCode = new NumericUpDown();
            _txtItemCode = new TextBox();
            _cmbOrientation = new ComboBox();
            _txtDescription = new TextBox();
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            layout.SuspendLayout();
            buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_numStartCode).BeginInit();
            SuspendLayout();
            //
            // layout
            //
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 8;
            for (int i = 0; i < 6; i++) layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblName, 0, 0);
            layout.Controls.Add(_txtName, 1, 0);
            layout.Controls.Add(lblRevision, 0, 1);
            layout.Controls.Add(_txtRevision, 1, 1);
            layout.Controls.Add(lblCode, 0, 2);
            layout.Controls.Add(_txtCode, 1, 2);
            layout.Controls.Add(lblStartCode, 0, 3);
            layout.Controls.Add(_numStartCode, 1, 3);
            layout.Controls.Add(_lblItemCode, 0, 4);
            layout.Controls.Add(_txtItemCode, 1, 4);
            layout.Controls.Add(lblOrientation, 0, 5);
            layout.Controls.Add(_cmbOrientation, 1, 5);
            layout.Controls.Add(lblDescription, 0, 6);
            layout.Controls.Add(_txtDescription, 1, 6);
            layout.Controls.Add(buttons, 1, 7);
            //
            // labels
            //
            lblName.Text = "Name";
            lblRevision.Text = "Revision";
            lblCode.Text = "Code";
            lblStartCode.Text = "Start number";
            _lblItemCode.Text = "Item code";
            lblOrientation.Text = "Sheet";
            lblDescription.Text = "Description";
            foreach (Label l in new[] { lblName, lblRevision, lblCode, lblStartCode, _lblItemCode, lblOrientation, lblDescription })
            {
                l.Dock = DockStyle.Fill;
                l.TextAlign = ContentAlignment.MiddleLeft;
            }
            //
            // editors
            //
            _txtName.Name = "TxtDiagramName";
            _txtName.Dock = DockStyle.Fill;
            _txtRevision.Name = "TxtRevision";
            _txtRevision.Dock = DockStyle.Fill;
            _txtCode.Name = "TxtCode";
            _txtCode.Dock = DockStyle.Fill;
            _numStartCode.Name = "NumStartCode";
            _numStartCode.Dock = DockStyle.Fill;
            _numStartCode.Minimum = 0;
            _numStartCode.Maximum = int.MaxValue;
            _txtItemCode.Name = "TxtItemCode";
            _txtItemCode.Dock = DockStyle.Fill;
            _cmbOrientation.Name = "CmbOrientation";
            _cmbOrientation.Dock = DockStyle.Fill;
            _cmbOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbOrientation.Items.AddRange(new object[] { "Landscape", "Portrait" });
            _txtDescription.Name = "TxtDescription";
            _txtDescription.Dock = DockStyle.Fill;
            _txtDescription.Multiline = true;
            //
            // buttons
            //
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            _btnOk.Name = "BtnOK";
            _btnOk.Text = "OK";
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Name = "BtnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            //
            // FrmLogicDesign
            //
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(420, 330);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Diagram";
            ((System.ComponentModel.ISupportInitialize)_numStartCode).EndInit();
            buttons.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
