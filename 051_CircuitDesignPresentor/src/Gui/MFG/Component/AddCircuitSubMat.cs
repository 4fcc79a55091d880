using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetDataPkg.NewLibData;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Linq;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
#if DUPLICATE_COPY // SubPart builds from 010_CircuitDesignPresentor/src/Gui/MFG/Component/SubPart.cs
    public class SubPart
    {
        public string SubType { get; set; }
        public string PartNo { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double Qty { get; set; }
        public string Opt { get; set; }
        public string LibraryId { get; set; }
        public string UniqueName { get; set; }

        public SubPart()
        {
            SubType = string.Empty;
            PartNo = string.Empty;
            Manufacturer = string.Empty;
            Description = string.Empty;
            Opt = string.Empty;
            LibraryId = string.Empty;
            UniqueName = string.Empty;
            // A new part defaults to a quantity of 1 and empty strings, never null.
            Qty = 1;
        }
        public SubPart(SubPart ori)
        {
            SubType = ori.SubType;
            PartNo = ori.PartNo;
            Manufacturer = ori.Manufacturer;
            Description = ori.Description;
            Opt = ori.Opt;
            LibraryId = ori.LibraryId;
            UniqueName = ori.UniqueName;
            // Qty is not copied; a copy always starts with a quantity of 1.
            Qty = 1;
        }
    }
#endif
    public class FrmAddCircuitSubMat : DevExpress.XtraEditors.XtraForm
    {
        #region Private
        private bool TF_Key;

        System.Windows.Forms.Label label3;
        SimpleButton OKButton;

        DevExpress.Utils.ImageCollection imageCollection1;
        DevExpress.Utils.ImageCollection imageCollection2;
        LabelControl labelControl1;
        LabelControl labelControl2;
        LabelControl labelControl3;
        PictureBox clipPictureBox;
        PopupContainerControl popUpClip;
        DevExpress.XtraGrid.GridControl gridETCControl;
        GridView gridETCView;

        public PopupContainerEdit tx_InternalNumber;
        GroupBox groupBox2;
        ListBoxControl listBoxControl1;
        SimpleButton AddButton;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        public TextEdit textEdit_wireName;
        public TextEdit textEdit_Connector;
        System.Windows.Forms.Label label4;
        LabelControl labelControl4;

        ArrayList etcList = new ArrayList();

        #endregion
        public string _result = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The connector and wire name are only shown; the caller reads the edited list from
        /// _result after the dialog closes with OK.
        /// </summary>
        public FrmAddCircuitSubMat(string loc,string wireName,string subMats)
        {
            this.InitializeComponent();
            textEdit_Connector.Text= loc;
            textEdit_wireName.Text=wireName;

            this.InitPopupEtc();

            if (!string.IsNullOrEmpty(subMats))
            {
                // An empty or null subMats is skipped, so the list starts empty.
                List<string> subMatList = TopologyHelper.StringToList(subMats, "/");

                foreach(string s in subMatList)
                {
                    // The saved text is joined with " / ", so splitting on "/" leaves each entry
                    // padded with spaces. Stripping every space restores the entries, but it also
                    // removes spaces inside a part number. For example, "S1 / E2" reads back as
                    // "S1" and "E2".
                    string ss = s.Replace(" ", "");
                    listBoxControl1.Items.Add(ss);
                }
            }
            this.listBoxControl1.KeyDown += ListBoxControl1_KeyDown;
        }

        private void ListBoxControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // With nothing selected, Delete does nothing.
                if (listBoxControl1.SelectedIndex < 0) return;

                this.listBoxControl1.Items.RemoveAt(this.listBoxControl1.SelectedIndex);
                this.listBoxControl1.Refresh();
            }
        }

        #region Combo
        private void InitPopupEtc()
        {
            this.popUpClip.Size = new Size(700, 250);

            List<NetDataPkg.NewLibData.Part> partList = new List<NetDataPkg.NewLibData.Part>();

            NetDataPkg.NewLibData.Seal[] seals = MFGMemCachedLib.LibSeal.Values.ToArray();
            NetDataPkg.NewLibData.ETC[] etcs = MFGMemCachedLib.LibEtc.Values.ToArray();

            // Seals are listed before other parts. The grid builds its columns from Part, so both
            // kinds share one column set.
            partList.AddRange(seals);
            partList.AddRange(etcs);

            this.gridETCControl.DataSource = partList;

            // Each column named here must exist on Part, or hiding it fails when the dialog opens.
            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["Status"].Visible = false;
            this.gridETCView.Columns["Cost"].Visible = false;
            this.gridETCView.Columns["Color"].Visible = false;
            this.gridETCView.Columns["Description"].Visible = false;
            this.gridETCView.Columns["RevisionId"].Visible = false;
            this.gridETCView.Columns["UnitResistance"].Visible = false;

            // The grid is read-only; a row is picked by clicking it or pressing Enter, not by
            // editing it.
            this.gridETCView.OptionsBehavior.ReadOnly = true;
            this.gridETCView.RefreshData();
            this.gridETCView.BestFitColumns();
        }
        #endregion

        #region Button
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // Empty text is ignored, but the same part can be added more than once.
            if (string.IsNullOrEmpty(this.tx_InternalNumber.Text)) return;
            this.listBoxControl1.Items.Add(this.tx_InternalNumber.Text);
            this.tx_InternalNumber.Text = "";
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            List<string> subMats = new List<string>();

            foreach (object item in this.listBoxControl1.Items)
            {
                subMats.Add(item.ToString());
            }

            // Entries are joined in list order. For example, "S1" and "E2" become "S1 / E2", which
            // the constructor reads back into the same two entries.
            this._result = TopologyHelper.ListToString(subMats,  " / ");

            this.DialogResult = DialogResult.OK;
        }


        #endregion

        #region Event
        private void Insert_Clip_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Retry)
            {
                // A Retry result cancels the close, so the dialog stays open.
                e.Cancel = true;
            }
        }

        private void text_Option_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.OKButton.PerformClick();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Escape disposes the form without writing _result, so the caller keeps whatever
                // _result held before.
                Dispose();
            }
            // TF_Key is false while Ctrl is held and true otherwise.
            this.TF_Key = !(Control.ModifierKeys == Keys.Control);
        }

        private void text_Option_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                ColumnView view = (ColumnView)this.gridETCControl.FocusedView;

                // This is null when the focus is not on a data row, such as the find panel.
                var part = view.GetFocusedRow() as Part;

                if (part == null) return;

                this.getClipImage(part.Id);
                
                // The part number goes into the box but is not added to the list; the Add button
                // does that.
                this.tx_InternalNumber.Text = part.PartNumber;
                this.tx_InternalNumber.ClosePopup();
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.gridETCView.CalcHitInfo(e.X, e.Y);

            if (!info.InRow)
            {
                return;
            }

            // Clicks outside a data row, such as on headers, return before this point.
            var part = this.gridETCView.GetRow(info.RowHandle) as Part;

            if (part == null) return;

            this.getClipImage(part.Id);

            this.tx_InternalNumber.Text = part.PartNumber;
            this.tx_InternalNumber.ClosePopup();

        }

        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string findText = this.tx_InternalNumber.Text;

            // The popup grid is filtered by whatever has been typed in the box.
            this.gridETCView.FindFilterText = findText;
        }

        private void getClipImage(string clipId)
        {

        }



        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.OKButton.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                // The same Escape path applies here, whether the key comes from the part-number
                // box or the form itself.
                Dispose();
            }
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        #endregion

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddCircuitSubMat));
            this.label3 = new System.Windows.Forms.Label();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.clipPictureBox = new System.Windows.Forms.PictureBox();
            this.popUpClip = new DevExpress.XtraEditors.PopupContainerControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEdit_wireName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Connector = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).BeginInit();
            this.popUpClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Connector.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Name = "label3";
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "clip1b.jpg");
            this.imageCollection1.Images.SetKeyName(1, "clip2b.jpg");
            this.imageCollection1.Images.SetKeyName(2, "clip3b.jpg");
            this.imageCollection1.Images.SetKeyName(3, "clip4b.jpg");
            this.imageCollection1.Images.SetKeyName(4, "clip5b.jpg");
            this.imageCollection1.Images.SetKeyName(5, "clip6b.jpg");
            this.imageCollection1.Images.SetKeyName(6, "clip7b.jpg");
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("OKButton.Appearance.Font")));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            // 
            // clipPictureBox
            // 
            resources.ApplyResources(this.clipPictureBox, "clipPictureBox");
            this.clipPictureBox.Name = "clipPictureBox";
            this.clipPictureBox.TabStop = false;
            // 
            // popUpClip
            // 
            resources.ApplyResources(this.popUpClip, "popUpClip");
            this.popUpClip.Controls.Add(this.labelControl4);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Name = "popUpClip";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Name = "labelControl4";
            // 
            // gridETCControl
            // 
            resources.ApplyResources(this.gridETCControl, "gridETCControl");
            this.gridETCControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleDescription");
            this.gridETCControl.EmbeddedNavigator.AccessibleName = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleName");
            this.gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridETCControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridETCControl.EmbeddedNavigator.Anchor")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImage")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridETCControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridETCControl.EmbeddedNavigator.ImeMode")));
            this.gridETCControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridETCControl.EmbeddedNavigator.MaximumSize")));
            this.gridETCControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridETCControl.EmbeddedNavigator.TextLocation")));
            this.gridETCControl.EmbeddedNavigator.ToolTip = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTip");
            this.gridETCControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridETCControl.EmbeddedNavigator.ToolTipIconType")));
            this.gridETCControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTipTitle");
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridETCView.AppearancePrint.FilterPanel.BackColor2")));
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            resources.ApplyResources(this.gridETCView, "gridETCView");
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            this.gridETCView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView_KeyDown);
            this.gridETCView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView_MouseDown);
            // 
            // tx_InternalNumber
            // 
            resources.ApplyResources(this.tx_InternalNumber, "tx_InternalNumber");
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tx_InternalNumber.Properties.Buttons"))))});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.clipPictureBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // listBoxControl1
            // 
            resources.ApplyResources(this.listBoxControl1, "listBoxControl1");
            this.listBoxControl1.Name = "listBoxControl1";
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("AddButton.Appearance.Font")));
            this.AddButton.Appearance.Options.UseFont = true;
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Name = "label2";
            // 
            // textEdit_wireName
            // 
            resources.ApplyResources(this.textEdit_wireName, "textEdit_wireName");
            this.textEdit_wireName.Name = "textEdit_wireName";
            this.textEdit_wireName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEdit_wireName.Properties.ReadOnly = true;
            // 
            // textEdit_Connector
            // 
            resources.ApplyResources(this.textEdit_Connector, "textEdit_Connector");
            this.textEdit_Connector.Name = "textEdit_Connector";
            this.textEdit_Connector.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEdit_Connector.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Name = "label4";
            // 
            // FrmAddCircuitSubMat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEdit_Connector);
            this.Controls.Add(this.textEdit_wireName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.listBoxControl1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.popUpClip);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tx_InternalNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddCircuitSubMat";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Insert_Clip_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).EndInit();
            this.popUpClip.ResumeLayout(false);
            this.popUpClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Connector.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
