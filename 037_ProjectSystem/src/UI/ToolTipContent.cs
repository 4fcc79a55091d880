/*
 * A user control that holds only a RichTextBox docked to fill its whole area. The box is exposed
 * as a public field so callers can write formatted tooltip text straight into it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem.UI
{
    public class ToolTipContent : UserControl
    {
        #region Variable
        /// <summary>
        /// Public so callers set its text directly; Dock = Fill makes it follow the control's size.
        /// </summary>
        public System.Windows.Forms.RichTextBox RichTb;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public ToolTipContent()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RichTb = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // RichTb
            // 
            this.RichTb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTb.Location = new System.Drawing.Point(0, 0);
            this.RichTb.Name = "RichTb";
            this.RichTb.Size = new System.Drawing.Size(350, 134);
            this.RichTb.TabIndex = 0;
            this.RichTb.Text = "";
            // 
            // ToolTipContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RichTb);
            this.Name = "ToolTipContent";
            this.Size = new System.Drawing.Size(350, 134);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
