/*
 * A small picker with three image buttons that set lineType to 1, 2 or 3. Each button's
 * DialogResult of OK closes a modal form, so the caller reads lineType after ShowDialog returns.
 * Escape disposes the form, and lineType then keeps its starting value of 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui
{
    public class LineTypeSelectionForm : XtraForm
    {
        /// <summary>
        /// 0 means no line type was picked.
        /// </summary>
        public int lineType;
        private DevExpress.XtraEditors.SimpleButton line1;
        private DevExpress.XtraEditors.SimpleButton line2;
        private DevExpress.XtraEditors.SimpleButton line3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LineTypeSelectionForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            lineType = 0;
        }

        /// <summary>
        /// Wired to the form and to all three buttons, since the focused button gets the key; the
        /// form is disposed rather than closed.
        /// </summary>
        private void form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Dispose();
        }

        /// <summary>
        /// The click handler sets the value, and the button's DialogResult ends the dialog.
        /// </summary>
        private void line1_Click(object sender, EventArgs e)
        {
            lineType = 1;
        }

        private void line2_Click(object sender, EventArgs e)
        {
            lineType = 2;
        }

        private void line3_Click(object sender, EventArgs e)
        {
            lineType = 3;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineTypeSelectionForm));
            this.line1 = new DevExpress.XtraEditors.SimpleButton();
            this.line2 = new DevExpress.XtraEditors.SimpleButton();
            this.line3 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // line1
            // 
            this.line1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.line1.Image = ((System.Drawing.Image)(resources.GetObject("line1.Image")));
            this.line1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.line1.Location = new System.Drawing.Point(29, 12);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(64, 64);
            this.line1.TabIndex = 1;
            this.line1.Click += new System.EventHandler(this.line1_Click);
            this.line1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // line2
            // 
            this.line2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.line2.Image = ((System.Drawing.Image)(resources.GetObject("line2.Image")));
            this.line2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.line2.Location = new System.Drawing.Point(99, 12);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(64, 64);
            this.line2.TabIndex = 2;
            this.line2.Click += new System.EventHandler(this.line2_Click);
            this.line2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // line3
            // 
            this.line3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.line3.Image = ((System.Drawing.Image)(resources.GetObject("line3.Image")));
            this.line3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.line3.Location = new System.Drawing.Point(169, 12);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(64, 64);
            this.line3.TabIndex = 3;
            this.line3.Click += new System.EventHandler(this.line3_Click);
            this.line3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // LineTypeSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 90);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.line1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LineTypeSelectionForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " Select LineType";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
