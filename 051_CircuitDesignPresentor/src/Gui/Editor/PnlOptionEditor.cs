using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Localization; (no file declares this namespace)
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CircuitDesignPresentor.Gui.Editor
{
    [Localizable(true)]
    public partial class PnlOptionEditor : XtraUserControl
    {
        private string _inputTxt;

        private GridView _gv;

        private List<string> _options;

        private List<SimpleButton> _btns;

        private MyRepositoryItemButtonEdit _myRibe;

        public bool _inputCompleted { get; set; }

        private OptionEvalChecker _oep;

        public string _inputOption {get; set; }

        private PopupContainerControl _pcc;

        public int OptimalWidth = 250;

        private Dictionary<string, Func> _cmds;

        public PnlOptionEditor(GridView gv, List<string> options, string existOpt, string inputTxt)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            _gv = gv;
            _options = options;
            _inputOption = existOpt;
            _inputTxt = inputTxt;
            _cmds = new Dictionary<string, Func>();
            _btns = new List<SimpleButton>();
            _myRibe = new MyRepositoryItemButtonEdit();
            _oep = new OptionEvalChecker(options);

            _inputCompleted = false;
            BtnCommands();
            Init();

            // With at least three visible columns, the width is the sum of columns 1 and 2.
            // Otherwise it stays 250.
            if (_gv.VisibleColumns.Count >= 3)
                OptimalWidth = _gv.VisibleColumns[1].VisibleWidth + _gv.VisibleColumns[2].VisibleWidth;
        }

        public PnlOptionEditor(List<string> options, PopupContainerControl pcc, string existOpt)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            _gv = null;
            _inputOption = existOpt;
            _options = options;
            _pcc = pcc;
            _cmds = new Dictionary<string, Func>();
            _btns = new List<SimpleButton>();
            _myRibe = new MyRepositoryItemButtonEdit();
            _oep = new OptionEvalChecker(options);
            BtnCommands();
            Init();
        }

        public PnlOptionEditor(List<string> options)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            _gv = null;
            _options = options;
            _cmds = new Dictionary<string, Func>();
            _btns = new List<SimpleButton>();
            _myRibe = new MyRepositoryItemButtonEdit();
            _oep = new OptionEvalChecker(options);
            BtnCommands();
            Init();
        }

        private void Init()
        {
            // With null options, the grid stays empty and neither ButtonClick nor the Load handler
            // is attached, so the initial text is never shown.
            if (_options == null)
                return;

            DataTable tempDt = new DataTable();

            tempDt.Columns.Add(CommonCol.Option);
            foreach (string str in _options)
            {
                DataRow row = tempDt.NewRow();
                row[CommonCol.Option] = str;
                tempDt.Rows.Add(row);
            }

            Gc_Option.DataSource = tempDt;
            Gc_Option.Refresh();
            Gc_Option.RepositoryItems.Add(_myRibe);
            Gv_Option.Columns[CommonCol.Option].ColumnEdit = _myRibe;
            _myRibe.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            _myRibe.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            _myRibe.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            _myRibe.ButtonClick += _MyRibe_ButtonClick;
            Load += FrmOptionEditor_Load;
        }

        private void FrmOptionEditor_Load(object sender, EventArgs e)
        {
            // Existing expression plus pending typed text, with the caret at the end so further
            // input appends.
            Tx_Option.Text = _inputOption + _inputTxt;
            Tx_Option.Select(Tx_Option.Text.Length, 0);
        }

        public void InitInputOptionTxt()
        {
            Tx_Option.Text = "";
        }

        private void BtnCommands()
        {
            _btns.Add(Btn_Or);
            _btns.Add(Btn_Not);
            _btns.Add(Btn_And);
            _btns.Add(Btn_ParenOpen);
            _btns.Add(Btn_ParenClose);

            _cmds.Add(Btn_Or.Name , Function);
            _cmds.Add(Btn_Not.Name , Function);
            _cmds.Add(Btn_And.Name , Function);
            _cmds.Add(Btn_ParenOpen.Name , Function);
            _cmds.Add(Btn_ParenClose.Name , Function);

            foreach (var btn in _btns)
            {
                btn.Click += new EventHandler(btn_Click);
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            SimpleButton pbtn = sender as SimpleButton;

            // All five operator buttons map to the same Function, which inserts the button's Text.
            // The caption therefore has to be the exact operator literal.
            if (!_cmds.ContainsKey(pbtn.Name))
                return;

            Func func = _cmds[pbtn.Name];
            func.Invoke(pbtn.Text);
        }

        delegate void Func(string Operator);

        private void Function(string Operator)
        {
            string txt = Tx_Option.Text;
            // Splices the operator in at the caret. Any selected text is kept, not replaced. For
            // example, "A|B" with "&" gives "A&B" and the caret ends at 2.
            string front = txt.Substring(0, Tx_Option.SelectionStart);
            string end = txt.Substring(Tx_Option.SelectionStart, txt.Length - Tx_Option.SelectionStart);
            string total = String.Empty;

            total = front + Operator + end;
           
            Tx_Option.Text = total;
            // The caret moves to just after the inserted text, so repeated clicks build the
            // expression left to right.
            Tx_Option.Select(front.Length + Operator.Length, 0);

            Tx_Option.Focus();
        }
        

        private void Gv_Option_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != CommonCol.Option)
                return;

            // The cell's button shows the option text, so each row reads as a clickable option.
            ButtonEditViewInfo info = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;

            info.RightButtons[0].Button.Caption = e.DisplayText;
        }

        private void Gv_Option_ShownEditor(object sender, EventArgs e)
        {
            GridView gv = (GridView)sender;

            if (gv.FocusedColumn.FieldName != CommonCol.Option)
                return;

            if (gv.ActiveEditor != null)
            {
                ButtonEdit be = (ButtonEdit)gv.ActiveEditor;
                // The editor that opens on a cell needs the caption set too, because ButtonClick
                // inserts the caption and not the cell value.
                be.Properties.Buttons[0].Caption = gv.GetFocusedDisplayText();
            }
        }

        private void _MyRibe_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string tempString = e.Button.Caption;

            // An empty caption inserts nothing and leaves the caret alone.
            if (!String.IsNullOrEmpty(tempString))
            {
                string txt = Tx_Option.Text;
                string front = txt.Substring(0, Tx_Option.SelectionStart);
                string end = txt.Substring(Tx_Option.SelectionStart, txt.Length - Tx_Option.SelectionStart);
                string total = String.Empty;

                total = front + tempString + end;

                Tx_Option.Text = total;
                Tx_Option.Select(front.Length + tempString.Length, 0);

                Tx_Option.Focus();
            }
        }

        private void Tx_Option_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits through the same path as the OK button, including validation.
            if (e.KeyCode == Keys.Return)
                Btn_Ok.PerformClick();
        }

        private void Tx_Option_EditValueChanged(object sender, EventArgs e)
        {
            // EditValueChanged can fire inside InitializeComponent, before the constructor assigns
            // _oep.
            if (_oep == null)
                return;
            
            List<string> msgs = new List<string>();
            // This only recolours the text. The error label is set only on OK.
            bool isValid = _oep.Execute(Tx_Option.Text, ref msgs);

            if (!isValid)
            {
                Tx_Option.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                Tx_Option.ForeColor = System.Drawing.Color.Green;
            }
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            List<string> retMsg = new List<string>();
            bool isValid = _oep.Execute(Tx_Option.Text, ref retMsg);

            if (!isValid)
            {
                // This assumes Execute adds at least one message whenever it returns false.
                lb_error.Text = retMsg[0];
                Tx_Option.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                string explanation = Tx_Option.Text;

                // In grid mode the text goes to the "Value" cell of the focused row. In popup mode
                // it goes to the owner edit, which is then closed. The options-only constructor
                // just stores _inputOption.
                if (_gv != null)
                {
                    _inputCompleted = true;
                    _inputOption = explanation;
                    _gv.SetRowCellValue(_gv.FocusedRowHandle, "Value", explanation);
                }
                else
                {
                    _inputOption = explanation;
                    if (_pcc != null)
                    {
                        _pcc.OwnerEdit.Text = explanation;
                        _pcc.OwnerEdit.ClosePopup();
                    }
                }
            }
        }

        public string OptionExpression
        {
            get
            {
                // Spaces are removed here but kept in _inputOption and the written cell value.
                return Tx_Option.Text.Replace(" ", "");
            }
        }

        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            Tx_Option.Text = "";
        }
    }

    /// <summary>
    /// Repository item whose view info builds MyEditorButton instances, so the caption can be set
    /// per drawn cell.
    /// </summary>
    public class MyRepositoryItemButtonEdit : DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit
    {
        public override BaseEditViewInfo CreateViewInfo()
        {
            return new MyRepositoryItemButtonEditViewInfo(this);
        }
    }

    public class MyRepositoryItemButtonEditViewInfo : DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo
    {
        public MyRepositoryItemButtonEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        {
        }

        /// <summary>
        /// Each button info gets a new MyEditorButton that copies the passed button's settings
        /// and caption, so caption changes made while drawing never reach the repository item's
        /// own button.
        /// </summary>
        protected override EditorButtonObjectInfoArgs CreateButtonInfo(DevExpress.XtraEditors.Controls.EditorButton button, int index)
        {
            DevExpress.XtraEditors.Controls.EditorButton newButton = new MyEditorButton(button.Caption);
            newButton.Assign(button);
            newButton.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            return base.CreateButtonInfo(newButton, index);
        }
    }

    /// <summary>
    /// Editor button whose caption is stored in its own field and always drawn as a glyph button.
    /// </summary>
#if DUPLICATE_COPY // MyEditorButton builds from 010_CircuitDesignPresentor/src/Gui/Editor/Editor_Button.cs
    public class MyEditorButton : DevExpress.XtraEditors.Controls.EditorButton
    {
        public MyEditorButton()
            : this(string.Empty)
        {
        }

        private string myCaption = "";

        public MyEditorButton(string myCaption)
        {
            this.myCaption = myCaption;
            Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
        }

        public override string Caption
        {
            get
            {
                return myCaption;
            }
            set
            {
                myCaption = value;
            }
        }
    }
#endif
}
