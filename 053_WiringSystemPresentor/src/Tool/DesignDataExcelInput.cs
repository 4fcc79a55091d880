/*
 * Reads design and production spreadsheets, and one fixed-width text format, into the program's
 * model records such as wire lists, part lists, BOM, sub, tooling, ALC code and plan data. For
 * wire lists, GetWireListData finds a header on each visible sheet with GetHeaderPoint and copies
 * the rows into a DataTable. DataTableToWireList maps those columns by layout, then
 * ConvertSpecialWireMaterialCode, ConvertECDtoWireList and AddWireListData rewrite materials, wire
 * types, pair ids and internal numbers in place. checkWireInternalNumber then runs validators
 * whose results are shown in RevisionErrorForm dialogs. Part lists are read in two passes: sheet
 * detection first, then options that must match across sheets. Most failures show a message box
 * and return null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraSplashScreen;
// using Lemonade.ErrorCode; (no file declares this namespace)
using Lemonade.Mathmatics;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui;
// using WiringSystem.Presentor.Gui.Option; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Gui.Etc;
using WiringSystem.Presentor.Management;
using WiringSystem.Model;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Tool
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls. The wire
    /// pipeline passes its state through the WireList objects, which each step modifies in place,
    /// in a fixed order.
    /// </summary>
    public class DesignDataExcelInput
    {
        /// <summary>
        /// Returns null when the file name is empty, the workbook cannot be opened, a one-sheet
        /// workbook has no known header, or no sheet yields a wire. With _chk set, the wires are
        /// validated and then passed through AddWireListData again; DataTableToWireList has already
        /// run it once per sheet.
        /// </summary>
        public static IList<WireList> GetWireListData(string fileName, bool _bySlash,bool _chk = true)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            // Each entry pairs a layout key with two neighbouring header texts. Entries are tried
            // in insertion order and the first one GetHeaderPoint finds decides the layout. For
            // example, a sheet with a cell containing "NO" followed by "CIR_NO" is read as
            // TalrimexCAD, unless the sheet also holds the ECD or fenviVo pair, which are tried
            // earlier. DataTableToWireList also handles "DBF", but no entry here detects it.
            var sheetHeaders = new Dictionary<string, Pair<string, string>>
            {
                //type, sheetheader
                {"ECD", new Pair<string, string>("HARN", "WIRE")},
                {"fenviVo", new Pair<string, string>("WIRE", "Sub")},
                {"TalrimexCAD", new Pair<string, string>("NO", "CIR_NO")},
            };
            var wireResult = new List<WireList>();
            IWorkbook workbook = null;
            try
            {
                // WorkbookFactory detects whether the stream holds a binary or an OOXML workbook.
                // Any failure to open or parse it is shown as the exception message and ends the
                // import with null.
                workbook = WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            }
            catch (Exception sde)
            {
                XtraMessageBox.Show(sde.Message);
                return null;
            }
            // Hidden sheets are ignored. A visible sheet without a recognized header is skipped,
            // so in a multi-sheet workbook only the sheets that have a header contribute wires.
            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                string sheetname = workbook.GetSheetName(sheetIdx);
                ISheet sheet = workbook.GetSheetAt(sheetIdx);
                // The loop below always replaces this starting point. Afterwards cp holds the
                // result of the last attempt: null when no header pair matched, otherwise the
                // match that also set type.
                CellPoint cp = new CellPoint(0, 0);
                string type = "";
                foreach (var sheetheader in sheetHeaders)
                {
                    cp = GetHeaderPoint(sheet, sheetheader.Value.First, sheetheader.Value.Second);
                    if (cp != null)
                    {
                        type = sheetheader.Key;
                        break;
                    }
                }
                // Only a workbook with exactly one sheet is rejected outright. Hidden sheets count
                // toward NumberOfSheets, so a workbook with one visible and one hidden sheet falls
                // through to the skip below instead.
                if (type == "" && workbook.NumberOfSheets == 1)
                {
                    XtraMessageBox.Show(@" 엑셀 포멧을 확인하세요. ", "Wirelist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
                if (cp == null) continue;
                DataTable dataTable = new DataTable(sheet.SheetName);

                // The header row defines the DataTable columns, and its LastCellNum also bounds
                // how many cells are read from each data row.
                IRow HedearRow = sheet.GetRow(cp.Row);
                foreach (var cell in HedearRow)
                {
                    DataColumn column = new DataColumn();
                    // Appending the column index keeps the names unique when header texts repeat.
                    // For example, two "SQ" headers at columns 4 and 9 become "SQ|4" and "SQ|9",
                    // while the plain text is kept as the caption. DataTableToWireList reads by
                    // position, not by these names.
                    column.ColumnName = cell + "|" + cell.ColumnIndex;
                    column.Caption = cell.ToString();
                    dataTable.Columns.Add(column);
                }

                // LastRowNum is zero-based, so one is added to get an exclusive bound. Rows
                // missing in between come back as null and are skipped.
                int rowCount = sheet.LastRowNum + (1);

                for (int i = (cp.Row + 1); i < rowCount; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null) continue;
                    List<string> valueList = new List<string>();
                    // Values start at the header's column and end one before LastCellNum. A header
                    // found at column 2 therefore puts the value of cell 2 into DataTable column
                    // 0. Absent cells become empty strings through getCellString.
                    for (int j = cp.Column; j < HedearRow.LastCellNum; j++)
                    {
                        string value = getCellString(row.GetCell(j));
                        valueList.Add(value);
                    }
                    dataTable.Rows.Add(valueList.ToArray());
                }
                // A null result means the ECD harness selection was cancelled. That sheet
                // contributes nothing, and the remaining sheets are still read.
                var wireList = DataTableToWireList(dataTable, type,_bySlash);
                if (wireList == null) continue;
                wireResult.AddRange(wireList);
            }
            if (wireResult.Count() == 0)
            {
                XtraMessageBox.Show(@" 알 수 없는 파일입니다. ", "Wirelist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            // The second AddWireListData call runs after checkWireInternalNumber, so it works on
            // wires the validators have already changed, for example the pair SQ and joined colors
            // written by NoSpecialWireListData.
            if (_chk)
            {
                checkWireInternalNumber(wireResult, false, _bySlash);
                AddWireListData(wireResult, _bySlash);
            }

            return wireResult;
        }

        /// <summary>
        /// Works on copies, so the caller's wires are not changed. The copies are retyped as fenviVo,
        /// re-paired and validated. Returns null only when duplicate wire names are found.
        /// </summary>
        public static IList<WireList> WireListTableCheck(IList<WireList> wireList, bool checking, bool _bySlash)
        {
            var wireResult = new List<WireList>();
            foreach (var wrData in wireList)
            {
                wireResult.Add(new WireList(wrData));
            }
            // Passing "fenviVo" as the type clears Wiretype and InternalNumber on wires without
            // HvChar, but leaves MAT and PairId untouched. ConvertECDtoWireList then re-derives
            // wire types and pair ids from the existing MAT values.
            ConvertSpecialWireMaterialCode(wireResult, "fenviVo");
            ConvertECDtoWireList(wireResult);
            // The validators call AddWireListData themselves and may show dialogs. With checking
            // true, a completion message follows once they finish.
            if (!checkWireInternalNumber(wireResult, checking, _bySlash))
            {
                return null;
            }
                       
           
            return wireResult;
        }

        /// <summary>
        /// Runs the validators in a fixed order and shows each non-empty result in its own modal
        /// RevisionErrorForm. Only duplicate wire names stop the run: they return false before any
        /// other check. Every later finding is shown, and the method still returns true.
        /// AddWireListData runs between the duplicate check and the rest, so the later checks see
        /// library internal numbers, SQ and diameters.
        /// </summary>
        public static bool checkWireInternalNumber(IList<WireList> wireList, bool checking, bool _bySlash)
        {
            var wiReDuppl = WireNameDuplacateCheck(wireList);
            if (wiReDuppl != null && wiReDuppl.Count != 0)
            {
                // Any open splash form is closed before each modal dialog. The same guard repeats
                // before every dialog below and once more at the end.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetDuplicateWireErrorDataTable(wiReDuppl, @"중복된 회로번호가 존재합니다.");
                frm.ShowDialog();
                return false;
            }

            // 이부분에서 재질, SQ 찾아옴.
            AddWireListData(wireList, _bySlash);
            var wiReNoGener = NoGeneralWireListData(wireList);
            if (wiReNoGener != null && wiReNoGener.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetGeneralWireErrorDataTable(wiReNoGener, @"[미등록]General Wire에서 재질 및 SQ 정보를 찾을 수 없습니다.");
                frm.ShowDialog();
            }
            var WiReHybridErr = HybridInternalNumberCheck(wireList);
            if (WiReHybridErr != null && WiReHybridErr.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetHybridWireErrorDataTable(WiReHybridErr, @"[미등록]고전압 케이블 정보를 확인하세요.");
                frm.ShowDialog();
            }
            // NoSpecialWireListData is not read-only. For listed wires that belong to a pair, it
            // overwrites CrossSectionAreaVal and Color on the wire objects themselves, so the
            // later checks and the caller see the combined pair values.
            var wiReNoSpecial = NoSpecialWireListData(wireList);
            if (wiReNoSpecial != null && wiReNoSpecial.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetSpecialWireErrorDataTable(wiReNoSpecial, @"[미등록]스페셜 와이어 정보를 찾을 수 없습니다.");
                frm.ShowDialog();
            }
            var wiReDiffSQ = GetdDifferentSQCheck(wireList);
            if (wiReDiffSQ != null && wiReDiffSQ.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetDifferentSQErrorDataTable(wiReDiffSQ, @" 동일한 Pair에서 SQ가 다른 와이어가 존재합니다.");
                frm.ShowDialog();
            }
            var wiReOpt = GetOptionBracketsCheck(wireList);
            if (wiReOpt != null && wiReOpt.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetOptionBraketsErrorDataTable(wiReOpt, @" 옵션 연산자가 잘못 입력되었습니다.");
                frm.ShowDialog();
            }
            var wireOption = GetdDifferentOptCheck(wireList);
            if (wireOption != null && wireOption.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetDifferentOptErrorDataTable(wireOption, @" 동일한 Pair에서 Option이 다른 와이어가 존재합니다.");
                frm.ShowDialog();
            }
            var wireMultiSub = MultiCoreSubCheck(wireList);
            if (wireMultiSub != null && wireMultiSub.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetDifferentSubCheckErrorDataTable(wireMultiSub, @" Pair 회로 중 SUB 체크가 다른 와이어가 존재합니다.");
                frm.ShowDialog();
            }
            var wireTwist = MultiCoreTwistCheck(wireList);
            if (wireTwist != null && wireTwist.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetTwistCoreCntErrorDataTable(wireTwist, @" 트위스트,PRET,이더넷 코어수 확인하세요.");
                frm.ShowDialog();
            }
            var fromToErr = WireFromToCheck(wireList);
            if (fromToErr != null && fromToErr.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetWireFromToErrorDataTable(fromToErr, @" From - To 위치가 동일합니다.");
                frm.ShowDialog();
            }
            var InternalErr = WireInternalNumberCheck(wireList);
            if (InternalErr != null && InternalErr.Count != 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                var frm = new RevisionErrorForm();
                frm.SetWireInternalNumberErrorDataTable(InternalErr, @" InternalNumber를 확인하세요.");
                frm.ShowDialog();
            }

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            if (checking) XtraMessageBox.Show("WireList Check 완료");
            return true;
        }

        /// <summary>
        /// Groups wires by WireName and returns every wire of each name that occurs more than once.
        /// For names A, B, A, both A wires are returned and B is not. When nothing repeats the
        /// result is an empty list rather than null, which is why the caller tests Count.
        /// </summary>
        private static List<WireList> WireNameDuplacateCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var wireDic = new Dictionary<string, List<WireList>>();
            foreach (var wire in wirelist)
            {
                if (!wireDic.ContainsKey(wire.WireName))
                    wireDic.Add(wire.WireName, new List<WireList>() { wire });
                else
                    wireDic[wire.WireName].Add(wire);
            }
            var wireErrList = new List<WireList>();
            foreach (var errList in wireDic.Where(err => err.Value.Count > 1))
            {
                wireErrList.AddRange(errList.Value);
            }
            return wireErrList;
        }

        /// <summary>
        /// Returns each paired wire whose SQ differs from at least one other wire with the same
        /// PairId. Wires whose names contain SldChar or SthChar are left out on both sides of the
        /// comparison. For a pair with SQ 0.5, 0.5 and 0.35, all three wires are returned, since
        /// each has a partner with a different value. Values are compared with exact double
        /// equality.
        /// </summary>
        private static List<WireList> GetdDifferentSQCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var shChar = HarnessAppSettings.SldChar;
            var szChar = HarnessAppSettings.SthChar;
            return wirelist.Where(wire => wire.PairId != "" && !wire.WireName.Contains(shChar) && !wire.WireName.Contains(szChar))
                .Select(wire => new { wire, wPair = wire.PairId })
                .Select(a => new { a, wSQ = a.wire.CrossSectionAreaVal })
                .Where(a => wirelist.Any(pWire => pWire.PairId == a.a.wPair && pWire.CrossSectionAreaVal != a.wSQ && !pWire.WireName.Contains(shChar) && !pWire.WireName.Contains(szChar)))
                .Select(a => a.a.wire).ToList();
        }
  

        /// <summary>
        /// Flags a wire when its OptionExpression does not hold as many "(" as ")". For example,
        /// "(A+(B)" ends with a count of 1 and is flagged, while "(A)+(B)" ends at 0. Wires with an
        /// empty or null expression are not examined.
        /// </summary>
        private static List<WireList> GetOptionBracketsCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var wireOptErrList = new List<WireList>();
            foreach (var wire in wirelist.Where(w => !string.IsNullOrEmpty(w.OptionExpression)))
            {
                var arrAtoms = new List<string>();
                var expr = wire.OptionExpression;
                int sum = 0;
                for (int i = 0; i < expr.Length; i++)
                {
                    var atom = expr.Substring(i, 1);
                    if (atom.Equals("(")) sum++;
                    if (atom.Equals(")")) sum--;
                }
                if (!sum.Equals(0))
                {
                    wireOptErrList.Add(wire);
                }

            }
            return wireOptErrList;
        }

        /// <summary>
        /// Wires with an HC are grouped by HC, and the rest by PairId. A wire is flagged when any
        /// wire in its group has a different OptionExpression; with HC "H1" on options "A" and
        /// "A+B", both wires are flagged. A wire with neither an HC nor a PairId is not compared at
        /// all.
        /// </summary>
        private static List<WireList> GetdDifferentOptCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var errlist = new List<WireList>();
            foreach (var wire in wirelist.Where(wire => wire.HC != "" || wire.PairId != ""))
            {
                if (wire.HC != "")
                {
                    var wPair = wire.HC;
                    var wOpt = wire.OptionExpression;
                    if (wirelist.Where(pWire => pWire.HC == wPair)
                        .Any(pWire => pWire.OptionExpression != wOpt))
                    {
                        errlist.Add(wire);
                    }
                }
                else
                {
                    var wPair = wire.PairId;
                    var wOpt = wire.OptionExpression;
                    if (wirelist.Where(pWire => pWire.PairId == wPair)
                        .Any(pWire => pWire.OptionExpression != wOpt))
                    {
                        errlist.Add(wire);
                    }
                }
            }
            return errlist;
        }

        /// <summary>
        /// Visits each distinct PairId once and adds the whole pair whenever a rule fails, so the
        /// same wire can appear more than once. A single-wire pair is flagged. A pair with any name
        /// containing "#" or "%" skips the remaining rules. Any other pair is flagged when it has
        /// more wires than the core limit or when its Sub flags differ.
        /// </summary>
        private static List<WireList> MultiCoreTwistCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var errlist = new List<WireList>();
            var checkPair = new List<string>();
            foreach (var pWire in wirelist.Where(w => !string.IsNullOrEmpty(w.PairId)))
            {
                string wPair = pWire.PairId;

                // checkPair records the pair ids already handled, so a pair of three wires is
                // evaluated once rather than three times.
                if (checkPair.Contains(wPair)) continue;
                checkPair.Add(wPair);
                var pairs = wirelist.Where(p => p.PairId.Equals(wPair)).ToArray();

                // The lone wire is added here and then passes the later rules, since one wire can
                // neither exceed a limit of two nor disagree with itself on Sub.
                if (pairs.Count() == 1)
                {
                    errlist.AddRange(pairs);
                }

                if (pairs.Any(c => c.WireName.Contains("#") || c.WireName.Contains("%")))
                {
                    continue;
                }
                // The limit comes from the first wire seen for the pair: a MAT containing "T_"
                // allows three wires, anything else two. For example, a pair of four wires with
                // MAT "AVSST_05" exceeds 3 and is flagged.
                int noCore = pWire.MAT.Contains("T_") ? 3 : 2/*PRET TEE, Twist*/;
                if (pairs.Count() > noCore)
                {
                    errlist.AddRange(pairs);
                }

                //SUB체크
                var isSub = pairs[0].Sub;
                // Every wire is compared with the first wire's Sub flag. One mismatch adds the
                // whole pair and ends the scan.
                foreach (var wire in pairs)
                {
                    if (isSub != wire.Sub)
                    {
                        errlist.AddRange(pairs);
                        break;
                    }
                }

            }
            return errlist;
        }

        /// <summary>
        /// Returns the wires whose internal number contains "?". This includes the "?Ethernet" and
        /// "?Shield" markers that AddWireListData writes when it finds no library entry.
        /// </summary>
        private static List<WireList> WireInternalNumberCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var errlist = wirelist.Where(w => w.InternalNumber.Contains("?")).ToList();
            return errlist;
        }

        /// <summary>
        /// Flags a wire whose from connector and pin, joined into one string, equal its to
        /// connector and pin, for example from C1/3 to C1/3. A wire with an empty to end is never
        /// flagged, even when its from end is empty too.
        /// </summary>
        private static List<WireList> WireFromToCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var errlist = wirelist.Where(w =>
                w.FromConnectorId + w.FromPinId == w.ToConnectorId + w.ToPinId &&
                !String.IsNullOrEmpty(w.ToConnectorId + w.ToPinId)).ToList();
            return errlist;
        }

        /// <summary>
        /// Applies the same Sub rule as the end of MultiCoreTwistCheck, but to every pair,
        /// including pairs with "#" or "%" names. A pair with Sub true, false, true is returned
        /// whole.
        /// </summary>
        private static List<WireList> MultiCoreSubCheck(IEnumerable<WireList> wirelist)
        {
            if (wirelist == null) return null;
            var errlist = new List<WireList>();
            var checkPair = new List<string>();
            foreach (var pWire in wirelist.Where(w => !string.IsNullOrEmpty(w.PairId)))
            {
                string wPair = pWire.PairId;

                if (checkPair.Contains(wPair)) continue;
                checkPair.Add(wPair);
                var pairs = wirelist.Where(p => p.PairId.Equals(wPair)).ToArray();
                //SUB체크
                var isSub = pairs[0].Sub;
                foreach (var wire in pairs)
                {
                    if (isSub != wire.Sub)
                    {
                        errlist.AddRange(pairs);
                        break;
                    }
                }

            }
            return errlist;
        }

        /// <summary>
        /// Lists wires that are still untyped (empty Wiretype) and not SLDT when no GeneralWire has
        /// both the wire's MAT as MaterialCode and its SQ as CrossSectionArea. For MAT "AVSS" at
        /// 0.5, a library with AVSS 0.35 and AVSS 0.5 matches, so the wire is not listed; a library
        /// with only AVSS 0.35 lists it. This lookup uses MAT, whereas AddWireListData matches on
        /// Material.
        /// </summary>
        private static List<WireList> NoGeneralWireListData(IEnumerable<WireList> wireLists)
        {
            var generalWireLibrary = HarnessAppSettings.PartDB.Parts<GeneralWire>();
            return wireLists.Where(wire => wire.Wiretype == "" && !wire.MAT.Equals("SLDT"))
                .Select(wire => new { wire, notReg = generalWireLibrary.All(gWire => gWire.MaterialCode != wire.MAT || (gWire.MaterialCode == wire.MAT && gWire.CrossSectionArea != wire.CrossSectionAreaVal)) })
                .Where(a => a.notReg).Select(a => a.wire).ToList();
        }

        /// <summary>
        /// The first pass covers wires whose names contain HvChar. It flags a wire with no HC, then
        /// one with no internal number, then any wire whose HC an earlier wire already took. Of
        /// three wires sharing HC "H1", the second and third are flagged. hcList keeps the HC
        /// values accepted so far.
        /// </summary>
        private static List<WireList> HybridInternalNumberCheck(IEnumerable<WireList> wireLists)
        {
            var hcChar = HarnessAppSettings.HvChar;
            var internalErrList = new List<WireList>();
            var hcList = new List<string>();
            foreach (var hybrid in wireLists.Where(w =>w.WireName.Contains(hcChar)))
            {
                if (string.IsNullOrEmpty(hybrid.HC))
                {
                    internalErrList.Add(hybrid);
                }
                else if (string.IsNullOrEmpty(hybrid.InternalNumber))
                {
                    internalErrList.Add(hybrid);
                }
                else
                {
                    var hc = hybrid.HC;
                    if (hcList.Contains(hc))
                    {
                        internalErrList.Add(hybrid);
                    }
                    else hcList.Add(hc);
                }
            }
            // When no HvChar wire had a usable HC, the pair comparison below is skipped entirely.
            if (hcList.Count == 0) return internalErrList;

            //하이브리드 페어간 체크
            var pairHCDic = new Dictionary<string, string>();
            // The second pass covers every paired wire, not only HvChar ones. The first wire seen
            // for each PairId fixes the expected HC, and later wires with another HC are flagged.
            // For a pair with HC "H1", "H1", "H2", only the third wire is returned.
            foreach (var hybridPair in wireLists.Where(w => !string.IsNullOrEmpty(w.PairId)))
            {
                if (!pairHCDic.ContainsKey(hybridPair.PairId))
                {
                    pairHCDic.Add(hybridPair.PairId, hybridPair.HC);
                }
                if (pairHCDic[hybridPair.PairId] != hybridPair.HC)
                {
                    internalErrList.Add(hybridPair);
                }
            }

            return internalErrList;
        }

        /// <summary>
        /// Lists wires with an empty internal number whose names do not contain HvChar. Before
        /// returning, each listed wire that has a PairId receives pair values: the SQ of the last
        /// wire in the pair, and all pair colors joined with "/". For a pair colored "B" and "W" at
        /// 0.5, each listed wire ends with Color "B/W" and SQ 0.5.
        /// </summary>
        private static List<WireList> NoSpecialWireListData(IEnumerable<WireList> wireLists)
        {
            var hcChar = HarnessAppSettings.HvChar;
            var noSpecialList = wireLists == null ? null : wireLists.Where(wire => wire.InternalNumber == "" && !wire.WireName.Contains(hcChar)).ToList();

            //PAIR끼리 SQ를 합치고 색상을 합쳐준다.
            var tempList = new List<WireList>();
            // tempList holds the same objects as the input, so the writes below change the
            // caller's wires, not copies.
            tempList.AddRange(noSpecialList);

            foreach (var spcWire in tempList)
            {
                if (string.IsNullOrEmpty(spcWire.PairId)) continue;
                var pairWires = wireLists.Where(w => w.PairId == spcWire.PairId);
                double pairsSQ = 0.0;
                string pairsColor = "";
                string sym = "";
                // The separator is only set once some color has been appended, so a leading empty
                // color adds no slash: colors "" and "W" give "W". pairsSQ is overwritten on every
                // step, so the last wire of the pair decides it.
                foreach (var pairWire in pairWires)
                {
                    pairsSQ = pairWire.CrossSectionAreaVal;
                    pairsColor += sym + pairWire.Color;
                    if (!string.IsNullOrEmpty(pairsColor)) sym = "/";
                }
                spcWire.CrossSectionAreaVal = pairsSQ;
                spcWire.Color = pairsColor;
            }

            return tempList;
        }
        /// <summary>
        /// Fills in library data on each wire in place. It first groups paired wires by MAT for the
        /// ShieldCore, Ethernet, Twisted and PRET types, looks up one special-wire document per
        /// group, and writes that document's internal number onto the group. SLDT wires are looked
        /// up one by one, by name. A final pass picks one branch per wire and copies joint area,
        /// diameter and internal number from those lookups. For ordinary wires it instead builds a
        /// code with PartLibHelper.MakeWireCode and reads the GeneralWire library.
        /// </summary>
        public static void AddWireListData(IList<WireList> wireLists, bool _bySlash)
        {
            if (wireLists == null) return;
            string hvChar = HarnessAppSettings.HvChar;
            string shChar = HarnessAppSettings.SldChar;
            string szChar = HarnessAppSettings.SthChar;
            var generalWireLibrary = HarnessAppSettings.PartDB.Parts<GeneralWire>();

            //쉴드코어 세팅 / K - Mat
            var shieldCoreLists = new Dictionary<string, List<WireList>>();
            // Only ShieldCore wires that have a PairId and no HvChar, SldChar or SthChar in the
            // name are grouped. The shield and sheath wires themselves are filled in later, from
            // the group that shares their MAT.
            foreach (var shieldCore in wireLists.Where(w => !string.IsNullOrEmpty(w.PairId) && w.Wiretype.Equals("ShieldCore") && !w.WireName.Contains(hvChar) && !w.WireName.Contains(shChar) && !w.WireName.Contains(szChar)))
            {
                if (!shieldCoreLists.ContainsKey(shieldCore.MAT))
                {
                    shieldCoreLists.Add(shieldCore.MAT, new List<WireList> { shieldCore });
                }
                else
                {
                    shieldCoreLists[shieldCore.MAT].Add(shieldCore);
                }
            }
            var shieldCoreSpecial = new Dictionary<string, WireList>();

            foreach (var shieldCoreList in shieldCoreLists)
            {
                // When the library has no document for a group, the group stays out of
                // shieldCoreSpecial. The final pass then treats its cores as ordinary wires, and
                // marks same-MAT shield or sheath wires "?Shield" unless another lookup covers
                // that MAT.
                var shieldCoreBson = PartLibHelper.GetSpecialWireBsonDocument(shieldCoreList.Value);
                if (shieldCoreBson == null) continue;
                // This WireList only holds the looked-up joint area, diameter and internal number,
                // stored under the MAT key for the final pass.
                var parameter = new WireList()
                {
                    JointCrossSectionArea = SpecialWireGetter.ShieldCrossSectionArea(shieldCoreBson),
                    OutsideDiaMeter = SpecialWireGetter.ShieldDiameter(shieldCoreBson),
                    InternalNumber = PartGetter.InternalNumber(shieldCoreBson),
                };
                shieldCoreSpecial.Add(shieldCoreList.Key, parameter);
                foreach (var item in shieldCoreList.Value)
                {
                    item.InternalNumber = parameter.InternalNumber;
                }
            }

            //이더넷 / K - Mat
            var ethernetRecord = new Dictionary<string, List<WireList>>();
            foreach (var wire in wireLists.Where(w => !string.IsNullOrEmpty(w.PairId) && w.Wiretype.Equals("Ethernet")))
            {
                if (!ethernetRecord.ContainsKey(wire.MAT))
                {
                    ethernetRecord.Add(wire.MAT, new List<WireList> { wire });
                }
                else
                {
                    ethernetRecord[wire.MAT].Add(wire);
                }
            }
            var ethernetSpecial = new Dictionary<string, WireList>();

            foreach (var etherPair in ethernetRecord)
            {
                var ethernetBson = PartLibHelper.GetSpecialWireBsonDocument(etherPair.Value);
                if (ethernetBson == null) continue;
                // Unlike the shield-core holder, the Ethernet, Twisted and PRET holders set no
                // JointCrossSectionArea. The final pass therefore copies whatever a new WireList
                // holds for that field onto those wires.
                var parameter = new WireList()
                {
                    InternalNumber = PartGetter.InternalNumber(ethernetBson),
                    OutsideDiaMeter = SpecialWireGetter.ShieldDiameter(ethernetBson),
                };
                ethernetSpecial.Add(etherPair.Key, parameter);
                foreach (var item in etherPair.Value)
                {
                    item.InternalNumber = parameter.InternalNumber;
                }
            }

            //트위스트 Dictionary
            var twistedRecord = new Dictionary<string, List<WireList>>();
            foreach (var twistedWire in wireLists.Where(w => !string.IsNullOrEmpty(w.PairId) && w.Wiretype.Equals("Twisted")))
            {
                if (!twistedRecord.ContainsKey(twistedWire.MAT))
                {
                    twistedRecord.Add(twistedWire.MAT, new List<WireList> { twistedWire });
                }
                else
                {
                    twistedRecord[twistedWire.MAT].Add(twistedWire);
                }
            }
            var twistedSpecial = new Dictionary<string, WireList>();

            foreach (var twistedPair in twistedRecord)
            {
                var twistedBson = PartLibHelper.GetSpecialWireBsonDocument(twistedPair.Value);
                if (twistedBson == null) continue;
                var parameter = new WireList()
                {
                    InternalNumber = PartGetter.InternalNumber(twistedBson),
                    OutsideDiaMeter = SpecialWireGetter.ShieldDiameter(twistedBson),
                };
                twistedSpecial.Add(twistedPair.Key, parameter);
                foreach (var item in twistedPair.Value)
                {
                    item.InternalNumber = parameter.InternalNumber;
                }
            }

            //PRET Dictionary
            var pretRecord = new Dictionary<string, List<WireList>>();
            foreach (var pretWire in wireLists.Where(w => !string.IsNullOrEmpty(w.PairId) && w.Wiretype.Equals("PRET")))
            {
                if (!pretRecord.ContainsKey(pretWire.MAT))
                {
                    pretRecord.Add(pretWire.MAT, new List<WireList> { pretWire });
                }
                else
                {
                    pretRecord[pretWire.MAT].Add(pretWire);
                }
            }
            var pretSpecial = new Dictionary<string, WireList>();

            foreach (var pretPair in pretRecord)
            {
                var pretBson = PartLibHelper.GetSpecialWireBsonDocument(pretPair.Value);
                if (pretBson == null) continue;
                var parameter = new WireList()
                {
                    InternalNumber = PartGetter.InternalNumber(pretBson),
                    OutsideDiaMeter = SpecialWireGetter.ShieldDiameter(pretBson),
                };
                pretSpecial.Add(pretPair.Key, parameter);
                foreach (var item in pretPair.Value)
                {
                    item.InternalNumber = parameter.InternalNumber;
                }
            }

            //SLDT Dictionary
            var sldtRecord = new Dictionary<string, WireList>();
            // SLDT wires are keyed by WireName, not by MAT. The lookup receives a new WireList
            // built from each wire, so each SLDT wire is resolved on its own.
            foreach (var sldt in wireLists.Where(w => w.MAT.Equals("SLDT")))
            {
                sldtRecord.Add(sldt.WireName, new WireList(sldt));
            }
            var sldtSpecial = new Dictionary<string, WireList>();

            foreach (var sldtPair in sldtRecord)
            {
                var sldtBson = PartLibHelper.GetSLDTWire(sldtPair.Value);
                if (sldtBson == null) continue;
                var parameter = new WireList()
                {
                    JointCrossSectionArea = SpecialWireGetter.ShieldCrossSectionArea(sldtBson),
                    OutsideDiaMeter = SpecialWireGetter.ShieldDiameter(sldtBson),
                    InternalNumber = PartGetter.InternalNumber(sldtBson),
                };
                sldtSpecial.Add(sldtPair.Key, parameter);
            }



            // Branch order matters: each wire takes the first case that applies. The order is
            // shield or sheath by name, then PRET, Twisted, Ethernet, and finally the general
            // case. Wires typed "Twist" by ConvertECDtoWireList match none of the special
            // branches, unless their MAT has Ethernet data, so they are coded through the general
            // case.
            foreach (var Wr in wireLists)
            {
                if ((Wr.WireName.Contains(shChar) || Wr.WireName.Contains(szChar)) && shieldCoreSpecial.ContainsKey(Wr.MAT))
                {
                    Wr.JointCrossSectionArea = shieldCoreSpecial[Wr.MAT].JointCrossSectionArea;
                    // A sheath takes the SQ of the first core in its MAT group and becomes
                    // "WireSheath". A shield takes the group's joint area as its SQ and becomes
                    // "Shield". shieldCoreLists always holds the key here, because
                    // shieldCoreSpecial is only filled from its groups.
                    if (Wr.WireName.Contains(szChar))
                    {
                        Wr.CrossSectionAreaVal = shieldCoreLists[Wr.MAT].First().CrossSectionAreaVal;
                        Wr.Wiretype = "WireSheath";
                    }
                    else
                    {
                        Wr.CrossSectionAreaVal = shieldCoreSpecial[Wr.MAT].JointCrossSectionArea;
                        Wr.Wiretype = "Shield";
                    }
                    Wr.OutsideDiaMeter = shieldCoreSpecial[Wr.MAT].OutsideDiaMeter;
                    Wr.InternalNumber = shieldCoreSpecial[Wr.MAT].InternalNumber;
                }
                else if (Wr.Wiretype.Equals("PRET") && pretSpecial.ContainsKey(Wr.MAT))
                {
                    Wr.JointCrossSectionArea = pretSpecial[Wr.MAT].JointCrossSectionArea;
                    Wr.OutsideDiaMeter = pretSpecial[Wr.MAT].OutsideDiaMeter;
                    Wr.InternalNumber = pretSpecial[Wr.MAT].InternalNumber;
                }
                else if( Wr.Wiretype.Equals("Twisted") && twistedSpecial.ContainsKey(Wr.MAT))
                {
                    Wr.JointCrossSectionArea = twistedSpecial[Wr.MAT].JointCrossSectionArea;
                    Wr.OutsideDiaMeter = twistedSpecial[Wr.MAT].OutsideDiaMeter;
                    Wr.InternalNumber = twistedSpecial[Wr.MAT].InternalNumber;

                }
                else if (Wr.Wiretype.Equals("Ethernet") || ethernetSpecial.ContainsKey(Wr.MAT))
                {
                    // This branch is also entered for any wire whose MAT has Ethernet data,
                    // whatever its type. Without that data, an "Ethernet" wire is marked
                    // "?Ethernet", which WireInternalNumberCheck later reports.
                    if (ethernetSpecial.ContainsKey(Wr.MAT))
                    {
                        Wr.JointCrossSectionArea = ethernetSpecial[Wr.MAT].JointCrossSectionArea;
                        Wr.OutsideDiaMeter = ethernetSpecial[Wr.MAT].OutsideDiaMeter;
                        Wr.InternalNumber = ethernetSpecial[Wr.MAT].InternalNumber;
                        if (Wr.WireName.Contains(shChar))
                        {
                            Wr.CrossSectionAreaVal = ethernetSpecial[Wr.MAT].JointCrossSectionArea;
                            Wr.Wiretype = "Shield";
                        }
                    }
                    else
                    {
                        Wr.InternalNumber = "?Ethernet";
                    }
                }
                else
                {
                    // HybridCable wires with HvChar in the name keep their values. The continue
                    // also skips the plating rule at the end of the loop.
                    if (Wr.Wiretype.Equals("HybridCable") && Wr.WireName.Contains(hvChar)) continue;
                    if (Wr.MAT.Equals("SLDT") && sldtSpecial.ContainsKey(Wr.WireName))
                    {
                        Wr.JointCrossSectionArea = sldtSpecial[Wr.WireName].JointCrossSectionArea;
                        Wr.OutsideDiaMeter = sldtSpecial[Wr.WireName].OutsideDiaMeter;
                        Wr.InternalNumber = sldtSpecial[Wr.WireName].InternalNumber;
                    }
                    else
                    {
                        // A shield or sheath name that reaches this point had no matching
                        // shield-core or Ethernet data, so it is marked "?Shield" and loses its
                        // type.
                        if (Wr.WireName.Contains(shChar) || Wr.WireName.Contains(szChar))
                        {
                            Wr.InternalNumber = "?Shield";
                            Wr.Wiretype = "";
                        }
                        else if (!string.IsNullOrEmpty(Wr.Material) && !string.IsNullOrEmpty(Wr.Color))
                        {
                            // MakeWireCode receives Material, SQ and Color. An
                            // InvalidOperationException is only written to the console, and the
                            // wire keeps the internal number it had before.
                            try
                            {
                                Wr.InternalNumber = PartLibHelper.MakeWireCode(Wr.Material, Wr.CrossSectionAreaVal, Wr.Color, _bySlash);
                            }
                            catch (InvalidOperationException)
                            {
                                Console.WriteLine(@"Invalid operation");
                            }

                        }
                        // ReSharper disable once PossibleMultipleEnumeration
                        foreach (var gWr in generalWireLibrary.Where(Gwr => Wr.Material.Equals(Gwr.MaterialCode) && Wr.CrossSectionAreaVal.Equals(Gwr.CrossSectionArea)))
                        {
                            // Only the first GeneralWire whose MaterialCode equals Material and
                            // whose CrossSectionArea equals the SQ is used. With no match,
                            // diameter and joint area stay unchanged. This lookup runs even when
                            // no code was built above.
                            Wr.OutsideDiaMeter = gWr.OutsideDiameter;
                            Wr.JointCrossSectionArea = gWr.JointCrossSectionArea;
                            break;
                        }
                    }
                }
                // Both plating types become "U" when MAT is exactly FLALUY or FLALRY or contains
                // their pair-suffixed forms, such as "FLALUYT_03" from a twisted pair.
                if (Wr.MAT == "FLALUY" || Wr.MAT == "FLALRY" || Wr.MAT.Contains("FLALUYT_") || Wr.MAT.Contains("FLALRYT_"))
                {
                    Wr.FromPinPlatingType = "U";
                    Wr.ToPinPlatingType = "U";
                }
            }
        }

        /// <summary>
        /// Scans rows top to bottom and, within each row, each pair of neighbouring cells left to
        /// right. The left cell must contain firstHeader as a case-sensitive substring, and the
        /// right cell must equal secondHeader ignoring case. The first match returns its row and
        /// the left cell's column; cells "NO." and "cir_no" at row 3, columns 0 and 1, give (3, 0)
        /// for the pair NO/CIR_NO. Returns null when no row matches.
        /// </summary>
        private static CellPoint GetHeaderPoint(ISheet sheet, string firstHeader, string secondHeader)
        {
            bool isPartlist = false;
            bool isWirelist = false;

            int partlistFirstColumn = 0;
            int partlistFirstRow = 0;

            int wirelistFirstColumn = 0;
            int wirelistFirstRow = 0;

            int rowCount = sheet.LastRowNum + (1);
            for (int i = 0; i < rowCount; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;
                int cellLastColumn = row.LastCellNum;

                // The bound stops one short of LastCellNum so that j + 1 still lies inside the
                // row.
                for (int j = 0; j < cellLastColumn - 1; j++)
                {
                    string prevCellV = getCellString(row.GetCell(j));
                    string nextCellV = getCellString(row.GetCell(j + 1));

                    if (!prevCellV.Contains(firstHeader)) continue;
                    if (string.Compare(nextCellV, secondHeader, true) != 0) continue;

                    wirelistFirstRow = i;
                    wirelistFirstColumn = j;
                    isWirelist = true;
                    break;

                }
                if (isWirelist)
                {
                    break;
                }
            }

            if (isPartlist || isWirelist)
                return new CellPoint(wirelistFirstRow, wirelistFirstColumn);
            return null;
        }

        /// <summary>
        /// Maps DataTable columns to wire fields using fixed indices per layout. Types other than
        /// ECD, TalrimexCAD and DBF use the fenviVo indices. Returns null if the ECD harness selection
        /// is cancelled.
        /// </summary>
        public static List<WireList> DataTableToWireList(DataTable dataTable, string type, bool _bySlash)
        {
            // For example, ECD reads the name from column 1, SQ from 2 and color from 3.
            // TalrimexCAD reads the name from 1 and SQ from 3.
            int IDnumber = (type.Equals("ECD")) ? 1 : ((type.Equals("TalrimexCAD")) ? 1 : (type.Equals("DBF") ? 0 : 0));
            int crossV = (type.Equals("ECD")) ? 2 : ((type.Equals("TalrimexCAD")) ? 3 : (type.Equals("DBF") ? 2 : 3));
            int clr = (type.Equals("ECD")) ? 3 : ((type.Equals("TalrimexCAD")) ? 4 : (type.Equals("DBF") ? 3 : 4));
            int mat = (type.Equals("ECD")) ? 4 : ((type.Equals("TalrimexCAD")) ? 2 : (type.Equals("DBF") ? 1 : 2));
            // The DBF layout is the most spread out: from connector at 15, from pin at 20, to
            // connector at 16 and to pin at 22.
            int fromC = (type.Equals("ECD")) ? 5 : ((type.Equals("TalrimexCAD")) ? 9 : (type.Equals("DBF") ? 15 : 8));
            int fromP = (type.Equals("ECD")) ? 6 : ((type.Equals("TalrimexCAD")) ? 12 : (type.Equals("DBF") ? 20 : 9));
            int fromPlate = (type.Equals("ECD")) ? 7 : ((type.Equals("TalrimexCAD")) ? 10 : (type.Equals("DBF") ? 27 : 10));
            int toC = (type.Equals("ECD")) ? 8 : ((type.Equals("TalrimexCAD")) ? 13 : (type.Equals("DBF") ? 16 : 11));
            int toP = (type.Equals("ECD")) ? 9 : ((type.Equals("TalrimexCAD")) ? 16 : (type.Equals("DBF") ? 22 : 12));
            int toPlate = (type.Equals("ECD")) ? 10 : ((type.Equals("TalrimexCAD")) ? 14 : (type.Equals("DBF") ? 28 : 13));
            int option = (type.Equals("ECD")) ? 11 : ((type.Equals("TalrimexCAD")) ? 7 : (type.Equals("DBF") ? 6 : 5));

            // Collects each distinct HARN value of ECD rows, in first-seen order. The list drives
            // the harness selection dialog after all rows are read.
            var harness = new List<string>();

            var wireList = new List<WireList>();
            foreach (var o in dataTable.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                // Rows without a wire name are skipped, so they count neither as wires nor toward
                // the harness list.
                if (row[IDnumber].ToString().Trim() == "") continue;
                // Additional length comes from column 17 for TalrimexCAD, 15 for fenviVo and 10
                // for DBF; ECD has none and uses "0". An empty cell gives 0, while non-numeric
                // text raises a FormatException out of this method.
                var strLength = type.Equals("TalrimexCAD") ? row[17].ToString() : (type.Equals("fenviVo") ? row[15].ToString() : (type.Equals("DBF") ? row[10].ToString() : "0"));
                var addLength = string.IsNullOrEmpty(strLength) ? 0 : Convert.ToDouble(strLength);

                // Sub is read per layout. It is exact "TRUE" in column 22 for TalrimexCAD, the
                // circle mark in column 1 for fenviVo, and exact "True" in column 34 for DBF. For
                // ECD it comes from the listed fragments in the harness name in column 0, or from
                // the exact wire name "1.5DS-CV". Any other layout key gets false.
                bool isSub = false;
                switch (type)
                {
                    case "TalrimexCAD":
                        isSub = (row[22].ToString().Equals("TRUE"));
                        break;
                    case "fenviVo":
                        isSub = (row[1].ToString().Equals("○"));
                        break;
                    case "DBF":
                        isSub = (row[34].ToString().Equals("True"));
                        break;
                    case "ECD":
                        {
                            isSub = (row[0].ToString().Contains("_ABAG") || row[0].ToString().Contains("A_BAG") || row[0].ToString().Contains("_FAK") || row[0].ToString().Contains("_ETH"));
                            if (row[IDnumber].ToString().Trim() == "1.5DS-CV") isSub = true;
                            break;
                        }
                    default:
                        isSub = false;
                        break;
                }

                double crossVal = 0;
                try
                {
                    crossVal = Convert.ToDouble(row[crossV]);
                }
                catch
                {
                    XtraMessageBox.Show("SQUA.를 변환할 수 없습니다. \nWire : " + row[IDnumber].ToString().Trim() + "  SQUA:" + row[crossV].ToString().Trim());
                }
                var wire = new WireList
                {
                    WireName = row[IDnumber].ToString().Trim(),
                    Sub = isSub,
                    CrossSectionAreaVal = crossVal,
                    Color = row[clr].ToString().Trim(),
                    Material = row[mat].ToString().Trim(),
                    MAT = row[mat].ToString().Trim(),
                    FromConnectorId = row[fromC].ToString().Trim(),
                    FromPinId = row[fromP].ToString().Trim(),
                    FromPinPlatingType = row[fromPlate].ToString().Trim(),
                    ToConnectorId = row[toC].ToString().Trim(),
                    ToPinId = row[toP].ToString().Trim(),
                    ToPinPlatingType = row[toPlate].ToString().Trim(),
                    OptionExpression = row[option].ToString().Trim(),
                    AdditionLength = addLength,
                };
                if (type.Equals("ECD"))
                {
                    var harn = row[0].ToString();
                    wire.SectionItem = harn;
                    if (!harness.Contains(harn)) harness.Add(harn);
                }
                var temp = wire.MAT;
                //옵션 치환
                var zero = wire.OptionExpression;
                // The option text passes through OptHelper.ChangeOptionExpressionDigitByMFG before
                // any later step. Brackets and spaces are only stripped afterwards, in
                // ConvertECDtoWireList.
                wire.OptionExpression = WiringSystem.Presentor.Helper.OptHelper.ChangeOptionExpressionDigitByMFG(zero);

                switch (type)
                {
                    case "ECD":
                        wire.SectionItem = row[0].ToString();
                        break;
                    case "TalrimexCAD":
                        wire.PairId = row[8].ToString().Trim();
                        // Plating letters are mapped the same way for both ends: "G" becomes "*",
                        // "V" becomes "@", and anything else is kept upper-cased. Column 6 then
                        // overrides both ends when it holds G or V. From "g", to "x" and an empty
                        // column 6 give "*" and "X"; column 6 "V" gives "@" at both ends.
                        switch (row[fromPlate].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.FromPinPlatingType = "*";
                                break;
                            case "V":
                                wire.FromPinPlatingType = "@";
                                break;
                            default:
                                wire.FromPinPlatingType = row[fromPlate].ToString().Trim().ToUpper();
                                break;
                        }
                        switch (row[toPlate].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.ToPinPlatingType = "*";
                                break;
                            case "V":
                                wire.ToPinPlatingType = "@";
                                break;
                            default:
                                wire.ToPinPlatingType = row[toPlate].ToString().Trim().ToUpper();
                                break;
                        }
                        switch (row[6].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.FromPinPlatingType = "*";
                                wire.ToPinPlatingType = "*";
                                break;
                            case "V":
                                wire.FromPinPlatingType = "@";
                                wire.ToPinPlatingType = "@";
                                break;
                        }
                        break;
                    case "DBF":
                        // DBF takes the pair id from column 11 and HC from column 35. It uses
                        // column 5 the way TalrimexCAD uses column 6, to override both plating
                        // ends.
                        wire.PairId = row[11].ToString().Trim();
                        wire.HC = row[35].ToString().Trim();
                        // DBF and fenviVo take the internal number from the file only for wires with
                        // an HC.
                        if (!string.IsNullOrEmpty(wire.HC)) wire.InternalNumber = row[9].ToString().Trim();
                        switch (row[fromPlate].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.FromPinPlatingType = "*";
                                break;
                            case "V":
                                wire.FromPinPlatingType = "@";
                                break;
                            default:
                                wire.FromPinPlatingType = row[fromPlate].ToString().Trim().ToUpper();
                                break;
                        }
                        switch (row[toPlate].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.ToPinPlatingType = "*";
                                break;
                            case "V":
                                wire.ToPinPlatingType = "@";
                                break;
                            default:
                                wire.ToPinPlatingType = row[toPlate].ToString().Trim().ToUpper();
                                break;
                        }
                        switch (row[5].ToString().Trim().ToUpper())
                        {
                            case "G":
                                wire.FromPinPlatingType = "*";
                                wire.ToPinPlatingType = "*";
                                break;
                            case "V":
                                wire.FromPinPlatingType = "@";
                                wire.ToPinPlatingType = "@";
                                break;
                        }
                        break;

                    case "fenviVo":
                        // fenviVo reads HC from column 6, the internal number from column 14 when
                        // HC is set, and the pair id from column 7. None of these is trimmed.
                        wire.HC = row[6].ToString();
                        if (!string.IsNullOrEmpty(wire.HC)) wire.InternalNumber = row[14].ToString();
                        wire.PairId = row[7].ToString();
                        break;
                }
                wireList.Add(wire);
            }

            // When every wire is flagged Sub, all flags are cleared, so a sheet never comes back
            // with only Sub wires; three wires that are all Sub become three non-Sub wires. The
            // Select changes each wire and returns the same objects.
            var EleCount = wireList.Count(w => !w.Sub);
            if (EleCount == 0)
            {
                wireList = wireList.Select(s =>                     {
                        s.Sub = false;
                        return s;
                    }).ToList();
            }

            // ECD input skips ConvertSpecialWireMaterialCode, so its Wiretype and InternalNumber
            // are not cleared and its MAT is not rewritten. The other layouts are normalised there
            // first.
            if (type.Equals("ECD"))
            {
                // The dialog appears only with two or more distinct HARN values; with one, every
                // wire is kept and Sub flags stay as read. Cancelling the dialog returns null for
                // this sheet.
                if (harness.Count > 1)
                {
                    var sHarnForm = new MultiSelectionDialog(harness, true);
                    sHarnForm.Text = @" WireList - Harness item selection";
                    sHarnForm.ShowDialog();
                    if (sHarnForm.DialogResult != DialogResult.OK)
                    {
                        return null;
                    }
                    // The warning is informational only. Wires with an empty HARN survive the
                    // filter below only if the selection contains the empty value.
                    if (wireList.Any(wire => string.IsNullOrEmpty(wire.SectionItem))) XtraMessageBox.Show("HARN 필드가 비어있는 회로가 존재합니다.");
                    var seleWires = wireList.Where(wire => sHarnForm.selectedItem.Contains(wire.SectionItem)).ToList();
                    wireList = seleWires;
                    // With a single harness chosen, Sub flags are cleared on the wires that are
                    // kept.
                    if (sHarnForm.selectedItem.Count() == 1)
                    {
                        foreach (var wire in wireList.Where(w => w.Sub))
                        {
                            wire.Sub = false;
                        }
                    }
                }
            }
            else
            {
                ConvertSpecialWireMaterialCode(wireList, type);
            }
            // Both paths then go through wire typing, pair assignment and library lookup, in that
            // order, because AddWireListData groups by the Wiretype and PairId set here.
            ConvertECDtoWireList(wireList);
            AddWireListData(wireList, _bySlash);

            return wireList;
        }

        /// <summary>
        /// Normalises non-ECD wires in three steps: clear types and internal numbers, convert each
        /// pair that contains a special wire, then tag every remaining pair. For TalrimexCAD and
        /// DBF, the pair id is folded into MAT and PairId is cleared. For fenviVo, MAT is left
        /// alone and PairId is kept. For any other key, PairId is cleared but MAT is not rewritten.
        /// </summary>
        private static void ConvertSpecialWireMaterialCode(ICollection<WireList> list, string type)
        {
            string hvChar = HarnessAppSettings.HvChar;
            string shChar = HarnessAppSettings.SldChar;
            string szChar = HarnessAppSettings.SthChar;

            // HvChar wires keep their Wiretype and internal number. Every other wire loses its
            // type, and also its internal number unless that number is exactly "WAH4000A01".
            foreach (var wire in list)
            {
                if (wire.WireName.Contains(hvChar))
                {
                }
                else
                {
                    wire.Wiretype = "";
                    if (wire.InternalNumber.Equals("WAH4000A01")) continue;
                    wire.InternalNumber = "";
                }
            }


            foreach (var wire in list)
            {
                // Only pairs containing a wire that HarnessAppSettings.isSpecialWire accepts are
                // converted here, and the whole pair is rewritten, not just that wire.
                if (!HarnessAppSettings.isSpecialWire(wire.WireName)) continue;
                var wPair = wire.PairId;

                // Once a pair has been handled its PairId is empty (except for fenviVo), so the
                // pair's other special wires skip this block.
                if (wPair != "")
                {
                    foreach (var sameWire in list.Where(samePair => samePair.PairId == wPair))
                    {
                        if (type.Equals("TalrimexCAD") || type.Equals("DBF"))
                        {
                            var mat = sameWire.Material;
                            // For TalrimexCAD and DBF the shield MAT becomes the converted base
                            // material, then "_ALS" (for SLAX materials) or "_BS", then the pair.
                            // For example, "SLD2" in pair "5" gives "AVSS_BS5".
                            sameWire.MAT = mat.Contains("SLAX") ? ConvertShieldMaterial(mat) + "_ALS" + wPair : ConvertShieldMaterial(mat) + "_BS" + wPair;
                        }
                        if (!type.Equals("fenviVo")) sameWire.PairId = ""; //별표 남김
                    }
                }
            }

            // For non-fenviVo types, pairs already taken as shields had their PairId cleared above,
            // so they are skipped here.
            foreach (var wire in list)
            {
                if (wire.PairId == "")
                    continue;
                var wPair = wire.PairId;
                foreach (var sameWire in list.Where(samePair => samePair.PairId == wPair))
                {
                    if (type.Equals("TalrimexCAD") || type.Equals("DBF"))
                    {
                        var mat = sameWire.Material;
                        // Step one cleared Wiretype on every wire without HvChar, so those always
                        // get "T_"; only an HvChar wire still typed "PRET" gets "P_". Material
                        // "AVSS" in pair "12" gives MAT "AVSST_12", the form ConvertECDtoWireList
                        // later splits back.
                        var signal = sameWire.Wiretype.Equals("PRET") ? "P_" : "T_";
                        sameWire.MAT = mat + signal + wPair;
                    }
                    if (!type.Equals("fenviVo")) sameWire.PairId = ""; //별표 남김
                }
            }
        }

        /// <summary>
        /// Maps a shield material code to its base material through a fixed table, for example
        /// "SLD2" to "AVSS" and "SLAX" to "AESSXF". A code not in the table is returned unchanged,
        /// so "AVSS" stays "AVSS".
        /// </summary>
        private static string ConvertShieldMaterial(string material)
        {
            switch (material)
            {
                case "SLAX": return "AESSXF";
                case "SLAX2": return "AESSXF";
                case "SLAX3": return "AESSXF";
                case "SLAX4": return "AESSXF";
                case "SLD": return "AVSS";
                case "SLD1": return "AVSS";
                case "SLD2": return "AVSS";
                case "SLD3": return "AVSS";
                case "SLD4": return "AVSS";
                case "SLD5": return "AVSS";
                case "SLDA": return "AVSS";
                case "SLDD": return "AEXHF";
                case "SLDD2": return "AEXHF";
                case "SLDD3": return "AEXHF";
                case "SLDD4": return "AEXHF";
                case "SLDE": return "AEX";
                case "SLDE2": return "AEX";
                case "SLDE3": return "AEX";
                case "SLDE4": return "AEX";
                case "SLDF": return "AEXF";
                case "SLDF2": return "AEXF";
                case "SLDF3": return "AEXF";
                case "SLDF4": return "AEXF";
                case "SLDH": return "AHEX";
                case "SLDH2": return "AHEX";
                case "SLDH3": return "AHEX";
                case "SLDH4": return "AHEX";
                case "SLDHF": return "AVUHSF";
                case "SLDHH": return "AHHEX";
                case "SLDHH2": return "AHHEX";
                case "SLDHH3": return "AHHEX";
                case "SLDHH4": return "AHHEX";
                case "SLDP": return "APEX";
                case "SLDP2": return "APEX";
                case "SLDP3": return "APEX";
                case "SLDP4": return "APEX";
                case "SLDV": return "AVXF";
                case "SLDV2": return "AVXF";
                case "SLDV3": return "AVXF";
                case "SLDV4": return "AVXF";
                case "SLDVX": return "AVX";
                case "SLDVX2": return "AVX";
                case "SLDVX3": return "AVX";
                case "SLDVX4": return "AVX";
                case "SLDX": return "AESSXF";
                case "SLDX2": return "AESSXF";
                case "SLDX3": return "AESSXF";
                case "SLDX4": return "AESSXF";
                case "SLDXF": return "AVSSXF";
                case "SLDXF2": return "AVSSXF";
                case "SLDXF3": return "AVSSXF";
                case "SLDXF4": return "AVSSXF";
                default:
                    return material;
            }
        }

        /// <summary>
        /// Derives Wiretype from MAT markers and names, assigns shared pair ids, strips pair
        /// suffixes back into Material, and removes brackets and spaces from options. It then adds
        /// a shield wire for each shield-core and Ethernet MAT group that lacks one. Later
        /// classification loops overwrite earlier ones, so a wire matching several markers keeps
        /// the last type set. New shield wires are inserted into wireResult, which is why it must
        /// be a List.
        /// </summary>
        private static void ConvertECDtoWireList(List<WireList> wireResult)
        {
            string hvChar = HarnessAppSettings.HvChar;
            string shChar = HarnessAppSettings.SldChar;
            string szChar = HarnessAppSettings.SthChar;
            // MAT is not modified anywhere in this method, so these lazy queries select the same
            // wires whenever the loops below enumerate them.
            IEnumerable<WireList> hybridList = wireResult.Where(w => w.WireName.Contains(hvChar));
            IEnumerable<WireList> twist = wireResult.Where(w => w.MAT.Contains("T_"));
            IEnumerable<WireList> twisted = wireResult.Where(w => w.MAT.Contains("$_"));
            IEnumerable<WireList> pret = wireResult.Where(w => w.MAT.Contains("P_"));
            var noTwistList = new List<WireList>();
            noTwistList.AddRange(twist);
            noTwistList.AddRange(twisted);
            noTwistList.AddRange(pret);
            IEnumerable<WireList> ethernet = wireResult.Where(w => w.MAT.Contains("E_"));
            // Upper-casing makes "_bs" and "_als" match too. Except(twist) keeps a MAT that also
            // contains "T_" out of the shield list.
            IEnumerable<WireList> shieldList = wireResult.Where(w => w.MAT.ToUpper().Contains("_BS") || w.MAT.ToUpper().Contains("_ALS")).Except(twist);
            var nonShField = new List<WireList>();
            nonShField.AddRange(shieldList);
            nonShField.AddRange(ethernet);

            //Wiretype
            foreach (var wire in twist)
            {
                wire.Wiretype = "Twist";
            }

            foreach (var wire in twisted)
            {
                wire.Wiretype = "Twisted";
            }
            foreach (var wire in pret)
            {
                wire.Wiretype = "PRET";
            }

            foreach (var wire in hybridList)
            {
                wire.Wiretype = "HybridCable";
            }
            // Within a shield MAT, names containing SldChar become "Shield" and the rest
            // "ShieldCore". The core group is what the shield-wire step at the end works on.
            foreach (var wire in shieldList)
            {
                if (wire.WireName.Contains(shChar))
                    wire.Wiretype = "Shield";
                else
                    wire.Wiretype = "ShieldCore";
            }
            // Ethernet wires whose names contain SthChar become "WireSheath", and the others
            // "Ethernet".
            foreach (var wire in ethernet)
            {
                if (wire.WireName.Contains(szChar))
                    wire.Wiretype = "WireSheath";
                else
                    wire.Wiretype = "Ethernet";
            }

            // PairGeneration yields 360 ids in a fixed order. index advances only when a new id is
            // handed out, so it must stay below 360.
            var pairNames = PairGeneration();
            var arrayPairName = pairNames.ToArray();
            int index = 0;

            //Pair
            var noTwistDict = new Dictionary<string, string>();
            // Twist, Twisted and PRET wires are grouped by MAT plus the SQ text, and each group
            // shares one pair id. A group's first wire keeps its PairId when it starts with "X" or
            // "Z"; otherwise it takes the next generated id. Two "AVSST_12" wires at 0.5 with
            // empty PairId both get "01". A later group whose first wire has "X3" keeps "X3" and
            // uses up no generated id.
            foreach (var noTwist in noTwistList)
            {
                string key = noTwist.MAT + noTwist.CrossSectionAreaVal.ToString();
                if (noTwistDict.ContainsKey(key))
                {
                    noTwist.PairId = noTwistDict[key];
                }
                else
                {
                    string val = noTwist.PairId;
                    if (string.IsNullOrEmpty(noTwist.PairId) || noTwist.PairId.Substring(0, 1) != "X" && noTwist.PairId.Substring(0, 1) != "Z")
                    {
                        val = arrayPairName[index];
                        index++;
                    }
                    noTwistDict.Add(key, val);
                    noTwist.PairId = val;
                }
            }
            // Shield and Ethernet wires are grouped by MAT alone, in the same dictionary, and
            // follow the same keep-or-generate rule.
            foreach (var noCore in nonShField)
            {
                string key = noCore.MAT;
                if (noTwistDict.ContainsKey(key))
                {
                    noCore.PairId = noTwistDict[key];
                }
                else
                {
                    string val = noCore.PairId;
                    if (string.IsNullOrEmpty(noCore.PairId) || noCore.PairId.Substring(0, 1) != "X" && noCore.PairId.Substring(0, 1) != "Z")
                    {
                        val = arrayPairName[index];
                        index++;
                    }
                    noTwistDict.Add(key, val);
                    noCore.PairId = val;
                }
            }

            foreach (var wire in wireResult)
            {
                if (wire.MAT.ToUpper().Contains("T_"))
                {
                    // This strips the pair suffix back to the base material. For example, MAT
                    // "AVSST_12" gives Material "AVSS". The test and the cut position both use the
                    // upper-cased MAT, so a lower-case "t_" is cut as well.
                    wire.Material = wire.MAT.Remove(wire.MAT.ToUpper().IndexOf("T_", StringComparison.Ordinal));
                }
                else if (wire.MAT.ToUpper().Contains("$_"))
                {
                    // The "$_" cut uses the MAT's own index, since "$" has no case; "AVSS$_07"
                    // gives "AVSS".
                    wire.Material = wire.MAT.Remove(wire.MAT.IndexOf("$_", StringComparison.Ordinal));
                }
                else if (wire.MAT.ToUpper().Contains("P_"))
                {
                    wire.Material = wire.MAT.Remove(wire.MAT.ToUpper().IndexOf("P_", StringComparison.Ordinal));
                }
                else if (wire.MAT.ToUpper().Contains("E_"))
                {
                    wire.Material = wire.MAT.Remove(wire.MAT.ToUpper().IndexOf("E_", StringComparison.Ordinal));
                }
                else if (wire.MAT.ToUpper().Contains("_BS") || wire.MAT.ToUpper().Contains("_ALS"))
                {
                    // Shield MATs are cut at their first underscore, so "AVSS_BS5" gives Material
                    // "AVSS".
                    wire.Material = wire.MAT.Remove(wire.MAT.IndexOf("_", StringComparison.Ordinal));
                }
                //옵션 공백 제거 * 전에 제거하면 옵션 사이 공백도 제거되므로 Pair생성 후 마지막에 한번만 실행.
                char[] delimiterChars = { '[', ']', ' ' };
                // An option of exactly one space is left unchanged. Every other option loses all
                // "[", "]" and spaces, so "[A] + B" becomes "A+B".
                if (wire.OptionExpression == " ")
                {
                    continue;
                }
                string nospace = wire.OptionExpression;
                string[] words = nospace.Split(delimiterChars);
                wire.OptionExpression = "";
                foreach (string word in words)
                {
                    wire.OptionExpression += word;
                }
            }

            //Sharp Shield 생성
            var sharpDic = new Dictionary<string, List<string>>();

            // Groups ShieldCore wires whose names lack SldChar by MAT. Each group is one shielded
            // set that needs a shield wire.
            foreach (var wire in wireResult
                .Where(wire => !String.IsNullOrEmpty(wire.MAT))
                .Where(wire => wire.Wiretype.Equals("ShieldCore"))
                .Where(r => !r.WireName.Contains(shChar)))
            {
                if (!sharpDic.ContainsKey(wire.MAT))
                    sharpDic.Add(wire.MAT, new List<string>() { wire.WireName });
                else
                    sharpDic[wire.MAT].Add(wire.WireName);
            }

            foreach (var sharp in sharpDic)
            {
                var sharpL = new WireList();
                var fairArr = sharp.Value.ToArray();
                // Names are ordered by MyComparer, and the first one anchors the group. The shield
                // wire is named after that core and copies its pair id, section item, connectors
                // and option, with the core's MAT as its Material.
                Array.Sort(fairArr, new MyComparer());

                var first = wireResult.Where(wrt => fairArr[0] == wrt.WireName).Select(wrt => new
                {
                    wrt.WireName,
                    wrt.PairId,
                    wrt.Wiretype,
                    wrt.SectionItem,
                    wrt.MAT,
                    wrt.FromConnectorId,
                    wrt.ToConnectorId,
                    wrt.OptionExpression,
                }).First();

                sharpL.WireName = first.WireName + shChar;
                sharpL.MAT = sharp.Key;
                sharpL.PairId = first.PairId;
                sharpL.Wiretype = "Shield";
                sharpL.SectionItem = first.SectionItem;
                sharpL.Material = first.MAT;
                sharpL.FromConnectorId = first.FromConnectorId;
                sharpL.ToConnectorId = first.ToConnectorId;
                sharpL.OptionExpression = first.OptionExpression;

                bool isExist = false;
                string szWireName = first.WireName + szChar;
                // If a wire named anchor + SldChar or anchor + SthChar already exists, only the
                // first such wire is retyped "Shield" and nothing is added.
                foreach (var wire in wireResult.Where(wire => wire.WireName.Equals(sharpL.WireName) || wire.WireName.Equals(szWireName)))
                {
                    wire.Wiretype = sharpL.Wiretype;
                    isExist = true;
                    break;
                }
                if (!isExist)
                {
                    // The new shield is inserted at the anchor core's position, which pushes the
                    // core one place down: with the core at index 7, the shield goes to 7 and the
                    // core to 8.
                    int insertIndex = 0;
                    foreach (WireList wrd in wireResult)
                    {
                        if (fairArr[0] == wrd.WireName)
                        {
                            insertIndex = wireResult.IndexOf(wrd);
                        }
                    }
                    wireResult.Insert(insertIndex, sharpL);
                }

                //쉴드선 To From FlushPoint
                foreach (var wire in wireResult)
                {
                    // Wires jointed to a shield whose parent id contains the anchor core's name
                    // are re-pointed at the shield wire. The Ethernet block below adds shields the
                    // same way but has no such step.
                    if (wire.FromJointType.Equals("Shield") && wire.FromParentId.Contains(first.WireName))
                        wire.FromParentId = sharpL.WireName;
                    if (wire.ToJointType.Equals("Shield") && wire.ToParentId.Contains(first.WireName))
                        wire.ToParentId = sharpL.WireName;

                }
            }

            //ethernet Sharp Shield 생성
            var ethernetDic = new Dictionary<string, List<string>>();
            // Ethernet wires whose names lack SldChar are grouped by MAT and receive a shield wire
            // by the same rules as the shield cores above.
            foreach (var wire in wireResult.Where(wire => !string.IsNullOrEmpty(wire.MAT)).Where(wire => wire.Wiretype.Equals("Ethernet")).Where(r => !r.WireName.Contains(shChar)))
            {
                if (!ethernetDic.ContainsKey(wire.MAT))
                    ethernetDic.Add(wire.MAT, new List<string>() { wire.WireName });
                else
                    ethernetDic[wire.MAT].Add(wire.WireName);
            }

            foreach (var sharp in ethernetDic)
            {
                var sharpL = new WireList();
                var fairArr = sharp.Value.ToArray();
                Array.Sort(fairArr, new MyComparer());

                var first = wireResult.Where(wrt => fairArr[0] == wrt.WireName).Select(wrt => new
                {
                    wrt.WireName,
                    wrt.PairId,
                    wrt.Wiretype,
                    wrt.SectionItem,
                    wrt.MAT,
                    wrt.FromConnectorId,
                    wrt.ToConnectorId,
                    wrt.OptionExpression,

                }).First();

                sharpL.WireName = first.WireName + shChar;
                sharpL.MAT = sharp.Key;
                sharpL.PairId = first.PairId;
                sharpL.Wiretype = "Shield";
                sharpL.SectionItem = first.SectionItem;
                sharpL.Material = first.MAT;
                sharpL.FromConnectorId = first.FromConnectorId;
                sharpL.ToConnectorId = first.ToConnectorId;
                sharpL.OptionExpression = first.OptionExpression;

                bool isExist = false;
                string szWireName = first.WireName + szChar;
                foreach (var wire in wireResult.Where(wire => wire.WireName.Equals(sharpL.WireName) || wire.WireName.Equals(szWireName)))
                {
                    wire.Wiretype = sharpL.Wiretype;
                    isExist = true;
                    break;
                }
                if (!isExist)
                {
                    int insertIndex = 0;
                    foreach (WireList wrd in wireResult)
                    {
                        if (fairArr[0] == wrd.WireName)
                        {
                            insertIndex = wireResult.IndexOf(wrd);
                        }
                    }
                    wireResult.Insert(insertIndex, sharpL);
                }
            }
        }

        /// <summary>
        /// Builds the pair ids: "01" to "09" and "00" first, then each of "1" to "9" and "A" to "Z"
        /// followed by each digit in the order 1 to 9 then 0. That gives "11", "12", ... "10",
        /// "21", ... "Z0", for a total of 10 + 35 × 10 = 360 ids.
        /// </summary>
        private static List<string> PairGeneration()
        {
            char[] aCldNumber = "1234567890".ToCharArray();
            char[] aPrnNumber = "123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

            List<string> N = aCldNumber.Select(cld => "0" + cld).ToList();
            N.AddRange(from prn in aPrnNumber from cld in aCldNumber select prn + "" + cld);
            return N;
        }

        /// <summary>
        /// Returns an empty string for a missing cell and removes line breaks, so a header written
        /// on two lines inside one cell still compares as one word.
        /// </summary>
        private static string getCellString(ICell iCell)
        {
            return iCell == null ? "" : iCell.ToString().Replace("\n", "");
        }

        #region Read PartList
        /// <summary>
        /// Reads part numbers with their option switches. A first pass finds the visible sheets
        /// with any known header and, when there are several, lets the user choose. A second pass
        /// reads the chosen sheets, whose option headers must match the first sheet read in count
        /// and order. Part numbers may then be filtered by a harness prefix the user selects. The
        /// result is null for repeated option headers, invalid option codes, invalid part-number
        /// characters, or, with duplPtnChk, repeated part numbers.
        /// </summary>
        public static IList<PartList> GetPartListData(string fileName, bool duplPtnChk = true)
        {
            if (string.IsNullOrEmpty(fileName)) return null;

            // As in GetWireListData, pairs are tried in order and the first match sets the layout.
            // "P/NO" with "P/NAME" is tried before "O/N" with "P/NO".
            var sheetHeaders = new Dictionary<string, Pair<string, string>>
            {
                // type, sheetheader
                // 구 ECD / 신 ECD / fenviVo / TalrimexCAD
                {"oldECD", new Pair<string, string>("P/NO", "P/NAME")},
                {"newECD", new Pair<string, string>("O/N", "P/NO")},    
                {"fenviVo", new Pair<string, string>("P/NO", "DESCRIPTION")},
                {"TalrimexCAD", new Pair<string, string>("P/NO", "MODEL")}
            };

            var partlisters = new List<PartList>();

            // oldFair holds the option headers of the first sheet read, and each later sheet is
            // compared with it.
            List<string> oldFair = null;
            var errFair = new List<string>();
            var listPnErr = new List<string>();

            var harnessPrefixList = new List<string>();
            var hnnessList = new List<string>();
            var selSheets = new List<string>();
            IWorkbook workbook = null;
            try
            {
                workbook = WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            }
            catch (Exception sde)
            {
                XtraMessageBox.Show(sde.Message);
                return null;
            }

            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                string sheetname = workbook.GetSheetName(sheetIdx);
                ISheet sheet = workbook.GetSheetAt(sheetIdx);
                CellPoint cp = new CellPoint(0, 0);
                foreach (var sheetheader in sheetHeaders)
                {
                    cp = GetHeaderPoint(sheet, sheetheader.Value.First, sheetheader.Value.Second);
                    if (cp != null)
                        break;
                }
                if (cp == null) continue;
                selSheets.Add(sheetname);
            }
            if (selSheets.Count == 0)
            {
                XtraMessageBox.Show(" PartList Sheet를 확인 할 수 없습니다.\n 엑셀 포멧을 확인하세요. ", @"Partlist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // A single matching sheet is used without asking. With several, cancelling the dialog
            // returns null.
            if (selSheets.Count < 2)
            {
                hnnessList.AddRange(selSheets);
            }
            else
            {
                var mulitsDialog = new MultiSelectionDialog(selSheets, true) { Text = @" PartList - Sheets selection" };
                mulitsDialog.ShowDialog();
                if (mulitsDialog.DialogResult != DialogResult.OK) return null;
                hnnessList.AddRange(mulitsDialog.selectedItem);
            }

            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                string sheetname = workbook.GetSheetName(sheetIdx);
                if (!hnnessList.Contains(sheetname)) continue;
                ISheet sheet = workbook.GetSheetAt(sheetIdx);
                CellPoint cp = new CellPoint(0, 0);
                string type = "";
                foreach (var sheetheader in sheetHeaders)
                {
                    cp = GetHeaderPoint(sheet, sheetheader.Value.First, sheetheader.Value.Second);
                    if (cp != null)
                    {
                        type = sheetheader.Key;
                        break;
                    }
                }

                if (type == "" && workbook.NumberOfSheets == 1)
                {
                    XtraMessageBox.Show(@" 엑셀 포멧을 확인하세요. ", @"Partlist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }

                if (cp == null) continue;

                // Example: with the header at column 2, newECD reads the part number at 3 and
                // options from 4. oldECD reads the part number at 2, the description at 3 and
                // options from 4. fenviVo and TalrimexCAD read options from 5.
                int optionStart = (type == "newECD" ? cp.Column + 1 : cp.Column);
                // ptnFair is the description column, read for every layout except newECD.
                // optcolCnt is the offset from optionStart to the first option column.
                int ptnFair = cp.Column + 1;
                int optcolCnt = (type == "newECD" ? 1 : (type == "oldECD" ? 2 : 3));
                int ptnStart = optionStart + optcolCnt;

                int lenTemp = 0;

                IRow HedearRow = sheet.GetRow(cp.Row);
                var curFair = new List<string>();
                // Option headers are read from ptnStart up to the first empty header cell. lenTemp
                // ends one past the last one read, so options in columns 4 to 9 give lenTemp 10.
                // Each name that fails OptStrChk is noted for the error report, which comes after
                // all sheets.
                for (int ci = ptnStart; ci < HedearRow.LastCellNum; ci++)
                {
                    var optString = getCellString(HedearRow.GetCell(ci));
                    if (string.IsNullOrEmpty(optString.ToString()))
                    { break; }
                    curFair.Add(optString.ToString());
                    if (!OptStrChk(optString.ToString()))
                        errFair.Add(optString.ToString());
                    lenTemp = ci + 1;
                }

                if (oldFair == null)
                    oldFair = curFair;
                // A sheet whose option headers differ from the first sheet's in count or in any
                // position, such as A,B against B,A, aborts the whole import.
                if (oldFair.Count() != curFair.Count())
                {
                    XtraMessageBox.Show(@" 각 시트의 옵션 구성이 상이합니다.", @"Partlist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }

                for (int idx = 0; idx < oldFair.Count(); idx++)
                {
                    if (oldFair[idx] != curFair[idx])
                    {
                        XtraMessageBox.Show(@" 각 시트의 옵션 구성이 상이합니다.", @"Partlist UpLoad Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    }
                }

                // Here LastRowNum is used as the last index itself, so the loop bound is
                // inclusive.
                int rowCount = sheet.LastRowNum;
                for (int r = (cp.Row + 1); r <= rowCount; r++)
                {
                    var partlist = new PartList();
                    
                    var optcements = new Dictionary<string, bool>();

                    IRow optRecord = sheet.GetRow(r);
                    if (optRecord == null) continue;

                    // optionStart holds the part-number column. The description is read before the
                    // empty check, but a row without a part number is skipped whole.
                    partlist.PartNumber = getCellString(optRecord.GetCell(optionStart));
                    if (type != "newECD") partlist.Description = getCellString(optRecord.GetCell(ptnFair));


                    if (string.IsNullOrEmpty(partlist.PartNumber)) continue;
                    // Each option cell becomes true or false through PartListOptionCheck. A header
                    // name that repeats is recorded in listPnErr for every row and keeps its first
                    // value.
                    for (int c = ptnStart; c < lenTemp; c++)
                    {
                        string Card = curFair[c - ptnStart];
                        if (!optcements.ContainsKey(Card))
                        {
                            var Scir = getCellString(optRecord.GetCell(c));
                            bool useSwitch = PartListOptionCheck(Scir);
                            optcements.Add(Card, useSwitch);
                        }
                        else
                            listPnErr.Add(Card);
                    }
                    partlist.OptionFair.Add(optcements);

                    partlisters.Add(partlist);

                    // Only 11-character numbers containing "-" produce a harness prefix:
                    // characters 0 to 2, then "**-", then characters 6 and 7, then "***". For
                    // example, "ABC12-34567" gives "ABC**-34***".
                    if (partlist.PartNumber.Length == 11 && partlist.PartNumber.Contains("-"))
                    {
                        //리비전 변경 시 XX X전까지만 비교 072014, 094008, 137007, 081013, 111011 <- 이런식으로 앞에 아라비아 숫자가 5자리인 것들을 통합
                        string prefixPhn = partlist.PartNumber.Substring(0, 3) + "**-" +
                                           partlist.PartNumber.Substring(6, 2) + "***";
                        if (!harnessPrefixList.Contains(prefixPhn))
                        {
                            harnessPrefixList.Add(prefixPhn);
                        }
                    }
                }
            }

            // With more than one prefix, the user picks which to keep, and cancelling returns
            // null. Numbers shorter than 8 characters are removed first, which also keeps
            // Substring(6, 2) in range. The rest are kept only when their own prefix was selected.
            if (harnessPrefixList.Count > 1)
            {
                var harnForm = new MultiSelectionDialog(harnessPrefixList, true)
                {
                    Text = @" PartList - Harness item selection"
                };
                harnForm.ShowDialog();
                if (harnForm.DialogResult != DialogResult.OK) return null;
                var delPtnlist = new List<PartList>();
                foreach (var partnum in partlisters)
                {
                    if (partnum.PartNumber.Length < 8)
                    {
                        delPtnlist.Add(partnum);
                        continue;
                    }
                    var selPhn = partnum.PartNumber.Substring(0, 3) + "**-" + partnum.PartNumber.Substring(6, 2) + "***";
                    if (harnForm.selectedItem.Contains(selPhn))
                    { }
                    else delPtnlist.Add(partnum);
                }
                foreach (var ptns in delPtnlist)
                {
                    partlisters.Remove(ptns);
                }
            }

            // Errors are reported in this order: repeated option headers, bad option codes,
            // repeated part numbers, then malformed part numbers. The first three lists are shown
            // with duplicates removed.
            if (listPnErr.Count != 0)
            {
                var errPartFiar = listPnErr.Distinct().ToList();
                var frm = new RevisionErrorForm();
                frm.SetDuplicateOptionErrorDataTable(errPartFiar, @"중복 옵션이 존재합니다.");
                frm.ShowDialog();
                return null;
            }
            if (errFair.Count != 0)
            {
                var errPartFiar = errFair.Distinct().ToList();
                var frm = new RevisionErrorForm();
                frm.SetDuplicateOptionErrorDataTable(errPartFiar, @"옵션코드를 확인하세요.");
                frm.ShowDialog();
                return null;
            }
            var ptnList = new List<string>();
            var dupPtnList = new List<string>();
            var errPtnList = new List<string>();
            foreach (var item in partlisters)
            {
                if (!ptnList.Contains(item.PartNumber))
                    ptnList.Add(item.PartNumber);
                else
                    dupPtnList.Add(item.PartNumber);

                if (!PartNumberChk(item.PartNumber))
                    errPtnList.Add(item.PartNumber);
            }
            if (dupPtnList.Count != 0)
            {
                var errPartFiar = dupPtnList.Distinct().ToList();
                var frm = new RevisionErrorForm();
                frm.SetDuplicatePartnumberErrorDataTable(errPartFiar, @"중복 파트넘버가 존재합니다.");
                frm.ShowDialog();
                // Repeated part numbers stop the import only when duplPtnChk is true. Otherwise
                // the list goes on to the character check and keeps the duplicates.
                if (duplPtnChk) return null;
            }
            if (errPtnList.Count != 0)
            {
                var frm = new RevisionErrorForm();
                frm.SetErrWordsInPartnumberErrorDataTable(errPtnList, @"품번이 잘못되었습니다.");
                frm.ShowDialog();
                return null;
            }



            return partlisters;
        }

        /// <summary>
        /// Rejects a part number containing any Unicode OtherLetter character, such as Hangul or
        /// CJK ideographs, or any of / : * ? &lt; &gt; |. "AB-12" passes and "AB/12" fails.
        /// </summary>
        private static bool PartNumberChk(string PtnStr)
        {
            string chkptnstr = "/:*?<>|";
            foreach (var chrptn in PtnStr)
            {
                if (Char.GetUnicodeCategory(chrptn) == System.Globalization.UnicodeCategory.OtherLetter) return false;
                if (chkptnstr.Contains(chrptn)) return false;
            }
            return true;
        }

        //옵션코드 체크
        private static bool OptStrChk(string OptStr)
        {
            // An option code passes when it has at most 10 characters, at least one ASCII letter,
            // no OtherLetter character and none of the listed symbols. "ABS2" passes, "1234" fails
            // for lack of a letter, and "A-1" fails on "-".
            if (OptStr.Length > 10) return false;
            var regex = new System.Text.RegularExpressions.Regex("[a-zA-Z]");
            bool SyncroCheck = regex.IsMatch(OptStr);
            if (SyncroCheck == false) return false;

            string chkStr = "!@#$%^&*()_+-=<>?~`;:|";
            foreach (var chr in OptStr)
            {
                if (Char.GetUnicodeCategory(chr) == System.Globalization.UnicodeCategory.OtherLetter)
                    return false;
                if (chkStr.Contains(chr))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds parts from two tables. The first row of optTable names the options from column 2
        /// onward, and each ptnTable row supplies part number, description and the matching option
        /// cells. An option is true only when the cell text is exactly "True". Reading stops at the
        /// first empty option name or at column 202.
        /// </summary>
        public static IList<PartList> XlsReadPartNumberList(DataTable optTable, DataTable ptnTable)
        {
            DataRow optRow = optTable.Rows[0];
            var pnLists = new List<PartList>();
            foreach (var o in ptnTable.Rows)
            {
                var row = o as DataRow;
                //공백제거
                string ptn = row[0].ToString().Trim();
                int deng = ptn.Length;
                // A part number whose third-last character is "-" loses its last three characters,
                // so "12345-67890-01" becomes "12345-67890".
                if (ptn.Substring(deng - 3, 1).Equals("-"))
                {
                    ptn = row[0].ToString().Trim().Substring(0, deng - 3);
                }

                var parts = new PartList
                {
                    PartNumber = ptn,
                    Description = row[1].ToString().Trim(),
                };

                var optcements = new Dictionary<string, bool>();
                for (int i = 2; i < 202 && i < optTable.Columns.Count; i++)
                {
                    string option = optRow[i].ToString().Trim();
                    if (string.IsNullOrEmpty(option)) { break; }
                    optcements.Add(option, row[i].ToString().Trim().Equals("True"));
                }
                var optFair = new List<Dictionary<string, bool>> {optcements};
                parts.OptionFair = optFair;
                pnLists.Add(parts);
            }
            return pnLists;
        }

        /// <summary>
        /// Only a single character counts as selected: "0", "O" or "o", or the circle mark.
        /// </summary>
        private static bool PartListOptionCheck(string option)
        {
            if (option.Length > 1) return false;
            // Trim runs after the length test, so a lone space becomes an empty string and gives
            // false.
            string temp = option.ToUpper().Trim();
            if (!string.IsNullOrEmpty(temp))
                return (temp[0] == '0' || temp[0] == 'O' || temp[0] == '○');
            return false;

        }
        #endregion

        #region WorkPlan
        /// <summary>
        /// Reads the first table of the workbook map: part number from column 9, revision from 10
        /// and quantity from 13. Rows with an empty column 9 are skipped.
        /// </summary>
        public static IList<SimData> GetWrokPlanData(string path)
        {
            var generSData = new List<SimData>();
            var assignWorkTable = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(path);
            if (assignWorkTable == null) return null;
            DataTable firstTable = assignWorkTable.First().Value;
            foreach (var o in firstTable.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                if (row[9].ToString().Trim() == "") continue;
                string pn = row[9].ToString();
                string rev = row[10].ToString();
                double pdn = System.Convert.ToDouble(row[13]);

                var temp = new SimData
                {
                    sPartNo = pn,
                    sRev = rev,
                    sProduct = pdn
                };
                generSData.Add(temp);
            }
            return generSData;
        }
        #endregion
        #region WorkPlan
        /// <summary>
        /// Reads option references from the first table, skipping rows whose reference code in
        /// column 4 is empty. The category comes from getCat, using the category text in column 2
        /// and the reference code.
        /// </summary>
        public static List<MFGOptionReference> GetOptionReferenceData(string path)
        {
            var generCodeLists = new List<MFGOptionReference>();
            var assignWorkTable = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(path);
            if (assignWorkTable == null) return null;
            DataTable firstTable = assignWorkTable.First().Value;
            foreach (var o in firstTable.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                if (row[4].ToString().Trim() == "") continue;
                string optCode = row[0].ToString().Trim();
                string desc = row[1].ToString().Trim();
                string catStr = row[2].ToString().Trim();
                string refCode = row[4].ToString().Trim();

                var optionReference = new MFGOptionReference
                {
                    CategoryStr = catStr,
                    Category = getCat(catStr, refCode),
                    Description = desc,
                    OptCode = optCode,
                    RefCode = refCode
                };

                generCodeLists.Add(optionReference);
            }
            return generCodeLists;
        }
        /// <summary>
        /// Maps the category text to an OptionCategory. When nothing matches, the first letter of
        /// the reference code decides instead, so an unknown text with reference code "K12" gives
        /// ENG_K.
        /// </summary>
        static OptionCategory getCat(string catStr, string refCode)
        {
            var category = default(OptionCategory);

            switch (catStr)
            {
                case "지역사양": category = OptionCategory.REGION; break;
                case "DRI 사양": category = OptionCategory.HANDLE; break;
                case "ENG 종류": category = OptionCategory.ENG_K; break;
                case "ENG 사양": category = OptionCategory.ENG_E; break;
                case "T/M 사양": category = OptionCategory.MISSION; break;
                case "BODY 사양": category = OptionCategory.BODY; break;
                case "연식정보": category = OptionCategory.M_YEAR; break;
                case "프레임정보": category = OptionCategory.FRAME; break;
            }
            if (category == default(OptionCategory))
            {
                category = getCatRef(refCode);
            }
            return category;
        }

        /// <summary>
        /// Only the first character counts, and the test is case-sensitive. Any letter not listed
        /// returns the enum default.
        /// </summary>
        private static OptionCategory getCatRef(string _Code)
        {
            string catCode = _Code.Substring(0, 1);
            if (catCode == "B") return OptionCategory.BODY;
            if (catCode == "D") return OptionCategory.HANDLE;
            if (catCode == "E") return OptionCategory.ENG_E;
            if (catCode == "K") return OptionCategory.ENG_K;
            if (catCode == "T") return OptionCategory.MISSION;
            if (catCode == "Y") return OptionCategory.M_YEAR;
            if (catCode == "R") return OptionCategory.REGION;
            if (catCode == "F") return OptionCategory.FRAME;
            return default(OptionCategory);
        }
        #endregion
        #region WirePlanMFG
        /// <summary>
        /// Takes the first non-null sheet table and looks for a "PLACE" cell followed by
        /// "MATERIAL". The field names are searched first (rowPoint -1), then each record (rowPoint
        /// set to that row). With no header, a message is shown and null returned. An
        /// IndexOutOfRangeException during the search or the read is also reported and gives null.
        /// </summary>
        public static IList<MFGUsedWireColorPool> XlsReadWireColirList(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return null;

            var wireColList = new List<MFGUsedWireColorPool>();

            var excelUtil = new ExcelUtil();
            var sheetTables = excelUtil.GetExcelTables(filePath);

            if (sheetTables == null) return null;
            // TakeWhile counts the leading null tables, so i is the index of the first sheet that
            // loaded.
            var i = sheetTables.TakeWhile(t => t == null).Count();
            var firstTable = sheetTables[i];

            int rowPoint = 0;
            int colPoint = 0;
            bool isProduct = false;
            bool headExist = false;

            try
            {
                for (int i1 = firstTable.GetFieldNames.Count(), i2 = 0; i2 < i1; i2++)
                {
                    var pre = firstTable.GetFieldNames[i2].ToUpper().Trim();
                    string next = "";
                    if (i2 + 1 < i1)
                        next = firstTable.GetFieldNames[i2 + 1].ToUpper().Trim();
                    if (string.IsNullOrEmpty(pre)) continue;
                    if (string.IsNullOrEmpty(next)) continue;
                    if (string.Compare(pre, "PLACE", true) != 0) continue;
                    if (string.Compare(next, "MATERIAL", true) != 0) continue;
                    headExist = true;
                    rowPoint = -1;
                    colPoint = i2;
                    break;
                }

                if (!headExist)
                {
                    for (var w = 0; w < firstTable.Rows; w++)
                    {
                        string[] record = firstTable.GetRecord(w);
                        for (int e = 0; e < record.Count(); e++)
                        {
                            var pre = record[e].ToUpper().Trim();
                            string next = "";
                            if (e + 1 < record.Count())
                                next = record[e + 1].ToUpper().Trim();
                            if (string.IsNullOrEmpty(pre)) continue;
                            if (string.IsNullOrEmpty(next)) continue;
                            if (string.Compare(pre, "PLACE", true) != 0) continue;
                            if (string.Compare(next, "MATERIAL", true) != 0) continue;
                            headExist = true;
                            rowPoint = w;
                            colPoint = e;
                            isProduct = true;
                            break;
                        }
                        if (headExist)
                        {
                            break;
                        }
                    }

                    if (!isProduct)
                    {
                        XtraMessageBox.Show(@"Please check the [Partnumber] excel file again");
                        return null;
                    }
                }

                wireColList = GetRecordColorList(firstTable, rowPoint, colPoint);
            }
            catch (IndexOutOfRangeException)
            {
                XtraMessageBox.Show(@"Please check the [Partnumber] excel file again", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            return wireColList;
        }

        /// <summary>
        /// Reads wire color rows below the header. Place sits at the header column, material one
        /// column right, CSA two right, and color switches from three right on; with PLACE at
        /// column 2, that is 3, 4 and colors from 5. Reading stops at the first row with an empty
        /// place. Repeated color headers are caught on the first data row, which shows the error
        /// form and returns null.
        /// </summary>
        static List<MFGUsedWireColorPool> GetRecordColorList(ExcelTable sheetTable, int m_rowPoint, int m_colPoint)
        {
            var curPart = new List<MFGUsedWireColorPool>();
            var uDupColor = new List<string>();
            var product = false;
            string[] fieldNames = null;
            // rowPoint -1 means the header came from the field names, and the loop below then
            // starts at record 0.
            fieldNames = m_rowPoint == -1 ? sheetTable.GetFieldNames : sheetTable.GetRecord(m_rowPoint);

            int rowCount = sheetTable.Rows;
            int placePoint = m_colPoint;
            int matPoint = m_colPoint + 1;
            int csaPoint = matPoint + 1;
            int colorPoint = matPoint + 2;

            for (int i = m_rowPoint + 1; i < rowCount; i++)
            {
                var curPn = new MFGUsedWireColorPool();
                var cardatas = new Dictionary<string, bool>();
                var record = sheetTable.GetRecord(i);

                if (string.IsNullOrEmpty(record[placePoint]))
                    break;    // 파트넘버의 맨 밑의 빈칸까지 체크
                curPn.Place = record[placePoint].Replace("\n", "");
                curPn.Material = record[matPoint].Replace("\n", "");
                curPn.CSA = Convert.ToDouble(record[csaPoint].Replace("\n", ""));
                for (int k = colorPoint; k < sheetTable.Columns; k++)
                {
                    if (string.IsNullOrEmpty(fieldNames[k])) continue;
                    if (!cardatas.ContainsKey(fieldNames[k]))
                    {
                        bool useSwitch = PartListOptionCheck(record[k].Replace("\n", ""));
                        cardatas.Add(fieldNames[k], useSwitch);
                    }
                    else
                        uDupColor.Add(fieldNames[k]);
                }
                curPn.WireColor.Add(cardatas);
                curPart.Add(curPn);

                if (uDupColor.Count != 0)
                {
                    var duppErr = uDupColor.Distinct().ToList();
                    var frm = new RevisionErrorForm();
                    frm.SetDuplicateOptionErrorDataTable(duppErr, @"중복 색상이 존재합니다.");
                    frm.ShowDialog();
                    return null;
                }
            }
            return curPart;
        }
        #endregion
        #region BOM
        /// <summary>
        /// Reads BOM rows from the first table and merges rows with the same internal number and
        /// work text by adding their quantities; other fields come from the first such row. A
        /// column named "idno" selects the alternative layout, which moves description,
        /// manufacturer, type and material type and adds the two weights.
        /// </summary>
        public static List<BOMData> GetBomXlsData(string filePath)
        {
            Dictionary<string, DataTable> bomTables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);
            if (bomTables == null) return null;

            var datas = new Dictionary<string, BOMData>();

            KeyValuePair<string, DataTable> firstPair = bomTables.First();
            var isMHformat = bomTables.First().Value.Columns.Contains("idno");
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                var qtry = row[2].ToString();


                var parameter = new BOMData
                {
                    InternalNumber = row[0].ToString().Trim(),
                    Dim = Convert.ToDouble(row[1].ToString()),
                    Qty = Convert.ToDouble(qtry),
                    Unit = row[3].ToString().Trim(),
                    Work = row[4].ToString().Trim(),
                    Description = isMHformat ? row[7].ToString().Trim() : row[5].ToString().Trim(),
                    Manufacturer = isMHformat ? row[8].ToString().Trim() : row[6].ToString().Trim(),
                    ManufacturerNumber = row[9].ToString().Trim(),
                    Type = isMHformat ? row[5].ToString().Trim() : row[9].ToString().Trim(),
                    MaterialType = isMHformat ? row[16].ToString().Trim() : row[10].ToString().Trim()
                };
                if (isMHformat)
                {                    
                    parameter.Weight = Convert.ToDouble(row[13].ToString());
                    parameter.g_Weight = Convert.ToDouble(row[14].ToString());
                }
                // Rows "W1"/"CUT" with Qty 2 and Qty 3 become one record with Qty 5.
                string key = parameter.InternalNumber + "|" + parameter.Work;
                if (datas.ContainsKey(key))
                {
                    datas[key].Qty += parameter.Qty;
                }
                else
                    datas.Add(key, parameter);
            }
            return datas.Values.ToList();
        }
        #endregion
        #region SUB - excel
        /// <summary>
        /// Reads sub records from the first table. When column 6 is named like "tw_length", that
        /// column is read and later fields sit at their listed indices. Otherwise tw_length stays 0
        /// and every later index is one lower, so fstrip comes from column 7 in one layout and
        /// column 6 in the other. Blank numeric cells become 0.
        /// </summary>
        public static List<WireSubRecordDX> GetSubXlsData(string filePath)
        {
            var wsList = new List<WireSubRecordDX>();
            Dictionary<string, DataTable> subTables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);
            if (subTables == null) return null;
            var isNewVer = subTables.First().Value.Columns[6].ColumnName.Contains("tw_length") ? 0 : 1;
            KeyValuePair<string, DataTable> firstPair = subTables.First();
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                double tw_length = 0;
                if (isNewVer == 0)
                    tw_length = row[6].ToString() == "" ? 0 : Convert.ToDouble(row[6].ToString());
                var param = new WireSubRecordDX
                {
                    subno = row[0].ToString().Trim(),
                    cir_no = row[1].ToString().Trim(),
                    w_name = row[2].ToString().Trim(),
                    sq = row[3].ToString() == "" ? 0d : Convert.ToDouble(row[3].ToString()),
                    color = row[4].ToString().Trim(),
                    dim = row[5].ToString() == "" ? 0 : Convert.ToInt32(row[5].ToString()),
                    tw_length = tw_length,
                    fstrip = row[7 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[7 - isNewVer].ToString()),
                    crpfstrip = row[7 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[7 - isNewVer].ToString()),
                    tstrip = row[8 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[8 - isNewVer].ToString()),
                    crptstrip = row[8 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[8 - isNewVer].ToString()),
                    fpc = row[9 - isNewVer].ToString().Trim(),
                    fsd = row[10 - isNewVer].ToString().Trim(),
                    ftml = row[11 - isNewVer].ToString().Trim(),
                    crpftml = row[11 - isNewVer].ToString().Trim(),
                    jsb = row[12 - isNewVer].ToString().Trim(),
                    tsd = row[13 - isNewVer].ToString().Trim(),
                    ttml = row[14 - isNewVer].ToString().Trim(),
                    crpttml = row[14 - isNewVer].ToString().Trim(),
                    tpc = row[15 - isNewVer].ToString().Trim(),
                    ftml2 = row[16 - isNewVer].ToString().Trim(),
                    ftml3 = row[17 - isNewVer].ToString().Trim(),
                    ttml2 = row[18 - isNewVer].ToString().Trim(),
                    ttml3 = row[19 - isNewVer].ToString().Trim(),
                    fpc1 = row[20 - isNewVer].ToString().Trim(),
                    fpc2 = row[21 - isNewVer].ToString().Trim(),
                    fpc3 = row[22 - isNewVer].ToString().Trim(),
                    fpc4 = row[23 - isNewVer].ToString().Trim(),
                    fpc5 = row[24 - isNewVer].ToString().Trim(),
                    tpc1 = row[25 - isNewVer].ToString().Trim(),
                    tpc2 = row[26 - isNewVer].ToString().Trim(),
                    tpc3 = row[27 - isNewVer].ToString().Trim(),
                    tpc4 = row[28 - isNewVer].ToString().Trim(),
                    tpc5 = row[29 - isNewVer].ToString().Trim(),
                    a_dim = row[30 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[30 - isNewVer].ToString()),
                    dim_p = row[31 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[31 - isNewVer].ToString()),
                    fw_in = row[32 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[32 - isNewVer].ToString()),
                    tw_in = row[33 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[33 - isNewVer].ToString()),
                    f_adj = row[34 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[34 - isNewVer].ToString()),
                    t_adj = row[35 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[35 - isNewVer].ToString()),
                    f_cno = row[36 - isNewVer].ToString().Trim(),
                    f_hno = row[37 - isNewVer].ToString().Trim(),
                    l_c_id = row[38 - isNewVer].ToString().Trim(),
                    l_c_loc = row[39 - isNewVer].ToString().Trim(),
                    t_cno = row[40 - isNewVer].ToString().Trim(),
                    t_hno = row[41 - isNewVer].ToString().Trim(),
                    r_c_id = row[42 - isNewVer].ToString().Trim(),
                    r_c_loc = row[43 - isNewVer].ToString().Trim(),
                    ad = row[44 - isNewVer].ToString().Trim(),
                    acir_no = row[45 - isNewVer].ToString().Trim(),
                    bd = row[46 - isNewVer].ToString().Trim(),
                    bcir_no = row[47 - isNewVer].ToString().Trim(),
                    j_sym1 = row[48 - isNewVer].ToString(),
                    j_sym2 = row[49 - isNewVer].ToString(),
                    j_sym3 = row[50 - isNewVer].ToString(),
                    j_sym4 = row[51 - isNewVer].ToString(),
                    j_sym5 = row[52 - isNewVer].ToString(),
                    j_sym6 = row[53 - isNewVer].ToString(),
                    j_sym7 = row[54 - isNewVer].ToString(),
                    mdim1 = row[55 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[55 - isNewVer].ToString()),
                    mdim2 = row[56 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[56 - isNewVer].ToString()),
                    mdim3 = row[57 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[57 - isNewVer].ToString()),
                    mdim4 = row[58 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[58 - isNewVer].ToString()),
                    w_code = row[59 - isNewVer].ToString().Trim(),
                    tw = row[60 - isNewVer].ToString().Trim(),
                    cir_no1 = row[61 - isNewVer].ToString().Trim(),
                    cir_no2 = row[62 - isNewVer].ToString().Trim(),
                    cir_no3 = row[63 - isNewVer].ToString().Trim(),
                    cir_no4 = row[64 - isNewVer].ToString().Trim(),
                    cir_no5 = row[65 - isNewVer].ToString().Trim(),
                    sl = row[66 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[66 - isNewVer].ToString()),
                    sr = row[67 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[67 - isNewVer].ToString()),
                    m1 = row[68 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[68 - isNewVer].ToString()),
                    m2 = row[69 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[69 - isNewVer].ToString()),
                    m3 = row[70 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[70 - isNewVer].ToString()),
                    m4 = row[71 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[71 - isNewVer].ToString()),
                    tl = row[72 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[72 - isNewVer].ToString()),
                    tr = row[73 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[73 - isNewVer].ToString())
                };

                // The trailing fields are optional, and each is read only when the row has a
                // column at that index. For example, cutstl at 74 needs more than 74 items in the
                // newer layout.
                if (row.ItemArray.Count() > 74 - isNewVer)
                    param.cutstl = row[74 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[74 - isNewVer].ToString());
                if (row.ItemArray.Count() > 75 - isNewVer)
                    param.cutstr = row[75 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[75 - isNewVer].ToString());
                if (row.ItemArray.Count() > 76 - isNewVer)
                    param.m_str = row[76 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[76 - isNewVer].ToString());
                if (row.ItemArray.Count() > 77 - isNewVer)
                    param.opt_code = row[77 - isNewVer].ToString().Trim();
                if (row.ItemArray.Count() > 78 - isNewVer)
                    param.grpno = row[78 - isNewVer].ToString().Trim();
                if (row.ItemArray.Count() > 79 - isNewVer)
                    param.l_c_grp = row[79 - isNewVer].ToString().Trim();
                if (row.ItemArray.Count() > 80 - isNewVer)
                    param.r_c_grp = row[80 - isNewVer].ToString().Trim();
                if (row.ItemArray.Count() > 81 - isNewVer)
                    param.tw_wind_d = row[81 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[81 - isNewVer].ToString());
                if (row.ItemArray.Count() > 82 - isNewVer)
                    param.tw_wind_t = row[82 - isNewVer].ToString() == "" ? 0d : Convert.ToDouble(row[82 - isNewVer].ToString());
                if (row.ItemArray.Count() > 83 - isNewVer)
                    param.tw_core = row[83 - isNewVer].ToString() == "" ? 0 : Convert.ToInt32(row[83 - isNewVer].ToString());

                wsList.Add(param);
            }
            return wsList;
        }
        #endregion
        #region 재료비 - excel
        public static List<CSTData> GetCstXlsData(string filePath)
        {
            Dictionary<string, DataTable> cstTables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);
            if (cstTables == null) return null;
            var cstList = new List<CSTData>();
            KeyValuePair<string, DataTable> firstPair = cstTables.First();
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;

                var dataparam = new CSTData
                {
                    part_no = row[0].ToString().Trim(),
                    desc = row[1].ToString().Trim(),
                    unit = row[2].ToString().Trim(),
                    qty = Convert.ToDouble(row[3].ToString().Trim())
                };

                cstList.Add(dataparam);
            }
            return cstList;
        }
        #endregion

        #region 재료비2 - excel
        public static List<CSTData> GetCst2XlsData(string filePath)
        {
            Dictionary<string, DataTable> cstTables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);
            if (cstTables == null) return null;
            var cstList = new List<CSTData>();
            KeyValuePair<string, DataTable> firstPair = cstTables.First();
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                if (string.IsNullOrEmpty(row[5].ToString().Trim())) break;
                var dataparam = new CSTData
                {
                    part_no = row[5].ToString().Trim(),
                    desc = row[6].ToString().Trim(),
                    unit = row[7].ToString().Trim(),
                    qty = Convert.ToDouble(row[8].ToString().Trim())
                };

                cstList.Add(dataparam);
            }
            return cstList;
        }
        #endregion



        #region MHData - Excel
        public static List<MHData> GetMhXlsData(string filePath)
        {
            Dictionary<string, DataTable> assignWorkTable = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);
            if (assignWorkTable == null) return null;

            List<MHData> mhDataList = new List<MHData>();

            KeyValuePair<string, DataTable> firstPair = assignWorkTable.First();
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                var mhData = new MHData
                {
                    IDNO = row[0].ToString().Trim(),
                    Dia = Convert.ToDouble(row[1].ToString().Trim()),
                    Branch = Convert.ToInt32(row[2].ToString().Trim()),
                    Length = Convert.ToDouble(row[3].ToString().Trim()),
                    Material = row[4].ToString().Trim(),
                    Method = row[5].ToString().Trim(),
                    Qty = Convert.ToDouble(row[6].ToString().Trim()),
                    Location = row[7].ToString().Trim(),
                    Category = row[8].ToString().Trim(),
                };
                mhDataList.Add(mhData);
            }
            return mhDataList;
        }
        #endregion
        #region CircuitBOM
        public static List<CircuitBom> GetCirXlsData(string filePath)
        {
            Dictionary<string, DataTable> cirTables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(filePath);

            if (cirTables == null) return null;
            var cirList = new List<CircuitBom>();
            KeyValuePair<string, DataTable> firstPair = cirTables.First();
            foreach (var o in firstPair.Value.Rows)
            {
                var row = o as DataRow;
                if (row == null) continue;
                var dataparam = new CircuitBom
                {
                    PartNumber = row[0].ToString().Trim(),
                    Circuit = row[1].ToString().Trim(),
                    Category = row[2].ToString().Trim(),
                    InternalNumber = row[3].ToString().Trim(),
                    QTY = row[4].ToString().Trim(),
                    Unit = row[5].ToString().Trim(),
                };
                cirList.Add(dataparam);
            }

            return cirList;
        }
        #endregion

        #region SUB.txt
        /// <summary>
        /// Reads fixed-width SUB text. Each field is cut at a fixed character position and width,
        /// numeric fields that are all spaces become 0, and records are keyed by circuit number.
        /// The last slice ends at character 1005, so every line must be at least that long. A
        /// repeated circuit number makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, WireSubRecordDX> GetSubTXTData(string filePath)
        {
            var wsList = new Dictionary<string, WireSubRecordDX>();

            // Some slices overlap: lnk_ind2 takes 20 characters from 139, covering the 3 read as
            // lnk_ind, and each crp field rereads the slice of its plain partner.
            var lines = File.ReadAllLines(filePath);

            for (int i = 0; i < lines.Length; i++)
            {
                var row = lines[i];
                var param = new WireSubRecordDX()
                {
                    subno = row.Substring(20, 5).Trim(),
                    cir_no = row.Substring(25, 10).Trim(),
                    w_name = row.Substring(35, 9).Trim(),
                    w_code = row.Substring(44, 12).Trim(),
                    sq = Convert.ToDouble(row.Substring(56, 5)),
                    color = row.Substring(61, 5).Trim(),
                    dim = row.Substring(66, 5) == "     " ? 0 : Convert.ToInt32(row.Substring(66, 5)),
                    mdim1 = row.Substring(71, 4) == "    " ? 0 : Convert.ToInt32(row.Substring(71, 4)),
                    mdim2 = row.Substring(75, 4) == "    " ? 0 : Convert.ToInt32(row.Substring(75, 4)),
                    mdim3 = row.Substring(79, 4) == "    " ? 0 : Convert.ToInt32(row.Substring(79, 4)),
                    mdim4 = row.Substring(83, 4) == "    " ? 0 : Convert.ToInt32(row.Substring(83, 4)),
                    fstrip = row.Substring(87, 5) == "     " ? 0 : Convert.ToDouble(row.Substring(87, 5)),
                    crpfstrip = row.Substring(87, 5) == "     " ? 0 : Convert.ToDouble(row.Substring(87, 5)),
                    tstrip = row.Substring(92, 5) == "     " ? 0 : Convert.ToDouble(row.Substring(92, 5)),
                    crptstrip = row.Substring(92, 5) == "     " ? 0 : Convert.ToDouble(row.Substring(92, 5)),
                    fsd = row.Substring(97, 2).Trim(),
                    ftml = row.Substring(100, 18).Trim(),
                    crpftml = row.Substring(100, 18).Trim(),
                    tsd = row.Substring(118, 2).Trim(),
                    ttml = row.Substring(121, 18).Trim(),
                    crpttml = row.Substring(121, 18).Trim(),
                    lnk_ind = row.Substring(139, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(139, 3)),
                    lnk_ind2 = row.Substring(139, 20),
                    fpc = row.Substring(159, 18).Trim(),
                    fpc1 = row.Substring(177, 18).Trim(),
                    fpc2 = row.Substring(195, 18).Trim(),
                    tpc = row.Substring(213, 18).Trim(),
                    tpc1 = row.Substring(231, 18).Trim(),
                    tpc2 = row.Substring(249, 18).Trim(),
                    f_cno = row.Substring(267, 4).Trim(),
                    f_hno = row.Substring(271, 4).Trim(),
                    t_cno = row.Substring(275, 4).Trim(),
                    t_hno = row.Substring(279, 4).Trim(),
                    l_c_id = row.Substring(283, 12).Trim(),
                    r_c_id = row.Substring(295, 12).Trim(),
                    tw = row.Substring(307, 2).Trim(),
                    jsb = row.Substring(309, 3),
                    asc_g = row.Substring(312, 250),
                    j_sym1 = row.Substring(562, 7),
                    j_sym2 = row.Substring(569, 7),
                    j_sym3 = row.Substring(576, 7),
                    j_sym4 = row.Substring(583, 7),
                    j_sym5 = row.Substring(590, 7),
                    j_sym6 = row.Substring(597, 7),
                    j_sym7 = row.Substring(604, 7),
                    a_dim = row.Substring(621, 8) == "        " ? 0 : Convert.ToInt32(row.Substring(621, 8)),
                    ts = row.Substring(629, 1).Trim(),
                    tw_l = row.Substring(630, 6).Trim(),
                    tw_r = row.Substring(636, 6).Trim(),
                    fjcd = row.Substring(642, 2).Trim(),
                    ftcnt = row.Substring(644, 2) == "  " ? 0 : Convert.ToInt32(row.Substring(644, 2)),
                    tjcd = row.Substring(646, 2).Trim(),
                    ttcnt = row.Substring(648, 2) == "  " ? 0 : Convert.ToInt32(row.Substring(648, 2)),
                    fjdim = row.Substring(650, 4).Trim(),
                    tjdim = row.Substring(654, 4).Trim(),
                    sl = row.Substring(658, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(658, 3)),
                    sr = row.Substring(661, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(661, 3)),
                    m1 = row.Substring(664, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(664, 3)),
                    m2 = row.Substring(667, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(667, 3)),
                    m3 = row.Substring(670, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(670, 3)),
                    m4 = row.Substring(673, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(673, 3)),
                    tl = row.Substring(676, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(676, 3)),
                    tr = row.Substring(679, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(679, 3)),

                    ftml2 = row.Substring(682, 18).Trim(),
                    ftml3 = row.Substring(700, 18).Trim(),
                    ttml2 = row.Substring(718, 18).Trim(),
                    ttml3 = row.Substring(736, 18).Trim(),
                    fpc3 = row.Substring(754, 18).Trim(),
                    fpc4 = row.Substring(772, 18).Trim(),
                    fpc5 = row.Substring(790, 18).Trim(),
                    tpc3 = row.Substring(808, 18).Trim(),
                    tpc4 = row.Substring(826, 18).Trim(),
                    tpc5 = row.Substring(844, 18).Trim(),
                    rf1 = row.Substring(862, 1).Trim(),
                    cutstl = row.Substring(863, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(863, 3)),
                    cutstr = row.Substring(866, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(866, 3)),
                    m_str = row.Substring(869, 3) == "   " ? 0 : Convert.ToInt32(row.Substring(869, 2)),
                    grpno = row.Substring(871, 4).Trim(),
                    l_c_grp = row.Substring(875, 4).Trim(),
                    r_c_grp = row.Substring(879, 4).Trim(),
                    tw_wind_d = row.Substring(883, 4) == "    " ? 0d : Convert.ToDouble(row.Substring(883, 4)),
                    tw_wind_t = row.Substring(887, 4) == "    " ? 0d : Convert.ToDouble(row.Substring(887, 4)),
                    tw_core = row.Substring(891, 1) == " " ? 0 : Convert.ToInt32(row.Substring(891, 1)),
                    tw_length = row.Substring(892, 5) == "     " ? 0d : Convert.ToDouble(row.Substring(892, 5)),
                    hcbl = row.Substring(897, 2).Trim(),
                    hangger = row.Substring(899, 2).Trim(),
                    l_c_loc = row.Substring(901, 30).Trim(),
                    r_c_loc = row.Substring(931, 30).Trim(),
                    ecn_no = row.Substring(961, 10).Trim(),
                    tw_non_l = row.Substring(971, 5) == "     " ? 0 : Convert.ToInt32(row.Substring(971, 5)),
                    tw_non_r = row.Substring(976, 5) == "     " ? 0 : Convert.ToInt32(row.Substring(976, 5)),
                    tw_bfr = row.Substring(981, 5) == "     " ? 0 : Convert.ToInt32(row.Substring(981, 5)),
                    tw_aft = row.Substring(986, 5) == "     " ? 0 : Convert.ToInt32(row.Substring(986, 5)),


                    OEM = row.Substring(991, 1).Trim(),
                    uniqueId = row.Substring(992, 13).Trim(),
                };

                wsList.Add(param.cir_no.Trim(), param);
            }
            return wsList;
        }
        #endregion
        #region Shortbar - Epln Text
        /// <summary>
        /// Reads shortbar rows from the first sheet table. Fields 0 to 3 give internal number,
        /// manufacturer number, description and cavity count. Non-empty fields 4 to 11 become
        /// PatternList in column order, and field 12 is stored as is. Every record is converted,
        /// starting with record 0.
        /// </summary>
        public static IList<Shortbar> GetShortbarXlsxData(string filePath)
        {
            var excelUtil = new ExcelUtil();
            var sheetTables = excelUtil.GetExcelTables(filePath);
            if (sheetTables == null) return null;
            var firstTable = sheetTables[0];
            int rowCount = firstTable.Rows;

            var shortbarLists = new List<Shortbar>();
            for (int i = 0; i < rowCount; i++)
            {
                string[] fields = firstTable.GetRecord(i);
                var _temp = new List<string>();
                if (!string.IsNullOrEmpty(fields[4].Replace("\n", "")))
                    _temp.Add(fields[4].Replace("\n", ""));
                if (!string.IsNullOrEmpty(fields[5].Replace("\n", "")))
                    _temp.Add(fields[5].Replace("\n", ""));

                if (!string.IsNullOrEmpty(fields[6].Replace("\n", "")))
                    _temp.Add(fields[6].Replace("\n", ""));
                if (!string.IsNullOrEmpty(fields[7].Replace("\n", "")))
                    _temp.Add(fields[7].Replace("\n", ""));

                if (!string.IsNullOrEmpty(fields[8].Replace("\n", "")))
                    _temp.Add(fields[8].Replace("\n", ""));
                if (!string.IsNullOrEmpty(fields[9].Replace("\n", "")))
                    _temp.Add(fields[9].Replace("\n", ""));

                if (!string.IsNullOrEmpty(fields[10].Replace("\n", "")))
                    _temp.Add(fields[10].Replace("\n", ""));
                if (!string.IsNullOrEmpty(fields[11].Replace("\n", "")))
                    _temp.Add(fields[11].Replace("\n", ""));
                var temp = new Shortbar()
                {
                    InternalNumber = fields[0].Replace("\n", ""),
                    ManufacturerNumber = fields[1].Replace("\n", ""),
                    Description = fields[2].Replace("\n", ""),
                    cavities = Convert.ToInt32(fields[3].Replace("\n", "")),
                    PatternList = _temp,
                    unused = fields[12].Replace("\n", "")

                };
                shortbarLists.Add(temp);
            }

            return shortbarLists;
        }
        #endregion
        #region TOOLING LIST - Excel
        /// <summary>
        /// Lists all visible sheets, lets the user choose when there are several, and reads tooling
        /// rows on each chosen sheet. A blank jig, location, manufacturer or internal number cell
        /// takes the previous row's value. A row with the last three blank ends the sheet, and a
        /// location plus jig already seen is skipped.
        /// </summary>
        public static IList<ToolingListXlsx> GetToolingSbarXlsxData(string filePath)
        {
            var toolingLists = new List<ToolingListXlsx>();

            var sheetHeaders = new List<string>();
            var hnnessList = new List<string>();
            IWorkbook workbook = null;

            try
            {
                workbook = WorkbookFactory.Create(new FileStream(filePath, FileMode.Open, FileAccess.Read));
            }
            catch (Exception sde)
            {
                XtraMessageBox.Show(sde.Message);
                return null;
            }

            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                String sheetname = workbook.GetSheetName(sheetIdx);
                sheetHeaders.Add(sheetname);
            }
            if (sheetHeaders.Count == 0)
            {
                XtraMessageBox.Show(" 툴링리스트를 확인 할 수 없습니다.\n 엑셀 포멧을 확인하세요. ", @"Tooling Load Fail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            if (sheetHeaders.Count < 2)
            {
                hnnessList.AddRange(sheetHeaders);
            }
            else
            {
                var mulitsDialog = new MultiSelectionDialog(sheetHeaders, false) { Text = @" ToolingList Sheets selection" };
                mulitsDialog.ShowDialog();
                if (mulitsDialog.DialogResult != DialogResult.OK) return null;
                hnnessList.AddRange(mulitsDialog.selectedItem);
            }

            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                string sheetname = workbook.GetSheetName(sheetIdx);
                if (!hnnessList.Contains(sheetname)) continue;
                ISheet sheet = workbook.GetSheetAt(sheetIdx);

                IRow HedearRow = sheet.GetRow(0);

                int rowCount = sheet.LastRowNum + (1);
                string prevJigNo = "";
                string prevLoc = "";
                string prevMFGNumber = "";
                string prevInternalNumber = "";
                // Reading starts at row index 9; rows 0 to 8 are never read as data.
                for (int i = 9; i < rowCount; i++)
                {
                    var newTool = new ToolingListXlsx();
                    IRow row = sheet.GetRow(i);
                    if (row == null) continue;
                    int cellLastColumn = row.LastCellNum;

                    newTool.JIGNo = getCellString(row.GetCell(4));

                    bool _shortbar = false;

                    // A non-empty cavity in column 20 or a shortbar number in column 21 marks the
                    // row as a shortbar.
                    string cavity = getCellString(row.GetCell(20));
                    if (!string.IsNullOrEmpty(cavity)) _shortbar = true;
                    cavity = cavity.Replace("\n", ""); //MBOX는 ○이 모두가 \n 문자열을 포함.
                    cavity = cavity.Replace("O", "○"); //오문자인 경우 변경

                    string mfgShortbarnum = getCellString(row.GetCell(21));
                    if (!string.IsNullOrEmpty(mfgShortbarnum)) _shortbar = true;
                    mfgShortbarnum = mfgShortbarnum.Replace("\n", ""); //MBOX는 ○이 모두가 \n 문자열을 포함.
                    mfgShortbarnum = mfgShortbarnum.Replace("O", "○"); //오문자인 경우 변경

                    newTool.LocationName = getCellString(row.GetCell(5));
                    newTool.ManufacturerNumber = getCellString(row.GetCell(7));
                    newTool.InternalNumber = getCellString(row.GetCell(8));

                    if (string.IsNullOrEmpty(newTool.LocationName) && string.IsNullOrEmpty(newTool.ManufacturerNumber) && string.IsNullOrEmpty(newTool.InternalNumber))
                    { break; }

                    // The carried-down values reset for each sheet, because they are declared
                    // inside the sheet loop.
                    if (string.IsNullOrEmpty(newTool.JIGNo)) newTool.JIGNo = prevJigNo;
                    if (string.IsNullOrEmpty(newTool.LocationName)) newTool.LocationName = prevLoc;
                    if (string.IsNullOrEmpty(newTool.ManufacturerNumber)) newTool.ManufacturerNumber = prevMFGNumber;
                    if (string.IsNullOrEmpty(newTool.InternalNumber)) newTool.InternalNumber = prevInternalNumber;
                    prevJigNo = newTool.JIGNo;
                    prevLoc = newTool.LocationName;
                    prevMFGNumber = newTool.ManufacturerNumber;
                    prevInternalNumber = newTool.InternalNumber;

                    // The duplicate test covers tools from every sheet read so far, because
                    // toolingLists is shared across sheets.
                    if (toolingLists.Any(t => t.LocationName == newTool.LocationName && t.JIGNo == newTool.JIGNo)) continue;

                    if (_shortbar)
                    {
                        newTool.isShortbar = true;
                        newTool.isUnity = !string.IsNullOrEmpty(cavity);
                        // The shortbar part number is column 21 with circle marks removed. If
                        // nothing remains, it falls back to the manufacturer number, so a cell
                        // holding only "○" gives the manufacturer number.
                        newTool.ShortbarPartNumber = string.IsNullOrEmpty(mfgShortbarnum.Replace("○", "")) ? newTool.ManufacturerNumber : mfgShortbarnum.Replace("○", "");
                    }

                    // A non-empty column 65 sets is2Mode. Columns 66 to 79 are counts, where a
                    // blank cell means 0.
                    newTool.is2Mode = !string.IsNullOrEmpty(getCellString(row.GetCell(65)));

                    newTool.RET = getCellString(row.GetCell(66)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(66)));
                    newTool.BLK = getCellString(row.GetCell(67)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(67)));
                    newTool.BAL = getCellString(row.GetCell(68)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(68)));
                    newTool.CPA = getCellString(row.GetCell(69)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(69)));
                    newTool.JNT = getCellString(row.GetCell(70)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(70)));
                    newTool.LEV = getCellString(row.GetCell(71)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(71)));
                    newTool.COV = getCellString(row.GetCell(72)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(72)));
                    newTool.CLP = getCellString(row.GetCell(73)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(73)));
                    newTool.COL = getCellString(row.GetCell(74)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(74)));
                    newTool.CAP = getCellString(row.GetCell(75)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(75)));
                    newTool.KEY = getCellString(row.GetCell(76)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(76)));
                    newTool.GRM = getCellString(row.GetCell(77)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(77)));
                    newTool.BND = getCellString(row.GetCell(78)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(78)));
                    newTool.ETC = getCellString(row.GetCell(79)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(79)));

                    toolingLists.Add(newTool);
                }
            }
            return toolingLists;
        }
        #endregion

        #region ALC code - Excel
        /// <summary>
        /// Reads ALC codes per part number from every visible sheet. A header row is searched in
        /// rows 10 to 13 for an "EO-IN" cell at column 17 or later. A sheet without one, or with a
        /// missing row during the search, is skipped. Data starts two rows below the header and
        /// stops at the first empty column 2.
        /// </summary>
        public static Dictionary<string, List<ALCcode>> GetALCcodeXlsxData(string filePath)
        {
            var datas = new Dictionary<string, List<ALCcode>>();
            IWorkbook workbook = null;

            try
            {
                workbook = WorkbookFactory.Create(new FileStream(filePath, FileMode.Open, FileAccess.Read));
            }
            catch (Exception sde)
            {
                XtraMessageBox.Show(sde.Message);
                return null;
            }

            for (int sheetIdx = 0; sheetIdx < workbook.NumberOfSheets; sheetIdx++)
            {
                if (workbook.IsSheetHidden(sheetIdx)) continue;
                ISheet sheet = workbook.GetSheetAt(sheetIdx);

                int Start = 10;
#region 보도부품기준
                IRow HedearRow;
                int lastCol;
                int EoInCol = 0;
                int rowCount;
                while (true){
                    HedearRow = sheet.GetRow(Start);
                    if (HedearRow == null) break;
                    lastCol = HedearRow.LastCellNum;
                    EoInCol = 0;
                    for (int i = 17; i < lastCol; i++)
                    {
                        string inEo = getCellString(HedearRow.GetCell(i));
                        if (inEo == "EO-IN")
                        {
                            EoInCol = i; break;
                        }
                    }
                    if (EoInCol != 0) 
                        break;
                    // The search ends at row 13 whether or not EO-IN was found. EoInCol 0 then
                    // means not found, since a real match cannot be below column 17.
                    if (Start == 13) 
                        break;
                    Start++;
                }
                if (EoInCol == 0) continue;
                rowCount = sheet.LastRowNum + (1);

                for (int i = (Start+2); i < rowCount; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null) continue;
                    if (string.IsNullOrEmpty(getCellString((row.GetCell(2))))) break;
                    string partNum = getCellString(row.GetCell(2));
                    // A number with a space at index 5 keeps only its first two space-separated
                    // parts, joined with "-": "12345 67890" becomes "12345-67890". Any remaining
                    // spaces are then removed.
                    if(partNum.Substring(5, 1) == " ")
                    {
                        var parts = partNum.Split(' ');
                        partNum = parts[0] + "-" + parts[1];
                    }
                    partNum = partNum.Replace(" ", "");
                    string alc = getCellString(row.GetCell(1));
                    alc = alc.Replace(" ", "");

                    string eo = getCellString(row.GetCell(EoInCol));
                    eo = eo.Replace(" ", "");

                    string inc = getCellString(row.GetCell(EoInCol + 1));
                    inc = inc.Replace(" ", "");
                    var aCode = new ALCcode()
                    {
                        ALC = alc,
                        EO = eo
                    };
                    // Codes accumulate under each part number across all sheets.
                    if (!datas.ContainsKey(partNum))
                        datas.Add(partNum, new List<ALCcode>());
                    datas[partNum].Add(aCode);
                }


#endregion
            }
            
            return datas;
        }
        #endregion
        #region TWIST FOMULA - Excel
        /// <summary>
        /// Reads twist formula rows from the first sheet. The header row must contain all nine
        /// expected header texts, found by exact match, with 99 marking one not found. Any missing
        /// header shows a message and returns null. Data rows follow from row 1, with blank numeric
        /// cells read as 0.
        /// </summary>
        public static List<TwistFomula> GetTwistFomulaXlsxData(string filePath)
        {
            List<TwistFomula> tfList = new List<TwistFomula>();
            IWorkbook workbook = null;

            try
            {
                workbook = WorkbookFactory.Create(new FileStream(filePath, FileMode.Open, FileAccess.Read));
            }
            catch (Exception sde)
            {
                XtraMessageBox.Show(sde.Message);
                return null;
            }

            ISheet sheet = workbook.GetSheetAt(0);
            var HedearRow = sheet.GetRow(0);
            int lastCol = HedearRow.Cells.Count();
            int k = 99;
            int m = 99;
            int n = 99;
            int x = 99;
            int y = 99;
            int z = 99;
            int w = 99;
            int v = 99;
            int u = 99;
            for (int i = 0; i < lastCol; i++)
            {
                string inEo = getCellString(HedearRow.GetCell(i));
                if (inEo == "코어") k = i;
                if (inEo == "재질") m = i;
                if (inEo == "SQ") n = i;
                if (inEo == "풀림") x = i;
                if (inEo == "초과") y = i;
                if (inEo == "이하") z = i;
                if (inEo == "절단길이") w = i;
                if (inEo == "권수(DRI)") v = i;
                if (inEo == "권수(TEN)") u = i;
            }
            if (k == 99 || m == 99 || n == 99 || x == 99 || y == 99 || z == 99 || w == 99 || v == 99 || u == 99)
            {
                XtraMessageBox.Show("엑셀 양식이 다릅니다. 엑셀파일을 확인하세요.");
                return null;
            }
            int rowCount = sheet.LastRowNum + (1);
            for (int i = (1); i < rowCount; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;
                var TfData = new TwistFomula();
                TfData.NumberOfCores = getCellString(row.GetCell(k)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(k)));
                TfData.MaterialCode = getCellString(row.GetCell(m));
                TfData.CrossSectionArea = getCellString(row.GetCell(n)) == "" ? 0d : Convert.ToDouble(getCellString(row.GetCell(n)));
                TfData.HoldLength = getCellString(row.GetCell(x)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(x)));
                TfData.minValue = getCellString(row.GetCell(y)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(y)));
                TfData.maxValue = getCellString(row.GetCell(z)) == "" ? 0 : Convert.ToInt32(getCellString(row.GetCell(z)));
                TfData.fomula_Length = getCellString(row.GetCell(w));
                TfData.fomula_Dri = getCellString(row.GetCell(v));
                TfData.fomula_Ten = getCellString(row.GetCell(u));
                tfList.Add(TfData);
            }
            return tfList;
        }
        #endregion
        #region WirelistName .Count() into PartList.NumberOfCircuits
        /// <summary>
        /// Sets NumberOfCircuits on each part to the number of wires whose OptionExpression the
        /// part's Pass accepts and whose names contain no "#". A part named ALLDESIGN, ignoring
        /// spaces and case, is left unchanged. Nothing happens when there are no wires.
        /// </summary>
        public static void WireCountPerPartnumber(IList<PartList> PnLists, IList<WireList> WireLists)
        {
            if (WireLists == null || WireLists.Count == 0)  return;
            foreach (var partnum in PnLists)
            {
                if (partnum.PartNumber.Replace(" ", "").ToUpper().Equals("ALLDESIGN"))
                { }
                else
                {
                    int Result = 0;
                    Result += WireLists.Count(wire => ((partnum.Pass(wire.OptionExpression, true)) && !(wire.WireName.Contains("#"))));
                    partnum.NumberOfCircuits = Result;
                }
            }
        }
        #endregion
        #region PartNumber assemble list import
        /// <summary>
        /// Reads assembly rows from the first non-null sheet table. Fields 0 to 8 fill the fixed
        /// properties, and each later column with a non-empty field name becomes an entry keyed by
        /// that name. Repeated field names are listed in a message, shown again for every record,
        /// but the record is still added with the first value.
        /// </summary>
        public static IList<PartNumberAssembleList> ReadPartNumberAssembleList(string partNumberPath)
        {
            var pnLists = new List<PartNumberAssembleList>();

            var excelUtil = new ExcelUtil();
            var sheetTables = excelUtil.GetExcelTables(partNumberPath);

            var i = 0;
            foreach(var table in sheetTables){
                if (table != null) break;
                i++;}
            var firstTable = sheetTables[i];

            int rowCount = firstTable.Rows;

            for (var r = 0; r < rowCount; r++)
            {
                string[] record = firstTable.GetRecord(r);
                var optFair = new Dictionary<string, string>();
                var Part = new PartNumberAssembleList
                {
                    Index = record[0].Replace("\n", ""),
                    Stage = record[1].Replace("\n", ""),
                    UniqueNumber = record[2].Replace("\n", ""),
                    Type = record[3].Replace("\n", ""),
                    Location = record[4].Replace("\n", ""),
                    Engine = record[5].Replace("\n", ""),
                    Transmission = record[6].Replace("\n", ""),
                    StockedDate1 = record[7].Replace("\n", ""),
                    StockedDate2 = record[8].Replace("\n", "")
                };

                var dupErr = new List<string>();

                for (int j = 9; j < firstTable.Columns; j++)
                {
                    if (firstTable.GetFieldNames[j] != "")
                    {
                        if (!optFair.ContainsKey(firstTable.GetFieldNames[j]))
                            optFair.Add(firstTable.GetFieldNames[j], record[j].Replace("\n", ""));
                        else
                            dupErr.Add(firstTable.GetFieldNames[j]);
                    }
                }
                if (dupErr.Count() != 0)
                {
                    string errText = "<Test Case Item 중복 Error>" + Environment.NewLine;
                    foreach (string str in dupErr)
                    {
                        errText += str + Environment.NewLine;
                    }
                    XtraMessageBox.Show(errText);
                }
                Part.PartNumberFair.Add(optFair);
                pnLists.Add(Part);
            }

            return pnLists;
        }
        #endregion

        #region SetFerriteCore
        /// <summary>
        /// Copies FerriteCore onto each new wire from the first old wire with the same name. New
        /// wires without a match keep their own value.
        /// </summary>
        public static void SetFerriteCore(IList<WireList> old_wirelist, IList<WireList> new_wirelist)
        {
            if (old_wirelist == null) return;
            foreach (var newWire in new_wirelist)
            {
                foreach (var oldWire in old_wirelist.Where(oldWire => newWire.WireName == oldWire.WireName))
                {
                    newWire.FerriteCore = oldWire.FerriteCore;
                    break;
                }
            }
        }
        #endregion

        #region ProductManPlan
        /// <summary>
        /// Reads production order rows from the first non-null table: part number from column 2 and
        /// quantity from column 3. A quantity that fails to convert stays 0, and the row is still
        /// added.
        /// </summary>
        public static List<CommonPTNData> getProductOrderXlsx(string xlsxPath)
        {
            var pOrder = new List<CommonPTNData>();

            var excelUtil = new ExcelUtil();
            var sheetTables = excelUtil.GetExcelTables(xlsxPath);

            var i = 0;
            foreach (var table in sheetTables)
            {
                if (table != null) break;
                i++;
            }
            var firstTable = sheetTables[i];

            int rowCount = firstTable.Rows;

            for (var r = 0; r < rowCount; r++)
            {
                //0.기종 1.공장 2.품번 3.제품양 4.계획일 5.작업계획
                string[] record = firstTable.GetRecord(r);
                string partNumber = record[2].Replace("\n", "");
                int salesAct = 0;
                
                try
                {
                    salesAct = Convert.ToInt32(record[3].Replace("\n", ""));
                }
                catch
                {
                }
                var Part = new CommonPTNData()
                {
                    PartNumber = partNumber,
                    Sales = salesAct
                };
              
                pOrder.Add(Part);
            }

            return pOrder;
        }
        #endregion
        #region M/H 제품생산계획
        /// <summary>
        /// Reads only the tables with the two expected plan sheet names, into a map keyed by table
        /// name. Each table is read until the first row with an empty column 0, 1 or 2.
        /// </summary>
        public static Dictionary<string,List<ManHourPartList>> getMHProductOrderXlsx(string xlsxPath)
        {
            
            var MfgMHPlan = new Dictionary<string,List<ManHourPartList>>();

            var excelUtil = new ExcelUtil();
            var sheetTables = excelUtil.GetExcelTables(xlsxPath);

            if (sheetTables == null) return null;

            foreach (var checkTable in sheetTables)
            {
              if(checkTable.Name == "가공_생산계획" || checkTable.Name =="조립_생산계획"){
                  var MhParts = new List<ManHourPartList>();
                var firstTable = checkTable;
                int rowCount = firstTable.Rows;

                for (var r = 0; r < rowCount; r++)
                {
                    //기종▶공법▶P/NO▶연간▶월간▶일간▶전공정가공율▶옵션적용율
                    //가공:1.Project	2.Item Spec	3.과제P/NO	4.연간	5.월간	6.일간	7.전공정가공율	8.옵션적용율
                    //조립:1.Project	2.Item Spec	3.P/NO	4.연간	5.월간	6.일간	7.전공정가공율	8.옵션적용율

                    string[] record = firstTable.GetRecord(r);
                    if (string.IsNullOrEmpty(record[0])) break;
                    if (string.IsNullOrEmpty(record[1])) break;
                    if (string.IsNullOrEmpty(record[2])) break;
                    // The part number is upper-cased and split on "-". The first two parts,
                    // rejoined with "-", become PartNumber, and any further parts are concatenated
                    // into RevNo. "ab123-45678-01" gives "AB123-45678" and "01", and "A-B-C-D"
                    // gives "A-B" and "CD".
                    string[] ptnFair = record[2].Replace("\n", "").ToUpper().Split('-');
                    string ptnCore = "";
                    string ptnRev = "";
                    for (int g = 0; g < ptnFair.Count(); g++)
                    {
                        if (g == 1) ptnCore += "-";
                        if (g < 2) ptnCore += ptnFair[g];
                        else ptnRev += ptnFair[g];
                    }
                    // Thousands separators and percent signs are stripped before conversion, so
                    // "1,200" reads as 1200 and "85%" as 85.
                    string Py = record[3].Replace(",", "");
                    string Pm = record[4].Replace(",", "");
                    string Pd = record[5].Replace(",", "");
                    string perRat = record[6].Replace("%", "");
                    string optRat = record[7].Replace("%", "");

                    var Part = new ManHourPartList
                    {
                        Project = record[0].Replace("\n", ""),
                        Item = record[1].Replace("\n", ""),
                        PartNumber = ptnCore,
                        RevNo = ptnRev,
                        Plan_M = Convert.ToInt32(Pm.Replace("\n", "")),
                        Plan_Y = Convert.ToInt32(Py.Replace("\n", "")),
                        Plan_D = Convert.ToInt32(Pd.Replace("\n", "")),
                        ProducedRatio = Convert.ToDouble(perRat.Replace("\n", "")),
                        OptRatio = Convert.ToDouble(optRat.Replace("\n",""))
                    };
                    MhParts.Add(Part);
                }
                MfgMHPlan.Add(checkTable.Name, MhParts);
              }
            }

            return MfgMHPlan;
        }
        #endregion
    }
}
