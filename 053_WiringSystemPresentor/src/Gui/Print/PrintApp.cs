/*
 * Holds the state of one print job over a list of CAD controls: a PrintDocument with its default
 * page settings, the installed printer names, the current printer's paper sizes, a separate map of
 * user-added paper sizes, and print options such as scale, line thickness, color mode and fit
 * position. The list constructor runs the parameterless one first, so Document exists before it is
 * renamed, and then fills the printer and paper maps. CurrentPage is 1-based, and ActiveCadIdx
 * turns it into a 0-based index into CadControls. The pixel and millimetre helpers read Graphics,
 * which the caller assigns; while it is null they return the input value or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;

using ZenbeNex.Kernel;

using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Presentor.Gui.Print.Tool;
using WiringSystem.Presentor.Gui.Print.Etc;

namespace WiringSystem.Presentor.Gui.Print
{
    public class PrintApp
    {
        public string FrmName { get; set; }
        public List<CadControl> CadControls { get; set; }
        public Graphics Graphics { get; set; }
        public PrintDocument Document { get; set; }
        public Dictionary<string, string> DriverMap { get; set; }
        public Dictionary<string, PaperSize> CustomPaperSizeMap { get; set; }
        public Dictionary<string, PaperSize> PaperSizeMap { get; set; }

        /// <summary>
        /// -1 means no override; any other value is treated as millimetres and converted to device
        /// pixels when figures are styled.
        /// </summary>
        public float Thickness { get; set; }
        public decimal ScalePercentage { get; set; }
        public bool IsRealSize { get; set; }
        public bool PreviewMode { get; set; }
        /// <summary>
        /// 나중에 프린트 리스트가 생성되어서 프린트 될때 사용한다.
        /// </summary>
        public int CurrentPage { get; set; }
        public int MaxPage { get; set; }
        public RectangleF RealMarginBounds { get; set; }
        public RectangleF PageBounds { get; set; }
        public string CameraMode { get; set; }
        public PageColor ColorMode { get; set; }
        public FitVerticalPosition VerticalPosition { get; set; }
        public FitHorizontalPosition HorizontalPosition { get; set; }
        public IMinMaxBox DocumentArea { get; set; }

        public PrintApp(string formName, List<CadControl> cadConList)
            : this() {
            FrmName = formName;
            CadControls = cadConList;
            // There is one page per CAD control. With exactly one control the document takes that
            // control's name; otherwise it keeps "PrintDocument".
            MaxPage = CadControls.Count();
            if (MaxPage == 1) {
                string uName = CadControls[0].Name;
                Document.DocumentName = uName;
            }

            InitPrintDrivers();
            InitPrintPaperSizes();
        }
        public PrintApp() {
            CadControls = new List<CadControl>();
            Graphics = null;
            Document = new PrintDocument();
            Document.DocumentName = "PrintDocument";
            // Margins are in hundredths of an inch, so 25 gives a quarter inch on each side.
            Document.DefaultPageSettings.Margins = new Margins(25, 25, 25, 25);
            Document.DefaultPageSettings.Landscape = false;
             Document.OriginAtMargins = false;
            DriverMap = new Dictionary<string, string>();
            CustomPaperSizeMap = new Dictionary<string, PaperSize>();
            PaperSizeMap = new Dictionary<string, PaperSize>();

            // -1 is the sentinel that leaves each figure's own stroke thickness unchanged.
            Thickness = -1;
            ScalePercentage = 100; //100%

            IsRealSize = false;
            PreviewMode = false;
            CurrentPage = 1;
            MaxPage = 1;

            // CameraMode is compared as a string with CameraArea.SelectAll.ToString(). Any other
            // value makes CameraMinMax take its area from a PrintCameraTool.
            CameraMode = CameraArea.SelectAll.ToString();
            ColorMode = PageColor.Color;
            VerticalPosition = FitVerticalPosition.Center;
            HorizontalPosition = FitHorizontalPosition.Center;
        }

        public void InitPrintDrivers() {
            DriverMap.Clear();
            // Printer names serve as both key and value. The ContainsKey check skips duplicate
            // names, so Add never throws.
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++) {
                string printerName = PrinterSettings.InstalledPrinters[i];
                if (!DriverMap.ContainsKey(printerName))
                    DriverMap.Add(printerName, printerName);
            }
        }

        public void InitPrintPaperSizes() {
            PaperSizeMap.Clear();
             // Paper sizes come from the printer currently set on Document. The map does not
             // follow later PrintName changes, so call this again to refresh it. If two sizes
             // share a name, the first one is kept.
             foreach (PaperSize ps in Document.PrinterSettings.PaperSizes) {
                if (!PaperSizeMap.ContainsKey(ps.PaperName))
                    PaperSizeMap.Add(ps.PaperName, ps); 
            }
        }
        
        /// <summary>
        /// Returns null when CadControls is null or the index is at or past its end.
        /// </summary>
        public CadControl GetCadContorl(int idx) {
            if (null == CadControls) return null;
            if (idx >= CadControls.Count()) return null;
            return CadControls[idx];
        }

        /// <summary>
        /// CurrentPage starts at 1, so page 1 maps to CadControls[0].
        /// </summary>
        public int ActiveCadIdx {
            get {
                return CurrentPage-1;
            }
        }
        /// <summary>
        /// For example, with 3 controls pages 1 to 3 are printable and page 4 returns false.
        /// </summary>
        public bool CanPrint {
            get {
                if (CadControls == null || CadControls.Count == 0) return false;
                if (Document == null)   return false;
                if (CurrentPage > MaxPage) return false;
                return true;
            }
        }

        public string PrintName {
            get {
                return Document.PrinterSettings.PrinterName;
            }
            set {
                Document.PrinterSettings.PrinterName = value;
            }
        }

        public PaperSize PaperSize {
            get {
                return Document.DefaultPageSettings.PaperSize;
            }
            set {
                Document.DefaultPageSettings.PaperSize = value;
            }
        }
        public short Copies {
            get {
                return Document.PrinterSettings.Copies;
            }
            set {
                Document.PrinterSettings.Copies = value;
            }
        }
        public bool Landscape {
            get {
                return Document.DefaultPageSettings.Landscape;
            }
            set {
                Document.DefaultPageSettings.Landscape = value;
            }
        }


        /// <summary>
        /// SelectAll uses the whole figure container area; any other mode uses the rectangle held
        /// by the control's PrintCameraTool. A null area yields a zero box and leaves DocumentArea
        /// as it was. A non-null area is also stored in DocumentArea, which the margin masking
        /// reads later.
        /// </summary>
        public IMinMaxBox CameraMinMax(CadControl cad) {
            IMinMaxBox minMax = null;
            if (CameraMode == CameraArea.SelectAll.ToString()) {
                minMax = cad.FigureContainer.DocumentArea;
            }
            else {
                PrintCameraTool camera = cad.Controller as PrintCameraTool;
                if (null != camera) minMax = camera.MinMaxBox;
            }

            if(null == minMax) return new MinMaxBox(0d,0d,0d,0d);
            DocumentArea = minMax;
            return minMax;
        }

        /// <summary>
        /// Returns false when the name already exists, and the earlier entry stays.
        /// </summary>
        public bool AddCustomPaperSizes(PaperSize ps) {
            if (CustomPaperSizeMap.ContainsKey(ps.PaperName)) return false;
            CustomPaperSizeMap.Add(ps.PaperName, ps);
            return true;
        }
        public bool RmvCustomPaperSizes(PaperSize ps) {
            return RmvCustomPaperSizes(ps.PaperName);
        }

        public bool RmvCustomPaperSizes(string paperName) {
            if (!CustomPaperSizeMap.ContainsKey(paperName)) return false;
            CustomPaperSizeMap.Remove(paperName);
            return true;
        }

        /// <summary>
        /// Scales by dpi/100, matching the hundredths-of-an-inch page unit. At 600 dpi, 100 becomes
        /// 600.
        /// </summary>
        public double XPixelToPrintPixel(double x) {
            if (null == Graphics) return x;
           double dpiX = Graphics.DpiX;
           return x * dpiX / 100d ;
        }
        public double YPixelToPrintPixel(double y) {
            if (null == Graphics) return y;
            double dpiY = Graphics.DpiY;
            return y * dpiY / 100d; 
        }

        /// <summary>
        /// DpiX / 25.4 gives device pixels per millimetre; at 600 dpi that is about 23.62. Only the
        /// horizontal DPI is used.
        /// </summary>
        public float PrintOneMilimeterPixels() {
            if (null == Graphics) return 1f;
            double one = Graphics.DpiX / 25.40d;
            return (float)one;
        }

        /// <summary>
        /// This is the inverse: at 600 dpi one pixel is about 0.0423 mm.
        /// </summary>
        public float PrintOnePixelMilimeters() {
            if (null == Graphics) return 1f;
            double one = 25.40d / Graphics.DpiX;
            return (float)one;
        }
        
    }
}
