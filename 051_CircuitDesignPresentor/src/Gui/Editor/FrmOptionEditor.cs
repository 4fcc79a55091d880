/*
 * A dialog for composing an option expression. The grid lists the given options, each cell drawn
 * as a button captioned with its option, and clicking one, or an operator button, appends that
 * text to Tx_Option with the caret at the end. Every edit runs the checker and colours the text
 * green or red. OK runs the check again; on success it stores the cleaned text in _ValidOption and
 * sets DialogResult to OK, otherwise it shows the first error. Enter triggers OK and Escape
 * closes.
 */
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Option; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Editor
{
	public partial class FrmOptionEditor : XtraForm
	{
		/// <summary>
		/// Handler for an operator button, given the text to append.
		/// </summary>
		delegate void Func(string Operator);

		public string _ValidOption { get; set; }
		MyRepositoryItemButtonEdit _MyRibe;
		List<SimpleButton> _Btns;
		Dictionary<string, Func> _Cmds;
		OptionEvalChecker _Oep;
		List<string> _Options;
		string _ExistData;

		public FrmOptionEditor(List<string> options, string existData, Point position)
		{
			InitializeComponent();

			_ExistData = existData;
			_Options = options;

			StartPosition = FormStartPosition.Manual;
			// Places the window so its right edge sits at position.X, e.g. X 800 and width 300
			// give a left edge of 500.
			Location = new Point(position.X - Size.Width, position.Y);

			_Cmds = new Dictionary<string, Func>();
			_Btns = new List<SimpleButton>();
			_MyRibe = new MyRepositoryItemButtonEdit();
			// The checker must exist before Text is set below, since that assignment raises
			// EditValueChanged, which uses it.
			_Oep = new OptionEvalChecker(options);
			_ValidOption = "";

			Init();
			BtnCommands();

			Tx_Option.Focus();
			Tx_Option.Text = _ExistData;
			// Moves the caret to the end of the preloaded text so typing continues after it.
			Tx_Option.Select(Tx_Option.Text.Length, 0);
		}

		void Init()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("Option");

			foreach (string option in _Options)
			{
				DataRow dr = dt.NewRow();
				dr["Option"] = option;
				dt.Rows.Add(dr);
			}

			Gc_Option.DataSource = dt;
			Gc_Option.Refresh();

			Gc_Option.RepositoryItems.Add(_MyRibe);
			Gv_Option.Columns["Option"].ColumnEdit = _MyRibe;
			// Draws the cell's button as a glyph; its caption is filled per row when the cell is
			// painted.
			_MyRibe.Buttons[0].Kind = ButtonPredefines.Glyph;
			// With text editing disabled, the cell acts only as a button.
			_MyRibe.TextEditStyle = TextEditStyles.DisableTextEditor;
			_MyRibe.ButtonClick += _MyRibe_ButtonClick;
		}

		void BtnCommands()
		{
			_Btns.Add(Btn_Or);
			_Btns.Add(Btn_Not);
			_Btns.Add(Btn_And);
			_Btns.Add(Btn_ParenOpen);
			_Btns.Add(Btn_ParenClose);

			// All five operators share one handler, keyed by control Name, so two buttons with the
			// same Name would make Add throw.
			_Cmds.Add(Btn_Or.Name, Function);
			_Cmds.Add(Btn_Not.Name, Function);
			_Cmds.Add(Btn_And.Name, Function);
			_Cmds.Add(Btn_ParenOpen.Name, Function);
			_Cmds.Add(Btn_ParenClose.Name, Function);

			foreach (SimpleButton btn in _Btns)
			{
				btn.Click += btn_Click;
			}
		}

		void btn_Click(object sender, EventArgs e)
		{
			SimpleButton btn = sender as SimpleButton;
			Func func = _Cmds[btn.Name];
			// The button's own Text is what gets appended.
			func(btn.Text);
		}

		void Function(string Operator)
		{
			Tx_Option.Focus();
			Tx_Option.Text += Operator;
			Tx_Option.Select(Tx_Option.Text.Length, 0);
		}

		void _MyRibe_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The caption comes from CustomDrawCell or ShownEditor; an empty caption appends
			// nothing.
			string option = e.Button.Caption as string;

			if (!string.IsNullOrEmpty(option))
			{
				Tx_Option.Focus();
				Tx_Option.Text += option;
				Tx_Option.Select(Tx_Option.Text.Length, 0);
			}
		}

		private void Btn_Ok_Click(object sender, EventArgs e)
		{
			List<string> errors = new List<string>();
			bool IsOk = _Oep.Execute(Tx_Option.Text, ref errors);

			if (!IsOk)
			{
				lb_error.Text = errors[0];
				Tx_Option.ForeColor = Color.Red;
			}
			else
			{
				// Upper-cased with spaces removed, so " a b " is stored as "AB".
				_ValidOption = Tx_Option.Text.ToUpper().Replace(" ", "");
				DialogResult = DialogResult.OK;
			}
		}

		private void Tx_Option_EditValueChanged(object sender, EventArgs e)
		{
			// Returns until the constructor has created the checker.
			if (_Oep == null)
				return;

			List<string> errors = new List<string>();
			bool IsOk = _Oep.Execute(Tx_Option.Text, ref errors);

			if (!IsOk)
			{
				Tx_Option.ForeColor = Color.Red;
			}
			else
			{
				Tx_Option.ForeColor = Color.Green;
			}
		}

		private void Tx_Option_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) Btn_Ok.PerformClick();
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		private void Gv_Option_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column.FieldName == "Option")
			{
				ButtonEditViewInfo info = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
				// Copies the row's display text into the button caption, which is what the
				// button-click handler appends.
				info.RightButtons[0].Button.Caption = e.DisplayText;
			}
		}

		private void Gv_Option_ShownEditor(object sender, EventArgs e)
		{
			GridView view = (GridView)sender;

			if (view.FocusedColumn.FieldName == "Option")
			{
				if (view.ActiveEditor != null)
				{
					ButtonEdit textedit = view.ActiveEditor as ButtonEdit;
					// The in-place editor does not keep the painted caption, so it is set again
					// when the editor opens.
					textedit.Properties.Buttons[0].Caption = view.GetFocusedDisplayText();
				}
			}
		}

		private void Btn_Clear_Click(object sender, EventArgs e)
		{
			// Clearing raises EditValueChanged, which recolours by the checker's verdict on empty
			// text.
			Tx_Option.Text = "";
		}
	}
}
