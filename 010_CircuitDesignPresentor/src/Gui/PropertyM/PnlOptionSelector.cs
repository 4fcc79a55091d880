/*
 * Lets the user build an option expression in a text box, either by typing or by clicking option
 * buttons in a grid and operator buttons, each click inserting its caption at the caret. Do takes
 * the option list and any existing text, builds an OptionEvalChecker from the options and fills
 * the grid. After every edit the checker runs and colours the text red or green. Return or OK
 * checks the text again; on success it is stored in _inputOption and written to the "Value" cell
 * of the focused row of the grid passed to Do, or, with no grid, to the popup owner when one is
 * set.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    [Localizable(true)]
    public class PnlOptionSelector : XtraUserControl
    {
        #region ### Components Declarations ###
        private IContainer components = null;

        /// <summary>
        /// Defaults to 250; Do replaces it with the sum of the second and third visible column
        /// widths when at least three columns are visible, e.g. 120 + 180 gives 300.
        /// </summary>
        public int OptimalWidth = 250;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlOptionSelector));
            this.SplitCtrl = new DevExpress.XtraEditors.SplitContainerControl();
            this.InputPanel = new DevExpress.XtraEditors.PanelControl();
            this.lb_error = new DevExpress.XtraEditors.LabelControl();
            this.txt_option = new DevExpress.XtraEditors.TextEdit();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Gc_Option = new DevExpress.XtraGrid.GridControl();
            this.Gv_Option = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OperatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_or = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.btn_and = new DevExpress.XtraEditors.SimpleButton();
            this.btn_not = new DevExpress.XtraEditors.SimpleButton();
            this.btn_parenClose = new DevExpress.XtraEditors.SimpleButton();
            this.btn_parenOpen = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).BeginInit();
            this.SplitCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).BeginInit();
            this.InputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).BeginInit();
            this.OperatorPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCtrl
            // 
            resources.ApplyResources(this.SplitCtrl, "SplitCtrl");
            this.SplitCtrl.Horizontal = false;
            this.SplitCtrl.Name = "SplitCtrl";
            // 
            // SplitCtrl.Panel1
            // 
            resources.ApplyResources(this.SplitCtrl.Panel1, "SplitCtrl.Panel1");
            this.SplitCtrl.Panel1.Controls.Add(this.InputPanel);
            // 
            // SplitCtrl.Panel2
            // 
            resources.ApplyResources(this.SplitCtrl.Panel2, "SplitCtrl.Panel2");
            this.SplitCtrl.Panel2.Controls.Add(this.splitContainer2);
            this.SplitCtrl.SplitterPosition = 30;
            // 
            // InputPanel
            // 
            resources.ApplyResources(this.InputPanel, "InputPanel");
            this.InputPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("InputPanel.Appearance.BackColor")));
            this.InputPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("InputPanel.Appearance.BackColor2")));
            this.InputPanel.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("InputPanel.Appearance.BorderColor")));
            this.InputPanel.Appearance.FontSizeDelta = ((int)(resources.GetObject("InputPanel.Appearance.FontSizeDelta")));
            this.InputPanel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("InputPanel.Appearance.FontStyleDelta")));
            this.InputPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("InputPanel.Appearance.GradientMode")));
            this.InputPanel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("InputPanel.Appearance.Image")));
            this.InputPanel.Appearance.Options.UseBackColor = true;
            this.InputPanel.Appearance.Options.UseBorderColor = true;
            this.InputPanel.Controls.Add(this.lb_error);
            this.InputPanel.Controls.Add(this.txt_option);
            this.InputPanel.Name = "InputPanel";
            // 
            // lb_error
            // 
            resources.ApplyResources(this.lb_error, "lb_error");
            this.lb_error.Name = "lb_error";
            // 
            // txt_option
            // 
            resources.ApplyResources(this.txt_option, "txt_option");
            this.txt_option.Name = "txt_option";
            this.txt_option.Properties.AccessibleDescription = resources.GetString("txt_option.Properties.AccessibleDescription");
            this.txt_option.Properties.AccessibleName = resources.GetString("txt_option.Properties.AccessibleName");
            this.txt_option.Properties.AutoHeight = ((bool)(resources.GetObject("txt_option.Properties.AutoHeight")));
            this.txt_option.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txt_option.Properties.Mask.AutoComplete")));
            this.txt_option.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txt_option.Properties.Mask.BeepOnError")));
            this.txt_option.Properties.Mask.EditMask = resources.GetString("txt_option.Properties.Mask.EditMask");
            this.txt_option.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txt_option.Properties.Mask.IgnoreMaskBlank")));
            this.txt_option.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txt_option.Properties.Mask.MaskType")));
            this.txt_option.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txt_option.Properties.Mask.PlaceHolder")));
            this.txt_option.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txt_option.Properties.Mask.SaveLiteral")));
            this.txt_option.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txt_option.Properties.Mask.ShowPlaceHolders")));
            this.txt_option.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txt_option.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txt_option.Properties.NullValuePrompt = resources.GetString("txt_option.Properties.NullValuePrompt");
            this.txt_option.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txt_option.Properties.NullValuePromptShowForEmptyValue")));
            this.txt_option.EditValueChanged += new System.EventHandler(this.Tx_Option_EditValueChanged);
            this.txt_option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tx_Option_KeyDown);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.Gc_Option);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.OperatorPanel);
            // 
            // Gc_Option
            // 
            resources.ApplyResources(this.Gc_Option, "Gc_Option");
            this.Gc_Option.Cursor = System.Windows.Forms.Cursors.Default;
            this.Gc_Option.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc_Option.EmbeddedNavigator.AccessibleDescription");
            this.Gc_Option.EmbeddedNavigator.AccessibleName = resources.GetString("Gc_Option.EmbeddedNavigator.AccessibleName");
            this.Gc_Option.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc_Option.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc_Option.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc_Option.EmbeddedNavigator.Anchor")));
            this.Gc_Option.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc_Option.EmbeddedNavigator.BackgroundImage")));
            this.Gc_Option.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc_Option.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc_Option.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc_Option.EmbeddedNavigator.ImeMode")));
            this.Gc_Option.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc_Option.EmbeddedNavigator.MaximumSize")));
            this.Gc_Option.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc_Option.EmbeddedNavigator.TextLocation")));
            this.Gc_Option.EmbeddedNavigator.ToolTip = resources.GetString("Gc_Option.EmbeddedNavigator.ToolTip");
            this.Gc_Option.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc_Option.EmbeddedNavigator.ToolTipIconType")));
            this.Gc_Option.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc_Option.EmbeddedNavigator.ToolTipTitle");
            this.Gc_Option.MainView = this.Gv_Option;
            this.Gc_Option.Name = "Gc_Option";
            this.Gc_Option.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_Option});
            // 
            // Gv_Option
            // 
            resources.ApplyResources(this.Gv_Option, "Gv_Option");
            this.Gv_Option.GridControl = this.Gc_Option;
            this.Gv_Option.Name = "Gv_Option";
            this.Gv_Option.OptionsFind.ShowClearButton = false;
            this.Gv_Option.OptionsFind.ShowCloseButton = false;
            this.Gv_Option.OptionsFind.ShowFindButton = false;
            this.Gv_Option.OptionsView.ShowGroupPanel = false;
            this.Gv_Option.OptionsView.ShowIndicator = false;
            this.Gv_Option.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Gv_Option_CustomDrawCell);
            this.Gv_Option.ShownEditor += new System.EventHandler(this.Gv_Option_ShownEditor);
            // 
            // OperatorPanel
            // 
            resources.ApplyResources(this.OperatorPanel, "OperatorPanel");
            this.OperatorPanel.Controls.Add(this.tableLayoutPanel2);
            this.OperatorPanel.Controls.Add(this.tableLayoutPanel1);
            this.OperatorPanel.Name = "OperatorPanel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btn_or, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Btn_Clear, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_and, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_not, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_parenClose, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_parenOpen, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btn_or
            // 
            resources.ApplyResources(this.btn_or, "btn_or");
            this.btn_or.Name = "btn_or";
            // 
            // Btn_Clear
            // 
            resources.ApplyResources(this.Btn_Clear, "Btn_Clear");
            this.Btn_Clear.Name = "Btn_Clear";
            this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
            // 
            // btn_and
            // 
            resources.ApplyResources(this.btn_and, "btn_and");
            this.btn_and.Name = "btn_and";
            // 
            // btn_not
            // 
            resources.ApplyResources(this.btn_not, "btn_not");
            this.btn_not.Name = "btn_not";
            // 
            // btn_parenClose
            // 
            resources.ApplyResources(this.btn_parenClose, "btn_parenClose");
            this.btn_parenClose.Name = "btn_parenClose";
            // 
            // btn_parenOpen
            // 
            resources.ApplyResources(this.btn_parenOpen, "btn_parenOpen");
            this.btn_parenOpen.Name = "btn_parenOpen";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PnlOptionSelector.Appearance.BackColor")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("PnlOptionSelector.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("PnlOptionSelector.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("PnlOptionSelector.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("PnlOptionSelector.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitCtrl);
            this.Name = "PnlOptionSelector";
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).EndInit();
            this.SplitCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).EndInit();
            this.InputPanel.ResumeLayout(false);
            this.InputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_option.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).EndInit();
            this.OperatorPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Do resets this to false, and only a successful OK with a target grid sets it to true.
        /// </summary>
        public bool _inputCompleted { get; set; }
        public string _inputOption { get; set; }
        /// <summary>
        /// The grid is bound to a one-column table before the column is looked up by
        /// CommonCol.Option, so that lookup relies on the grid having made a column from the bound
        /// table.
        /// </summary>
        public PnlOptionSelector()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            _cmds = new Dictionary<string, Func>();
            _btns = new List<SimpleButton>();
            _myRibe = new MyRepositoryItemButtonEdit();
            DataTable dt = new DataTable();
            dt.Columns.Add(CommonCol.Option);
            Gc_Option.DataSource = dt;

            Gc_Option.RepositoryItems.Add(_myRibe);
            Gv_Option.Columns[CommonCol.Option].ColumnEdit = _myRibe;            
            // The glyph button carries no fixed caption; the two grid handlers copy each row's
            // option text into it.
            _myRibe.Buttons[0].Kind = ButtonPredefines.Glyph;
            _myRibe.ButtonsStyle = BorderStyles.Office2003;
            // Disabling the text editor leaves each option cell usable only as a button.
            _myRibe.TextEditStyle = TextEditStyles.DisableTextEditor;
            _myRibe.ButtonClick += new ButtonPressedEventHandler(_MyRibe_ButtonClick);

            BtnCommands();
            Load += new EventHandler(FrmOptionEditor_Load);
        }

        /// <summary>
        /// Every call builds a new checker for the given options and clears the completed flag, so
        /// the panel can be reused for another row.
        /// </summary>
        public void Do(GridView gv, List<string> options, string existOpt, string inputTxt)
        {
            _gv = gv;
            _options = options;
            _inputOption = existOpt;
            _inputTxt = inputTxt;
            _oep = new OptionEvalChecker(options);
            _inputCompleted = false;
            Init();
            if (gv.VisibleColumns.Count >= 3)
                OptimalWidth = gv.VisibleColumns[1].VisibleWidth + gv.VisibleColumns[2].VisibleWidth;
        }

        /// <summary>
        /// On null options this returns early and keeps the earlier rows and text; otherwise it
        /// clears the table so repeated calls do not add the options twice.
        /// </summary>
        void Init()
        {
            if (_options == null) return;
            DataTable dt = Gc_Option.DataSource as DataTable;
            dt.Clear();

            // The start text is the existing expression followed by inputTxt, e.g. "A|B" and "C"
            // give "A|BC", with the caret placed after the last character.
            this.txt_option.Text = _inputOption + _inputTxt;
            this.txt_option.Select(this.txt_option.Text.Length, 0);
            DataRow dr;
            foreach(var option in _options)
            {
                dr = dt.NewRow();
                dr[CommonCol.Option] = option;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Sets the same text again when the control loads, so the caret is at the end when the
        /// panel is first shown.
        /// </summary>
        private void FrmOptionEditor_Load(object sender, EventArgs e)
        {
            txt_option.Text = _inputOption + _inputTxt;
            txt_option.Select(txt_option.Text.Length, 0);
        }

        #region ### Private Fields ###
        string _inputTxt;
        GridView _gv;
        List<string> _options;
        List<SimpleButton> _btns;
        Dictionary<string, Func> _cmds;
        private MyRepositoryItemButtonEdit _myRibe;
        OptionEvalChecker _oep;
        PopupContainerControl _pcc;
        #endregion

        public void InitInputOptionTxt()
        {
            this.txt_option.Text = "";
        }

        /// <summary>
        /// Only the five operator buttons go through this table; OK and Clear have their own
        /// handlers. Each Add is keyed by button Name, so two buttons with the same Name would
        /// throw.
        /// </summary>
        void BtnCommands()
        {
            _btns.Add(btn_or);
            _btns.Add(btn_not);
            _btns.Add(btn_and);
            _btns.Add(btn_parenOpen);
            _btns.Add(btn_parenClose);

            _cmds.Add(btn_or.Name, new Func(Function));
            _cmds.Add(btn_not.Name, new Func(Function));
            _cmds.Add(btn_and.Name, new Func(Function));
            _cmds.Add(btn_parenOpen.Name, new Func(Function));
            _cmds.Add(btn_parenClose.Name, new Func(Function));

            foreach (SimpleButton btn in _btns)
            {
                btn.Click += new EventHandler(btn_Click);
            }
        }
        /// <summary>
        /// The inserted text is the button's Text, so the operator typed is whatever caption the
        /// resources give the button.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;
            if (!_cmds.ContainsKey(btn.Name)) return;
            Func fn = _cmds[btn.Name];
            fn(btn.Text);
        }
        /// <summary>
        /// Inserts at SelectionStart and leaves any selected text in place after the insert; e.g.
        /// "AB" with the caret at 1 and "|" gives "A|B" with the caret at 2.
        /// </summary>
        void Function(string Operator)
        {
            string s = txt_option.Text;
            string firstStr = s.Substring(0, txt_option.SelectionStart);
            string lastStr = s.Substring(txt_option.SelectionStart, s.Length - txt_option.SelectionStart);
            string str = string.Empty;
            str = firstStr + Operator + lastStr;
            txt_option.Text = str;
            txt_option.Select(firstStr.Length + Operator.Length, 0);
            txt_option.Focus();
        }

        /// <summary>
        /// Paints the row's option text as the button caption, so each grid cell shows its option.
        /// </summary>
        private void Gv_Option_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == CommonCol.Option)
            {
                ButtonEditViewInfo vi = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                vi.RightButtons[0].Button.Caption = e.DisplayText;
            }
        }

        /// <summary>
        /// Clicks reach the active editor rather than the painted cell, so its button also gets the
        /// focused row's text; _MyRibe_ButtonClick inserts that caption.
        /// </summary>
        private void Gv_Option_ShownEditor(object sender, EventArgs e)
        {
            GridView gv = (GridView)sender;
            if (gv.FocusedColumn.FieldName == CommonCol.Option)
            {
                if (gv.ActiveEditor != null)
                {
                    ButtonEdit be = (ButtonEdit)gv.ActiveEditor;
                    be.Properties.Buttons[0].Caption = gv.GetFocusedDisplayText();
                }
            }
        }

        /// <summary>
        /// Uses the same caret insert as Function; an empty caption inserts nothing.
        /// </summary>
        private void _MyRibe_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string op = e.Button.Caption;
            if(!String.IsNullOrEmpty(op))
            {
                string s = txt_option.Text;
                string firstStr = s.Substring(0, txt_option.SelectionStart);
                string lastStr = s.Substring(txt_option.SelectionStart, s.Length - txt_option.SelectionStart);
                string str = string.Empty;
                str = firstStr + op + lastStr;
                txt_option.Text = str;
                txt_option.Select(firstStr.Length + op.Length, 0);
                txt_option.Focus();
            }
        }

        /// <summary>
        /// Return runs the OK handler, so a typed expression can be confirmed from the keyboard.
        /// </summary>
        private void Tx_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btn_ok.PerformClick();
        }

        /// <summary>
        /// Does nothing until Do has built the checker; the log is not used here, only the colour.
        /// </summary>
        private void Tx_Option_EditValueChanged(object sender, EventArgs e)
        {
            if (_oep == null) return;

            List<string> log = new List<string>();
            bool result = _oep.Execute(txt_option.Text, ref log);
            if(!result)
            {
                this.txt_option.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.txt_option.ForeColor = System.Drawing.Color.Green;
            }
        }

        /// <summary>
        /// A failed check shows the first log message and leaves every stored value as it was.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            List<string> log = new List<string>();
            bool result = _oep.Execute(txt_option.Text, ref log);
            if(!result)
            {
                lb_error.Text = log[0];
                this.txt_option.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                string s = txt_option.Text;
                if(_gv != null)
                {
                    _inputCompleted = true;
                    this._inputOption = s;
                    // The full text, spaces included, goes into the "Value" column of the focused
                    // row of the grid passed to Do.
                    _gv.SetRowCellValue(_gv.FocusedRowHandle, "Value", s);
                }
                else
                {
                    this._inputOption = s;
                    if(_pcc != null)
                    {
                        _pcc.OwnerEdit.Text = s;
                        _pcc.OwnerEdit.ClosePopup();
                    }
                }
            }
        }

        /// <summary>
        /// Removes only space characters, e.g. "A | B" becomes "A|B"; tabs and other whitespace
        /// stay.
        /// </summary>
        public string OptionExpression
        {
            get { return this.txt_option.Text.Replace(" ", ""); }
        }

        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            txt_option.Text = "";
        }

        SplitContainerControl SplitCtrl;
        PanelControl InputPanel;
        DevExpress.XtraEditors.LabelControl lb_error;
        TextEdit txt_option;
        private System.Windows.Forms.SplitContainer splitContainer2;
        DevExpress.XtraGrid.GridControl Gc_Option;
        DevExpress.XtraGrid.Views.Grid.GridView Gv_Option;
        PanelControl OperatorPanel;
        SimpleButton btn_parenOpen;
        SimpleButton btn_parenClose;
        SimpleButton btn_and;
        SimpleButton btn_not;
        SimpleButton btn_or;
        SimpleButton Btn_Clear;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public SimpleButton btn_ok;
        /// <summary>
        /// Matches Function, so each operator button can map to one insert routine that takes the
        /// text to add.
        /// </summary>
        private delegate void Func(string Operator);
    }
}
