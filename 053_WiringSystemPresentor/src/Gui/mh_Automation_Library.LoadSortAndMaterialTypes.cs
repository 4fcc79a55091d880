/*
 * Loads man-hour reference lists from the man-hour database into the form's list fields, sorting
 * the place and equipment lists with the comparers declared here. It also edits grid formula cells
 * through a popup dialog and re-fits the Fomula column after each edit. It moves part material
 * types to and from Excel. Download exports every EtcPart's internal number and material type
 * through a hidden grid. Upload reads the first sheet and writes each listed material type onto
 * the part with the same internal number. Both Excel actions open a wait form and close it only
 * after their work ends.
 */
#region References

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
// using WiringSystem.Presentor.MsgPilote2Mongo; (no file declares this namespace)
using Lemonade;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
// using WiringSystem.Model.Quotation; (no file declares this namespace)
// using Processor = WiringSystem.Model.Processor; (no file declares this type)

#endregion

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : DevExpress.XtraBars.Ribbon.RibbonForm

    {
        #region LoadList

        /// <summary>
        /// Fills each list field from the matching man-hour table. ToList builds a List so Sort,
        /// which IList lacks, can be applied. The station and user-level lists stay in database
        /// order; StSSorted and StASorted return sorted copies when needed.
        /// </summary>
        private void LoadManHourDB()
        {
            #region Crimp Info

            IList<MH_Place_Info_Crimp> mhcrimpinfoL = HarnessAppSettings.ManHourManagerDB.Items<MH_Place_Info_Crimp>();
            mh_Crimp_info_List = mhcrimpinfoL.ToList();
            // Orders by the Subsidiary|Name key, so subsidiary decides first, e.g. "S1|Z" sorts
            // before "S2|A".
            mh_Crimp_info_List.Sort(MhCrimpSortPlace);

            #endregion //Crimp Info

            #region Assy Info

            IList<MH_Place_Info_Assy> mhassyinfoL = HarnessAppSettings.ManHourManagerDB.Items<MH_Place_Info_Assy>();
            mh_Assy_info_List = mhassyinfoL.ToList();
            mh_Assy_info_List.Sort(MhAssySortPlace);

            #endregion

            #region Equip Crimp

            IList<MH_Equip_Crimp> mhequipcrimpL = HarnessAppSettings.ManHourManagerDB.Items<MH_Equip_Crimp>();
            mh_Equip_Crimp_List = mhequipcrimpL.ToList();
            mh_Equip_Crimp_List.Sort(MhCrimpSortEquip);

            #endregion

            #region Equip Assy

            IList<MH_Equip_Assy> mhequipassyL = HarnessAppSettings.ManHourManagerDB.Items<MH_Equip_Assy>();
            mh_Equip_Assy_List = mhequipassyL.ToList();

            mh_Equip_Assy_List.Sort(MhAssySortEquip);

            #endregion

            #region STSAll

            IList<MH_STInfo_Sub> stsL = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Sub>();
            mh_STinfo_Sub_List = stsL.ToList();


            #endregion

            #region STAAll

            IList<MH_STInfo_Assy> staL = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Assy>();
            mh_STinfo_Assy_List = staL.ToList();


            #endregion



            #region UserLevel

            IList<MH_UserLevel> ulL = HarnessAppSettings.ManHourManagerDB.Items<MH_UserLevel>();
            mh_STinfo_UserLevel_List = ulL.ToList();



            #endregion

        }

        /// <summary>
        /// Concatenation turns a null Subsidiary or Name into an empty string, so this compare does
        /// not fail on null fields.
        /// </summary>
        private int MhAssySortPlace(MH_Place_Info_Assy x, MH_Place_Info_Assy y)
        {
            var xs = x.Subsidiary + "|" + x.Name;
            var ys = y.Subsidiary + "|" + y.Name;
            return xs.CompareTo(ys);
        }

        private int MhCrimpSortPlace(MH_Place_Info_Crimp x, MH_Place_Info_Crimp y)
        {
            var xs = x.Subsidiary + "|" + x.Name;
            var ys = y.Subsidiary + "|" + y.Name;
            return xs.CompareTo(ys);
        }
        /// <summary>
        /// Equipment lists are ordered by IDNO using that field's own CompareTo.
        /// </summary>
        private int MhAssySortEquip(MH_Equip_Assy x, MH_Equip_Assy y)
        {
            return x.IDNO.CompareTo(y.IDNO);
        }

        private int MhCrimpSortEquip(MH_Equip_Crimp x, MH_Equip_Crimp y)
        {
            return x.IDNO.CompareTo(y.IDNO);
        }
        /// <summary>
        /// Sorts a new list, leaving the caller's list in its original order.
        /// </summary>
        private List<MH_STInfo_Sub> StSSorted(List<MH_STInfo_Sub> mSTinfoSub)
        {
            List<MH_STInfo_Sub> mst = mSTinfoSub.ToList();
            mst.Sort(Stssort);
            return mst;
        }
        /// <summary>
        /// Static because it uses only its two arguments.
        /// </summary>
        private static int Stssort(MH_STInfo_Sub x, MH_STInfo_Sub y)
        {
            var xs = x.IDNO;
            var ys = y.IDNO;
            return xs.CompareTo(ys);
        }

        private List<MH_STInfo_Assy> StASorted(List<MH_STInfo_Assy> mSTinfoAssy)
        {
            List<MH_STInfo_Assy> mst = mSTinfoAssy.ToList();
            mst.Sort(Stasort);
            return mst;
        }
        private static int Stasort(MH_STInfo_Assy x, MH_STInfo_Assy y)
        {
            var xs = x.IDNO;
            var ys = y.IDNO;
            return xs.CompareTo(ys);
        }

        #endregion

        /// <summary>
        /// Opens the formula editor beside the clicked cell editor, starting from its current text.
        /// Only an OK result writes fmlaStr back, so cancelling leaves the cell unchanged.
        /// </summary>
        private void repositoryItemFomulaTextEdit_Click(
            System.Object sender,
            System.EventArgs e)
        {
            DevExpress.XtraEditors.TextEdit _te = sender as DevExpress.XtraEditors.TextEdit;

            // The top-right corner of the editor is mapped to screen coordinates through the form,
            // and the dialog is placed there.
            var altpoint = new Point(_te.Right, _te.Top);
            Point screenpoint = this.PointToScreen(altpoint);

            Mh_FomulaInputForm _Mh_FomulaInputForm = new Mh_FomulaInputForm(_te.Text, screenpoint);
            _Mh_FomulaInputForm.ShowDialog();
            if (_Mh_FomulaInputForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                _te.EditValue = _Mh_FomulaInputForm.fmlaStr;
            }
        }

        /// <summary>
        /// Re-fits the Fomula column after any cell edit so a longer formula stays visible; it
        /// depends on a column with that exact name existing.
        /// </summary>
        private void gridViewST_Sub_CellValueChanged(
            System.Object sender,
            DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView _gridview = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            _gridview.Columns["Fomula"].BestFit();
        }

        private void gridViewST_Assy_CellValueChanged(
            System.Object sender,
            DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView _gridview = sender as DevExpress.XtraGrid.Views.Grid.GridView;
             _gridview.Columns["Fomula"].BestFit();
        }

        private void barButtonItem_MtDn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Cancelling the dialog returns before any wait form is shown.
            var sd = new SaveFileDialog { Filter = "Excel files (*.xls)|*.xlsx", FileName = "MattypeList.xlsx" };
            if (sd.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // Any wait form still open is closed first so only this one is displayed.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Mattype DownLoad");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            // Parts are ordered by internal number, so the sheet rows come out in that order.
            IOrderedEnumerable<EtcPart> lst =
                                        HarnessAppSettings.PartDB.Parts<EtcPart>()
                                       .OrderBy(etc => etc.InternalNumber);


            // This form is never shown; its grid is used only to write the Excel file.
            EmptyForm _emptyform = new EmptyForm();


            // Existing columns are cleared so the grid's columns come from the two DataTable
            // columns set as its source.
            _emptyform.gridView.Columns.Clear();

            DataTable dtresult = new DataTable();

            dtresult.Columns.Add("InternalNumber");
            dtresult.Columns.Add("MaterialType");

            foreach (EtcPart m in lst)
            {
                DataRow dr = dtresult.NewRow();
                dr["InternalNumber"] = m.InternalNumber;
                dr["MaterialType"] = m.MaterialType;
                dtresult.Rows.Add(dr);

            }
            

            _emptyform.gridControl.DataSource = dtresult;
            // Columns are best-fitted before export so the written sheet gets fitted widths.
            _emptyform.gridView.BestFitColumns();
            _emptyform.gridView.ExportToXlsx(sd.FileName);

            SplashScreenManager.CloseForm();

            DevExpress.XtraEditors.XtraMessageBox.Show("Mattype 엑셀저장 완료");
        }

        /// <summary>
        /// Reads a sheet of internal number and material type pairs and applies each pair to the
        /// stored EtcPart with that internal number.
        /// </summary>
        private void barButtonItem_MtUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            WiringSystem.Presentor.Tool.ExcelUtil _exceutil = new Tool.ExcelUtil();

            // An empty name means the user cancelled, so nothing is loaded.
            string fileName = _exceutil.ShowOpenExcelDialog("Select Excel File");
            if (string.IsNullOrEmpty(fileName)) return;

            WiringSystem.Presentor.Tool.ExcelTable[] excelTables
                                   = _exceutil.GetExcelTables(fileName);

            // A null result ends the action before the wait form opens.
            if (excelTables == null) return;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Mattype Upload");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            List<etcMap> lstMap = new List<etcMap>();


            // Only the first table is read; column 0 gives the internal number and column 1 gives
            // the material type.
            int noR = excelTables[0].Rows;
            for (int r = 0; r < noR; r++)
            {
                string[] record = excelTables[0].GetRecord(r);
                etcMap map = new etcMap
                                 {
                                     InternalNumber = record[0].ToString(),
                                     MaterialType = record[1].ToString()
                                 };
                lstMap.Add(map);

            }


            // All parts are fetched once, and each sheet row then scans this list for the first
            // exact internal-number match.
            IList<EtcPart> lstMhs = HarnessAppSettings.PartDB.Parts<EtcPart>();

            foreach (etcMap xcEtc in lstMap)
            {
                EtcPart etcPart = lstMhs
                    .FirstOrDefault(p => p.InternalNumber == xcEtc.InternalNumber);

                // Rows with no matching part are skipped. If two rows share an internal number,
                // the later row's type is the one left stored, because both update the same part
                // in turn.
                if (etcPart == null) continue;
                etcPart.MaterialType = xcEtc.MaterialType;
                // Each match is saved at once, so parts updated before a failure keep their new
                // type.
                HarnessAppSettings.PartDB.UpdatePart(etcPart);
            }




            SplashScreenManager.CloseForm();

            DevExpress.XtraEditors.XtraMessageBox.Show("Mattype 업데이트 완료");

        }

        /// <summary>
        /// When called with disposing true, the designer's components are released before the base
        /// form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
