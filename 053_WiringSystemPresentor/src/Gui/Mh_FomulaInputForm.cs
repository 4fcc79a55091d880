/*
 * Lets the user edit a formula of the form "condition?true:false" in three text boxes, using
 * operator buttons and a popup grid of formula keys loaded from a Mongo repository. The
 * constructor splits the incoming formula into the boxes. Every button and every grid pick goes
 * through TextEditKeyIn, which writes into whichever box last received focus or a click
 * (CurrTextEdit). The comparison and logic buttons are enabled only while the condition box is
 * active. OK joins the boxes back into fmlaStr and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;
using MongoRepository;
using DevExpress.XtraEditors.Controls;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_FomulaInputForm : Form
    {
        /// <summary>
        /// Target box for every insertion, updated by the Enter and Click handlers; TextEditKeyIn
        /// needs it non-null, so the constructor sets it before any button can be pressed.
        /// </summary>
        DevExpress.XtraEditors.TextEdit CurrTextEdit = null;
        List<string> fmKeyList;
        string orgFmla; // 세부항목표에서 지정한 원래 수식
        /// <summary>
        /// Result string built by btn_OK_Click; it stays null unless OK is pressed, so callers
        /// should read it only after DialogResult.OK.
        /// </summary>
        public string fmlaStr;

        /// <summary>
        /// Its popup hosts the key grid, and the grid's pick handlers close it after a selection.
        /// </summary>
        public DevExpress.XtraEditors.PopupContainerEdit pc_Edit;

        public Mh_FomulaInputForm(string _fomula, System.Drawing.Point stPnt)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
            // Places the form one form-width to the left of stPnt and one form-height below it;
            // for example, stPnt (800,300) with a 480x220 form gives (320,520).
            this.Location = new System.Drawing.Point(stPnt.X - this.Size.Width, stPnt.Y + this.Size.Height);

            // Hidden, so the Excel key import in btn_KeyUpload_Click cannot be reached from this
            // form as laid out.
            btn_KeyUpload.Visible = false;

            InitPopup();
            orgFmla = _fomula;
            setFomulaText();
            // Without this, a palette click before any box is focused would go to the True box
            // only by chance; here it is made explicit.
            CurrTextEdit = textEdit_True;
        }

        /// <summary>
        /// Example: "a&gt;1?2:3" gives condition "a&gt;1", True "2" and False "3"; "a&gt;1?2"
        /// leaves False empty. A formula without '?' goes entirely into True, and the condition and
        /// False boxes stay disabled until btn_Fomula is pressed. Only the first and last '?'
        /// pieces are used, and only the first two ':' pieces.
        /// </summary>
        private void setFomulaText()
        {
            if(orgFmla.Contains("?"))
            {
                textEdit_Fomula.Enabled = true;
                textEdit_False.Enabled = true;
                // orgFmla must be non-null; Contains above would throw on null.
                var fmla = orgFmla.Split('?'); // first: innerFomula, last: condition
                var condition = fmla.Last().Split(':');
				textEdit_Fomula.Text = fmla[0];
				textEdit_True.Text = condition[0];
				if (condition.Count() > 1)
				{
					textEdit_False.Text = condition[1];
				}
            }
            else
            {
				textEdit_True.Text = orgFmla;
			}
        }

        /// <summary>
        /// Reads every MH_FomulaKey document and binds that list to the grid, so each row's object
        /// is an MH_FomulaKey, which the pick handlers cast back to.
        /// </summary>
        private void InitPopup()
        {
            string connectionString = HarnessAppSettings.ManHourManagerAddress;

            MongoRepository.MongoRepository<MH_FomulaKey> formulaKeyRepository = new MongoRepository.MongoRepository<MH_FomulaKey>(connectionString);
            List<MH_FomulaKey> fmKeyDoc = formulaKeyRepository.ToList();

            DataTable dtKeyStr = new DataTable();
            dtKeyStr.Columns.Add("Category1");
            dtKeyStr.Columns.Add("Category2");
            dtKeyStr.Columns.Add("KeyStr");

            fmKeyList = new List<string>();
            
            foreach (var fmKey in fmKeyDoc)
            {
                DataRow dr = dtKeyStr.NewRow();
                dr["Category1"] = fmKey.Category1;
                dr["Category2"] = fmKey.Category2;
                dr["KeyStr"] = fmKey.KeyStr;
                dtKeyStr.Rows.Add(dr);
                fmKeyList.Add(fmKey.KeyStr);
            }
            // Columns are cleared so the grid regenerates them from the bound type's properties;
            // the loop below relies on those generated field names.
            this.FomulaKeyGridView.Columns.Clear();
            this.FomulaKeyGridControl.DataSource = fmKeyDoc;
            foreach (var col in this.FomulaKeyGridView.Columns)
            {
                DevExpress.XtraGrid.Columns.GridColumn column = col as DevExpress.XtraGrid.Columns.GridColumn;
                if (column.FieldName == "Category1") column.Caption = "구분";
                if (column.FieldName == "Category2") column.Caption = "세부항목";
                if (column.FieldName == "KeyStr") column.Caption = "변수명";
                if (column.FieldName == "Id") column.Visible = false;
            }
            this.FomulaKeyGridView.BestFitColumns();
        }

        /// <summary>
        /// Imports keys from the first sheet of a chosen Excel file, using columns 0 to 2 as
        /// Category1, Category2 and KeyStr, and replaces the whole stored collection with them.
        /// </summary>
        private void btn_KeyUpload_Click(object sender, EventArgs e)
        {
            List<MH_FomulaKey> fmKeys = new List<MH_FomulaKey>();
            List<string> fmKeyStrs = new List<string>();

            ExcelUtil excelUtil = new ExcelUtil();
            string filePath = excelUtil.ShowOpenExcelDialog("Select Excel File");
            if (string.IsNullOrEmpty(filePath)) return;

            ExcelTable[] tables = excelUtil.GetExcelTables(filePath);
            if (tables == null) return;

            int rows = tables[0].Rows;

            for (int i = 0; i < rows; i++)
            {
                string[] record = tables[0].GetRecord(i);
                // The first row with an empty third cell ends the import, and any rows after it
                // are ignored.
                if (string.IsNullOrEmpty(record[2].ToString()))
                {
                    break;
                }
                MH_FomulaKey fmKey = new MH_FomulaKey()
                {
                    Category1 = record[0].ToString(),
                    Category2 = record[1].ToString(),
                    KeyStr = record[2].ToString()
                };
                fmKeys.Add(fmKey);
            }

            string connectionString = HarnessAppSettings.ManHourManagerAddress;
            MongoRepository.MongoRepository<MH_FomulaKey> formulaKeyRepository = new MongoRepository.MongoRepository<MH_FomulaKey>(connectionString);
            // Deletion happens only after the file has been read, so a cancelled dialog or an
            // unreadable file returns earlier and leaves the stored keys untouched.
            formulaKeyRepository.DeleteAll();
            formulaKeyRepository.Update(fmKeys);
        }

        private void fm_Contains_Click(object sender, EventArgs e)
        {
            // With cs true the caret lands 4 characters after the insertion point, between the
            // brackets of the five-character "MAT{}", ready for the argument; "MAT[]" and "DIM{}"
            // work the same way.
            TextEditKeyIn("MAT{}", true);
        }

        private void fm_Equals_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("MAT[]", true);            
        }

        private void fm_Dim_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("DIM{}", true);
        }

        private void arithmetic_plus_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("+");
        }

        private void arithmetic_minus_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("-");            
        }

        private void arithmetic_multiply_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("*");
        }

        private void arithmetic_division_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("/");
        }

        private void cmpr_Under_B_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("<");
        }

        private void cmpr_B_OrLess_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("≤");
        }

        private void cmpr_Over_B_Click(object sender, EventArgs e)
        {
            TextEditKeyIn(">");
        }

        private void cmpr_B_OrMore_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("≥");
        }

        private void arithmetic_open_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("(");
        }

        private void arithmetic_close_Click(object sender, EventArgs e)
        {
            TextEditKeyIn(")");
        }

        private void cmpr_and_Click(object sender, EventArgs e)
        {
            TextEditKeyIn(".AND.");
        }

        private void cmpr_or_Click(object sender, EventArgs e)
        {
            TextEditKeyIn(".OR.");
        }

        private void cmpr_not_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("≠");
        }

        private void cmpr_equals_Click(object sender, EventArgs e)
        {
            TextEditKeyIn("=");
        }

        private void textEdit_Fomula_Enter(object sender, EventArgs e)
        {
            CurrTextEdit = this.textEdit_Fomula;
            CompareBtnEnabled(true);
        }

        private void textEdit_True_Enter(object sender, EventArgs e)
        {
            CurrTextEdit = this.textEdit_True;
            CompareBtnEnabled(false);
        }

        private void textEdit_False_Enter(object sender, EventArgs e)
        {
            CurrTextEdit = this.textEdit_False;
            CompareBtnEnabled(false);
        }

        private void textEdit_Fomula_Click(object sender, EventArgs e)
        {
            if (textEdit_Fomula.Enabled)
            {
                CurrTextEdit = this.textEdit_Fomula;
                CompareBtnEnabled(true);
            }            
        }

        private void textEdit_True_Click(object sender, EventArgs e)
        {
            CurrTextEdit = this.textEdit_True;
            CompareBtnEnabled(false);
        }

        private void textEdit_False_Click(object sender, EventArgs e)
        {
            CurrTextEdit = this.textEdit_False;
            CompareBtnEnabled(false);
        }

        /// <summary>
        /// Replaces the current selection with Str and moves the caret to the end of it. Example:
        /// with Text "a+b", SelectionStart 1 and SelectionLength 1, the pieces are "a" and "b",
        /// giving "a*b" with the caret at 2.
        /// </summary>
        private void TextEditKeyIn(string Str, bool cs = false)
        {
            int curSelStart = CurrTextEdit.SelectionStart;
            int selLen = CurrTextEdit.SelectionLength;

            int orgStrLen = CurrTextEdit.Text.Length;
            var tmpStr1 = CurrTextEdit.Text.Substring(0, curSelStart);
            var tmpStr2 = CurrTextEdit.Text.Substring(curSelStart + selLen, orgStrLen - (curSelStart + selLen));

            CurrTextEdit.Text = tmpStr1 + Str + tmpStr2;

            // Focus goes back to the edited box so typing continues there; if its Enter handler
            // fires, it reassigns CurrTextEdit to the same box.
            CurrTextEdit.Focus();
            CurrTextEdit.SelectionStart = cs ? curSelStart+4 : curSelStart + Str.Length; // MAT{}, MAT[] 인 경우 중간에 위치 하도록 하고
            CurrTextEdit.SelectionLength = 0;
        }

        /// <summary>
        /// Toggles the seven comparison and logic buttons; the arithmetic, parenthesis and "="
        /// buttons stay enabled for every box.
        /// </summary>
        private void CompareBtnEnabled(bool _v)
        {
            cmpr_B_OrLess.Enabled = _v;
            cmpr_B_OrMore.Enabled = _v;
            cmpr_Over_B.Enabled = _v;
            cmpr_Under_B.Enabled = _v;

            //논리 연산자 추가
            cmpr_and.Enabled = _v;
            cmpr_or.Enabled = _v;
            cmpr_not.Enabled = _v;
        }

        /// <summary>
        /// Turns a plain value into a conditional one by enabling the condition and False boxes;
        /// focusing the condition box also makes it the insertion target.
        /// </summary>
        private void btn_Fomula_Click(object sender, EventArgs e)
        {
            textEdit_Fomula.Enabled = true;
            textEdit_Fomula.Focus();
            textEdit_False.Enabled = true;
            CompareBtnEnabled(true);
        }

        private void FomulaKeyGridView_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.FomulaKeyGridControl.FocusedView;
            object selectedItem = (object)view.GetFocusedRow();
            MH_FomulaKey fmlaKey = selectedItem as MH_FomulaKey;

            // The popup closes even when no row is focused.
            pc_Edit.ClosePopup();
            if (fmlaKey == null) return;
            TextEditKeyIn(fmlaKey.KeyStr);
        }

        private void FomulaKeyGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the grid does the same as a double-click.
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.FomulaKeyGridControl.FocusedView;
                object selectedItem = (object)view.GetFocusedRow();
                MH_FomulaKey fmlaKey = selectedItem as MH_FomulaKey;

                pc_Edit.ClosePopup();
                if (fmlaKey == null) return;
                TextEditKeyIn(fmlaKey.KeyStr);
            }
        }

        /// <summary>
        /// Escape disposes the form without setting DialogResult, so a caller sees no OK result;
        /// Return is deliberately ignored here.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the formula: a non-empty condition becomes "cond?", True is always appended,
        /// and a non-empty False adds ":false". For example, " a&gt;1 ", "2" and "" give
        /// "a&gt;1?2".
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            fmlaStr = "";
            if (!string.IsNullOrEmpty(textEdit_Fomula.Text))
            {
                fmlaStr = textEdit_Fomula.Text.Trim() + "?";
            }
            fmlaStr += textEdit_True.Text.Trim();
            if (!string.IsNullOrEmpty(textEdit_False.Text))
            {
                fmlaStr += ":";
                fmlaStr += textEdit_False.Text.Trim();
            }

            DialogResult = DialogResult.OK;
        }
    }
}
