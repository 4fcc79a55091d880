/*
 * Handles four events from a wire-code grid panel: loading an Excel sheet into the grid, saving
 * the grid's codes as a single WireCodeInfo document, adding a blank editable row, and turning
 * grid rows into "Wire" library entries. GetWireCodeData converts grid rows into WireCode objects
 * and drops any row whose code is empty. The insert path matches each code against existing "Wire"
 * entries by part number, then either raises the revision or creates a new entry. SetLibraryInfo
 * fills each entry, and the results are written in batches through DBCommand. Color names are
 * resolved against the color table that is loaded once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using System.Data;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using Localization;
using LocalizationPackage;
// using doSupport; (no file declares this namespace)
using CircuitDesignPackage.Data;
using NetDataPkg;
using NetDataPkg.LibBaseData;
// using NetDataPkg.LibBaseData.Code; (no file declares this namespace)
using CommPackage;
using System.Windows.Forms;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Util.Controller
{
    public class WireCodeTableController
    {
        ucWireCodeListTable _wireCodePanel;
        IApp _app;
        MenuLocalizer _loc;
        /// <summary>
        /// Loaded once when the controller is built, so colors added to the database later stay
        /// unknown to it.
        /// </summary>
        List<ColorCodeElement> _colors;
        

        public WireCodeTableController(IApp app, ucWireCodeListTable wireCodePanel)
        {
            _app = app;
            _loc = LocalizerUtil.GetMenuLocalizer();
            _colors = DBCommand.GetColors();

            _wireCodePanel = wireCodePanel;
            // The panel raises these four events, and each one is handled by a method below.
            _wireCodePanel.UploadWireCodeListEvent += new ucWireCodeListTable.UploadWireCodeListHandler(_wireCodePanel_UploadWireCodeListEvent);
            _wireCodePanel.SaveWireCodeListEvent += new ucWireCodeListTable.SaveWireCodeListHandler(_wireCodePanel_SaveWireCodeListEvent);
            _wireCodePanel.AddWireCodeEvent += new ucWireCodeListTable.AddWireCodeHandler(_wireCodePanel_AddWireCodeEvent);
            _wireCodePanel.InsertWireDataEvent +=new ucWireCodeListTable.InsertWireDataHandler(_wireCodePanel_InsertWireDataEvent);
        }

        #region event : wirePanel insert connector
        //////////////////////////////////////////////////////////////////////////

        void _wireCodePanel_UploadWireCodeListEvent()
        {

            // If the dialog is cancelled, the empty path is still handed to the uploader, and only
            // a null table stops the grid update.
            string filePah = ShowOpenExcelDialog("Select Wire Code");
            DataTable table = ExcelUploader.UploadExcelAboutWireCode(filePah);
            if (table == null) return;

            _wireCodePanel.UpdateWireCodeListToGrid(table, true);

        }

        void _wireCodePanel_SaveWireCodeListEvent(DataTable dt, bool isCreate)
        {
            // Rows with an empty code are dropped, so a grid that contains only blank codes saves
            // nothing and shows no message.
            List<WireCode> wireCodeList = GetWireCodeData(dt);

            if (wireCodeList == null) return;

            if (wireCodeList.Count == 0) return;

            // The database name comes from the configured domain and the ProjectManagement app.
            // The existing document is looked up in the small-document collection under
            // "WireCodeId", and a new one is used when none is found. The full list then replaces
            // its WireCodes.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ProjectManagement.ToString());
            WireCodeInfo wcfi = NetObjGetter.FindDocument<WireCodeInfo>(dbName, CollectionNames.SzSmallDoc, "WireCodeId");

            if (wcfi == null) wcfi = new WireCodeInfo();

            wcfi.WireCodes = wireCodeList;


            NetDataAccess.NetQuery query = null;
            NetDataAccess.NetMessage message = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            // The panel's flag decides between a create query and a save query, and in both cases
            // the document fetched or made above is the one sent.
            if (isCreate)
            {
                query = NetQueryCreator.Create(dbName, CollectionNames.SzSmallDoc, wcfi, false);
            }
            else
            {
                query = NetQueryCreator.Save(dbName, CollectionNames.SzSmallDoc, wcfi, false);
            }


            message.Queries.Add(query);
            bool sent;
            NetObjUtil.Send(message, false, out sent);

            string message1 = _loc.GetCaption(MenuStrings.MESSAGE_33);
            XtraMessageBox.Show(message1);

        }

        void _wireCodePanel_AddWireCodeEvent(GridControl gc, GridView gv)
        {
            // After AddNewRow, the handle is tested with IsNewItemRow before any cell is filled,
            // so nothing is set when the handle is not the new item row.
            gv.AddNewRow();
            int rowHandle = gv.GetRowHandle(gv.DataRowCount);

            if (gv.IsNewItemRow(rowHandle))
            {
                // All eight cells start as empty strings, which GetWireCodeData reads back as
                // empty values.
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CodeCol.WireCode], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.Description], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.Unit], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.Material], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.CSA], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.Color], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.MinOutSideDiameter], "");
                gv.SetRowCellValue(rowHandle, gv.Columns[CircuitDesignPackage.Data.CommonCol.MaxOutSideDiameter], "");

                // These options apply to whole columns, so after this every row, old ones
                // included, can be edited in the eight columns.
                gv.Columns[CircuitDesignPackage.Data.CodeCol.WireCode].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CodeCol.WireCode].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.Description].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.Description].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.Unit].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.Unit].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.Material].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.Material].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.CSA].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.CSA].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.Color].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.Color].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.MinOutSideDiameter].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.MinOutSideDiameter].OptionsColumn.AllowEdit = true;

                gv.Columns[CircuitDesignPackage.Data.CommonCol.MaxOutSideDiameter].OptionsColumn.ReadOnly = false;
                gv.Columns[CircuitDesignPackage.Data.CommonCol.MaxOutSideDiameter].OptionsColumn.AllowEdit = true;
            }
        }

        void _wireCodePanel_InsertWireDataEvent(DataTable dt)
        {

            // Existing "Wire" entries for ProjectManagement are loaded and their values copied
            // into a list so they can be searched by part number.
            Dictionary<string, LibraryInfo> current = DBCommand.GetLibraryInfosByType("Wire", Apps.ProjectManagement);
            List<LibraryInfo> currentWireLibList = new List<LibraryInfo>(current.Values);
            List<LibraryInfo> addLibList = new List<LibraryInfo>();
            List<LibraryInfo> updateLibList = new List<LibraryInfo>();
            List<WireCode> wireCodeList = GetWireCodeData(dt);

            foreach (WireCode wc in wireCodeList)
            {

                #region only create or update


                // When several entries share the part number, Find takes the first of them.
                if (currentWireLibList.Any(e => e.LibBase.PARTNo == wc.Code))
                {
                    LibraryInfo updateLib = currentWireLibList.Find(e => e.LibBase.PARTNo == wc.Code);
                    try
                    {
                        // A numeric revision such as "3" becomes "4". A value that Convert.ToInt32
                        // cannot parse, such as "A", throws and is reset to "1", and a null
                        // revision converts to 0 and becomes "1".
                        updateLib.LibBase.Rev = (Convert.ToInt32(updateLib.LibBase.Rev) + 1).ToString();
                    }
                    catch (Exception)
                    {
                        updateLib.LibBase.Rev = "1";
                    }

                    // When SetLibraryInfo returns false, for example because a color is unknown,
                    // the entry is skipped without a message, although its revision has already
                    // been raised in memory.
                    if (SetLibraryInfo(updateLib, wc)) { updateLibList.Add(updateLib); }
                    
                }
                else
                {
                    LibraryInfo newLIB = new LibraryInfo();
                    newLIB.LibBase.Rev = "1";
                    if (SetLibraryInfo(newLIB, wc)) { addLibList.Add(newLIB); }
                }

                #endregion


            }


            bool isSuccess = false;
            // New entries are written before updated ones, and a failed add shows the failure
            // caption and returns, so no updates are written.
            if (addLibList.Count != 0)
            {
                isSuccess = AddDataInLibrary(addLibList);

                if (!isSuccess)
                {
                    XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.INSERTING_LIBRARY_FAILED));
                    return;
                }
            }

            if (updateLibList.Count != 0)
            {
                isSuccess = UptDataInLibrary(updateLibList);

                if (!isSuccess)
                {
                    XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.INSERTING_LIBRARY_FAILED));
                    return;
                }
            }
            
            // Shown after both writes succeed or are skipped, and that includes the case where
            // both lists are empty.
            string message1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MESSAGE_33);
            XtraMessageBox.Show(message1);
        }

        /// <summary>
        /// Returns false if the colors cannot be resolved, by which point the part number,
        /// description, CSA and diameters have already been written onto li.
        /// </summary>
        private bool SetLibraryInfo(LibraryInfo li, WireCode wc)
        {
            li.LibBase.PARTNo = wc.Code;
            li.LibBase.Description = wc.Desc;

            // Only the first space-separated token is used, so "0.5 mm2" gives 0.5, and text that
            // cannot be parsed gives 0.0.
            string[] regx = wc.CSA.Split(' ');
            if (string.IsNullOrEmpty(wc.CSA))
            {
                li.PhysicalData.CSA = 0.0;
            }
            else
            {
                try
                {
                    li.PhysicalData.CSA = regx.IsValidIndex(0) ? Convert.ToDouble(regx[0]) : 0.0;   
                }
                catch (Exception e)
                {
                    li.PhysicalData.CSA = 0.0;
                }
                
            }

            if (string.IsNullOrEmpty(wc.MinOutSideDiameter))
            {
                li.PhysicalData.MinOutSideDiameter = 0.0;
            }
            else
            {
                try
                {
                    li.PhysicalData.MinOutSideDiameter = Convert.ToDouble(wc.MinOutSideDiameter);
                }
                catch (Exception e)
                {
                    li.PhysicalData.MinOutSideDiameter = 0.0;
                }
                
            }
                

            if (string.IsNullOrEmpty(wc.MaxOutSideDiameter))
            {
                li.PhysicalData.MaxOutSideDiameter = 0.0;
            }
            else
            {
                try
                {
                    li.PhysicalData.MaxOutSideDiameter = Convert.ToDouble(wc.MaxOutSideDiameter);
                }
                catch (Exception e)
                {
                    li.PhysicalData.MaxOutSideDiameter = 0.0;
                }
            }

            // Names are split on commas and matched without regard to case, and the matching
            // abbreviations are joined. With abbreviations "R" and "B", "Red,Black" becomes "RB",
            // but "Red, Black" fails because " Black" keeps its leading space.
            string[] colors = wc.Color.Split(',');
            string EtcCode = string.Empty;
            for (int idx = 0; idx < colors.Length; idx++)
            {
                if (!colors.IsValidIndex(idx)) continue;
                ColorCodeElement code = _colors.Find(c => c.Name.ToUpper() == colors[idx].ToUpper());

                if (code == null) return false;
                EtcCode += code.Abbreviation;
            }

            // An entry is refused when no abbreviation was collected.
            if (string.IsNullOrEmpty(EtcCode)) return false;

            // The unit is always "M", whatever the row's Unit value is.
            li.PhysicalData.Unit = "M";
            li.EtcData.Material = wc.Material;
            li.EtcData.Color = EtcCode;

            // The four parts are typed "Wire", the same type the insert handler queries for.
            li.LibBase.Type = "Wire";
            li.PhysicalData.Type = "Wire";
            li.ElectricalData.Type = "Wire";
            li.EtcData.Type = "Wire";

            // All parts share the LibBase Id so that they stay linked to the same entry.
            li.PhysicalData.Id = li.LibBase.Id;
            li.ElectricalData.Id = li.LibBase.Id;
            li.EtcData.Id = li.LibBase.Id;
            li.RelationData.Id = li.LibBase.Id;

            return true;

        }


        /// <summary>
        /// Cells are read by column name and turned into text with ToString, so DBNull becomes an
        /// empty string. The list returned is never null, but it may be empty.
        /// </summary>
        List<WireCode> GetWireCodeData(DataTable dt)
        {
            List<WireCode> wireCodeList = new List<WireCode>();

            foreach (DataRow row in dt.Rows)
            {
                if (String.IsNullOrEmpty(row[CircuitDesignPackage.Data.CodeCol.WireCode].ToString())) continue;

                WireCode wireCode = new WireCode()
                {
                    Code = row[CircuitDesignPackage.Data.CodeCol.WireCode].ToString(),
                    Desc = row[CircuitDesignPackage.Data.CommonCol.Description].ToString(),
                    Unit = row[CircuitDesignPackage.Data.CommonCol.Unit].ToString(),
                    Material  = row[CircuitDesignPackage.Data.CommonCol.Material].ToString(),
                    CSA = row[CircuitDesignPackage.Data.CommonCol.CSA].ToString(),
                    Color = row[CircuitDesignPackage.Data.CommonCol.Color].ToString(),
                    MinOutSideDiameter = row[CircuitDesignPackage.Data.CommonCol.MinOutSideDiameter].ToString(),
                    MaxOutSideDiameter  = row[CircuitDesignPackage.Data.CommonCol.MaxOutSideDiameter].ToString(),
                };

                wireCodeList.Add(wireCode);
            }

            return wireCodeList;
        }

        /// <summary>
        /// Flattens each entry's parts into one list per kind and skips null entries and null
        /// parts. A single entry that fails ValidDataBeforeSaving makes the whole batch return
        /// false before anything is written.
        /// </summary>
        private bool UptDataInLibrary(List<LibraryInfo> lis)
        {

            List<LibraryBasis> baList = new List<LibraryBasis>();
            List<ETCData> etcList = new List<ETCData>();
            List<PhysicalData> phyList = new List<PhysicalData>();
            List<ElectricalData> eleList = new List<ElectricalData>();
            List<RelationData> relList = new List<RelationData>();
            List<PinData> pinList = new List<PinData>();
            List<CavityData> cavityList = new List<CavityData>();


            foreach (LibraryInfo li in lis)
            {
                if (li == null) continue;
                if (!DBCommand.ValidDataBeforeSaving(li)) return false;

                if (li.LibBase != null) baList.Add(li.LibBase);
                if (li.EtcData != null) etcList.Add(li.EtcData);
                if (li.ElectricalData != null) eleList.Add(li.ElectricalData);
                if (li.PhysicalData != null) phyList.Add(li.PhysicalData);
                if (li.RelationData != null) relList.Add(li.RelationData);
                if (li.CavityDatas != null) cavityList.AddRange(li.CavityDatas);
                if (li.PinDatas != null) pinList.AddRange(li.PinDatas);

            }

            bool isSuccess = false;

            // With no LibBase collected, no write happens and the result stays false.
            if (baList.Count != 0)
            {
                isSuccess = DBCommand.UpdataBaseDatas(
                                                            baList
                                                            , etcList
                                                            , phyList
                                                            , eleList
                                                            , relList
                                                            , cavityList
                                                            , pinList);
            }

            return isSuccess;
        }

        /// <summary>
        /// Collects the parts exactly as UptDataInLibrary does and passes them to the same
        /// DBCommand.UpdataBaseDatas call.
        /// </summary>
        private bool AddDataInLibrary(List<LibraryInfo> lis)
        {
            List<LibraryBasis> baList = new List<LibraryBasis>();
            List<ETCData> etcList = new List<ETCData>();
            List<PhysicalData> phyList = new List<PhysicalData>();
            List<ElectricalData> eleList = new List<ElectricalData>();
            List<RelationData> relList = new List<RelationData>();
            List<PinData> pinList = new List<PinData>();
            List<CavityData> cavityList = new List<CavityData>();


            foreach (LibraryInfo li in lis)
            {
                if (li == null) continue;
                if (!DBCommand.ValidDataBeforeSaving(li)) return false;

                if (li.LibBase != null) baList.Add(li.LibBase);
                if (li.EtcData != null) etcList.Add(li.EtcData);
                if (li.ElectricalData != null) eleList.Add(li.ElectricalData);
                if (li.PhysicalData != null) phyList.Add(li.PhysicalData);
                if (li.RelationData != null) relList.Add(li.RelationData);
                if (li.CavityDatas != null) cavityList.AddRange(li.CavityDatas);
                if (li.PinDatas != null) pinList.AddRange(li.PinDatas);

            }

            bool isSuccess = false;

            if (baList.Count != 0)
            {
                isSuccess = DBCommand.UpdataBaseDatas(
                                                            baList
                                                            , etcList
                                                            , phyList
                                                            , eleList
                                                            , relList
                                                            , cavityList
                                                            , pinList);
            }

            return isSuccess;
        }


        #region function
        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is closed any way other than
        /// OK. The filter offers .xls and .xlsx together or one at a time.
        /// </summary>
        private string ShowOpenExcelDialog(string title)
        {
            string fileName = "";
            OpenFileDialog openFileDialog1 = new OpenFileDialog
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = title
            };
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fileName = openFileDialog1.FileName;
                return fileName;
            }
            return string.Empty;

        }


        //////////////////////////////////////////////////////////////////////////
        #endregion
        #endregion
    }
}
