namespace WiringSystem.Presentor.Gui.Cost_UI
{
    partial class HsgProgress   : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlTotal;
        public DevExpress.XtraEditors.LabelControl labelControlTotal;
        public DevExpress.XtraEditors.LabelControl labelControlCalculation;
        public DevExpress.XtraEditors.LabelControl labelControlConnector;
        public DevExpress.XtraEditors.LabelControl labelControlEarth;
        public DevExpress.XtraEditors.LabelControl labelControlJoint;
        public DevExpress.XtraEditors.LabelControl labelControlSameIdInfo;
        public DevExpress.XtraEditors.LabelControl labelControlNonConnector;
        public DevExpress.XtraEditors.LabelControl labelControlEtc;
        public DevExpress.XtraEditors.LabelControl labelControlBranchNode;
        public DevExpress.XtraEditors.LabelControl labelControlCrossTape;
        public DevExpress.XtraEditors.LabelControl labelControlBranchTape;
        public DevExpress.XtraEditors.LabelControl labelControlOptionTape;
        public DevExpress.XtraEditors.LabelControl labelControlTapping;
        public DevExpress.XtraEditors.LabelControl labelControlCostCodeSetting;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을
        /// 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarControlTotal = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControlTotal = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCalculation = new DevExpress.XtraEditors.LabelControl();
            this.labelControlConnector = new DevExpress.XtraEditors.LabelControl();
            this.labelControlEarth = new DevExpress.XtraEditors.LabelControl();
            this.labelControlJoint = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSameIdInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNonConnector = new DevExpress.XtraEditors.LabelControl();
            this.labelControlEtc = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBranchNode = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCrossTape = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBranchTape = new DevExpress.XtraEditors.LabelControl();
            this.labelControlOptionTape = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTapping = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCostCodeSetting = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControlCalculation = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.marqueeProgressBarControlCostCodeSetting = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.progressBarControlConnector = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlEarth = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlJoint = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlSameIdInfo = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlNonConnector = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlEtc = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlBranchNode = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlCrossTape = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlBranchTape = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlOptionTape = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlTapping = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelTotal = new DevExpress.XtraEditors.LabelControl();
            this.labelCaculationInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelConnector = new DevExpress.XtraEditors.LabelControl();
            this.labelEarth = new DevExpress.XtraEditors.LabelControl();
            this.labelJoint = new DevExpress.XtraEditors.LabelControl();
            this.labelSameIdInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelNonConnector = new DevExpress.XtraEditors.LabelControl();
            this.labelEct = new DevExpress.XtraEditors.LabelControl();
            this.labelBranchNode = new DevExpress.XtraEditors.LabelControl();
            this.labelCrossTape = new DevExpress.XtraEditors.LabelControl();
            this.labelBranchTape = new DevExpress.XtraEditors.LabelControl();
            this.labelOptionTape = new DevExpress.XtraEditors.LabelControl();
            this.labelTapping = new DevExpress.XtraEditors.LabelControl();
            this.labelCostCodeSetting = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControlCalculation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControlCostCodeSetting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlConnector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlEarth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlJoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlSameIdInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlNonConnector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlEtc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlBranchNode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlCrossTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlBranchTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlOptionTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlTapping.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControlTotal
            // 
            this.progressBarControlTotal.Location = new System.Drawing.Point(137, 24);
            this.progressBarControlTotal.Name = "progressBarControlTotal";
            this.progressBarControlTotal.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlTotal.TabIndex = 0;
            // 
            // labelControlTotal
            // 
            this.labelControlTotal.Location = new System.Drawing.Point(25, 24);
            this.labelControlTotal.Name = "labelControlTotal";
            this.labelControlTotal.Size = new System.Drawing.Size(28, 14);
            this.labelControlTotal.TabIndex = 1;
            this.labelControlTotal.Text = "Total";
            // 
            // labelControlCalculation
            // 
            this.labelControlCalculation.Location = new System.Drawing.Point(25, 44);
            this.labelControlCalculation.Name = "labelControlCalculation";
            this.labelControlCalculation.Size = new System.Drawing.Size(83, 14);
            this.labelControlCalculation.TabIndex = 2;
            this.labelControlCalculation.Text = "Calculation Info";
            // 
            // labelControlConnector
            // 
            this.labelControlConnector.Location = new System.Drawing.Point(25, 64);
            this.labelControlConnector.Name = "labelControlConnector";
            this.labelControlConnector.Size = new System.Drawing.Size(57, 14);
            this.labelControlConnector.TabIndex = 3;
            this.labelControlConnector.Text = "Connector";
            // 
            // labelControlEarth
            // 
            this.labelControlEarth.Location = new System.Drawing.Point(25, 84);
            this.labelControlEarth.Name = "labelControlEarth";
            this.labelControlEarth.Size = new System.Drawing.Size(29, 14);
            this.labelControlEarth.TabIndex = 4;
            this.labelControlEarth.Text = "Earth";
            // 
            // labelControlJoint
            // 
            this.labelControlJoint.Location = new System.Drawing.Point(25, 104);
            this.labelControlJoint.Name = "labelControlJoint";
            this.labelControlJoint.Size = new System.Drawing.Size(26, 14);
            this.labelControlJoint.TabIndex = 5;
            this.labelControlJoint.Text = "Joint";
            // 
            // labelControlSameIdInfo
            // 
            this.labelControlSameIdInfo.Location = new System.Drawing.Point(25, 124);
            this.labelControlSameIdInfo.Name = "labelControlSameIdInfo";
            this.labelControlSameIdInfo.Size = new System.Drawing.Size(71, 14);
            this.labelControlSameIdInfo.TabIndex = 6;
            this.labelControlSameIdInfo.Text = "Same Id Info";
            // 
            // labelControlNonConnector
            // 
            this.labelControlNonConnector.Location = new System.Drawing.Point(25, 144);
            this.labelControlNonConnector.Name = "labelControlNonConnector";
            this.labelControlNonConnector.Size = new System.Drawing.Size(79, 14);
            this.labelControlNonConnector.TabIndex = 7;
            this.labelControlNonConnector.Text = "NonConnector";
            // 
            // labelControlEtc
            // 
            this.labelControlEtc.Location = new System.Drawing.Point(25, 164);
            this.labelControlEtc.Name = "labelControlEtc";
            this.labelControlEtc.Size = new System.Drawing.Size(18, 14);
            this.labelControlEtc.TabIndex = 8;
            this.labelControlEtc.Text = "Etc";
            // 
            // labelControlBranchNode
            // 
            this.labelControlBranchNode.Location = new System.Drawing.Point(25, 184);
            this.labelControlBranchNode.Name = "labelControlBranchNode";
            this.labelControlBranchNode.Size = new System.Drawing.Size(70, 14);
            this.labelControlBranchNode.TabIndex = 9;
            this.labelControlBranchNode.Text = "Branch Node";
            // 
            // labelControlCrossTape
            // 
            this.labelControlCrossTape.Location = new System.Drawing.Point(25, 204);
            this.labelControlCrossTape.Name = "labelControlCrossTape";
            this.labelControlCrossTape.Size = new System.Drawing.Size(60, 14);
            this.labelControlCrossTape.TabIndex = 10;
            this.labelControlCrossTape.Text = "Cross Tape";
            // 
            // labelControlBranchTape
            // 
            this.labelControlBranchTape.Location = new System.Drawing.Point(25, 224);
            this.labelControlBranchTape.Name = "labelControlBranchTape";
            this.labelControlBranchTape.Size = new System.Drawing.Size(69, 14);
            this.labelControlBranchTape.TabIndex = 11;
            this.labelControlBranchTape.Text = "Branch Tape";
            // 
            // labelControlOptionTape
            // 
            this.labelControlOptionTape.Location = new System.Drawing.Point(25, 244);
            this.labelControlOptionTape.Name = "labelControlOptionTape";
            this.labelControlOptionTape.Size = new System.Drawing.Size(69, 14);
            this.labelControlOptionTape.TabIndex = 12;
            this.labelControlOptionTape.Text = "Option Tape";
            // 
            // labelControlTapping
            // 
            this.labelControlTapping.Location = new System.Drawing.Point(25, 264);
            this.labelControlTapping.Name = "labelControlTapping";
            this.labelControlTapping.Size = new System.Drawing.Size(44, 14);
            this.labelControlTapping.TabIndex = 13;
            this.labelControlTapping.Text = "Tapping";
            // 
            // labelControlCostCodeSetting
            // 
            this.labelControlCostCodeSetting.Location = new System.Drawing.Point(25, 284);
            this.labelControlCostCodeSetting.Name = "labelControlCostCodeSetting";
            this.labelControlCostCodeSetting.Size = new System.Drawing.Size(96, 14);
            this.labelControlCostCodeSetting.TabIndex = 14;
            this.labelControlCostCodeSetting.Text = "CostCode Setting";
            // 
            // marqueeProgressBarControlCalculation
            // 
            this.marqueeProgressBarControlCalculation.Location = new System.Drawing.Point(137, 44);
            this.marqueeProgressBarControlCalculation.Name = "marqueeProgressBarControlCalculation";
            this.marqueeProgressBarControlCalculation.Size = new System.Drawing.Size(380, 14);
            this.marqueeProgressBarControlCalculation.TabIndex = 15;
            // 
            // marqueeProgressBarControlCostCodeSetting
            // 
            this.marqueeProgressBarControlCostCodeSetting.Location = new System.Drawing.Point(137, 284);
            this.marqueeProgressBarControlCostCodeSetting.Name = "marqueeProgressBarControlCostCodeSetting";
            this.marqueeProgressBarControlCostCodeSetting.Size = new System.Drawing.Size(380, 14);
            this.marqueeProgressBarControlCostCodeSetting.TabIndex = 16;
            // 
            // progressBarControlConnector
            // 
            this.progressBarControlConnector.Location = new System.Drawing.Point(137, 64);
            this.progressBarControlConnector.Name = "progressBarControlConnector";
            this.progressBarControlConnector.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlConnector.TabIndex = 17;
            // 
            // progressBarControlEarth
            // 
            this.progressBarControlEarth.Location = new System.Drawing.Point(137, 84);
            this.progressBarControlEarth.Name = "progressBarControlEarth";
            this.progressBarControlEarth.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlEarth.TabIndex = 18;
            // 
            // progressBarControlJoint
            // 
            this.progressBarControlJoint.Location = new System.Drawing.Point(137, 104);
            this.progressBarControlJoint.Name = "progressBarControlJoint";
            this.progressBarControlJoint.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlJoint.TabIndex = 19;
            // 
            // progressBarControlSameIdInfo
            // 
            this.progressBarControlSameIdInfo.Location = new System.Drawing.Point(137, 124);
            this.progressBarControlSameIdInfo.Name = "progressBarControlSameIdInfo";
            this.progressBarControlSameIdInfo.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlSameIdInfo.TabIndex = 20;
            // 
            // progressBarControlNonConnector
            // 
            this.progressBarControlNonConnector.Location = new System.Drawing.Point(137, 144);
            this.progressBarControlNonConnector.Name = "progressBarControlNonConnector";
            this.progressBarControlNonConnector.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlNonConnector.TabIndex = 21;
            // 
            // progressBarControlEtc
            // 
            this.progressBarControlEtc.Location = new System.Drawing.Point(137, 164);
            this.progressBarControlEtc.Name = "progressBarControlEtc";
            this.progressBarControlEtc.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlEtc.TabIndex = 22;
            // 
            // progressBarControlBranchNode
            // 
            this.progressBarControlBranchNode.Location = new System.Drawing.Point(137, 184);
            this.progressBarControlBranchNode.Name = "progressBarControlBranchNode";
            this.progressBarControlBranchNode.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlBranchNode.TabIndex = 23;
            // 
            // progressBarControlCrossTape
            // 
            this.progressBarControlCrossTape.Location = new System.Drawing.Point(137, 204);
            this.progressBarControlCrossTape.Name = "progressBarControlCrossTape";
            this.progressBarControlCrossTape.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlCrossTape.TabIndex = 24;
            // 
            // progressBarControlBranchTape
            // 
            this.progressBarControlBranchTape.Location = new System.Drawing.Point(137, 224);
            this.progressBarControlBranchTape.Name = "progressBarControlBranchTape";
            this.progressBarControlBranchTape.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlBranchTape.TabIndex = 25;
            // 
            // progressBarControlOptionTape
            // 
            this.progressBarControlOptionTape.Location = new System.Drawing.Point(137, 244);
            this.progressBarControlOptionTape.Name = "progressBarControlOptionTape";
            this.progressBarControlOptionTape.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlOptionTape.TabIndex = 26;
            // 
            // progressBarControlTapping
            // 
            this.progressBarControlTapping.Location = new System.Drawing.Point(137, 264);
            this.progressBarControlTapping.Name = "progressBarControlTapping";
            this.progressBarControlTapping.Size = new System.Drawing.Size(380, 14);
            this.progressBarControlTapping.TabIndex = 27;
            // 
            // labelTotal
            // 
            this.labelTotal.Location = new System.Drawing.Point(588, 24);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(4, 14);
            this.labelTotal.TabIndex = 28;
            this.labelTotal.Text = "-";
            // 
            // labelCaculationInfo
            // 
            this.labelCaculationInfo.Location = new System.Drawing.Point(588, 44);
            this.labelCaculationInfo.Name = "labelCaculationInfo";
            this.labelCaculationInfo.Size = new System.Drawing.Size(4, 14);
            this.labelCaculationInfo.TabIndex = 29;
            this.labelCaculationInfo.Text = "-";
            // 
            // labelConnector
            // 
            this.labelConnector.Location = new System.Drawing.Point(588, 64);
            this.labelConnector.Name = "labelConnector";
            this.labelConnector.Size = new System.Drawing.Size(4, 14);
            this.labelConnector.TabIndex = 30;
            this.labelConnector.Text = "-";
            // 
            // labelEarth
            // 
            this.labelEarth.Location = new System.Drawing.Point(588, 84);
            this.labelEarth.Name = "labelEarth";
            this.labelEarth.Size = new System.Drawing.Size(4, 14);
            this.labelEarth.TabIndex = 31;
            this.labelEarth.Text = "-";
            // 
            // labelJoint
            // 
            this.labelJoint.Location = new System.Drawing.Point(588, 104);
            this.labelJoint.Name = "labelJoint";
            this.labelJoint.Size = new System.Drawing.Size(4, 14);
            this.labelJoint.TabIndex = 32;
            this.labelJoint.Text = "-";
            // 
            // labelSameIdInfo
            // 
            this.labelSameIdInfo.Location = new System.Drawing.Point(588, 124);
            this.labelSameIdInfo.Name = "labelSameIdInfo";
            this.labelSameIdInfo.Size = new System.Drawing.Size(4, 14);
            this.labelSameIdInfo.TabIndex = 33;
            this.labelSameIdInfo.Text = "-";
            // 
            // labelNonConnector
            // 
            this.labelNonConnector.Location = new System.Drawing.Point(588, 144);
            this.labelNonConnector.Name = "labelNonConnector";
            this.labelNonConnector.Size = new System.Drawing.Size(4, 14);
            this.labelNonConnector.TabIndex = 34;
            this.labelNonConnector.Text = "-";
            // 
            // labelEct
            // 
            this.labelEct.Location = new System.Drawing.Point(588, 164);
            this.labelEct.Name = "labelEct";
            this.labelEct.Size = new System.Drawing.Size(4, 14);
            this.labelEct.TabIndex = 35;
            this.labelEct.Text = "-";
            // 
            // labelBranchNode
            // 
            this.labelBranchNode.Location = new System.Drawing.Point(588, 184);
            this.labelBranchNode.Name = "labelBranchNode";
            this.labelBranchNode.Size = new System.Drawing.Size(4, 14);
            this.labelBranchNode.TabIndex = 36;
            this.labelBranchNode.Text = "-";
            // 
            // labelCrossTape
            // 
            this.labelCrossTape.Location = new System.Drawing.Point(588, 204);
            this.labelCrossTape.Name = "labelCrossTape";
            this.labelCrossTape.Size = new System.Drawing.Size(4, 14);
            this.labelCrossTape.TabIndex = 37;
            this.labelCrossTape.Text = "-";
            // 
            // labelBranchTape
            // 
            this.labelBranchTape.Location = new System.Drawing.Point(588, 224);
            this.labelBranchTape.Name = "labelBranchTape";
            this.labelBranchTape.Size = new System.Drawing.Size(4, 14);
            this.labelBranchTape.TabIndex = 38;
            this.labelBranchTape.Text = "-";
            // 
            // labelOptionTape
            // 
            this.labelOptionTape.Location = new System.Drawing.Point(588, 244);
            this.labelOptionTape.Name = "labelOptionTape";
            this.labelOptionTape.Size = new System.Drawing.Size(4, 14);
            this.labelOptionTape.TabIndex = 39;
            this.labelOptionTape.Text = "-";
            // 
            // labelTapping
            // 
            this.labelTapping.Location = new System.Drawing.Point(588, 264);
            this.labelTapping.Name = "labelTapping";
            this.labelTapping.Size = new System.Drawing.Size(4, 14);
            this.labelTapping.TabIndex = 40;
            this.labelTapping.Text = "-";
            // 
            // labelCostCodeSetting
            // 
            this.labelCostCodeSetting.Location = new System.Drawing.Point(588, 284);
            this.labelCostCodeSetting.Name = "labelCostCodeSetting";
            this.labelCostCodeSetting.Size = new System.Drawing.Size(4, 14);
            this.labelCostCodeSetting.TabIndex = 41;
            this.labelCostCodeSetting.Text = "-";
            // 
            // HsgProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 329);
            this.Controls.Add(this.labelCostCodeSetting);
            this.Controls.Add(this.labelTapping);
            this.Controls.Add(this.labelOptionTape);
            this.Controls.Add(this.labelBranchTape);
            this.Controls.Add(this.labelCrossTape);
            this.Controls.Add(this.labelBranchNode);
            this.Controls.Add(this.labelEct);
            this.Controls.Add(this.labelNonConnector);
            this.Controls.Add(this.labelSameIdInfo);
            this.Controls.Add(this.labelJoint);
            this.Controls.Add(this.labelEarth);
            this.Controls.Add(this.labelConnector);
            this.Controls.Add(this.labelCaculationInfo);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.progressBarControlTapping);
            this.Controls.Add(this.progressBarControlOptionTape);
            this.Controls.Add(this.progressBarControlBranchTape);
            this.Controls.Add(this.progressBarControlCrossTape);
            this.Controls.Add(this.progressBarControlBranchNode);
            this.Controls.Add(this.progressBarControlEtc);
            this.Controls.Add(this.progressBarControlNonConnector);
            this.Controls.Add(this.progressBarControlSameIdInfo);
            this.Controls.Add(this.progressBarControlJoint);
            this.Controls.Add(this.progressBarControlEarth);
            this.Controls.Add(this.progressBarControlConnector);
            this.Controls.Add(this.marqueeProgressBarControlCostCodeSetting);
            this.Controls.Add(this.marqueeProgressBarControlCalculation);
            this.Controls.Add(this.labelControlCostCodeSetting);
            this.Controls.Add(this.labelControlTapping);
            this.Controls.Add(this.labelControlOptionTape);
            this.Controls.Add(this.labelControlBranchTape);
            this.Controls.Add(this.labelControlCrossTape);
            this.Controls.Add(this.labelControlBranchNode);
            this.Controls.Add(this.labelControlEtc);
            this.Controls.Add(this.labelControlNonConnector);
            this.Controls.Add(this.labelControlSameIdInfo);
            this.Controls.Add(this.labelControlJoint);
            this.Controls.Add(this.labelControlEarth);
            this.Controls.Add(this.labelControlConnector);
            this.Controls.Add(this.labelControlCalculation);
            this.Controls.Add(this.labelControlTotal);
            this.Controls.Add(this.progressBarControlTotal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HsgProgress";
            this.Text = "HsgProgress";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControlCalculation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControlCostCodeSetting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlConnector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlEarth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlJoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlSameIdInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlNonConnector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlEtc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlBranchNode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlCrossTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlBranchTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlOptionTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlTapping.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControlCalculation;
        public DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControlCostCodeSetting;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlConnector;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlEarth;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlJoint;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlSameIdInfo;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlNonConnector;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlEtc;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlBranchNode;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlCrossTape;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlBranchTape;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlOptionTape;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControlTapping;
        public DevExpress.XtraEditors.LabelControl labelTotal;
        public DevExpress.XtraEditors.LabelControl labelCaculationInfo;
        public DevExpress.XtraEditors.LabelControl labelConnector;
        public DevExpress.XtraEditors.LabelControl labelEarth;
        public DevExpress.XtraEditors.LabelControl labelJoint;
        public DevExpress.XtraEditors.LabelControl labelSameIdInfo;
        public DevExpress.XtraEditors.LabelControl labelNonConnector;
        public DevExpress.XtraEditors.LabelControl labelEct;
        public DevExpress.XtraEditors.LabelControl labelBranchNode;
        public DevExpress.XtraEditors.LabelControl labelCrossTape;
        public DevExpress.XtraEditors.LabelControl labelBranchTape;
        public DevExpress.XtraEditors.LabelControl labelOptionTape;
        public DevExpress.XtraEditors.LabelControl labelTapping;
        public DevExpress.XtraEditors.LabelControl labelCostCodeSetting;
    }
}
