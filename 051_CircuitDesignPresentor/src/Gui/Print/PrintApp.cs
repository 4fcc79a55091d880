/*
 * Holds the state of one print job: the CAD controls to print, one per page, and the PrintDocument
 * that carries printer, paper, copies and orientation. It also holds the layout options and the
 * per-page Graphics and pixel bounds that PnlPrint's PrintPage handler sets. The parameterless
 * constructor sets defaults: 25 margins on each side, portrait, 100 percent scale, centred
 * position and SelectAll camera mode. The full constructor then sets MaxPage to the number of
 * controls and fills the printer and paper-size maps. CurrentPage is 1-based, and ActiveCadIdx and
 * CanPrint are derived from it. The unit helpers read DPI from the current Graphics and return
 * fixed fallbacks when none is set.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Gui.Print.Tool;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;

using CircuitDesignPresentor.Gui.Print.Etc;
using System;

namespace CircuitDesignPresentor.Gui.Print
{
    public class PrintApp
    {
        public IApp App = null;

        public List<CadControl> CadControls { get; set; }
        public ProjectSetting Setting { get; set; }


        /// <summary>
        /// Assigned by the print-page handler for each page; until then it is null, and the
        /// conversion helpers return their fallback values.
        /// </summary>
        public Graphics Graphics { get; set; }

        /// <summary>
        /// -1 인 경우 클래식 모드, 0,1,2처음~마지막탭까지는 리본 모드
        /// </summary>
        public int PrintTabIndex { get; set; }
        public PrintPreviewControl PreviewCtrl { get; set; }

        public PrintDocument Document { get; set; }
        public Dictionary<string, string> DriverMap { get; set; }
        public Dictionary<string, PaperSize> CustomPaperSizeMap { get; set; }
        public Dictionary<string, PaperSize> PaperSizeMap { get; set; }

        public float Thickness { get; set; }
        public decimal ScalePercentage { get; set; }

        public bool IsRealSize { get; set; }

        public bool PreviewMode { get; set; }
        public int CurrentPage { get; set; }
        /// <summary>
        /// For Print Preview
        /// </summary>
        public int MaxPage { get; set; }
        /// <summary>
        /// Both rectangles are in device pixels and are recomputed for every printed or previewed
        /// page.
        /// </summary>
        public RectangleF RealMarginBounds { get; set; }
        public RectangleF PageBounds { get; set; }
        public string CameraMode { get; set; }
        public PageColor ColorMode { get; set; }
        public FitVerticalPosition VerticalPosition { get; set; }
        public FitHorizontalPosition HorizontalPosition { get; set; }
        /// <summary>
        /// Caches the last non-null camera area that CameraMinMax found, so later calls can fall
        /// back to it.
        /// </summary>
        public IMinMaxBox DocumentArea { get; set; }


        /// <summary>
        /// Chaining to this() creates the PrintDocument and the empty maps before the two Init
        /// methods fill them. cadConList must not be null, because its Count sets MaxPage.
        /// </summary>
        public PrintApp(IApp app, List<CadControl> cadConList, PrintPreviewControl previewCtrl, int printIdx = -1, ProjectSetting setting = null) : this()
        {
            App = app;
            CadControls = cadConList;
            PreviewCtrl = previewCtrl;
            MaxPage = CadControls.Count();
            PrintTabIndex = printIdx;
            Setting = setting;

            InitPrintDrivers();
            InitPrintPaperSizes();
        }

        public PrintApp()
        {
            CadControls = new List<CadControl>();
            Graphics = null;
            Document = new PrintDocument();
            Document.DocumentName = "PrintDocument";
            // PrintDocument margins are in hundredths of an inch, so 25 is a quarter inch. Because
            // OriginAtMargins is false, the drawing origin is the page corner and not the margin
            // corner.
            Document.DefaultPageSettings.Margins = new Margins(25, 25, 25, 25);
            Document.DefaultPageSettings.Landscape = false;

            Document.OriginAtMargins = false;
            DriverMap = new Dictionary<string, string>();
            CustomPaperSizeMap = new Dictionary<string, PaperSize>();
            PaperSizeMap = new Dictionary<string, PaperSize>();
            Thickness = -1;
            ScalePercentage = 100;
            IsRealSize = false;
            PreviewMode = false;
            CurrentPage = 1;
            MaxPage = 1;
            CameraMode = CameraArea.SelectAll.ToString();
            ColorMode = PageColor.Color;
            VerticalPosition = FitVerticalPosition.Center;
            HorizontalPosition = FitHorizontalPosition.Center;
            DocumentArea = null;
        }

        public void InitPrintDrivers()
        {
            // Rebuilds the map from the installed printers, skipping any whose name contains one
            // of the listed substrings. Each name maps to itself, and a repeated name is added
            // only once.
            DriverMap.Clear();
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                string printerName = PrinterSettings.InstalledPrinters[i];
                //PDF, 팩스, OneNote 프린터 제외
                if (printerName.Contains("Microsoft Print to PDF") || printerName.Contains("Hancom PDF") || printerName.Contains("Fax") || printerName.Contains("OneNote for Windows 10"))
                {
                    continue;
                }
                if (!DriverMap.ContainsKey(printerName))
                    DriverMap.Add(printerName, printerName);
            }
        }

        public void InitPrintPaperSizes()
        {
            // Reads the paper sizes of whichever printer Document is set to at call time, keeping
            // the first entry for each paper name.
            PaperSizeMap.Clear();
            foreach (PaperSize paperSize in Document.PrinterSettings.PaperSizes)
            {
                if (!PaperSizeMap.ContainsKey(paperSize.PaperName))
                    PaperSizeMap.Add(paperSize.PaperName, paperSize);
            }
        }

        public CadControl GetCadContorl(int idx)
        {
            // Returns null for a null list or an index at or past the end of the list.
            if (CadControls == null) return null;
            if (idx >= CadControls.Count()) return null;
            return CadControls[idx];
        }

        public int ActiveCadIdx
        {
            get
            {
                // Converts the 1-based page number into a list index, so page 1 prints the control
                // at index 0.
                return CurrentPage - 1;
            }
        }
        public bool CanPrint
        {
            get
            {
                // With MaxPage 2, CurrentPage 3 gives false, and so does an empty list; PnlPrint
                // uses this both to skip setup and to end a print run.
                if (CadControls == null || CadControls.Count == 0) return false;
                if (Document == null) return false;
                if (CurrentPage > MaxPage) return false;
                return true;
            }
        }

        public string PrintName
        {
            set
            {
                // This and the next three properties pass straight through to Document, so the
                // PrintDocument stays the single store for printer, paper, copies and orientation.
                Document.PrinterSettings.PrinterName = value;
            }
            get
            {
                return Document.PrinterSettings.PrinterName;
            }
        }

        public PaperSize PaperSize
        {
            set
            {
                Document.DefaultPageSettings.PaperSize = value;
            }
            get
            {
                return Document.DefaultPageSettings.PaperSize;
            }
        }

        public short Copies
        {
            set
            {
                Document.PrinterSettings.Copies = value;
            }
            get
            {
                return Document.PrinterSettings.Copies;
            }
        }

        public bool Landscape
        {
            set
            {
                Document.DefaultPageSettings.Landscape = value;
            }
            get
            {
                return Document.DefaultPageSettings.Landscape;
            }
        }

        public IMinMaxBox CameraMinMax(CadControl cad)
        {
            IMinMaxBox a = null;
            // In SelectAll mode the whole document area of the CAD control is used. Otherwise the
            // area comes from the control's PrintCameraTool, if that is its current controller. A
            // found area is cached and the view's selection mode is restored. With no area, the
            // previous DocumentArea is returned, which may be null, and the view is left alone.
            if (CameraMode == CameraArea.SelectAll.ToString())
            {
                a = cad.FigureContainer.DocumentArea;
            }
            else
            {
                var ctrl = cad.Controller as PrintCameraTool;
                if (ctrl != null)
                    a = ctrl.MinMaxBox;
            }
            if (a == null)
                return DocumentArea;

            DocumentArea = a;
            cad.View.RestoreSelectionMode();
            return DocumentArea;
        }

        public bool AddCustomPaperSizes(PaperSize ps)
        {
            // Paper sizes are keyed by name; a duplicate name returns false and leaves the
            // existing entry in place.
            if (CustomPaperSizeMap.ContainsKey(ps.PaperName))
                return false;

            CustomPaperSizeMap.Add(ps.PaperName, ps);
            return true;
        }

        public bool RmvCustomPaperSizes(PaperSize ps)
        {
            return RmvCustomPaperSizes(ps.PaperName);
        }

        public bool RmvCustomPaperSizes(string paperName)
        {
            // Returns false when no custom size has that name, so callers can tell whether
            // anything was removed.
            if (!CustomPaperSizeMap.ContainsKey(paperName))
                return false;

            CustomPaperSizeMap.Remove(paperName);
            return true;
        }

        /// <summary>
        /// 상황에 따라서 xpixel을 출력용픽셀로 바꿀지 외부 픽셀로 바꿀지..
        /// </summary>
        public double XPixelToPrintPixel(double x)
        {
            // Scales a value given at 100 per inch to the device DPI; at 600 DPI, x = 50 becomes
            // 300. Without Graphics, x comes back unchanged.
            if (Graphics == null) return x;
            double dpi = Graphics.DpiX;
            return x * dpi / 100;
        }

        public double YPixelToPrintPixel(double y)
        {
            // Same scaling as the X version but with the vertical DPI, so it stays correct on
            // devices whose resolution differs between axes.
            if (Graphics == null) return y;
            double dpi = Graphics.DpiY;
            return y * dpi / 100;
        }

        public float PrintOneMilimeterPixels()
        {
            // Pixels per millimetre is DPI divided by 25.4, so 600 DPI gives about 23.62.
            if (Graphics == null) return 1;
            double dpi = Graphics.DpiX / 25.4;
            return (float)dpi;
        }

        public float PrintOnePixelMilimeters()
        {
            // The inverse of the previous helper, also based on DpiX: at 600 DPI one pixel is
            // about 0.0423 mm.
            if (Graphics == null) return 1;
            double dpi = 25.4 / Graphics.DpiX;
            return (float)dpi;
        }

        public void PreviewRefresh()
        {
            // Does nothing when no preview control was supplied.
            if (PreviewCtrl == null) return;
            PreviewCtrl.InvalidatePreview();
        }

        public void ShowBackStage()
        {
            if (App == null) return;
            // PrintTabIndex -1 means classic mode, which opens the backstage as a whole; any other
            // value activates the backstage tab at that index.
            if (PrintTabIndex == -1)
            {
                App.ShowBackStage();
            }
            else
                App.ActivateBackStageTab(PrintTabIndex);
        }

        public void HideBackStage()
        {
            if (App == null) return;
            App.HideBackStage();
        }

    }
}
