/*
 * Runs a modal dialog that gathers the settings for a new or existing symbol: name, category, view
 * type, view size, grid step, and a list of linked part-library entries. The constructor builds
 * the controls, then Init loads the cached part table for the symbol's entity type into a popup
 * grid. Picking a grid row, or calling Edit with an existing SymbolDocument, goes through
 * SetLibraryInformation, which adds the part key to cb_selectedLib and fills the read-only detail
 * fields. On OK the name is checked, then CheckSymbolManagerMainViewType queries stored documents
 * and asks for confirmation when the chosen parts already have a main symbol for the selected view
 * type. The caller reads the results through the Get* properties after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CommPackage;
using LocalizationPackage;
using NetDataPkg;
using PanelUI.ProjectMgr;
using Localization;
using CircuitDesignPackage.Manager;
using System.Data;
using System.Text.RegularExpressions;

namespace ProjectSystem.UI
{
    public class FrmSymbolDesign : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Popup editor that hosts the part grid built in Init; it is disabled when the symbol type
        /// has no part table.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerEdit pce_library;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit te_name;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit te_rev;
        private DevExpress.XtraEditors.TextEdit te_cavityNo;
        private DevExpress.XtraEditors.TextEdit te_internalNo;
        private DevExpress.XtraEditors.TextEdit te_partName;
        private DevExpress.XtraEditors.TextEdit te_manufacturer;
        private DevExpress.XtraEditors.TextEdit te_partNo;
        private DevExpress.XtraEditors.TextEdit teLandscape;
        private DevExpress.XtraEditors.TextEdit tePortrait;
        private DevExpress.XtraEditors.SimpleButton sb_deleteLib;
        /// <summary>
        /// Holds KeyValuePair&lt;string,string&gt; items: Key is the part row key taken from the
        /// table's first column, and Value is the reference number shown to the user.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_selectedLib;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_detailInfo;
        private DevExpress.XtraLayout.LayoutControlItem lci_partNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem lci_partName;
        private DevExpress.XtraLayout.LayoutControlItem lci_internalNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_cavityNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_rev;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        /// <summary>
        /// The range 1 to 100 is set in InitializeComponent, and GetSheet parses the text of this
        /// control.
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit seGridStep;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.ComboBox cb_viewType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        /// <summary>
        /// Holds boxed SymbolType values, which GetCategory casts straight back from SelectedItem.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_cetegory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

        /// <summary>
        /// Releases the designer container's components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most visual settings come from the form's resource file. Besides layout, this wires the
        /// event handlers, and it gives btn_ok DialogResult.OK so the form closes with OK unless
        /// btn_ok_Click resets the result to None.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSymbolDesign));
            this.pce_library = new DevExpress.XtraEditors.PopupContainerEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cb_cetegory = new System.Windows.Forms.ComboBox();
            this.cb_viewType = new System.Windows.Forms.ComboBox();
            this.seGridStep = new DevExpress.XtraEditors.SpinEdit();
            this.cb_selectedLib = new System.Windows.Forms.ComboBox();
            this.sb_deleteLib = new DevExpress.XtraEditors.SimpleButton();
            this.tePortrait = new DevExpress.XtraEditors.TextEdit();
            this.teLandscape = new DevExpress.XtraEditors.TextEdit();
            this.te_rev = new DevExpress.XtraEditors.TextEdit();
            this.te_cavityNo = new DevExpress.XtraEditors.TextEdit();
            this.te_name = new DevExpress.XtraEditors.TextEdit();
            this.te_internalNo = new DevExpress.XtraEditors.TextEdit();
            this.te_partName = new DevExpress.XtraEditors.TextEdit();
            this.te_manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_partNo = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcg_detailInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_partNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_partName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_internalNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_cavityNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_rev = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pce_library.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_cavityNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_internalNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_detailInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_internalNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_cavityNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_rev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pce_library
            // 
            resources.ApplyResources(this.pce_library, "pce_library");
            this.pce_library.Name = "pce_library";
            this.pce_library.Properties.AccessibleDescription = resources.GetString("pce_library.Properties.AccessibleDescription");
            this.pce_library.Properties.AccessibleName = resources.GetString("pce_library.Properties.AccessibleName");
            this.pce_library.Properties.AutoHeight = ((bool)(resources.GetObject("pce_library.Properties.AutoHeight")));
            this.pce_library.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pce_library.Properties.Buttons"))))});
            this.pce_library.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("pce_library.Properties.Mask.AutoComplete")));
            this.pce_library.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("pce_library.Properties.Mask.BeepOnError")));
            this.pce_library.Properties.Mask.EditMask = resources.GetString("pce_library.Properties.Mask.EditMask");
            this.pce_library.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("pce_library.Properties.Mask.IgnoreMaskBlank")));
            this.pce_library.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("pce_library.Properties.Mask.MaskType")));
            this.pce_library.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("pce_library.Properties.Mask.PlaceHolder")));
            this.pce_library.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("pce_library.Properties.Mask.SaveLiteral")));
            this.pce_library.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("pce_library.Properties.Mask.ShowPlaceHolders")));
            this.pce_library.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("pce_library.Properties.Mask.UseMaskAsDisplayFormat")));
            this.pce_library.Properties.NullValuePrompt = resources.GetString("pce_library.Properties.NullValuePrompt");
            this.pce_library.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("pce_library.Properties.NullValuePromptShowForEmptyValue")));
            this.pce_library.StyleController = this.layoutControl1;
            this.pce_library.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_partnumber_KeyDown);
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.Image")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.Image")));
            this.layoutControl1.Controls.Add(this.cb_cetegory);
            this.layoutControl1.Controls.Add(this.cb_viewType);
            this.layoutControl1.Controls.Add(this.seGridStep);
            this.layoutControl1.Controls.Add(this.cb_selectedLib);
            this.layoutControl1.Controls.Add(this.sb_deleteLib);
            this.layoutControl1.Controls.Add(this.tePortrait);
            this.layoutControl1.Controls.Add(this.teLandscape);
            this.layoutControl1.Controls.Add(this.te_rev);
            this.layoutControl1.Controls.Add(this.te_cavityNo);
            this.layoutControl1.Controls.Add(this.te_name);
            this.layoutControl1.Controls.Add(this.te_internalNo);
            this.layoutControl1.Controls.Add(this.pce_library);
            this.layoutControl1.Controls.Add(this.te_partName);
            this.layoutControl1.Controls.Add(this.te_manufacturer);
            this.layoutControl1.Controls.Add(this.te_partNo);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(654, 188, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // cb_cetegory
            // 
            resources.ApplyResources(this.cb_cetegory, "cb_cetegory");
            this.cb_cetegory.FormattingEnabled = true;
            this.cb_cetegory.Name = "cb_cetegory";
            // 
            // cb_viewType
            // 
            resources.ApplyResources(this.cb_viewType, "cb_viewType");
            this.cb_viewType.FormattingEnabled = true;
            this.cb_viewType.Name = "cb_viewType";
            // 
            // seGridStep
            // 
            resources.ApplyResources(this.seGridStep, "seGridStep");
            this.seGridStep.Name = "seGridStep";
            this.seGridStep.Properties.AccessibleDescription = resources.GetString("seGridStep.Properties.AccessibleDescription");
            this.seGridStep.Properties.AccessibleName = resources.GetString("seGridStep.Properties.AccessibleName");
            this.seGridStep.Properties.AutoHeight = ((bool)(resources.GetObject("seGridStep.Properties.AutoHeight")));
            this.seGridStep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seGridStep.Properties.Buttons"))))});
            this.seGridStep.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("seGridStep.Properties.Mask.AutoComplete")));
            this.seGridStep.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("seGridStep.Properties.Mask.BeepOnError")));
            this.seGridStep.Properties.Mask.EditMask = resources.GetString("seGridStep.Properties.Mask.EditMask");
            this.seGridStep.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("seGridStep.Properties.Mask.IgnoreMaskBlank")));
            this.seGridStep.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("seGridStep.Properties.Mask.MaskType")));
            this.seGridStep.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("seGridStep.Properties.Mask.PlaceHolder")));
            this.seGridStep.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("seGridStep.Properties.Mask.SaveLiteral")));
            this.seGridStep.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("seGridStep.Properties.Mask.ShowPlaceHolders")));
            this.seGridStep.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("seGridStep.Properties.Mask.UseMaskAsDisplayFormat")));
            this.seGridStep.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seGridStep.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seGridStep.Properties.NullValuePrompt = resources.GetString("seGridStep.Properties.NullValuePrompt");
            this.seGridStep.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("seGridStep.Properties.NullValuePromptShowForEmptyValue")));
            this.seGridStep.StyleController = this.layoutControl1;
            // 
            // cb_selectedLib
            // 
            resources.ApplyResources(this.cb_selectedLib, "cb_selectedLib");
            this.cb_selectedLib.FormattingEnabled = true;
            this.cb_selectedLib.Name = "cb_selectedLib";
            this.cb_selectedLib.SelectedIndexChanged += new System.EventHandler(this.cb_selectedLib_SelectedIndexChanged);
            // 
            // sb_deleteLib
            // 
            resources.ApplyResources(this.sb_deleteLib, "sb_deleteLib");
            this.sb_deleteLib.Image = ((System.Drawing.Image)(resources.GetObject("sb_deleteLib.Image")));
            this.sb_deleteLib.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sb_deleteLib.Name = "sb_deleteLib";
            this.sb_deleteLib.StyleController = this.layoutControl1;
            this.sb_deleteLib.Click += new System.EventHandler(this.sb_deleteLib_Click);
            // 
            // tePortrait
            // 
            resources.ApplyResources(this.tePortrait, "tePortrait");
            this.tePortrait.Name = "tePortrait";
            this.tePortrait.Properties.AccessibleDescription = resources.GetString("tePortrait.Properties.AccessibleDescription");
            this.tePortrait.Properties.AccessibleName = resources.GetString("tePortrait.Properties.AccessibleName");
            this.tePortrait.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("tePortrait.Properties.Appearance.FontSizeDelta")));
            this.tePortrait.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("tePortrait.Properties.Appearance.FontStyleDelta")));
            this.tePortrait.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tePortrait.Properties.Appearance.GradientMode")));
            this.tePortrait.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tePortrait.Properties.Appearance.Image")));
            this.tePortrait.Properties.Appearance.Options.UseTextOptions = true;
            this.tePortrait.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tePortrait.Properties.AutoHeight = ((bool)(resources.GetObject("tePortrait.Properties.AutoHeight")));
            this.tePortrait.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tePortrait.Properties.Mask.AutoComplete")));
            this.tePortrait.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tePortrait.Properties.Mask.BeepOnError")));
            this.tePortrait.Properties.Mask.EditMask = resources.GetString("tePortrait.Properties.Mask.EditMask");
            this.tePortrait.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tePortrait.Properties.Mask.IgnoreMaskBlank")));
            this.tePortrait.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePortrait.Properties.Mask.MaskType")));
            this.tePortrait.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tePortrait.Properties.Mask.PlaceHolder")));
            this.tePortrait.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tePortrait.Properties.Mask.SaveLiteral")));
            this.tePortrait.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tePortrait.Properties.Mask.ShowPlaceHolders")));
            this.tePortrait.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tePortrait.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tePortrait.Properties.NullValuePrompt = resources.GetString("tePortrait.Properties.NullValuePrompt");
            this.tePortrait.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tePortrait.Properties.NullValuePromptShowForEmptyValue")));
            this.tePortrait.StyleController = this.layoutControl1;
            // 
            // teLandscape
            // 
            resources.ApplyResources(this.teLandscape, "teLandscape");
            this.teLandscape.Name = "teLandscape";
            this.teLandscape.Properties.AccessibleDescription = resources.GetString("teLandscape.Properties.AccessibleDescription");
            this.teLandscape.Properties.AccessibleName = resources.GetString("teLandscape.Properties.AccessibleName");
            this.teLandscape.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("teLandscape.Properties.Appearance.FontSizeDelta")));
            this.teLandscape.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("teLandscape.Properties.Appearance.FontStyleDelta")));
            this.teLandscape.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("teLandscape.Properties.Appearance.GradientMode")));
            this.teLandscape.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("teLandscape.Properties.Appearance.Image")));
            this.teLandscape.Properties.Appearance.Options.UseTextOptions = true;
            this.teLandscape.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teLandscape.Properties.AutoHeight = ((bool)(resources.GetObject("teLandscape.Properties.AutoHeight")));
            this.teLandscape.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teLandscape.Properties.Mask.AutoComplete")));
            this.teLandscape.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teLandscape.Properties.Mask.BeepOnError")));
            this.teLandscape.Properties.Mask.EditMask = resources.GetString("teLandscape.Properties.Mask.EditMask");
            this.teLandscape.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teLandscape.Properties.Mask.IgnoreMaskBlank")));
            this.teLandscape.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teLandscape.Properties.Mask.MaskType")));
            this.teLandscape.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teLandscape.Properties.Mask.PlaceHolder")));
            this.teLandscape.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teLandscape.Properties.Mask.SaveLiteral")));
            this.teLandscape.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teLandscape.Properties.Mask.ShowPlaceHolders")));
            this.teLandscape.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teLandscape.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teLandscape.Properties.NullValuePrompt = resources.GetString("teLandscape.Properties.NullValuePrompt");
            this.teLandscape.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teLandscape.Properties.NullValuePromptShowForEmptyValue")));
            this.teLandscape.StyleController = this.layoutControl1;
            // 
            // te_rev
            // 
            resources.ApplyResources(this.te_rev, "te_rev");
            this.te_rev.Name = "te_rev";
            this.te_rev.Properties.AccessibleDescription = resources.GetString("te_rev.Properties.AccessibleDescription");
            this.te_rev.Properties.AccessibleName = resources.GetString("te_rev.Properties.AccessibleName");
            this.te_rev.Properties.AutoHeight = ((bool)(resources.GetObject("te_rev.Properties.AutoHeight")));
            this.te_rev.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_rev.Properties.Mask.AutoComplete")));
            this.te_rev.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_rev.Properties.Mask.BeepOnError")));
            this.te_rev.Properties.Mask.EditMask = resources.GetString("te_rev.Properties.Mask.EditMask");
            this.te_rev.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_rev.Properties.Mask.IgnoreMaskBlank")));
            this.te_rev.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_rev.Properties.Mask.MaskType")));
            this.te_rev.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_rev.Properties.Mask.PlaceHolder")));
            this.te_rev.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_rev.Properties.Mask.SaveLiteral")));
            this.te_rev.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_rev.Properties.Mask.ShowPlaceHolders")));
            this.te_rev.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_rev.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_rev.Properties.NullValuePrompt = resources.GetString("te_rev.Properties.NullValuePrompt");
            this.te_rev.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_rev.Properties.NullValuePromptShowForEmptyValue")));
            this.te_rev.StyleController = this.layoutControl1;
            // 
            // te_cavityNo
            // 
            resources.ApplyResources(this.te_cavityNo, "te_cavityNo");
            this.te_cavityNo.Name = "te_cavityNo";
            this.te_cavityNo.Properties.AccessibleDescription = resources.GetString("te_cavityNo.Properties.AccessibleDescription");
            this.te_cavityNo.Properties.AccessibleName = resources.GetString("te_cavityNo.Properties.AccessibleName");
            this.te_cavityNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_cavityNo.Properties.AutoHeight")));
            this.te_cavityNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_cavityNo.Properties.Mask.AutoComplete")));
            this.te_cavityNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_cavityNo.Properties.Mask.BeepOnError")));
            this.te_cavityNo.Properties.Mask.EditMask = resources.GetString("te_cavityNo.Properties.Mask.EditMask");
            this.te_cavityNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_cavityNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_cavityNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_cavityNo.Properties.Mask.MaskType")));
            this.te_cavityNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_cavityNo.Properties.Mask.PlaceHolder")));
            this.te_cavityNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_cavityNo.Properties.Mask.SaveLiteral")));
            this.te_cavityNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_cavityNo.Properties.Mask.ShowPlaceHolders")));
            this.te_cavityNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_cavityNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_cavityNo.Properties.NullValuePrompt = resources.GetString("te_cavityNo.Properties.NullValuePrompt");
            this.te_cavityNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_cavityNo.Properties.NullValuePromptShowForEmptyValue")));
            this.te_cavityNo.StyleController = this.layoutControl1;
            // 
            // te_name
            // 
            resources.ApplyResources(this.te_name, "te_name");
            this.te_name.Name = "te_name";
            this.te_name.Properties.AccessibleDescription = resources.GetString("te_name.Properties.AccessibleDescription");
            this.te_name.Properties.AccessibleName = resources.GetString("te_name.Properties.AccessibleName");
            this.te_name.Properties.AutoHeight = ((bool)(resources.GetObject("te_name.Properties.AutoHeight")));
            this.te_name.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_name.Properties.Mask.AutoComplete")));
            this.te_name.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_name.Properties.Mask.BeepOnError")));
            this.te_name.Properties.Mask.EditMask = resources.GetString("te_name.Properties.Mask.EditMask");
            this.te_name.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_name.Properties.Mask.IgnoreMaskBlank")));
            this.te_name.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_name.Properties.Mask.MaskType")));
            this.te_name.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_name.Properties.Mask.PlaceHolder")));
            this.te_name.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_name.Properties.Mask.SaveLiteral")));
            this.te_name.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_name.Properties.Mask.ShowPlaceHolders")));
            this.te_name.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_name.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_name.Properties.NullValuePrompt = resources.GetString("te_name.Properties.NullValuePrompt");
            this.te_name.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_name.Properties.NullValuePromptShowForEmptyValue")));
            this.te_name.StyleController = this.layoutControl1;
            this.te_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.te_name_KeyDown);
            // 
            // te_internalNo
            // 
            resources.ApplyResources(this.te_internalNo, "te_internalNo");
            this.te_internalNo.Name = "te_internalNo";
            this.te_internalNo.Properties.AccessibleDescription = resources.GetString("te_internalNo.Properties.AccessibleDescription");
            this.te_internalNo.Properties.AccessibleName = resources.GetString("te_internalNo.Properties.AccessibleName");
            this.te_internalNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_internalNo.Properties.AutoHeight")));
            this.te_internalNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_internalNo.Properties.Mask.AutoComplete")));
            this.te_internalNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_internalNo.Properties.Mask.BeepOnError")));
            this.te_internalNo.Properties.Mask.EditMask = resources.GetString("te_internalNo.Properties.Mask.EditMask");
            this.te_internalNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_internalNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_internalNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_internalNo.Properties.Mask.MaskType")));
            this.te_internalNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_internalNo.Properties.Mask.PlaceHolder")));
            this.te_internalNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_internalNo.Properties.Mask.SaveLiteral")));
            this.te_internalNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_internalNo.Properties.Mask.ShowPlaceHolders")));
            this.te_internalNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_internalNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_internalNo.Properties.NullValuePrompt = resources.GetString("te_internalNo.Properties.NullValuePrompt");
            this.te_internalNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_internalNo.Properties.NullValuePromptShowForEmptyValue")));
            this.te_internalNo.StyleController = this.layoutControl1;
            // 
            // te_partName
            // 
            resources.ApplyResources(this.te_partName, "te_partName");
            this.te_partName.Name = "te_partName";
            this.te_partName.Properties.AccessibleDescription = resources.GetString("te_partName.Properties.AccessibleDescription");
            this.te_partName.Properties.AccessibleName = resources.GetString("te_partName.Properties.AccessibleName");
            this.te_partName.Properties.AutoHeight = ((bool)(resources.GetObject("te_partName.Properties.AutoHeight")));
            this.te_partName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_partName.Properties.Mask.AutoComplete")));
            this.te_partName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_partName.Properties.Mask.BeepOnError")));
            this.te_partName.Properties.Mask.EditMask = resources.GetString("te_partName.Properties.Mask.EditMask");
            this.te_partName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_partName.Properties.Mask.IgnoreMaskBlank")));
            this.te_partName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_partName.Properties.Mask.MaskType")));
            this.te_partName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_partName.Properties.Mask.PlaceHolder")));
            this.te_partName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_partName.Properties.Mask.SaveLiteral")));
            this.te_partName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_partName.Properties.Mask.ShowPlaceHolders")));
            this.te_partName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_partName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_partName.Properties.NullValuePrompt = resources.GetString("te_partName.Properties.NullValuePrompt");
            this.te_partName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_partName.Properties.NullValuePromptShowForEmptyValue")));
            this.te_partName.StyleController = this.layoutControl1;
            // 
            // te_manufacturer
            // 
            resources.ApplyResources(this.te_manufacturer, "te_manufacturer");
            this.te_manufacturer.Name = "te_manufacturer";
            this.te_manufacturer.Properties.AccessibleDescription = resources.GetString("te_manufacturer.Properties.AccessibleDescription");
            this.te_manufacturer.Properties.AccessibleName = resources.GetString("te_manufacturer.Properties.AccessibleName");
            this.te_manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("te_manufacturer.Properties.AutoHeight")));
            this.te_manufacturer.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_manufacturer.Properties.Mask.AutoComplete")));
            this.te_manufacturer.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_manufacturer.Properties.Mask.BeepOnError")));
            this.te_manufacturer.Properties.Mask.EditMask = resources.GetString("te_manufacturer.Properties.Mask.EditMask");
            this.te_manufacturer.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_manufacturer.Properties.Mask.IgnoreMaskBlank")));
            this.te_manufacturer.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_manufacturer.Properties.Mask.MaskType")));
            this.te_manufacturer.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_manufacturer.Properties.Mask.PlaceHolder")));
            this.te_manufacturer.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_manufacturer.Properties.Mask.SaveLiteral")));
            this.te_manufacturer.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_manufacturer.Properties.Mask.ShowPlaceHolders")));
            this.te_manufacturer.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_manufacturer.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_manufacturer.Properties.NullValuePrompt = resources.GetString("te_manufacturer.Properties.NullValuePrompt");
            this.te_manufacturer.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_manufacturer.Properties.NullValuePromptShowForEmptyValue")));
            this.te_manufacturer.StyleController = this.layoutControl1;
            // 
            // te_partNo
            // 
            resources.ApplyResources(this.te_partNo, "te_partNo");
            this.te_partNo.Name = "te_partNo";
            this.te_partNo.Properties.AccessibleDescription = resources.GetString("te_partNo.Properties.AccessibleDescription");
            this.te_partNo.Properties.AccessibleName = resources.GetString("te_partNo.Properties.AccessibleName");
            this.te_partNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_partNo.Properties.AutoHeight")));
            this.te_partNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_partNo.Properties.Mask.AutoComplete")));
            this.te_partNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_partNo.Properties.Mask.BeepOnError")));
            this.te_partNo.Properties.Mask.EditMask = resources.GetString("te_partNo.Properties.Mask.EditMask");
            this.te_partNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_partNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_partNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_partNo.Properties.Mask.MaskType")));
            this.te_partNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_partNo.Properties.Mask.PlaceHolder")));
            this.te_partNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_partNo.Properties.Mask.SaveLiteral")));
            this.te_partNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_partNo.Properties.Mask.ShowPlaceHolders")));
            this.te_partNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_partNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_partNo.Properties.NullValuePrompt = resources.GetString("te_partNo.Properties.NullValuePrompt");
            this.te_partNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_partNo.Properties.NullValuePromptShowForEmptyValue")));
            this.te_partNo.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.tabbedControlGroup1,
            this.layoutControlItem7,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(348, 337);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.te_name;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.pce_library;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(72, 14);
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 98);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lcg_detailInfo;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(328, 219);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcg_detailInfo,
            this.layoutControlGroup2});
            // 
            // lcg_detailInfo
            // 
            resources.ApplyResources(this.lcg_detailInfo, "lcg_detailInfo");
            this.lcg_detailInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_partNo,
            this.lci_partName,
            this.lci_internalNo,
            this.lci_cavityNo,
            this.lci_rev,
            this.simpleSeparator1,
            this.layoutControlItem8,
            this.layoutControlItem10,
            this.lci_manufacturer});
            this.lcg_detailInfo.Location = new System.Drawing.Point(0, 0);
            this.lcg_detailInfo.Name = "lcg_detailInfo";
            this.lcg_detailInfo.Size = new System.Drawing.Size(304, 172);
            // 
            // lci_partNo
            // 
            resources.ApplyResources(this.lci_partNo, "lci_partNo");
            this.lci_partNo.Control = this.te_partNo;
            this.lci_partNo.Location = new System.Drawing.Point(0, 26);
            this.lci_partNo.Name = "lci_partNo";
            this.lci_partNo.Size = new System.Drawing.Size(304, 24);
            this.lci_partNo.TextSize = new System.Drawing.Size(72, 14);
            // 
            // lci_partName
            // 
            resources.ApplyResources(this.lci_partName, "lci_partName");
            this.lci_partName.Control = this.te_partName;
            this.lci_partName.Location = new System.Drawing.Point(0, 50);
            this.lci_partName.Name = "lci_partName";
            this.lci_partName.Size = new System.Drawing.Size(304, 24);
            this.lci_partName.TextSize = new System.Drawing.Size(72, 14);
            // 
            // lci_internalNo
            // 
            resources.ApplyResources(this.lci_internalNo, "lci_internalNo");
            this.lci_internalNo.Control = this.te_internalNo;
            this.lci_internalNo.Location = new System.Drawing.Point(0, 74);
            this.lci_internalNo.Name = "lci_internalNo";
            this.lci_internalNo.Size = new System.Drawing.Size(304, 24);
            this.lci_internalNo.TextSize = new System.Drawing.Size(72, 14);
            // 
            // lci_cavityNo
            // 
            resources.ApplyResources(this.lci_cavityNo, "lci_cavityNo");
            this.lci_cavityNo.Control = this.te_cavityNo;
            this.lci_cavityNo.Location = new System.Drawing.Point(0, 122);
            this.lci_cavityNo.Name = "lci_cavityNo";
            this.lci_cavityNo.Size = new System.Drawing.Size(304, 24);
            this.lci_cavityNo.TextSize = new System.Drawing.Size(72, 14);
            // 
            // lci_rev
            // 
            resources.ApplyResources(this.lci_rev, "lci_rev");
            this.lci_rev.Control = this.te_rev;
            this.lci_rev.Location = new System.Drawing.Point(0, 146);
            this.lci_rev.Name = "lci_rev";
            this.lci_rev.Size = new System.Drawing.Size(304, 24);
            this.lci_rev.TextSize = new System.Drawing.Size(72, 14);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 170);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(304, 2);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Control = this.sb_deleteLib;
            this.layoutControlItem8.Location = new System.Drawing.Point(274, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(30, 26);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Control = this.cb_selectedLib;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(274, 26);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(72, 14);
            // 
            // lci_manufacturer
            // 
            resources.ApplyResources(this.lci_manufacturer, "lci_manufacturer");
            this.lci_manufacturer.Control = this.te_manufacturer;
            this.lci_manufacturer.Location = new System.Drawing.Point(0, 98);
            this.lci_manufacturer.Name = "lci_manufacturer";
            this.lci_manufacturer.Size = new System.Drawing.Size(304, 24);
            this.lci_manufacturer.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(304, 172);
            // 
            // layoutControlItem4
            // 
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.teLandscape;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(152, 172);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlItem5.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlItem5.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem5.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlItem5.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlItem5.AppearanceItemCaption.GradientMode")));
            this.layoutControlItem5.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlItem5.AppearanceItemCaption.Image")));
            this.layoutControlItem5.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem5.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Control = this.tePortrait;
            this.layoutControlItem5.Location = new System.Drawing.Point(152, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(152, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.seGridStep;
            this.layoutControlItem6.Location = new System.Drawing.Point(152, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(152, 148);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Control = this.cb_viewType;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(328, 25);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(72, 14);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Control = this.cb_cetegory;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(328, 25);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(72, 14);
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_cancel, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FrmSymbolDesign
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("FrmSymbolDesign.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("FrmSymbolDesign.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("FrmSymbolDesign.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("FrmSymbolDesign.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSymbolDesign";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.pce_library.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_cavityNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_internalNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_detailInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_internalNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_cavityNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_rev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Raw SymbolType value passed to the constructor; Init casts it back.
        /// </summary>
        private int _type;
        /// <summary>
        /// Cached part table for the symbol's entity type, or null when the type maps to -1. Every
        /// library lookup returns early on null, and Rows.Find needs the table to have a primary
        /// key.
        /// </summary>
        private DataTable _dbTable;
        /// <summary>
        /// Stays null until Edit is called. Once set, GetSheet starts from its sheet, and the OK
        /// check skips that document's own library ids when the view type is unchanged.
        /// </summary>
        private CircuitDesignPackage.Document.SymbolDocument _orgSymDoc;    // 조정된 symbol document

        public FrmSymbolDesign(int symbolType)
        {
            // Controls must exist before Init fills them, so this call has to come first.
            InitializeComponent();
            _type = symbolType;
            Init();
            this.KeyDown += FrmSymbolDesign_KeyDown;
        }

        private void Init()
        {
            SymbolType type = (SymbolType) _type;
            // An entity type of -1 means there is no part table, which leads to the disabled popup
            // below.
            int entityType = TypeUtil.GetEntityTypeFromSymbolType(type);
            _dbTable = entityType != -1 ? MemCachedPartLib.LstDt(entityType) : null;

            // For ALL or NONE, every enum value except Marker and SlotNPort is offered, including
            // ALL and NONE themselves, so the SelectedItem assignment below still finds a match.
            if (type == SymbolType.ALL || type == SymbolType.NONE)
            {
                Array values = Enum.GetValues(typeof(SymbolType));
                foreach (var item in values)
                {
                    var itemType = (SymbolType)item;
                    if (itemType.Equals(SymbolType.Marker) || itemType.Equals(SymbolType.SlotNPort))
                        continue;
                    cb_cetegory.Items.Add(item);
                }
            }
            else
            {
                cb_cetegory.Items.Add(type);
            }
            cb_cetegory.SelectedItem = type;
            cb_cetegory.DropDownStyle = ComboBoxStyle.DropDownList;

            // Only Main, Pin and IO are offered; index 0 makes Main the default.
            cb_viewType.Items.Add(SymbolViewType.Main);
            cb_viewType.Items.Add(SymbolViewType.Pin);
            cb_viewType.Items.Add(SymbolViewType.IO);
            cb_viewType.SelectedIndex = 0;
            cb_viewType.DropDownStyle = ComboBoxStyle.DropDownList;

            // The detail fields are display-only and are filled only by SetLibraryInformation.
            // Their captions use the same CommonCol names that are used to read the cells.
            te_partNo.ReadOnly = true;
            te_partName.ReadOnly = true;
            te_internalNo.ReadOnly = true;
            te_manufacturer.ReadOnly = true;
            te_cavityNo.ReadOnly = true;
            te_rev.ReadOnly = true;
            lci_partNo.Text = CommonCol.SerialNo;
            lci_partName.Text = CommonCol.PartNo;
            lci_internalNo.Text = CommonCol.CustomerNo;
            lci_manufacturer.Text = CommonCol.Manufacturer;
            lci_cavityNo.Text = CommonCol.CavityCount;
            lci_rev.Text = CommonCol.Rev;

            if (_dbTable != null)
            {
                PnlGridCtrlContent pnlGrid = new PnlGridCtrlContent();
                pnlGrid.GC.DataSource = _dbTable;
                // Column 0 holds the row key; it is hidden here but read back by
                // SetLibrarySelectedRow through ItemArray[0].
                pnlGrid.GV.Columns[0].Visible = false;
                pnlGrid.GV.BestFitColumns();
                pnlGrid.GV.KeyUp += new KeyEventHandler(gridView_KeyUp);
                pnlGrid.GV.MouseDown += new MouseEventHandler(gridView_MouseDown);

                PopupContainerControl popupControl = new PopupContainerControl();
                popupControl.Size = new System.Drawing.Size(1000, 300);
                popupControl.Controls.Add(pnlGrid.GC);

                pce_library.Properties.PopupControl = popupControl;
                // The "select part" prompt appears only when the table has at least one row.
                if (_dbTable.Rows.Count > 0)
                {
                    MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                    pce_library.Text = localizer.GetCaption(MenuStrings.LABEL_SELECT_PART);
                }
            }
            else
            {
                pce_library.Enabled = false;
            }
            
            // Defaults are a 50 by 50 view and a grid step of 2; Edit overwrites them for an
            // existing symbol.
            teLandscape.Text = "50";
            tePortrait.Text = "50";
            seGridStep.Text = "2";

            // Library combobox 설정
            cb_selectedLib.DropDownStyle = ComboBoxStyle.DropDownList;
            // The combo box displays the Value part (the reference number) of each KeyValuePair
            // item.
            cb_selectedLib.ValueMember = "Key";
            cb_selectedLib.DisplayMember = "Value";
        }

        private void FrmSymbolDesign_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the modal dialog with Cancel.
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private void gridView_KeyUp(Object sender, KeyEventArgs e)
        {
            GridView view = sender as GridView;
            // Only the Enter key commits the focused row and closes the popup.
            if (e.KeyCode != Keys.Return) return;

            SetLibrarySelectedRow(view);
            pce_library.ClosePopup();
        }

        private void gridView_MouseDown(Object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            
            // Clicks greater than 1 means a double click, which commits the row the same way Enter
            // does.
            if (e.Clicks > 1)
            {
                SetLibrarySelectedRow(view);
                pce_library.ClosePopup();
            }
        }

        private void te_name_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the OK button instead of submitting the dialog directly.
            if (e.KeyCode != Keys.Return) return;
            btn_ok.Focus();
        }

        private void txt_partnumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as te_name_KeyDown but for the library popup editor.
            if (e.KeyCode != Keys.Return) return;
            btn_ok.Focus();
        }

        private void cb_selectedLib_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValuePair<string, string> item = (KeyValuePair<string, string>)cb_selectedLib.SelectedItem;
            // SetLibraryInformation also assigns SelectedIndex; assigning the index that is
            // already selected does not raise this event again.
            SetLibraryInformation(item.Key);
        }

        private void sb_deleteLib_Click(object sender, EventArgs e)
        {
            // Nothing happens when no entry is selected.
            if (cb_selectedLib.SelectedIndex == -1)
                return;

            cb_selectedLib.Items.RemoveAt(cb_selectedLib.SelectedIndex);
            // After removing the current entry, the last remaining entry becomes the selection and
            // its details are shown. When the list is empty, null is passed in place of a key.
            int lastIndex = cb_selectedLib.Items.Count - 1;

            if (lastIndex >= 0)
            {
                KeyValuePair<string, string> item = (KeyValuePair<string, string>)cb_selectedLib.Items[lastIndex];
                cb_selectedLib.SelectedItem = item;
                SetLibraryInformation(item.Key);
            }
            else
            {
                SetLibraryInformation(null);
            }
        }

        /// <summary>
        /// Setting DialogResult to None keeps the dialog open. The checks run in order: empty name,
        /// characters that are invalid in a file name, then the stored-symbol confirmation, which
        /// must return Yes.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            Localization.MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            string name = te_name.Text;
            if (string.IsNullOrEmpty(name))
            {
                // Please Enter the name.
                string message = localizer.GetCaption(MenuStrings.MESSAGE_ENTER_THE_NAME);
                string caption = localizer.GetCaption(MenuStrings.LABEL_NAME);
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                te_name.Focus();
                DialogResult = DialogResult.None;
            }
            else
            {
                // Builds an escaped character class from Path.GetInvalidFileNameChars. On Windows,
                // for example, "A:B" matches because ':' is invalid in a file name.
                Regex containsABadCharacter = new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
                if (containsABadCharacter.IsMatch(name))
                {
                    string warningMessage = localizer.GetCaption(MenuStrings.MESSAGE_UNAVAILABLE_SYMBOL_NAME);
                    string caption = localizer.GetCaption(MenuStrings.LABEL_INCORRECT_NAME);
                    XtraMessageBox.Show(warningMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                }
                else
                {
                    // A result of Yes comes either from the user's answer or from there being
                    // nothing to warn about; any other result keeps the dialog open.
                    if (CheckSymbolManagerMainViewType() != DialogResult.Yes)
                        DialogResult = DialogResult.None;
                }
            }
        }
        #region Util methods

        private void SetLibrarySelectedRow(GridView view)
        {
            // A null view or a focused row that is not a DataRowView leaves all state unchanged.
            if (view == null) return;
            DataRowView rowView = view.GetFocusedRow() as DataRowView;
            if (rowView == null) return;
            string key = rowView.Row.ItemArray[0].ToString();
            SetLibraryInformation(key);
        }

        /// <summary>
        /// 라이브러리 컨트롤의 값을 설정한다.
        /// </summary>
        /// <param name="key">부품 고유 ID</param>
        private void SetLibraryInformation(string key)
        {
            if (_dbTable == null)
                return;

            // When the key is not found, the popup text and every detail field are cleared, but
            // cb_selectedLib keeps its entries.
            DataRow row = _dbTable.Rows.Find(key);
            if (row == null) 
            {
                pce_library.Text = "";
                te_partNo.Text = "";
                te_partName.Text = "";
                te_internalNo.Text = "";
                te_manufacturer.Text = "";
                te_cavityNo.Text = "";
                te_rev.Text = "";
            }
            else 
            {
                string refNo = GetReferenceNumber(key);
                // The combo item is added only once per key, so picking the same part twice does
                // not duplicate it.
                if (!ExistLibraryComboBoxItem(key))
                {
                    AddLibraryComboBoxItem(key, refNo);
                }
                pce_library.Text = refNo;
                // IndexOf compares both Key and Value. An item stored earlier with a different
                // reference number would give -1 and clear the selection.
                int index = cb_selectedLib.Items.IndexOf(new KeyValuePair<string, string>(key, refNo));
                cb_selectedLib.SelectedIndex = index;

                te_partNo.Text = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.SerialNo);
                te_partName.Text = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.PartNo);
                te_internalNo.Text = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.CustomerNo);
                te_manufacturer.Text = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Manufacturer);
                // The cavity count is read as an int and shown as text.
                te_cavityNo.Text = MemCachedPartLib.CellValue<int>(_dbTable, row, CommonCol.CavityCount).ToString();
                te_rev.Text = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Rev);
            }
        }

        /// <summary>
        /// Falls back from SerialNo to PartNo to CustomerNo. For example, an empty SerialNo with
        /// PartNo "P-10" gives "P-10". Returns "" when there is no table or the key is absent.
        /// </summary>
        private string GetReferenceNumber(string key)
        {
            string refNo = "";
            if (_dbTable == null) return refNo;

            DataRow row = _dbTable.Rows.Find(key);
            if (row == null) return refNo;

            refNo = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.SerialNo);
            string refNo2 = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.PartNo);
            string refNo3 = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.CustomerNo);

            if (string.IsNullOrEmpty(refNo))
                refNo = refNo2; 
            if (string.IsNullOrEmpty(refNo))
                refNo = refNo3;
            return refNo;
        }

        private bool ExistLibraryComboBoxItem(string key)
        {
            ComboBox.ObjectCollection items = cb_selectedLib.Items;
            foreach (var item in items)
            {
                KeyValuePair<string, string> item2 = (KeyValuePair<string, string>)item;
                // Matches on the key only, unlike the IndexOf lookup in SetLibraryInformation.
                if (item2.Key.Equals(key)) return true;
            }
            return false;
        }

        private void AddLibraryComboBoxItem(string key, string value)
        {
            KeyValuePair<string, string> item = new KeyValuePair<string,string>(key, value);
            cb_selectedLib.Items.Add(item);
        }

        /// <summary>
        /// Returns Yes when nothing needs a warning. Otherwise it lists each stored main symbol
        /// linked to the chosen parts for the selected view type and returns the user's Yes or No
        /// answer.
        /// </summary>
        private DialogResult CheckSymbolManagerMainViewType()
        {
            Dictionary<string, string> selectedIds = GetLibraryIds;
            SymbolViewType selectedType = GetViewType;
            Dictionary<string, int> ids = new Dictionary<string, int>();

            // Symbol을 수정하는 건지 구분하기 위해
            // 기존 설계에서 추가된 라이브러리는 Main View를 제외하지 않는다.
            foreach (string curId in selectedIds.Keys)
            {
                // 최초 설계시(_orgSymDoc == null) 또는 Main View 설계시 다른 라이브러리를 추가한 경우 필터
                if (_orgSymDoc != null && _orgSymDoc.ViewType.Equals(selectedType)
                    && _orgSymDoc.LibraryIds.ContainsKey(curId)) 
                {
                    continue;
                }
                
                // Used as a set; the value 0 carries no meaning.
                if (!ids.ContainsKey(curId))
                    ids.Add(curId, 0);
            }

            // The database name is built from the configured domain and the SymbolEditor app name.
            // One SymbolManager is fetched per library id, and a null or empty result returns Yes.
            Dictionary<string, SymbolManager> symManMap = NetObjGetter.FindDocuments<SymbolManager>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.SymbolAndLibraryPair, ids.Keys);
            if (symManMap == null || symManMap.Count == 0)
                return DialogResult.Yes;

            Dictionary<string, int> symIds = new Dictionary<string, int>();
            foreach (var item in symManMap)
            {
                // Managers with no main symbol for this view type are skipped. Duplicate symbol
                // ids collapse into one lookup.
                bool isEmptySymId = item.Value.IsEmptyMainSymbolId(selectedType);
                if (isEmptySymId)
                    continue;

                string symId = item.Value.GetMainSymbolId(selectedType);
                if (!symIds.ContainsKey(symId))
                    symIds.Add(symId, 0);
            }

            Dictionary<string, SymbolDocument> symMap = NetObjGetter.FindDocuments<SymbolDocument>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.SymbolDocument, symIds.Keys);
            if (symMap == null || symMap.Count == 0)
                return DialogResult.Yes;

            // Builds one line per found symbol, with its name and the selected view type, followed
            // by two confirmation lines.
            string symsStr = "";
            Localization.MenuLocalizer localizer = Localization.LocalizerUtil.GetMenuLocalizer();
            foreach (var item in symMap)
            {
                SymbolDocument sym = item.Value;
                
                // Please check if the start symbol name is [{Name}] and the viewtype is [{ViewType}].
                string symText = localizer.GetCaption(MenuStrings.MESSAGE_SYM_START_CHECK_1) + ": "
                    + sym.Name + " / " + localizer.GetCaption(MenuStrings.MESSAGE_SYM_START_CHECK_2) + ": "
                    + selectedType + "\r\n";
                symsStr += symText;
            }
            symsStr += localizer.GetCaption(MenuStrings.MESSAGE_EDIT_CONFRIM_1) + "\r\n"
                + localizer.GetCaption(MenuStrings.MESSAGE_EDIT_CONFRIM_2);
            return XtraMessageBox.Show(symsStr, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        #endregion

        public string GetDesignName
        {
            get
            {
                // Returns the raw text with no trimming; btn_ok_Click is what rejects empty or
                // invalid names.
                return te_name.Text;
            }
        }

        public Dictionary<string, string> GetLibraryIds
        {
            get
            {
                // Collects distinct, non-empty keys in combo order, mapping each key to itself.
                ComboBox.ObjectCollection items = cb_selectedLib.Items;
                Dictionary<string, string> ids = new Dictionary<string, string>();
                foreach (var item in items)
                {
                    KeyValuePair<string, string> kv = (KeyValuePair<string, string>)item;
                    if (string.IsNullOrEmpty(kv.Key))
                        continue;
                    if (ids.ContainsKey(kv.Key)) continue;
                    ids.Add(kv.Key, kv.Key);
                }
                return ids;
            }
        }
        
        public CircuitSheet GetSheet
        {
            get
            {
                // Starts from the original document's sheet when editing, or a new sheet
                // otherwise, then writes the same step to X and Y. For example, text "5" gives
                // steps of 5 and 5, and empty text falls back to 2.
                CircuitSheet sheet = new CircuitSheet();
                if (_orgSymDoc != null)
                    sheet = _orgSymDoc.Sheet;

                int grid = 2;
                if (!string.IsNullOrEmpty(seGridStep.Text))
                    grid = Convert.ToInt32(seGridStep.Text);

                sheet.GridStepX = grid;
                sheet.GridStepY = grid;
                return sheet;
            }
        }

        public System.Drawing.Size GetViewSize
        {
            get
            {
                // Width comes from the landscape field and height from the portrait field; an
                // empty field gives 0.
                int landscape = 0;
                if (!string.IsNullOrEmpty(teLandscape.Text))
                    landscape = Convert.ToInt32(teLandscape.Text);

                int portrait = 0;
                if (!string.IsNullOrEmpty(tePortrait.Text))
                    portrait = Convert.ToInt32(tePortrait.Text);

                return new System.Drawing.Size(landscape, portrait);
            }
        }

        public SymbolType GetCategory
        {
            get
            {
                // Casts the current selection back to SymbolType.
                return (SymbolType) cb_cetegory.SelectedItem;
            }
        }

        public SymbolViewType GetViewType
        {
            get
            {
                // Casts the current selection back to SymbolViewType.
                return (SymbolViewType) cb_viewType.SelectedItem;
            }
        }

        /// <summary>
        /// 기존 symbol document 정보를 셋팅한다.
        /// </summary>
        /// <param name="symdoc">symbol document</param>
        public void Edit(CircuitDesignPackage.Document.SymbolDocument symdoc)
        {
            // Must be called after the constructor; a null document leaves the defaults from Init
            // in place.
            if (symdoc == null)
                return;
            _orgSymDoc = symdoc;
            
            string name = _orgSymDoc.Name;
            Dictionary<string, string>.KeyCollection libraryIds = _orgSymDoc.LibraryIds.Keys;
            SymbolType category = _orgSymDoc.Category;
            System.Drawing.Size viewSize = _orgSymDoc.ViewSize;
            SymbolViewType viewType = _orgSymDoc.ViewType;
            // Only GridStepX is read, since GetSheet always writes X and Y equal.
            double gridStep = symdoc.Sheet.GridStepX;

            if (!string.IsNullOrEmpty(name))
                te_name.Text = name;

            // Every linked library is added to the combo box, but only the last id in key order
            // fills the detail fields.
            foreach (string libId in libraryIds)
            {
                string refNo = GetReferenceNumber(libId);
                if (!ExistLibraryComboBoxItem(libId))
                {
                    AddLibraryComboBoxItem(libId, refNo);
                }
            }
            if (libraryIds.Count() != 0)
            {
                string lastLibId = libraryIds.Last<string>();
                if (!string.IsNullOrEmpty(lastLibId))
                    SetLibraryInformation(lastLibId);
            }

            // Width goes to the landscape field and height to the portrait field, matching how
            // GetViewSize reads them back.
            teLandscape.Text = viewSize.Width.ToString();
            tePortrait.Text = viewSize.Height.ToString();
            cb_cetegory.SelectedItem = category;
            cb_viewType.SelectedItem = viewType;

            seGridStep.Text = gridStep.ToString();
        }

        
    }
}
