/*
 * Groups the active design's connector and wire part-number figures, and keeps the group panel,
 * group files and figure colours in step with those groups. A group change can come from the
 * selection dialog in Groupping(app) or from a loaded text or Excel file in ApplyGroupByTxt. Both
 * go through the private Groupping, which builds paired delete and create actions for whpas and
 * figures; the callers record those actions in one undo transaction, re-render and then call
 * UpdateGroupTree to refresh the grids and counters. GetSaveGroupStrList writes the
 * TYPE,group,name lines that ApplyGroupByTxt reads back, and Excel files hold the same fields one
 * per cell. The colour helpers walk figure trees recursively, and the back-colour toggle swaps
 * only near-white and near-black figures. The WhpaByNameMap cache and CurrentPartnumber are shared
 * with the other part of this class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using NetDataPkg;
using NetDataPkg.Sub;
using Excel = Microsoft.Office.Interop.Excel;

namespace CircuitDesignPresentor.Sub
{
    public static partial class SubHelper
    {
        /// temporary drawing
        public static ZenbeNex.CompoundFigure SubDrawing_InfoBox { get; set; } = null;

        /// <summary>
        /// Installs a colour-block view tool for the current part number as the presentor's
        /// controller, in place of whatever controller was active. Does nothing when no design is
        /// open.
        /// </summary>
        public static void ViewWireColor(IApp app)
        {
            if (app.ActiveDesign == null)
                return;

            CircuitColorBlockViewTool tool = new CircuitColorBlockViewTool(app, app.ActiveDesign, CurrentPartnumber);

            app.ActiveDesign.Presentor.Controller = tool;
        }
        #region GuiHelper
        /// <summary>
        /// Copies each whpa's group onto the grid row with the same name, then rebuilds the
        /// per-group detail grid and the counters. A row whose name matches no whpa keeps the group
        /// it already had.
        /// </summary>
        public static void UpdateGroupTree(IApp app)
        {
            var design = app.ActiveDesign;
            var whpas = SubExClass.Whpas(app.ActiveDesign);
            // The tree grid's data source is read as a List<GroupData>. Its rows are updated in
            // place, so the grid is only refreshed, not rebound.
            var data = MFGGuiHelper.Tree_GC_Group.DataSource as List<GroupData>;

            whpas.AsParallel().ForAll(w => {
                var g = data.Where(x => x.Name.Equals(w.Name)).FirstOrDefault();
                if (g != null) g.Group = w.Group;
            });
            MFGGuiHelper.Tree_GC_Group.RefreshDataSource();

            // The label shows grouped rows over all rows; for example, 12 of 40 rows with a
            // non-empty group gives "12 / 40".
            int gCnt = data.Where(x => !string.IsNullOrEmpty(x.Group)).Count();
            MFGGuiHelper.Tree_LC_GroupCnt.Text = gCnt.ToString() + " / " + data.Count().ToString();

            // Distinct group names, sorted. Empty groups are left out, so no detail row is built
            // for ungrouped items.
            List<string> groups = data.Where(x => !string.IsNullOrEmpty(x.Group)).Select(x=>x.Group).Distinct<string>().ToList();
            groups.Sort();

            // The schematic map is initialised once here, before the parallel loop below asks for
            // check data for every group.
            TopologyHelper.InitSchmMap(design);

            List<GroupDetailData> datas = new List<GroupDetailData>();
            // Each group's detail is computed in parallel, so results arrive in no set order and
            // the shared list is locked on add. The sort below restores group order.
            groups.AsParallel().ForAll(gp =>
            {
                // Every row is tested here, including rows without a group, so the comparison is
                // made on gp, which is never empty.
                var gs = data.Where(x => gp.Equals(x.Group));
                // Rows are split by their exact, case-sensitive category text. A row with any
                // other category counts toward neither list.
                var connectors = gs.Where(x => x.Category.Equals("Conn"));
                var wires = gs.Where(x => x.Category.Equals("Wire"));
                var detail = SubCheckHelper.GetSubCheckData(design, connectors, wires, CurrentPartnumber, gp);

                lock (datas)
                {
                    datas.Add(detail);
                }
            });

            // Insert values are held as strings in the detail rows, so they are converted before
            // summing.
            var totalInsert = datas.Sum(x => MFGHelper.StringToInt(x.Insert));

            var totalInsertList = SubCheckHelper.GetTotalInsert(design, CurrentPartnumber);
            // The rate is inserted points over all insert points, as a rounded percentage: 45 of
            // 60 gives 75.
            var rate = Math.Round((double)totalInsert / (double)totalInsertList.Count() * 100);

            datas.Sort(delegate (GroupDetailData X, GroupDetailData Y)
            {
                return X.Group.CompareTo(Y.Group);
            });

            MFGGuiHelper.Tree_LC_InsertPoint.Text = totalInsert.ToString() + " / " + totalInsertList.Count().ToString();
            MFGGuiHelper.Tree_LC_InsertRate.Text = rate.ToString() + "%";

            MFGGuiHelper.Tree_GC_GroupDetail.DataSource = datas;
            MFGGuiHelper.Tree_GC_GroupDetail.RefreshDataSource();
            (MFGGuiHelper.Tree_GC_GroupDetail.MainView as GridView).BestFitColumns();
        }

        /// <summary>
        /// Looks up the connector part-number whpa by its location name and returns its group.
        /// Returns an empty string when no such whpa exists.
        /// </summary>
        public static string GetGroupByConnName(IApp app, string locName)
        {
            Whpa whpa = SubExClass.WhpaByName(app.ActiveDesign, (int)CircuitType.MFG_ConnectorPartNumber, locName);
            if (whpa == null) return "";
            return whpa.Group;
        }

        
        /// <summary>
        /// Stores the given group lines as a SubGroupData record for the active design and sends it
        /// over the network message layer. cnt goes through Convert.ToInt32, so text that is not a
        /// whole number throws before anything is sent. Does nothing without an open design.
        /// </summary>
        public static void SaveGroup(IApp app, List<string> datas, string info, 
            string user, string cnt, string name,string des)
        {
            if (app.ActiveDesign == null)
                return;

            SubGroupData subGroupData = new SubGroupData();
            subGroupData.DesignId = app.ActiveDesign.Id;
            subGroupData.Info = info;
            subGroupData.User = user;
            subGroupData.Name = name;
            subGroupData.Description = des;
            subGroupData.SavedDate = DateTime.Now;
            subGroupData.Data = datas;
            subGroupData.GroupCnt = Convert.ToInt32(cnt);

            var message = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            // The database name is derived from the configured domain together with the
            // application name.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CIRCUITDESIGN.ToString());
            NetObjAdder.AddSaveDoc(message, dbName, CollectionNames.SubGroup, subGroupData);
            bool isSucceed = false;
            NetObjUtil.Send(message, false, out isSucceed);
        }

        /// <summary>
        /// Writes the sorted group lines to a text file, one per line with CRLF breaks, under a
        /// default name built from the PDB and design names. Cancelling the dialog writes nothing.
        /// </summary>
        public static void SaveGroupText(IApp app)
        {
            string name = app.ActiveDesign.Project.PDB.Name + "_" + app.ActiveDesign.Name;

            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Text files (*.txt)|*.txt",
                FileName = "[GRP]" + name + ".TXT",
            };
            dialog.Title = "Create group text file";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var datas = GetSaveGroupStrList(app);

            File.WriteAllText(dialog.FileName, string.Join("\r\n", datas));
            XtraMessageBox.Show("Create group text file complete.");
        }
        /// <summary>
        /// Takes the same lines as SaveGroupText and writes them to a workbook through
        /// ExportToExcel, one field per cell.
        /// </summary>
        public static void SaveGroupExcel(IApp app)
        {
            string name = app.ActiveDesign.Project.PDB.Name + "_" + app.ActiveDesign.Name;

            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls|모든 파일 (*.*)|*.*",
                FileName = "[GRP]" + name + ".xlsx",
            };
            dialog.Title = "Create group excel file";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var datas = GetSaveGroupStrList(app);
            ExportToExcel(datas, dialog.FileName);

            XtraMessageBox.Show("Create group excel file complete.");
        }

        
        /// <summary>
        /// Reads a group text file and applies it once the user confirms. The confirmation warns
        /// that current groups are reset, because ApplyGroupByTxt clears the group of any whpa
        /// figure that the file does not reach.
        /// </summary>
        public static void LoadGroupText(IApp app)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Text|*.txt|All|*.*",
            };
            dialog.Title = "Select group text file";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            if (XtraMessageBox.Show("Load Group data?\r\n(" + dialog.FileName + ")\r\nCurrent drawing group is initialized.", "Yes or No", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) return;

            var lines = File.ReadAllLines(dialog.FileName).ToList();

            ApplyGroupByTxt(app, lines);

            XtraMessageBox.Show("Load group text file complete.");
        }

        /// <summary>
        /// Excel counterpart of LoadGroupText: ReadExcelData joins each row's cells back into a
        /// comma line before the same apply step.
        /// </summary>
        public static void LoadGroupExcel(IApp app)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls|모든 파일 (*.*)|*.*",
            };
            dialog.Title = "Select group text file";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            if (XtraMessageBox.Show("Load Group data?\r\n(" + dialog.FileName + ")\r\nCurrent drawing group is initialized.", "Yes or No", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) return;

            var lines = ReadFileAndParse(dialog.FileName);
            
            ApplyGroupByTxt(app, lines);

            XtraMessageBox.Show("Load group text file complete.");

        }
        /// <summary>
        /// Rebuilds all grouping from lines of the form TYPE,group,name. Tabs are stripped, and
        /// lines with fewer than three fields are skipped. The first field is ignored, so a name is
        /// matched against every whpa regardless of type. Example: "CONN,0203,X1" puts each whpa
        /// named X1 into group 0203, unless an earlier group entry already placed it.
        /// </summary>
        public static void ApplyGroupByTxt(IApp app, List<string> gps)
        {
            if (gps == null) return;

            var connMs = SubExClass.Whpas(app.ActiveDesign);
            var fs = app.ActiveDesign.Presentor.FigureContainer.AllFigures;

            #region prepair figure - gourping action

            List<AbstractAction> actions = new List<AbstractAction> { };
            // Maps each group to its names; several lines for one group collect into one list.
            // Duplicate names are kept here but skipped later through the applied list.
            Dictionary<string, List<string>> gpF = new Dictionary<string, List<string>>();

            foreach (var l in gps)
            {
                var datas = l.Replace("\t", "").Split(',');
                if (datas.Count() < 3) continue;

                var gp = datas[1];
                var n = datas[2];

                if (gpF.ContainsKey(gp)) gpF[gp].Add(n);
                else gpF.Add(gp, new List<string> { n });
            }

            // Holds the whpa ids already handled. A whpa reached again by a later group entry is
            // skipped, so the group visited first wins.
            List<string> applied = new List<string>();
            foreach (var _gp in gpF)
            {
                List<IFigure> _fs = new List<IFigure>();

                foreach (var name in _gp.Value)
                {
                    var fgs = connMs.Where(x => x.Name.Equals(name));

                    foreach (var fg in fgs)
                    {
                        if (applied.Contains(fg.Id)) continue;
                        // The id is marked as applied before the figure checks. That way a whpa
                        // whose figure is missing, or is a joint, is also kept out of the clearing
                        // pass below.
                        applied.Add(fg.Id);

                        var f = fs.Where(x => x.UniqueName.Equals(fg.Id)).FirstOrDefault();
                        if (f == null) continue;

                        // Figures tagged Joint are never regrouped here.
                        if (f.Tag != null && f.Tag.ToString().Equals("Joint")) continue;

                        _fs.Add(f);
                    }
                }

                // Only actions are built here; the design does not change until they are recorded
                // below.
                actions.AddRange(Groupping(app, _fs, _gp.Key));
            }

            // Each figure whose unique name was not applied is regrouped into the empty group.
            // That clears its group and turns it white through GetColorByGroup. Figures without a
            // whpa are ignored by Groupping.
            var remained = fs.Where(x => !applied.Contains(x.UniqueName));
            actions.AddRange(Groupping(app, remained, ""));

            // change apply
            using (GuiLabs.Undo.Transaction.Create(app.ActiveDesign.ActionManager))
            {
                // Recording all actions inside one transaction makes the whole file load a single
                // undo step.
                foreach (var action in actions)
                    app.ActiveDesign.ActionManager.RecordAction(action);
            }
            #endregion

            app.ActiveDesign.Presentor.View.RenderAll(true);

            // Name-cache entries can point at whpa objects that the recorded actions just
            // replaced. The whole cache is therefore cleared before the tree reads whpas again.
            WhpaByNameMap.Clear();
            
            UpdateGroupTree(app);
        }

        /// <summary>
        /// Opens the workbook through Excel interop and reads only the first worksheet; the interop
        /// sheet index is 1-based.
        /// </summary>
        private static List<string> ReadFileAndParse(string filePath)
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.Workbooks.Open(filePath);
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets[1];

            return ReadExcelData(worksheet);
        }

        /// <summary>
        /// Reads rows from the top until the first row whose column A is empty. Within each row it
        /// reads cells left to right until the first empty cell, joining their text with commas.
        /// Example: cells CONN | 0203 | X1 give "CONN,0203,X1". A gap in a row cuts off the cells
        /// after it.
        /// </summary>
        private static List<string> ReadExcelData(Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            List<string> dataList = new List<string>();

            int row = 1;
            int col = 1;
            while (((Excel.Range)worksheet.Cells[row, col]).Value != null)
            {
                string cellValue = "";
                for (int i = col; ((Excel.Range)worksheet.Cells[row, i]).Value != null; i++)
                {
                    // A separator is added only once some text has been gathered, so a line never
                    // starts with a comma.
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        cellValue += ",";
                    }
                    cellValue += ((Excel.Range)worksheet.Cells[row, i]).Value.ToString();
                }
                dataList.Add(cellValue);
                row++;
            }
            return dataList;
        }

        /// <summary>
        /// Each comma-split field goes into its own cell, row by row, so the file reads back
        /// through ReadExcelData in the same layout. An existing file at the path is replaced.
        /// </summary>
        private static void ExportToExcel(List<string> dataList, string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            if (fileInfo.Exists) fileInfo.Delete();
            using (OfficeOpenXml.ExcelPackage excelPackage = new OfficeOpenXml.ExcelPackage(fileInfo))
            {
                OfficeOpenXml.ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("Sheet1");
                for (int i = 0; i < dataList.Count; i++)
                {
                    string[] splitdata = dataList[i].Split(',');
                    for (int j = 0; j < splitdata.Length; j++)
                    {
                        // EPPlus cells are 1-based, hence i + 1 and j + 1. Values are written as
                        // text, so a group such as 0203 keeps its leading zero.
                        worksheet.Cells[i + 1, j + 1].Value = splitdata[j];
                    }
                }
                excelPackage.Save();
            }
        }

        /// <summary>
        /// Builds CONN,group,name and WIRE,group,name lines from each whpa that has a group; other
        /// types and ungrouped whpas are left out. Identical lines, such as several whpas sharing a
        /// name and group, are written once. The list is sorted, which puts CONN lines before WIRE
        /// lines.
        /// </summary>
        public static List<string> GetSaveGroupStrList(IApp app)
        {
            List<string> wData = new List<string>();
            var whpas = SubExClass.Whpas(app.ActiveDesign);

            foreach (var w in whpas)
            {
                if (string.IsNullOrEmpty(w.Group)) continue;

                if (w.Type == (int)CircuitType.MFG_ConnectorPartNumber)
                {
                    string str = "CONN," + w.Group + "," + w.Name;
                    if (!wData.Contains(str)) wData.Add(str);
                }
                else if (w.Type == (int)CircuitType.MFG_WirePartNumber)
                {
                    string str = "WIRE," + w.Group + "," + w.Name;
                    if (!wData.Contains(str)) wData.Add(str);
                }
            }
            wData.Sort();

            return wData;
        }

        /// <summary>
        /// Returns the distinct non-empty group names of the design, sorted.
        /// </summary>
        public static List<string> GetGroupList(ICircuitDesign design)
        {
            List<string> gps = new List<string>();
            var whpas = SubExClass.Whpas(design);

            foreach (var w in whpas)
            {
                if (string.IsNullOrEmpty(w.Group)) continue;

                if (!gps.Contains(w.Group)) gps.Add(w.Group);
            }

            gps.Sort();

            return gps;
        }
        /// <summary>
        /// Works from each selected circuit-reference text: finds its linked wires, then collects
        /// the annotation texts naming those wires and their segment figures. Segments hidden for
        /// the current part number are left out. The result goes to the selection service, and the
        /// view is re-rendered.
        /// </summary>
        public static void SelectLinkedWire(IApp app)
        {
            var annoLyr = AppHelper.GetLayer(app.ActiveDesign, MfgLayerCategory.Schematic_Layer_Annotation);
            var cad = app.ActiveCAD;

            #region init
            var selFs = cad.SelectionService.SelectionFigures;
            // Only figures of the schematic category tagged CircuitReference count. Their text is
            // what the topology lookup receives.
            var conns = selFs.Values.Where(x => x.Category.Equals((int)CircuitType.Schematic_Schematic) && x.Tag != null && x.Tag.ToString().Equals("CircuitReference"));
            var conns2 = conns.Select(x => x as IText);
            #endregion

            var unvisibleIds = GetPartDrawingUnvisibleFs(app.ActiveDesign, CurrentPartnumber);

            #region select wire
            List<IFigure> selecteds = new List<IFigure> { };
            List<string> modelWireNames = new List<string> { };

            foreach (var f in conns2)
            {
                if (f is IText)
                {
                    // Wire names come back as the keys of the result. Every annotation text equal
                    // to a key is selected, and each name is kept once for the segment pass.
                    var wireNames = TopologyHelper.GetLinkedWireNames_Topology(app.ActiveDesign, (f as IText).Text, false, false, true);
                    foreach (var wName in wireNames)
                    {
                        var allText = annoLyr.Figures.Where(x => (x is TextFigure) && (x as TextFigure).Text.Equals(wName.Key));
                        selecteds.AddRange(allText);

                        if (!modelWireNames.Contains(wName.Key)) modelWireNames.Add(wName.Key);
                    }
                }
            }

            List<string> fooMessages = new List<string>();
            foreach (var wire in modelWireNames)
            {
                var nodeSchms = MFGHelper.GetNodeSchmByWireName(app.ActiveDesign, wire, ref fooMessages);
                var segList = MFGHelper.GetSegmentFiguresByNodeSchms(app.ActiveDesign, nodeSchms);

                foreach (var f in segList)
                {
                    // Segments hidden for the current part are skipped. The Contains check avoids
                    // duplicates when wires share segments.
                    if (unvisibleIds.ContainsKey(f.UniqueName)) continue;
                    if (!selecteds.Contains(f)) selecteds.Add(f);
                }
            }
            #endregion

            app.ActiveDesign.Presentor.SelectionService.Selects(selecteds);
            app.ActiveDesign.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// For each figure that has a whpa, builds four actions in order: delete the old whpa,
        /// create a copy carrying the new group, delete the figure from its layer, and create a
        /// recoloured copy with a group number text. Figures are processed in parallel, so the sets
        /// of four come in no set order. Each set stays together because it is added under one
        /// lock. An empty group gives white figures and an empty group number text.
        /// </summary>
        private static List<AbstractAction> Groupping(IApp app, IEnumerable<IFigure> fs, string group)
        {
            var design = app.ActiveDesign;

            var annoLyr = AppHelper.GetLayer(design, MfgLayerCategory.Schematic_Layer_Annotation);
            var otherLyr = AppHelper.GetLayer(design, MfgLayerCategory.Schematic_Layer_Other);

            // get whpa 
            var whpas = SubExClass.Whpas(design, fs.Select(x => x.UniqueName));
            // Whpa lookup by id; when two whpas share an id, the first one is used.
            Dictionary<string, Whpa> whpaMap = new Dictionary<string, Whpa>();
            foreach (var w in whpas)
            {
                if (!whpaMap.ContainsKey(w.Id)) whpaMap.Add(w.Id, w);
            }

            List<AbstractAction> actions = new List<AbstractAction>();
            fs.AsParallel().ForAll(f =>
            {
                if (!whpaMap.ContainsKey(f.UniqueName)) return;

                var w = whpaMap[f.UniqueName];
                var targetLayer = annoLyr;
                // Connector part-number figures are removed from and re-added to the Other layer;
                // every other figure uses the Annotation layer.
                if (f.Category == (int)CircuitType.MFG_ConnectorPartNumber) targetLayer = otherLyr;

                // The copy is given the old id, type and subtype explicitly, so the created whpa
                // takes the deleted one's place under the same id.
                var newWhpa = (w.Copy() as Whpa);
                newWhpa.Id = w.Id;
                newWhpa.Type = w.Type;
                newWhpa.SubType = w.SubType;
                newWhpa.Group = group;

                var deleteAction = new DeleteModelAction(design, w);
                var createWpha = new CreateModelAction(design, newWhpa);

                // The copy keeps the unique name, category and tag. The whpa lookup and the Joint
                // and CircuitReference filters match on these.
                var copyF = f.Copy();
                copyF.UniqueName = f.UniqueName;
                copyF.Category = f.Category;
                copyF.Tag = f.Tag;
                // Colouring runs before the group number is added. An existing group number text
                // is therefore recoloured here, while a new one takes its colour from
                // GetColorByGroup directly.
                ChangeFigureColor(copyF, GetColorByGroup(newWhpa.Group));
                AddGroupnumberFigure(copyF, newWhpa.Group);
                copyF.SetBoundBoxes();

                DeleteFigureOnLayerAction deleteF = new DeleteFigureOnLayerAction(f, targetLayer, design.Presentor.SelectionService);
                CreateFigureOnLayerAction createF = new CreateFigureOnLayerAction(copyF, targetLayer, design.Presentor.SelectionService);

                lock (actions)
                {
                    // The controller cached under this unique name belongs to the old figure
                    // object, so it is removed.
                    design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(f.UniqueName);

                    actions.Add(deleteAction);
                    actions.Add(createWpha);

                    actions.Add(deleteF);
                    actions.Add(createF);

                    // Uses the name-cache key form: design id, then type number, then name,
                    // concatenated as text. The stale entry for the replaced whpa is removed.
                    var key = design.Id + w.Type + w.Name;
                    if (WhpaByNameMap.ContainsKey(key)) WhpaByNameMap.Remove(key);
                }
            });

            return actions;
        }

        /// <summary>
        /// Groups the current selection through a dialog. Only connector part-number figures that
        /// are not joints, and schematic circuit-reference texts, stay in the selection; everything
        /// else is removed from the selection dictionary itself. If nothing is left, no dialog
        /// opens. Otherwise the dialog's group text is applied as one undo step and the group tree
        /// is refreshed.
        /// </summary>
        public static void Groupping(IApp app)
        {
            SubGuiHelper.Sub_Minitoolbar.Hide();

            var selFs = app.ActiveCAD.SelectionService.SelectionFigures;

            // except joint and reference
            List<string> removes = new List<string>();
            foreach (var f in selFs.Values)
            {
                var cate = f.Tag == null ? "" : f.Tag.ToString();

                if (f.Category == (int)CircuitType.MFG_ConnectorPartNumber && cate != "Joint") continue;
                if (f.Category == (int)CircuitType.Schematic_Schematic && cate == "CircuitReference") continue;

                removes.Add(f.UniqueName);
            }
            // Removal happens after the scan because a dictionary cannot change while it is being
            // enumerated.
            foreach (string r in removes)
            {
                selFs.Remove(r);
            }
            if (selFs.Count() == 0) return;

            var gFrm = new FrmGrouping(app);
            if (gFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var actions = Groupping(app, selFs.Values, gFrm.te_group.Text);

            using (GuiLabs.Undo.Transaction.Create(app.ActiveDesign.ActionManager))
            {
                foreach (var action in actions)
                app.ActiveDesign.ActionManager.RecordAction(action);
            }

            app.ActiveDesign.Presentor.View.RenderAll(true);

            UpdateGroupTree(app);
        }

        /// <summary>
        /// Turns a four-character group number into a colour using only the second digit of each
        /// pair. The first pair's second digit picks a base colour, and the fourth digit minus one,
        /// when positive, shifts it. Empty text, any other length, and 0001 give white. Text that
        /// does not parse as an integer gives black, as does a first or second pair of 00, for
        /// example 0100.
        /// </summary>
        public static Color GetColorByGroup(string group)
        {
            if (string.IsNullOrEmpty(group)) return Color.White;
            if (group.Length != 4) return Color.White;
            if (group.Equals("0001")) return Color.White;
            int[] rgb = new int[] { 0, 0, 0 };

            int foo = 0;
            bool isNaN = int.TryParse(group, out foo);
            if (!isNaN) return Color.FromArgb(rgb[0], rgb[1], rgb[2]);


            var pre = group.Substring(0, 2);
            var next = group.Substring(2, 2);

            var pre2 = pre.Substring(1, 1);
            var next2 = next.Substring(1, 1);

            // next3 is the fourth digit minus one: 0203 gives 2 and 0201 gives 0. A pair like 10
            // gives -1. Only values above zero change the base colour.
            int next3 = Convert.ToInt32(next2);
            next3 -= 1;
            string next4 = next3.ToString();

            if (pre != "00" && next != "00")
            {
                // The second digit of the first pair picks the base colour; for example, 0203
                // picks 255,127,0.
                switch (pre2)
                {
                    case "1":
                        rgb[0] = 255; rgb[1] = 0; rgb[2] = 0; break;
                    case "2":
                        rgb[0] = 255; rgb[1] = 127; rgb[2] = 0; break;
                    case "3":
                        rgb[0] = 255; rgb[1] = 255; rgb[2] = 0; break;
                    case "4":
                        rgb[0] = 0; rgb[1] = 255; rgb[2] = 0; break;
                    case "5":
                        rgb[0] = 0; rgb[1] = 172; rgb[2] = 0; break;
                    case "6":
                        rgb[0] = 0; rgb[1] = 255; rgb[2] = 255; break;
                    case "7":
                        rgb[0] = 0; rgb[1] = 0; rgb[2] = 255; break;
                    case "8":
                        rgb[0] = 127; rgb[1] = 0; rgb[2] = 255; break;
                    case "9":
                        rgb[0] = 255; rgb[1] = 0; rgb[2] = 255; break;
                    case "0":
                        rgb[0] = 255; rgb[1] = 127; rgb[2] = 255; break;
                }

                if (next4 != null && next3 > 0)
                {
                    // When the first pair ends in 1, red falls by 30 per step, and green and blue
                    // come from a Random seeded with next3, so a given group gets repeatable
                    // values. All three channels end between 128 and 255. Example 0102: red is
                    // 225.
                    if (pre2 == "1")
                    {
                        Random rand = new Random(next3);
                        rgb[0] = Math.Max(128, Math.Min(255, 255 - next3 * 30));
                        rgb[1] = Math.Max(128, Math.Min(255, rand.Next(0, 256)));
                        rgb[2] = Math.Max(128, Math.Min(255, rand.Next(0, 256)));
                    }
                    else
                    {
                        // Other base colours are shifted by per-channel steps modulo 256, then
                        // clamped to 128..255. Example 0203: (255+90+40)%256 = 129,
                        // (127+130+50)%256 = 51 raised to 128, (0+170+60)%256 = 230, giving
                        // 129,128,230.
                        rgb[0] = (rgb[0] + next3 * 45 + next3 % 3 * 20) % 256;
                        rgb[1] = (rgb[1] + next3 * 65 + next3 % 4 * 25) % 256;
                        rgb[2] = (rgb[2] + next3 * 85 + next3 % 5 * 30) % 256;
                    }
                    rgb[0] = Math.Min(Math.Max(rgb[0], 128), 255);
                    rgb[1] = Math.Min(Math.Max(rgb[1], 128), 255);
                    rgb[2] = Math.Min(Math.Max(rgb[2], 128), 255);
                }
            }

            rgb[0] = nr(rgb[0]);
            rgb[1] = nr(rgb[1]);
            rgb[2] = nr(rgb[2]);

            return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        /// <summary>
        /// Accepts empty text. Otherwise each value must be four characters that parse as an
        /// integer and must not be 0000, 0001 or 0100. With isOnlyConn the text may hold several
        /// such values separated by '/', as in 0203/0301. Empty parts between slashes are dropped,
        /// so text made only of slashes passes.
        /// </summary>
        public static bool isRightGroupnumber(string str, bool isOnlyConn= false)
        {
            if (string.IsNullOrEmpty(str)) return true;

            if (isOnlyConn)
            {
                string[] strs = str.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var _str in strs)
                {
                    if (_str.Length != 4) return false;
                    if (_str == "0000" || _str == "0001" || _str == "0100") return false;
                    int foo = 0;
                    bool isNaN = int.TryParse(_str, out foo);
                    if (!isNaN) return false;
                }
            }
            else
            {
                if (str.Length != 4) return false;
                if (str == "0000" || str == "0001" || str == "0100") return false;
                int foo = 0;
                bool isNaN = int.TryParse(str, out foo);
                if (!isNaN) return false;
            }

            return true;
        }

        /// <summary>
        /// For a compound figure whose own tag is set, removes the direct children tagged with tag;
        /// deeper levels are not searched.
        /// </summary>
        public static void DeleteFigureByTag(IFigure f, string tag)
        {
            if (f == null) return;
            if (f.Tag == null) return;

            if (f.Tag.ToString() == tag)
            {
                f = null;
                return;
            }

            if (f is CompoundFigure)
            {
                CompoundFigure c_f = f as CompoundFigure;

                c_f.Figures.RemoveAll(x => x.Tag != null && x.Tag.ToString().Equals(tag));
                var target = new CompoundFigure(c_f.Figures);
                target.UniqueName = c_f.UniqueName;
                target.Tag = c_f.Tag;
                target.Category = c_f.Category;
                c_f.Figures = target.Figures;
                c_f = target;
            }
        }
        #endregion
        /// <summary>
        /// Recolours a figure and, for a compound figure, all its children in parallel. Figures of
        /// the drawing-layer category are left unchanged, along with their children, and a
        /// transparent stroke stays transparent. Texts and fill figures also take the colour as
        /// their fill.
        /// </summary>
        public static void ChangeFigureColor(IFigure f, Color color)
        {
            if (f == null) return;
            if (f.Category == (int)CircuitType.Schematic_Layer_Drawing) return;

            if (f.StrokeColor != Color.Transparent) f.StrokeColor = color;

            if (f is IText)
            {
                IText t_f = f as IText;
                t_f.FillColor = color;
            }
            else if (f is IFillFigure)
            {
                IFillFigure fill_f = f as IFillFigure;
                fill_f.FillColor = color;
            }
            else if (f is CompoundFigure)
            {
                CompoundFigure c_f = f as CompoundFigure;
                Parallel.ForEach(c_f.Figures, child =>
                {
                    ChangeFigureColor(child, color);
                });
            }
        }

        /// <summary>
        /// Sets stroke and text colour through a figure tree. Figures tagged [SqText], [NmText] or
        /// [ColorBlock] are skipped, together with anything inside them. With applyWhiteBlack, only
        /// colours that isWhiteColor or isBlackColor accept are replaced, which lets the
        /// back-colour toggle swap contrast without touching coloured figures. The fill of non-text
        /// figures is not changed.
        /// </summary>
        public static void ChangeStrokeAndTextColor(IFigure f, Color color, bool applyWhiteBlack = false)
        {
            if (f == null) return;

            var tag = f.Tag == null ? "" : f.Tag.ToString();
            if (tag == "[SqText]" || tag == "[NmText]" || tag == "[ColorBlock]") return;

            if (applyWhiteBlack)
            {
                if (isWhiteColor(f.StrokeColor) || isBlackColor(f.StrokeColor))
                    f.StrokeColor = color;
            }
            else
            {
                f.StrokeColor = color;
            }

            if (f is IText)
            {
                IText t_f = f as IText;

                if (applyWhiteBlack)
                {
                    if (isWhiteColor(t_f.FillColor) || isBlackColor(t_f.FillColor))
                        t_f.FillColor = color;
                }
                else
                {
                    t_f.FillColor = color;
                }
            }
            else if (f is CompoundFigure)
            {
                CompoundFigure c_f = f as CompoundFigure;
                Parallel.ForEach(c_f.Figures, ccf =>
                {
                    ChangeStrokeAndTextColor(ccf, color, applyWhiteBlack);
                });
            }
        }
        
        /// <summary>
        /// Sets only the fill of fill figures, recursing through compounds; strokes are not
        /// changed.
        /// </summary>
        public static void ChangeFillFigureColor(IFigure f, Color color)
        {
            if (f == null) return;

            if (f is IFillFigure)
            {
                IFillFigure t_f = f as IFillFigure;
                t_f.FillColor = color;
            }
            else if (f is CompoundFigure)
            {
                CompoundFigure c_f = f as CompoundFigure;
                Parallel.ForEach(c_f.Figures, ccf =>
                {
                    ChangeFillFigureColor(ccf, color);
                });
            }
        }

        /// <summary>
        /// Only BackFillTextFigure instances change. Any other figure, including a compound that
        /// holds one, is ignored.
        /// </summary>
        public static void ChangeBackFillTextFigureColor(IFigure f, Color color)
        {
            if (f is BackFillTextFigure)
            {
                var backFillText = f as BackFillTextFigure;
                backFillText.BackgroundColor = color;
            }
        }
        /// <summary>
        /// Keeps one GroupNumber text inside a compound figure. An existing GroupNumber text gets
        /// the new text and its bounds recalculated. Otherwise a new text is placed at the fit
        /// box's left edge at Bottom - 2, coloured by group. Non-compound figures get no label.
        /// Groupping recalculates the compound's own bounds after this call.
        /// </summary>
        public static void AddGroupnumberFigure(IFigure f, string gp)
        {
            if (f is CompoundFigure)
            {
                var cF = f as CompoundFigure;
                var target = cF.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("GroupNumber")).FirstOrDefault();
                if (target != null)
                {
                    if (target is IText)
                    {
                        var text = target as IText;
                        text.Text = gp;
                        FigureItemUtil.SetTextBoundBoxes(target, new ViewHandler(100));
                    }
                }
                else
                {
                    PointD pt = new PointD(f.FitBox.Left, f.FitBox.Bottom - 2);
                    var textF = new TextFigure(gp, pt, 2);
                    textF.FillColor = GetColorByGroup(gp);
                    textF.Tag = "GroupNumber";
                    FigureItemUtil.SetTextBoundBoxes(textF, new ViewHandler(100));

                    cF.Figures.Add(textF);
                }
            }
        }
        /// <summary>
        /// Removes the GroupNumber text from a compound figure and recalculates the figure's
        /// bounds. A GroupNumber child that is not a text is left in place.
        /// </summary>
        public static void RemoveGroupnumberFigure(IFigure f)
        {
            if (f is CompoundFigure)
            {
                var cF = f as CompoundFigure;
                var target = cF.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("GroupNumber")).FirstOrDefault();
                if (target != null)
                {
                    if (target is IText)
                    {
                        cF.Figures.Remove(target);
                        f.SetBoundBoxes();
                    }
                }
            }

        }

        #region CADvizor
        /// <summary>
        /// Returns two new filled polylines built from fixed coordinates, with fill and stroke both
        /// in the given colour. Each call builds new figures, so moving or recolouring one result
        /// does not affect another.
        /// </summary>
        public static List<IFigure> GetCADvizorFs(Color color)
        {
            List<IFigure> fs = new List<IFigure>();
            FillPolylineFigure left = new FillPolylineFigure(new PointD[] 
            { 
                new PointD(172.82, 626.00), 
                new PointD(172.82, 576.90), 
                new PointD(215.72, 552.22), 
                new PointD(258.78, 577.04), 
                new PointD(258.78, 626.04), 
                new PointD(245.06, 618.01), 
                new PointD(245.06, 584.51), 
                new PointD(215.80, 567.78), 
                new PointD(186.43, 584.50), 
                new PointD(186.43, 618.00) 
            }, color);

            left.StrokeColor = color;

            FillPolylineFigure center = new FillPolylineFigure(new PointD[] 
            { 
                new PointD(235.66, 613.39), 
                new PointD(215.66, 625.13), 
                new PointD(194.84, 612.99), 
                new PointD(194.84, 589.29), 
                new PointD(215.47, 577.83), 
                new PointD(235.53, 589.47), 
                new PointD(222.78, 597.18), 
                new PointD(215.60, 592.82), 
                new PointD(208.35, 597.05), 
                new PointD(208.35, 605.35), 
                new PointD(215.46, 609.44), 
                new PointD(222.51, 605.45) 
            }, color);
            center.StrokeColor = color;

            fs.Add(left);
            fs.Add(center);

            return fs;
        }
        #endregion

        #region Sub
        /// <summary>
        /// Returns a new list of six unfilled polylines built from fixed coordinates; no colour is
        /// set here.
        /// </summary>
        public static List<IFigure> GetWorkFs()
        {
            var fs = new List<IFigure>();
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(385.88, 15.75),
                    new PointD(387.18, 9.78),
                    new PointD(389.00, 9.78),
                    new PointD(389.97, 13.33),
                    new PointD(391.02, 9.83),
                    new PointD(392.84, 9.83),
                    new PointD(394.14, 15.75),
                    new PointD(392.31, 15.75),
                    new PointD(391.77, 12.53),
                    new PointD(390.87, 15.75),
                    new PointD(389.20, 15.75),
                    new PointD(388.25, 12.55),
                    new PointD(387.66, 15.75),
                    new PointD(385.88, 15.75)

                }, false));
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(401.32, 15.75),
                    new PointD(401.32, 9.78),
                    new PointD(403.16, 9.78),
                    new PointD(403.16, 12.21),
                    new PointD(403.52, 12.21),
                    new PointD(403.82, 12.01),
                    new PointD(404.22, 11.40),
                    new PointD(405.08, 9.78),
                    new PointD(407.10, 9.78),
                    new PointD(406.06, 11.83),
                    new PointD(405.74, 12.20),
                    new PointD(405.43, 12.38),
                    new PointD(405.43, 12.50),
                    new PointD(405.89, 12.66),
                    new PointD(406.33, 13.08),
                    new PointD(406.54, 13.52),
                    new PointD(406.54, 14.61),
                    new PointD(406.33, 15.05),
                    new PointD(405.99, 15.40),
                    new PointD(405.67, 15.58),
                    new PointD(405.32, 15.70),
                    new PointD(405.05, 15.75),
                    new PointD(401.32, 15.75)

                }, false));
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(407.63, 15.75),
                    new PointD(407.63, 9.78),
                    new PointD(409.53, 9.78),
                    new PointD(409.53, 11.24),
                    new PointD(410.37, 12.13),
                    new PointD(411.61, 9.78),
                    new PointD(413.97, 9.78),
                    new PointD(411.67, 13.52),
                    new PointD(413.84, 15.75),
                    new PointD(411.32, 15.75),
                    new PointD(409.50, 13.62),
                    new PointD(409.50, 15.75),
                    new PointD(407.63, 15.75)

                }, false));
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(403.16, 14.47),
                    new PointD(403.16, 13.34),
                    new PointD(404.13, 13.34),
                    new PointD(404.48, 13.45),
                    new PointD(404.65, 13.62),
                    new PointD(404.73, 13.72),
                    new PointD(404.73, 14.20),
                    new PointD(404.57, 14.39),
                    new PointD(404.35, 14.49),
                    new PointD(403.16, 14.49),
                    new PointD(403.16, 13.34)

                }, false));
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(397.43, 15.75),
                    new PointD(398.60, 15.52),
                    new PointD(399.60, 14.87),
                    new PointD(400.26, 13.90),
                    new PointD(400.49, 12.76),
                    new PointD(400.26, 11.61),
                    new PointD(399.60, 10.64),
                    new PointD(398.60, 9.99),
                    new PointD(397.43, 9.76),
                    new PointD(396.26, 9.99),
                    new PointD(395.27, 10.64),
                    new PointD(394.61, 11.61),
                    new PointD(394.37, 12.76),
                    new PointD(394.61, 13.90),
                    new PointD(395.27, 14.87),
                    new PointD(396.26, 15.52),
                    new PointD(397.43, 15.75)

                }, false));
            fs.Add(new PolylineFigure(new PointD[]
                {
                    new PointD(397.43, 14.40),
                    new PointD(398.04, 14.18),
                    new PointD(398.42, 13.71),
                    new PointD(398.60, 13.23),
                    new PointD(398.65, 12.76),
                    new PointD(398.60, 12.29),
                    new PointD(398.42, 11.79),
                    new PointD(398.04, 11.33),
                    new PointD(397.43, 11.12),
                    new PointD(396.83, 11.33),
                    new PointD(396.45, 11.79),
                    new PointD(396.27, 12.28),
                    new PointD(396.21, 12.76),
                    new PointD(396.27, 13.23),
                    new PointD(396.45, 13.72),
                    new PointD(396.83, 14.18),
                    new PointD(397.43, 14.40)

                }, false));

            return fs;
        }

        /// <summary>
        /// Returns a new list of line segments and arcs built from fixed coordinates; no colour is
        /// set here.
        /// </summary>
        public static List<IFigure> GetSUBFs()
        {
            var fs = new List<IFigure>
                {
                    new SegmentFigure(384.30, 345.32, 379.87, 345.32 ),
                    new SegmentFigure(379.87, 345.32, 379.87, 344.23 ),
                    new SegmentFigure(379.87, 344.23, 384.30, 344.23 ),
                    new SegmentFigure(385.39, 345.32, 385.39, 346.41 ),
                    new ArcFigure(384.30, 345.32, 1.09, 270.00, 0.00 ),
                    new ArcFigure(384.30, 346.41, 1.09, 0.00, 90.00 ),
                    new SegmentFigure(384.30, 347.50, 380.96, 347.50 ),
                    new SegmentFigure(380.96, 347.50, 380.96, 348.60 ),
                    new SegmentFigure(380.96, 348.60, 385.39, 348.60 ),
                    new SegmentFigure(385.39, 348.60, 385.39, 349.69 ),
                    new SegmentFigure(385.39, 349.69, 380.96, 349.69 ),
                    new ArcFigure(380.96, 348.60, 1.09, 90.00, 180.00 ),
                    new SegmentFigure(379.87, 348.60, 379.87, 347.50 ),
                    new ArcFigure(380.96, 347.50, 1.09, 180.00, 270.00 ),
                    new SegmentFigure(380.96, 346.41, 384.30, 346.41 ),
                    new SegmentFigure(384.30, 346.41, 384.30, 345.32 ),
                    new SegmentFigure(386.12, 349.69, 386.12, 345.32 ),
                    new SegmentFigure(386.12, 349.69, 387.21, 349.69 ),
                    new SegmentFigure(387.21, 349.69, 387.21, 345.32 ),
                    new SegmentFigure(387.21, 345.32, 390.43, 345.32 ),
                    new SegmentFigure(390.43, 345.32, 390.43, 349.69 ),
                    new SegmentFigure(390.43, 349.69, 391.52, 349.69 ),
                    new SegmentFigure(391.52, 349.69, 391.52, 345.32 ),
                    new ArcFigure(390.43, 345.32, 1.09, 270.00, 0.00 ),
                    new SegmentFigure(390.43, 344.23, 387.21, 344.23 ),
                    new ArcFigure(387.21, 345.32, 1.09, 180.00, 270.00 ),
                    new SegmentFigure(392.25, 349.69, 392.25, 344.23 ),
                    new SegmentFigure(396.57, 344.23, 392.25, 344.23 ),
                    new ArcFigure(396.57, 345.32, 1.09, 270.00, 0.00 ),
                    new SegmentFigure(397.66, 347.50, 397.66, 348.60 ),
                    new ArcFigure(396.57, 347.50, 1.09, 330.00, 0.00 ),
                    new SegmentFigure(396.57, 349.69, 392.25, 349.69 ),
                    new ArcFigure(396.57, 348.60, 1.09, 0.00, 90.00 ),
                    new SegmentFigure(393.34, 348.60, 393.34, 347.50 ),
                    new SegmentFigure(393.34, 347.50, 396.57, 347.50 ),
                    new SegmentFigure(396.57, 347.50, 396.57, 348.60 ),
                    new SegmentFigure(396.57, 348.60, 393.34, 348.60 ),
                    new SegmentFigure(393.34, 346.41, 396.57, 346.41 ),
                    new SegmentFigure(396.57, 346.41, 396.57, 345.32 ),
                    new SegmentFigure(396.57, 345.32, 393.34, 345.32 ),
                    new SegmentFigure(393.34, 345.32, 393.34, 346.41 ),
                    new SegmentFigure(397.66, 346.41, 397.66, 345.32 ),
                    new ArcFigure(396.57, 346.41, 1.09, 0.00, 30.00 )

            };

            return fs;
        }
        #endregion

        #region window backcolor
        /// <summary>
        /// circuit design 2D window backcolor change.
        /// backcolor change whitecolor-blackcolor
        /// changes all figures. whitecolor figure inverts blackcolor figure. and backcolor figure inverts whitecolor figure.
        /// </summary>
        /// <param name="cadControl">circuit design 2d control</param>
        public static void CadControlBackColorChange(CadControl cadControl)
        {
            // Sets the stroke colour that near-white and near-black figures take after the toggle:
            // black on a white background, WhiteSmoke on a black one. A background that is neither
            // near-white nor near-black leaves everything unchanged.
            Color strokeColor = Color.White;

            if (isBlackColor(cadControl.BackColor))
            {
                cadControl.BackColor = Color.White;
                strokeColor = Color.Black;
            }
            else if (isWhiteColor(cadControl.BackColor))
            {
                cadControl.BackColor = Color.Black;
                strokeColor = Color.WhiteSmoke;
            }
            else return;

            // Every figure is passed with applyWhiteBlack set, so only its near-white and
            // near-black parts take the new colour.
            var fs = cadControl.FigureContainer.AllFigures;
            Parallel.ForEach(fs, f =>
            {
                ChangeStrokeAndTextColor(f, strokeColor, true);
            });
        }
        /// <summary>
        /// Transparent is excluded first, because its RGB channels are all 255 and would pass the
        /// grey test. System.Drawing.Color equality also compares named-colour state, so a white
        /// built with FromArgb misses the named checks. The grey test catches it instead: any R=G=B
        /// above 200 counts, and alpha is ignored.
        /// </summary>
        public static bool isWhiteColor(Color color)
        {
            if (color == Color.Transparent) return false;
            if (color == Color.White) return true;
            if (color == Color.WhiteSmoke) return true;

            if (color.R == color.G && color.R == color.B)
            {
                if (color.R > 200) return true;
            }

            return false;
        }
        /// <summary>
        /// Mirror of isWhiteColor for greys below 30. BlanchedAlmond is also counted as black here.
        /// </summary>
        public static bool isBlackColor(Color color)
        {
            if (color == Color.Transparent) return false;
            if (color == Color.Black) return true;
            if (color == Color.BlanchedAlmond) return true;

            if (color.R == color.G && color.R == color.B)
            {
                if (color.R < 30) return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Builds a frame around the given figures. It adds three one-line texts on the row at
        /// bottom - 2: a fixed label aligned to the left edge, copoName centred, and the paper-size
        /// text aligned to the right edge. It also adds a closed crimson rectangle 4 units outside
        /// the figures' bounds, tagged [BOX] plus strGp. Returns null for a null list.
        /// </summary>
        public static List<IFigure> GetBoxFigureList(IViewHandler _vh, List<IFigure> figures, string strGp, string copoName = "")
        {
            List<IFigure> dftFs = new List<IFigure>();

            if (figures == null) return null;

            double left = MFGHelper.GetPtLeft(figures);
            double right = MFGHelper.GetPtRight(figures);
            double top = MFGHelper.GetPtTop(figures);
            double bottom = MFGHelper.GetPtBottom(figures);

            var textCadvizor = new TextFigure("CADvizor", new PointD(0, 0), 3);
            textCadvizor.FillColor = Color.White;

            // Each text is measured with the view handler before it is moved, because the offsets
            // are computed from its fit box.
            textCadvizor.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textCadvizor, _vh));

            // The offset aligns the text's left edge with the bounds' left edge and its vertical
            // centre with bottom - 2.
            Vector2D offSetCadvizor = new Vector2D(left - textCadvizor.FitBox.Left, (bottom - 2) - textCadvizor.FitBox.CenterY);
            textCadvizor.Move(offSetCadvizor);
            dftFs.Add(textCadvizor);

            var textCompanyName = new TextFigure(copoName, new PointD(0, 0), 3);
            textCompanyName.FillColor = Color.White;

            textCompanyName.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textCompanyName, _vh));

            Vector2D offSetCompanyName = new Vector2D((right + left) / 2 - textCompanyName.FitBox.CenterX, (bottom - 2) - textCompanyName.FitBox.CenterY);
            textCompanyName.Move(offSetCompanyName);
            textCompanyName.Tag = "회사이름";
            dftFs.Add(textCompanyName);

            var textsize3 = new TextFigure("A3 (420 X 297mm)", new PointD(0, 0), 3);
            textsize3.FillColor = Color.White;
            textsize3.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textsize3, _vh));

            Vector2D offSetA3 = new Vector2D(right - textsize3.FitBox.Right, (bottom - 2) - textsize3.FitBox.CenterY);
            textsize3.Move(offSetA3);
            dftFs.Add(textsize3);

            // The corners add 4 to top and subtract 4 from bottom. With top above bottom, the
            // label row at bottom - 2 sits between the figures and the frame.
            PointD[] pt = new PointD[]
            {
                new PointD(left-4, top+4),
                new PointD(right+4, top+4),
                new PointD(right+4, bottom-4),
                new PointD(left-4, bottom-4),
            };

            PolylineFigure polyLine = new PolylineFigure(pt, true);
            polyLine.StrokeColor = Color.Crimson;
            polyLine.Tag = "[BOX]" + strGp;
            dftFs.Add(polyLine);

            return dftFs;
        }
        /// <summary>
        /// Gives each connector part-number figure whose entity is an EntityPack a Whpa entity
        /// instead. The replacement keeps the pack's id, library id and name, has an empty part
        /// number and the connector type, and takes the option text of the matching MFG connector
        /// data when one exists. Entities that are already Whpa, or neither type, are left alone.
        /// Does nothing when the presentor is not a CadControl.
        /// </summary>
        public static void ChangeWhpaForConnector(IApp app)
        {
            if (app.ActiveDesign == null) return;

            var design = app.ActiveDesign;
            var cad = design.Presentor as CadControl;
            if (cad == null) return;

            var fs = cad.FigureContainer.AllFigures;
            foreach (var f in fs)
            {
                if (f.Category != (int)CircuitType.MFG_ConnectorPartNumber) continue;
                if (!design.CDocument.EntityMgr.Entities.ContainsKey(f.UniqueName)) continue;

                var tempItem = design.CDocument.EntityMgr.Entities[f.UniqueName];
                var whpa = tempItem as Whpa;
                var pack = tempItem as EntityPack;
                if (whpa == null && pack != null)
                {
                    Whpa newW = new Whpa() { PartNumber = "", OptionExpression = "", Type = (int)CircuitType.MFG_ConnectorPartNumber };
                    newW.Id = pack.Id;
                    newW.LibraryId = pack.LibraryId;
                    newW.Name = pack.Name;

                    var mConn = SubExClass.MfgConnectorData(design, pack.Name);
                    if (mConn != null) newW.OptionExpression = mConn.Opt;

                    // The loop walks figures, not the entity dictionary, so replacing the entry
                    // under the same key does not disturb the enumeration.
                    design.CDocument.EntityMgr.Entities.Remove(f.UniqueName);
                    design.CDocument.EntityMgr.Entities.Add(f.UniqueName, newW);
                }
            }
        }
    }
}
