/*
 * Holds the print state for a set of CAD views shown in a print preview: printer and paper choices
 * backed by one PrintDocument, scale, thickness, color and fit options, and a page cursor over the
 * CAD controls. The full constructor first runs the parameterless one, which builds the
 * PrintDocument and sets defaults, and then fills the driver and paper maps. Pages are counted
 * from 1 in CurrentPage, while CadControls is reached from 0 through ActiveCadIdx. CameraMinMax
 * picks the area to print for a control and keeps the last box it found in DocumentArea as a
 * fallback. The unit helpers use the Graphics that callers assign; while it is null they return
 * the input unchanged or 1.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Print.Etc;
using ZenbeNex;
using ZenbeNex.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using CircuitDesignPackage.Setting;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.Print.Tool;

namespace CircuitDesignPresentor.Gui.Print
{
    public class PrintApp
    {
        /// <summary>
        /// 인쇄 기준명령이 있는 컨트롤
        /// </summary>
        public IApp App;

        #region Member
        /// <summary>
        /// 출력 Tab의 CadControls
        /// </summary>
        public List<CadControl> CadControls { get; set; }

        /// <summary>
        /// 현재 도면문서의 Setting 정보
        /// </summary>
        public ProjectSetting Setting { get; set; }

        /// <summary>
        /// 인쇄에 사용되는 Graphics
        /// </summary>
        public Graphics Graphics { get; set; }

        /// <summary>
        /// Print Tool 이 설치된 라이브러리 Tab 인덱스
        /// </summary>
        public int PrintTabIndex { get; set; }

        /// <summary>
        /// 인쇄 미리보기 패널
        /// </summary>
        public PrintPreviewControl PreviewCtrl { get; set; }
        #endregion

        #region Settings Member
        /// <summary>
        /// settings group : Printer
        /// </summary>
        public PrintDocument Document { get; set; }

        /// <summary>
        /// settings group : Printer
        /// driver name list
        /// </summary>
        public Dictionary<string, string> DriverMap { get; set; }

        /// <summary>
        /// settings group : Printer
        /// custom paper name list
        /// </summary>
        public Dictionary<string, PaperSize> CustomPaperSizeMap { get; set; }

        /// <summary>
        /// settings group : Printer
        /// paper name list
        /// </summary>
        public Dictionary<string, PaperSize> PaperSizeMap { get; set; }

        /// <summary>
        /// settings group : Printer
        /// floating point < 0 -> setting from Setting
        /// floating point > 0 -> user setting
        /// </summary>
        public float Thickness { get; set; }

        /// <summary>
        /// settings group : Printer
        /// 0 < P <= 400
        /// default = 100
        /// </summary>
        public decimal ScalePercentage { get; set; }

        /// <summary>
        /// settings group : Printer
        /// </summary>
        public bool IsRealSize { get; set; }

        /// <summary>
        /// settings group : Printer
        /// </summary>
        public bool PreviewMode { get; set; }

        /// <summary>
        /// settings group : Printer
        /// </summary>
        public int CurrentPage { get; set; }


        /// <summary>
        /// settings group : Printer
        /// CadControls.Count 와 비교함
        /// </summary>
        public int MaxPage { get; set; }

        /// <summary>
        /// settings group : Printer
        /// </summary>
        public RectangleF RealMarginBounds { get; set; }

        /// <summary>
        /// settings group : Printer
        /// </summary>
        public RectangleF PageBounds { get; set; }
        #endregion

        #region Settings Member
        /// <summary>
        /// settings group : Camera
        /// </summary>
        public string CameraMode { get; set; }
        #endregion

        #region Settings Member
        /// <summary>
        /// settings group : Color
        /// </summary>
        public PageColor ColorMode { get; set; }
        #endregion

        #region Settings Member
        /// <summary>
        /// settings group : Fit
        /// </summary>
        public FitVerticalPosition VerticalPosition { get; set; }
        #endregion

        #region Settings Member
        /// <summary>
        /// settings group : Fit
        /// </summary>
        public FitHorizontalPosition HorizontalPosition { get; set; }
        #endregion

        #region Document Member
        /// <summary>
        /// Last camera area found by CameraMinMax; it stays null until a box is found, and
        /// CameraMinMax returns it whenever no new box is available.
        /// </summary>
        public IMinMaxBox DocumentArea { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// cadConList must not be null, because its count is read at once to set MaxPage; the
        /// default printIdx of -1 makes ShowBackStage open the backstage without choosing a tab.
        /// </summary>
        public PrintApp(IApp app, List<CadControl> cadConList, PrintPreviewControl previewCtrl, int printIdx = -1, ProjectSetting setting = null)
            : this()
        {
            App = app;
            CadControls = cadConList;
            PreviewCtrl = previewCtrl;
            MaxPage = CadControls.Count();
            PrintTabIndex = printIdx;
            Setting = setting;

            // The paper list is read from the printer that Document has at this moment, so after
            // PrintName changes, InitPrintPaperSizes has to run again for PaperSizeMap to match.
            InitPrintDrivers();
            InitPrintPaperSizes();
        }

        public PrintApp()
        {
            CadControls = new List<CadControl>();
            Graphics = null;

            Document = new PrintDocument();
            Document.DocumentName = "PrintDocument";
            // PageSettings margins are in hundredths of an inch, so 25 on each side is a quarter
            // inch.
            Document.DefaultPageSettings.Margins = new Margins(25, 25, 25, 25);
            Document.DefaultPageSettings.Landscape = false;
            // With OriginAtMargins false, the page graphics origin sits at the printable area
            // rather than inside the margins, so drawing code has to apply margins itself.
            Document.OriginAtMargins = false;

            DriverMap = new Dictionary<string, string>();
            CustomPaperSizeMap = new Dictionary<string, PaperSize>();
            PaperSizeMap = new Dictionary<string, PaperSize>();

            Thickness = -1.0f;
            ScalePercentage = 100;
            IsRealSize = false;
            PreviewMode = false;
            CurrentPage = 1;
            MaxPage = 1;

            // CameraMode is kept as a string, and CameraMinMax compares it against the same
            // ToString text, so any other value means the area comes from the camera tool.
            CameraMode = CameraArea.SelectAll.ToString();
            ColorMode = PageColor.Color;

            VerticalPosition = FitVerticalPosition.Center;
            HorizontalPosition = FitHorizontalPosition.Center;

            DocumentArea = null;
        }
        #endregion

        #region Method
        public void InitPrintDrivers()
        {
            DriverMap.Clear();
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                String item = PrinterSettings.InstalledPrinters[i];
                // Each installed printer name is both key and value; a repeated name is added only
                // once.
                if (!DriverMap.ContainsKey(item)) DriverMap.Add(item, item);
            }
        }

        public void InitPrintPaperSizes()
        {
            PaperSizeMap.Clear();
            foreach (PaperSize pz in Document.PrinterSettings.PaperSizes)
            {
                // When the printer reports several sizes with the same name, the first one is kept
                // and later ones are dropped.
                if (!PaperSizeMap.ContainsKey(pz.PaperName)) PaperSizeMap.Add(pz.PaperName, pz);
            }
        }

        public CadControl GetCadContorl(int idx)
        {
            if (CadControls == null) return null;
            // An index equal to or past the count gives null instead of an exception; with 3
            // controls, index 3 returns null.
            if (!(idx < CadControls.Count())) return null;
            return CadControls[idx];
        }

        public int ActiveCadIdx
        {
            get
            {
                // Turns the 1-based page into a list index, so page 1 maps to CadControls[0].
                return CurrentPage - 1;
            }
        }

        public bool CanPrint
        {
            get
            {
                if (CadControls == null || CadControls.Count == 0) return false;
                if (Document == null) return false;
                // A page past the last control blocks printing; with 3 controls, CurrentPage 4
                // gives false.
                if (CurrentPage > MaxPage) return false;

                return true;
            }
        }

        public String PrintName
        {
            get
            {
                return Document.PrinterSettings.PrinterName;
            }
            set
            {
                Document.PrinterSettings.PrinterName = value;
            }
        }

        public PaperSize PaperSize
        {
            get
            {
                return Document.DefaultPageSettings.PaperSize;
            }
            set
            {
                Document.DefaultPageSettings.PaperSize = value;
            }
        }

        public short Copies
        {
            get
            {
                return Document.PrinterSettings.Copies;
            }
            set
            {
                Document.PrinterSettings.Copies = value;
            }
        }

        public bool Landscape
        {
            get
            {
                return Document.DefaultPageSettings.Landscape;
            }
            set
            {
                Document.DefaultPageSettings.Landscape = value;
            }
        }

        public IMinMaxBox CameraMinMax(CadControl cad)
        {
            IMinMaxBox box = null;
            // SelectAll prints the whole figure area of the control; any other mode takes the box
            // held by the control's PrintCameraTool, if that is its current controller.
            if (CameraMode == CameraArea.SelectAll.ToString())
            {
                box = cad.FigureContainer.DocumentArea;
            }
            else
            {
                // From SelectionMode
                PrintCameraTool tool = cad.Controller as PrintCameraTool;
                if (tool != null)
                    box = tool.MinMaxBox;
            }

            // When no box is found, the earlier area (possibly null) is returned and the view's
            // selection mode is left as it is.
            if (box == null) return DocumentArea;

            DocumentArea = box;
            // Only after a new box is stored does the view go back to selection mode.
            cad.View.RestoreSelectionMode();
            return DocumentArea;
        }

        public bool AddCustomPaperSizes(PaperSize ps)
        {
            // Names are the key, so a second size with an existing name is refused rather than
            // replacing the first.
            if (CustomPaperSizeMap.ContainsKey(ps.PaperName)) return false;
            CustomPaperSizeMap.Add(ps.PaperName, ps);
            return true;
        }

        public bool RmvCustomPaperSizes(PaperSize ps)
        {
            return RmvCustomPaperSizes(ps.PaperName);
        }

        /// <summary>
        /// Returns false when the name is not present, so callers can tell a real removal from a
        /// no-op.
        /// </summary>
        public bool RmvCustomPaperSizes(String paperName)
        {
            if (!CustomPaperSizeMap.ContainsKey(paperName)) return false;
            CustomPaperSizeMap.Remove(paperName);
            return true;
        }

        public double XPixelToPrintPixel(double x)
        {
            if (Graphics == null) return x;
            double xDpi = Graphics.DpiX;
            // Scales by DpiX/100, treating the input as hundredths of an inch; 100 at 600 dpi
            // gives 600 device pixels.
            return x * xDpi / 100.0;
        }

        public double YPixelToPrintPixel(double y)
        {
            if (Graphics == null) return y;
            double yDpi = Graphics.DpiY;
            // Same scaling on the vertical axis with DpiY, so non-square printer resolutions are
            // handled separately.
            return y * yDpi / 100.0;
        }

        public float PrintOneMilimeterPixels()
        {
            if (Graphics == null) return 1.0f;
            double xDpi = Graphics.DpiX;
            // Divides by 25.4 millimetres per inch; at 300 dpi this gives about 11.81 pixels per
            // millimetre.
            double xPpmm = xDpi / 25.4;
            return (float)xPpmm;
        }

        public float PrintOnePixelMilimeters()
        {
            if (Graphics == null) return 1.0f;
            double xDpi = Graphics.DpiX;
            // Inverse of PrintOneMilimeterPixels, also based on DpiX only; at 300 dpi one pixel is
            // about 0.0847 mm.
            double xMmpp = 25.4 / xDpi;
            return (float)xMmpp;
        }

        public void PreviewRefresh()
        {
            if (PreviewCtrl == null) return;
            // InvalidatePreview makes the control build its preview pages again, so changed
            // settings appear after this call.
            PreviewCtrl.InvalidatePreview();
        }

        public void ShowBackStage()
        {
            if (App == null) return;
            // -1 means no print tab index was given, so the backstage opens without choosing a
            // tab; otherwise the stored tab is activated directly.
            if (PrintTabIndex == -1)
            {
                App.ShowBackStage();
            }
            else App.ActivateBackStageTab(PrintTabIndex);
        }

        public void HideBackStage()
        {
            if (App == null) return;
            // Does nothing when no IApp was supplied, as with the parameterless constructor.
            App.HideBackStage();
        }
        #endregion
    }
}
