// using CircuitDesignPackage.Config; (no file declares this namespace)
using ZenbeNex.Controller;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Linq;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility.Extention; (no file declares this namespace)
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Config.FigurePropertyType; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool;

namespace ProjectSystem
{
    /// <summary>
    /// Keeps what Copy captured from a design until a later Paste. Paste installs a
    /// CircuitPasteTool or TableTool as the presenter's controller, so the actual placement happens
    /// in that tool and not here. With no captured content, Paste reads the Windows clipboard
    /// instead.
    /// </summary>
    internal class CopyPasteMgr
    {
        /// <summary>
        /// Capture from the circuit document. Paste checks this first, so it takes precedence over
        /// the symbol capture when both are set.
        /// </summary>
        private CircuitDesignPresentor.CopyInfo _cpyInfo;
        private CircuitDesignPresentor.CopyInfoFromSymbolModule _cpyInfoFSM;
        private CircuitDesignPresentor.LibraryCopyPaster _lcp;
        /// <summary>
        /// Set by the constructor and replaced on every Paste. Copy reads the design that was
        /// stored last.
        /// </summary>
        private ICircuitDesign _activeDesign;

        public CopyPasteMgr(ICircuitDesign activeDesign)
        {
            _activeDesign = activeDesign;
        }

        /// <summary>
        /// Both captures are cleared first, so a failed Copy leaves nothing from an earlier copy to
        /// paste. An empty circuit capture returns false before the symbol document is tried.
        /// </summary>
        public bool Copy()
        {
            _cpyInfo = null;
            _cpyInfoFSM = null;

            if (_activeDesign == null)
                return false;

            if (_activeDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
                return false;

            if (_activeDesign.CDocument != null)
            {
                _cpyInfo = new CircuitDesignPresentor.CopyInfo(_activeDesign);
                if (_cpyInfo.Empty)
                {
                    _cpyInfo = null;
                    return false;
                }
            }

            if (_activeDesign.SymDocument != null)
            {
                _cpyInfoFSM = new CircuitDesignPresentor.CopyInfoFromSymbolModule(_activeDesign);
                if (_cpyInfoFSM.Empty)
                {
                    _cpyInfoFSM = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The target design is taken at paste time, so content copied from one design can be
        /// pasted into another. Internal captures are tried before the clipboard, so clipboard
        /// content from other programs is only used when no capture is held. After that, the order
        /// is Excel XML, then Unicode text, then bitmap.
        /// </summary>
        public bool Paste(ICircuitDesign activeDesign)
        {
            _activeDesign = activeDesign;

            if (_activeDesign == null)
                return false;

            if (_cpyInfo != null)
            {
                // Holding a circuit capture for a target that has no circuit document returns
                // false without trying the symbol capture or the clipboard.
                if (_activeDesign.CDocument == null)
                    return false;

                // The copied grid must equal the target sheet's GridStepX within 0.001 unless the
                // capture holds only primitives. For example, 2.5 against 2.5005 passes, while 2.5
                // against 5.0 is refused unless OnlyPrimitive is set.
                if (!ZenbeNex.Util.GeometryUtil.AreEqual(_cpyInfo.Grid, _activeDesign.CDocument.Sheet.GridStepX, 0.001) && !_cpyInfo.OnlyPrimitive)
                    return false;

                CircuitPasteTool pasteTool = new CircuitPasteTool(_activeDesign, _cpyInfo);
                _activeDesign.Presentor.Controller = pasteTool;
                return true;
            }

            if (_cpyInfoFSM != null)
            {
                CircuitPasteTool symbolPasteTool = new CircuitPasteTool(_activeDesign, _cpyInfoFSM);
                _activeDesign.Presentor.Controller = symbolPasteTool;
                return true;
            }

            System.Windows.Forms.IDataObject dataObject = Clipboard.GetDataObject();
            if (PasteExcelTable(dataObject))
                return true;

            string text = Clipboard.GetData(DataFormats.UnicodeText) as string;
            if (!string.IsNullOrEmpty(text))
            {
                CircuitPasteTool textPasteTool = new CircuitPasteTool(_activeDesign, text);
                _activeDesign.Presentor.Controller = textPasteTool;
                return true;
            }

            System.Drawing.Bitmap bitmap = Clipboard.GetData(DataFormats.Bitmap) as System.Drawing.Bitmap;
            if (bitmap != null)
            {
                CircuitPasteTool imagePasteTool = new CircuitPasteTool(_activeDesign, bitmap);
                _activeDesign.Presentor.Controller = imagePasteTool;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false when the clipboard has no "XML Spreadsheet" stream. Otherwise it builds a
        /// table from the first worksheet's rows and always returns true.
        /// </summary>
        private bool PasteExcelTable(System.Windows.Forms.IDataObject dataObject)
        {
            System.IO.MemoryStream currData = dataObject.GetData("XML Spreadsheet") as System.IO.MemoryStream;

            if (currData == null)
                return false;

            // Shortens the stream by one byte so that the last byte of the clipboard data is never
            // parsed.
            currData.SetLength(currData.Length - 1);

            System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(currData);
            string xmlnsStr = "urn:schemas-microsoft-com:office:spreadsheet";
            XNamespace xmlns = ("urn:schemas-microsoft-com:office:spreadsheet");
            XName xWorksheet = XName.Get("Worksheet", xmlnsStr);
            XName xTable = XName.Get("Table", xmlnsStr);
            XName xRow = XName.Get("Row", xmlnsStr);
            XName xCell = XName.Get("Cell", xmlnsStr);
            XName xData = XName.Get("Data", xmlnsStr);
            XName xFormula = XName.Get("Formula", xmlnsStr);
            XName xStyles = XName.Get("Styles", xmlnsStr);
            XName xStyle = XName.Get("Style", xmlnsStr);
            XName xAlignment = XName.Get("Alignment", xmlnsStr);
            XName xID = XName.Get("ID", xmlnsStr);
            XName xHorizontal = XName.Get("Horizontal", xmlnsStr);
            XName xVertical = XName.Get("Vertical", xmlnsStr);
            XName xStyleID = XName.Get("StyleID", xmlnsStr);
            XName xIndex = XName.Get("Index", xmlnsStr);

            XElement table = element.Element(xWorksheet).Element(xTable);
            List<XElement> tableEles = new List<XElement>(table.Elements(xRow));

            int row = tableEles.Count;
            int col = 0;


            XElement xStylesElement = element.Element(xStyles);
            List<XElement> xStylesElements = new List<XElement>(xStylesElement.Elements(xStyle));

            Dictionary<string, ExcelClipboardAlignmentStyle> alignmentStyleDic = new Dictionary<string, ExcelClipboardAlignmentStyle>();

            // A style is kept only if it has exactly one Alignment element carrying at least one
            // of Horizontal or Vertical. A missing side defaults to Left or Center, and the first
            // style seen with a given ID wins.
            foreach (XElement xstyle in xStylesElements)
            {
                XAttribute xStyleIDAttr = xstyle.Attribute(xID);

                List<XElement> alignmentElements = new List<XElement>(xstyle.Descendants(xAlignment));
                if (alignmentElements.Count == 1)
                {
                    XElement alignmentElement = alignmentElements[0];
                    XAttribute horizontalAttr = alignmentElement.Attribute(xHorizontal);
                    XAttribute verticalAttr = alignmentElement.Attribute(xVertical);
                    if (horizontalAttr == null && verticalAttr == null)
                        continue;

                    string horizontalAlign = horizontalAttr != null ? horizontalAttr.Value : "Left";
                    string verticalAlign = verticalAttr != null ? verticalAttr.Value : "Center";
                    string styleID = xStyleIDAttr.Value;

                    if (!alignmentStyleDic.ContainsKey(styleID))
                    {
                        ExcelClipboardAlignmentStyle alignmentStyle = new ExcelClipboardAlignmentStyle
                        {
                            StyleID = styleID,
                            Horizontal = horizontalAlign,
                            Vertical = verticalAlign
                        };
                        alignmentStyleDic.Add(styleID, alignmentStyle);
                    }

                }

            }

            // The column count is the widest row. An Index attribute jumps the running count to
            // that 1-based column; otherwise each cell adds one. For example, a plain cell, then
            // Index="4", then another plain cell counts 1, 4, 5, which gives 5 columns.
            foreach (XElement te in tableEles)
            {
                int count = 0;
                foreach (XElement ce in te.Descendants(xCell))
                {
                    XAttribute indexAtt = ce.Attribute(xIndex);
                    count = indexAtt != null ? int.Parse(indexAtt.Value) : count + 1;
                }
                if (count > col) col = count;
            }

            int cIndex = 0;
            string[,] tableArray = new string[row, col];
            ExcelClipboardCell[,] cellArray = new ExcelClipboardCell[row, col];
            // Every slot is filled first, so columns skipped by an Index jump end up as empty text
            // and blank cells rather than null.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    tableArray[r, c] = string.Empty;
                    cellArray[r, c] = new ExcelClipboardCell();
                }
            }

            // Cells are placed by their order within the row. A column index a cell declares
            // moves placement to that column.
            for (int r = 0; r < row; r++)
            {
                IEnumerable<XElement> cellEles = tableEles[r].Descendants(xCell);
                foreach (XElement cel in cellEles)
                {
                    XAttribute indexAtt = cel.Attribute(xIndex);
                    // Index is 1-based, so 4 places the cell at array column 3.
                    if (indexAtt != null)
                        cIndex = int.Parse(indexAtt.Value) - 1;

                    XAttribute styleIDAtt = cel.Attribute(xStyleID);

                    if (styleIDAtt != null)
                        cellArray[r, cIndex].StyleID = styleIDAtt.Value;

                    tableArray[r, cIndex] = cel.Value;
                    cellArray[r, cIndex].Value = cel.Value;
                    cIndex++;
                }
                // The column position restarts for each row.
                cIndex = 0;
            }
            // The tool receives the table size, the cells with their style IDs and the alignment
            // map. The plain texts are assigned afterwards, and the tool becomes the presenter's
            // controller.
            var paste = new TableTool(this.CAD, new TableCreationInfo(row, col), cellArray, alignmentStyleDic);
            paste.CellTexts = tableArray;
            this.CAD.Controller = paste;

            return true;
        }

        /// <summary>
        /// The presenter of the design stored last, or null when no design is held.
        /// </summary>
        protected ZenbeNex.ICadPresentor CAD
        {
            get
            {
                if (_activeDesign == null)
                    return null;
                return _activeDesign.Presentor;
            }
        }
    }
}
