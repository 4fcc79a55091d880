/*
 * Small dialog with a multi-line note box and an OK button that closes it with DialogResult.OK.
 * After the dialog returns, the caller reads the note with GetNoteText.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class CommonRevisionForm : DevExpress.XtraEditors.XtraForm
    {
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private DevExpress.XtraEditors.MemoEdit memoEdit_noteBox;
        private Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
        private IContainer components = null;

        public CommonRevisionForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the memo's text as it stands. It may be empty, and it is not validated here.
        /// </summary>
        public string GetNoteText()
        {
            return this.memoEdit_noteBox.Text;
        }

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
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.memoEdit_noteBox = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new Panel();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.memoEdit_noteBox.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 75.35211F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 24.64789F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(359, 142);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.memoEdit_noteBox);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(353, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Note";
            // 
            // memoEdit_noteBox
            // 
            this.memoEdit_noteBox.Dock = DockStyle.Fill;
            this.memoEdit_noteBox.Location = new System.Drawing.Point(3, 18);
            this.memoEdit_noteBox.Name = "memoEdit_noteBox";
            this.memoEdit_noteBox.Size = new System.Drawing.Size(347, 79);
            this.memoEdit_noteBox.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButton_ok);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 109);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(353, 30);
            this.panel1.TabIndex = 1;
            // 
            // simpleButton_ok
            // 
            this.simpleButton_ok.DialogResult = DialogResult.OK;
            this.simpleButton_ok.Location = new System.Drawing.Point(241, 4);
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Size = new System.Drawing.Size(109, 23);
            this.simpleButton_ok.TabIndex = 0;
            this.simpleButton_ok.Text = "OK";
            // 
            // CommonRevisionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 142);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CommonRevisionForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Revision";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.memoEdit_noteBox.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
