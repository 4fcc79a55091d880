/*
 * Adds a right-click menu that adds or deletes rows in whichever grid CurrGridControl refers to,
 * and reads each grid's DataTable back into lists of model objects. Five grids get plain in-grid
 * row edits. The work table and assembly table instead go through WorkTableAddForm and the
 * m_ManHourUPHdata and m_PlaceInfo_Assy lists, after which their grids are rebuilt by the
 * setDataGridView methods. The reader methods walk DataTable rows, turning blank numeric cells
 * into 0 and copying text columns through ToString. getUPHGridData combines two grids: each
 * work-table row creates one ManHourUphDataPool, and UPH-grid rows then fill the UPHinfoMap of
 * entries whose Id matches their mId.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Charts;
using DevExpress.XtraSpreadsheet;

using Lemonade;
// using Lemonade.Repository; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Resources; (no file declares this namespace)

using WiringSystem.Model;
// using WiringSystem.Model.Conditions; (no file declares this namespace)
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Gui.Popup; (no file declares this namespace)
// using WiringSystem.Model.Conditions.Factory; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;


namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourLibraries : RibbonForm
    {
        /// <summary>
        /// Builds the context menu. Its handlers read CurrGridControl when an item is clicked, not
        /// when the menu is built, so one menu can serve every grid.
        /// </summary>
        private void InitControls()
        {
            m_cxtMenu = new ContextMenu();
            // Items appear in the order they are added, so the first item runs the add handler and
            // the second runs the delete handler.
            m_cxtMenu.MenuItems.Add("추가",
                new System.EventHandler(this.CxtMenu_AddRow_Click));
            m_cxtMenu.MenuItems.Add("삭제",
                new System.EventHandler(this.CxtMenu_DeleteRow_Click));
        }

        /// <summary>
        /// Chooses the action by the grid control's Name string, so a control whose name matches no
        /// branch gets no action from the click. For the five plain grids it starts a new row in
        /// the focused view. For the work and assembly tables it asks for a place name and
        /// subsidiary in a dialog and adds an entry to the backing list instead.
        /// </summary>
        private void CxtMenu_AddRow_Click(System.Object sender, System.EventArgs e)
        {
            if (CurrGridControl.Name.Equals("gridControlEquip"))
            {
                // The cast assumes the focused view is a GridView; any other view type would throw
                // InvalidCastException here.
                GridView gridViewEquip = (GridView)CurrGridControl.FocusedView;
                gridViewEquip.AddNewRow();
            }
            else if (CurrGridControl.Name.Equals("gridControlST_Crimp"))
            {
                GridView gridViewCrimp = (GridView)CurrGridControl.FocusedView;
                gridViewCrimp.AddNewRow();
            }
            else if (CurrGridControl.Name.Equals("gridControlST_Sub"))
            {
                GridView gridViewSub = (GridView)CurrGridControl.FocusedView;
                gridViewSub.AddNewRow();
            }
            else if (CurrGridControl.Name.Equals("gridControlST_Assy"))
            {
                GridView gridViewAssy = (GridView)CurrGridControl.FocusedView;
                gridViewAssy.AddNewRow();
            }
            else if (CurrGridControl.Name.Equals("gridControlUserLevel"))
            {
                GridView gridViewUPH = (GridView)CurrGridControl.FocusedView;
                gridViewUPH.AddNewRow();
            }
            else if (CurrGridControl.Name.Equals("gridControlWorkTable"))
            {
                // The dialog is given the same list that the new entry is added to. The entry
                // itself is built here from the dialog's Place and Subsidiary text only when the
                // dialog closes with OK.
                WorkTableAddForm WTDialog = new WorkTableAddForm(m_ManHourUPHdata);
                WTDialog.ShowDialog();

                // ShowDialog blocks until the dialog closes, so DialogResult is final by this
                // point. Cancelling or closing the window adds nothing.
                if (WTDialog.DialogResult == DialogResult.OK)
                {
                    // Place = { ... } is a nested object initializer. It sets Name and Subsidiary
                    // on the Place object the ManHourUphDataPool constructor already holds rather
                    // than creating a new one, so that object must be non-null after construction.
                    // The other Place fields keep whatever the constructor gave them.
                    ManHourUphDataPool UPHData = new ManHourUphDataPool {
                        Place =
                        {
                            Name = WTDialog.Place.Text,
                            Subsidiary = WTDialog.Subsidiary.Text
                        }
                    };

                    // After the list changes, both the work table and the UPH grid are rebuilt;
                    // the delete branch refreshes the same pair.
                    m_ManHourUPHdata.Add(UPHData);
                    setDataGridViewWorkTable();
                    setDataGridViewUPH();
                }
            }
            else if (CurrGridControl.Name.Equals("gridControlAssemblyTable"))
            {
                WorkTableAddForm WTDialog = new WorkTableAddForm(m_PlaceInfo_Assy);
                WTDialog.ShowDialog();

                if (WTDialog.DialogResult == DialogResult.OK)
                {
                    // Place_Info_Assembly holds Name and Subsidiary directly, so a plain object
                    // initializer is enough. Only the assembly grid is rebuilt afterwards.
                    Place_Info_Assembly pl_info_assembley = new Place_Info_Assembly
                    {
                        Name = WTDialog.Place.Text,
                        Subsidiary = WTDialog.Subsidiary.Text
                    };

                    m_PlaceInfo_Assy.Add(pl_info_assembley);
                    setDataGridViewPlaceInfo();
                }
            }
        }

        /// <summary>
        /// Asks for a Yes/No confirmation first; any answer other than Yes leaves every grid
        /// unchanged. Plain grids delete the focused row by its handle. The work and assembly
        /// tables remove the matching entry from their lists and rebuild their grids.
        /// </summary>
        private void CxtMenu_DeleteRow_Click(System.Object sender, System.EventArgs e)
        {
            if (XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                if (CurrGridControl.Name.Equals("gridControlEquip"))
                {
                    GridView gridViewEquip = (GridView)CurrGridControl.FocusedView;
                    gridViewEquip.DeleteRow(gridViewEquip.FocusedRowHandle);
                }
                else if (CurrGridControl.Name.Equals("gridControlST_Crimp"))
                {
                    GridView gridViewCrimp = (GridView)CurrGridControl.FocusedView;
                    gridViewCrimp.DeleteRow(gridViewCrimp.FocusedRowHandle);
                }
                else if (CurrGridControl.Name.Equals("gridControlST_Sub"))
                {
                    GridView gridViewSub = (GridView)CurrGridControl.FocusedView;
                    gridViewSub.DeleteRow(gridViewSub.FocusedRowHandle);
                }
                else if (CurrGridControl.Name.Equals("gridControlST_Assy"))
                {
                    GridView gridViewAssy = (GridView)CurrGridControl.FocusedView;
                    gridViewAssy.DeleteRow(gridViewAssy.FocusedRowHandle);
                }
                else if (CurrGridControl.Name.Equals("gridControlUserLevel"))
                {
                    GridView gridViewUPH = (GridView)CurrGridControl.FocusedView;
                    gridViewUPH.DeleteRow(gridViewUPH.FocusedRowHandle);
                }
                else if (CurrGridControl.Name.Equals("gridControlWorkTable"))
                {
                    // The work and assembly tables are matched back to their lists by Name and
                    // Subsidiary, not by row handle. When no data row is focused, nothing is
                    // removed.
                    DataRow dataRow = gridViewWorkTable.GetFocusedDataRow();
                    if (dataRow == null) return;
                    // Values are read by column name, so the table must have Name and Subsidiary
                    // columns. A DBNull cell reads as an empty string through ToString.
                    string _Place = dataRow["Name"].ToString();
                    string _Subsidiary = dataRow["Subsidiary"].ToString();

                    // Removing from the list while the Where query enumerates it would make the
                    // next step of the enumeration throw InvalidOperationException, so the loop
                    // breaks right after the first Remove. Only the first entry with that Name and
                    // Subsidiary is removed, so a duplicate pair stays in the list. When no entry
                    // matches, the grids are not rebuilt.
                    foreach (var plData in m_ManHourUPHdata.Where(mh => mh.Place.Name.Equals(_Place) && mh.Place.Subsidiary.Equals(_Subsidiary)))
                    {
                        m_ManHourUPHdata.Remove(plData);
                        setDataGridViewWorkTable();
                        setDataGridViewUPH();
                        break;
                    }
                }
                else if (CurrGridControl.Name.Equals("gridControlAssemblyTable"))
                {
                    // Reads gridViewAssemblyTable directly rather than going through
                    // CurrGridControl.FocusedView; a missing focused data row ends the handler, as
                    // in the work-table branch.
                    DataRow dataRow = gridViewAssemblyTable.GetFocusedDataRow();
                    if (dataRow == null) return;
                    string _Place = dataRow["Name"].ToString();
                    string _Subsidiary = dataRow["Subsidiary"].ToString();

                    // This uses the same single-removal pattern as the work table, where the break
                    // ends enumeration before the changed list is read again. Only the assembly
                    // grid is rebuilt.
                    foreach (var plAssyData in m_PlaceInfo_Assy.Where(mh => mh.Name.Equals(_Place) && mh.Subsidiary.Equals(_Subsidiary)))
                    {
                        m_PlaceInfo_Assy.Remove(plAssyData);
                        setDataGridViewPlaceInfo();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the UPH data list from the grids rather than from m_ManHourUPHdata. The
        /// work-table pass must run first: it creates one entry per row, including rows with an
        /// empty Name, and the UPH pass only fills entries it can find by Id. A UPH row whose mId
        /// matches no work-table row therefore adds nothing to the result.
        /// </summary>
        private List<ManHourUphDataPool> getUPHGridData()
        {
            // The DataSource must be a DataTable. With any other source the as cast yields null
            // and the Rows loop throws NullReferenceException.
            DataTable dataTable = gridControlWorkTable.DataSource as DataTable;

            List<ManHourUphDataPool> getData = new List<ManHourUphDataPool>();

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;
                double OfficeDay = string.IsNullOrEmpty(dataRow["OfficeDay"].ToString()) ? 0 : Convert.ToDouble(dataRow["OfficeDay"]);
                double OfficeHour = string.IsNullOrEmpty(dataRow["OfficeHour"].ToString()) ? 0 : Convert.ToDouble(dataRow["OfficeHour"]);
                double ChangeTime = string.IsNullOrEmpty(dataRow["ChangeTime"].ToString()) ? 0 : Convert.ToDouble(dataRow["ChangeTime"]);
                double LotCount = string.IsNullOrEmpty(dataRow["LotCount"].ToString()) ? 0 : Convert.ToDouble(dataRow["LotCount"]);

                // If the cell holds a double, Convert.ToInt32 rounds to the nearest integer with
                // ties to even, so 2.5 gives 2 and 3.5 gives 4. Text with a decimal point, such as
                // "2.5", is rejected with FormatException.
                int inputSealAuto = string.IsNullOrEmpty(dataRow["inputSealAuto"].ToString()) ? 0 : Convert.ToInt32(dataRow["inputSealAuto"]);
                int crimpSeal = string.IsNullOrEmpty(dataRow["crimpSeal"].ToString()) ? 0 : Convert.ToInt32(dataRow["crimpSeal"]);
                int crimpDouble = string.IsNullOrEmpty(dataRow["crimpDouble"].ToString()) ? 0 : Convert.ToInt32(dataRow["crimpDouble"]);
                int crimpMStrip = string.IsNullOrEmpty(dataRow["crimpMStrip"].ToString()) ? 0 : Convert.ToInt32(dataRow["crimpMStrip"]);

                // mId becomes the entry's Id, which is the key the UPH-grid pass below matches on.
                // A DBNull mId gives an empty Id rather than null. Place is filled through a
                // nested initializer, so the constructor must have created it.
                ManHourUphDataPool UPHData = new ManHourUphDataPool {
                    Id = dataRow["mId"].ToString(),
                    Place = {
                        Subsidiary = dataRow["Subsidiary"].ToString(),
                        Name = dataRow["Name"].ToString(),
                        OfficeDay = OfficeDay,
                        OfficeHour = OfficeHour,
                        ChangeTime = ChangeTime,
                        LotCount = LotCount,

                        inputSealAuto = inputSealAuto,
                        crimpSeal = crimpSeal,
                        crimpDouble = crimpDouble,
                        crimpMStrip = crimpMStrip
                    }
                };

                getData.Add(UPHData);
            }

            // The same variable now holds the UPH grid's table. Its rows are keyed by mId and
            // carry rates in columns named "2" through "118".
            dataTable = gridControlUPH.DataSource as DataTable;

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;

                // A row without an mId cannot be matched to any work-table entry, so the empty
                // branch skips it.
                if (string.IsNullOrEmpty(dataRow["mId"].ToString()))
                {
                }
                else
                {
                    string mId = dataRow["mId"].ToString();

                    // Blank rate cells read as 0, as on the work table. A detached copy is used so
                    // the grid itself keeps its blank cells.
                    DataRow rates = dataTable.NewRow();
                    rates.ItemArray = dataRow.ItemArray;
                    for (int c = 2; c <= 118; c++)
                    {
                        string key = c.ToString();
                        if (string.IsNullOrEmpty(rates[key].ToString())) rates[key] = 0;
                    }
                    // From here on, dataRow refers to the zero-filled copy, so the reads below
                    // never see the grid's blank cells.
                    dataRow = rates;

                    // Every entry with this Id receives the rates, so entries with duplicate Ids
                    // get the same values. A later UPH row with the same mId overwrites the values
                    // written by an earlier one.
                    foreach (var aa in getData.Where(pl => pl.Id.Equals(mId)))
                    {
                        // Column names map one-to-one onto UPHinfoMap fields in ascending order.
                        // Adding or moving a rate column means changing the grid's column names,
                        // the 2 to 118 blank-fill range and this list together.
                        aa.UPHinfoMap.CrimpNormalDuplex = Convert.ToDouble(dataRow["2"]); aa.UPHinfoMap.CrimpNormalDuplexMs = Convert.ToDouble(dataRow["3"]);
                        aa.UPHinfoMap.CrimpNormalSide = Convert.ToDouble(dataRow["4"]); aa.UPHinfoMap.CrimpNormalSideMs = Convert.ToDouble(dataRow["5"]);
                        aa.UPHinfoMap.CrimpNormalNone = Convert.ToDouble(dataRow["6"]); aa.UPHinfoMap.CrimpNormalNoneMs = Convert.ToDouble(dataRow["7"]);
                        aa.UPHinfoMap.CrimpNormalTwist = Convert.ToDouble(dataRow["8"]); aa.UPHinfoMap.CrimpNormalMdps = Convert.ToDouble(dataRow["9"]);

                        aa.UPHinfoMap.CrimpDoubleDuplex = Convert.ToDouble(dataRow["10"]); aa.UPHinfoMap.CrimpDoubleDuplexMs = Convert.ToDouble(dataRow["11"]);
                        aa.UPHinfoMap.CrimpDoubleSide = Convert.ToDouble(dataRow["12"]); aa.UPHinfoMap.CrimpDoubleSideMs = Convert.ToDouble(dataRow["13"]);

                        aa.UPHinfoMap.CrimpSealDuplex = Convert.ToDouble(dataRow["14"]); aa.UPHinfoMap.CrimpSealDuplexMs = Convert.ToDouble(dataRow["15"]);
                        aa.UPHinfoMap.CrimpSealSideNormal = Convert.ToDouble(dataRow["16"]); aa.UPHinfoMap.CrimpSealSideNormalMs = Convert.ToDouble(dataRow["17"]);
                        aa.UPHinfoMap.CrimpSealSideNone = Convert.ToDouble(dataRow["18"]); aa.UPHinfoMap.CrimpSealSideNoneMs = Convert.ToDouble(dataRow["19"]);

                        aa.UPHinfoMap.CrimpSealSideSideDouble = Convert.ToDouble(dataRow["20"]);
                        aa.UPHinfoMap.CrimpSealDuplexTwist = Convert.ToDouble(dataRow["21"]);
                        aa.UPHinfoMap.CrimpSealSideTwist = Convert.ToDouble(dataRow["22"]);

                        aa.UPHinfoMap.SpecialCutShield1Core = Convert.ToDouble(dataRow["23"]);
                        aa.UPHinfoMap.SpecialCutShield2Core = Convert.ToDouble(dataRow["24"]);
                        aa.UPHinfoMap.SpecialCutShield3Core = Convert.ToDouble(dataRow["25"]);
                        aa.UPHinfoMap.SpecialCutShield4Core = Convert.ToDouble(dataRow["26"]);
                        aa.UPHinfoMap.SpecialCutShield5Core = Convert.ToDouble(dataRow["27"]);
                        aa.UPHinfoMap.SpecialCutShield6Core = Convert.ToDouble(dataRow["28"]);
                        aa.UPHinfoMap.SpecialCutShield7Core = Convert.ToDouble(dataRow["29"]);
                        aa.UPHinfoMap.SpecialCutShield8Core = Convert.ToDouble(dataRow["30"]);
                        aa.UPHinfoMap.SpecialCutShield9Core = Convert.ToDouble(dataRow["31"]);
                        aa.UPHinfoMap.SpecialCutShield10Core = Convert.ToDouble(dataRow["32"]);

                        aa.UPHinfoMap.SpecialCutTwistLeadWire = Convert.ToDouble(dataRow["33"]);
                        aa.UPHinfoMap.SpecialCut_050_080 = Convert.ToDouble(dataRow["34"]);
                        aa.UPHinfoMap.SpecialCut_081_250 = Convert.ToDouble(dataRow["35"]);
                        aa.UPHinfoMap.SpecialCut_251_600 = Convert.ToDouble(dataRow["36"]);

                        aa.UPHinfoMap.SpecialCutBattLeadWire = Convert.ToDouble(dataRow["37"]);
                        aa.UPHinfoMap.SpecialCutWheelSenserMarking = Convert.ToDouble(dataRow["38"]);
                        aa.UPHinfoMap.SpecialCutWheelSenser = Convert.ToDouble(dataRow["39"]);

                        aa.UPHinfoMap.StripEpbStrip1 = Convert.ToDouble(dataRow["40"]);
                        aa.UPHinfoMap.StripEpbStrip2 = Convert.ToDouble(dataRow["41"]);
                        aa.UPHinfoMap.StripEpbStrip3 = Convert.ToDouble(dataRow["42"]);
                        aa.UPHinfoMap.SemiAutoSealStripCrimp = Convert.ToDouble(dataRow["43"]);
                        aa.UPHinfoMap.SemiAutoStripCrimp = Convert.ToDouble(dataRow["44"]);

                        aa.UPHinfoMap.BCrimpStube = Convert.ToDouble(dataRow["45"]);
                        aa.UPHinfoMap.BCrimpStubeShield = Convert.ToDouble(dataRow["46"]);
                        aa.UPHinfoMap.BCrimpPVC = Convert.ToDouble(dataRow["47"]);
                        aa.UPHinfoMap.BCrimpSleev = Convert.ToDouble(dataRow["48"]);
                        aa.UPHinfoMap.BCrimpInsulator = Convert.ToDouble(dataRow["49"]);
                        aa.UPHinfoMap.BCrimpBracket = Convert.ToDouble(dataRow["50"]);
                        aa.UPHinfoMap.BCrimpGrommet = Convert.ToDouble(dataRow["51"]);
                        aa.UPHinfoMap.BCrimpRubberCover = Convert.ToDouble(dataRow["52"]);
                        aa.UPHinfoMap.BCrimpLampPVC = Convert.ToDouble(dataRow["53"]);
                        aa.UPHinfoMap.BCrimpLampHousing = Convert.ToDouble(dataRow["54"]);
                        aa.UPHinfoMap.BCrimpLampTube = Convert.ToDouble(dataRow["55"]);
                        aa.UPHinfoMap.BCrimpLampInnerSeal = Convert.ToDouble(dataRow["56"]);
                        aa.UPHinfoMap.BCrimpLampSeal = Convert.ToDouble(dataRow["57"]);
                        aa.UPHinfoMap.BCrimpSeal = Convert.ToDouble(dataRow["58"]);
                        aa.UPHinfoMap.BCrimpSealShield = Convert.ToDouble(dataRow["59"]);
                        aa.UPHinfoMap.BCrimpShieldPull = Convert.ToDouble(dataRow["60"]);
                        aa.UPHinfoMap.BCrimpShield1StTaping = Convert.ToDouble(dataRow["61"]);
                        aa.UPHinfoMap.BCrimpShield1StSTube = Convert.ToDouble(dataRow["62"]);
                        aa.UPHinfoMap.BCrimpShieldCut = Convert.ToDouble(dataRow["63"]);
                        aa.UPHinfoMap.BCrimpShieldInnerStrip = Convert.ToDouble(dataRow["64"]);
                        aa.UPHinfoMap.BCrimpTwistStrip = Convert.ToDouble(dataRow["65"]);
                        aa.UPHinfoMap.BCrimpMJointStrip = Convert.ToDouble(dataRow["66"]);
                        aa.UPHinfoMap.BCrimpEndingCut = Convert.ToDouble(dataRow["67"]);
                        aa.UPHinfoMap.BCrimpShieldCoreCut = Convert.ToDouble(dataRow["68"]);

                        aa.UPHinfoMap.SemiAutoLampSJoint = Convert.ToDouble(dataRow["69"]);
                        aa.UPHinfoMap.SemiAutoSJoint_030_Under = Convert.ToDouble(dataRow["70"]);
                        aa.UPHinfoMap.SemiAutoSJoint_031_050 = Convert.ToDouble(dataRow["71"]);
                        aa.UPHinfoMap.SemiAutoShield_030_Under = Convert.ToDouble(dataRow["72"]);
                        aa.UPHinfoMap.SemiAutoShield_031_050 = Convert.ToDouble(dataRow["73"]);
                        aa.UPHinfoMap.SemiAutoInnerShield = Convert.ToDouble(dataRow["74"]);
                        aa.UPHinfoMap.SemiAutoSeal_030_Under = Convert.ToDouble(dataRow["75"]);
                        aa.UPHinfoMap.SemiAutoSeal_031_Over = Convert.ToDouble(dataRow["76"]);
                        aa.UPHinfoMap.SemiAutoDouble_030_Under = Convert.ToDouble(dataRow["77"]);
                        aa.UPHinfoMap.SemiAutoDouble_031_Ovewr = Convert.ToDouble(dataRow["78"]);
                        aa.UPHinfoMap.SemiAutoSquib = Convert.ToDouble(dataRow["79"]);
                        aa.UPHinfoMap.SemiAutoLamp = Convert.ToDouble(dataRow["80"]);
                        aa.UPHinfoMap.SemiAutoSmallWire = Convert.ToDouble(dataRow["81"]);
                        aa.UPHinfoMap.SemiAuto_030_Under = Convert.ToDouble(dataRow["82"]);
                        aa.UPHinfoMap.SemiAuto_031_049 = Convert.ToDouble(dataRow["83"]);
                        aa.UPHinfoMap.SemiAuto_050_099 = Convert.ToDouble(dataRow["84"]);
                        aa.UPHinfoMap.SemiAuto_100_150 = Convert.ToDouble(dataRow["85"]);
                        aa.UPHinfoMap.SemiAuto_151_300 = Convert.ToDouble(dataRow["86"]);
                        aa.UPHinfoMap.SemiAuto_301_Over = Convert.ToDouble(dataRow["87"]);
                        aa.UPHinfoMap.SemiAutoUsmSide = Convert.ToDouble(dataRow["88"]);
                        aa.UPHinfoMap.SemiAutoUsmDuplex = Convert.ToDouble(dataRow["89"]);

                        aa.UPHinfoMap.EndingSJointTaping = Convert.ToDouble(dataRow["90"]);
                        aa.UPHinfoMap.EndingShieldTaping = Convert.ToDouble(dataRow["91"]);
                        aa.UPHinfoMap.EndingSpotTaping = Convert.ToDouble(dataRow["92"]);

                        aa.UPHinfoMap.EndingSTubeRingTml = Convert.ToDouble(dataRow["93"]);
                        aa.UPHinfoMap.EndingSTubeShield = Convert.ToDouble(dataRow["94"]);
                        aa.UPHinfoMap.EndingSTubeJoint = Convert.ToDouble(dataRow["95"]);
                        aa.UPHinfoMap.EndingSTubeSmall = Convert.ToDouble(dataRow["96"]);
                        aa.UPHinfoMap.EndingSTubeHev = Convert.ToDouble(dataRow["97"]);
                        aa.UPHinfoMap.EndingSTubeHeatGun = Convert.ToDouble(dataRow["98"]);

                        aa.UPHinfoMap.EndingInjectionConn1 = Convert.ToDouble(dataRow["99"]);
                        aa.UPHinfoMap.EndingInjectionConn2 = Convert.ToDouble(dataRow["100"]);
                        aa.UPHinfoMap.EndingInjectionConn3 = Convert.ToDouble(dataRow["101"]);
                        aa.UPHinfoMap.EndingInjectionBranch = Convert.ToDouble(dataRow["102"]);

                        aa.UPHinfoMap.EndingTwist3000_Side = Convert.ToDouble(dataRow["103"]);
                        aa.UPHinfoMap.EndingTwist6000_Side = Convert.ToDouble(dataRow["104"]);
                        aa.UPHinfoMap.EndingTwist9000_Side = Convert.ToDouble(dataRow["105"]);

                        aa.UPHinfoMap.EndingTwist3000_Small = Convert.ToDouble(dataRow["106"]);
                        aa.UPHinfoMap.EndingTwist6000_Small = Convert.ToDouble(dataRow["107"]);
                        aa.UPHinfoMap.EndingTwist9000_Small = Convert.ToDouble(dataRow["108"]);

                        aa.UPHinfoMap.EndingTwist3000_Duplex = Convert.ToDouble(dataRow["109"]);
                        aa.UPHinfoMap.EndingTwist6000_Duplex = Convert.ToDouble(dataRow["110"]);
                        aa.UPHinfoMap.EndingTwist9000_Duplex = Convert.ToDouble(dataRow["111"]);
                        aa.UPHinfoMap.EndingTwist3Core = Convert.ToDouble(dataRow["112"]);
                        aa.UPHinfoMap.Check_Epb_SubColor = Convert.ToDouble(dataRow["113"]);
                        aa.UPHinfoMap.Check_Epb_Marking = Convert.ToDouble(dataRow["114"]);
                        aa.UPHinfoMap.Check_WithStandVol = Convert.ToDouble(dataRow["115"]);
                        aa.UPHinfoMap.Check_WithStandVolWater = Convert.ToDouble(dataRow["116"]);
                        aa.UPHinfoMap.Check_RingTmlAirCheck = Convert.ToDouble(dataRow["117"]);
                        aa.UPHinfoMap.Check_Gate = Convert.ToDouble(dataRow["118"]);
                    }
                    
                }
            }

            // Entries whose Id matched no UPH row keep the UPHinfoMap values their constructor
            // gave them.
            return getData;
        }

        /// <summary>
        /// Reads the assembly grid into Place_Info_Assembly objects, one for each row that has a
        /// Name. Unlike getUPHGridData, rows with a blank Name are left out.
        /// </summary>
        private List<Place_Info_Assembly> getPlaceAssyData()
        {
            DataTable dataTable = gridControlAssemblyTable.DataSource as DataTable;

            List<Place_Info_Assembly> getData = new List<Place_Info_Assembly>();

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;
                if (string.IsNullOrEmpty(dataRow["Name"].ToString()))
                {
                    continue;
                }
                double OfficeDay = string.IsNullOrEmpty(dataRow["OfficeDay"].ToString()) ? 0 : Convert.ToDouble(dataRow["OfficeDay"]);
                double OfficeHour = string.IsNullOrEmpty(dataRow["OfficeHour"].ToString()) ? 0 : Convert.ToDouble(dataRow["OfficeHour"]);
                double ChangeTime = string.IsNullOrEmpty(dataRow["ChangeTime"].ToString()) ? 0 : Convert.ToDouble(dataRow["ChangeTime"]);
                double LotCount = string.IsNullOrEmpty(dataRow["LotCount"].ToString()) ? 0 : Convert.ToDouble(dataRow["LotCount"]);

                // Text columns are copied through ToString, so a DBNull mId or Subsidiary becomes
                // an empty string. The four numbers follow the same blank-to-0 rule as the work
                // table.
                Place_Info_Assembly info_Assy = new Place_Info_Assembly {
                    Id = dataRow["mId"].ToString(),
                    Subsidiary = dataRow["Subsidiary"].ToString(),
                    Name = dataRow["Name"].ToString(),
                    OfficeDay = OfficeDay,
                    OfficeHour = OfficeHour,
                    ChangeTime = ChangeTime,
                    LotCount = LotCount
                };
                getData.Add(info_Assy);
            }

            return getData;
        }

        /// <summary>
        /// Reads the crimp equipment grid and skips rows with an empty Category. Other text columns
        /// are copied as they are, with DBNull becoming an empty string.
        /// </summary>
        private List<Equipment_Info_Crimp> getEquipGridCrimp()
        {
            DataTable dataTable = gridControlEquipCrimp.DataSource as DataTable;

            List<Equipment_Info_Crimp> getData = new List<Equipment_Info_Crimp>();

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;

                if (string.IsNullOrEmpty(dataRow["Category"].ToString()))
                {
                    continue;
                }

                // Size holds up to three numbers separated by '*'. For example, "1200*800*1500"
                // gives Horizontal 1200, Vertical 800 and Height 1500, while "1200*800" leaves
                // Height at 0. An empty cell splits into one empty part, so all three stay 0, and
                // "1200**1500" gives Vertical 0.
                string sizeStr = dataRow["Size"].ToString(); // W*H*D;
                string[] strDivide = sizeStr.Split('*');
                int divCount = strDivide.Length;
                double[] sizeArr = new double[3];

                // A new double array starts as zeros, so any slot after the last part keeps 0, and
                // each empty part is stored as 0.
                for (int i = 0; i < divCount; i++)
                {
                    sizeArr[i] = string.IsNullOrEmpty(strDivide[i]) ? 0 : Convert.ToDouble(strDivide[i]);
                }

                // Size is filled through a nested initializer, which sets properties on the object
                // the constructor created. Price and Space use the same blank-to-0 rule as the
                // other numeric columns.
                Equipment_Info_Crimp info_Crimp = new Equipment_Info_Crimp {
                    Id = dataRow["mId"].ToString(),
                    IDNO = dataRow["IDNO"].ToString(),
                    ProcID = dataRow["ProcID"].ToString(),
                    Category = dataRow["Category"].ToString(),
                    ProcName = dataRow["ProcName"].ToString(),
                    EquipName = dataRow["EquipName"].ToString(),
                    Price = string.IsNullOrEmpty(dataRow["Price"].ToString()) ? 0 : Convert.ToDouble(dataRow["Price"]),
                    Size =
                    {
                        Horizontal = sizeArr[0],
                        Vertical = sizeArr[1],
                        Height = sizeArr[2]
                    },
                    Space = string.IsNullOrEmpty(dataRow["Space"].ToString()) ? 0 : Convert.ToDouble(dataRow["Space"])
                };

                getData.Add(info_Crimp);
            }

            return getData;
        }

        /// <summary>
        /// Reads gridControlEquipAssy into Equipment_Info objects, using the same Category skip and
        /// W*H*D size parsing as getEquipGridCrimp. Keep the two in step when changing either one.
        /// </summary>
        private List<Equipment_Info> getEquipGridAssy()
        {
            DataTable dataTable = gridControlEquipAssy.DataSource as DataTable;

            List<Equipment_Info> getData = new List<Equipment_Info>();

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;

                if (string.IsNullOrEmpty(dataRow["Category"].ToString()))
                {
                    continue;
                }

                // Parsed the same way as in the crimp reader: missing trailing parts and empty
                // parts become 0.
                string sizeStr = dataRow["Size"].ToString(); // W*H*D;
                string[] strDivide = sizeStr.Split('*');
                int divCount = strDivide.Length;
                double[] sizeArr = new double[3];

                for (int i = 0; i < divCount; i++)
                {
                    sizeArr[i] = string.IsNullOrEmpty(strDivide[i]) ? 0 : Convert.ToDouble(strDivide[i]);
                }

                Equipment_Info equipment_Info = new Equipment_Info {
                    Id = dataRow["mId"].ToString(),
                    IDNO = dataRow["IDNO"].ToString(),
                    ProcID = dataRow["ProcID"].ToString(),
                    Category = dataRow["Category"].ToString(),
                    ProcName = dataRow["ProcName"].ToString(),
                    EquipName = dataRow["EquipName"].ToString(),
                    Price = string.IsNullOrEmpty(dataRow["Price"].ToString()) ? 0 : Convert.ToDouble(dataRow["Price"]),
                    Size =
                    {
                        Horizontal = sizeArr[0],
                        Vertical = sizeArr[1],
                        Height = sizeArr[2]
                    },
                    Space = string.IsNullOrEmpty(dataRow["Space"].ToString()) ? 0 : Convert.ToDouble(dataRow["Space"])
                };

                getData.Add(equipment_Info);
            }

            return getData;
        }

        /// <summary>
        /// Reads gridControlST_Sub into STInfo_Sub objects. No row is skipped, so a row with every
        /// cell blank still yields an entry made of empty strings and zeros.
        /// </summary>
        private List<STInfo_Sub> getSTInfoSub()
        {
            DataTable dataTable = gridControlST_Sub.DataSource as DataTable;

            List<STInfo_Sub> getData = new List<STInfo_Sub>();

            foreach (var data in dataTable.Rows)
            {
                DataRow dataRow = data as DataRow;

                double Counts = string.IsNullOrEmpty(dataRow["Counts"].ToString()) ? 0 : Convert.ToDouble(dataRow["Counts"].ToString());
                double MOD = string.IsNullOrEmpty(dataRow["MOD"].ToString()) ? 0 : Convert.ToDouble(dataRow["MOD"].ToString());
                double UseTime = string.IsNullOrEmpty(dataRow["UseTime"].ToString()) ? 0 : Convert.ToDouble(dataRow["UseTime"].ToString());
                double MODAPTS = string.IsNullOrEmpty(dataRow["MODAPTS"].ToString()) ? 0 : Convert.ToDouble(dataRow["MODAPTS"].ToString());
                double StandardTime = string.IsNullOrEmpty(dataRow["StandardTime"].ToString()) ? 0 : Convert.ToDouble(dataRow["StandardTime"].ToString());

                // Text columns are copied through ToString, so DBNull cells become empty strings
                // rather than null.
                STInfo_Sub st_info_sub = new STInfo_Sub {
                    Id = dataRow["mId"].ToString(),
                    IDNO = dataRow["IDNO"].ToString(),
                    ManageNo = dataRow["ManageNo"].ToString(),
                    CategoryL = dataRow["CategoryL"].ToString(),
                    CategoryM = dataRow["CategoryM"].ToString(),
                    Category1 = dataRow["Category1"].ToString(),
                    Category2 = dataRow["Category2"].ToString(),
                    Unit = dataRow["Unit"].ToString(),
                    ObjUnit = dataRow["ObjUnit"].ToString(),
                    Counts = Counts,
                    MOD = MOD,
                    UseTime = UseTime,
                    MODAPTS = MODAPTS,
                    StandardTime = StandardTime
                };

                getData.Add(st_info_sub);
            }

            return getData;
        }
    }
}
