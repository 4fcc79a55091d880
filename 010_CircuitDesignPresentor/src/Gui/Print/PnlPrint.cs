/*
 * A WinForms user control that shows a live print preview of CAD controls, prints them, and lets
 * the user page through the preview. Refresh builds a PrintApp around the app and CAD control
 * list, loads the settings saved under "PrintSet", hooks BeginPrint and PrintPage on its document,
 * and binds that document to the embedded preview control. PrintPage renders one page per call
 * through a viewport controller and a draw step, using PrintApp.CurrentPage as the page counter.
 * Every handler reads the shared _printApp, which is null until Refresh runs.
 */
#region using
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Drawing.Printing;

using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage.Document;
#endregion

namespace CircuitDesignPresentor.Gui.Print
{
    /// <summary>
    /// For Printing
    /// </summary>
    [System.ComponentModel.Localizable(true)]
    public class PnlPrint : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_previousPlot;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_pageCopies;
        private DevExpress.XtraEditors.SimpleButton simpleButton_print;
        private System.Windows.Forms.PrintPreviewControl myPrintPreviewControl;
        private DevExpress.XtraEditors.LabelControl labelControl_pageCount;
        private DevExpress.XtraEditors.SimpleButton simpleButton_preview;
        private DevExpress.XtraEditors.SimpleButton simpleButton_plus;
        private DevExpress.XtraEditors.SimpleButton simpleButton_minus;

        #region private variables
        /// <summary>
        /// Current print job state, replaced on every Refresh and passed to the settings panel,
        /// page handlers and settings load/save helpers.
        /// </summary>
        private PrintApp _printApp = null; 
        #endregion

        /// <summary>
        /// any components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPrint));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.simpleButton_previousPlot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_print = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit_pageCopies = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.myPrintPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.labelControl_pageCount = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_preview = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_plus = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_minus = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.simpleButton_previousPlot);
            this.splitContainer1.Panel1.Controls.Add(this.simpleButton_print);
            this.splitContainer1.Panel1.Controls.Add(this.spinEdit_pageCopies);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // simpleButton_previousPlot
            // 
            resources.ApplyResources(this.simpleButton_previousPlot, "simpleButton_previousPlot");
            this.simpleButton_previousPlot.Name = "simpleButton_previousPlot";
            this.simpleButton_previousPlot.Click += new System.EventHandler(this.simpleButton_previousPlot_Click);
            // 
            // simpleButton_print
            // 
            resources.ApplyResources(this.simpleButton_print, "simpleButton_print");
            this.simpleButton_print.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_print.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_print.Image")));
            this.simpleButton_print.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton_print.Name = "simpleButton_print";
            this.simpleButton_print.Click += new System.EventHandler(this.simpleButton_print_Click);
            // 
            // spinEdit_pageCopies
            // 
            resources.ApplyResources(this.spinEdit_pageCopies, "spinEdit_pageCopies");
            this.spinEdit_pageCopies.Name = "spinEdit_pageCopies";
            this.spinEdit_pageCopies.Properties.AccessibleDescription = resources.GetString("spinEdit_pageCopies.Properties.AccessibleDescription");
            this.spinEdit_pageCopies.Properties.AccessibleName = resources.GetString("spinEdit_pageCopies.Properties.AccessibleName");
            this.spinEdit_pageCopies.Properties.AutoHeight = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.AutoHeight")));
            this.spinEdit_pageCopies.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.spinEdit_pageCopies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_pageCopies.Properties.Buttons"))))});
            this.spinEdit_pageCopies.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.AutoComplete")));
            this.spinEdit_pageCopies.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.BeepOnError")));
            this.spinEdit_pageCopies.Properties.Mask.EditMask = resources.GetString("spinEdit_pageCopies.Properties.Mask.EditMask");
            this.spinEdit_pageCopies.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.IgnoreMaskBlank")));
            this.spinEdit_pageCopies.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.MaskType")));
            this.spinEdit_pageCopies.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.PlaceHolder")));
            this.spinEdit_pageCopies.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.SaveLiteral")));
            this.spinEdit_pageCopies.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.ShowPlaceHolders")));
            this.spinEdit_pageCopies.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_pageCopies.Properties.NullValuePrompt = resources.GetString("spinEdit_pageCopies.Properties.NullValuePrompt");
            this.spinEdit_pageCopies.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEdit_pageCopies.Properties.NullValuePromptShowForEmptyValue")));
            this.spinEdit_pageCopies.EditValueChanged += new System.EventHandler(this.spinEdit_pageCopies_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // myPrintPreviewControl
            // 
            resources.ApplyResources(this.myPrintPreviewControl, "myPrintPreviewControl");
            this.myPrintPreviewControl.Name = "myPrintPreviewControl";
            // 
            // labelControl_pageCount
            // 
            resources.ApplyResources(this.labelControl_pageCount, "labelControl_pageCount");
            this.labelControl_pageCount.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl_pageCount.Appearance.DisabledImage")));
            this.labelControl_pageCount.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_pageCount.Appearance.Font")));
            this.labelControl_pageCount.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl_pageCount.Appearance.FontSizeDelta")));
            this.labelControl_pageCount.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl_pageCount.Appearance.FontStyleDelta")));
            this.labelControl_pageCount.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl_pageCount.Appearance.ForeColor")));
            this.labelControl_pageCount.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl_pageCount.Appearance.GradientMode")));
            this.labelControl_pageCount.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl_pageCount.Appearance.HoverImage")));
            this.labelControl_pageCount.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl_pageCount.Appearance.Image")));
            this.labelControl_pageCount.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl_pageCount.Appearance.PressedImage")));
            this.labelControl_pageCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl_pageCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl_pageCount.Name = "labelControl_pageCount";
            // 
            // simpleButton_preview
            // 
            resources.ApplyResources(this.simpleButton_preview, "simpleButton_preview");
            this.simpleButton_preview.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_preview.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_preview.Image")));
            this.simpleButton_preview.Name = "simpleButton_preview";
            this.simpleButton_preview.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_preview.Click += new System.EventHandler(this.simpleButton_preview_Click);
            // 
            // simpleButton_plus
            // 
            resources.ApplyResources(this.simpleButton_plus, "simpleButton_plus");
            this.simpleButton_plus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_plus.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_plus.Image")));
            this.simpleButton_plus.Name = "simpleButton_plus";
            this.simpleButton_plus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_plus.Click += new System.EventHandler(this.simpleButton_plus_Click);
            // 
            // simpleButton_minus
            // 
            resources.ApplyResources(this.simpleButton_minus, "simpleButton_minus");
            this.simpleButton_minus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_minus.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_minus.Image")));
            this.simpleButton_minus.Name = "simpleButton_minus";
            this.simpleButton_minus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_minus.Click += new System.EventHandler(this.simpleButton_minus_Click);
            // 
            // PnlPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl_pageCount);
            this.Controls.Add(this.simpleButton_preview);
            this.Controls.Add(this.simpleButton_plus);
            this.Controls.Add(this.simpleButton_minus);
            this.Controls.Add(this.myPrintPreviewControl);
            this.Controls.Add(this.splitContainer1);
            this.Name = "PnlPrint";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="app">Document.IApp</param>
        /// <param name="cadConList">cadConList List</param>
        public PnlPrint(IApp app, List<ZenbeNex.CadControl> cadConList)
            : this()
        {
            // The chained parameterless constructor runs InitializeComponent first, so the preview
            // control and labels exist before Refresh uses them.
            Refresh(app, cadConList);
        }

        /// <summary>
        /// Leaves _printApp null, so Refresh must be called before any button or print event fires.
        /// </summary>
        public PnlPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Print의 BackStage 보여지는 화면을 재작성합니다.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="cadConList"></param>
        /// <param name="printIdx"></param>
        public void Refresh(IApp app, List<CadControl> cadConList, int printIdx = -1)
        {
            _printApp = new PrintApp(app, cadConList, myPrintPreviewControl, printIdx);
            // When the job cannot print, this returns before the handlers are attached and before
            // the preview document and page label are updated.
            if (!_printApp.CanPrint) return;

            // Restores settings from the same "PrintSet" key that the print button saves to after
            // a successful Print call.
            Etc.PrintCustomSettingUtil.LoadCustomSettings(_printApp, "PrintSet");

            // Without these subscriptions the document would produce empty pages, since all
            // drawing happens in PrintDocument_PrintPage.
            _printApp.Document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument_PrintPage);
            _printApp.Document.BeginPrint += new System.Drawing.Printing.PrintEventHandler(PrintDocument_BeginPrint);

            SettingContainerRefresh();
            
            myPrintPreviewControl.Document = _printApp.Document;
            myPrintPreviewControl.AutoZoom = true;
            myPrintPreviewControl.UseAntiAlias = true;
            myPrintPreviewControl.BackColor = Color.White;
            // StartPage is zero-based, so 0 matches the "1 / MaxPage" label set just below.
            myPrintPreviewControl.StartPage = 0;
            
            labelControl_pageCount.Text = "1" + " / " + _printApp.MaxPage.ToString();
            labelControl_pageCount.BackColor = Color.White;
            simpleButton_minus.Appearance.BackColor = Color.White;     
            simpleButton_plus.Appearance.BackColor = Color.White;
            simpleButton_preview.Appearance.BackColor = Color.White;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinEdit_pageCopies.Properties).Mask.EditMask = "f0";
            // The copy count is kept between 1 and 99999 with an integer-only mask.
            this.spinEdit_pageCopies.Properties.MinValue = 1;
            this.spinEdit_pageCopies.Properties.MaxValue = 99999;
            this.spinEdit_pageCopies.Value = 1;
        }

        /// <summary>
        /// GridbasePrintSettings container를 새로 고칩니다. 
        /// </summary>
        public void SettingContainerRefresh()
        {
            // This instance is created each call partly to read its Name; if a panel with that
            // name already exists, the existing one is re-initialised with the current PrintApp
            // and this one is discarded.
            GridbasePrintSettings settings = new GridbasePrintSettings();

            if (!splitContainer1.Panel2.Controls.ContainsKey(settings.Name))
            {
                splitContainer1.Panel2.Controls.Add(settings);
                settings.Init(_printApp);
            }
            else
            {
                
                GridbasePrintSettings obj = splitContainer1.Panel2.Controls[settings.Name] as GridbasePrintSettings;
                obj.Init(_printApp);
            }
        }

        /// <summary>
        /// Page layout의 Preview 이미지를 Refresh 시킵니다. 
        /// </summary>
        public void PreviewRefresh()
        {
            // Forces the preview control to regenerate its pages, which runs BeginPrint and
            // PrintPage again.
            myPrintPreviewControl.InvalidatePreview();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // PreviewMode later changes how PrintPage computes the real margin bounds.
            _printApp.PreviewMode = e.PrintAction == System.Drawing.Printing.PrintAction.PrintToPreview;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // print graphics
            _printApp.Graphics = Tool.PrintPageHelper.GetGraphics(e);
            if (!_printApp.CanPrint) return;
            CadControl cadControl = _printApp.GetCadContorl(_printApp.ActiveCadIdx);
            // The original page unit is saved and switched to pixels so that the bounds and
            // drawing use pixel coordinates. It is restored after drawing for any later code that
            // uses the same Graphics.
            GraphicsUnit unit = _printApp.Graphics.PageUnit;
            _printApp.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            _printApp.RealMarginBounds = Tool.PrintPageHelper.GetRealMarginBoundsToPixel(e, _printApp.PreviewMode);
            _printApp.PageBounds = Tool.PrintPageHelper.GetPageBoundsToPixel(e);

            // view port
            Tool.ViewPortController vpController = new Tool.ViewPortController(_printApp, cadControl);
            ZenbeNex.View.ViewHandler vpView = vpController.Run();

            // draw
            Tool.DrawObjects draw = new Tool.DrawObjects(_printApp, cadControl, vpView);
            draw.Do();
            _printApp.Graphics.PageUnit = unit;

            // set next hasMorePage
            e.HasMorePages = _printApp.CurrentPage < _printApp.MaxPage ;
            if (e.HasMorePages) _printApp.CurrentPage += 1; else _printApp.CurrentPage = 1;
        }

        private void spinEdit_pageCopies_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.SpinEdit spinEdit = sender as DevExpress.XtraEditors.SpinEdit;
            // Clamps the decimal value to short range before casting; 40000 becomes 32767, and 0
            // or a negative value falls back to 1 copy.
            short copy = (short)Math.Min(spinEdit.Value, short.MaxValue);
            if (copy > 0)
                _printApp.Copies = copy;
            else
                _printApp.Copies = 1;
        }

        private void simpleButton_previousPlot_Click(object sender, EventArgs e)
        {
            // Re-applies the last saved "PrintSet" settings and refreshes the settings panel; the
            // preview itself is not invalidated here.
            Etc.PrintCustomSettingUtil.LoadCustomSettings(_printApp, "PrintSet");
            SettingContainerRefresh();
        }

        private void simpleButton_print_Click(object sender, EventArgs e)
        {
            if (_printApp.Document == null)
                return;
            // Clears preview mode and resets the page counter so real printing uses printer
            // margins and starts at page 1.
            _printApp.PreviewMode = false;
            _printApp.CurrentPage = 1;

            _printApp.Document.Print();
            
            // Settings are saved only after Print returns, then the backstage view is hidden.
            Etc.PrintCustomSettingUtil.SaveCustomSettings(_printApp, "PrintSet");
            _printApp.HideBackStage();
        }

        private void FrmPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves under "CustomSet", a different key from "PrintSet", then replaces the job with
            // an empty PrintApp.
            Etc.PrintCustomSettingUtil.SaveCustomSettings(_printApp, "CustomSet");
            _printApp = new PrintApp();
        }

        private void simpleButton_minus_Click(object sender, EventArgs e)
        {
            // The minus button wraps backwards: with MaxPage 3 and StartPage 0, the preview jumps
            // to index 2, otherwise it steps back one page.
            int pageIdx = _printApp.MaxPage - 1;
            int start = 0;
            if (myPrintPreviewControl.StartPage == start)
                myPrintPreviewControl.StartPage = pageIdx;
            else
                myPrintPreviewControl.StartPage -= 1;

            SetPageCountView();
        }

        private void simpleButton_plus_Click(object sender, EventArgs e)
        {
            // The plus button wraps forwards: at the last index MaxPage - 1 the preview returns to
            // index 0.
            int pageIdx = _printApp.MaxPage - 1;
            int start = 0;
            if (myPrintPreviewControl.StartPage == pageIdx)
                myPrintPreviewControl.StartPage = start;
            else
                myPrintPreviewControl.StartPage += 1;

            SetPageCountView();
        }

        private void simpleButton_preview_Click(object sender, EventArgs e)
        {
            // PrintPage counts pages through CurrentPage, so it is reset here so the dialog's
            // rendering starts at page 1.
            _printApp.CurrentPage = 1;
            PrintPreviewDialog dialog = new PrintPreviewDialog()
            {
                Document = _printApp.Document,
                UseAntiAlias = true,
                ShowInTaskbar = true,
                PrintPreviewControl = { Zoom = 1.0 },
                WindowState = System.Windows.Forms.FormWindowState.Maximized
            };

            // The dialog result is not acted on.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
            }
        }

        private void SetPageCountView()
        {
            // Converts the zero-based StartPage to the one-based number shown in the "page / max"
            // label.
            int page = myPrintPreviewControl.StartPage + 1;
            int maxPage = _printApp.MaxPage;
            labelControl_pageCount.Text = page.ToString() + " / " + maxPage.ToString();
        }
    }
}
