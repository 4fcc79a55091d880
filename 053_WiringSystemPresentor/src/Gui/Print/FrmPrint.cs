/*
 * Previews and prints the drawings held by a list of CadControl objects, with a PrintApp instance
 * as the state shared by every handler. Begin builds that state, loads the settings saved under
 * "CustomSet", hooks the PrintDocument events and binds the preview control. Each PrintPage call
 * renders one page and advances CurrentPage until MaxPage is reached. Printing saves settings
 * under "PrintSet" and closes the form. Closing saves "CustomSet" settings and restores selection
 * mode on each CadControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using ZenbeNex;
using ZenbeNex.View;

using WiringSystem.Presentor.Gui.Print.Etc;
using WiringSystem.Presentor.Gui.Print.Tool;

namespace WiringSystem.Presentor.Gui.Print
  {
  public partial class FrmPrint : XtraForm
    {
    /// <summary>
    /// Replaced by an empty PrintApp in End, so handlers that run after closing see a fresh
    /// instance.
    /// </summary>
    private PrintApp _printApp;

    public FrmPrint(List<CadControl> cadConList)
      : this()
      {
      Begin(cadConList);
      }

    public FrmPrint()
      {
      InitializeComponent();
      }

    public void Begin(List<CadControl> cadConList)
      {
      // When CanPrint is false, Begin stops here with no document events hooked and nothing bound
      // to the preview, but _printApp is already set for the close handler.
      _printApp = new PrintApp(Name, cadConList);

      if (!_printApp.CanPrint)
        return;

      PrintCustomSettingUtil.LoadCustomSettings(_printApp, "CustomSet");

      TopMost = true;
      WindowState = FormWindowState.Normal;

      _printApp.Document.PrintPage += PrintDocument_PrintPage;
      _printApp.Document.BeginPrint += PrintDocument_BeginPrint;

      PrintSettingRefresh();

      myPrintPreviewControl.Document = _printApp.Document;
      myPrintPreviewControl.AutoZoom = true;
      myPrintPreviewControl.UseAntiAlias = true;
      myPrintPreviewControl.BackColor = Color.White;

      // StartPage is zero-based, while the label shows a one-based page number.
      myPrintPreviewControl.StartPage = 0;

      labelControl_pageCount.Text = "1 / " + _printApp.MaxPage;
      // Reparenting the label and buttons onto the preview control makes them overlay it, and the
      // transparent backgrounds let the page show through.
      labelControl_pageCount.Parent = myPrintPreviewControl;
      labelControl_pageCount.BackColor = Color.Transparent;

      simpleButton_minus.Parent = myPrintPreviewControl;
      simpleButton_minus.Appearance.BackColor = Color.Transparent;

      simpleButton_plus.Parent = myPrintPreviewControl;
      simpleButton_plus.Appearance.BackColor = Color.Transparent;

      simpleButton_preview.Parent = myPrintPreviewControl;
      simpleButton_preview.Appearance.BackColor = Color.Transparent;

      // The spinner accepts 1 to 99999, but the change handler caps the stored copy count at
      // short.MaxValue.
      spinEdit_pageCopies.Properties.Mask.EditMask = "f0";
      spinEdit_pageCopies.Properties.MinValue = 1;
      spinEdit_pageCopies.Properties.MaxValue = 99999;
      spinEdit_pageCopies.Value = 1;
      }

    private void End()
      {
      foreach (CadControl cadControl in _printApp.CadControls)
        {
        cadControl.View.RestoreSelectionMode();
        }

      _printApp = new PrintApp();
      }

    public void PrintSettingRefresh()
      {
      // A new instance is created on every call only to read its Name. It is added on the first
      // call; later calls reinitialize the panel already hosted.
      var settingControl = new GridbasePrintSettings();

      if (!splitContainerControl1.Panel2.Controls.ContainsKey(settingControl.Name))
        {
        splitContainerControl1.Panel2.Controls.Add(settingControl);
        settingControl.Init(_printApp);
        }
      else
        {
        var control = splitContainerControl1.Panel2.Controls[settingControl.Name] as GridbasePrintSettings;

        control.Init(_printApp);
        }
      }
    public void PreviewRefresh()
      {
      myPrintPreviewControl.InvalidatePreview();
      }

    private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
      {
      // Lets margin calculation tell a preview run from a real print.
      _printApp.PreviewMode = e.PrintAction == PrintAction.PrintToPreview;
      }

    private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
      {
      _printApp.Graphics = PrintPageHelper.GetGraphics(e);

      if (!_printApp.CanPrint)
        return;

      CadControl cadControl = _printApp.GetCadContorl(_printApp.ActiveCadIdx);

      // The current unit is saved because page bounds are computed in pixels. It is restored after
      // drawing.
      GraphicsUnit graphicsUnit = _printApp.Graphics.PageUnit;
      _printApp.Graphics.PageUnit = GraphicsUnit.Pixel;

      _printApp.RealMarginBounds = PrintPageHelper.GetRealMarginBoundsToPixel(e, _printApp.PreviewMode);
      _printApp.PageBounds = PrintPageHelper.GetPageBoundsToPixel(e);

      ViewPortController vpController = new ViewPortController(_printApp, cadControl);
      ViewHandler viewHandler = vpController.Run();

      // Returning here leaves HasMorePages at its default of false, which ends the print job.
      if (viewHandler == null)
        return;

      DrawObjects drawObjects = new DrawObjects(_printApp, cadControl, viewHandler);
      drawObjects.Do();

      _printApp.Graphics.PageUnit = graphicsUnit;

      // With MaxPage 3, pages 1 and 2 request another page and increment CurrentPage. Page 3 stops
      // and resets it to 1, so the next run starts from the first page.
      e.HasMorePages = _printApp.CurrentPage < _printApp.MaxPage;

      if (e.HasMorePages)
        _printApp.CurrentPage += 1;
      else
        _printApp.CurrentPage = 1;
      }

    private void spinEdit_pageCopies_EditValueChanged(object sender, EventArgs e)
      {
      SpinEdit spinEdit = sender as SpinEdit;

      // The decimal value is capped, so 50000 becomes 32767. Zero or less falls back to one copy.
      var value = (short)Math.Min(spinEdit.Value, short.MaxValue);
      if (value > 0)
        _printApp.Copies = value;
      else
        _printApp.Copies = 1;
      }

    private void simpleButton_previousPlot_Click(object sender, EventArgs e)
      {
      // Reloads the settings saved by the last print, then rebuilds the settings panel from them.
      PrintCustomSettingUtil.LoadCustomSettings(_printApp, "PrintSet");
      PrintSettingRefresh();
      }

    private void simpleButton_print_Click(object sender, EventArgs e)
      {
      if (_printApp.Document == null)
        return;

      // The page counter is reset because a preview may have left it mid-document.
      _printApp.PreviewMode = false;
      _printApp.CurrentPage = 1;
      _printApp.Document.Print();

      // FormClosed, raised by Close, also saves the same state under "CustomSet".
      PrintCustomSettingUtil.SaveCustomSettings(_printApp, "PrintSet");

      Close();
      }

    private void FrmPrint_FormClosed(object sender, FormClosedEventArgs e)
      {
      PrintCustomSettingUtil.SaveCustomSettings(_printApp, "CustomSet");

      End();
      }

    private void simpleButton_minus_Click(object sender, EventArgs e)
      {
      // Wraps backward. With MaxPage 3 and StartPage 0, StartPage becomes 2 and the label reads "3
      // / 3".
      int lastPage = _printApp.MaxPage - 1;
      int firstPage = 0;

      if (myPrintPreviewControl.StartPage == firstPage)
        myPrintPreviewControl.StartPage = lastPage;
      else
        myPrintPreviewControl.StartPage -= 1;

      SetPageCountView();
      }

    private void simpleButton_plus_Click(object sender, EventArgs e)
      {
      int lastPage = _printApp.MaxPage - 1;
      int firstPage = 0;

      // Wraps forward from the last page back to StartPage 0.
      if (myPrintPreviewControl.StartPage == lastPage)
        myPrintPreviewControl.StartPage = firstPage;
      else
        myPrintPreviewControl.StartPage += 1;

      SetPageCountView();
      }

    private void simpleButton_preview_Click(object sender, EventArgs e)
      {
      // TopMost is cleared so the dialog can appear above this form. It is restored only when the
      // dialog returns Cancel.
      TopMost = false;

      // Restarts rendering at page 1 for the dialog's own print run.
      _printApp.CurrentPage = 1;

      var previewDialog = new PrintPreviewDialog();
      previewDialog.Document = _printApp.Document;
      previewDialog.UseAntiAlias = true;
      previewDialog.ShowInTaskbar = true;
      previewDialog.PrintPreviewControl.Zoom = 1;
      previewDialog.WindowState = FormWindowState.Maximized;

      if (previewDialog.ShowDialog() == DialogResult.Cancel)
        {
        TopMost = true;
        }
      }

    private void SetPageCountView()
      {
      int startPage = myPrintPreviewControl.StartPage + 1;
      int maxPage = _printApp.MaxPage;

      labelControl_pageCount.Text = startPage.ToString() + " / " + maxPage.ToString();
      }


    private void ShowLoadingForm(string description)
      {
      // Shows the wait form over this form, then sets its description text. CloseLoadingForm
      // closes it only when a default manager exists.
      SplashScreenManager.ShowForm(this, typeof(LoadingPanelForm), true, true);
      SplashScreenManager.Default.SetWaitFormDescription(description);
      }

    private void CloseLoadingForm()
      {
      if (SplashScreenManager.Default != null)
        SplashScreenManager.CloseForm();
      }
    }
  }
