/*
 * A dialog of check boxes that lets the user pick which model categories and which tag text items
 * stay visible. Every box starts checked, and the OK button closes the form with DialogResult.OK.
 * The boxes are public, so the calling code can read their Checked state afterwards. The five
 * CheckedChanged handlers tie tag or sub-category boxes to a parent category: clearing the parent
 * clears and disables its children, and checking it again checks and enables them.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui
{
    public class ShowHideObjectForm : XtraForm
    {
        #region << Members >>
        private GroupControl groupTag;
        private SimpleButton simpleButton1;
        private GroupControl groupCategory;
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region << Tag String >>
        /// <summary>
        /// These boxes are public so code outside the form can read or preset them; the form itself
        /// keeps no other state.
        /// </summary>
        public CheckEdit checkEditTagInternalNumber;
        public CheckEdit checkEditTagCavity;
        public CheckEdit checkEditCatLength;
        public CheckEdit checkEditCatConnector;
        public CheckEdit checkEditCatETC;
        public CheckEdit checkEditCatCircuit;
        public CheckEdit checkEditCatProtector;
        public CheckEdit checkEditCatGrommet;
        public CheckEdit checkEditCatJoint;
        public CheckEdit checkEditTagManufactureNumber;
        public CheckEdit checkEditCatOptTape;
        public CheckEdit checkEditCatMarkingTape;
        public CheckEdit checkEditCatTube;
        public CheckEdit checkEditTagOption;
        public CheckEdit checkEditTagLocation;
        public CheckEdit checkEditTagExpression;
        public CheckEdit checkEditTagCirPlt;
        public CheckEdit checkEditTagCirAdjLength;
        public CheckEdit checkEditTagBlank;
        public CheckEdit checkEditCatCrossTape;
        public CheckEdit checkEditTagConnNumber;
        public CheckEdit checkEditCatClip;
        public CheckEdit checkEditTagClipSection;
        public CheckEdit checkEditTagClipCode;
        public CheckEdit checkEditCatPrimitiveFigure;
        public CheckEdit checkEditTagText;
        #endregion
        #endregion 

        #region << OnEvent >>
        public ShowHideObjectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing Connector clears and greys out Joint, Circuit and five tag boxes. Checking
        /// Connector again forces all of them back to checked, so any earlier individual choices
        /// among them are lost.
        /// </summary>
        private void checkEditCatConnector_CheckedChanged(object sender, EventArgs e)
        {
            bool colorBit = false;
            if (checkEditCatConnector.Checked == true)
                colorBit = true;
            else
                colorBit = false;

            checkEditCatJoint.Checked = colorBit;
            checkEditCatJoint.Enabled = colorBit;

            // When this changes Circuit's Checked value, Circuit's own handler runs too. The two
            // circuit tag boxes then follow in the same pass.
            checkEditCatCircuit.Checked = colorBit;
            checkEditCatCircuit.Enabled = colorBit;

            checkEditTagConnNumber.Checked = colorBit;
            checkEditTagConnNumber.Enabled = colorBit;

            checkEditTagLocation.Checked = colorBit;
            checkEditTagLocation.Enabled = colorBit;

            checkEditTagManufactureNumber.Checked = colorBit;
            checkEditTagManufactureNumber.Enabled = colorBit;

            checkEditTagBlank.Checked = colorBit;
            checkEditTagBlank.Enabled = colorBit;

            checkEditTagCavity.Checked = colorBit;
            checkEditTagCavity.Enabled = colorBit;
        }

        /// <summary>
        /// Circuit Add Length and Circuit Plate follow the Circuit box, whether the user clicks
        /// Circuit or the Connector handler sets it.
        /// </summary>
        private void checkEditCatCircuit_CheckedChanged(object sender, EventArgs e)
        {
            bool colorBit = checkEditCatCircuit.Checked;

            checkEditTagCirAdjLength.Checked = colorBit;
            checkEditTagCirAdjLength.Enabled = colorBit;

            checkEditTagCirPlt.Checked = colorBit;
            checkEditTagCirPlt.Enabled = colorBit;
        }

        private void checkEditCatTube_CheckedChanged(object sender, EventArgs e)
        {
            bool colorBit = checkEditCatTube.Checked;

            checkEditTagExpression.Checked = colorBit;
            checkEditTagExpression.Enabled = colorBit;
        }

        private void checkEditCatClip_CheckedChanged(object sender, EventArgs e)
        {
            bool colorBit = checkEditCatClip.Checked;

            checkEditTagClipCode.Checked = colorBit;
            checkEditTagClipCode.Enabled = colorBit;

            checkEditTagClipSection.Checked = colorBit;
            checkEditTagClipSection.Enabled = colorBit;
        }

        private void checkEditCatPrimitive_CheckedChanged(object sender, EventArgs e) 
        {
            bool colorBit = checkEditCatPrimitiveFigure.Checked;

            checkEditTagText.Checked = colorBit;
            checkEditTagText.Enabled = colorBit;
        }
        #endregion 

        /// <summary>
        /// Releases the designer container when disposing, then lets the DevExpress form release
        /// the controls it owns.
        /// </summary>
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
        /// Each linked box gets EditValue = true before its CheckedChanged handler is attached, so
        /// no handler runs while the form is built. The all-checked start already matches the
        /// linked state.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupTag = new DevExpress.XtraEditors.GroupControl();
            this.checkEditTagClipSection = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagClipCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagExpression = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagCirPlt = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagCirAdjLength = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagOption = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagCavity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagBlank = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagManufactureNumber = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagConnNumber = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagLocation = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagInternalNumber = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatConnector = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCatETC = new DevExpress.XtraEditors.CheckEdit();
            this.groupCategory = new DevExpress.XtraEditors.GroupControl();
            this.checkEditCatOptTape = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatCrossTape = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatMarkingTape = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatProtector = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatGrommet = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatPrimitiveFigure = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatLength = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatClip = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatTube = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatCircuit = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCatJoint = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTagText = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTag)).BeginInit();
            this.groupTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagClipSection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagClipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCirPlt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCirAdjLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCavity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagBlank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagManufactureNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagConnNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagInternalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatConnector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatETC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCategory)).BeginInit();
            this.groupCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatOptTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatCrossTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatMarkingTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatProtector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatGrommet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatPrimitiveFigure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatClip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatTube.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatCircuit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatJoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupTag
            // 
            this.groupTag.Controls.Add(this.checkEditTagText);
            this.groupTag.Controls.Add(this.checkEditTagClipSection);
            this.groupTag.Controls.Add(this.checkEditTagClipCode);
            this.groupTag.Controls.Add(this.checkEditTagExpression);
            this.groupTag.Controls.Add(this.checkEditTagCirPlt);
            this.groupTag.Controls.Add(this.checkEditTagCirAdjLength);
            this.groupTag.Controls.Add(this.checkEditTagOption);
            this.groupTag.Controls.Add(this.checkEditTagCavity);
            this.groupTag.Controls.Add(this.checkEditTagBlank);
            this.groupTag.Controls.Add(this.checkEditTagManufactureNumber);
            this.groupTag.Controls.Add(this.checkEditTagConnNumber);
            this.groupTag.Controls.Add(this.checkEditTagLocation);
            this.groupTag.Controls.Add(this.checkEditTagInternalNumber);
            this.groupTag.Location = new System.Drawing.Point(176, 12);
            this.groupTag.Name = "groupTag";
            this.groupTag.Size = new System.Drawing.Size(156, 383);
            this.groupTag.TabIndex = 0;
            this.groupTag.Text = "Text (tag string)";
            // 
            // checkEditTagClipSection
            // 
            this.checkEditTagClipSection.EditValue = true;
            this.checkEditTagClipSection.Location = new System.Drawing.Point(5, 324);
            this.checkEditTagClipSection.Name = "checkEditTagClipSection";
            this.checkEditTagClipSection.Properties.Caption = "Clip section";
            this.checkEditTagClipSection.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagClipSection.TabIndex = 25;
            // 
            // checkEditTagClipCode
            // 
            this.checkEditTagClipCode.EditValue = true;
            this.checkEditTagClipCode.Location = new System.Drawing.Point(5, 299);
            this.checkEditTagClipCode.Name = "checkEditTagClipCode";
            this.checkEditTagClipCode.Properties.Caption = "Clip code";
            this.checkEditTagClipCode.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagClipCode.TabIndex = 24;
            // 
            // checkEditTagExpression
            // 
            this.checkEditTagExpression.EditValue = true;
            this.checkEditTagExpression.Location = new System.Drawing.Point(5, 268);
            this.checkEditTagExpression.Name = "checkEditTagExpression";
            this.checkEditTagExpression.Properties.Caption = "Tube Size";
            this.checkEditTagExpression.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagExpression.TabIndex = 23;
            // 
            // checkEditTagCirPlt
            // 
            this.checkEditTagCirPlt.EditValue = true;
            this.checkEditTagCirPlt.Location = new System.Drawing.Point(5, 237);
            this.checkEditTagCirPlt.Name = "checkEditTagCirPlt";
            this.checkEditTagCirPlt.Properties.Caption = "Circuit Plate";
            this.checkEditTagCirPlt.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagCirPlt.TabIndex = 22;
            // 
            // checkEditTagCirAdjLength
            // 
            this.checkEditTagCirAdjLength.EditValue = true;
            this.checkEditTagCirAdjLength.Location = new System.Drawing.Point(5, 212);
            this.checkEditTagCirAdjLength.Name = "checkEditTagCirAdjLength";
            this.checkEditTagCirAdjLength.Properties.Caption = "Circuit Add Length";
            this.checkEditTagCirAdjLength.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagCirAdjLength.TabIndex = 21;
            // 
            // checkEditTagOption
            // 
            this.checkEditTagOption.EditValue = true;
            this.checkEditTagOption.Location = new System.Drawing.Point(5, 50);
            this.checkEditTagOption.Name = "checkEditTagOption";
            this.checkEditTagOption.Properties.Caption = "Option";
            this.checkEditTagOption.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagOption.TabIndex = 15;
            // 
            // checkEditTagCavity
            // 
            this.checkEditTagCavity.EditValue = true;
            this.checkEditTagCavity.Location = new System.Drawing.Point(5, 181);
            this.checkEditTagCavity.Name = "checkEditTagCavity";
            this.checkEditTagCavity.Properties.Caption = "Cavity";
            this.checkEditTagCavity.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagCavity.TabIndex = 20;
            // 
            // checkEditTagBlank
            // 
            this.checkEditTagBlank.EditValue = true;
            this.checkEditTagBlank.Location = new System.Drawing.Point(5, 156);
            this.checkEditTagBlank.Name = "checkEditTagBlank";
            this.checkEditTagBlank.Properties.Caption = "Blank";
            this.checkEditTagBlank.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagBlank.TabIndex = 19;
            // 
            // checkEditTagManufactureNumber
            // 
            this.checkEditTagManufactureNumber.EditValue = true;
            this.checkEditTagManufactureNumber.Location = new System.Drawing.Point(5, 131);
            this.checkEditTagManufactureNumber.Name = "checkEditTagManufactureNumber";
            this.checkEditTagManufactureNumber.Properties.Caption = "Manufacture Number";
            this.checkEditTagManufactureNumber.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagManufactureNumber.TabIndex = 18;
            // 
            // checkEditTagConnNumber
            // 
            this.checkEditTagConnNumber.EditValue = true;
            this.checkEditTagConnNumber.Location = new System.Drawing.Point(5, 81);
            this.checkEditTagConnNumber.Name = "checkEditTagConnNumber";
            this.checkEditTagConnNumber.Properties.Caption = "Connector Number";
            this.checkEditTagConnNumber.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagConnNumber.TabIndex = 16;
            // 
            // checkEditTagLocation
            // 
            this.checkEditTagLocation.EditValue = true;
            this.checkEditTagLocation.Location = new System.Drawing.Point(5, 106);
            this.checkEditTagLocation.Name = "checkEditTagLocation";
            this.checkEditTagLocation.Properties.Caption = "Location";
            this.checkEditTagLocation.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagLocation.TabIndex = 17;
            // 
            // checkEditTagInternalNumber
            // 
            this.checkEditTagInternalNumber.EditValue = true;
            this.checkEditTagInternalNumber.Location = new System.Drawing.Point(5, 25);
            this.checkEditTagInternalNumber.Name = "checkEditTagInternalNumber";
            this.checkEditTagInternalNumber.Properties.Caption = "InternalNumber";
            this.checkEditTagInternalNumber.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagInternalNumber.TabIndex = 14;
            // 
            // checkEditCatConnector
            // 
            this.checkEditCatConnector.EditValue = true;
            this.checkEditCatConnector.Location = new System.Drawing.Point(5, 50);
            this.checkEditCatConnector.Name = "checkEditCatConnector";
            this.checkEditCatConnector.Properties.Caption = "Connector";
            this.checkEditCatConnector.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatConnector.TabIndex = 2;
            this.checkEditCatConnector.CheckedChanged += new System.EventHandler(this.checkEditCatConnector_CheckedChanged);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(136, 405);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "OK";
            // 
            // checkEditCatETC
            // 
            this.checkEditCatETC.EditValue = true;
            this.checkEditCatETC.Location = new System.Drawing.Point(5, 301);
            this.checkEditCatETC.Name = "checkEditCatETC";
            this.checkEditCatETC.Properties.Caption = "ETC Material";
            this.checkEditCatETC.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatETC.TabIndex = 12;
            // 
            // groupCategory
            // 
            this.groupCategory.Controls.Add(this.checkEditCatOptTape);
            this.groupCategory.Controls.Add(this.checkEditCatCrossTape);
            this.groupCategory.Controls.Add(this.checkEditCatMarkingTape);
            this.groupCategory.Controls.Add(this.checkEditCatProtector);
            this.groupCategory.Controls.Add(this.checkEditCatGrommet);
            this.groupCategory.Controls.Add(this.checkEditCatPrimitiveFigure);
            this.groupCategory.Controls.Add(this.checkEditCatETC);
            this.groupCategory.Controls.Add(this.checkEditCatLength);
            this.groupCategory.Controls.Add(this.checkEditCatClip);
            this.groupCategory.Controls.Add(this.checkEditCatTube);
            this.groupCategory.Controls.Add(this.checkEditCatCircuit);
            this.groupCategory.Controls.Add(this.checkEditCatJoint);
            this.groupCategory.Controls.Add(this.checkEditCatConnector);
            this.groupCategory.Location = new System.Drawing.Point(12, 12);
            this.groupCategory.Name = "groupCategory";
            this.groupCategory.Size = new System.Drawing.Size(156, 383);
            this.groupCategory.TabIndex = 0;
            this.groupCategory.Text = "Model Category";
            // 
            // checkEditCatOptTape
            // 
            this.checkEditCatOptTape.EditValue = true;
            this.checkEditCatOptTape.Location = new System.Drawing.Point(5, 275);
            this.checkEditCatOptTape.Name = "checkEditCatOptTape";
            this.checkEditCatOptTape.Properties.Caption = "Option Tape";
            this.checkEditCatOptTape.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatOptTape.TabIndex = 11;
            // 
            // checkEditCatCrossTape
            // 
            this.checkEditCatCrossTape.EditValue = true;
            this.checkEditCatCrossTape.Location = new System.Drawing.Point(5, 250);
            this.checkEditCatCrossTape.Name = "checkEditCatCrossTape";
            this.checkEditCatCrossTape.Properties.Caption = "Cross Tape";
            this.checkEditCatCrossTape.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatCrossTape.TabIndex = 10;
            // 
            // checkEditCatMarkingTape
            // 
            this.checkEditCatMarkingTape.EditValue = true;
            this.checkEditCatMarkingTape.Location = new System.Drawing.Point(5, 225);
            this.checkEditCatMarkingTape.Name = "checkEditCatMarkingTape";
            this.checkEditCatMarkingTape.Properties.Caption = "Marking Tape";
            this.checkEditCatMarkingTape.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatMarkingTape.TabIndex = 9;
            // 
            // checkEditCatProtector
            // 
            this.checkEditCatProtector.EditValue = true;
            this.checkEditCatProtector.Location = new System.Drawing.Point(5, 200);
            this.checkEditCatProtector.Name = "checkEditCatProtector";
            this.checkEditCatProtector.Properties.Caption = "Protector";
            this.checkEditCatProtector.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatProtector.TabIndex = 8;
            // 
            // checkEditCatGrommet
            // 
            this.checkEditCatGrommet.EditValue = true;
            this.checkEditCatGrommet.Location = new System.Drawing.Point(5, 175);
            this.checkEditCatGrommet.Name = "checkEditCatGrommet";
            this.checkEditCatGrommet.Properties.Caption = "Grommet";
            this.checkEditCatGrommet.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatGrommet.TabIndex = 7;
            // 
            // checkEditCatPrimitiveFigure
            // 
            this.checkEditCatPrimitiveFigure.EditValue = true;
            this.checkEditCatPrimitiveFigure.Location = new System.Drawing.Point(5, 355);
            this.checkEditCatPrimitiveFigure.Name = "checkEditCatPrimitiveFigure";
            this.checkEditCatPrimitiveFigure.Properties.Caption = "Others Figure";
            this.checkEditCatPrimitiveFigure.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatPrimitiveFigure.TabIndex = 13;
            this.checkEditCatPrimitiveFigure.CheckedChanged += new System.EventHandler(this.checkEditCatPrimitive_CheckedChanged);
            // 
            // checkEditCatLength
            // 
            this.checkEditCatLength.EditValue = true;
            this.checkEditCatLength.Location = new System.Drawing.Point(5, 25);
            this.checkEditCatLength.Name = "checkEditCatLength";
            this.checkEditCatLength.Properties.Caption = "Length";
            this.checkEditCatLength.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatLength.TabIndex = 1;
            // 
            // checkEditCatClip
            // 
            this.checkEditCatClip.EditValue = true;
            this.checkEditCatClip.Location = new System.Drawing.Point(5, 150);
            this.checkEditCatClip.Name = "checkEditCatClip";
            this.checkEditCatClip.Properties.Caption = "Clip";
            this.checkEditCatClip.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatClip.TabIndex = 6;
            this.checkEditCatClip.CheckedChanged += new System.EventHandler(this.checkEditCatClip_CheckedChanged);
            // 
            // checkEditCatTube
            // 
            this.checkEditCatTube.EditValue = true;
            this.checkEditCatTube.Location = new System.Drawing.Point(5, 125);
            this.checkEditCatTube.Name = "checkEditCatTube";
            this.checkEditCatTube.Properties.Caption = "Tube/Pad";
            this.checkEditCatTube.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatTube.TabIndex = 5;
            this.checkEditCatTube.CheckedChanged += new System.EventHandler(this.checkEditCatTube_CheckedChanged);
            // 
            // checkEditCatCircuit
            // 
            this.checkEditCatCircuit.EditValue = true;
            this.checkEditCatCircuit.Location = new System.Drawing.Point(19, 100);
            this.checkEditCatCircuit.Name = "checkEditCatCircuit";
            this.checkEditCatCircuit.Properties.Caption = "Circuit";
            this.checkEditCatCircuit.Size = new System.Drawing.Size(142, 19);
            this.checkEditCatCircuit.TabIndex = 4;
            this.checkEditCatCircuit.CheckedChanged += new System.EventHandler(this.checkEditCatCircuit_CheckedChanged);
            // 
            // checkEditCatJoint
            // 
            this.checkEditCatJoint.EditValue = true;
            this.checkEditCatJoint.Location = new System.Drawing.Point(19, 75);
            this.checkEditCatJoint.Name = "checkEditCatJoint";
            this.checkEditCatJoint.Properties.Caption = "Joint";
            this.checkEditCatJoint.Size = new System.Drawing.Size(128, 19);
            this.checkEditCatJoint.TabIndex = 3;
            // 
            // checkEditTagText
            // 
            this.checkEditTagText.EditValue = true;
            this.checkEditTagText.Location = new System.Drawing.Point(5, 355);
            this.checkEditTagText.Name = "checkEditTagText";
            this.checkEditTagText.Properties.Caption = "Others text";
            this.checkEditTagText.Size = new System.Drawing.Size(142, 19);
            this.checkEditTagText.TabIndex = 26;
            // 
            // ShowHideObjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 440);
            this.Controls.Add(this.groupCategory);
            this.Controls.Add(this.groupTag);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ShowHideObjectForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 객체 숨김 설정";
            ((System.ComponentModel.ISupportInitialize)(this.groupTag)).EndInit();
            this.groupTag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagClipSection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagClipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCirPlt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCirAdjLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagCavity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagBlank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagManufactureNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagConnNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagInternalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatConnector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatETC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCategory)).EndInit();
            this.groupCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatOptTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatCrossTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatMarkingTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatProtector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatGrommet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatPrimitiveFigure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatClip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatTube.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatCircuit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCatJoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTagText.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
