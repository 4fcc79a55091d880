/*
 * A DevExpress user control that edits the basic fields of one library part and mirrors every edit
 * into two places: the focused row of the linked grid (_udg.gv_Data) and the matching property of
 * _udg.NewLibrary (LibBase, EtcData or Shape). InitializeComponent wires each editor's KeyUp,
 * EditValueChanged or ButtonClick handler and starts every text editor and the sub-type combo
 * read-only. A caller must assign _udg and then call SetReadOnly and SetSubType so fields unlock
 * according to _udg._partType. Each event handler does nothing while _udg or its NewLibrary is
 * null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using NetDataPkg;
using LibBaseData = NetDataPkg.LibBaseData;
using CircuitDesignPackage.Data;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using Gui.Library.UC;

namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    /// <summary>
    /// The Localizable attribute makes the designer keep texts, fonts and sizes in culture-specific
    /// resources, which InitializeComponent applies by control name through ApplyResources.
    /// </summary>
    [Localizable(true)]
    public class ucPartObj : XtraUserControl
    {
        #region Private Member Variables
        /// <summary>
        /// Fetched once in the constructor; it is read only to get the localized Cavity caption
        /// that keys the tree entry updated in te_Cavity_KeyUp.
        /// </summary>
        private Localization.MenuLocalizer _loc;
        #endregion

        #region Public Properties
        /// <summary>
        /// Link to the grid control being edited; it supplies the grid view, the NewLibrary object,
        /// the _partType string that drives SetReadOnly and SetSubType, and the _baseDataView used
        /// for the tree and picture preview.
        /// </summary>
        public ucDataGrid _udg { get; set; }
        #endregion

        #region Constructor
        public ucPartObj()
        {
            InitializeComponent();
            _loc = Localization.LocalizerUtil.GetMenuLocalizer();
        }
        #endregion

        #region public Methods
        /// <summary>
        /// 부품의 종류 부품의 PlugType을 설정한다.
        /// </summary>
        public void SetSubType()
        {
            if (_udg == null) return;

            // Re-enabled first so a disable left by an earlier Housing or Connector call does not
            // stick when the part type changes; for types other than Housing, Connector and
            // Exterior the combo stays enabled but its items are left as they were.
            cb_SubType.Enabled = true;
            if (_udg._partType == "Housing" || _udg._partType == "Connector")
            {
                // Only under this exact configured domain do Housing and Connector get the Plug
                // names; under any other domain the combo is disabled and its old items are not
                // cleared.
                if (AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
                {
                    cb_SubType.Properties.Items.Clear();
                    foreach (var v in System.Enum.GetValues(typeof(Plug)))
                    {
                        object o = v;
                        // Boxing the enum value and calling ToString adds the member name, so the
                        // combo holds names and the handler later stores that text, not a number.
                        cb_SubType.Properties.Items.Add(o.ToString());
                    }
                }
                else
                {
                    cb_SubType.Enabled = false;
                }
            }
            // Separate check rather than an else; it repopulates the items with the Exterior
            // member names whatever the domain.
            if (_udg._partType == "Exterior")
            {
                cb_SubType.Properties.Items.Clear();
                foreach (var v in System.Enum.GetValues(typeof(Exterior)))
                {
                    object o = v;
                    cb_SubType.Properties.Items.Add(o.ToString());
                }
            }
        }

        /// <summary>
        /// 부품의 종류에 따라 부품의 Read Only를 설정함
        /// </summary>
        public void SetReadOnly()
        {
            if (_udg == null) return;

            // Common fields are unlocked first, then cavity and sub-type are locked and reopened
            // per type, so the result depends only on the current _partType. Example: Device gives
            // an editable cavity and read-only sub-type, Exterior the reverse, Housing or
            // Connector both editable; te_Rev is never unlocked here.
            te_SerialName.Properties.ReadOnly = false;
            te_SerialNo.Properties.ReadOnly = false;
            te_PartName.Properties.ReadOnly = false;
            te_PartNo.Properties.ReadOnly = false;
            te_Manufacturer.Properties.ReadOnly = false;
            te_CustomerNo.Properties.ReadOnly = false;
            te_Description.Properties.ReadOnly = false;
            te_Cost.Properties.ReadOnly = false;

            te_Cavity.Properties.ReadOnly = true;
            cb_SubType.Properties.ReadOnly = true;

            if (_udg._partType == "Device" || _udg._partType == "Housing" || _udg._partType == "Connector") te_Cavity.Properties.ReadOnly = false;
            if (_udg._partType == "Exterior" || _udg._partType == "Housing" || _udg._partType == "Connector")
            {
                cb_SubType.Properties.ReadOnly = false;
            }
        }
        #endregion

        #region Private Events
        /// <summary>
        /// 라이브러리의 시리얼 네임을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_SerialName_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            // Each KeyUp, including keys that do not change the text, writes the whole current
            // text into the focused row's cell, then into the matching LibBase property, keeping
            // grid and data object in step.
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SerialName], te_SerialName.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.SerialName = te_SerialName.Text;
        }

        /// <summary>
        /// 라이브러리의 시리얼 No를 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_SerialNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SerialNo], te_SerialNo.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.SerialNo = te_SerialNo.Text;
        }

        /// <summary>
        /// 라이브러리의 부품명을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_PartName_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.PartName], te_PartName.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.PARTName = te_PartName.Text;
        }

        /// <summary>
        /// 라이브러리의 부품 No를 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_PartNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.PartNo], te_PartNo.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.PARTNo = te_PartNo.Text;
        }

        /// <summary>
        /// 라이브러리의 제조회사명을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_Manufacturer_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Manufacturer], te_Manufacturer.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.Manufacturer = te_Manufacturer.Text;
        }

        /// <summary>
        /// 라이브러리의 Customer No를 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_CustomerNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.CustomerNo], te_CustomerNo.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.CustomerNo = te_CustomerNo.Text;
        }

        /// <summary>
        /// 라이브러리의 설명을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_Description_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Description], te_Description.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.Description = te_Description.Text;
        }

        /// <summary>
        /// 부품의 비용을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_Cost_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            // The grid cell receives the raw text even when it is not a number.
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Cost], te_Cost.Text);

            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            try
            {
                lb.Cost = Convert.ToDouble(te_Cost.Text);
            }
            catch (Exception ex)
            {
                te_Cost.Text = string.Empty;
                string s = ex.Message;
            }
        }

        /// <summary>
        /// 부품의 Plug, Exterior Type을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_SubType_EditValueChanged(object sender, EventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;

            // The current cell value is compared first so a change that matches what the grid
            // already holds writes nothing back; a null cell stops the handler, so such a row is
            // never updated from here.
            var o = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SubType]);
            if (o == null) return;
            string s = o.ToString();
            if (s.Equals(cb_SubType.Text)) return;

            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SubType], cb_SubType.Text);
            LibBaseData.LibraryBasis lb = _udg.NewLibrary.LibBase;
            lb.SubType = cb_SubType.Text;
        }

        /// <summary>
        /// 부품의 Pin, Cav Num을 수정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void te_Cavity_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            // The tree entry is updated under the localized Cavity caption before parsing, so it
            // always shows the raw text.
            string cavCap = _loc.GetCaption(LocalizationPackage.MenuStrings.Cavity);
            global::Gui.Library.Event.MainFormEvent.SetTreeData(_udg._baseDataView, cavCap, te_Cavity.Text);

            LibBaseData.ETCData ec = _udg.NewLibrary.EtcData;
            int cavNum = 0;
            // Empty or non-numeric text throws and falls back to 0. Example: "abc" stores 0 in the
            // data while the grid cell still receives "abc".
            try { cavNum = Convert.ToInt32(te_Cavity.Text); }
            catch (Exception ex) { string s = ex.Message; cavNum = 0; }

            // A Device stores the number as its pin count in the Pin column; Housing and Connector
            // store it as the cavity count in the Cavity column; other types only update the tree.
            if (_udg._partType == "Device")
            {
                ec.PinNum = cavNum;
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Pin], te_Cavity.Text);
            }

            if (_udg._partType == "Housing" || _udg._partType == "Connector")
            {
                ec.CavityNum = cavNum;
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Cavity], te_Cavity.Text);
            }
        }

        /// <summary>
        /// 부품의 Image를 설정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void be_Image_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            // The filter limits the dialog to bmp, png, jpg and gif files; cancelling leaves
            // preview and data untouched.
            ofd.Filter = "Image Files (*.bmp;*.png;*.jpg;*.gif)|*.bmp;*.png;*.jpg;*.gif";

            ButtonEdit btnEdit = sender as ButtonEdit;

            List<Image> imgList = new List<Image>();

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen file is read twice: once as an Image for the preview and once as raw
                // bytes for the stored shape data.
                System.Drawing.Image img = System.Drawing.Image.FromFile(ofd.FileName);
                imgList.Add(img);

                // _udg and NewLibrary were checked for null at the start, as in the field
                // handlers.
                _udg._baseDataView.pictureEdit1.Image = img;
                // Zoom scales the image to fit the box while keeping its aspect ratio.
                _udg._baseDataView.pictureEdit1.Properties.SizeMode = PictureSizeMode.Zoom;

                // Replaces any existing image list with a single entry holding the file's bytes
                // and path, so only the last chosen image is kept.
                _udg.NewLibrary.Shape.ImageMap = new List<NetDataPkg.SzImageFile> { new NetDataPkg.SzImageFile { Content = System.IO.File.ReadAllBytes(ofd.FileName), Path = ofd.FileName } };
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Holds designer-created components; Dispose releases them when the control is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl panelControl12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Public editors let other code read and set field values directly; their texts still
        /// reach the data only through the handlers here.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit te_Cavity;
        public DevExpress.XtraEditors.ButtonEdit be_Image;
        private DevExpress.XtraEditors.LabelControl lb_SerialName;
        private DevExpress.XtraEditors.LabelControl lb_PartName;
        private DevExpress.XtraEditors.LabelControl lb_Manufacturer;
        private DevExpress.XtraEditors.LabelControl lb_Cost;
        private DevExpress.XtraEditors.LabelControl lb_Image;
        private DevExpress.XtraEditors.LabelControl lb_SerialNo;
        private DevExpress.XtraEditors.LabelControl lb_PartNo;
        private DevExpress.XtraEditors.LabelControl lb_Description;
        private DevExpress.XtraEditors.LabelControl lb_SubType;
        private DevExpress.XtraEditors.LabelControl lb_Rev;
        public DevExpress.XtraEditors.LabelControl lb_Cavity;
        public DevExpress.XtraEditors.TextEdit te_SerialName;
        public DevExpress.XtraEditors.TextEdit te_PartName;
        public DevExpress.XtraEditors.TextEdit te_Manufacturer;
        public DevExpress.XtraEditors.TextEdit te_Cost;
        public DevExpress.XtraEditors.TextEdit te_SerialNo;
        public DevExpress.XtraEditors.TextEdit te_PartNo;
        public DevExpress.XtraEditors.TextEdit te_Description;
        public DevExpress.XtraEditors.ComboBoxEdit cb_SubType;
        public DevExpress.XtraEditors.TextEdit te_Rev;
        private DevExpress.XtraEditors.LabelControl lb_CustomerNo;
        public DevExpress.XtraEditors.TextEdit te_CustomerNo;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer pass, then
            // the base class cleans up the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: all editors and labels sit in a four-column, six-row table inside one
        /// panel, labels in columns 0 and 2, editors in columns 1 and 3. BeginInit and
        /// SuspendLayout come before the property settings and EndInit and ResumeLayout after, so
        /// layout runs once at the end. Resources also supply the input masks of te_Cost and
        /// te_Cavity; te_Rev is the only text editor without a handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPartObj));
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.te_PartName = new DevExpress.XtraEditors.TextEdit();
            this.te_SerialName = new DevExpress.XtraEditors.TextEdit();
            this.lb_SerialName = new DevExpress.XtraEditors.LabelControl();
            this.te_PartNo = new DevExpress.XtraEditors.TextEdit();
            this.lb_PartNo = new DevExpress.XtraEditors.LabelControl();
            this.te_CustomerNo = new DevExpress.XtraEditors.TextEdit();
            this.lb_PartName = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cavity = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cost = new DevExpress.XtraEditors.LabelControl();
            this.lb_Manufacturer = new DevExpress.XtraEditors.LabelControl();
            this.te_Manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_Description = new DevExpress.XtraEditors.TextEdit();
            this.lb_Description = new DevExpress.XtraEditors.LabelControl();
            this.te_Cost = new DevExpress.XtraEditors.TextEdit();
            this.cb_SubType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_SubType = new DevExpress.XtraEditors.LabelControl();
            this.te_Cavity = new DevExpress.XtraEditors.TextEdit();
            this.te_Rev = new DevExpress.XtraEditors.TextEdit();
            this.lb_Rev = new DevExpress.XtraEditors.LabelControl();
            this.be_Image = new DevExpress.XtraEditors.ButtonEdit();
            this.lb_Image = new DevExpress.XtraEditors.LabelControl();
            this.lb_CustomerNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_SerialNo = new DevExpress.XtraEditors.LabelControl();
            this.te_SerialNo = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Image.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl12
            // 
            this.panelControl12.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelControl12, "panelControl12");
            this.panelControl12.Name = "panelControl12";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.te_PartName, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.te_SerialName, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb_SerialName, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.te_PartNo, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb_PartNo, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.te_CustomerNo, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb_PartName, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb_Cavity, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb_Cost, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.lb_Manufacturer, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.te_Manufacturer, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.te_Description, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lb_Description, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.te_Cost, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.cb_SubType, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb_SubType, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.te_Cavity, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.te_Rev, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb_Rev, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.be_Image, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb_Image, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb_CustomerNo, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb_SerialNo, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.te_SerialNo, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // te_PartName
            // 
            resources.ApplyResources(this.te_PartName, "te_PartName");
            this.te_PartName.Name = "te_PartName";
            this.te_PartName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_PartName.Properties.Appearance.Font")));
            this.te_PartName.Properties.Appearance.Options.UseFont = true;
            this.te_PartName.Properties.Appearance.Options.UseTextOptions = true;
            this.te_PartName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_PartName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_PartName.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartName.Properties.AutoHeight")));
            this.te_PartName.Properties.ReadOnly = true;
            this.te_PartName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_PartName_KeyUp);
            // 
            // te_SerialName
            // 
            resources.ApplyResources(this.te_SerialName, "te_SerialName");
            this.te_SerialName.Name = "te_SerialName";
            this.te_SerialName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SerialName.Properties.Appearance.Font")));
            this.te_SerialName.Properties.Appearance.Options.UseFont = true;
            this.te_SerialName.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SerialName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SerialName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SerialName.Properties.AutoHeight = ((bool)(resources.GetObject("te_SerialName.Properties.AutoHeight")));
            this.te_SerialName.Properties.ReadOnly = true;
            this.te_SerialName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_SerialName_KeyUp);
            // 
            // lb_SerialName
            // 
            this.lb_SerialName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SerialName.Appearance.Font")));
            this.lb_SerialName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SerialName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SerialName, "lb_SerialName");
            this.lb_SerialName.Name = "lb_SerialName";
            // 
            // te_PartNo
            // 
            resources.ApplyResources(this.te_PartNo, "te_PartNo");
            this.te_PartNo.Name = "te_PartNo";
            this.te_PartNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_PartNo.Properties.Appearance.Font")));
            this.te_PartNo.Properties.Appearance.Options.UseFont = true;
            this.te_PartNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_PartNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_PartNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_PartNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartNo.Properties.AutoHeight")));
            this.te_PartNo.Properties.ReadOnly = true;
            this.te_PartNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_PartNo_KeyUp);
            // 
            // lb_PartNo
            // 
            this.lb_PartNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_PartNo.Appearance.Font")));
            this.lb_PartNo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_PartNo.Appearance.ForeColor")));
            this.lb_PartNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_PartNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_PartNo, "lb_PartNo");
            this.lb_PartNo.Name = "lb_PartNo";
            // 
            // te_CustomerNo
            // 
            resources.ApplyResources(this.te_CustomerNo, "te_CustomerNo");
            this.te_CustomerNo.Name = "te_CustomerNo";
            this.te_CustomerNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_CustomerNo.Properties.Appearance.Font")));
            this.te_CustomerNo.Properties.Appearance.Options.UseFont = true;
            this.te_CustomerNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_CustomerNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_CustomerNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_CustomerNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_CustomerNo.Properties.AutoHeight")));
            this.te_CustomerNo.Properties.ReadOnly = true;
            this.te_CustomerNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_CustomerNo_KeyUp);
            // 
            // lb_PartName
            // 
            this.lb_PartName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_PartName.Appearance.Font")));
            this.lb_PartName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_PartName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_PartName, "lb_PartName");
            this.lb_PartName.Name = "lb_PartName";
            // 
            // lb_Cavity
            // 
            this.lb_Cavity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cavity.Appearance.Font")));
            this.lb_Cavity.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_Cavity.Appearance.ForeColor")));
            this.lb_Cavity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cavity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Cavity, "lb_Cavity");
            this.lb_Cavity.Name = "lb_Cavity";
            // 
            // lb_Cost
            // 
            this.lb_Cost.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cost.Appearance.Font")));
            this.lb_Cost.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cost.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Cost, "lb_Cost");
            this.lb_Cost.Name = "lb_Cost";
            // 
            // lb_Manufacturer
            // 
            this.lb_Manufacturer.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Manufacturer.Appearance.Font")));
            this.lb_Manufacturer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Manufacturer.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Manufacturer, "lb_Manufacturer");
            this.lb_Manufacturer.Name = "lb_Manufacturer";
            // 
            // te_Manufacturer
            // 
            resources.ApplyResources(this.te_Manufacturer, "te_Manufacturer");
            this.te_Manufacturer.Name = "te_Manufacturer";
            this.te_Manufacturer.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Manufacturer.Properties.Appearance.Font")));
            this.te_Manufacturer.Properties.Appearance.Options.UseFont = true;
            this.te_Manufacturer.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Manufacturer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Manufacturer.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("te_Manufacturer.Properties.AutoHeight")));
            this.te_Manufacturer.Properties.ReadOnly = true;
            this.te_Manufacturer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Manufacturer_KeyUp);
            // 
            // te_Description
            // 
            resources.ApplyResources(this.te_Description, "te_Description");
            this.te_Description.Name = "te_Description";
            this.te_Description.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Description.Properties.Appearance.Font")));
            this.te_Description.Properties.Appearance.Options.UseFont = true;
            this.te_Description.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Description.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Description.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Description.Properties.AutoHeight = ((bool)(resources.GetObject("te_Description.Properties.AutoHeight")));
            this.te_Description.Properties.ReadOnly = true;
            this.te_Description.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Description_KeyUp);
            // 
            // lb_Description
            // 
            this.lb_Description.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Description.Appearance.Font")));
            this.lb_Description.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Description.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Description, "lb_Description");
            this.lb_Description.Name = "lb_Description";
            // 
            // te_Cost
            // 
            resources.ApplyResources(this.te_Cost, "te_Cost");
            this.te_Cost.Name = "te_Cost";
            this.te_Cost.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cost.Properties.Appearance.Font")));
            this.te_Cost.Properties.Appearance.Options.UseFont = true;
            this.te_Cost.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cost.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cost.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cost.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cost.Properties.AutoHeight")));
            this.te_Cost.Properties.Mask.EditMask = resources.GetString("te_Cost.Properties.Mask.EditMask");
            this.te_Cost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cost.Properties.Mask.MaskType")));
            this.te_Cost.Properties.ReadOnly = true;
            this.te_Cost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Cost_KeyUp);
            // 
            // cb_SubType
            // 
            resources.ApplyResources(this.cb_SubType, "cb_SubType");
            this.cb_SubType.Name = "cb_SubType";
            this.cb_SubType.Properties.AutoHeight = ((bool)(resources.GetObject("cb_SubType.Properties.AutoHeight")));
            this.cb_SubType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_SubType.Properties.Buttons"))))});
            this.cb_SubType.Properties.ReadOnly = true;
            this.cb_SubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_SubType.EditValueChanged += new System.EventHandler(this.cb_SubType_EditValueChanged);
            // 
            // lb_SubType
            // 
            this.lb_SubType.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SubType.Appearance.Font")));
            this.lb_SubType.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SubType.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SubType, "lb_SubType");
            this.lb_SubType.Name = "lb_SubType";
            // 
            // te_Cavity
            // 
            resources.ApplyResources(this.te_Cavity, "te_Cavity");
            this.te_Cavity.Name = "te_Cavity";
            this.te_Cavity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cavity.Properties.Appearance.Font")));
            this.te_Cavity.Properties.Appearance.Options.UseFont = true;
            this.te_Cavity.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cavity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cavity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cavity.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cavity.Properties.AutoHeight")));
            this.te_Cavity.Properties.Mask.EditMask = resources.GetString("te_Cavity.Properties.Mask.EditMask");
            this.te_Cavity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cavity.Properties.Mask.MaskType")));
            this.te_Cavity.Properties.ReadOnly = true;
            this.te_Cavity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Cavity_KeyUp);
            // 
            // te_Rev
            // 
            resources.ApplyResources(this.te_Rev, "te_Rev");
            this.te_Rev.Name = "te_Rev";
            this.te_Rev.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Rev.Properties.Appearance.Font")));
            this.te_Rev.Properties.Appearance.Options.UseFont = true;
            this.te_Rev.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Rev.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Rev.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Rev.Properties.AutoHeight = ((bool)(resources.GetObject("te_Rev.Properties.AutoHeight")));
            this.te_Rev.Properties.ReadOnly = true;
            // 
            // lb_Rev
            // 
            this.lb_Rev.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Rev.Appearance.Font")));
            this.lb_Rev.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Rev.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Rev, "lb_Rev");
            this.lb_Rev.Name = "lb_Rev";
            // 
            // be_Image
            // 
            resources.ApplyResources(this.be_Image, "be_Image");
            this.be_Image.Name = "be_Image";
            this.be_Image.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("be_Image.Properties.Appearance.Font")));
            this.be_Image.Properties.Appearance.Options.UseFont = true;
            this.be_Image.Properties.AutoHeight = ((bool)(resources.GetObject("be_Image.Properties.AutoHeight")));
            this.be_Image.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.be_Image.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.be_Image.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_Image_ButtonClick);
            // 
            // lb_Image
            // 
            this.lb_Image.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Image.Appearance.Font")));
            this.lb_Image.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Image.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Image, "lb_Image");
            this.lb_Image.Name = "lb_Image";
            // 
            // lb_CustomerNo
            // 
            this.lb_CustomerNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CustomerNo.Appearance.Font")));
            this.lb_CustomerNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_CustomerNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_CustomerNo, "lb_CustomerNo");
            this.lb_CustomerNo.Name = "lb_CustomerNo";
            // 
            // lb_SerialNo
            // 
            this.lb_SerialNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SerialNo.Appearance.Font")));
            this.lb_SerialNo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_SerialNo.Appearance.ForeColor")));
            this.lb_SerialNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SerialNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SerialNo, "lb_SerialNo");
            this.lb_SerialNo.Name = "lb_SerialNo";
            // 
            // te_SerialNo
            // 
            resources.ApplyResources(this.te_SerialNo, "te_SerialNo");
            this.te_SerialNo.Name = "te_SerialNo";
            this.te_SerialNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SerialNo.Properties.Appearance.Font")));
            this.te_SerialNo.Properties.Appearance.Options.UseFont = true;
            this.te_SerialNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SerialNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SerialNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SerialNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_SerialNo.Properties.AutoHeight")));
            this.te_SerialNo.Properties.ReadOnly = true;
            this.te_SerialNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_SerialNo_KeyUp);
            // 
            // ucPartObj
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl12);
            this.Name = "ucPartObj";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_PartName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Image.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
