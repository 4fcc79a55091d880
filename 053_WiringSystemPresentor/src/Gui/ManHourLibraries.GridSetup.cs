/*
 * Fills the form's DevExpress grids from in-memory lists: equipment (crimp and assembly), standard
 * times (sub and assembly), user skill levels, work-table and assembly place settings, and
 * per-place UPH values. Each setGrid* method first rebuilds a view's columns and captions and then
 * calls a setDataGrid* method. That method builds a DataTable whose columns copy the view's field
 * names, fills one row per item, binds the table to the grid control and best-fits the columns.
 * Most fill methods first replace their member list with a sorted copy from a *Sorted helper, so
 * the rows appear in that order. A right-click on a grid records that grid in CurrGridControl and
 * shows the shared context menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using GuiLabs.Undo;
using MongoDB.Driver;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Drawing.DirectX;
using WW.Cad.Drawing.GDI;
using WW.Cad.Drawing.Win;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Entities;
using WW.Drawing;
using WW.Math.Geometry;


namespace WiringSystem.Presentor.Gui
{  
    public partial class ManHourLibraries : RibbonForm
    {
        #region <<< Private Method  >>>
        
        /// <summary>
        /// Sets up both equipment grids. For each grid the view's columns are cleared and rebuilt
        /// before its fill method runs, because the fill method takes its DataTable columns from
        /// the view's current columns. The caption array is read by the same index as the
        /// field-name array, so it must be at least as long.
        /// </summary>
        private void setGridEquipInfo()
        {
            #region CRIMP
            // Clearing first means a repeated call rebuilds the nine columns instead of adding a
            // second set.
            gridViewEquipCrimp.Columns.Clear();
            string[] strFieldNameC = {"mId", "IDNO", "ProcID", "Category", "ProcName", "EquipName", "Size", "Space", "Price"};
            string[] strCaptC = {"mId", "IDNO", "공정ID", "공정", "항목", "설비명", "설비면적", "면적(㎡)", "설비단가"};
            var iCntC = strFieldNameC.Length;
            GridColumn[] gfColumnC = new GridColumn[iCntC];

            // Adds each field, gives it the caption at the same index, then applies the shared
            // column settings in setGridColumn.
            for (var i = 0; i < iCntC; i++)
            {
                gfColumnC[i] = gridViewEquipCrimp.Columns.AddField(strFieldNameC[i]);
                gfColumnC[i].Caption = strCaptC[i];
                setGridColumn(gfColumnC[i]);
            }
            // Must run after the loop: setDataGridEquipInfo_Crimp writes to the "Size", "Space",
            // "Price" and other named cells, and those cells exist only because these columns were
            // just added.
            setDataGridEquipInfo_Crimp();
            #endregion 

            #region Assy
            // Same steps as the crimp block, but on the assembly view. The field names are the
            // same; only some captions differ.
            gridViewEquipAssy.Columns.Clear();
            string[] strFieldNameA = {"mId", "IDNO", "ProcID", "Category", "ProcName", "EquipName", "Size", "Space", "Price"};
            string[] strCaptA = {"mId", "IDNO", "공정ID", "분류", "공정명", "설비명", "설비면적", "면적(㎡)", "설비단가"};
            var iCntA = strFieldNameA.Length;
            GridColumn[] gfColumnA = new GridColumn[iCntA];

            for (var i = 0; i < iCntA; i++)
            {
                gfColumnA[i] = gridViewEquipAssy.Columns.AddField(strFieldNameA[i]);
                gfColumnA[i].Caption = strCaptA[i];
                setGridColumn(gfColumnA[i]);
            }
            // Fills the assembly equipment grid once its columns exist.
            setDataGridEquipInfo_Assy();
            #endregion 
        }

        /// <summary>
        /// Sets up the two standard-time grids and the user-level grid, each by clearing columns,
        /// adding the fields with captions, and then calling the matching fill method.
        /// </summary>
        private void setGridSTinfo()
        {
            #region Sub
            gridViewST_Sub.Columns.Clear();
            // Fifteen field names. Captions are matched by position only, so field "MOD" gets
            // caption "MODAPTS" and "MODAPTS" gets the eleventh caption. Reordering one array
            // without the other changes which header sits over which data.
            string[] strFieldNameSub = {"mId","IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD","UseTime" ,"MODAPTS", "StandardTime", "Counts", "ResultTime"};
            string[] strCaptSub = {"mId","IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준","MODAPTS", "설비시간" , "정미시간", "표준시간", "원수", "분석시간"};
            var iCntSub = strFieldNameSub.Length;
            GridColumn[] gfColumnSub = new GridColumn[iCntSub];

            for (var i = 0; i < iCntSub; i++)
            {
                gfColumnSub[i] = gridViewST_Sub.Columns.AddField(strFieldNameSub[i]);
                gfColumnSub[i].Caption = strCaptSub[i];
                setGridColumn(gfColumnSub[i]);
            }
            // Binds the sub standard-time rows to the grid. setDataGridSTinfo_Sub also re-sorts
            // m_STinfo_Sub by IDNO.
            setDataGridSTinfo_Sub();
	        #endregion
            
            #region Assy
            // The assembly standard-time grid uses the same fifteen fields and captions as the sub
            // grid.
            gridViewST_Assy.Columns.Clear();
            string[] strFieldNameAssy = {"mId","IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD","UseTime" ,"MODAPTS", "StandardTime", "Counts", "ResultTime"};
            string[] strCaptAssy = {"mId","IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준","MODAPTS", "설비시간" , "정미시간", "표준시간", "원수", "분석시간"};
            var iCntAssy = strFieldNameAssy.Length;
            GridColumn[] gfColumnAssy = new GridColumn[iCntAssy];

            for (var i = 0; i < iCntAssy; i++)
            {
                gfColumnAssy[i] = gridViewST_Assy.Columns.AddField(strFieldNameAssy[i]);
                gfColumnAssy[i].Caption = strCaptAssy[i];
                setGridColumn(gfColumnAssy[i]);
            }
            // Fills the assembly grid and sorts m_STinfo_Assy by IDNO.
            setDataGridSTinfo_Assy();
            #endregion

            #region UserLevel
            // The user-level grid has only three columns: id, level and correction value.
            gridViewUserLevel.Columns.Clear();
            string[] strFieldName = {"mId", "Level", "Value"};
            string[] strCapt = {"mId", "숙련도", "보정치"};
            var iCnt = strFieldName.Length;
            GridColumn[] gfColumn = new GridColumn[iCnt];

            for (var i = 0; i < iCnt; i++)
            {
                gfColumn[i] = gridViewUserLevel.Columns.AddField(strFieldName[i]);
                gfColumn[i].Caption = strCapt[i];
                setGridColumn(gfColumn[i]);
            }
            // setDataGridSTUserLevel does no sorting, so rows follow the order already in
            // m_STUserLevel.
            setDataGridSTUserLevel();
            #endregion
        }
    
        /// <summary>
        /// Builds the work-table grid from m_ManHourUPHdata, one row per item, reading the place
        /// settings under each item's Place. The DataTable gets one column per view column, so
        /// every name assigned below must already exist in gridViewWorkTable.
        /// </summary>
        private void setDataGridViewWorkTable()
        {
            var data = new DataTable();

            // The foreach cast needs every column in this view to be a BandedGridColumn.
            // DataColumn(name) creates a string column, so numbers assigned below are stored as
            // text.
            foreach (BandedGridColumn column in gridViewWorkTable.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            // Replaces the member list with a copy sorted by Subsidiary then Name.
            // setDataGridViewUPH reads the same list without sorting, so it shows this order if it
            // runs afterwards.
            m_ManHourUPHdata = mhSorted(m_ManHourUPHdata);

            foreach (var md in m_ManHourUPHdata)
            {
                DataRow row = data.NewRow();

                // mId holds the item's Id, which identifies the row in the bound table.
                row["mId"] = md.Id;
                // Each item must have a non-null Place, or these reads throw.
                row["Subsidiary"] = md.Place.Subsidiary;
                row["Name"] = md.Place.Name;
                row["OfficeDay"] = md.Place.OfficeDay;
                row["OfficeHour"] = md.Place.OfficeHour;
                row["ChangeTime"] = md.Place.ChangeTime;
                row["LotCount"] = md.Place.LotCount;
                row["inputSealAuto"] = md.Place.inputSealAuto;
                row["crimpSeal"] = md.Place.crimpSeal;
                row["crimpDouble"] = md.Place.crimpDouble;
                row["crimpMStrip"] = md.Place.crimpMStrip;

                data.Rows.Add(row);
            }
            // Setting DataSource replaces any earlier table, so each call shows a fresh snapshot
            // of the list. Later changes to the list do not appear until the method runs again.
            gridControlWorkTable.DataSource = data;
            gridViewWorkTable.BestFitColumns();
        }
        
        /// <summary>
        /// Fills the assembly place grid from m_PlaceInfo_Assy in the same way as the work table,
        /// but reads the place fields directly from each item.
        /// </summary>
        private void setDataGridViewPlaceInfo()
        {
            var data = new DataTable();

            foreach (BandedGridColumn column in gridViewAssemblyTable.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            // Stores the sorted copy back in the member list, ordered by Subsidiary followed by
            // Name.
            m_PlaceInfo_Assy = piSorted(m_PlaceInfo_Assy); 
            
            foreach (var pAssy in m_PlaceInfo_Assy)
            {
                var row = data.NewRow();
                
                // Only these seven columns are filled; any other columns the view has stay empty
                // (DBNull).
                row["mId"] = pAssy.Id;
                row["Subsidiary"] = pAssy.Subsidiary;
                row["Name"] = pAssy.Name;
                row["OfficeDay"] = pAssy.OfficeDay;
                row["OfficeHour"] = pAssy.OfficeHour;
                row["ChangeTime"] = pAssy.ChangeTime;
                row["LotCount"] = pAssy.LotCount;
                
                data.Rows.Add(row);
            }
            gridControlAssemblyTable.DataSource = data;
            gridViewAssemblyTable.BestFitColumns();
        }

        /// <summary>
        /// Fills the UPH grid with one row per m_ManHourUPHdata item. Apart from mId and Ethernet,
        /// the view's fields are named by the strings "0" to "121"; the code writes each one from a
        /// fixed UPHinfoMap member. No sorting happens here, so the rows follow whatever order the
        /// list currently holds.
        /// </summary>
        private void setDataGridViewUPH()
        {
            var data = new DataTable();

            foreach (BandedGridColumn column in gridViewUPH.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            // When the list is empty, the grid still binds to an empty table that has the view's
            // columns.
            if (m_ManHourUPHdata.Count != 0)
            {
                foreach (var md in m_ManHourUPHdata)
                {
                    var row = data.NewRow();

                    row["mId"] = md.Id;
                    // Columns "0" and "1" hold the place's subsidiary and name. From "2" on, the
                    // columns hold UPHinfoMap values.
                    row["0"] = md.Place.Subsidiary;
                    row["1"] = md.Place.Name;

                    #region Crimp
                    row["2"] = md.UPHinfoMap.CrimpNormalDuplex;
                    row["3"] = md.UPHinfoMap.CrimpNormalDuplexMs;
                    row["4"] = md.UPHinfoMap.CrimpNormalSide;
                    row["5"] = md.UPHinfoMap.CrimpNormalSideMs;
                    row["6"] = md.UPHinfoMap.CrimpNormalNone;
                    row["7"] = md.UPHinfoMap.CrimpNormalNoneMs;
                    row["8"] = md.UPHinfoMap.CrimpNormalTwist;
                    row["9"] = md.UPHinfoMap.CrimpNormalMdps;
                    row["10"] = md.UPHinfoMap.CrimpDoubleDuplex;
                    row["11"] = md.UPHinfoMap.CrimpDoubleDuplexMs;
                    row["12"] = md.UPHinfoMap.CrimpDoubleSide;
                    row["13"] = md.UPHinfoMap.CrimpDoubleSideMs;
                    row["14"] = md.UPHinfoMap.CrimpSealDuplex;
                    row["15"] = md.UPHinfoMap.CrimpSealDuplexMs;
                    row["16"] = md.UPHinfoMap.CrimpSealSideNormal;
                    row["17"] = md.UPHinfoMap.CrimpSealSideNormalMs;
                    row["18"] = md.UPHinfoMap.CrimpSealSideNone;
                    row["19"] = md.UPHinfoMap.CrimpSealSideNoneMs;
                    row["20"] = md.UPHinfoMap.CrimpSealSideSideDouble;
                    row["21"] = md.UPHinfoMap.CrimpSealDuplexTwist;
                    row["22"] = md.UPHinfoMap.CrimpSealSideTwist;
                    // Ethernet is not read from the item; every row gets 0.
                    row["Ethernet"] = 0;

                    #endregion

                    #region SpecialCut
                    // The field-name strings continue in order from the crimp block, "23" to "39".
                    // Inserting a column means renumbering every later key here and in the view.
                    row["23"] = md.UPHinfoMap.SpecialCutShield1Core;
                    row["24"] = md.UPHinfoMap.SpecialCutShield2Core;
                    row["25"] = md.UPHinfoMap.SpecialCutShield3Core;
                    row["26"] = md.UPHinfoMap.SpecialCutShield4Core;
                    row["27"] = md.UPHinfoMap.SpecialCutShield5Core;
                    row["28"] = md.UPHinfoMap.SpecialCutShield6Core;
                    row["29"] = md.UPHinfoMap.SpecialCutShield7Core;
                    row["30"] = md.UPHinfoMap.SpecialCutShield8Core;
                    row["31"] = md.UPHinfoMap.SpecialCutShield9Core;
                    row["32"] = md.UPHinfoMap.SpecialCutShield10Core;
                    row["33"] = md.UPHinfoMap.SpecialCutTwistLeadWire;
                    row["34"] = md.UPHinfoMap.SpecialCut_050_080;
                    row["35"] = md.UPHinfoMap.SpecialCut_081_250;
                    row["36"] = md.UPHinfoMap.SpecialCut_251_600;
                    row["37"] = md.UPHinfoMap.SpecialCutBattLeadWire;
                    row["38"] = md.UPHinfoMap.SpecialCutWheelSenserMarking;
                    row["39"] = md.UPHinfoMap.SpecialCutWheelSenser;

                    #endregion

                    #region Strip
                    row["40"] = md.UPHinfoMap.StripEpbStrip1;
                    row["41"] = md.UPHinfoMap.StripEpbStrip2;
                    row["42"] = md.UPHinfoMap.StripEpbStrip3;
                    row["43"] = md.UPHinfoMap.SemiAutoSealStripCrimp;
                    row["44"] = md.UPHinfoMap.SemiAutoStripCrimp;
                    #endregion

                    #region BCrimp
                    row["45"] = md.UPHinfoMap.BCrimpStube;
                    row["46"] = md.UPHinfoMap.BCrimpStubeShield;
                    row["47"] = md.UPHinfoMap.BCrimpPVC;
                    row["48"] = md.UPHinfoMap.BCrimpSleev;
                    row["49"] = md.UPHinfoMap.BCrimpInsulator;
                    row["50"] = md.UPHinfoMap.BCrimpBracket;
                    row["51"] = md.UPHinfoMap.BCrimpGrommet;
                    row["52"] = md.UPHinfoMap.BCrimpRubberCover;
                    // Column "53" gets a constant 0 instead of a UPHinfoMap value, as do "64" and
                    // "92" below.
                    row["53"] = 0;
                    row["54"] = md.UPHinfoMap.BCrimpLampPVC;
                    row["55"] = md.UPHinfoMap.BCrimpLampHousing;
                    row["56"] = md.UPHinfoMap.BCrimpLampTube;
                    row["57"] = md.UPHinfoMap.BCrimpLampInnerSeal;
                    row["58"] = md.UPHinfoMap.BCrimpLampSeal;
                    row["59"] = md.UPHinfoMap.BCrimpSeal;
                    row["60"] = md.UPHinfoMap.BCrimpSealShield;
                    row["61"] = md.UPHinfoMap.BCrimpShieldPull;
                    row["62"] = md.UPHinfoMap.BCrimpShield1StTaping;
                    row["63"] = md.UPHinfoMap.BCrimpShield1StSTube;
                    row["64"] = 0;
                    row["65"] = md.UPHinfoMap.BCrimpShieldCut;
                    row["66"] = md.UPHinfoMap.BCrimpShieldInnerStrip;
                    row["67"] = md.UPHinfoMap.BCrimpTwistStrip;
                    row["68"] = md.UPHinfoMap.BCrimpMJointStrip;
                    row["69"] = md.UPHinfoMap.BCrimpEndingCut;
                    row["70"] = md.UPHinfoMap.BCrimpShieldCoreCut;
                    #endregion

                    #region SemiAuto
                    row["71"] = md.UPHinfoMap.SemiAutoLampSJoint;
                    row["72"] = md.UPHinfoMap.SemiAutoSJoint_030_Under;
                    row["73"] = md.UPHinfoMap.SemiAutoSJoint_031_050;
                    row["74"] = md.UPHinfoMap.SemiAutoShield_030_Under;
                    row["75"] = md.UPHinfoMap.SemiAutoShield_031_050;
                    row["76"] = md.UPHinfoMap.SemiAutoInnerShield;
                    row["77"] = md.UPHinfoMap.SemiAutoSeal_030_Under;
                    row["78"] = md.UPHinfoMap.SemiAutoSeal_031_Over;
                    row["79"] = md.UPHinfoMap.SemiAutoDouble_030_Under;
                    row["80"] = md.UPHinfoMap.SemiAutoDouble_031_Ovewr;
                    row["81"] = md.UPHinfoMap.SemiAutoSquib;
                    row["82"] = md.UPHinfoMap.SemiAutoLamp;
                    row["83"] = md.UPHinfoMap.SemiAutoSmallWire;
                    row["84"] = md.UPHinfoMap.SemiAuto_030_Under;
                    row["85"] = md.UPHinfoMap.SemiAuto_031_049;
                    row["86"] = md.UPHinfoMap.SemiAuto_050_099;
                    row["87"] = md.UPHinfoMap.SemiAuto_100_150;
                    row["88"] = md.UPHinfoMap.SemiAuto_151_300;
                    row["89"] = md.UPHinfoMap.SemiAuto_301_Over;
                    row["90"] = md.UPHinfoMap.SemiAutoUsmSide;
                    row["91"] = md.UPHinfoMap.SemiAutoUsmDuplex;
                    row["92"] = 0;
                    
                    #endregion

                    #region
                    // The last block maps "93" to "121", taking values from the Ending* and
                    // Check_* members.
                    row["93"] = md.UPHinfoMap.EndingSJointTaping;
                    row["94"] = md.UPHinfoMap.EndingShieldTaping;
                    row["95"] = md.UPHinfoMap.EndingSpotTaping;
                    row["96"] = md.UPHinfoMap.EndingSTubeRingTml;
                    row["97"] = md.UPHinfoMap.EndingSTubeShield;
                    row["98"] = md.UPHinfoMap.EndingSTubeJoint;
                    row["99"] = md.UPHinfoMap.EndingSTubeSmall;
                    row["100"] = md.UPHinfoMap.EndingSTubeHev;
                    row["101"] = md.UPHinfoMap.EndingSTubeHeatGun;
                    row["102"] = md.UPHinfoMap.EndingInjectionConn1;
                    row["103"] = md.UPHinfoMap.EndingInjectionConn2;
                    row["104"] = md.UPHinfoMap.EndingInjectionConn3;
                    row["105"] = md.UPHinfoMap.EndingInjectionBranch;
                    row["106"] = md.UPHinfoMap.EndingTwist3000_Side;
                    row["107"] = md.UPHinfoMap.EndingTwist6000_Side;
                    row["108"] = md.UPHinfoMap.EndingTwist9000_Side;
                    row["109"] = md.UPHinfoMap.EndingTwist3000_Small;
                    row["110"] = md.UPHinfoMap.EndingTwist6000_Small;
                    row["111"] = md.UPHinfoMap.EndingTwist9000_Small;
                    row["112"] = md.UPHinfoMap.EndingTwist3000_Duplex;
                    row["113"] = md.UPHinfoMap.EndingTwist6000_Duplex;
                    row["114"] = md.UPHinfoMap.EndingTwist9000_Duplex;
                    row["115"] = md.UPHinfoMap.EndingTwist3Core;
                    row["116"] = md.UPHinfoMap.Check_Epb_SubColor;
                    row["117"] = md.UPHinfoMap.Check_Epb_Marking;
                    row["118"] = md.UPHinfoMap.Check_WithStandVol;
                    row["119"] = md.UPHinfoMap.Check_WithStandVolWater;
                    row["120"] = md.UPHinfoMap.Check_RingTmlAirCheck;
                    row["121"] = md.UPHinfoMap.Check_Gate;
                    #endregion
                    
                    data.Rows.Add(row);
                }
            }

            // Binds the table and sizes the columns to fit their contents. With about 124 columns
            // this is done once, after all rows are added.
            gridControlUPH.DataSource = data;
            gridViewUPH.BestFitColumns();
        }
        
        /// <summary>
        /// Fills the assembly equipment grid from m_EquipmentData_Assy after sorting it by IDNO.
        /// The Size column is a text value built from the size dimensions, not copied straight from
        /// the item.
        /// </summary>
        private void setDataGridEquipInfo_Assy()
        {
            var data = new DataTable();

            foreach (GridColumn column in gridViewEquipAssy.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            // The sorted copy replaces the member list, so other code that reads
            // m_EquipmentData_Assy afterwards sees the IDNO order.
            m_EquipmentData_Assy = eqASorted(m_EquipmentData_Assy);

            foreach (var eqData in m_EquipmentData_Assy)
            {
                // When Horizontal is 0 or less, Size stays an empty string whatever Vertical and
                // Height are.
                var szValue = "";
                if (eqData.Size.Horizontal > 0)
                {
                    // Height decides between two and three parts. For example, Horizontal 1200,
                    // Vertical 800, Height 0 gives "1200*800", and Height 1500 gives
                    // "1200*800*1500".
                    szValue = eqData.Size.Height > 0
                        ? eqData.Size.Horizontal + "*" + eqData.Size.Vertical + "*" + eqData.Size.Height
                        : eqData.Size.Horizontal + "*" + eqData.Size.Vertical;
                }

                DataRow row = data.NewRow();

                row["mId"] = eqData.Id;
                row["IDNO"] = eqData.IDNO;
                row["ProcID"] = eqData.ProcID;
                row["Category"] = eqData.Category;
                row["ProcName"] = eqData.ProcName;
                row["EquipName"] = eqData.EquipName;
                row["Price"] = eqData.Price;
                // The formatted text goes into Size, and the separate Space value goes into its
                // own column.
                row["Size"] = szValue;
                row["Space"] = eqData.Space;

                data.Rows.Add(row);
            }
            gridControlEquipAssy.DataSource = data;
            gridViewEquipAssy.BestFitColumns();
        }

        /// <summary>
        /// The same steps as setDataGridEquipInfo_Assy, applied to m_EquipmentData_Crimp and the
        /// crimp grid. Keep the two in step if the size format changes.
        /// </summary>
        private void setDataGridEquipInfo_Crimp()
        {
            var data = new DataTable();

            foreach (GridColumn column in gridViewEquipCrimp.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            m_EquipmentData_Crimp = eqCSorted(m_EquipmentData_Crimp);

            foreach (var eqData in m_EquipmentData_Crimp)
            {
                // Same rule as for assembly: no horizontal size means an empty Size cell.
                var szValue = "";
                if (eqData.Size.Horizontal > 0)
                {
                    szValue = eqData.Size.Height > 0
                        ? eqData.Size.Horizontal + "*" + eqData.Size.Vertical + "*" + eqData.Size.Height
                        : eqData.Size.Horizontal + "*" + eqData.Size.Vertical;
                }

                DataRow row = data.NewRow();

                row["mId"] = eqData.Id;
                row["IDNO"] = eqData.IDNO;
                row["ProcID"] = eqData.ProcID;
                row["Category"] = eqData.Category;
                row["ProcName"] = eqData.ProcName;
                row["EquipName"] = eqData.EquipName;
                row["Price"] = eqData.Price;
                row["Size"] = szValue;
                row["Space"] = eqData.Space;

                data.Rows.Add(row);
            }
            gridControlEquipCrimp.DataSource = data;
            gridViewEquipCrimp.BestFitColumns();
        }

        /// <summary>
        /// Fills the sub standard-time grid from m_STinfo_Sub, sorted by IDNO. Each property is
        /// copied into the column of the same name, so captions have no effect here.
        /// </summary>
        private void setDataGridSTinfo_Sub()
        {
           var data = new DataTable();

            foreach (GridColumn column in gridViewST_Sub.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }
            // Sorting happens after the table columns are built and before any rows are added, so
            // the rows come out in IDNO order.
            m_STinfo_Sub = stSSorted(m_STinfo_Sub);

            foreach (var st in m_STinfo_Sub)
            {
                var row = data.NewRow();

                row["mId"] = st.Id;
                row["IDNO"] = st.IDNO;
                row["ManageNo"] = st.ManageNo;
                row["CategoryL"] = st.CategoryL;
                row["CategoryM"] = st.CategoryM;
                row["Category1"] = st.Category1;
                row["Category2"] = st.Category2;
                row["Unit"] = st.Unit;
                row["ObjUnit"] = st.ObjUnit;
                // Cells are set by column name, so the order of these assignments does not matter
                // even though Counts is set before MOD.
                row["Counts"] = st.Counts;
                row["MOD"] = st.MOD;
                row["UseTime"] = st.UseTime;
                row["MODAPTS"] = st.MODAPTS;
                row["StandardTime"] = st.StandardTime;
                row["ResultTime"] = st.ResultTime;

                data.Rows.Add(row);
            }
            gridControlST_Sub.DataSource = data;
            gridViewST_Sub.BestFitColumns();
        }

        /// <summary>
        /// Same as setDataGridSTinfo_Sub, but for m_STinfo_Assy and the assembly grid.
        /// </summary>
        private void setDataGridSTinfo_Assy()
        {
            var data = new DataTable();

            foreach (GridColumn column in gridViewST_Assy.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            // The sorted copy is stored back in m_STinfo_Assy.
            m_STinfo_Assy = stASorted(m_STinfo_Assy);

            foreach (var st in m_STinfo_Assy)
            {
                var row = data.NewRow();

                row["mId"] = st.Id;
                row["IDNO"] = st.IDNO;
                row["ManageNo"] = st.ManageNo;
                row["CategoryL"] = st.CategoryL;
                row["CategoryM"] = st.CategoryM;
                row["Category1"] = st.Category1;
                row["Category2"] = st.Category2;
                row["Unit"] = st.Unit;
                row["ObjUnit"] = st.ObjUnit;
                row["Counts"] = st.Counts;
                row["MOD"] = st.MOD;
                row["UseTime"] = st.UseTime;
                row["MODAPTS"] = st.MODAPTS;
                row["StandardTime"] = st.StandardTime;
                row["ResultTime"] = st.ResultTime;

                data.Rows.Add(row);
            }
            gridControlST_Assy.DataSource = data;
            gridViewST_Assy.BestFitColumns();
        }
        
        /// <summary>
        /// Fills the user-level grid with Id, Level and Value from m_STUserLevel, in list order.
        /// </summary>
        private void setDataGridSTUserLevel()
        {
            var data = new DataTable();

            foreach (GridColumn column in gridViewUserLevel.Columns)
            {
                var col = new DataColumn(column.FieldName);
                data.Columns.Add(col);
            }

            foreach (var st in m_STUserLevel)
            {
                var row = data.NewRow();

                row["mId"] = st.Id;
                row["Level"] = st.Level;
                row["Value"] = st.Value;
                
                data.Rows.Add(row);
            }
            gridControlUserLevel.DataSource = data;
            gridViewUserLevel.BestFitColumns();
        }

        //SortingMethod/////////////////////////////////////////////////////////////

        // 작업테이블
        private IList<ManHourUphDataPool> mhSorted(IEnumerable<ManHourUphDataPool> mManHourUpHdata)
        {
            // ToList copies the items into a new list, so sorting leaves the caller's sequence
            // unchanged; callers assign the sorted copy back themselves. A null source throws.
            List<ManHourUphDataPool> mDatas = mManHourUpHdata.ToList<ManHourUphDataPool>();
            // List.Sort is not stable, so items whose keys compare equal may come out in any
            // order.
            mDatas.Sort(mhsort);

            return mDatas;
        }

        private static int mhsort(ManHourUphDataPool x, ManHourUphDataPool y)
        {
            // The key joins Subsidiary and Name with no separator, so ("A","BC") and ("AB","C")
            // both give "ABC" and compare as equal. A null Place throws here.
            var strX = x.Place.Subsidiary + x.Place.Name;
           
            var strY = y.Place.Subsidiary + y.Place.Name;

            // String.CompareTo compares using the current culture, so the order can depend on the
            // machine's culture settings.
            return strX.CompareTo(strY);
        }

        //작업 장 정보 조립기준
        private IList<Place_Info_Assembly> piSorted(IEnumerable<Place_Info_Assembly> mPlaceInfoData)
        {
            // Same copy-then-sort pattern as mhSorted, for assembly place records.
            List<Place_Info_Assembly> mDatas = mPlaceInfoData.ToList<Place_Info_Assembly>();
            mDatas.Sort(pisort);

            return mDatas;
        }

        private static int pisort(Place_Info_Assembly x, Place_Info_Assembly y)
        {
            // Same joined Subsidiary+Name key as mhsort, but read straight from the record because
            // there is no Place wrapper.
            var strX = x.Subsidiary + x.Name;

            var strY = y.Subsidiary + y.Name;

            // Returns a negative, zero or positive value, as List.Sort expects.
            return strX.CompareTo(strY);
        }

        // 설비청구서 압착
        private IList<Equipment_Info_Crimp> eqCSorted(IEnumerable<Equipment_Info_Crimp> mEquipmentCrimp)
        {
            // Returns a new list of crimp equipment sorted by IDNO. The source enumerable is not
            // reordered.
            List<Equipment_Info_Crimp> mDatas = mEquipmentCrimp.ToList<Equipment_Info_Crimp>();
            mDatas.Sort(eqCsort);

            return mDatas;
        }

        private static int eqCsort(Equipment_Info_Crimp x, Equipment_Info_Crimp y)
        {
            // The key is IDNO alone, so records with the same IDNO have no defined order between
            // them.
            var strX = x.IDNO;

            var strY = y.IDNO;

            // The comparison calls CompareTo on x's IDNO, so a null IDNO in x throws.
            return strX.CompareTo(strY);
        }

        // 설비청구서 조립
        private IList<Equipment_Info> eqASorted(IEnumerable<Equipment_Info> mEquipmentAssy)
        {
            // Same as eqCSorted, but for assembly equipment records.
            List<Equipment_Info> mDatas = mEquipmentAssy.ToList<Equipment_Info>();
            mDatas.Sort(eqAsort);

            return mDatas;
        }

        private static int eqAsort(Equipment_Info x, Equipment_Info y)
        {
            // Orders by IDNO only.
            var strX = x.IDNO;
            
            var strY = y.IDNO;

            return strX.CompareTo(strY);
        }

        // 표준시간 서브
        private IList<STInfo_Sub> stSSorted(IEnumerable<STInfo_Sub> mSTinfoSub)
        {
            // Copies and sorts the sub standard-time records by IDNO.
            List<STInfo_Sub> mDatas = mSTinfoSub.ToList<STInfo_Sub>();
            mDatas.Sort(stssort);

            return mDatas;
        }

        private static int stssort(STInfo_Sub x, STInfo_Sub y)
        {
            // If IDNO is text, "10" sorts before "9", because CompareTo on strings compares
            // character by character.
            var strX = x.IDNO;
            
            var strY = y.IDNO;

            return strX.CompareTo(strY);
        }

        // 표준시간 조립
        private IList<STInfo_Assy> stASorted(IEnumerable<STInfo_Assy> mSTinfoAssy)
        {
            // Copies and sorts the assembly standard-time records by IDNO.
            List<STInfo_Assy> mDatas = mSTinfoAssy.ToList<STInfo_Assy>();
            mDatas.Sort(stasort);

            return mDatas;
        }

        private static int stasort(STInfo_Assy x, STInfo_Assy y)
        {
            // Same IDNO-only key as stssort.
            var strX = x.IDNO;
            
            var strY = y.IDNO;

            return strX.CompareTo(strY);
        }


        //Control Event/////////////////////////////////////////////////////////////

        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right-click continues; left and middle clicks return here without changing
            // anything.
            if (e.Button != MouseButtons.Right) return;

            // InitControls runs before the menu is shown, on every right-click.
            InitControls();
            // Stores the clicked grid in the shared CurrGridControl field. If the sender is not a
            // GridControl, the field becomes null and no menu appears.
            CurrGridControl = sender as DevExpress.XtraGrid.GridControl;
            if (CurrGridControl != null)
                m_cxtMenu.Show(CurrGridControl, new Point(e.X, e.Y));
        }
        #endregion
    }
}
