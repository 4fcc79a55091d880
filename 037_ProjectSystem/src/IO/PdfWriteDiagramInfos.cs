/*
 * Holds the shared state for writing circuit designs to PDF with iTextSharp: the writer,
 * bookmarks, zoom destinations, go-to links, the designs being written, per-design section data,
 * and page, scale and margin settings. AddSectionRects divides a design's sheet into labelled grid
 * cells, so that SheetSectionName can map the centre of a figure's bounding box to a "row-column"
 * label. A second lookup reads names recorded per schematic id. The color methods return
 * near-black, gray and black when ColorPrint is off; when it is on they return converted, cached
 * colors.
 */
using CircuitDesignPackage.Document;
using iTextSharp.text.pdf;
using System.Collections;
using System.Collections.Generic;
using iTextSharp.text;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using LibManager = System.Collections.Generic.Dictionary<CircuitDesignPackage.Document.BizType, CircuitDesignPresentor.DB.DocumentClassManageModule.ILibraryManager>; (no file declares this type)
using System.Drawing.Drawing2D;
// using CircuitDesignPresentor.DB.DocumentClassManageModule; (no file declares this namespace)
using CircuitDesignPresentor.IO;
using System;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataAccess;
using CommPackage;
using AccessConfigService;
// using AccessConfigService.Adapter; (no file declares this namespace)
// using CircuitDesignPackage.Kernel; (no file declares this namespace)
// using CircuitDesignPresentor.DB.HarnessTableModule; (no file declares this namespace)
// using CircuitDesignPresentor.Net; (no file declares this namespace)
using LocalizationPackage;

namespace ProjectSystem.IO
{
    public class PdfWriteDiagramInfos
    {
        iTextSharp.text.Color _mainColor = new iTextSharp.text.Color(10, 10, 10);
        iTextSharp.text.Color _mainFillColor = iTextSharp.text.Color.GRAY;
        iTextSharp.text.Color _mainTxtColor = iTextSharp.text.Color.BLACK;

        Dictionary<int, iTextSharp.text.Color> _preDefineColors;
        /// <summary>
        /// Cache of PDF colors keyed by ARGB value and filled by PdfColor, so each distinct color
        /// is created once.
        /// </summary>
        Dictionary<int, iTextSharp.text.Color> _colors = new Dictionary<int, iTextSharp.text.Color>();
        /// <summary>
        /// Built on the first LinePatterns call and reused afterwards.
        /// </summary>
        Dictionary<DashStyle, float[]> _linePatterns;

        /// <summary>
        /// Starts on page 0 with scale 1, margins of 5, monochrome output and empty collections.
        /// Diagrams and PdfDocument are not assigned here.
        /// </summary>
        public PdfWriteDiagramInfos(PdfWriter pwi)
        {
            this.Pwi = pwi;
            this.Pzfds = new List<PdfZoomFitDestination>();
            this.Bookmarks = new Dictionary<int, Hashtable>();
            this.Documents = new Dictionary<string, Design>();
            this.PageNumber = 0;
            this.Scale = 1;
            this.MarinX = 5;
            this.MarinY = 5;
            this.UnFilteredSchmIdsPerDocument = new Dictionary<string, Dictionary<string, int>>();
            this.SectionNamesPerDocument = new Dictionary<string, Dictionary<string, string>>();
            this.SectionRectsPerDocument = new Dictionary<string, List<Lemonade.Pair<string, Rectangle2D>>>();
            this.GoToLinks = new List<PdfGoToLink>();
            this.ColorPrint = false;

            _preDefineColors = CreateColorMap();
        }

        public PdfWriter Pwi { get; set; }

        public List<PdfZoomFitDestination> Pzfds { get; set; }

        public Dictionary<int, Hashtable> Bookmarks { get; set; }

        public Dictionary<string, Design> Documents { get; set; }
        public Dictionary<string, ICircuitDesign> Diagrams { get; set; }
        /// <summary>
        /// For each document id, a set of schematic ids kept as dictionary keys;
        /// AddUnFilteredSchmIds adds every id with the value 0.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> UnFilteredSchmIdsPerDocument { get; set; }
        // key -> diagramId, value -> schmId / Section Name
        public Dictionary<string, Dictionary<string, string>> SectionNamesPerDocument { get; set; }
        /// <summary>
        /// For each design id, the labelled section cells built by AddSectionRects, stored row by
        /// row from the top row.
        /// </summary>
        public Dictionary<string, List<Lemonade.Pair<string, Rectangle2D>>> SectionRectsPerDocument { get; set; }

        public List<PdfGoToLink> GoToLinks { get; set; }
        public int PageNumber { get; set; }
        public double Scale { get; set; }
        public double MarinX { get; set; }
        public double MarinY { get; set; }
        public bool ColorPrint { get; set; }

        /// <summary>
        /// Does nothing for a design id already present, so the cells are computed only once per
        /// design.
        /// </summary>
        public void AddSectionRects(Design d)
        {
            if (SectionRectsPerDocument.ContainsKey(d.Id)) return;

            List<Lemonade.Pair<string, Rectangle2D>> rectPairs = new List<Lemonade.Pair<string, Rectangle2D>>();
            
            CircuitSheet sheet = d.Sheet;
            int horiDevd = sheet.HoriSectionNums;
            int vertDevd = sheet.VertSectionNums;

            string horiStart = sheet.HoriStartChar;
            string vertStart = sheet.VertStartChar;

            double width = sheet.Width;
            double height = sheet.Height;

            // When the sheet is marked horizontal-long but is taller than wide, width and height
            // are swapped so the columns run along the long side.
            if (sheet.HorizontalLong && height > width) UsefulUtil.Swap(ref width, ref height);
            // For example, a 400 by 300 sheet with 4 columns and 3 rows gives cells 100 wide and
            // 100 high.
            double horiSectSize = width / horiDevd;
            double vertSectSize = height / vertDevd;

            int horiStartI;
            int vertStartI;
            // A numeric start label counts up as numbers, so a start of "1" with four columns
            // gives 1, 2, 3, 4. Any other start is turned into an integer with ToAscii, counted
            // up, and turned back into text with AsciiToString.
            bool horiStartIsNum = int.TryParse(horiStart, out horiStartI);
            if (!horiStartIsNum) horiStartI = CircuitDesignPresentor.Util.SheetFrameCreator.ToAscii(horiStart);
            bool vertStartIsNum = int.TryParse(vertStart, out vertStartI);
            if (!vertStartIsNum) vertStartI = CircuitDesignPresentor.Util.SheetFrameCreator.ToAscii(vertStart);

            List<string> horiText = new List<string>();
            List<string> vertText = new List<string>();
            for (int i = 0; i < horiDevd; ++i)
            {
                string s = "";
                if (horiStartIsNum) s = horiStartI.ToString();
                else s = CircuitDesignPresentor.Util.SheetFrameCreator.AsciiToString(horiStartI);
                horiText.Add(s);

                horiStartI++;
            }

            for (int i = 0; i < vertDevd; ++i)
            {
                string s = "";
                if (vertStartIsNum) s = vertStartI.ToString();
                else s = CircuitDesignPresentor.Util.SheetFrameCreator.AsciiToString(vertStartI);
                vertText.Add(s);

                vertStartI++;
            }


            double x, y;
            x = 0;
            y = height;
            // Rows run from the top of the sheet (y = height) downward and columns from x = 0 to
            // the right. Each cell's rectangle starts at its lower edge, y - vertSectSize. In the
            // 400 by 300 example, the first cell spans x 0 to 100 and y 200 to 300 and is labelled
            // with the first row text, a dash and the first column text.
            for (int i = 0; i < vertDevd; ++i)
            {
                x = 0;
                for (int j = 0; j < horiDevd; ++j)
                {
                    string s = vertText[i] + "-" + horiText[j];

                    Rectangle2D rect = new Rectangle2D(x, y - vertSectSize, horiSectSize, vertSectSize);
                    rectPairs.Add(new Lemonade.Pair<string, Rectangle2D>(s, rect));

                    x += horiSectSize;
                }
                y -= vertSectSize;
            }

            // With zero rows or columns the loops do not run, and an empty list is stored for the
            // design.
            SectionRectsPerDocument.Add(d.Id, rectPairs);
        }

        /// <summary>
        /// Returns the name recorded for a schematic id, or an empty string when the design or the
        /// id is unknown.
        /// </summary>
        public string SheetSectionName(string diagramId, string schmId)
        {
            if (!SectionNamesPerDocument.ContainsKey(diagramId)) return "";

            Dictionary<string, string> secNames = SectionNamesPerDocument[diagramId];
            if (secNames.ContainsKey(schmId)) return secNames[schmId];
            else return "";
        }

        /// <summary>
        /// Uses only the centre of the bounding box and returns the label of the first cell in list
        /// order that contains it. It returns an empty string when the design has no cells or the
        /// centre lies outside every cell.
        /// </summary>
        public string SheetSectionName(string diagramId, IRectangle2D bndBox)
        {
            if (!SectionRectsPerDocument.ContainsKey(diagramId)) return "";

            double x = bndBox.CenterX;
            double y = bndBox.CenterY;

            List<Lemonade.Pair<string, Rectangle2D>> pairList = SectionRectsPerDocument[diagramId];
            foreach (Lemonade.Pair<string, Rectangle2D> pair in pairList)
            {
                Rectangle2D r = pair.SecondItem;
                if (r.Contains(x, y)) return pair.FirstItem;
            }

            return "";
        }

        /// <summary>
        /// Each array alternates dash and gap lengths. The dictionary is built on first use and the
        /// same instance is returned on every later call. Styles not listed, such as Solid, have no
        /// entry.
        /// </summary>
        public Dictionary<DashStyle, float[]> LinePatterns()
        {
            if (null != _linePatterns) return _linePatterns;

            float f1 = 5;
            float f2 = 2;
            float f3 = 1;

            _linePatterns = new Dictionary<DashStyle, float[]>();
            _linePatterns.Add(DashStyle.Dash, new float[] { f1, f2 });
            _linePatterns.Add(DashStyle.DashDot, new float[] { f1, f2, f2, f2, f2, f2 });
            _linePatterns.Add(DashStyle.DashDotDot, new float[] { f1, f2, f2, f2 });
            _linePatterns.Add(DashStyle.Dot, new float[] { f3, f3 });

            return _linePatterns;
        }

        public iTextSharp.text.Document PdfDocument { get; set; }

        /// <summary>
        /// Creates the set for a new document and adds each id once, so repeated calls merge into
        /// the existing set.
        /// </summary>
        public void AddUnFilteredSchmIds(string documentId, List<string> filterSchmIds)
        {
            if (!UnFilteredSchmIdsPerDocument.ContainsKey(documentId)) UnFilteredSchmIdsPerDocument.Add(documentId, new Dictionary<string, int>());

            Dictionary<string, int> idMap = UnFilteredSchmIdsPerDocument[documentId];
            foreach (string s in filterSchmIds)
			{
			    if(!idMap.ContainsKey(s)) idMap.Add(s, 0);
			}
        }

        /// <summary>
        /// With ColorPrint off, every stroke gets the fixed near-black color; otherwise the
        /// figure's stroke color is converted.
        /// </summary>
        public iTextSharp.text.Color StrokeColor(IFigure f, int entityType)
        {
            if (ColorPrint)
            {
                return ConvertColor(f.StrokeColor, entityType);
            }
            else return _mainColor;
        }

        /// <summary>
        /// Text figures are handled by TextColor first. Under color print, filled figures get their
        /// raw fill color in the FuncBlock module and the converted color elsewhere. Every other
        /// case, including every figure when ColorPrint is off, gets the gray fill.
        /// </summary>
        public iTextSharp.text.Color FillColor(IFigure f, int entityType)
        {
            IText txt = f as IText;
            if(!(null == txt)) return TextColor(f, txt, entityType);

            IFillFigure filledF = f as IFillFigure;
            if (!(null == filledF))
            {
                if (ColorPrint)
                {
                    if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.FuncBlock.ToString())
                        return PdfColor(filledF.FillColor);
                    return ConvertColor(filledF.FillColor, entityType);
                }
            }

            return _mainFillColor;
        }

        /// <summary>
        /// Under color print, the WireTable module darkens converted text colors by a factor of
        /// -0.5. In FuncBlock, a figure's Tag can choose the raw color or white, and any other case
        /// uses the plain converted color. With ColorPrint off, all text is black.
        /// </summary>
        public iTextSharp.text.Color TextColor(IFigure f, IText txt, int entityType)
        {
            if (ColorPrint)
            {
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.WireTable.ToString())
                    return ConvertColor(txt.FillColor, entityType, -0.5f);
                else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.FuncBlock.ToString())
                {
                    if (null != f.Tag)
                    {
                        string s = f.Tag as string;
                        // These tag markers keep the text's own fill color unconverted, and a tag
                        // containing "[BackColorBlack]" forces white. Other tags fall through to
                        // the converted color.
                        if (s.Equals("[StandardColor]") || s.Equals("[ColorBlock]") || s.Equals("[SqText]")
                            || s.Equals("[NmText]"))
                            return PdfColor(txt.FillColor);
                        else if (s.Contains("[BackColorBlack]")) return iTextSharp.text.Color.WHITE;
                    }
                }

                return ConvertColor(txt.FillColor, entityType);
            }
            else return _mainTxtColor;
        }

        /// <summary>
        /// Applies ApplyComplementaryWhite, then changes the brightness by darknessFactor only when
        /// the factor is non-zero and the result is not Black.
        /// </summary>
        private iTextSharp.text.Color ConvertColor(System.Drawing.Color c, int entityType, float darknessFactor = 0)
        {
            System.Drawing.Color r = CircuitDesignPresentor.GraphicsConfig.CircuitDrawingColors.ApplyComplementaryWhite(c);
            if (r != System.Drawing.Color.Black && darknessFactor != 0)
                r = CircuitDesignPresentor.GraphicsConfig.CircuitDrawingColors.ChangeColorBrightness(r, darknessFactor);

            return PdfColor(r);
        }

        /// <summary>
        /// Caches by ARGB, so equal colors return the same iTextSharp instance; the alpha channel
        /// is carried into the PDF color.
        /// </summary>
        private iTextSharp.text.Color PdfColor(System.Drawing.Color c)
        {
            int argb = c.ToArgb();
            if (_colors.ContainsKey(argb)) return _colors[argb];
            else
            {
                iTextSharp.text.Color itsC = new iTextSharp.text.Color(c.R, c.G, c.B, c.A);
                _colors.Add(argb, itsC);

                return itsC;
            }
        }

        /// <summary>
        /// Builds a new map from integer keys to fixed colors on each call, with several keys
        /// sharing the same color.
        /// </summary>
        private Dictionary<int, iTextSharp.text.Color> CreateColorMap()
        {
            Dictionary<int, iTextSharp.text.Color> cMap = new Dictionary<int, iTextSharp.text.Color>();

            // Line Color
            cMap.Add(5003, new iTextSharp.text.Color(65, 105, 255));
            cMap.Add(5001, new iTextSharp.text.Color(205, 133, 63));
            cMap.Add(6005, new iTextSharp.text.Color(10, 10, 10));
            cMap.Add(1000, new iTextSharp.text.Color(10, 10, 10));
            cMap.Add(4002, iTextSharp.text.Color.RED);
            cMap.Add(4000, iTextSharp.text.Color.RED);
            cMap.Add(4001, iTextSharp.text.Color.RED);

            return cMap;
        }
    }
}
