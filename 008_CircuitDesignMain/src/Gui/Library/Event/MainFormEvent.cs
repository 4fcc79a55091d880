/*
 * Static handlers behind the library main form's commands: they check the user's permissions,
 * delete, replace, copy and edit parts shown in a ucNew grid, save LibraryInfo records in batches,
 * and rebuild a part's data from its property tree. The grid handlers read the Id of the focused
 * or selected rows and load full records through DBCommand. They then either write the records
 * back directly or hand them to the LibraryManager shared on dataview.App, and a single FrmPart
 * window is opened on that manager. RowDelete and SavePrevData send their writes through
 * UpdateDatas, which validates each record before queuing it. GetTreeData and GetCavityData walk
 * the tree's flat PropertyData list once, creating cavities and pins in maps that later rows fill
 * in, so a cavity or pin row must come before the rows that describe it.
 */
using CircuitDesignMain.Gui.Editor.Library.UI;
using CircuitDesignMain.Gui.Editor.Library.UI.Util;
using CircuitDesignMain.Gui.Editor.Library.UC;
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Authority;
using CircuitDesignPresentor.Helper.Library;
// using CircuitDesignPresentor.Helper.Network; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Gui.Library.UI;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using NetDataPkg.LibBaseData;
// using Lemonade.Utility; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
// using Lemonade.Extension; (no file declares this namespace)
using CircuitDesignPackage.Library;
// using Gui.Library.UI.Ui_FindSpareParts; (no file declares this namespace)
// using Gui.Library.UI.SpareParts.UControl; (no file declares this namespace)
// using Gui.Library.UI.SpareParts.UControl.FindByPrecision; (no file declares this namespace)
// using Gui.Library.UI.SpareParts.UControl.UC; (no file declares this namespace)
// using persentor; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.Library.Controller; (no file declares this namespace)
// using LibraryController = CircuitDesignPresentor.Helper.Library.Controller.LibraryController; (no file declares this namespace; nothing here names the alias)
using AccessConfigService;

namespace Gui.Library.Event
{
    public static class MainFormEvent
    {
        /// <summary>
        /// Loads the current user's details for the Library application. It then builds an
        /// AuthManager from the configured domain, the configured user and that record's
        /// permissions. When no record is found it returns null, so callers must check the result
        /// before use.
        /// </summary>
        public static AuthManager GetAuthManager()
        {
            SzUserDtl info = NetObjGetter.GetSzInfoAsUserAuth<SzUserDtl>(Tables.SystemUser, AccessConfiguration.User, Apps.Library.ToString());
            if (info == null) return null;
            AuthManager auth = new AuthManager() { Domain = AccessConfiguration.Domain, User = AccessConfiguration.User, Permissions = info.Permissions };
            auth.SetAuthManager();
            return auth;
        }

        /// <summary>
        /// 更新權限
        /// </summary>
        /// <param name="am"></param>
        public static void RefreshAuthority(AuthManager am)
        {
            // Reloads permissions through an Authority wrapper around the given manager. DataColor
            // and ExcelExport call this before they read a permission, so their checks see the
            // current rights.
            Authority auth = new Authority(am);
            auth.RefreshPermission();
        }

        /// <summary>
        /// 檢查Library與Team Rule權限
        /// </summary>
        /// <param name="am"></param>
        /// <returns></returns>
        public static bool CheckAuthority(AuthManager am)
        {
            // Only the "Edit Data Library" permission is checked. Without it the user gets a
            // localized permission-denied message and the caller receives false.
            if (!am.EnabledByAuth("Edit Data Library"))
            {
                string titleName = (Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.PermissionDenied);
                DevExpress.XtraEditors.XtraMessageBox.Show(titleName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按下Import時，需讓RevionPanel顯示
        /// </summary>
        /// <param name="revision"></param>
        public static void RevisionDockPanelVisibility(ucRevision revision)
        {
            // A panel that is hidden or auto-hidden is made visible. A panel that is already
            // visible, or in any other state, is left as it is.
            if (revision.PropertyPanel.Visibility == DockVisibility.Hidden || revision.PropertyPanel.Visibility == DockVisibility.AutoHide)
            {
                revision.PropertyPanel.Visibility = DockVisibility.Visible;
            }
        }

        /// <summary>
        /// 開啟顏色設定
        /// </summary>
        /// <param name="dataview"></param>
        public static void DataColor(ucNew dataview)
        {
            // Permissions are refreshed first so that the flag below reflects the current rights.
            // The colour window is then created with editing enabled only when the user may edit
            // the library.
            RefreshAuthority(dataview.App.AuthMgr);  //更新權限
            bool isEnable = dataview.App.AuthMgr.EnabledByAuth("Edit Data Library");
            ui_ColorSetting ctrlColor = new ui_ColorSetting(isEnable);
            ctrlColor.SetButtonVisible(false);
            if (dataview != null)
            {
                // The window is placed relative to the form that hosts the data view. When the
                // view has no top-level control, the window keeps its default location.
                Control frm = dataview.TopLevelControl;
                if (frm != null)
                {
                    ctrlColor.SetLocation(frm);
                }
            }
            ctrlColor.Show();
        }

        /// <summary>
        /// 刪除Part
        /// </summary>
        /// <param name="dataview"></param>
        public static void RowDelete(ucNew dataview)
        {
            // The Id values of all selected rows are gathered into a dictionary that is used as a
            // set. Rows whose Id cell is null are skipped.
            int[] selectRows = dataview.GridView.GetSelectedRows();
            Dictionary<string, string> selectIds = new Dictionary<string, string>();
            foreach (int rowHandle in selectRows)
            {
                DataRow row = dataview.GridView.GetDataRow(rowHandle);
                object obj = row["Id"];
                if (obj == null) continue;
                selectIds.Add(obj.ToString(), obj.ToString());
            }


            List<string> deleteList = new List<string>();
            List<string> matchAry = new List<string>();     //取得Link的Symbol Id
            if (selectIds.Count > 0)
            {
                //取得要刪除的Id與連結資料
                var li = DBCommand.GetLibraryInfosThatWantToBringByIds(selectIds.Keys.ToList(), Apps.Library, true, false, false, false, true);
                // A record is queued for deletion only when the lookup returned it and it was
                // selected. The ids of the records linked to it are collected so those records can
                // drop their links afterwards.
                foreach (string key in li.Keys)
                {
                    LibraryInfo info = li[key];
                    if (selectIds.ContainsKey(key))
                    {
                        deleteList.Add(key);
                        if (info.RelationData.MatchIds != null)
                            matchAry.AddRange(info.RelationData.MatchIds);
                    }
                }
            }


            // When none of the selected ids resolves to a stored record, a not-found message is
            // shown and nothing is deleted.
            if (deleteList.Count == 0)
                XtraMessageBox.Show((Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.RowNotFind));
            else
            {
                string deleteMessage = (Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.DeleteConfirm);
                // Answering No cancels the delete before anything is written.
                if (XtraMessageBox.Show(deleteMessage, string.Empty, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    return;

                // Any splash form that is still open is closed first, because a new progress form
                // is shown right after.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                string deleteLinkMessage = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Delete) + Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LinkedSymbol);
                // The progress form shows the delete-link caption while the link rows are removed
                // and the linked records are updated.
                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlUpdating), true, true);
                SplashScreenManager.Default.SetWaitFormDescription(deleteLinkMessage);

                //刪除link table
                bool result = DBCommand.DeleteLibraryToSymbolLinkIds(deleteList);
                // If removing the link rows fails, the method stops here, before any linked
                // record, cavity or pin is touched.
                if (!result) return;


                //更新link的資料
                if (matchAry.Count > 0)
                {
                    //取其link資料
                    Dictionary<string, LibraryInfo> matchData = DBCommand.GetLibraryInfosByIds(matchAry, Apps.Library);
                    if (matchData.Count > 0)
                    {
                        //移除被刪除的諜對應資料
                        int rev = 0;
                        // Each linked record gets its revision raised by one when Rev is an
                        // integer; for example, "3" becomes "4", and non-numeric text stays as it
                        // is. The deleted ids are removed from its match list. Records without
                        // relation data or a match list are skipped in this loop, but they are
                        // still passed to UpdateDatas below.
                        foreach (KeyValuePair<string, LibraryInfo> pair in matchData)
                        {
                            LibraryInfo info = pair.Value;
                            if (info == null) continue;
                            if (info.RelationData == null) continue;
                            if (info.RelationData.MatchIds == null) continue;

                            bool result2 = int.TryParse(info.LibBase.Rev, out rev);
                            if (result2)
                            {
                                info.LibBase.Rev = (rev + 1).ToString();
                            }
                            info.RelationData.RmvMatchIds(deleteList);
                        }

                        // When the save fails, the method stops with a message. By this point the
                        // link rows are already deleted, and the progress form below is not shown.
                        bool upTResult = UpdateDatas(matchData.Values.ToList());
                        if (!upTResult)
                        {
                            XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FormatUpdateFail));
                            return;
                        }
                    }
                }

                //刪除Cavity與Pin
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                // The remaining deletion of the queued parts runs inside FrmProgressbar's modal
                // dialog. The success message and a fresh search of the grid follow only when the
                // dialog reports Complete.
                FrmProgressbar frm = new FrmProgressbar(deleteList);
                frm.ShowDialog();
                if (frm.Complete)
                {
                    XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DeleteSuccesful));
                    dataview.SearchData();
                }
            }
        }

        /// <summary>
        /// 替換Part的資料
        /// </summary>
        /// <param name="dataview"></param>
        public static void DataReplacement(ucNew dataview)
        {
            // Works on the focused row only. The method returns silently when the grid or its view
            // is missing, when there is no valid focused row, or when the row has no Id.
            GridControl gridCtrl = dataview.GridCtrl;
            GridView gridView = dataview.GridView;
            if (gridCtrl == null)
                return;
            if (gridView == null)
                return;

            if (!gridView.IsValidRowHandle(gridView.FocusedRowHandle))
                return;

            object idObj = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (idObj == null) return;

            string type = dataview.Type;
            ui_PartRevisionSelect view = new ui_PartRevisionSelect();
            view.App = dataview.App;
            view.RowHandle = gridView.FocusedRowHandle;
            view.SelectId = idObj.ToString();
            view.Type = type;
            // When SetLibraryData fails, the dialog is not shown and an unable-to-replace message
            // tagged as linked appears instead.
            if (!view.SetLibraryData())
            {
                string msg = "[" + Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Linked) + "] " + Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.UnableReplacement);
                XtraMessageBox.Show(msg);
            }
            else
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    // The map is seeded with the chosen revision's key, built the same way as the
                    // row keys below. If a grid row has the same key, the replacement counts as a duplicate.
                    var idMap = new Dictionary<string, string>();
                    // Wire and Cable parts are keyed by part number alone. Other types are keyed
                    // by serial number and part number; for example, SerialNo "S1" and PARTNo "P9"
                    // give "S1 / P9". Because + binds tighter than ?:, the whole concatenation
                    // belongs to the second branch.
                    idMap.Add((type == "Wire" || type == "Cable") ? view.SelectedLi.LibBase.PARTNo : view.SelectedLi.LibBase.SerialNo + " / " + view.SelectedLi.LibBase.PARTNo, view.SelectedLi.LibBase.Id);

                    string idcompose = string.Empty;
                    bool isDuplicate = false;
                    DataTable tabledata = gridCtrl.DataSource as DataTable;
                    // Every grid row is keyed the same way, the focused row included. Any key seen
                    // twice flags a duplicate, whether the repeat is between two grid rows or
                    // between a row and the chosen revision.
                    foreach (DataRow row in tabledata.Rows)
                    {
                        object obj = row["Id"];
                        if (obj == null) continue;

                        string oldId = obj.ToString();
                        if (type == "Wire" || type == "Cable")
                        {
                            idcompose = row[CommonCol.PartNo].ToString();
                        }
                        else
                        {
                            idcompose = row[CommonCol.SerialNo].ToString() + " / " + row[CommonCol.PartNo].ToString();
                        }

                        if (!idMap.ContainsKey(idcompose))
                        {
                            idMap.Add(idcompose, oldId);
                        }
                        else
                        {
                            isDuplicate = true;
                        }
                    }

                    if (isDuplicate)
                    {
                        XtraMessageBox.Show("Number " + (Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.CannotDuplicate));
                        view.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                        LibraryInfo replacementData = view.SelectedLi;
                        int rev = 0;
                        // The new revision is one above the focused row's Rev; for example, "4"
                        // gives "5". When that cell is not an integer, rev stays 0 and the
                        // revision becomes "1".
                        bool result3 = int.TryParse(row[CommonCol.Rev].ToString(), out rev);
                        replacementData.LibBase.Rev = (rev + 1).ToString();

                        //LibraryBasis
                        LibraryBasis lb = replacementData.LibBase;
                        //PhysicalData
                        PhysicalData pd = replacementData.PhysicalData;
                        //ElectricalData
                        ElectricalData ed = replacementData.ElectricalData;
                        //ETCData
                        ETCData etc = replacementData.EtcData;
                        //RelationData
                        RelationData re = replacementData.RelationData;
                        //CavityData
                        List<CavityData> cavityD = replacementData.CavityDatas;
                        //PinData
                        List<PinData> pinD = replacementData.PinDatas;

                        // All parts of the chosen record are written in one call. The grid row is
                        // overwritten only after this call succeeds, so a failed write leaves the
                        // view unchanged.
                        bool isSucceed = DBCommand.UpdateBaseData(lb, pd, ed, etc, re, cavityD, pinD);
                        if (!isSucceed)
                        {
                            XtraMessageBox.Show((Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.FormatUpdateFail));
                        }
                        else
                        {
                            //Update Data to Dataview.
                            LibrarySetter.SetDataRow(replacementData, row);
                            // SetDataRow copies the record into the DataRow, and SetData then
                            // refreshes the view for the focused row.
                            dataview.SetData(gridView.FocusedRowHandle);
                            XtraMessageBox.Show((Localization.LocalizerUtil.GetMenuLocalizer()).GetCaption(MenuStrings.UpdateSuccessful));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 複製Part
        /// </summary>
        /// <param name="dataview"></param>
        /// <param name="copyId"></param>
        /// <param name="isPaste">True:Copy to all,false:use its image</param>
        public static void RowPaste(ucNew dataview, string copyId, bool isPaste = true)
        {
            // A part type must be chosen in the type box before anything is loaded.
            if (string.IsNullOrEmpty(dataview.cb_Type.Text))
            {
                XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NoTypeMsg));
                return;
            }
            // The source record is loaded in full for the view's type. When it is not found, the
            // method does nothing.
            LibraryInfo copyToData = CircuitDesignPresentor.Helper.Library.DBCommand.GetAllDataById(copyId, dataview.Type);
            if (copyToData == null)
                return;

            LibraryInfo data = null;
            // With isPaste, the record is built by the two-argument constructor and is later
            // marked new with CopyId pointing at the source. Otherwise it is built by the
            // one-argument constructor and given the image ids stored for the source.
            if (isPaste)
            {
                data = new LibraryInfo(copyToData, isPaste);
            }
            else
            {
                List<string> Imageids = CircuitDesignPresentor.Helper.Library.DBCommand.GetImageIds(copyId);
                data = new LibraryInfo(copyToData);
                data.Shape.ImageIds = Imageids;
            }
            // The manager is created on first use and kept on dataview.App. This is why the CopyId
            // stored below is the one RowUpdate's new mode reads later.
            if (dataview.App.LibraryManager == null)
                dataview.App.LibraryManager = new LibraryManager();
            dataview.App.LibraryManager.Data = data;
            if (isPaste)
            {
                dataview.App.LibraryManager.Data.CopyId = copyId;
                dataview.App.LibraryManager.Data.IsNew = true;
            }

            // The type check runs after the record is stored in the manager. On a type mismatch,
            // the manager therefore still holds the pasted record when the method returns.
            if (dataview.Type != dataview.App.LibraryManager.Data.LibBase.Type)
            {
                XtraMessageBox.Show(dataview.App.Localizer.GetCaption(MenuStrings.DifferentPartType));
                return;
            }

            dataview.App.LibraryManager.Gui.Dataview = dataview;

            // When a FrmPart is already open, no second one is created, but the manager data set
            // above has still been replaced.
            FrmPart frm = dataview.GetForm("FrmPart") as FrmPart;
            if (frm != null)
                return;
            FrmPart part = new FrmPart(dataview.App);
            Control fr = dataview.TopLevelControl;
            if (fr != null)
            {
                // The form is centred on the top-level control: x and y are the host's centre, x2
                // is half the part form's width, and y2 is minus half its height. For a host at
                // Left 100, Right 900, Top 50 and Bottom 650, with a 400 by 300 form, the centre
                // is (500, 350) and the location becomes (300, 200).
                int x = fr.Left + (fr.Right - fr.Left) / 2;
                int y = fr.Top - (fr.Top - fr.Bottom) / 2;
                Point p = new Point(x, y);
                int x2 = (part.Right - part.Left) / 2;
                int y2 = (part.Top - part.Bottom) / 2;
                part.Location = new Point(x - x2, y + y2);
            }
            part.Show(fr);
        }

        /// <summary>
        /// 更新Part
        /// </summary>
        /// <param name="dataview"></param>
        /// <param name="isNew">True:新建/false:更新</param>
        public static void RowUpdate(ucNew dataview, bool isNew)
        {
            // Opens the part form in one of two modes. With isNew false it uses the focused row's
            // stored record; with isNew true it uses a fresh record of the type in the type box.
            // Without a chosen type, only a message is shown.
            if (string.IsNullOrEmpty(dataview.cb_Type.Text))
            {
                XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NoTypeMsg));
            }
            else
            {
                LibraryInfo data = null;
                if (!isNew)
                {
                    // Edit mode reads the focused row, and a null Id cell ends the method before
                    // anything changes.
                    DataRow row = dataview.GridView.GetDataRow(dataview.GridView.FocusedRowHandle);
                    object obj = row["Id"];
                    if (obj == null) return;

                    data = CircuitDesignPresentor.Helper.Library.DBCommand.GetAllDataById(obj.ToString(), dataview.Type);
                }
                else
                {
                    string type = dataview.cb_Type.Text;
                    // New mode reads CopyId from the current LibraryManager when one exists, as
                    // RowPaste leaves it. Without a manager or data, no CopyId is used.
                    string CopyId = (dataview.App.LibraryManager != null && dataview.App.LibraryManager.Data != null) ? dataview.App.LibraryManager.Data.CopyId : null;
                    // SetId and SetType are called on the new record, with the type taken from the
                    // type box text. The check below compares that type with dataview.Type.
                    data = new LibraryInfo(CopyId);
                    data.SetId();
                    data.SetType(type);
                }

                // IsNew records which mode the record was opened in.
                data.IsNew = isNew;

                // Unlike in RowPaste, the type check here runs before the manager is touched, so a
                // mismatch leaves the manager's data unchanged.
                if (dataview.Type != data.LibBase.Type)
                {
                    XtraMessageBox.Show(dataview.App.Localizer.GetCaption(MenuStrings.DifferentPartType));
                    return;
                }

                if (dataview.App.LibraryManager == null)
                    dataview.App.LibraryManager = new LibraryManager();
                dataview.App.LibraryManager.Data = data;
                dataview.App.LibraryManager.Gui.Dataview = dataview;

                // The same single-window rule and centring apply as in RowPaste.
                FrmPart frm = dataview.GetForm("FrmPart") as FrmPart;
                if (frm != null)
                    return;
                FrmPart part = new FrmPart(dataview.App);
                Control fr = dataview.TopLevelControl;
                if (fr != null)
                {
                    int x = fr.Left + (fr.Right - fr.Left) / 2;
                    int y = fr.Top - (fr.Top - fr.Bottom) / 2;
                    Point p = new Point(x, y);
                    int x2 = (part.Right - part.Left) / 2;
                    int y2 = (part.Top - part.Bottom) / 2;
                    part.Location = new Point(x - x2, y + y2);
                }
                part.Show(fr);
            }

        }

        /// <summary>
        /// 更新資料庫
        /// </summary>
        /// <param name="uptLis"></param>
        /// <returns></returns>
        public static bool UpdateDatas(List<LibraryInfo> uptLis)
        {
            // Records are gathered into seven parallel lists, one per part of LibraryInfo. The
            // lists are sent to DBCommand.UpdataBaseDatas in batches of 100 records; for example,
            // 250 records go out as 100, 100 and a final 50.
            List<LibraryBasis> liteDataAry = new List<LibraryBasis>();					//寬料庫用料
            List<ETCData> etcAry = new List<ETCData>();					//計算公式資料
            List<PhysicalData> phyDataAry = new List<PhysicalData>();					//物理屬性用料
            List<ElectricalData> electDataAry = new List<ElectricalData>();
            List<RelationData> relationDataAry = new List<RelationData>();
            List<PinData> pinMapAry = new List<PinData>();
            List<CavityData> cavityMapAry = new List<CavityData>();	

            int updateColumn = 0;
            bool result = false;
            foreach (LibraryInfo info in uptLis)
            {
                if (info == null) continue;
                // Each record is validated before it is queued. One invalid record makes the
                // method return false at once, and batches sent before it are not rolled back
                // here.
                if (!DBCommand.ValidDataBeforeSaving(info)) return false;
                if (info.LibBase != null)
                    liteDataAry.Add(info.LibBase);
                if (info.EtcData != null)
                    etcAry.Add(info.EtcData);
                if (info.ElectricalData != null)
                    electDataAry.Add(info.ElectricalData);
                if (info.PhysicalData != null)
                    phyDataAry.Add(info.PhysicalData);
                if (info.RelationData != null)
                    relationDataAry.Add(info.RelationData);
                // Only cavities and pins whose ids are listed in the record's RelationData are
                // saved. A record that carries cavity or pin data therefore needs RelationData
                // with the matching id lists.
                if (info.CavityDatas != null)
                {
                    foreach (CavityData item in info.CavityDatas)
                    {
                        if (!info.RelationData.CavityIds.Contains(item.Id)) continue;
                        cavityMapAry.Add(item);
                    }
                }
                if (info.PinDatas != null)
                {
                    foreach (PinData item in info.PinDatas)
                    {
                        if (!info.RelationData.PinIds.Contains(item.Id)) continue;
                        pinMapAry.Add(item);
                    }
                }
                // updateColumn counts the records queued since the last batch, not counting null
                // entries.
                updateColumn += 1;
                if (updateColumn == 100)
                {
                    if (liteDataAry.Count == 0) return true;
                    result = DBCommand.UpdataBaseDatas(liteDataAry, etcAry, phyDataAry, electDataAry, relationDataAry, cavityMapAry, pinMapAry);

                    if (!result)
                    {
                        // A failed batch is sent once more. If that also fails, the method
                        // returns false; otherwise the loop goes on with the next batch.
                        result = DBCommand.UpdataBaseDatas(liteDataAry, etcAry, phyDataAry, electDataAry, relationDataAry, cavityMapAry, pinMapAry);
                        if (!result) return false;
                    }
                    // After a successful batch, the counter is reset and every list is replaced,
                    // so the next batch starts empty.
                    updateColumn = 0;
                    liteDataAry = new List<LibraryBasis>();
                    etcAry = new List<ETCData>();
                    phyDataAry = new List<PhysicalData>();
                    electDataAry = new List<ElectricalData>();
                    relationDataAry = new List<RelationData>();
                    cavityMapAry = new List<CavityData>();
                    pinMapAry = new List<PinData>();
                }
            }
            // The final partial batch is sent without a retry. When no queued record has a
            // LibraryBasis, which includes an empty input list, nothing is sent and true is
            // returned.
            if (liteDataAry.Count == 0)
                return true;
            result = DBCommand.UpdataBaseDatas(liteDataAry, etcAry, phyDataAry, electDataAry, relationDataAry, cavityMapAry, pinMapAry);
            return result;

        }

        /// <summary>
        /// 輸出成Excel
        /// </summary>
        /// <param name="dataview"></param>
        public static bool ExcelExport(ucNew dataview)
        {
            RefreshAuthority(dataview.App.AuthMgr);
            if (!CheckAuthority(dataview.App.AuthMgr)) return false;
            // The dialog is shown only after permissions are refreshed and the edit permission is
            // confirmed. The result is true only when the user also confirms the save dialog.
            SaveFileDialog exceldlg = new SaveFileDialog()
            {
                Filter = "Excel Files|*.xls;*.xlsx;*",
                Title = "Please select folder to save."
            };
            if (exceldlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 取得Cavity Data
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        public static Dictionary<string, CavityData> GetCavityData(TreeList tree)
        {
            // Returns null when the tree or its data source is missing, or when the source is not
            // a BindingList<PropertyData>. Otherwise it returns a map from cavity id to cavity,
            // which is empty for an empty list.
            if (tree == null) return null;
            if (tree.DataSource == null) return null;

            Dictionary<string, CavityData> cavityMap = new Dictionary<string, CavityData>();
            BindingList<PropertyData> property = tree.DataSource as BindingList<PropertyData>;
            if (property == null) return null;

            string mainId;
            foreach (PropertyData data in property)
            {
                // mainId is the first row's ID with the "PhysicalData@" prefix removed, and it
                // becomes each cavity's ParentId.
                mainId = property.First().ID.Replace("PhysicalData@", "");
                // A row whose ParentID contains "CavityData@" is a cavity. Its key is its own ID
                // without the "CavityData@" prefix, and its value is the cavity number, with null
                // or empty read as 0. A non-integer value makes Convert.ToInt32 throw, and a
                // repeated id makes Add throw.
                if (data.ParentID.Contains("CavityData@"))
                {
                    string id = data.ID.Replace("CavityData@", "");
                    if (data.Value == null) data.Value = 0;
                    else if (data.Value.ToString() == string.Empty) data.Value = 0;
                    cavityMap.Add(id, new CavityData()
                        {
                            Id = id,
                            CavityNo = Convert.ToInt32(data.Value), 
                            ParentId = mainId 
                        });
                }

                // A SealType row is attached only when its ParentID equals the key of a cavity
                // already in the map, so cavity rows must come before their seal rows.
                if (data.Properties == PropertyCavity.SealType)
                {
                    if (cavityMap.ContainsKey(data.ParentID))
                    {
                        if (data.Value == null) data.Value = string.Empty;
                        if (data.Properties == PropertyCavity.SealType) cavityMap[data.ParentID].SealType = data.Value.ToString();
                    }
                }
            }
            return cavityMap;
        }

        /// <summary>
        /// 取得tree view的資料
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="dataMap"></param>
        /// <param name="type"></param>
        public static void GetTreeData(TreeList tree, LibraryInfo dataMap, string type)
        {
            // Fills the given record in place from the tree's flat property list. Nothing changes
            // when the tree, its data source or the record is null. A source that is not a
            // BindingList<PropertyData> only has the child id list cleared.
            if (tree == null) return;
            if (tree.DataSource == null) return;
            if (dataMap == null) return;

            Dictionary<string, CavityData> cavityMap = new Dictionary<string, CavityData>();
            Dictionary<string, PinData> pinMap = new Dictionary<string, PinData>();

            LibraryInfo mdata = dataMap;
            // Child ids are cleared first, so the list ends up holding only the SubPart rows read
            // below.
            mdata.RelationData.ChildId.Clear();

            BindingList<PropertyData> property = tree.DataSource as BindingList<PropertyData>;
            if (property != null)
            {
                // First() throws on an empty list. mainId is the first row's ID without its
                // "PhysicalData@" prefix.
                string mainId = property.First().ID.Replace("PhysicalData@", "");
                foreach (PropertyData data in property)
                {
                    // These ids and types are reassigned with the same values on every row. The
                    // ETC type must be set before SetEtcDataFromTree runs, because that method
                    // reads it.
                    mdata.LibBase.Id = mainId;
                    mdata.LibBase.Type = type;
                    mdata.PhysicalData.Id = mainId;
                    mdata.PhysicalData.Type = type;
                    mdata.ElectricalData.Id = mainId;
                    mdata.ElectricalData.Type = type;
                    mdata.EtcData.Id = mainId;
                    mdata.EtcData.Type = type;
                    mdata.RelationData.Id = mainId;

                    // Every row is offered to all three setters, and each setter changes a field
                    // only when the row's ID matches one of its exact names.
                    SetPhysicalDataFromTree(data, mdata.PhysicalData);
                    SetElectricalDataFromTree(data, mdata.ElectricalData);
                    SetEtcDataFromTree(data, mdata.EtcData);

                    // Cavity rows are read as in GetCavityData: the number defaults to 0, a
                    // non-integer throws, and a repeated id makes Add throw.
                    if (data.ParentID.Contains("CavityData@"))
                    {
                        string id = data.ID.Replace("CavityData@", "");
                        if (data.Value == null) data.Value = 0;
                        else if (data.Value.ToString() == string.Empty) data.Value = 0;
                        cavityMap.Add(id, new CavityData(){Id = id,CavityNo = Convert.ToInt32(data.Value), ParentId = mainId });
                    }

                    // A CavityChild ID has up to four '/'-separated parts: cavity number, pin,
                    // count and attach key. For example, "3/7/2/A" adds pin "7" with count 2 under
                    // attach key "A" to every cavity already in the map whose number is 3. A
                    // missing count stays -1, a missing attach key stays empty, and a non-numeric
                    // count throws.
                    if (data.ParentID.Contains("CavityChild"))
                    {
                        var names = data.ID.Split('/');
                        string cavityNo = string.Empty;
                        string pinNo = string.Empty;
                        string attachNo = string.Empty;
                        int count = -1;
                        if (names.IsValidIndex(0))
                        {
                            cavityNo = names[0];
                        }
                        if (names.IsValidIndex(1))
                        {
                            pinNo = names[1];
                        }
                        if (names.IsValidIndex(2))
                        {
                            string countString = names[2];
                            count = Convert.ToInt32(countString);
                        }
                        if (names.IsValidIndex(3))
                        {
                            attachNo = names[3];
                        }

                        foreach (var item in cavityMap.Values)
                        {
                            if (cavityNo != item.CavityNo.ToString()) continue;

                            if (!item.AttachMap.ContainsKey(attachNo))
                            {
                                item.AttachMap.Add(attachNo, new List<Pair<string, int>>());
                            }
                            item.AttachMap[attachNo].Add(new Pair<string, int>() { FirstItem = pinNo, SecondItem = count });
                        }
                    }
                    
                    if (data.Properties == PropertyCavity.AllowHighDiameter || data.Properties == PropertyCavity.AllowLowDiameter)
                    {
                        if (cavityMap.ContainsKey(data.ParentID))
                        {
                            if (data.Value == null) data.Value = 0d;
                            else if (data.Value.ToString() == string.Empty) data.Value = 0d;
                            if (data.Properties == PropertyCavity.AllowHighDiameter) cavityMap[data.ParentID].AllowHighDiameter = Convert.ToDouble(data.Value);
                            else if (data.Properties == PropertyCavity.AllowLowDiameter) cavityMap[data.ParentID].AllowLowDiameter = Convert.ToDouble(data.Value);
                        }
                    }

                    if (data.Properties == PropertyCavity.SealType || data.Properties == PropertyCavity.Plate)
                    {
                        if (cavityMap.ContainsKey(data.ParentID))
                        {
                            if (data.Value == null) data.Value = string.Empty;
                            if (data.Properties == PropertyCavity.SealType) cavityMap[data.ParentID].SealType = data.Value.ToString();
                            else if (data.Properties == PropertyCavity.Plate) cavityMap[data.ParentID].Plate = data.Value.ToString();
                        }
                    }
                    else if (data.Properties == PropertyCavity.ConnectionCavity)
                    {
                        // Connection lists drop all spaces, split on commas and skip empty pieces.
                        // For example, " C1, ,C2" becomes "C1,,C2" and adds C1 and C2, appended to
                        // whatever the cavity already holds.
                        if (cavityMap.ContainsKey(data.ParentID))
                        {
                            if (data.Value == null) data.Value = string.Empty;
                            string txt = data.Value.ToString().Replace(" ", "");
                            string[] ary = txt.Split(',');
                            foreach (string str in ary)
                            {
                                string str2 = str;
                                if (str2 != string.Empty)
                                    cavityMap[data.ParentID].ConnectionCavity.Add(str2);
                            }
                        }
                    }

                    //子料號
                    //PartNO值
                    //如果有輸入值，則為一個子料號
                    if (data.ParentID.Contains("SubPart"))
                    {
                        // The ID of each SubPartNo row becomes a child id of the record, unless
                        // the ID is empty.
                        if (data.Properties == PropertyEtc.SubPartNo)
                        {
                            string pId = data.ID;
                            if (!string.IsNullOrEmpty(pId))
                            {
                                mdata.RelationData.ChildId.Add(pId);
                            }
                            dataMap.RelationData = mdata.RelationData;
                        }
                    }

                    if (data.Properties == PropertyPin.PinName)
                    {
                        if (data.Value == null) data.Value = string.Empty;
                        // A PinName row hangs under its pin (ParentID is the pin's Id). A pin is
                        // created on the first PinName row for its id. Later rows with the same id
                        // do not replace its name.
                        if (!pinMap.ContainsKey(data.ParentID))
                            pinMap.Add(data.ParentID, new PinData() { Id = data.ParentID, PinName = data.Value.ToString() });
                        pinMap[data.ParentID].ParentId = mainId;
                    }
                    // Connection pins are parsed in the same way as connection cavities. They
                    // reach a pin only when an earlier PinName row has created it.
                    if (data.Properties == PropertyPin.ConnectionPin && pinMap.ContainsKey(data.ParentID))
                    {
                        if (data.Value == null) data.Value = string.Empty;
                        string txt = data.Value.ToString().Replace(" ", "");
                        string[] ary = txt.Split(',');
                        foreach (string str in ary)
                        {
                            string str2 = str;
                            if (str2 != string.Empty)
                                pinMap[data.ParentID].ConnectionPin.Add(str2);
                        }
                    }

                }
                // Cavity and pin data are replaced only when at least one was read. Otherwise the
                // record keeps its previous cavity and pin lists and id lists.
                if (cavityMap.Count != 0)
                {
                    //設定id
                    dataMap.RelationData.CavityIds = cavityMap.Keys.ToList();
                    dataMap.CavityDatas = cavityMap.Values.ToList();
                }
                if (pinMap.Count != 0)
                {
                    //設定id
                    dataMap.RelationData.PinIds = pinMap.Keys.ToList();
                    dataMap.PinDatas = pinMap.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Maps one tree row onto a PhysicalData field by exact ID, and an unmatched ID changes
        /// nothing. Numeric values that are null or fail to convert become 0. The unit is stored as
        /// text, with null becoming empty.
        /// </summary>
        private static void SetPhysicalDataFromTree(PropertyData data, PhysicalData phyData)
        {
            if (phyData == null) return;

            if (data.ID == "PhysicalSize") phyData.Size = GetNumericValue<double>(data);
            if (data.ID == "PhysicalWeight") phyData.Weight = GetNumericValue<double>(data);
            if (data.ID == "PhysicalInsertionForce") phyData.InsertionForce = GetNumericValue<double>(data);
            if (data.ID == "PhysicalInsertionSound") phyData.InsertionSound = GetNumericValue<double>(data);
            if (data.ID == "PhysicalLowTempRange") phyData.LowTempRange = GetNumericValue<double>(data);
            if (data.ID == "PhysicalHighTempRange") phyData.HighTempRange = GetNumericValue<double>(data);
            if (data.ID == "PhysicalLowHumidityRange") phyData.LowHumidityRange = GetNumericValue<double>(data);
            if (data.ID == "PhysicalHighHumidityRange") phyData.HighHumidityRange = GetNumericValue<double>(data);
            if (data.ID == "PhysicalWaterProofCapability") phyData.WaterProofCapability = GetNumericValue<double>(data);
            if (data.ID == "PhysicalThickness") phyData.Thickness = GetNumericValue<double>(data);
            if (data.ID == "PhysicalWidth") phyData.Width = GetNumericValue<double>(data);
            if (data.ID == "PhysicalHeight") phyData.Height = GetNumericValue<double>(data);
            if (data.ID == "PhysicalDepth") phyData.Depth = GetNumericValue<double>(data);
            if (data.ID == "PhysicalStrip") phyData.Strip = GetNumericValue<double>(data);
            if (data.ID == "PhysicalSQ_L") phyData.SQ_L = GetNumericValue<double>(data);
            if (data.ID == "PhysicalSQ_H") phyData.SQ_H = GetNumericValue<double>(data);
            if (data.ID == "PhysicalJCSA") phyData.JCSA = GetNumericValue<double>(data);
            if (data.ID == "PhysicalOutsideDiameter") phyData.OutsideDiameter = GetNumericValue<double>(data);
            if (data.ID == "PhysicalSpecificWeight") phyData.SpecificWeight = GetNumericValue<double>(data);
            if (data.ID == "PhysicalDiameter") phyData.Diameter = GetNumericValue<double>(data);
            if (data.ID == "PhysicalMaxDiameter") phyData.MaxDiameter = GetNumericValue<double>(data);
            if (data.ID == "PhysicalInsulatedThickness") phyData.InsulatedThickness = GetNumericValue<double>(data);
            if (data.ID == "PhysicalStandardLength") phyData.StandardLength = GetNumericValue<double>(data);
            if (data.ID == "PhysicalMinOutSideDiameter") phyData.MinOutSideDiameter = GetNumericValue<double>(data);
            if (data.ID == "PhysicalMaxOutSideDiameter") phyData.MaxOutSideDiameter = GetNumericValue<double>(data);
            if (data.ID == "PhysicalMinCSA") phyData.MinCSA = GetNumericValue<double>(data);
            if (data.ID == "PhysicalMaxCSA") phyData.MaxCSA = GetNumericValue<double>(data);
            if (data.ID == "PhysicalUnit")
            {
                phyData.Unit = data.Value == null ? string.Empty : data.Value.ToString();
            }
        }

        /// <summary>
        /// Follows the same pattern for electrical values. Watt is read as a string, so a null
        /// value gives null rather than 0.
        /// </summary>
        private static void SetElectricalDataFromTree(PropertyData data, ElectricalData elecData)
        {
            if (elecData == null) return;

            if (data.ID == "ElectricalCurrentRating") elecData.CurrentRating = GetNumericValue<double>(data);
            if (data.ID == "ElectricalContactResistance") elecData.ContactResisTance = GetNumericValue<double>(data);
            if (data.ID == "ElectricalInsulationResistance") elecData.InsulationResistance = GetNumericValue<double>(data);
            if (data.ID == "ElectricalDieletricStriength") elecData.DieletricStriength = GetNumericValue<double>(data);
            if (data.ID == "ElectricalRatedVoltage") elecData.RatedVoltage = GetNumericValue<double>(data);
            if (data.ID == "ElectricalVoltageDrop") elecData.VoltageDrop = GetNumericValue<double>(data);
            if (data.ID == "ElectricalConductorResistance") elecData.ConductorResistance = GetNumericValue<double>(data);
            if (data.ID == "ElectricalAllowableCurrent") elecData.AllowableCurrent = GetNumericValue<double>(data);
            if (data.ID == "ElectricalWatt")
                elecData.Watt = GetNumericValue<string>(data); 
        }

        /// <summary>
        /// ETC fields other than WaterProof are stored as text, with null becoming empty.
        /// </summary>
        private static void SetEtcDataFromTree(PropertyData data, ETCData etcData)
        {
            if (etcData == null) return;

            if (data.ID == "ETCWaterProof")
            {
                // Convert.ToBoolean gives false for null and parses "True" or "False" text. Any
                // value it cannot convert is caught and stored as false.
                try
                {
                    etcData.WaterProof = Convert.ToBoolean(data.Value);
                }
                catch (Exception ex)
                {
                    etcData.WaterProof = false;
                    string str = ex.Message;
                }

            }
            if (data.ID == "ETCColor")
            {
                // Wire records do not take their colour from the tree, so a wire keeps the colour
                // it already had.
                if (etcData.Type != "Wire")
                {
                    etcData.Color = data.Value == null ? string.Empty : data.Value.ToString();
                }
            }
            if (data.ID == "ETCPlate")
            {
                etcData.Plate = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCMaterial")
            {
                etcData.Material = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCMaterialCode")
            {
                etcData.MaterialCode = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCSealType")
            {
                etcData.SealType = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCAbbreviation")
            {
                etcData.Abbreviation = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCSubWireNumber")
            {
                etcData.SubWireNumber = data.Value == null ? string.Empty : data.Value.ToString();
            }
            if (data.ID == "ETCWireNum")
            {
                etcData.WireNum = data.Value == null ? string.Empty : data.Value.ToString();
            }

        }

        /// <summary>
        /// Shows a value typed in the part or wire form of the data view (ucPartObj, ucWireObj) in the
        /// view's property tree: the row whose property caption is the given one gets the value.
        /// </summary>
        public static void SetTreeData(Gui.Library.UC.ucDataView view, string caption, string value)
        {
            // Every row whose property caption matches gets the value, and the tree is then
            // refreshed so the change shows.
            if (view == null || view.detailTree == null) return;
            BindingList<PropertyData> property = view.detailTree.DataSource as BindingList<PropertyData>;
            if (property == null) return;
            foreach (PropertyData data in property)
                if (data.Properties == caption) data.Value = value;
            view.detailTree.RefreshDataSource();
        }

        /// <summary>
        /// Stores the edited part of the data view's page being left (ucDataView's tab switch, answered
        /// Yes) as UpdateDatas stores parts, and shows it in that page's grid row; false when it isn't stored.
        /// </summary>
        public static bool SavePrevData(Gui.Library.UC.ucDataView view, Gui.Library.UC.ucDataGrid dg)
        {
            // Returns false without saving when there is no grid or no edited record. A failed
            // save shows a message and returns false before the view is touched.
            if (dg == null || dg.NewLibrary == null) return false;
            if (!UpdateDatas(new List<LibraryInfo> { dg.NewLibrary }))
            {
                XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FormatUpdateFail));
                return false;
            }
            view.RefreshData(dg.RowHandle, dg.NewLibrary);
            // After the save, the original and edited record references point to the same object.
            dg.OrgLibrary = dg.NewLibrary;
            return true;
        }

        /// <summary>
        /// Converts a row's value to T with Convert.ChangeType, which parses text with the current
        /// culture, and any failure returns default(T). For double, "12.5" gives 12.5, while null
        /// or "abc" gives 0. For string, null gives null.
        /// </summary>
        private static T GetNumericValue<T>(PropertyData data)
        {
            T t1;
            t1 = default(T);
            try
            {
                return (T)Convert.ChangeType(data.Value, typeof(T));
            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }
            finally
            {
            }
            return t1;
        }
    }
}
