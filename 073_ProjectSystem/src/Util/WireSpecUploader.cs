/*
 * Imports wire specs from a spreadsheet and applies them to the wire entities in every design of
 * the project. Do shows a progress panel, then BuildWireSpecDB fills _wireSpecDB from the first
 * sheet and tries to match each row to a Wire library part. If the read fails or finds no rows, Do
 * stops with a message box. Otherwise UpdateWireSpecsAllDesign loads each design, copies matching
 * spec fields onto wires by name, and rewrites their name graphics. It then saves everything in
 * one UpdateDB call. The name order comes from _wncis, which is parsed once from the project
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraSplashScreen;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;
// using Lemonade.CommPackage; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using System.Windows.Forms;

using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;

namespace ProjectSystem.Util
{
    public class WireSpecUploader : SpecUploader
    {        
        /// <summary>
        /// Keyed by the code in column 1. When a code appears twice, only its first row is kept.
        /// </summary>
        private Dictionary<String, WireSpec> _wireSpecDB;
        /// <summary>
        /// Cache used by RealColor, keyed by the raw colour code, so each code is split only once.
        /// </summary>
        private Dictionary<String, String> _colorToRealColors;
        /// <summary>
        /// Only assigned when the project has a Setting; otherwise it stays null.
        /// </summary>
        private List<WireNameCompositionItem> _wncis;

        private readonly String _fileName;

        public WireSpecUploader(IApp app, IProject project, string fileName) : base(app, project)
        {
            _fileName = fileName;
            _wireSpecDB = new Dictionary<string, WireSpec>();
            _colorToRealColors = new Dictionary<string, string>();
            if (_project.Setting != null)
            {
                String pattern = _project.Setting.WireNameCompositionOrderPattern;
                // An empty or missing pattern falls back to the default composition order.
                if (String.IsNullOrEmpty(pattern)) pattern = WireNameCompositionCodes.Default();
                _wncis = WireNameCompositionCodes.Parse(pattern);
            }
        }

        public override bool Do()
        {
            #region UI - ProgressPanel for Updating
            Localization.MenuLocalizer localizer = _app.Localizer;
            string msg1 = localizer.GetCaption(MenuStrings.Project);
            
            // Any splash form already open is closed first, so only the updating panel is shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));
            #endregion
                        
            string ext = Path.GetExtension(_fileName);
            string errmsg = localizer.GetCaption(MenuStrings.Not_WireSpec_Format);
            bool built;
            // Any exception while reading the file, such as a missing file or an unreadable
            // workbook, is treated like an unrecognized format.
            try { built = BuildWireSpecDB(_fileName, ext); }
            catch (Exception) { built = false; }
            if (!built)
            {
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);                
                DevExpress.XtraEditors.XtraMessageBox.Show(errmsg, msg1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A file that reads fine but has no rows in a WIRE section gets a warning instead of
            // an error.
            if (_wireSpecDB.Count == 0)
            {
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                errmsg = localizer.GetCaption(MenuStrings.No_Data_Exist);
                DevExpress.XtraEditors.XtraMessageBox.Show(errmsg, msg1,
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The progress panel is closed whether or not the update succeeds.
            bool success = UpdateWireSpecsAllDesign();

            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            return success;
        }

        private bool BuildWireSpecDB(String wireSpecExcelFilePath, String fileExtension)
        {
            // At least one Wire library entry must exist; otherwise the build fails and Do shows
            // the format error.
            Dictionary<String, LibraryInfo> libs = Library.DBCommand.GetLibraryPartialInfosByType("Wire", CommPackage.Apps.Project); 
            if (libs == null) return false;
            if (libs.Count == 0) return false;
            // Caps the scan at the maximum row count of an xlsx sheet. The loop usually ends
            // earlier, at the first missing row.
            const int limit_row = 1048576;

            List<LibraryInfo> lis = new List<LibraryInfo>();
            lis.AddRange(libs.Values);

            using (FileStream fileStream = new FileStream(wireSpecExcelFilePath, FileMode.Open, FileAccess.Read))
            {
                var workBook = Workbook(fileStream, fileExtension);
                // Only the first sheet is read.
                ISheet sheet = workBook.GetSheetAt(0);
                bool inWireSection = false;
                for (int i = 0; i < limit_row; i++)
                {
                    IRow row1 = sheet.GetRow(i);
                    // A row that is not stored in the sheet ends the scan, so rows after such a
                    // gap are never read.
                    if (row1 == null) break;

                    ICell cell = row1.GetCell(1);// code
                    // A row without a code cell closes the current WIRE section. Later rows are
                    // ignored until another WIRE header appears.
                    if (cell == null)
                    {
                        inWireSection = false;
                        continue;
                    }
                    string name = string.Empty;
                    // Numeric codes are turned into text, so a cell holding 101 gives the key
                    // "101".
                    if (cell.CellType == CellType.Numeric)
                        name = cell.NumericCellValue.ToString();
                    else
                        name = cell.StringCellValue;

                    // The header row itself is skipped. Data rows are read only after it, until
                    // the section closes.
                    if (!inWireSection && CircuitDesignPackage.BoolQueries.ExactMatch("WIRE", name, false))
                    {
                        inWireSection = true;
                        continue;
                    }

                    if (String.IsNullOrEmpty(name)) continue;
                    // The duplicate check runs before the section check, so a repeated code is
                    // skipped wherever it appears.
                    if (_wireSpecDB.ContainsKey(name)) continue;
                    if (!inWireSection) continue;
                    // Column 0 holds the harness code and may be blank.
                    string hrns = row1.GetCell(0) != null?row1.GetCell(0).StringCellValue:string.Empty;
                    // A spec row with no colour, CSA or material cell is skipped.
                    if (row1.GetCell(2) == null || row1.GetCell(3) == null || row1.GetCell(4) == null) continue;
                    string col = row1.GetCell(3).StringCellValue;
                    // CSA comes from column 2 and may be stored as a number or as text.
                    double csa = NumericVal(row1.GetCell(2));
                    // Material comes from column 4, with its prefix or suffix stripped by
                    // GetRealMat.
                    string mat = GetRealMat(row1.GetCell(4).StringCellValue);

                    // Column 11 holds an optional application code.
                    string appcode = row1.GetCell(11) != null ? row1.GetCell(11).StringCellValue : string.Empty;

                    // Library CSA must lie strictly inside ±0.001 of the spec value. For csa 0.5,
                    // a part matches only if its CSA is between 0.499 and 0.501.
                    double min_csa = csa - 0.001; //from CSA 
                    double max_csa = csa + 0.001; //to CSA

                    // Material and colour must match exactly, and the part needs a PARTNo. When
                    // several parts match, the first one in the library order is used.
                    List<LibraryInfo> pitem = lis.Where(w => w.EtcData.Material.Equals(mat)
                                                          && w.EtcData.Color.Equals(col) 
                                                          && w.PhysicalData.CSA > min_csa && w.PhysicalData.CSA < max_csa 
                                                          && !String.IsNullOrEmpty(w.LibBase.PARTNo)).ToList();
                    // Without a library match the spec keeps an empty library id and description
                    // and revision "1".
                    string libid = "";
                    string desc = "";
                    string rev = "1";
                    if (pitem.Count > 0)
                    {
                        libid = pitem[0].LibBase.Id;
                        desc = pitem[0].LibBase.Description;
                        rev = pitem[0].LibBase.Rev;
                    }
                    
                    if (!String.IsNullOrEmpty(appcode))
                    {
                        // Square brackets are removed, so "[A1]" becomes "A1".
                        appcode = appcode.Replace("[", "");
                        appcode = appcode.Replace("]", "");
                    }

                    WireSpec ws = new WireSpec()
                    {
                        Name = name,
                        HarnessCode = hrns,
                        Color = col,
                        CSA = csa,
                        Material = mat,
                        AppCode = appcode,
                        Desc = desc,
                        LibraryId = libid,
                        Revision = rev
                    };
                    ws.SetDummy();
                    _wireSpecDB.Add(name, ws);
                }
                
            }
            return true;
        }

        private string GetRealMat(string v)
        {
            // Splits on the four markers and returns the first non-empty piece. For example,
            // "T_FLRY" and "FLRY-BS" both give "FLRY". A value with no marker, or one made only of
            // markers, is returned unchanged.
            if (v.Contains("_") || v.Contains("-"))
            {
                string[] pm = new string[] { "T_", "_BS", "T-", "-BS" };
                string[] toks = v.Split(pm, StringSplitOptions.RemoveEmptyEntries);
                if (toks.Length > 0)
                {
                    return toks[0];                   
                }
            }
            return v;
        }

        private double NumericVal(ICell cell)
        {
            if (cell.CellType == CellType.Numeric)
            {
                return cell.NumericCellValue;                
            }
            else
            {
                // Text that does not parse as a number under the current culture gives 0.0.
                string strVal = cell.StringCellValue;
                double val = 0.0;
                Double.TryParse(strVal, out val);
                return val;
            }
        }

        private bool UpdateWireSpecsAllDesign()
        {
            Dictionary<String, DesignDB> designs = _project.FindDesigns();
            // Without a design list nothing is loaded or saved.
            if (designs == null) return false;

            Dictionary<String, EntityPack> updateShareList = new Dictionary<string, EntityPack>();
            //* Load Diagram from Msgpack   
            Dictionary<String, ICircuitDesign> DictDesignDiag= new Dictionary<string, ICircuitDesign>();//to Save diagram backup
            int rev = -1;
            foreach (DesignDB d in designs.Values)
            {
                DiagramMsgPackLoader dmploader = new DiagramMsgPackLoader(_app, d);
                ICircuitDesign cd = dmploader.Load(true, true);
                if (!DictDesignDiag.ContainsKey(d.Id)) DictDesignDiag.Add(d.Id, cd);

                CircuitDesignPackage.Document.Design des = cd.CDocument;

                // Only Usage entities are processed. Each one is resolved through its connectivity
                // record to the wire it uses.
                foreach (ICircuitEntity ce in des.UsageMgr.Entities.Values)
                {
                    Usage u = ce as Usage;
                    if (u == null) continue;

                    string sconnid = u.EntityConnectivityId;//* Connectivity
                    EntityConn sc = des.EntityConnMgr.Find<EntityConn>(sconnid);
                    if (sc == null)
                    {
                        continue;
                    }

                    WireEntity spack = null;
                    // A shared wire lives in the project's shared entity manager, while other
                    // wires come from the design's own manager.
                    if (sc.Shared)
                        spack = _project.ShareEntityMgrFromMemory.Find<WireEntity>(u.Id);
                    else
                        spack = des.EntityMgr.Find<WireEntity>(u.Id);
                    if (spack == null)
                    {
                        continue;
                    }

                    // Wires are matched to specs by entity name; wires with no matching spec are
                    // left as they are.
                    if (!_wireSpecDB.ContainsKey(spack.Name)) continue;
                    // A shared wire is listed only once, even if several designs use it. Its
                    // fields are still overwritten at each usage.
                    if (sc.Shared && !updateShareList.ContainsKey(u.Id)) updateShareList.Add(u.Id, spack);

                    rev = -1;
                    WireSpec mat = _wireSpecDB[spack.Name];
                    //* matching spec is found by name
                    //* update entity attributes
                    Int32.TryParse(mat.Revision, out rev);
                    //* updateing Wire Value including Attributes Guidline
                    spack.HarnessCode = mat.HarnessCode;
                    spack.Color = mat.Color;
                    spack.OptionExpression = mat.AppCode;
                    spack.Dummy = mat.Dummy;
                    spack.Description = mat.Desc;
                    spack.LibraryId = mat.LibraryId;
                    spack.UsedRevisionNumber = rev;
                    // With no library part, colour and dummy are cleared even though the
                    // spreadsheet gave a colour.
                    if (String.IsNullOrEmpty(spack.LibraryId))
                    {
                        spack.Color = string.Empty;
                        spack.Dummy = string.Empty;
                    }

                    // A wire with no visible attributes gets the default set, so its name text has
                    // fields to show.
                    if (spack.VisibleAttributes.Count == 0)
                    {
                        spack.UpdateVisibleAttributes("Init", true);
                        spack.UpdateVisibleAttributes("Name", true);
                        spack.UpdateVisibleAttributes("HarnessCode", true);
                        spack.UpdateVisibleAttributes("CSA", true);
                        spack.UpdateVisibleAttributes("Color", true);
                        spack.UpdateVisibleAttributes("Option", true);
                        spack.UpdateVisibleAttributes("Material", true);
                    }
                    // The composed name is written into this usage's graphic in the loaded
                    // diagram.
                    string gtext = WireNameGraphicsText(mat);
                    UpdateWireNameGraphicText(cd, u, gtext);
                }
            }
            //* Save By Project --- Update Shared Entities
            bool success = UpdateDB(DictDesignDiag, updateShareList, true);
                        
            return success;
        }

        /// <summary>
        /// Splits a colour code at each upper-case letter and joins the parts with commas. For
        /// example, "BkRd" becomes "Bk,Rd", and a one-letter code is returned as is.
        /// </summary>
        private string RealColor(WireSpec ws)
        {
            if (String.IsNullOrEmpty(ws.Color)) return string.Empty;
            if (_colorToRealColors.ContainsKey(ws.Color)) return _colorToRealColors[ws.Color];

            string column = ws.Color;
            char[] charColors = column.ToCharArray();
            int index = charColors.Length;

            if (index == 1)
            {
                _colorToRealColors.Add(ws.Color, ws.Color);
                return ws.Color;
            }

            List<string> splittedStr = new List<string>();
            for (int i = 0; i < index; i++)
            {
                int asciiCode = (int)charColors[i];

                // Values 65 to 90 are ASCII 'A' to 'Z'. Characters before the first capital are
                // dropped, so "bkRd" gives "Rd".
                if (asciiCode >= 65 && asciiCode <= 90)
                {
                    var tmp = new List<Char>() {charColors[i]};
                    
                    // Gathers the lower-case or other characters that follow, up to the next
                    // capital letter.
                    for (int j = i + 1; j < index; j++)
                    {
                        int asciiCode2 = (int)charColors[j];
                        if (asciiCode2 >= 65 && asciiCode2 <= 90)
                        {
                            break;
                        }
                        else
                        {
                            tmp.Add(charColors[j]);
                        }
                    }
                    splittedStr.Add(new String(tmp.ToArray()));
                }
            }
            string newColor = splittedStr[0];
            int cnt = splittedStr.Count;

            // Joins the pieces in their original order, for example "Gn", "Ye" and "Bu" become
            // "Gn,Ye,Bu".
            for (int i = 1; i < cnt; i++)
            {
                newColor = newColor + "," + splittedStr[i];
            }
            _colorToRealColors.Add(ws.Color, newColor);
            return newColor;
        }

        private string WireNameGraphicsText(WireSpec ws)
        {
            // The order pattern is rebuilt from _wncis each time a name is composed.
            string ordering_pattern = WireNameCompositionCodes.ToPatternize(_wncis);
            // Without a library id, material, colour and CSA are passed as empty strings, so only
            // name, application code and harness code are given to Composite.
            string wirename = String.IsNullOrEmpty(ws.LibraryId)
                ? WireNameCompositionCodes.Composite(ordering_pattern, ws.Name, string.Empty, string.Empty, string.Empty, ws.AppCode, ws.HarnessCode)
                : WireNameCompositionCodes.Composite(ordering_pattern, ws.Name, ws.Material, ws.Color, ws.CSA.ToString(), ws.AppCode, ws.HarnessCode); 

            return wirename;
        }
    }
}
