namespace WiringSystem.Presentor.Gui.ProjectUI
{
    partial class FrmTapeFamilysManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tapeFamilyList = new DevExpress.XtraEditors.ListBoxControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.gcTapeList = new DevExpress.XtraGrid.GridControl();
            this.gcTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.scSegmentTape = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popUpSegTape = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupSegTapeControl = new DevExpress.XtraGrid.GridControl();
            this.popupSegTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbReset = new DevExpress.XtraEditors.SimpleButton();
            this.sbSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.description = new DevExpress.XtraEditors.MemoEdit();
            this.familyName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.scJointTape = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpJTape = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupJTapeControl = new DevExpress.XtraGrid.GridControl();
            this.popupJTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.scSpotTape = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpSTape = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupSTapeControl = new DevExpress.XtraGrid.GridControl();
            this.popupSTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.scOptionTape = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpOTape = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupOTapeControl = new DevExpress.XtraGrid.GridControl();
            this.popupOTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tapeFamilyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTapeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTapeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scSegmentTape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpSegTape)).BeginInit();
            this.popUpSegTape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupSegTapeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSegTapeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.familyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scJointTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpJTape)).BeginInit();
            this.popUpJTape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupJTapeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupJTapeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scSpotTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpSTape)).BeginInit();
            this.popUpSTape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupSTapeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSTapeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scOptionTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpOTape)).BeginInit();
            this.popUpOTape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupOTapeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupOTapeView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tapeFamilyList);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(175, 398);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Tape Config List";
            // 
            // tapeFamilyList
            // 
            this.tapeFamilyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tapeFamilyList.Location = new System.Drawing.Point(2, 22);
            this.tapeFamilyList.Name = "tapeFamilyList";
            this.tapeFamilyList.Size = new System.Drawing.Size(171, 374);
            this.tapeFamilyList.TabIndex = 0;
            this.tapeFamilyList.SelectedValueChanged += new System.EventHandler(this.tapeFamilyList_SelectedValueChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.groupControl3);
            this.groupControl2.Controls.Add(this.sbReset);
            this.groupControl2.Controls.Add(this.sbSave);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.description);
            this.groupControl2.Controls.Add(this.familyName);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.scJointTape);
            this.groupControl2.Controls.Add(this.scSpotTape);
            this.groupControl2.Controls.Add(this.scOptionTape);
            this.groupControl2.Location = new System.Drawing.Point(193, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(320, 398);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Tape Setting";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.gcTapeList);
            this.groupControl3.Location = new System.Drawing.Point(5, 173);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(310, 191);
            this.groupControl3.TabIndex = 14;
            this.groupControl3.Text = "Segment Tape";
            // 
            // gcTapeList
            // 
            this.gcTapeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTapeList.Location = new System.Drawing.Point(2, 22);
            this.gcTapeList.MainView = this.gcTapeView;
            this.gcTapeList.Name = "gcTapeList";
            this.gcTapeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.scSegmentTape});
            this.gcTapeList.Size = new System.Drawing.Size(306, 167);
            this.gcTapeList.TabIndex = 0;
            this.gcTapeList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gcTapeView});
            this.gcTapeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gcTapeList_MouseClick);
            // 
            // gcTapeView
            // 
            this.gcTapeView.GridControl = this.gcTapeList;
            this.gcTapeView.Name = "gcTapeView";
            this.gcTapeView.OptionsView.ShowGroupPanel = false;
            // 
            // scSegmentTape
            // 
            this.scSegmentTape.AutoHeight = false;
            this.scSegmentTape.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.scSegmentTape.Name = "scSegmentTape";
            this.scSegmentTape.PopupControl = this.popUpSegTape;
            this.scSegmentTape.ShowPopupCloseButton = false;
            // 
            // popUpSegTape
            // 
            this.popUpSegTape.Controls.Add(this.popupSegTapeControl);
            this.popUpSegTape.Location = new System.Drawing.Point(320, 411);
            this.popUpSegTape.Name = "popUpSegTape";
            this.popUpSegTape.Size = new System.Drawing.Size(193, 10);
            this.popUpSegTape.TabIndex = 82;
            // 
            // popupSegTapeControl
            // 
            this.popupSegTapeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupSegTapeControl.Location = new System.Drawing.Point(0, 0);
            this.popupSegTapeControl.MainView = this.popupSegTapeView;
            this.popupSegTapeControl.Name = "popupSegTapeControl";
            this.popupSegTapeControl.Size = new System.Drawing.Size(193, 10);
            this.popupSegTapeControl.TabIndex = 7;
            this.popupSegTapeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.popupSegTapeView});
            // 
            // popupSegTapeView
            // 
            this.popupSegTapeView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.popupSegTapeView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.popupSegTapeView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.popupSegTapeView.GridControl = this.popupSegTapeControl;
            this.popupSegTapeView.Name = "popupSegTapeView";
            this.popupSegTapeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.popupSegTapeView.OptionsFind.AlwaysVisible = true;
            this.popupSegTapeView.OptionsFind.FindDelay = 100;
            this.popupSegTapeView.OptionsFind.ShowClearButton = false;
            this.popupSegTapeView.OptionsFind.ShowCloseButton = false;
            this.popupSegTapeView.OptionsFind.ShowFindButton = false;
            this.popupSegTapeView.OptionsSelection.MultiSelect = true;
            this.popupSegTapeView.OptionsView.ShowGroupPanel = false;
            this.popupSegTapeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popupSegTapeView_KeyDown);
            // 
            // sbReset
            // 
            this.sbReset.Appearance.ForeColor = System.Drawing.Color.Red;
            this.sbReset.Appearance.Options.UseForeColor = true;
            this.sbReset.Location = new System.Drawing.Point(5, 370);
            this.sbReset.Name = "sbReset";
            this.sbReset.Size = new System.Drawing.Size(75, 23);
            this.sbReset.TabIndex = 13;
            this.sbReset.Text = "Reset";
            this.sbReset.Click += new System.EventHandler(this.sbReset_Click);
            // 
            // sbSave
            // 
            this.sbSave.Location = new System.Drawing.Point(240, 370);
            this.sbSave.Name = "sbSave";
            this.sbSave.Size = new System.Drawing.Size(75, 23);
            this.sbSave.TabIndex = 12;
            this.sbSave.Text = "Save";
            this.sbSave.Click += new System.EventHandler(this.sbSave_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 150);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(77, 14);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Option Tape :";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 124);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(66, 14);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Spot Tape :";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 98);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(66, 14);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Joint Tape :";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Description :";
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(88, 51);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(225, 38);
            this.description.TabIndex = 4;
            // 
            // familyName
            // 
            this.familyName.Location = new System.Drawing.Point(88, 25);
            this.familyName.Name = "familyName";
            this.familyName.Size = new System.Drawing.Size(225, 20);
            this.familyName.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Name : ";
            // 
            // scJointTape
            // 
            this.scJointTape.Location = new System.Drawing.Point(88, 95);
            this.scJointTape.Name = "scJointTape";
            this.scJointTape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.scJointTape.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.scJointTape.Properties.NullValuePrompt = "Enter text to search...";
            this.scJointTape.Properties.NullValuePromptShowForEmptyValue = true;
            this.scJointTape.Properties.PopupControl = this.popUpJTape;
            this.scJointTape.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.scJointTape.Properties.ValidateOnEnterKey = true;
            this.scJointTape.Size = new System.Drawing.Size(225, 20);
            this.scJointTape.TabIndex = 6;
            // 
            // popUpJTape
            // 
            this.popUpJTape.Controls.Add(this.popupJTapeControl);
            this.popUpJTape.Location = new System.Drawing.Point(320, 411);
            this.popUpJTape.Name = "popUpJTape";
            this.popUpJTape.Size = new System.Drawing.Size(193, 10);
            this.popUpJTape.TabIndex = 82;
            // 
            // popupJTapeControl
            // 
            this.popupJTapeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupJTapeControl.Location = new System.Drawing.Point(0, 0);
            this.popupJTapeControl.MainView = this.popupJTapeView;
            this.popupJTapeControl.Name = "popupJTapeControl";
            this.popupJTapeControl.Size = new System.Drawing.Size(193, 10);
            this.popupJTapeControl.TabIndex = 7;
            this.popupJTapeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.popupJTapeView});
            // 
            // popupJTapeView
            // 
            this.popupJTapeView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.popupJTapeView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.popupJTapeView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.popupJTapeView.GridControl = this.popupJTapeControl;
            this.popupJTapeView.Name = "popupJTapeView";
            this.popupJTapeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.popupJTapeView.OptionsFind.AlwaysVisible = true;
            this.popupJTapeView.OptionsFind.FindDelay = 100;
            this.popupJTapeView.OptionsFind.ShowClearButton = false;
            this.popupJTapeView.OptionsFind.ShowCloseButton = false;
            this.popupJTapeView.OptionsFind.ShowFindButton = false;
            this.popupJTapeView.OptionsSelection.MultiSelect = true;
            this.popupJTapeView.OptionsView.ShowGroupPanel = false;
            this.popupJTapeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popupJTapeView_KeyDown);
            // 
            // scSpotTape
            // 
            this.scSpotTape.Location = new System.Drawing.Point(88, 121);
            this.scSpotTape.Name = "scSpotTape";
            this.scSpotTape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.scSpotTape.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.scSpotTape.Properties.NullValuePrompt = "Enter text to search...";
            this.scSpotTape.Properties.NullValuePromptShowForEmptyValue = true;
            this.scSpotTape.Properties.PopupControl = this.popUpSTape;
            this.scSpotTape.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.scSpotTape.Properties.ValidateOnEnterKey = true;
            this.scSpotTape.Size = new System.Drawing.Size(225, 20);
            this.scSpotTape.TabIndex = 8;
            // 
            // popUpSTape
            // 
            this.popUpSTape.Controls.Add(this.popupSTapeControl);
            this.popUpSTape.Location = new System.Drawing.Point(320, 411);
            this.popUpSTape.Name = "popUpSTape";
            this.popUpSTape.Size = new System.Drawing.Size(193, 10);
            this.popUpSTape.TabIndex = 82;
            // 
            // popupSTapeControl
            // 
            this.popupSTapeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupSTapeControl.Location = new System.Drawing.Point(0, 0);
            this.popupSTapeControl.MainView = this.popupSTapeView;
            this.popupSTapeControl.Name = "popupSTapeControl";
            this.popupSTapeControl.Size = new System.Drawing.Size(193, 10);
            this.popupSTapeControl.TabIndex = 7;
            this.popupSTapeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.popupSTapeView});
            // 
            // popupSTapeView
            // 
            this.popupSTapeView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.popupSTapeView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.popupSTapeView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.popupSTapeView.GridControl = this.popupSTapeControl;
            this.popupSTapeView.Name = "popupSTapeView";
            this.popupSTapeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.popupSTapeView.OptionsFind.AlwaysVisible = true;
            this.popupSTapeView.OptionsFind.FindDelay = 100;
            this.popupSTapeView.OptionsFind.ShowClearButton = false;
            this.popupSTapeView.OptionsFind.ShowCloseButton = false;
            this.popupSTapeView.OptionsFind.ShowFindButton = false;
            this.popupSTapeView.OptionsSelection.MultiSelect = true;
            this.popupSTapeView.OptionsView.ShowGroupPanel = false;
            this.popupSTapeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popupSTapeView_KeyDown);
            // 
            // scOptionTape
            // 
            this.scOptionTape.Location = new System.Drawing.Point(88, 147);
            this.scOptionTape.Name = "scOptionTape";
            this.scOptionTape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.scOptionTape.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.scOptionTape.Properties.NullValuePrompt = "Enter text to search...";
            this.scOptionTape.Properties.NullValuePromptShowForEmptyValue = true;
            this.scOptionTape.Properties.PopupControl = this.popUpOTape;
            this.scOptionTape.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.scOptionTape.Properties.ValidateOnEnterKey = true;
            this.scOptionTape.Size = new System.Drawing.Size(225, 20);
            this.scOptionTape.TabIndex = 10;
            // 
            // popUpOTape
            // 
            this.popUpOTape.Controls.Add(this.popupOTapeControl);
            this.popUpOTape.Location = new System.Drawing.Point(320, 411);
            this.popUpOTape.Name = "popUpOTape";
            this.popUpOTape.Size = new System.Drawing.Size(193, 10);
            this.popUpOTape.TabIndex = 82;
            // 
            // popupOTapeControl
            // 
            this.popupOTapeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupOTapeControl.Location = new System.Drawing.Point(0, 0);
            this.popupOTapeControl.MainView = this.popupOTapeView;
            this.popupOTapeControl.Name = "popupOTapeControl";
            this.popupOTapeControl.Size = new System.Drawing.Size(193, 10);
            this.popupOTapeControl.TabIndex = 7;
            this.popupOTapeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.popupOTapeView});
            // 
            // popupOTapeView
            // 
            this.popupOTapeView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.popupOTapeView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.popupOTapeView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.popupOTapeView.GridControl = this.popupOTapeControl;
            this.popupOTapeView.Name = "popupOTapeView";
            this.popupOTapeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.popupOTapeView.OptionsFind.AlwaysVisible = true;
            this.popupOTapeView.OptionsFind.FindDelay = 100;
            this.popupOTapeView.OptionsFind.ShowClearButton = false;
            this.popupOTapeView.OptionsFind.ShowCloseButton = false;
            this.popupOTapeView.OptionsFind.ShowFindButton = false;
            this.popupOTapeView.OptionsSelection.MultiSelect = true;
            this.popupOTapeView.OptionsView.ShowGroupPanel = false;
            this.popupOTapeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popupOTapeView_KeyDown);
            // 
            // FrmTapeFamilysManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 422);
            this.Controls.Add(this.popUpSTape);
            this.Controls.Add(this.popUpJTape);
            this.Controls.Add(this.popUpOTape);
            this.Controls.Add(this.popUpSegTape);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmTapeFamilysManager";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Tape Set Manager";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tapeFamilyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTapeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTapeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scSegmentTape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpSegTape)).EndInit();
            this.popUpSegTape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupSegTapeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSegTapeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.familyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scJointTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpJTape)).EndInit();
            this.popUpJTape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupJTapeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupJTapeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scSpotTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpSTape)).EndInit();
            this.popUpSTape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupSTapeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSTapeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scOptionTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpOTape)).EndInit();
            this.popUpOTape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupOTapeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupOTapeView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ListBoxControl tapeFamilyList;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit familyName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl gcTapeList;
        private DevExpress.XtraGrid.Views.Grid.GridView gcTapeView;
        private DevExpress.XtraEditors.SimpleButton sbReset;
        private DevExpress.XtraEditors.SimpleButton sbSave;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoEdit description;
        private DevExpress.XtraEditors.PopupContainerControl popUpJTape;
        private DevExpress.XtraGrid.GridControl popupJTapeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView popupJTapeView;
        private DevExpress.XtraEditors.PopupContainerControl popUpOTape;
        private DevExpress.XtraGrid.GridControl popupOTapeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView popupOTapeView;
        private DevExpress.XtraEditors.PopupContainerControl popUpSTape;
        private DevExpress.XtraGrid.GridControl popupSTapeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView popupSTapeView;
        private DevExpress.XtraEditors.PopupContainerControl popUpSegTape;
        private DevExpress.XtraGrid.GridControl popupSegTapeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView popupSegTapeView;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit scSegmentTape;
        private DevExpress.XtraEditors.PopupContainerEdit scJointTape;
        private DevExpress.XtraEditors.PopupContainerEdit scSpotTape;
        private DevExpress.XtraEditors.PopupContainerEdit scOptionTape;
    }
}
