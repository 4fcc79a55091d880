/*
 * Shows one print page per CAD control in an embedded preview. It builds a PrintApp from the given
 * controls, hooks that app's PrintDocument events and offers page stepping, a copy count, printing
 * and a full-window preview. Refresh must run before any button or spin handler, because every
 * handler reads _printApp, which is null until then. During a print or preview run, PrintPage
 * draws the control at CurrentPage - 1, then advances CurrentPage until MaxPage and resets it to
 * 1. The page position therefore lives in the shared PrintApp. Settings are loaded from and saved
 * under the "PrintSet" key.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Gui.Print.Etc;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace CircuitDesignPresentor.Gui.Print
{
    [Localizable(true)]
    public partial class PnlPrint : UserControl
    {
        private PrintApp _printApp = null;
        private IApp _app = null;
        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent creates the preview
        /// control, label and buttons before Refresh configures them.
        /// </summary>
        public PnlPrint(IApp app, List<CadControl> cadConList) : this()
        {
            _app = app;
            Refresh(app, cadConList);
        }

        public delegate void eventConnect(bool val);
        public event eventConnect printButtonClick = null;

        public PnlPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call replaces _printApp with a new PrintApp, so page position, copies and paper
        /// choices start from defaults before the saved "PrintSet" values are loaded over them.
        /// </summary>
        public void Refresh(IApp app, List<CadControl> cadConList, int printIdx = -1)
        {
            //printIdx = -1 인 경우 : 클래식 모드                     (리본 []/인쇄 없음)
            //printIdx = 0, 1, 2...인 경우 : 리본모드 인쇄   (리본 []/인쇄 있음)
            _printApp = new PrintApp(app, cadConList, myPrintPreviewControl, printIdx);

            // With an empty CAD list or a page past MaxPage, the method stops here and leaves the
            // preview unbound and the spin edit unconfigured.
            if (_printApp.CanPrint == false) return;

            PrintCustomSettingUtil.LoadCustomSettings(_printApp, "PrintSet");

            // The handlers are attached before the document is given to the preview control,
            // because the preview builds its pages by running this document's print cycle.
            _printApp.Document.PrintPage += PrintDocument_PrintPage;
            _printApp.Document.BeginPrint += PrintDocument_BeginPrint;

            SettingContainerRefresh();
            myPrintPreviewControl.Document = _printApp.Document;
            myPrintPreviewControl.AutoZoom = true;
            myPrintPreviewControl.UseAntiAlias = true;
            myPrintPreviewControl.BackColor = Color.White;
            myPrintPreviewControl.StartPage = 0;

            // The preview starts at StartPage 0, so the label starts at page 1; with three CAD
            // controls it reads "1 / 3".
            labelControl_pageCount.Text = "1" + " / " + _printApp.MaxPage;
            labelControl_pageCount.BackColor = Color.White;
            simpleButton_minus.Appearance.BackColor = Color.White;
            simpleButton_plus.Appearance.BackColor = Color.White;
            simpleButton_preview.Appearance.BackColor = Color.White;

            // The editor allows whole numbers from 1 to 99999, but the change handler caps the
            // stored copy count at short.MaxValue.
            spinEdit_pageCopies.Properties.Mask.EditMask = "f0";
            spinEdit_pageCopies.Properties.MinValue = 1;
            spinEdit_pageCopies.Properties.MaxValue = 99999;
            spinEdit_pageCopies.Value = 1;
        }

        /// <summary>
        /// A new GridbasePrintSettings is created only to learn its Name. If Panel2 already holds a
        /// control with that name, the existing one is re-initialised with the current PrintApp and
        /// the new instance is dropped, so repeated refreshes never stack settings panels.
        /// </summary>
        public void SettingContainerRefresh()
        {
            GridbasePrintSettings settings = new GridbasePrintSettings();
            if (!splitContainer1.Panel2.Controls.ContainsKey(settings.Name))
            {
                splitContainer1.Panel2.Controls.Add(settings);
                settings.Init(_printApp);
            }
            else
            {
                GridbasePrintSettings c = splitContainer1.Panel2.Controls[settings.Name] as GridbasePrintSettings;
                c.Init(_printApp);
            }
        }

        public void PreviewRefresh()
        {
            // Invalidating makes the preview rerun the document's print cycle, which calls
            // PrintDocument_BeginPrint and PrintDocument_PrintPage again.
            myPrintPreviewControl.InvalidatePreview();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // PrintPage later reads this flag when it computes the margin bounds, so preview and
            // real output can size the printable area differently.
            _printApp.PreviewMode = (e.PrintAction == PrintAction.PrintToPreview);
        }

        /// <summary>
        /// Runs once per page of a print or preview run. The page's Graphics, its pixel page unit
        /// and its bounds are stored on _printApp before the viewport and drawing helpers are built
        /// from it. With MaxPage 3, pages 1 and 2 set HasMorePages and advance CurrentPage. Page 3
        /// ends the run and resets CurrentPage to 1, so the next run starts at the first control.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            //단계별로 설정하는 코드 순서 중요
            //실 출력 Graphics 연결.
            _printApp.Graphics = Tool.PrintPageHelper.GetGraphics(e);
            // When CurrentPage is beyond MaxPage, the method returns with HasMorePages left false,
            // so the run ends after this page.
            if (_printApp.CanPrint == false) return;
            CadControl srcCad = _printApp.GetCadContorl(_printApp.ActiveCadIdx);

            //출력 그래픽스 픽셀 단위로 동작
            GraphicsUnit graphicsUnit = _printApp.Graphics.PageUnit;
            // The original unit is saved just above and restored after drawing, so whoever uses
            // this Graphics next sees the unit it had before.
            _printApp.Graphics.PageUnit = GraphicsUnit.Pixel;

            //출력 가능 영역을 픽셀단위로 전환.
            _printApp.RealMarginBounds = Tool.PrintPageHelper.GetRealMarginBoundsToPixel(e, _printApp.PreviewMode);
            _printApp.PageBounds = Tool.PrintPageHelper.GetPageBoundsToPixel(e);

            // ViewPortController maps the source CAD view onto the page and returns the
            // destination view handler that DrawObjects then renders through.
            Tool.ViewPortController viewPortController = new Tool.ViewPortController(_printApp, srcCad);
            ViewHandler dstVewHndl = viewPortController.Run();

            Tool.DrawObjects drawObjects = new Tool.DrawObjects(_printApp, srcCad, dstVewHndl);
            drawObjects.Do();

            _printApp.Graphics.PageUnit = graphicsUnit;

            e.HasMorePages = _printApp.CurrentPage < _printApp.MaxPage ? true : false;
            if (e.HasMorePages == true) _printApp.CurrentPage += 1;
            else _printApp.CurrentPage = 1;
        }


        private void spinEdit_pageCopies_EditValueChanged(object sender, EventArgs e)
        {
            SpinEdit ss = sender as SpinEdit;
            // Value is a decimal, and Math.Min keeps the cast to short from overflowing; an entry
            // of 50000 becomes 32767 copies. A result of zero or less falls back to 1.
            short copies = (short)Math.Min(ss.Value, short.MaxValue);
            if (copies > 0) _printApp.Copies = copies;
            else _printApp.Copies = 1;
        }

        private void simpleButton_previousPlot_Click(object sender, EventArgs e)
        {
            // Reapplies the last saved "PrintSet" values to the current PrintApp, then
            // re-initialises the settings panel so it shows them.
            PrintCustomSettingUtil.LoadCustomSettings(_printApp, "PrintSet");
            SettingContainerRefresh();
        }

        private void simpleButton_print_Click(object sender, EventArgs e)
        {
            // Clearing PreviewMode and resetting CurrentPage to 1 makes PrintPage start from the
            // first CAD control with real-output margins. The settings are saved and the backstage
            // hidden only after Print returns.
            if (_printApp.Document == null) return;
            _printApp.PreviewMode = false;
            _printApp.CurrentPage = 1;
            _printApp.Document.Print();
            PrintCustomSettingUtil.SaveCustomSettings(_printApp, "PrintSet");
            _printApp.HideBackStage();
        }

        private void FrmPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
            //폼이 종료될때.. 인쇄폼 커스텀.
            PrintCustomSettingUtil.SaveCustomSettings(_printApp, "CustomSet");
            _printApp = new PrintApp();
        }

        private void simpleButton_minus_Click(object sender, EventArgs e)
        {
            // Steps the zero-based StartPage back and wraps at the start; with MaxPage 3, page
            // index 0 goes to 2.
            int maxIndex = _printApp.MaxPage - 1;
            int minIndex = 0;
            if (myPrintPreviewControl.StartPage == minIndex)
                myPrintPreviewControl.StartPage = maxIndex;
            else
                myPrintPreviewControl.StartPage -= 1;
            SetPageCountView();
        }

        private void simpleButton_plus_Click(object sender, EventArgs e)
        {
            int maxIndex = _printApp.MaxPage - 1;
            int minIndex = 0;
            // Steps forward and wraps at the end; with MaxPage 3, page index 2 goes back to 0.
            if (myPrintPreviewControl.StartPage == maxIndex)
                myPrintPreviewControl.StartPage = minIndex;
            else
                myPrintPreviewControl.StartPage += 1;
            SetPageCountView();
        }

        private void simpleButton_preview_Click(object sender, EventArgs e)
        {
            // CurrentPage is reset so the dialog's print cycle begins at the first CAD control. A
            // Zoom of 1 shows the pages at 100 percent in a maximised modal window.
            _printApp.CurrentPage = 1;
            PrintPreviewDialog previewWindow = new PrintPreviewDialog();

            previewWindow.Document = _printApp.Document;
            previewWindow.UseAntiAlias = true;
            previewWindow.ShowInTaskbar = true;
            previewWindow.PrintPreviewControl.Zoom = 1;
            previewWindow.WindowState = FormWindowState.Maximized;

            previewWindow.ShowDialog();
        }

        private void SetPageCountView()
        {
            // StartPage is zero-based, so StartPage 2 with MaxPage 3 shows "3 / 3".
            int curPage = myPrintPreviewControl.StartPage + 1;
            int maxPage = _printApp.MaxPage;
            labelControl_pageCount.Text = curPage + " / " + maxPage;
        }
    }
}
