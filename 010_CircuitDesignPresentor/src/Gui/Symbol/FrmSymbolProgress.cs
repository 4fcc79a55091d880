/*
 * Progress window with a status label, a progress label and a progress bar, all public so callers
 * set them directly. It also hides its own close button, so the user cannot dismiss it while it
 * runs.
 */
namespace CircuitDesignPresentor.Gui.Symbol
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public class FrmSymbolProgress : XtraForm
    {
        private IContainer components = null;

        public Label lblStatus;
        public DevExpress.XtraEditors.LabelControl lblProgress;
        public DevExpress.XtraEditors.ProgressBarControl pbc;

        public FrmSymbolProgress()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Win32 class style CS_NOCLOSE.
        /// </summary>
        const int CP_NOCLOSE_BUTTON = 0x200;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                // Adding the bit to the existing class style keeps the base form's styles and
                // disables the window's close button.
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources rather than from this code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSymbolProgress));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblProgress = new DevExpress.XtraEditors.LabelControl();
            this.pbc = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblProgress
            // 
            this.lblProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.ShowLineShadow = false;
            // 
            // pbc
            // 
            resources.ApplyResources(this.pbc, "pbc");
            this.pbc.Name = "pbc";
            this.pbc.Properties.ShowTitle = true;
            // 
            // FrmSymbolProgress
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ProgressSymbol.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbc);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblStatus);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "ProgressSymbol";
            ((System.ComponentModel.ISupportInitialize)(this.pbc.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
