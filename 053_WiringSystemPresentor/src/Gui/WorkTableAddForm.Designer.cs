namespace WiringSystem.Presentor.Gui
{
    partial class WorkTableAddForm
    {
        /// <summary>
        /// Required Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer _components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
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
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            Subsidiary = new DevExpress.XtraEditors.TextEdit();
            Place = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(Subsidiary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Place.Properties)).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(12, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(24, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "법인";
            // 
            // simpleButton1
            // 
            simpleButton1.Location = new System.Drawing.Point(69, 64);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(75, 23);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "OK";
            simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(12, 41);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(24, 14);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "공장";
            // 
            // Subsidiary
            // 
            Subsidiary.Location = new System.Drawing.Point(98, 12);
            Subsidiary.Name = "Subsidiary";
            Subsidiary.Size = new System.Drawing.Size(100, 20);
            Subsidiary.TabIndex = 3;
            // 
            // Place
            // 
            Place.Location = new System.Drawing.Point(98, 38);
            Place.Name = "Place";
            Place.Size = new System.Drawing.Size(100, 20);
            Place.TabIndex = 4;
            // 
            // WorkTableAddForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(210, 99);
            Controls.Add(Place);
            Controls.Add(Subsidiary);
            Controls.Add(labelControl2);
            Controls.Add(simpleButton1);
            Controls.Add(labelControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "WorkTableAddForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = " 공장 추가";
            ((System.ComponentModel.ISupportInitialize)(Subsidiary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Place.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.TextEdit Subsidiary;
        public DevExpress.XtraEditors.TextEdit Place;
    }
}
