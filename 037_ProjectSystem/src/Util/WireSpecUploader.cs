/*
 * Applies a wire specification spreadsheet to the wires in the project's designs. Do shows a
 * progress splash and builds a table of WireSpec entries, keyed by wire name, from the first
 * sheet. Each row is matched against the library's wire documents to find a library Id. Do then
 * walks each design's usages, copies the matching spec onto each wire entity and rewrites its name
 * label from the project's name-composition pattern. Everything is saved through the inherited
 * UpdateDB. A load failure or an empty table instead closes the splash and shows a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MongoDB.Driver;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using Localization;
using LocalizationPackage;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lemonade.Mathmatics;
using ZenbeNex;
using NetDataPkg;
using NetDataPkg.NewLibData;
using NetDataAccess;
using AccessConfigService;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Gui;
// using CircuitDesignPresentor.Commands; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraSplashScreen;

namespace ProjectSystem.Util
{
    public class WireSpecUploader : SpecUploader
    {
        /// <summary>
        /// Spec rows keyed by the wire name in column B; when a name repeats, the first row wins.
        /// </summary>
        private Dictionary<string, WireSpec> _wireSpecDB;
        /// <summary>
        /// Cache for RealColor, keyed by the raw colour code.
        /// </summary>
        private Dictionary<string, string> _colorToRealColors;
        /// <summary>
        /// Parsed name-composition order; it stays null when the project has no Setting.
        /// </summary>
        private List<WireNameCompositionItem> _wncis;
        private readonly string _fileName;

        public WireSpecUploader(IApp app, IProject project, string fileName)
            : base(app, project)
        {
            _fileName = fileName;
            _wireSpecDB = new Dictionary<string, WireSpec>();
            _colorToRealColors = new Dictionary<string, string>();
            if (_project.Setting != null)
            {
                string pattern = _project.Setting.WireNameCompositionOrderPattern;
                // An empty project pattern falls back to the default order.
                if (string.IsNullOrEmpty(pattern)) pattern = WireNameCompositionCodes.Default();
                _wncis = WireNameCompositionCodes.Parse(pattern);
            }
        }

        public override bool Do()
        {
            MenuLocalizer localizer = _app.Localizer;
            string caption = localizer.GetCaption(MenuStrings.Spec);

            // Closes any splash that is already open, so the progress form is the only one shown.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));

            string fileExt = Path.GetExtension(_fileName);
            string failMsg = localizer.GetCaption(MenuStrings.MsgLoadingWireExcelSpecError);

            bool built;
            // Any exception while reading the library or the workbook is handled like a false
            // result and reported as a load error.
            try { built = BuildWireSpecDB(_fileName, fileExt); }
            catch (Exception) { built = false; }
            if (!built)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
                XtraMessageBox.Show(failMsg,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            // A readable file with no WIRE section, or with no complete data rows, leaves the
            // table empty and ends here without touching any design.
            if (_wireSpecDB.Count == 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
                failMsg = localizer.GetCaption(MenuStrings.MsgNoWireSpecSheetHasUploaded);
                XtraMessageBox.Show(failMsg,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // Designs are updated only from this point, and the splash is closed whatever the
            // result.
            bool isSucess = UpdateWireSpecsAllDesign();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
            return isSucess;
        }

        /// <summary>
        /// Reads only the first sheet, row by row, up to the first row that does not exist. Column
        /// B drives the parse: a cell equal to WIRE starts a section, and a row with no column B
        /// cell ends it. Only rows inside a section become specs. For example, rows Title, WIRE,
        /// W1, W2, a row with no B, then W3 give only W1 and W2.
        /// </summary>
        private bool BuildWireSpecDB(string wireSpecExcelFilePath, string fileExtension)
        {
            string db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            Dictionary<string, Wire> wires = 
                NetObjGetter.FindDocuments<Wire>(db, CollectionNames.Wire, (IMongoFields)null);
            // With no library wires, no spec could get a library Id, so the build returns false.
            if (wires == null) return false;
            if (wires.Count == 0) return false;
            List<Wire> wireLst = new List<Wire>();
            wireLst.AddRange(wires.Values);

            using (FileStream stream = new FileStream(wireSpecExcelFilePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(stream, fileExtension);
                ISheet sheet = workbook.GetSheetAt(0);
                // 1048576 is the row limit of an .xlsx sheet; the loop normally stops earlier, at
                // the first row NPOI does not have.
                int totalRowCount = 1048576;
                bool found = false;
                for (int currentRow = 0; currentRow < totalRowCount; currentRow++)
                {
                    IRow rowWS = sheet.GetRow(currentRow);
                    if (null == rowWS) break;

                    ICell cellIdname = rowWS.GetCell(1);
                    if (null == cellIdname)
                    {
                        found = false;
                        continue;
                    }

                    string idName = string.Empty;
                    // A numeric name such as 101 is turned into text, so it keys the table the
                    // same way a text name does.
                    if (cellIdname.CellType == CellType.Numeric)
                    {
                        idName = cellIdname.NumericCellValue.ToString();
                    }
                    else idName = cellIdname.StringCellValue;

                    // Outside a section, a WIRE cell starts one. Inside a section, a later WIRE
                    // row falls through and is kept as an ordinary data row.
                    if (!found && BoolQueries.ExactMatch("WIRE", idName, false))
                    {
                        found = true;
                        continue;
                    }
                    if (string.IsNullOrEmpty(idName)) continue;
                    if (_wireSpecDB.ContainsKey(idName)) continue;
                    if (!found) continue;

                    // Column A may be missing, in which case the harness code stays empty.
                    string harnessCode = rowWS.GetCell(0) != null ? rowWS.GetCell(0).StringCellValue : string.Empty;
                    // Colour in column D, CSA in column C and material in column E; a data row
                    // without one of these cells is skipped. The option code comes from column L.
                    if (rowWS.GetCell(2) == null || rowWS.GetCell(3) == null || rowWS.GetCell(4) == null) continue;
                    string color = rowWS.GetCell(3).StringCellValue;
                    double csa = NumericVal(rowWS.GetCell(2));
                    string mat = GetRealMat(rowWS.GetCell(4).StringCellValue);
                    string appCode = rowWS.GetCell(11) != null ? rowWS.GetCell(11).StringCellValue : string.Empty;

                    // Library wires match when the CSA lies within ±0.001 with the bounds
                    // excluded, so a spec of 0.5 accepts 0.5005 but not 0.502. The material must
                    // also equal the value from GetRealMat, the colour abbreviation must be equal
                    // and the part number must be non-empty. The first match supplies LibraryId;
                    // with no match, LibraryId stays empty.
                    double minCsa = csa - 0.001;
                    double maxCsa = csa + 0.001;
                    var satisfiedWires = 
                        (from w in wireLst
                         where w.Material.Equals(mat)
                         && w.Color != null && w.Color.Abbreviation == color
                         && w.CrossSectionArea > minCsa
                         && w.CrossSectionArea < maxCsa
                         && !string.IsNullOrEmpty(w.PartNumber)
                         select w).ToList();
                    string soleId = "";
                    string soleDesc = "";
                    if (satisfiedWires.Count > 0)
                    {
                        soleId = satisfiedWires[0].Id;
                    }

                    // Square brackets are removed wherever they occur in the option code, so
                    // "[A1]" becomes "A1".
                    if (!string.IsNullOrEmpty(appCode))
                    {
                        appCode = appCode.Replace("[", "");
                        appCode = appCode.Replace("]", "");
                    }
                    WireSpec ws = new WireSpec()
                    {
                        Name = idName,
                        HarnessCode = harnessCode,
                        Color = color,
                        CSA = csa,
                        Material = mat,
                        AppCode = appCode,
                        Desc = soleDesc,
                        LibraryId = soleId
                    };
                    // Dummy is built only after every field has been set.
                    ws.SetDummy();
                    _wireSpecDB.Add(idName, ws);
                }
            }

            return true;
        }

        /// <summary>
        /// When the material code contains _ or -, it is split on T_, _BS, T- and -BS and the first
        /// non-empty piece is kept, so FLRY-BS gives FLRY. A code that has _ or - but none of these
        /// markers is returned whole.
        /// </summary>
        private string GetRealMat(string v)
        {
            if (v.Contains("_") || v.Contains("-"))
            {
                string[] spliters = { "T_", "_BS", "T-", "-BS" };
                string[] newV = v.Split(spliters, StringSplitOptions.RemoveEmptyEntries);
                if (newV.Length > 0) return newV[0];
            }
            return v;
        }

        /// <summary>
        /// Takes the value of a numeric cell, or else parses the cell's text. Text that does not
        /// parse gives 0, which then matches only library wires with a CSA near zero.
        /// </summary>
        private double NumericVal(ICell cell)
        {
            if (cell.CellType == CellType.Numeric)
            {
                return cell.NumericCellValue;
            }
            else
            {
                String v = cell.StringCellValue;
                double val = 0;
                Double.TryParse(v, out val);
                return val;
            }
        }

        /// <summary>
        /// Loads each design, finds each wire it uses in the shared manager or in the design's own
        /// entity manager, and applies the spec whose key equals the wire name. Wires without a
        /// spec are left unchanged, their labels included. Shared wires are looked up in the
        /// project's in-memory shared manager, which must already be set when this runs.
        /// </summary>
        private bool UpdateWireSpecsAllDesign()
        {
            Dictionary<string, DesignDB> diagramDic = _project.FindDesigns();
            if (diagramDic == null) return false;

            Dictionary<string, EntityPack> sharedEntities = new Dictionary<string, EntityPack>();
            Dictionary<string, ICircuitDesign> diagrams = new Dictionary<string, ICircuitDesign>();

            foreach (DesignDB db in diagramDic.Values)
            {
                DiagramMsgPackLoader loader = new DiagramMsgPackLoader(_app, db, null);
                ICircuitDesign diagram = loader.Load(true, true);
                if (!diagrams.ContainsKey(db.Id)) diagrams.Add(db.Id, diagram);

                Design circuit = diagram.CDocument;

                foreach (ICircuitEntity iEntCir in circuit.UsageMgr.Entities.Values)
                {
                    Usage usage = iEntCir as Usage;
                    if (null == usage) continue;

                    string entityConnectId = usage.EntityConnectivityId;
                    EntityConn entConn = circuit.EntityConnMgr.Find<EntityConn>(entityConnectId);
                    if (null == entConn) continue;

                    WireEntity wire = null;
                    if (entConn.Shared) wire = _project.ShareEntityMgrFromMemory.Find<WireEntity>(usage.Id);
                    else wire = circuit.EntityMgr.Find<WireEntity>(usage.Id);
                    if (null == wire) continue;
                    if (!_wireSpecDB.ContainsKey(wire.Name)) continue;

                    if (entConn.Shared && !sharedEntities.ContainsKey(usage.Id)) sharedEntities.Add(usage.Id, wire);

                    WireSpec wireSpec = _wireSpecDB[wire.Name];
                    wire.HarnessCode = wireSpec.HarnessCode;
                    wire.Color = wireSpec.Color;
                    wire.OptionExpression = wireSpec.AppCode;
                    wire.Dummy = wireSpec.Dummy;
                    wire.LibraryId = wireSpec.LibraryId;
                    // Without a library match, the colour and Dummy are cleared, while the harness
                    // code and option expression from the sheet are kept.
                    if (string.IsNullOrEmpty(wire.LibraryId))
                    {
                        wire.Color = string.Empty;
                        wire.Dummy = string.Empty;
                    }
                    // A wire with no visible attributes gets a default set of seven turned on; a
                    // wire that already has some keeps them.
                    if (wire.VisibleAttributes.Count == 0)
                    {
                        wire.UpdateVisibleAttributes("Init", true);
                        wire.UpdateVisibleAttributes("Name", true);
                        wire.UpdateVisibleAttributes("HarnessCode", true);
                        wire.UpdateVisibleAttributes("CSA", true);
                        wire.UpdateVisibleAttributes("Color", true);
                        wire.UpdateVisibleAttributes("Option", true);
                        wire.UpdateVisibleAttributes("Material", true);
                    }

                    string wireNameTxt = WireNameGraphicsText(wireSpec);
                    UpdateWireNameGraphicText(diagram, usage, wireNameTxt);
                }
            }

            bool saved = UpdateDB(diagrams, sharedEntities, true);
            return saved;
        }

        /// <summary>
        /// Turns a compact colour code into a comma-separated list by starting a new part at each
        /// capital A-Z, so RBk gives R,Bk. Characters before the first capital are dropped. A
        /// one-character code is returned as it is, and each result is cached per code.
        /// </summary>
        private string RealColor(WireSpec ws)
        {
            if (string.IsNullOrEmpty(ws.Color)) return string.Empty;
            if (_colorToRealColors.ContainsKey(ws.Color)) return _colorToRealColors[ws.Color];

            string src = ws.Color;
            char[] cArray = src.ToCharArray();
            int cLength = cArray.Length;
            if (cLength == 1)
            {
                _colorToRealColors.Add(ws.Color, ws.Color);
                return ws.Color;
            }
            List<string> rcs = new List<string>();
            for (int i = 0; i < cLength; i++)
            {
                int c = (int)(cArray[i]);
                if (c >= (int)'A' && c <= (int)'Z')
                {
                    List<char> lst = new List<char> { cArray[i] };
                    for (int j = i + 1; j < cLength; j++)
                    {
                        int cc = (int)(cArray[j]);
                        if (cc >= (int)'A' && cc <= (int)'Z') break;
                        lst.Add(cArray[j]);
                    }
                    rcs.Add(new string(lst.ToArray()));
                }
            }
            string rv = rcs[0];
            int rvLenth = rcs.Count;
            for (int i = 1; i < rvLenth; i++)
            {
                rv = rv + ',' + rcs[i];
            }
            _colorToRealColors.Add(ws.Color, rv);
            return rv;
        }

        /// <summary>
        /// Rebuilds the project pattern from the parsed order and fills it from the spec. Without a
        /// library Id, the material, colour and CSA slots are passed empty, so only the name,
        /// option code and harness code appear.
        /// </summary>
        private string WireNameGraphicsText(WireSpec ws)
        {
            string pattern = WireNameCompositionCodes.ToPatternize(_wncis);
            string txt = string.Empty;
            
            if (string.IsNullOrEmpty(ws.LibraryId)) txt =
                    WireNameCompositionCodes.Composite(
                        pattern,
                        ws.Name,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        ws.AppCode,
                        ws.HarnessCode);
            else txt =
                    WireNameCompositionCodes.Composite(
                        pattern,
                        ws.Name,
                        ws.Material,
                        ws.Color,
                        ws.CSA.ToString(),
                        ws.AppCode,
                        ws.HarnessCode);
            

            return txt;
        }
    }
}
