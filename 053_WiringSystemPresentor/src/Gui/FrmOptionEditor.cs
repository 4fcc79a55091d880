/*
 * A dialog for building an option expression. The text box starts with the existing text, and
 * clicking an operator button or a grid row's button appends that text to the end of the box. Each
 * edit runs OptionEvalProcessor.Execute again and colors the text green or red. Ok (or Enter)
 * validates once more: on success it stores a normalized copy in _ValidOption and sets
 * DialogResult to OK, and on failure it shows the first reported invalid item in lb_error. The
 * grid rows come from GetOptionList, and the custom button-edit classes at the end make each row's
 * button show that row's text as its caption.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using WiringSystem.Presentor.Util.Option;
using WiringSystem.Presentor.Management;
using System.Linq;

#endregion using

namespace WiringSystem.Presentor.Gui {
    public partial class FrmOptionEditor : XtraForm {

        #region Private Members

        /// <summary>
        /// Editor for the Option column; its one glyph button carries the cell text as its caption,
        /// so clicking a row inserts that option.
        /// </summary>
        private MyRepositoryItemButtonEdit _MyRibe;
        private List<SimpleButton> _Btns;

        /// <summary>
        /// _Cmds maps a button's Name to a handler; all five operator buttons map to Function,
        /// which appends the button's Text.
        /// </summary>
        private delegate void Func(string Operator);
        private Dictionary<string, Func> _Cmds;

        /// <summary>
        /// Built from the part list passed to the constructor and used for all validation.
        /// </summary>
        private OptionEvalProcessor _Oep;

        private List<string> _Options;
        private string _ExistData;
        
        #endregion Private Members

        #region Public fields

        /// <summary>
        /// Stays empty until Ok succeeds; callers read it after ShowDialog returns OK.
        /// </summary>
        public string _ValidOption {
            get;
            set;
        }

        #endregion Public fields

        #region Public Methods

        public FrmOptionEditor(IList<PartList> pl, string existData, System.Drawing.Point position) {
            InitializeComponent();

            _ExistData = existData;

            // Manual is needed for Location to be used; a 270-pixel-wide form with position.X 500
            // gets its left edge at 230, so its right edge sits at the given point.
            StartPosition = FormStartPosition.Manual;
            // 옵션 창 표시 위치
            Location = new System.Drawing.Point(position.X - Size.Width, position.Y);

            #region AddBinding

            _Cmds = new Dictionary<string, Func>();
            _Btns = new List<SimpleButton>();
            _MyRibe = new MyRepositoryItemButtonEdit();
            _Oep = new OptionEvalProcessor(pl);

            #endregion AddBinding

            _Options = _Oep.GetOptionList(pl);
            _ValidOption = "";

            Init();

            BtnCommands();

            // The text is set after _Oep exists, so EditValueChanged colors the existing
            // expression right away; the selection puts the caret at the end.
            Tx_Option.Focus();
            Tx_Option.Text = _ExistData;
            Tx_Option.Select(Tx_Option.Text.Length, 0);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds a one-column "Option" table with one row per option string, keeping duplicates;
        /// an empty list gives an empty grid. The column name must match the "Option" checks in the
        /// grid handlers.
        /// </summary>
        private void Init() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Option");

            foreach (string str in _Options) {
                DataRow dr = dt.NewRow();
                dr["Option"] = str;
                dt.Rows.Add(dr);
            }

            Gc_Option.DataSource = dt;
            Gc_Option.Refresh();

            Gc_Option.RepositoryItems.Add(_MyRibe);
            Gv_Option.Columns["Option"].ColumnEdit = _MyRibe;

            // With the text editor disabled, a cell can't be typed into; only its button can be
            // clicked.
            _MyRibe.Buttons[0].Kind = ButtonPredefines.Glyph;
            _MyRibe.TextEditStyle = TextEditStyles.DisableTextEditor;

            _MyRibe.ButtonClick += _MyRibe_ButtonClick;
        }

        private void BtnCommands() {

            _Btns.Add(Btn_Or);
            _Btns.Add(Btn_Not);
            _Btns.Add(Btn_And);
            _Btns.Add(Btn_ParenOpen);
            _Btns.Add(Btn_ParenClose);

            _Cmds.Add(Btn_Or.Name, Function);
            _Cmds.Add(Btn_Not.Name, Function);
            _Cmds.Add(Btn_And.Name, Function);
            _Cmds.Add(Btn_ParenOpen.Name, Function);
            _Cmds.Add(Btn_ParenClose.Name, Function);

            foreach (SimpleButton btn in _Btns) {
                btn.Click += btn_Click;
            }
        }

        #region 옵션 버튼 클릭
        
        /// <summary>
        /// Looks up the handler by the button's Name and passes its Text, one of "+", "-", "*", "("
        /// or ")".
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            SimpleButton btn = sender as SimpleButton;

            Func func = _Cmds[btn.Name];
            func(btn.Text);
        }

        /// <summary>
        /// Focus comes first, then the caret moves to the end so typing continues after the
        /// inserted operator.
        /// </summary>
        private void Function(string Operator) {
            Tx_Option.Focus();
            Tx_Option.Text += Operator;
            Tx_Option.Select(Tx_Option.Text.Length, 0);
        }

        private void _MyRibe_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            string text = e.Button.Caption;

            // A row with an empty caption adds nothing.
            if (!string.IsNullOrEmpty(text)) {
                Tx_Option.Focus();
                Tx_Option.Text += text;
                Tx_Option.Select(Tx_Option.Text.Length, 0);
            }
        }
        
        #endregion

        #region Evaluate

        private void Btn_Ok_Click(object sender, EventArgs e) {
            List<string> invalidItems = new List<string>();
            bool result = _Oep.Execute(Tx_Option.Text, ref invalidItems);

            if (!result) {
                lb_error.Text = invalidItems[0];
                Tx_Option.ForeColor = System.Drawing.Color.Red;
            }
            else {
                // Validation sees the raw text, but the stored value is uppercased with spaces
                // removed, so "a + b" is saved as "A+B".
                _ValidOption = Tx_Option.Text.ToUpper().Replace(" ", "");

                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void Tx_Option_EditValueChanged(object sender, EventArgs e) {
            // EditValueChanged can fire before the constructor assigns _Oep.
            if (_Oep == null) return;

            List<string> invalidItems = new List<string>();
            bool result = _Oep.Execute(Tx_Option.Text, ref invalidItems);

            if (!result) {
                Tx_Option.ForeColor = System.Drawing.Color.Red;
            }
            else {
                Tx_Option.ForeColor = System.Drawing.Color.Green;
            }
        }

        #endregion

        #region Key 입력

        private void Tx_Option_KeyDown(object sender, KeyEventArgs e) {
            // Enter goes through the same path as Ok; Escape closes without changing _ValidOption.
            if(e.KeyCode == Keys.Return) Btn_Ok.PerformClick();
            if (e.KeyCode == Keys.Escape) Close();
        }

        #endregion

        #region Grid

        private void Gv_Option_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            if (e.Column.FieldName == "Option") {
                // Puts the cell's display text on the drawn button, so each row's button shows its
                // option.
                var viewInfo = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                viewInfo.RightButtons[0].Button.Caption = e.DisplayText;
            }
        }

        private void Gv_Option_ShownEditor(object sender, EventArgs e) {
            GridView gv = (GridView)sender;

            // 옵션 선택시 이벤트 처리
            if (gv.FocusedColumn.FieldName == "Option") {

                if (gv.ActiveEditor != null) {
                    ButtonEdit be = (ButtonEdit)gv.ActiveEditor;
                    // The active in-place editor has its own button, so the focused text is copied
                    // to it; a click while editing then passes the right caption to
                    // _MyRibe_ButtonClick.
                    be.Properties.Buttons[0].Caption = gv.GetFocusedDisplayText();
                }
            }
        }
        
        #endregion

        #endregion Private Methods
    }

    /// <summary>
    /// Supplies the custom view info, so buttons drawn for this editor are MyEditorButton copies.
    /// </summary>
    public class MyRepositoryItemButtonEdit : RepositoryItemButtonEdit {
        public override BaseEditViewInfo CreateViewInfo() {
            return new MyRepositoryItemButtonEditViewInfo(this);
        }
    }

    public class MyRepositoryItemButtonEditViewInfo : ButtonEditViewInfo {
        public MyRepositoryItemButtonEditViewInfo(RepositoryItem item)
            : base(item) {
        }
        protected override EditorButtonObjectInfoArgs CreateButtonInfo(EditorButton button, int index) {
            // The passed button is copied, settings and caption, into a new MyEditorButton, so a
            // caption set while drawing stays with this view info.
            EditorButton newButton = new MyEditorButton(button.Caption);
            newButton.Assign(button);
            newButton.Kind = ButtonPredefines.Glyph;
            return base.CreateButtonInfo(newButton, index);
        }
    }
    /// <summary>
    /// Keeps Caption in its own field, so a caption set while drawing is what the click handler
    /// reads.
    /// </summary>
    public class MyEditorButton : EditorButton {
        public MyEditorButton()
            : this(string.Empty) {
        }
        string myCaption = "";
        public MyEditorButton(string myCaption) {
            this.myCaption = myCaption;
            Kind = ButtonPredefines.Glyph;
        }
        public override string Caption {
            get { return myCaption; }
            set { myCaption = value; }
        }
    }
}
