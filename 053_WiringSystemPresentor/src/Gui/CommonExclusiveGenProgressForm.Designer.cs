namespace WiringSystem.Presentor.Gui
{
    partial class CommonExclusiveGenProgressForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pgrBarVirtualSubGen = new System.Windows.Forms.ProgressBar();
            this.m_lblVirtualPartNumber = new System.Windows.Forms.Label();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_pgrBarPartTable = new System.Windows.Forms.ProgressBar();
            this.m_lblPartTable = new System.Windows.Forms.Label();
            this.m_lblVirtualPartSubGen = new System.Windows.Forms.Label();
            this.m_bwCreateVirtualPartTable = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // m_pgrBarVirtualSubGen
            // 
            this.m_pgrBarVirtualSubGen.Location = new System.Drawing.Point(28, 95);
            this.m_pgrBarVirtualSubGen.Name = "m_pgrBarVirtualSubGen";
            this.m_pgrBarVirtualSubGen.Size = new System.Drawing.Size(322, 23);
            this.m_pgrBarVirtualSubGen.TabIndex = 0;
            // 
            // m_lblVirtualPartNumber
            // 
            this.m_lblVirtualPartNumber.AutoSize = true;
            this.m_lblVirtualPartNumber.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblVirtualPartNumber.Location = new System.Drawing.Point(31, 121);
            this.m_lblVirtualPartNumber.Name = "m_lblVirtualPartNumber";
            this.m_lblVirtualPartNumber.Size = new System.Drawing.Size(38, 15);
            this.m_lblVirtualPartNumber.TabIndex = 1;
            this.m_lblVirtualPartNumber.Text = "label1";
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStatus.Location = new System.Drawing.Point(303, 121);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(38, 15);
            this.m_lblStatus.TabIndex = 2;
            this.m_lblStatus.Text = "label2";
            // 
            // m_pgrBarPartTable
            // 
            this.m_pgrBarPartTable.Location = new System.Drawing.Point(28, 37);
            this.m_pgrBarPartTable.Name = "m_pgrBarPartTable";
            this.m_pgrBarPartTable.Size = new System.Drawing.Size(322, 23);
            this.m_pgrBarPartTable.TabIndex = 3;
            // 
            // m_lblPartTable
            // 
            this.m_lblPartTable.AutoSize = true;
            this.m_lblPartTable.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPartTable.Location = new System.Drawing.Point(28, 13);
            this.m_lblPartTable.Name = "m_lblPartTable";
            this.m_lblPartTable.Size = new System.Drawing.Size(38, 15);
            this.m_lblPartTable.TabIndex = 4;
            this.m_lblPartTable.Text = "label1";
            // 
            // m_lblVirtualPartSubGen
            // 
            this.m_lblVirtualPartSubGen.AutoSize = true;
            this.m_lblVirtualPartSubGen.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblVirtualPartSubGen.Location = new System.Drawing.Point(31, 77);
            this.m_lblVirtualPartSubGen.Name = "m_lblVirtualPartSubGen";
            this.m_lblVirtualPartSubGen.Size = new System.Drawing.Size(38, 15);
            this.m_lblVirtualPartSubGen.TabIndex = 5;
            this.m_lblVirtualPartSubGen.Text = "label1";
            // 
            // m_bwCreateVirtualPartTable
            // 
            this.m_bwCreateVirtualPartTable.WorkerReportsProgress = true;
            this.m_bwCreateVirtualPartTable.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BwCreateVirtualTable_DoWork);
            this.m_bwCreateVirtualPartTable.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BwCreateVirtualTable_RunWorkerCompleted);
            // 
            // CommonExclusiveGenProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 149);
            this.Controls.Add(this.m_lblVirtualPartSubGen);
            this.Controls.Add(this.m_lblPartTable);
            this.Controls.Add(this.m_pgrBarPartTable);
            this.Controls.Add(this.m_lblStatus);
            this.Controls.Add(this.m_lblVirtualPartNumber);
            this.Controls.Add(this.m_pgrBarVirtualSubGen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "CommonExclusiveGenProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CommonExclusiveGenProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar m_pgrBarVirtualSubGen;
        private System.Windows.Forms.Label m_lblVirtualPartNumber;
        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.ProgressBar m_pgrBarPartTable;
        private System.Windows.Forms.Label m_lblPartTable;
        private System.Windows.Forms.Label m_lblVirtualPartSubGen;
        private System.ComponentModel.BackgroundWorker m_bwCreateVirtualPartTable;
    }
}
