/*
 * Provides a panel for building a logical option expression: the operator buttons and the option
 * cells in the grid insert their text at the caret of the text box. Each edit is checked by
 * OptionEvalChecker and colored green or red. OK writes the accepted text back to the host. One of
 * the two Do overloads must run first, because it sets the option list, the checker and the host
 * (a grid view row or a popup container edit), then refills the grid through Init. The grid's only
 * column uses a custom button editor whose caption is set per cell to the option text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    [Localizable(true)]
    public partial class PnlOptionSelector : XtraUserControl
    {
        /// <summary>
        /// Becomes true only when OK succeeds with a grid view host; every Do call resets it to
        /// false.
        /// </summary>
        public bool _inputCompleted { get; set; }
        /// <summary>
        /// Existing expression given by the grid-host Do, shown in the text box; replaced by the
        /// accepted text on OK.
        /// </summary>
        public string _inputOption { get; set; }
        /// <summary>
        /// Appended after _inputOption whenever the text box is refilled.
        /// </summary>
        private string _inputTxt;

        GridView _gv;
        PopupContainerEdit _pce;

        List<string> _options;
        List<SimpleButton> _btns;
        MyRepositoryItemButtonEdit _myRibe;
        /// <summary>
        /// Starts at 250; the grid-host Do replaces it with the summed widths of visible columns 1
        /// and 2.
        /// </summary>
        public int OptimalWidth = 250;


        /// <summary>
        /// Created per Do call and null before that, so EditValueChanged skips validation until Do
        /// has run.
        /// </summary>
        OptionEvalChecker _oep;

        PopupContainerControl _pcc;

        /// <summary>
        /// Receives the clicked button's display text as the string to insert.
        /// </summary>
        private delegate void Func(string Operator);

        /// <summary>
        /// Keyed by button Name; all five operator buttons map to Function.
        /// </summary>
        Dictionary<string, Func> _cmds;

        public PnlOptionSelector()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            _cmds = new Dictionary<string, Func>();

            _btns = new List<SimpleButton>();

            _myRibe = new MyRepositoryItemButtonEdit();

            // This table, holding only the Option column, stays the grid's source; Init only
            // clears and refills its rows.
            DataTable dt = new DataTable();
            dt.Columns.Add(CommonCol.Option);
            Gc_Option.DataSource = dt;

            Gc_Option.RepositoryItems.Add(_myRibe);
            Gv_Option.Columns[CommonCol.Option].ColumnEdit = _myRibe;

            // With the text editor hidden, the cell shows only the glyph button, whose caption
            // CustomDrawCell sets to the option text.
            _myRibe.Buttons[0].Kind = ButtonPredefines.Glyph;
            _myRibe.ButtonsStyle = BorderStyles.Office2003;
            _myRibe.TextEditStyle = TextEditStyles.HideTextEditor;
            _myRibe.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(_MyRibe_ButtonClick);

            BtnCommands();

            this.Load += new EventHandler(FrmOptionEditor_Load);
        }

        /// <summary>
        /// Grid-host setup; Init runs before the column check, so the grid is filled even when the
        /// width is left unchanged. Example: visible widths 120 and 180 give OptimalWidth 300.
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

            if (gv != null)
            {
                // With fewer than three visible columns, OptimalWidth keeps its previous value.
                if (gv.VisibleColumns.Count < 3)
                    return;

                OptimalWidth = gv.VisibleColumns[1].VisibleWidth + gv.VisibleColumns[2].VisibleWidth;
            }
        }

        /// <summary>
        /// Popup-host setup; _inputOption and _inputTxt are not reset, so Init shows whatever an
        /// earlier call left in them.
        /// </summary>
        public void Do(PopupContainerEdit pce, List<string> options)
        {
            _pce = pce;
            _options = options;

            _oep = new OptionEvalChecker(options);
            _inputCompleted = false;

            Init();
        }

        void Init()
        {
            // With a null option list, the text box and the grid keep their previous contents.
            if (_options == null)
                return;

            DataTable dt = Gc_Option.DataSource as DataTable;
            // The panel is reused across calls, so the previous option rows are cleared first and
            // the text shows the existing expression and pending input again.
            dt.Clear();
            this.txt_option.Text = _inputOption + _inputTxt;
            // The caret goes to the end, so the next inserted operator or option is appended.
            this.txt_option.Select(this.txt_option.Text.Length, 0);
            foreach (string opt in _options)
            {
                DataRow rw = dt.NewRow();
                rw[CommonCol.Option] = opt;
                dt.Rows.Add(rw);
            }
        }

        /// <summary>
        /// Repeats Init's text fill when the control loads, again with the caret at the end.
        /// </summary>
        void FrmOptionEditor_Load(object sender, System.EventArgs e)
        {
            this.txt_option.Text = _inputOption + _inputTxt;
            this.txt_option.Select(this.txt_option.Text.Length, 0);
        }

        public void InitInputOptionTxt()
        {
            this.txt_option.Text = "";
        }
        /// <summary>
        /// Wires the five operator buttons to one shared click handler; Clear and OK get their own
        /// handlers from the designer. A repeated Name would make Dictionary.Add throw.
        /// </summary>
        private void BtnCommands()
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
                btn.Click += new System.EventHandler(btn_Click);
            }
        }


        private void btn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;
            // Buttons without an entry are ignored; the inserted text is the button's Text, not
            // its Name.
            if (!_cmds.ContainsKey(btn.Name))
                return;

            Func func = _cmds[btn.Name];
            func(btn.Text);
        }

        /// <summary>
        /// Inserts at SelectionStart without replacing the selected text. Example: text "AB" with
        /// the caret at 1 and Operator "&amp;" gives "A&amp;B", and the caret moves to 2.
        /// </summary>
        void Function(string Operator)
        {
            string txtTotal = this.txt_option.Text;
            string txtFirst = txtTotal.Substring(0, this.txt_option.SelectionStart);      //왼쪽부터 입력한 문자열 길이까지 변수에 담는다.
            string txtLast = txtTotal.Substring(this.txt_option.SelectionStart, txtTotal.Length - this.txt_option.SelectionStart);  //다음 문자열부터 나머지 문자열 담는다.

            string strResult = string.Empty;
            strResult = txtFirst + Operator + txtLast;

            this.txt_option.Text = strResult;    //조합한 문자열을 텍스트박스에 나타낸다.
            txt_option.Select(txtFirst.Length + Operator.Length, 0);        //커서가 입력한 내용 바로 다음으로 이동
            this.txt_option.Focus();
        }

        #region 그리드옵션 편집기
        /// <summary>
        /// Each drawn cell's view info holds its own MyEditorButton, so setting its caption here
        /// labels that cell alone.
        /// </summary>
        private void Gv_Option_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == CommonCol.Option)
            {
                ButtonEditViewInfo vi = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                vi.RightButtons[0].Button.Caption = e.DisplayText;
            }
        }

        /// <summary>
        /// The opened editor builds its own button, so its caption is set too; otherwise clicking
        /// it would insert nothing. The cast assumes the active editor is a ButtonEdit.
        /// </summary>
        private void Gv_Option_ShownEditor(object sender, EventArgs e)
        {
            GridView gv = (GridView)sender;
            if (gv.FocusedColumn.FieldName == CommonCol.Option)
            {
                if (gv.ActiveEditor != null)
                {
                    ButtonEdit ce = (ButtonEdit)gv.ActiveEditor;
                    ce.Properties.Buttons[0].Caption = gv.GetFocusedDisplayText();
                }
            }
        }

        /// <summary>
        /// Uses the same caret insertion as Function, with the clicked option's caption; an empty
        /// caption changes nothing.
        /// </summary>
        private void _MyRibe_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string val = e.Button.Caption;

            if (!string.IsNullOrEmpty(val))
            {
                string txtTotal = this.txt_option.Text;
                string txtFirst = txtTotal.Substring(0, this.txt_option.SelectionStart);      //왼쪽부터 입력한 문자열 길이까지 변수에 담는다.
                string txtLast = txtTotal.Substring(this.txt_option.SelectionStart, txtTotal.Length - this.txt_option.SelectionStart);  //다음 문자열부터 나머지 문자열 담는다.

                string strResult = string.Empty;
                strResult = txtFirst + val + txtLast;

                this.txt_option.Text = strResult;    //조합한 문자열을 텍스트박스에 나타낸다.
                txt_option.Select(txtFirst.Length + val.Length, 0);        //커서가 입력한 내용 바로 다음으로 이동
                this.txt_option.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Enter takes the same path as clicking OK.
        /// </summary>
        private void Tx_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.btn_ok.PerformClick();
        }
        /// <summary>
        /// Only recolors the text here; the error list is dropped, and lb_error changes only on OK.
        /// </summary>
        private void Tx_Option_EditValueChanged(object sender, EventArgs e)
        {
            if (_oep == null) return;

            List<string> errors = new List<string>();
            bool retVal = _oep.Execute(this.txt_option.Text, ref errors);

            if (retVal == false)
            {
                this.txt_option.ForeColor = Color.Red;
            }
            else
            {
                this.txt_option.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// On failure only the first error is shown. On success the grid host gets the text in the
        /// focused row's "Value" cell, and a popup host set through Do also gets it, since that
        /// branch runs separately.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            List<string> errors = new List<string>();
            bool retVal = _oep.Execute(this.txt_option.Text, ref errors);

            if (retVal == false)
            {
                this.lb_error.Text = errors[0];
                this.txt_option.ForeColor = Color.Red;
            }
            else
            {
                string option = this.txt_option.Text;

                if (_gv != null)
                {
                    _inputCompleted = true;
                    _inputOption = option;
                    _gv.SetRowCellValue(_gv.FocusedRowHandle, "Value", option);
                }
                else
                {
                    _inputOption = option;
                    if (_pcc != null)
                    {
                        _pcc.OwnerEdit.Text = option;
                        _pcc.OwnerEdit.ClosePopup();
                    }

                }

                if (_pce != null)
                {
                    _inputOption = option;
                    _pce.Text = option;
                }
            }
        }


        /// <summary>
        /// Removes space characters only. Example: "A &amp; B" gives "A&amp;B".
        /// </summary>
        public string OptionExpression { get { return this.txt_option.Text.Replace(" ", ""); } }

        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            this.txt_option.Text = "";
        }
    }

    /// <summary>
    /// Makes every view info this item creates a MyRepositoryItemButtonEditViewInfo, so grid cells
    /// get per-cell button copies.
    /// </summary>
    public class MyRepositoryItemButtonEdit : RepositoryItemButtonEdit
    {
        public override DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo()
        {
            return new MyRepositoryItemButtonEditViewInfo(this);
        }
    }
    public class MyRepositoryItemButtonEditViewInfo : ButtonEditViewInfo
    {
        public MyRepositoryItemButtonEditViewInfo(RepositoryItem item) : base(item) { }


        /// <summary>
        /// Every button this view info builds is swapped for a MyEditorButton that copies the
        /// passed button's settings and caption, whose Caption is a plain field, so per-cell
        /// captions can be set without touching the repository item's shared button.
        /// </summary>
        protected override EditorButtonObjectInfoArgs CreateButtonInfo(EditorButton button, int index)
        {
            EditorButton newButton = new MyEditorButton(button.Caption);
            newButton.Assign(button);
            // Assign copies the source button's Kind, so Glyph is set again afterwards.
            newButton.Kind = ButtonPredefines.Glyph;
            return base.CreateButtonInfo(newButton, index);
        }
    }
    /// <summary>
    /// Caption is kept in its own field, and both constructors set Kind to Glyph.
    /// </summary>
    public class MyEditorButton : EditorButton
    {
        private string myCaption = "";
        public MyEditorButton() : this(string.Empty) { }
        public MyEditorButton(string myCaption) { this.myCaption = myCaption; this.Kind = ButtonPredefines.Glyph; }
        public override string Caption { get { return myCaption; } set { myCaption = value; } }
    }
}
