/*
 * Lets the user assign substitute part numbers to the parts of one harness revision and export the
 * result. The constructor loads the revision's part list into a grid with one check column per
 * option. Each toolbar handler reads the grid back with GetGrid, changes that list and redraws it
 * with SetGrid, so the grid's DataTable holds the working state between clicks. Substitutes are
 * chosen by comparing option flags, using the options ticked in OptionCheckedListBox. Other
 * handlers import sales counts, drop parts with no sales, export or print the grid, and build a
 * taping-list workbook through Excel automation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using MongoDB.Driver.Builders;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraSplashScreen;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;

namespace WiringSystem.Presentor.Gui
{
    public class CommonForAS : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Design passed to the constructor; notOption_Setting reads its part-assignment container.
        /// </summary>
        private readonly IHarnessDesign mDesign;
        /// <summary>
        /// Revision record resolved from the design. It supplies the part list, the wire list, the
        /// id and the manufacturing revision used by later handlers.
        /// </summary>
        private readonly Revision mRevision;
        /// <summary>
        /// Original part list, kept so Reset can rebuild the grid. notOption_Setting reads its
        /// element 0, so at least one part is assumed.
        /// </summary>
        private readonly IList<PartList> orgPartnumberTable;
        /// <summary>
        /// Starting list built from the part list. After construction, handlers work from the grid
        /// contents rather than from this field.
        /// </summary>
        private List<CommonPTNData> mCommonPartTable;

        /// <summary>
        /// Resolves the revision before reading its part list, then fills the grid with every part
        /// unmarked, at zero sales and with no substitute, and preselects the exclusive options.
        /// </summary>
        public CommonForAS(IHarnessDesign design)
        {
            InitializeComponent();

            mDesign = design;
            mRevision = FindHelper.GetDbRevisionModelByIHarnessDesign(mDesign, null);

            orgPartnumberTable = mRevision.PartList;
            mCommonPartTable = setPartNumberTable(orgPartnumberTable);

            SetGrid(mCommonPartTable, false);
            notOption_Setting();
        }

        /// <summary>
        /// Maps each part to a new row with Com false, Sales 0 and an empty Substitute; OptionFair
        /// is taken from the part as is.
        /// </summary>
        private List<CommonPTNData> setPartNumberTable(IEnumerable<PartList> partnumberTable)
        {
            return partnumberTable.Select(ptn => new CommonPTNData()
            {
                Com = false,
                PartNumber = ptn.PartNumber,
                Sales = 0,
                Substitute = "",
                OptionFair = ptn.OptionFair
            }).ToList();
        }

        /// <summary>
        /// Rebuilds the grid from a list into a new DataTable. In export mode the flag columns are
        /// text holding "○" or empty, so exports and printouts show a mark. Otherwise they are
        /// typed bool so the check editors work. Option columns come only from the first part's
        /// first option dictionary.
        /// </summary>
        private void SetGrid(List<CommonPTNData> ptnlist, bool exportMode)
        {
            gridView.Columns.Clear();
            gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            // Widens the row indicator by the digit count of the row count: 250 rows give 3
            // digits, so 25 + 3 * 7 = 46.
            int length = ptnlist.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + length * 7;

            var dt = new DataTable();
            
            if (exportMode)
            {
                dt.Columns.Add("Com");
            }
            else
            {
                dt.Columns.Add("Com", typeof(bool));
            }
            
            dt.Columns.Add("P/No");
            dt.Columns.Add("Substitute");
            dt.Columns.Add("Sales");

            // An empty list gets only the four fixed columns, because option names come from
            // element 0.
            if (ptnlist.Count != 0)
            {
                foreach (var opt in ptnlist[0].OptionFair[0])
                {
                    if (exportMode)
                    {
                        dt.Columns.Add(opt.Key);
                    }
                    else
                    {
                        dt.Columns.Add(opt.Key, typeof(Boolean));
                    }
                }
            }

            foreach (var ptn in ptnlist)
            {
                var row = dt.NewRow();
                // The object cast gives both branches a common type, since a string and a bool
                // have none.
                row["Com"] = exportMode ? (ptn.Com ? "○" : "") : (object)(ptn.Com);
                row["P/No"] = ptn.PartNumber;
                row["Substitute"] = ptn.Substitute;
                row["Sales"] = ptn.Sales;
                
                // Writes only keys that already have a column, so an unknown key is skipped
                // instead of throwing. Missing keys leave DBNull cells.
                foreach (var opt in ptn.OptionFair[0].Where(opt => dt.Columns.Contains(opt.Key)))
                {
                    row[opt.Key] = exportMode ? (opt.Value ? "○" : "") : (object)(opt.Value);
                }
                dt.Rows.Add(row);
            }
            
            // Assigning DataSource makes the view create its columns; gridviewColumnset must run
            // after this to style them.
            gridControl.DataSource = dt;

            gridviewColumnset(exportMode);
        }

        /// <summary>
        /// Reads the current DataTable into a new list, so cell edits to Com, Substitute, Sales and
        /// options reach the handlers. Rows with an empty P/No are skipped. Com and option cells
        /// are cast to bool, so this expects the bool-typed table; export handlers call it before
        /// switching modes. Sales passes through Convert.ToInt32, which throws on empty or
        /// non-numeric text.
        /// </summary>
        private List<CommonPTNData> GetGrid()
        {
            var dt = gridControl.DataSource as DataTable;
            var ptnlist = new List<CommonPTNData>();

            foreach (var dataRow in dt.Rows)
            {
                var gridRow = dataRow as DataRow;
                if (gridRow["P/No"].ToString() == "") continue;
                var row = new CommonPTNData()
                {
                    Com = (bool) gridRow["Com"],
                    PartNumber = gridRow["P/No"].ToString(),
                    Substitute = gridRow["Substitute"].ToString(),
                    Sales = Convert.ToInt32(gridRow["Sales"].ToString())
                };

                var optDic = new Dictionary<string, bool>();
                // Every column other than the four fixed ones is treated as an option flag.
                foreach (DataColumn gridCol in dt.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn))
                {
                    if (gridCol.ColumnName != "Com" && gridCol.ColumnName != "P/No" && gridCol.ColumnName != "Substitute" &&
                        gridCol.ColumnName != "Sales")
                    {
                        // An empty cell (DBNull, whose text is empty) becomes false instead of
                        // being cast to bool.
                        var value = gridRow[gridCol.ColumnName].ToString() != "" && (bool) gridRow[gridCol.ColumnName];
                        optDic.Add(gridCol.ColumnName, value);
                    }
                }
                // Each rebuilt part gets one dictionary whose keys are exactly the grid's option
                // columns. Later code reads OptionFair[0].
                row.OptionFair.Add(optDic);
                ptnlist.Add(row);
            }
            return ptnlist;
        }

        /// <summary>
        /// Styles the columns the view created, by field name. The four fixed columns are pinned
        /// left. P/No and option columns are read-only. In normal mode Com and the options get
        /// check editors; Sales always gets the numeric text editor. In export mode, text options
        /// are turned on so the "○" marks are centred.
        /// </summary>
        private void gridviewColumnset(bool exportMode)
        {
            foreach (var column in gridView.Columns)
            {
                var col = column as GridColumn;

                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                // Every column is first made editable; the switch then locks P/No and the option
                // columns again.
                col.OptionsColumn.ReadOnly = false;
                
                switch (col.FieldName)
                {
                    case "Com":
                        col.Fixed = FixedStyle.Left;
                        col.AppearanceCell.Options.UseTextOptions = exportMode;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        if(!exportMode) col.ColumnEdit = ComCheckEdit;
                        break;
                    case "P/No":
                        col.Fixed = FixedStyle.Left;
                        col.OptionsColumn.ReadOnly = true;
                        break;
                    case "Substitute":
                        col.Fixed = FixedStyle.Left;
                        break;
                    case "Sales":
                        col.Fixed = FixedStyle.Left;
                        col.ColumnEdit = salesTextEdit;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    default:
                        col.OptionsColumn.ReadOnly = true;
                        col.AppearanceCell.Options.UseTextOptions = exportMode;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        if (!exportMode) col.ColumnEdit = ItemCheckEdit;
                        break;
                }
            }
            gridView.BestFitColumns();
        }

        /// <summary>
        /// Shows a 1-based row number in the indicator: handle 0 displays "1". Handles that are not
        /// valid rows keep their default drawing.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!gridView.IsValidRowHandle(e.RowHandle))
                return;

            int rowNumber = e.RowHandle + 1;
            e.Info.DisplayText = rowNumber.ToString();
        }

        /// <summary>
        /// Collects each distinct negated token (one containing "-") from part-assignment option
        /// expressions and from the revision's wire option expressions. It then refills
        /// OptionCheckedListBox with the first part's option keys, checking a key when "-" + key
        /// was found. Example: the expression "(A+-B)" yields "-B", so B is checked.
        /// </summary>
        private void notOption_Setting()
        {
            var notOptionList = new List<string>();

            // Requires PartAssignments to be a PartAssignmentContainer; the as-cast gives null for
            // any other type.
            PartAssignmentContainer ptnContainer = (object)mDesign.Document.PartAssignments as PartAssignmentContainer;
            foreach (var itemContainerContainer in ptnContainer.ContainerProxy.ItemContainers.Values)
            {
                foreach (var item in itemContainerContainer.Values)
                {
                    string optionString = item.OptionExpression.Content;
                    // An expression with no "-" cannot hold a negated token, so splitting it is
                    // skipped.
                    if (!optionString.Contains("-"))
                        continue;

                    var notOption = GetNotOption(optionString);
                    foreach (var option in notOption.Where(option => !notOptionList.Contains(option)))
                    {
                        notOptionList.Add(option);
                    }

                }
            }

            foreach (var wire in mRevision.WireList)
            {
                string optionString = wire.OptionExpression;
                if (!optionString.Contains("-"))
                    continue;
                
                var notOption = GetNotOption(optionString);
                foreach (var option in notOption.Where(option => !notOptionList.Contains(option)))
                {
                    notOptionList.Add(option);
                }
            }

            OptionCheckedListBox.Items.Clear();
            
            // Uses the same source as SetGrid's option columns, so the list entries match the
            // grid's column names.
            var dic = orgPartnumberTable[0].OptionFair[0];
            foreach (var opt in dic)
            {
                var b = notOptionList.Contains("-" + opt.Key);
                OptionCheckedListBox.Items.Add(opt.Key, b);
            }
        }

        /// <summary>
        /// Splits on parentheses, '+' and '*', dropping empty pieces, and keeps the pieces
        /// containing "-". Example: "(A*-B)+-C" splits into "A", "-B" and "-C", and the method
        /// returns "-B" and "-C".
        /// </summary>
        private static IEnumerable<string> GetNotOption(string optionStrig)
        {
            char[] delimiterChars = {'(', ')', '+', '*'};
            var optionList = optionStrig.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).ToList();
            var notOption = optionList.Where(opt => opt.Contains("-")).ToList();

            return notOption;
        }

        /// <summary>
        /// Builds a key from the negated sales followed by the part number and compares the keys as
        /// strings. Example: Sales 12 with "P100" gives "-12P100", and Sales 0 with "P200" gives
        /// "0P200". The comparison is textual, not numeric.
        /// </summary>
        private static int salesSort(CommonPTNData x, CommonPTNData y)
        {
            string sortX = (x.Sales * -1) + x.PartNumber;
            string sortY = (y.Sales * -1) + y.PartNumber;

            return sortX.CompareTo(sortY);
        }

        /// <summary>
        /// Rebuilds everything from the original part list, discarding edits, imported sales,
        /// removals and substitutes, then reselects the options.
        /// </summary>
        private void barButtonReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            mCommonPartTable = setPartNumberTable(orgPartnumberTable);
            SetGrid(mCommonPartTable, false);
            notOption_Setting();
        }

        /// <summary>
        /// Clears all substitutes and sorts the parts with salesSort. Each part whose Substitute is
        /// still empty when reached becomes the substitute for other parts that are not Com-marked,
        /// have no substitute yet and whose flags fit. Ticked options must be equal. For unticked
        /// options, the candidate may not have an option the current part lacks. Example: ticked
        /// {X}, current A has X and Y, candidate B has only X, so B gets A. A candidate without X
        /// does not match.
        /// </summary>
        private void barButtonCreate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The checked items' text is the option key added in notOption_Setting.
            var checkList = OptionCheckedListBox.CheckedItems.Cast<object>().Select(chk => chk.ToString()).ToList();

            var ptnlist = GetGrid();
            foreach (var ptn in ptnlist)
            {
                ptn.Substitute = "";
            }
            ptnlist.Sort(salesSort);

            // Where is lazy, so a part given a substitute earlier in this loop is skipped when
            // reached.
            foreach (var currentPtn in ptnlist.Where(aptn => aptn.Substitute == ""))
            {
                var curOption = currentPtn.OptionFair[0];

                foreach (var subPtn in ptnlist)
                {
                    if (currentPtn.PartNumber.Equals(subPtn.PartNumber))
                        continue;
                    if (subPtn.Com) continue;
                    var subOption = subPtn.OptionFair[0];

                    bool matched = true;
                    foreach (var option in curOption)
                    {
                        if (checkList.Contains(option.Key))
                        {
                            // Every dictionary from GetGrid has the same keys (the grid's option
                            // columns), so this lookup finds each key.
                            if (option.Value != subOption[option.Key])
                            {
                                matched = false;
                                break;
                            }
                        }
                        else
                        {
                            if (option.Value == false && subOption[option.Key] == true)
                            {
                                matched = false;
                                break;
                            }
                        }
                    }

                    // The first match wins, because later matches see a non-empty Substitute.
                    // Parts are visited in salesSort order.
                    if (matched && subPtn.Substitute == "") subPtn.Substitute = currentPtn.PartNumber;
                }
            }
            // 대품번의 대품번 처리
            foreach (var ptn in ptnlist.Where(p => !string.IsNullOrEmpty(p.Substitute)))
            {
                // Collapses a chain by one step: if A was given C, every part pointing to A is
                // repointed to C. So B->A becomes B->C.
                var newSub = ptn.Substitute;
                foreach (var subPtn in ptnlist.Where(b => b.Substitute == ptn.PartNumber))
                {
                    subPtn.Substitute = newSub;
                }
            }
            // Redraws from the list, so the grid shows the rows in salesSort order.
            SetGrid(ptnlist, false);
        }

        /// <summary>
        /// Opens the comparison form for the focused row, using the same revision id on both sides.
        /// Indexes 1 and 2 of ItemArray are P/No and Substitute, by the column order SetGrid
        /// creates. If either is empty, a message is shown instead.
        /// </summary>
        private void barButtonCompare_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This local view shadows the gridView field.
            var gridView = gridControl.FocusedView as ColumnView;
            var object_array = gridView.GetFocusedDataRow().ItemArray;
            var substitute_ptn = object_array[2].ToString();
            var original_ptn = object_array[1].ToString();
            
            if (original_ptn == "" || substitute_ptn == "")
            {
                XtraMessageBox.Show(" 대체품번이 설정되지 않았습니다. ");
                return;
            }

            var orgRevID = mRevision.Id;

            var msg = new CompareMFGDataForm(orgRevID, substitute_ptn, orgRevID, original_ptn, "", "", "", "", true, false);
            msg.Show();
        }

        /// <summary>
        /// Swaps the grid into export mode so flag cells are written as "○" marks, and saves it as
        /// xlsx. The form caption is the default file name, with '/' replaced by '_' because it is
        /// not valid in file names. The normal grid is restored from the same list whether or not
        /// the dialog was confirmed.
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            var ptnlist = GetGrid();
            SetGrid(ptnlist, true);
            
            string filename = "";
            if (!string.IsNullOrEmpty(this.Text))
            {
                filename = this.Text;

                if (filename.Contains("/")) filename = filename.Replace("/", "_");
            }
            
            SaveFileDialog save = new SaveFileDialog
            {
                Filter = @"Excel files (*.xlsx)|*.xlsx",
                FileName = filename
            };

            if (save.ShowDialog() == DialogResult.OK) gridView.ExportToXlsx(save.FileName);

            SetGrid(ptnlist, false);
        }

        /// <summary>
        /// Uses the same export-mode swap around a print preview: the caption as header, a page
        /// counter as footer, A3 landscape. The normal grid is rebuilt once ShowPreviewDialog
        /// returns.
        /// </summary>
        private void barButtonItem_Print_ItemClick(object sender, ItemClickEventArgs e)
        {
            var ptnlist = GetGrid();
            SetGrid(ptnlist, true);
            PageHeaderArea pha = new PageHeaderArea();
            pha.Content.Add(this.Text);
            pha.LineAlignment = BrickAlignment.Center;
            
            PageFooterArea pfa = new PageFooterArea();
            // The bracketed text is a printing-system placeholder that renders the current page
            // number and the page total.
            pfa.Content.Add("[Page # of Pages #]");
            pfa.LineAlignment = BrickAlignment.Center;

            PageHeaderFooter phf = new PageHeaderFooter(pha, pfa);
            
            var printableComponentLink1 = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControl,
                PaperKind = PaperKind.A3,
                Landscape = true,
                Margins =
                {
                    Bottom = 40,
                    Left = 10,
                    Right = 10,
                    Top = 40
                },
                PageHeaderFooter = phf
            };
            
            printableComponentLink1.CreateDocument();

            var printTool = new PrintTool(printableComponentLink1.PrintingSystemBase);
            printTool.ShowPreviewDialog();

            SetGrid(ptnlist, false);
        }

        /// <summary>
        /// Wired to ComCheckEdit. PostEditor commits the check value to the DataTable at once, so
        /// the row already holds the new value, which is then written to the console.
        /// </summary>
        private void ItemCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            gridView.PostEditor();
            Console.WriteLine(gridView.GetDataRow(gridView.FocusedRowHandle)[gridView.FocusedColumn.FieldName]);
        }

        /// <summary>
        /// Reads part numbers and sales from a chosen workbook and copies each sales value onto the
        /// grid part with the same number. Part numbers not in the grid are ignored. If a number
        /// repeats in the file, the later entry overwrites the earlier one. Cancelling the dialog
        /// or an empty result leaves the grid unchanged.
        /// </summary>
        private void barButtonProduction_ItemClick(object sender, ItemClickEventArgs e)
        {
            var pl = new ExcelUtil();
            string filename = pl.ShowOpenExcelDialog("생산 실적");

            if (string.IsNullOrEmpty(filename)) return;
            
            var num_ptnlist = DesignDataExcelInput.getProductOrderXlsx(filename);

            if (num_ptnlist.Count() == 0) return;

            var ptnlist = GetGrid();
            
            foreach (var num_ptn in num_ptnlist)
            {
                var ptn = num_ptn.PartNumber;
                if (!ptnlist.Any(p => p.PartNumber == ptn))
                {
                    continue;
                }
                var item_ptn = ptnlist.First(p => p.PartNumber == ptn);
                if (item_ptn == null)
                {
                    continue;
                }
                item_ptn.Sales = num_ptn.Sales;
            }

            SetGrid(ptnlist, false);
        }

        /// <summary>
        /// After a Yes answer, removes parts whose Sales is exactly 0. It refuses when no part has
        /// positive sales, so the grid is not emptied. Example: sales 5, 0, 0 leave one row.
        /// </summary>
        private void barButtonClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dialogResult = XtraMessageBox.Show("생산이력이 없는 품번을 삭제하시겠습니까?", "품번 정리", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if(dialogResult != DialogResult.Yes) return;
            var ptnlist = GetGrid();
            var length = ptnlist.Count(p => p.Sales > 0);

            if (length == 0)
            {
                XtraMessageBox.Show("생산이력이 입력되지 않았습니다. \n생산이력 입력 후 정리하세요.");
                return;
            }
            ptnlist.RemoveAll(p => p.Sales == 0);

            SetGrid(ptnlist, false);
        }

        /// <summary>
        /// For each part with a substitute, loads the manufacturing sub-records of the part and of
        /// its substitute for this revision. It collects the connector locations found only on the
        /// substitute side, then writes a workbook. The workbook has P/NO, substitute and sales
        /// columns, one rotated header per location, and "■" where a part has that location.
        /// </summary>
        private void barButtonTapping_ItemClick(object sender, ItemClickEventArgs e)
        {
            var section = HarnessProjectHelper.GetSectionItemByRevisionId(mRevision.Id);

            string filename = HarnessProjectHelper.GetSectionItemInfoBySectionItemID(section.Id, "_") + "_TAPINGLIST.xlsx";

            SaveFileDialog save = new SaveFileDialog
            {
                Filter = @"Excel files (*.xlsx)|*.xlsx",
                FileName = filename
            };
            
            if (save.ShowDialog() != DialogResult.OK) return;

            string filePath = save.FileName;

            var ptnlist = GetGrid();
            if (ptnlist.Count(c => !string.IsNullOrEmpty(c.Substitute)) == 0)
            {
                // Returns before the splash form is shown, so nothing needs closing here.
                XtraMessageBox.Show("대체품번 설정된 품번을 찾을 수 없습니다.");
                return;
            }
            // Closes any splash form still open before showing a new one.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("A/S 공용화");

            SplashScreenManager.Default.SetWaitFormDescription("테이핑 리스트 분석중...");

            Dictionary<string, List<string>> ptnList = new Dictionary<string, List<string>>();
            var delLocList = new List<string>();

            int i = 1;
            foreach (var ptn in ptnlist.Where(c => !string.IsNullOrEmpty(c.Substitute)))
            {
                // The counter advances only for parts with a substitute, but is shown against the
                // total part count.
                SplashScreenManager.Default.SetWaitFormDescription("테이핑 리스트 분석중[" + (i++) + "/" + ptnlist.Count.ToString() + "]");

                // Records are keyed by part number, "-" and the manufacturing revision: part
                // "P100" with revision "B" gives "P100-B".
                string bfrPtc = ptn.PartNumber + "-" + mRevision.ManufacturingRevision;
                string aftPtc = ptn.Substitute + "-" + mRevision.ManufacturingRevision;

                //현상품
                List<WireSubRecordDX> bfrSublist = new List<WireSubRecordDX>();
                //대품번
                List<WireSubRecordDX> aftSublist = new List<WireSubRecordDX>();

                try
                {
                    var bfrSubList = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", bfrPtc)).Find(m => m.RevisionId == mRevision.Id);
                    bfrSublist = (bfrSubList == null) ? new List<WireSubRecordDX>() : bfrSubList.SubList;
                }
                catch
                {
                    // If either query throws, that part is skipped and gets no row in the sheet.
                    continue;
                }
                try
                {
                    var aftSubList = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", aftPtc)).Find(m => m.RevisionId == mRevision.Id);
                    aftSublist = (aftSubList == null) ? new List<WireSubRecordDX>() : aftSubList.SubList;
                }
                catch
                {
                    continue;
                }
                
                var delLocation = findDelConnList(bfrSublist, aftSublist);
                
                // The key packs part, substitute and sales with '|', and is split back into the
                // first three sheet columns. Dictionary.Add throws on a repeated key.
                ptnList.Add(ptn.PartNumber + "|" + ptn.Substitute + "|" + ptn.Sales, delLocation);
                // Adds a location only if it contains no entry already collected (a substring
                // test), so "C10" is skipped once "C1" is present. ToList runs before AddRange, so
                // a batch is checked only against earlier entries.
                delLocList.AddRange(delLocation.Where(a => delLocList.Count(b => a.Contains(b)) == 0).ToList());   
            }

            // Sorting happens before the matrix is built, so each header column lines up with its
            // marks.
            delLocList.Sort();

            SplashScreenManager.Default.SetWaitFormDescription("테이핑 리스트 xlsx 생성중...");
            
            // Rows follow the dictionary's order; Keys and Values of one unmodified Dictionary
            // enumerate in the same order, so marks and part columns align. Cell [a, j] tests
            // exact list membership, not a substring.
            var row = ptnList.Count;
            var col = delLocList.Count;
            var ary = new string[row, col];
            for (var j = 0; j < col; j++)
            {
                string del = delLocList[j];
                int a = 0;
                foreach (var list in ptnList.Values)
                {
                    ary[a, j] = list.Contains(del) ? "■" : "";
                    a++;
                }
            }
            
            Application xlApp;
            // Starts a new Excel instance of its own from its COM class id, retrying once on failure.
            try
            {
                xlApp = (Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }
            catch
            {
                xlApp = (Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }

            // The Excel window stays hidden, and alerts are off so SaveAs over an existing file
            // does not prompt.
            xlApp.Visible = false;
            var workbooks = xlApp.Workbooks;
            var workBook = workbooks.Add();
            var worksheets = workBook.Worksheets;
            int sheetIndex = 1;

            dynamic workSheet = worksheets[sheetIndex];
            Range workRange = workSheet.Cells;
            xlApp.DisplayAlerts = false;
            
            workRange[1, 1] = "P/NO";
            workRange[1, 2] = "대체품번";
            workRange[1, 3] = "생산수량";

            // The two-dimensional [row, 1] shape lets Value2 fill a single-column range in one
            // call.
            var PTNArray = new string[row,1];
            var SubArray = new string[row,1];
            var SalesNum = new int[row,1];

            var cnt2 = 0;
            foreach (var str in ptnList.Keys)
            {
                var strarr = str.Split('|');
                PTNArray[cnt2, 0] = strarr[0];
                SubArray[cnt2, 0] = strarr[1];
                SalesNum[cnt2, 0] = Convert.ToInt32(strarr[2]);
                cnt2++;
            }

            // Holds each Range obtained below so each can be released with ReleaseComObject at the
            // end.
            List<object> objects = new List<object>();
            
            //PTN 기입
            string workString = ExcelWriteUtil.GetCellString(2, 1);
            var useRange = workSheet[workString];
            objects.Add(useRange);

            // The range grows from row 2 to row + 1, matching the row count of PTNArray.
            useRange = useRange.Resize[row, 1];
            objects.Add(useRange);

            useRange.Value2 = PTNArray;
            
            useRange = useRange.EntireColumn;
            useRange.AutoFit();
            objects.Add(useRange);
            
            //대체품번 기입
            workString = ExcelWriteUtil.GetCellString(2, 2);
            useRange = workSheet[workString];
            objects.Add(useRange);

            useRange = useRange.Resize[row, 1];
            objects.Add(useRange);

            useRange.Value2 = SubArray;

            //생산수량 기입
            workString = ExcelWriteUtil.GetCellString(2, 3);
            useRange = workSheet[workString];
            objects.Add(useRange);

            useRange = useRange.Resize[row, 1];
            objects.Add(useRange);

            useRange.Value2 = SalesNum;

            //차급이탈부분 기입
            var delArry = delLocList.ToArray();
            // Location headers start in row 1 at column 4, to the right of the three fixed
            // columns; orientation 90 turns the text vertical.
            workString = ExcelWriteUtil.GetCellString(1, 4);
            useRange = workSheet[workString];
            objects.Add(useRange);

            useRange = useRange.Resize[1, col];
            objects.Add(useRange);

            // A one-dimensional array assigned to a 1 × col range fills across the row.
            useRange.Value2 = delArry;
            useRange.Orientation = 90;

            useRange = useRange.EntireRow;
            useRange.AutoFit();
            objects.Add(useRange);
            
            useRange = useRange.EntireColumn;
            useRange.AutoFit();
            objects.Add(useRange);
            
            // The mark matrix is written only when at least one location column exists.
            if (col > 0)
            {
                workString = ExcelWriteUtil.GetCellString(2, 4);
                useRange = workSheet[workString];
                objects.Add(useRange);

                useRange = useRange.Resize[row, col];
                objects.Add(useRange);

                useRange.Value2 = ary;

                useRange = useRange.EntireColumn;
                useRange.AutoFit();
                objects.Add(useRange);
            }
            
            try
            {
                // Save the excel file under the captured location from the SaveFileDialog
                workBook.SaveAs(filePath, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The workbook is closed before Quit, so Excel is not left holding it.
                workBook.Close(true, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Error : " + ex.Message);
            }

            // Quits the Excel instance started here.
            xlApp.Quit();
            // After Quit, releases every collected Range and then the sheet, workbook and
            // application objects, so the Excel process is not kept alive by outstanding
            // references.
            foreach (var objs in objects)
            {
                Marshal.ReleaseComObject(objs);
            }
            Marshal.ReleaseComObject(workRange);
            Marshal.ReleaseComObject(workSheet);
            Marshal.ReleaseComObject(worksheets);
            Marshal.ReleaseComObject(workBook);
            Marshal.ReleaseComObject(workbooks);
            Marshal.ReleaseComObject(xlApp);

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
        }
        
        /// <summary>
        /// Returns the substitute's connector locations that contain none of the original part's
        /// locations as a substring. Example: original {"C1","J2"} and substitute {"C12","K3"}:
        /// "C12" contains "C1" and is dropped, leaving {"K3"}.
        /// </summary>
        private List<string> findDelConnList(List<WireSubRecordDX> bfrSublist, List<WireSubRecordDX> aftSublist)
        {    
            var bfrConnList = getConlist(bfrSublist);
            var conList = getConlist(aftSublist);
            
            var delList = conList.Where(a => bfrConnList.Count(b => a.Contains(b)) == 0).ToList();

            return delList;
        }

        /// <summary>
        /// Gathers distinct, non-empty left and right location values in first-seen order.
        /// </summary>
        private List<string> getConlist(List<WireSubRecordDX> sublist)
        {
            var conList = new List<string>();
            
            foreach (var sub in sublist)
	        {
		        if(!string.IsNullOrEmpty(sub.l_c_loc) && !conList.Contains(sub.l_c_loc))
		        {	                
		            conList.Add(sub.l_c_loc);
		        }
		        if(!string.IsNullOrEmpty(sub.r_c_loc) && !conList.Contains(sub.r_c_loc))
		        {
		            conList.Add(sub.r_c_loc);
		        }
	        }
            return conList;
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu bar (an Export submenu with To Excel and Print, then Reset, production
        /// upload, cleanup, create, compare and taping list) and wires each button's click. It also
        /// registers the grid's check and numeric editors. ItemCheckEdit draws image 0 when checked
        /// and image 1 when unchecked or grayed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonForAS));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonReset = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonProduction = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCreate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCompare = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonEditmode = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.OptionCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ComCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.salesTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.barButtonTapping = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionCheckedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem,
            this.barButtonItem_ToExcel,
            this.barButtonItem_Print,
            this.barButtonEditmode,
            this.barButtonReset,
            this.barButtonCreate,
            this.barButtonCompare,
            this.barButtonProduction,
            this.barButtonClear,
            this.barButtonTapping});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 17;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonProduction),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCreate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCompare),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonTapping)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DisableCustomization = true;
            this.barMenu.OptionsBar.DrawBorder = false;
            this.barMenu.OptionsBar.DrawDragBorder = false;
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barSubItem
            // 
            this.barSubItem.Caption = "Export";
            this.barSubItem.Id = 2;
            this.barSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Print)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 3;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // barButtonItem_Print
            // 
            this.barButtonItem_Print.Caption = "Print";
            this.barButtonItem_Print.Id = 4;
            this.barButtonItem_Print.Name = "barButtonItem_Print";
            this.barButtonItem_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Print_ItemClick);
            // 
            // barButtonReset
            // 
            this.barButtonReset.Caption = "Reset";
            this.barButtonReset.Id = 11;
            this.barButtonReset.Name = "barButtonReset";
            this.barButtonReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReset_ItemClick);
            // 
            // barButtonProduction
            // 
            this.barButtonProduction.Caption = "생산량 업로드";
            this.barButtonProduction.Id = 14;
            this.barButtonProduction.Name = "barButtonProduction";
            this.barButtonProduction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonProduction_ItemClick);
            // 
            // barButtonClear
            // 
            this.barButtonClear.Caption = "품번정리";
            this.barButtonClear.Id = 15;
            this.barButtonClear.Name = "barButtonClear";
            this.barButtonClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonClear_ItemClick);
            // 
            // barButtonCreate
            // 
            this.barButtonCreate.Caption = "공용화 생성";
            this.barButtonCreate.Id = 12;
            this.barButtonCreate.Name = "barButtonCreate";
            this.barButtonCreate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCreate_ItemClick);
            // 
            // barButtonCompare
            // 
            this.barButtonCompare.Caption = "PartNumber 비교";
            this.barButtonCompare.Id = 13;
            this.barButtonCompare.Name = "barButtonCompare";
            this.barButtonCompare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCompare_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1164, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 737);
            this.barDockControlBottom.Size = new System.Drawing.Size(1164, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 716);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1164, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 716);
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Read Only";
            this.repositoryItemCheckEdit1.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)4;
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked.png");
            // 
            // OptionCheckedListBox
            // 
            this.OptionCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionCheckedListBox.Location = new System.Drawing.Point(78, 2);
            this.OptionCheckedListBox.MultiColumn = true;
            this.OptionCheckedListBox.Name = "OptionCheckedListBox";
            this.OptionCheckedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.OptionCheckedListBox.Size = new System.Drawing.Size(1084, 59);
            this.OptionCheckedListBox.TabIndex = 5;
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 84);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit,
            this.ComCheckEdit,
            this.salesTextEdit});
            this.gridControl.Size = new System.Drawing.Size(1164, 653);
            this.gridControl.TabIndex = 7;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // ItemCheckEdit
            // 
            this.ItemCheckEdit.Caption = "Check";
            this.ItemCheckEdit.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)16;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Images = this.imageCollection;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // ComCheckEdit
            // 
            this.ComCheckEdit.Caption = "Check";
            this.ComCheckEdit.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.ComCheckEdit.Name = "ComCheckEdit";
            this.ComCheckEdit.EditValueChanged += new System.EventHandler(this.ItemCheckEdit_EditValueChanged);
            // 
            // salesTextEdit
            // 
            this.salesTextEdit.Appearance.Options.UseTextOptions = true;
            this.salesTextEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.salesTextEdit.AutoHeight = false;
            this.salesTextEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.salesTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.salesTextEdit.Name = "salesTextEdit";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.OptionCheckedListBox);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 21);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1164, 63);
            this.panelControl1.TabIndex = 12;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(76, 59);
            this.panelControl2.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "배타옵션";
            // 
            // barButtonTapping
            // 
            this.barButtonTapping.Caption = "테이핑리스트";
            this.barButtonTapping.Id = 16;
            this.barButtonTapping.Name = "barButtonTapping";
            this.barButtonTapping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTapping_ItemClick);
            // 
            // CommonForAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 737);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CommonForAS";
            this.Text = "단산품 공용화";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionCheckedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Print;
        private DevExpress.XtraBars.BarButtonItem barButtonEditmode;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.ImageCollection imageCollection;
        /// <summary>
        /// The checked entries are the options barButtonCreate requires to match exactly.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl OptionCheckedListBox;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonReset;
        private DevExpress.XtraBars.BarButtonItem barButtonCreate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ComCheckEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonCompare;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit salesTextEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonProduction;
        private DevExpress.XtraBars.BarButtonItem barButtonClear;
        private DevExpress.XtraBars.BarButtonItem barButtonTapping;
        /// <summary>
        /// Owns the bar manager and image collection; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
