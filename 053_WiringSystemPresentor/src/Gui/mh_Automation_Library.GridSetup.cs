/*
 * Builds the layouts of several DevExpress banded grids on this ribbon form and fills them. The
 * grids cover UPH figures, crimp and assembly equipment, and standard times. Each setup clears the
 * view, then creates bands and columns from parallel caption and field-name arrays. It then calls
 * a fill method that copies the view's column field names into a new DataTable, adds one row per
 * item from a form-level list, binds the table as the grid's DataSource and best-fits the columns.
 * Because the table schema is copied from the view, the columns must be built before the fill
 * runs, and every field name the fill writes must already be one of those columns. The equipment
 * grids also add a band for each place and subcategory, and fill each equipment row with the space
 * and price that each place's equipment map holds for that IDNO. The form-level lists are only
 * read, except mh_STinfo_Sub_List, which is replaced by its sorted form.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;

// using Lemonade.Utility.Gui; (no file declares this namespace)
// using Lemonade.Utility.BarcodeHelper; (no file declares this namespace)
// using Lemonade.Utility.Files; (no file declares this namespace)

// using WiringSystem.Model.Entities; (no file declares this namespace)
// using WiringSystem.Model.BLH; (no file declares this namespace)
// using WiringSystem.Model.DataSource.CoSo; (no file declares this namespace)
// using WiringSystem.Presentor.UserControls; (no file declares this namespace)
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Gan Data

        #region UPH
        /// <summary>
        /// Fills the UPH grid without building any columns. The schema is whatever columns
        /// gridViewUPH already has, and each crimp place becomes one row holding its identity
        /// fields and its Crimp_UPH figures.
        /// </summary>
        private void SetDataGridViewUPH()
        {
            #region New

            // A new table is made on each call, so rebinding replaces the old rows instead of
            // appending to them.
            DataTable dtsource = new DataTable();

            //바인딩용 필드(속성)만 만들어둔다.
            foreach (BandedGridColumn bgColumn in gridViewUPH.Columns)
            {
                // A DataColumn created from a name alone gets DataTable's default string type, so
                // grid sorting and filtering compare text: "10" sorts before "9".
                DataColumn dtColumn = new DataColumn(bgColumn.FieldName);
                dtsource.Columns.Add(dtColumn);
            }

            // An empty list still yields a table with every column but no rows, so the grid shows
            // headers only.
            foreach (MH_Place_Info_Crimp item in mh_Crimp_info_List)
            {
                DataRow dr = dtsource.NewRow();
                // Each key must match a field name among the view's columns. The DataRow indexer
                // throws ArgumentException for an unknown name, which aborts the fill before
                // anything is bound. View columns that are never written here stay DBNull.
                dr["mId"] = item.Id;
                dr["Subsidiary"] = item.Subsidiary;
                // The UPH block below reads item.Crimp_UPH for every cell, so a place whose
                // Crimp_UPH is null throws NullReferenceException and no table gets bound.
                dr["Name"] = item.Name;
                /* UPH */
                    dr["CrimpNormalDuplex"] = item.Crimp_UPH.CrimpNormalDuplex;
                    dr["CrimpNormalDuplexMs"] = item.Crimp_UPH.CrimpNormalDuplexMs;
                    dr["CrimpNormalSide"] = item.Crimp_UPH.CrimpNormalSide;
                    dr["CrimpNormalSideMs"] = item.Crimp_UPH.CrimpNormalSideMs;
                    dr["CrimpNormalNone"] = item.Crimp_UPH.CrimpNormalNone;
                    dr["CrimpNormalNoneMs"] = item.Crimp_UPH.CrimpNormalNoneMs;
                    dr["CrimpNormalTwist"] = item.Crimp_UPH.CrimpNormalTwist;
                    dr["CrimpNormalMdps"] = item.Crimp_UPH.CrimpNormalMdps;
                    dr["CrimpDoubleDuplex"] = item.Crimp_UPH.CrimpDoubleDuplex;
                    dr["CrimpDoubleDuplexMs"] = item.Crimp_UPH.CrimpDoubleDuplexMs;
                    dr["CrimpDoubleSide"] = item.Crimp_UPH.CrimpDoubleSide;
                    dr["CrimpDoubleSideMs"] = item.Crimp_UPH.CrimpDoubleSideMs;

                    dr["CrimpSealDuplex"] = item.Crimp_UPH.CrimpSealDuplex;
                    dr["CrimpSealDuplexMs"] = item.Crimp_UPH.CrimpSealDuplexMs;
                    dr["CrimpSealSideNormal"] = item.Crimp_UPH.CrimpSealSideNormal;
                    dr["CrimpSealSideNormalMs"] = item.Crimp_UPH.CrimpSealSideNormalMs;
                    dr["CrimpSealSideNone"] = item.Crimp_UPH.CrimpSealSideNone;
                    dr["CrimpSealSideNoneMs"] = item.Crimp_UPH.CrimpSealSideNoneMs;
                    
                    dr["CrimpSealSideSideDouble"] = item.Crimp_UPH.CrimpSealSideSideDouble;
                    dr["CrimpSealDuplexTwist"] = item.Crimp_UPH.CrimpSealDuplexTwist;
                    dr["CrimpSealSideTwist"] = item.Crimp_UPH.CrimpSealSideTwist;

                    dr["Ethernet"] = item.Crimp_UPH.Ethernet;

                    dr["SpecialCutShield1Core"] = item.Crimp_UPH.SpecialCutShield1Core;
                    dr["SpecialCutShield2Core"] = item.Crimp_UPH.SpecialCutShield2Core;
                    dr["SpecialCutShield3Core"] = item.Crimp_UPH.SpecialCutShield3Core;
                    dr["SpecialCutShield4Core"] = item.Crimp_UPH.SpecialCutShield4Core;
                    dr["SpecialCutShield5Core"] = item.Crimp_UPH.SpecialCutShield5Core;
                    dr["SpecialCutShield6Core"] = item.Crimp_UPH.SpecialCutShield6Core;
                    dr["SpecialCutShield7Core"] = item.Crimp_UPH.SpecialCutShield7Core;
                    dr["SpecialCutShield8Core"] = item.Crimp_UPH.SpecialCutShield8Core;
                    dr["SpecialCutShield9Core"] = item.Crimp_UPH.SpecialCutShield9Core;
                    dr["SpecialCutShield10Core"] = item.Crimp_UPH.SpecialCutShield10Core;

                    dr["SpecialCutTwistLeadWire"] = item.Crimp_UPH.SpecialCutTwistLeadWire;
                    dr["SpecialCut_050_080"] = item.Crimp_UPH.SpecialCut_050_080;
                    dr["SpecialCut_081_250"] = item.Crimp_UPH.SpecialCut_081_250;
                    dr["SpecialCut_251_600"] = item.Crimp_UPH.SpecialCut_251_600;
                    dr["SpecialCutBattLeadWire"] = item.Crimp_UPH.SpecialCutBattLeadWire;
                    dr["SpecialCutWheelSenserMarking"] = item.Crimp_UPH.SpecialCutWheelSenserMarking;
                    dr["SpecialCutWheelSenser"] = item.Crimp_UPH.SpecialCutWheelSenser;

                    dr["StripEpbStrip1"] = item.Crimp_UPH.StripEpbStrip1;
                    dr["StripEpbStrip2"] = item.Crimp_UPH.StripEpbStrip2;
                    dr["StripEpbStrip3"] = item.Crimp_UPH.StripEpbStrip3;

                    dr["SemiAutoSealStripCrimp"] = item.Crimp_UPH.SemiAutoSealStripCrimp;
                    dr["SemiAutoStripCrimp"] = item.Crimp_UPH.SemiAutoStripCrimp;

                    dr["BCrimpStube"] = item.Crimp_UPH.BCrimpStube;
                    dr["BCrimpStubeShield"] = item.Crimp_UPH.BCrimpStubeShield;
                    dr["BCrimpPVC"] = item.Crimp_UPH.BCrimpPVC;
                    dr["BCrimpSleev"] = item.Crimp_UPH.BCrimpSleev;
                    dr["BCrimpInsulator"] = item.Crimp_UPH.BCrimpInsulator;
                    dr["BCrimpBracket"] = item.Crimp_UPH.BCrimpBracket;
                    dr["BCrimpGrommet"] = item.Crimp_UPH.BCrimpGrommet;
                    dr["BCrimpRubberCover"] = item.Crimp_UPH.BCrimpRubberCover;
                    dr["BCrimpRingwinding"] = item.Crimp_UPH.BCrimpRingwinding;
                    dr["BCrimpLampPVC"] = item.Crimp_UPH.BCrimpLampPVC;
                    dr["BCrimpLampHousing"] = item.Crimp_UPH.BCrimpLampHousing;
                    dr["BCrimpLampTube"] = item.Crimp_UPH.BCrimpLampTube;
                    dr["BCrimpLampInnerSeal"] = item.Crimp_UPH.BCrimpLampInnerSeal;
                    dr["BCrimpLampSeal"] = item.Crimp_UPH.BCrimpLampSeal;
                    dr["BCrimpSeal"] = item.Crimp_UPH.BCrimpSeal;
                    dr["BCrimpSealShield"] = item.Crimp_UPH.BCrimpSealShield;
                    dr["BCrimpShieldPull"] = item.Crimp_UPH.BCrimpShieldPull;
                    dr["BCrimpShield1StTaping"] = item.Crimp_UPH.BCrimpShield1StTaping;
                    dr["BCrimpShield1StSTube"] = item.Crimp_UPH.BCrimpShield1StSTube;
                    dr["BCrimpShieldWinding"] = item.Crimp_UPH.BCrimpShieldWinding;
                    dr["BCrimpShieldCut"] = item.Crimp_UPH.BCrimpShieldCut;
                    dr["BCrimpShieldInnerStrip"] = item.Crimp_UPH.BCrimpShieldInnerStrip;
                    dr["BCrimpTwistStrip"] = item.Crimp_UPH.BCrimpTwistStrip;
                    dr["BCrimpMJointStrip"] = item.Crimp_UPH.BCrimpMJointStrip;
                    dr["BCrimpEndingCut"] = item.Crimp_UPH.BCrimpEndingCut;
                    dr["BCrimpShieldCoreCut"] = item.Crimp_UPH.BCrimpShieldCoreCut;

                    dr["SemiAutoLampSJoint"] = item.Crimp_UPH.SemiAutoLampSJoint;
                    dr["SemiAutoSJoint_050_Under"] = item.Crimp_UPH.SemiAutoSJoint_050_Under;
                    dr["SemiAutoSJoint_051_080"] = item.Crimp_UPH.SemiAutoSJoint_051_080;
                    dr["SemiAutoShield_050_Under"] = item.Crimp_UPH.SemiAutoShield_050_Under;
                    dr["SemiAutoShield_051_080"] = item.Crimp_UPH.SemiAutoShield_051_080;
                    dr["SemiAutoInnerShield"] = item.Crimp_UPH.SemiAutoInnerShield;
                    dr["SemiAutoSeal_050_Under"] = item.Crimp_UPH.SemiAutoSeal_050_Under;
                    dr["SemiAutoSeal_051_Over"] = item.Crimp_UPH.SemiAutoSeal_051_Over;
                    dr["SemiAutoDouble_050_Under"] = item.Crimp_UPH.SemiAutoDouble_050_Under;
                    // The column key here is spelled differently from the property it reads, so
                    // the grid column must carry this exact key, not the property name.
                    dr["SemiAutoDouble_051_Ovewr"] = item.Crimp_UPH.SemiAutoDouble_051_Over;
                    dr["SemiAutoSquib"] = item.Crimp_UPH.SemiAutoSquib;
                    dr["SemiAutoLamp"] = item.Crimp_UPH.SemiAutoLamp;
                    dr["SemiAutoSmallWire"] = item.Crimp_UPH.SemiAutoSmallWire;
                    dr["SemiAuto_050_Under"] = item.Crimp_UPH.SemiAuto_050_Under;
                    dr["SemiAuto_051_080"] = item.Crimp_UPH.SemiAuto_051_080;
                    dr["SemiAuto_081_099"] = item.Crimp_UPH.SemiAuto_081_099;
                    dr["SemiAuto_100_200"] = item.Crimp_UPH.SemiAuto_100_200;
                    dr["SemiAuto_201_400"] = item.Crimp_UPH.SemiAuto_201_400;
                    dr["SemiAuto_401_Over"] = item.Crimp_UPH.SemiAuto_401_Over;
                    dr["SemiAutoUsmSide"] = item.Crimp_UPH.SemiAutoUsmSide;
                    dr["SemiAutoUsmDuplex"] = item.Crimp_UPH.SemiAutoUsmDuplex;
                    dr["SemiAutoUsmRing"] = item.Crimp_UPH.SemiAutoUsmRing;

                    dr["EndingSJointTaping"] = item.Crimp_UPH.EndingSJointTaping;
                    dr["EndingShieldTaping"] = item.Crimp_UPH.EndingShieldTaping;
                    dr["EndingSpotTaping"] = item.Crimp_UPH.EndingSpotTaping;
                    dr["EndingSTubeRingTml"] = item.Crimp_UPH.EndingSTubeRingTml;
                    dr["EndingSTubeShield"] = item.Crimp_UPH.EndingSTubeShield;
                    dr["EndingSTubeJoint"] = item.Crimp_UPH.EndingSTubeJoint;
                    dr["EndingSTubeSmall"] = item.Crimp_UPH.EndingSTubeSmall;
                    dr["EndingSTubeHev"] = item.Crimp_UPH.EndingSTubeHev;
                    dr["EndingSTubeHeatGun"] = item.Crimp_UPH.EndingSTubeHeatGun;

                    dr["EndingInjectionConn1"] = item.Crimp_UPH.EndingInjectionConn1;
                    dr["EndingInjectionConn2"] = item.Crimp_UPH.EndingInjectionConn2;
                    dr["EndingInjectionConn3"] = item.Crimp_UPH.EndingInjectionConn3;
                    dr["EndingInjectionBranch"] = item.Crimp_UPH.EndingInjectionBranch;
                    dr["EndingTwist3000_Side"] = item.Crimp_UPH.EndingTwist3000_Side;
                    dr["EndingTwist6000_Side"] = item.Crimp_UPH.EndingTwist6000_Side;
                    dr["EndingTwist9000_Side"] = item.Crimp_UPH.EndingTwist9000_Side;
                    dr["EndingTwist3000_Small"] = item.Crimp_UPH.EndingTwist3000_Small;
                    dr["EndingTwist6000_Small"] = item.Crimp_UPH.EndingTwist6000_Small;
                    dr["EndingTwist9000_Small"] = item.Crimp_UPH.EndingTwist9000_Small;
                    dr["EndingTwist3000_Duplex"] = item.Crimp_UPH.EndingTwist3000_Duplex;
                    dr["EndingTwist6000_Duplex"] = item.Crimp_UPH.EndingTwist6000_Duplex;
                    dr["EndingTwist9000_Duplex"] = item.Crimp_UPH.EndingTwist9000_Duplex;
                    dr["EndingTwist3Core"] = item.Crimp_UPH.EndingTwist3Core;

                    dr["Check_Epb_SubColor"] = item.Crimp_UPH.Check_Epb_SubColor;
                    dr["Check_Epb_Marking"] = item.Crimp_UPH.Check_Epb_Marking;
                    dr["Check_WithStandVol"] = item.Crimp_UPH.Check_WithStandVol;
                    dr["Check_WithStandVolWater"] = item.Crimp_UPH.Check_WithStandVolWater;
                    dr["Check_RingTmlAirCheck"] = item.Crimp_UPH.Check_RingTmlAirCheck;
                    dr["Check_Gate"] = item.Crimp_UPH.Check_Gate;
                // The row is added only after all its cells are set. If any assignment throws,
                // neither this row nor the table reaches the grid.
                dtsource.Rows.Add(dr);
            }

            // Assigning DataSource replaces the previous binding. BestFitColumns runs afterwards
            // so that widths are measured against the new rows.
            gridControlUPH.DataSource = dtsource;
            gridViewUPH.BestFitColumns();

            #endregion
        }
        #endregion

        #region EquipInfo
        #region Crimp
        /// <summary>
        /// Rebuilds the crimp grid and then the assembly grid. The two share no controls or data,
        /// so neither call depends on the other.
        /// </summary>
        private void SetGridEquipInfo()
        {
            SetGridEquipInfoCrimp();
            SetGridEquipInfoAssy();
        }
        private void SetGridEquipInfoCrimp()
        {
            // Clearing bands and columns first makes repeated calls rebuild the layout rather than
            // stack duplicates. It also resets the field list that the fill step copies into its
            // DataTable.
            gridViewEquipCrimp.Bands.Clear();
            gridViewEquipCrimp.Columns.Clear();

            // The top band holds two child groups: gb2 for identity columns and gb3 for default
            // values. Each band is passed to SetGridBandHeader together with the view it belongs
            // to.
            GridBand gb1 = new GridBand() { Caption = "가공설비" };
            SetGridBandHeader(gb1, gridViewEquipCrimp);

            GridBand gb2 = new GridBand() { Caption = "구분" };
            SetGridBandHeader(gb2, gridViewEquipCrimp);
            gb1.Children.Add(gb2);

            //정보
            string[] arcap = { "mId"
                              , "IDNO"
                              , "공정ID"
                              , "공정"
                              , "항목"
                              , "설비명"
                              ,"설비면적"
                              };

            // arfld and arcap are parallel: the i-th caption labels the i-th field. The loop bound
            // is arfld.Length, so a shorter arcap throws IndexOutOfRangeException and extra
            // captions are ignored.
            string[] arfld = { "mId"
                              , "IDNO"
                              , "ProcID"
                              , "Category"
                              , "ProcName"
                              ,"EquipName"
                              ,"Size"
                              };

            //속성의 개수만큼 배열 선언
            int leng = arfld.Length;
            BandedGridColumn[] arclm = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                // AddField creates a column bound by field name. That name later becomes a
                // DataTable column and a row key in SetDataGridEquipInfo_Crimp.
                arclm[i] = gridViewEquipCrimp.Columns.AddField(arfld[i]);
                arclm[i].Caption = arcap[i];
                arclm[i].OwnerBand = gb2;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridBandColumn(arclm[i]);
            }

            // The second child group of gb1 shows each equipment's own area and unit price, as
            // opposed to the per-place values further right.
            GridBand gb3 = new GridBand() { Caption = "기본값" };
            SetGridBandHeader(gb3, gridViewEquipCrimp);
            gb1.Children.Add(gb3);

            //정보
            arcap = new string[] { "면적(㎡)", "설비단가" };
            arfld = new string[] { "Space", "Price" };

            //속성의 개수만큼 배열 선언
            leng = arfld.Length;
            BandedGridColumn[] arclm3 = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm3[i] = gridViewEquipCrimp.Columns.AddField(arfld[i]);
                arclm3[i].Caption = arcap[i];
                arclm3[i].OwnerBand = gb3;
                // Only these two columns allow merging, so equal adjacent values can be shown as
                // one cell when the view enables cell merging.
                arclm3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridBandColumn(arclm3[i]);
            }

            // Each key becomes a category band and each listed string becomes a subcategory band
            // under it. Bands are created in the order the dictionary enumerates.
            Dictionary<string, List<string>> mhCrimpPlaceDic = GetCrimpPlaceDic(mh_Crimp_info_List);

            foreach (var item in mhCrimpPlaceDic)
            {
                // Category bands are not added as children of gb1 here. They are passed to
                // SetGridBandHeader with the view, just like gb1 itself.
                GridBand gbCategory = new GridBand() { Caption = item.Key };
                SetGridBandHeader(gbCategory, gridViewEquipCrimp);

                foreach (var subitem in item.Value)
                {
                    GridBand gbSubcategory = new GridBand() { Caption = subitem };
                    SetGridBandHeader(gbSubcategory, gridViewEquipCrimp);
                    gbCategory.Children.Add(gbSubcategory);

                    // The fill step writes GetFieldName(place name) + "_Space" and + "_Price" for
                    // every place that lists an equipment IDNO. Columns with those exact field
                    // names must therefore exist, or the row indexer throws.
                    AddEquipColumn(gridViewEquipCrimp, gbSubcategory, subitem);
                }
            }

            //Data Table에 정보 업체 정보 추가
            SetDataGridEquipInfo_Crimp();
        }
        /// <summary>
        /// Writes one row per crimp equipment: its base fields, a formatted size, then the space
        /// and price recorded by each crimp place that uses that IDNO.
        /// </summary>
        private void SetDataGridEquipInfo_Crimp()
        {
            DataTable dtsource = new DataTable();

            //바인딩용 필드(속성)만 만들어둔다.
            foreach (BandedGridColumn bgColumn in gridViewEquipCrimp.Columns)
            {
                DataColumn dtColumn = new DataColumn(bgColumn.FieldName);
                dtsource.Columns.Add(dtColumn);
            }

            foreach (MH_Equip_Crimp item in mh_Equip_Crimp_List)
            {
                string strIDNO = item.IDNO;
                string strSize = "";

                // Size text depends on the dimensions. Horizontal 1200, Vertical 800, Height 0
                // gives "1200*800"; with Height 1500 it gives "1200*800*1500"; with Horizontal 0
                // the text stays empty whatever the other values are.
                if (item.Size.Horizontal > 0)
                {
                    strSize = (item.Size.Height > 0 ?
                               item.Size.Horizontal + "*" + item.Size.Vertical + "*" + item.Size.Height
                             : item.Size.Horizontal + "*" + item.Size.Vertical);
                }
                

                // Base cells come straight from the equipment item. The loop below then adds
                // per-place values keyed by IDNO.
                DataRow dr = dtsource.NewRow();
                dr["mId"] = item.Id;
                dr["IDNO"] = strIDNO;
                dr["ProcID"] = item.ProcID;
                dr["Category"] = item.Category;
                dr["ProcName"] = item.ProcName;
                dr["EquipName"] = item.EquipName;
                dr["Price"] = item.Price;
                dr["Size"] = strSize;
                dr["Space"] = item.Space;

                // Every equipment row checks every crimp place. A place without an entry for this
                // IDNO leaves its two cells DBNull, which shows as empty.
                foreach (var crimp in mh_Crimp_info_List)
                {
                    if (!crimp.Crimp_Equip.ContainsKey(strIDNO))
                        continue;

                    // If two places map to the same field name, the later place in the list
                    // overwrites the earlier one's cells in this row.
                    string temp = GetFieldName(crimp.Name);

                    // Space and price come from the place's own entry for this equipment, so the
                    // same IDNO can show different values under different places.
                    dr[temp + "_Space"] = crimp.Crimp_Equip[strIDNO].space;
                    dr[temp + "_Price"] = crimp.Crimp_Equip[strIDNO].price;
                }

                dtsource.Rows.Add(dr);
            }

            gridControlEquipCrimp.DataSource = dtsource;
            gridViewEquipCrimp.BestFitColumns();
        }


        #endregion

        #region Assy
        /// <summary>
        /// Mirrors the crimp layout on gridViewEquipAssy, built from mh_Assy_info_List and
        /// GetAssyPlaceDic. A layout change made to one method is not picked up by the other.
        /// </summary>
        private void SetGridEquipInfoAssy()
        {
            gridViewEquipAssy.Bands.Clear();
            gridViewEquipAssy.Columns.Clear();

            GridBand gb1 = new GridBand() { Caption = "조립설비" };
            SetGridBandHeader(gb1, gridViewEquipAssy);

            GridBand gb2 = new GridBand() { Caption = "구분" };
            SetGridBandHeader(gb2, gridViewEquipAssy);
            gb1.Children.Add(gb2);

            //정보
            string[] arcap = { "mId"
                              , "IDNO"
                              , "공정ID"
                              , "분류"
                              , "공정명"
                              , "설비명"
                              ,"설비면적"
                              };

            // The field names are identical to the crimp grid even where the captions differ, so
            // the assembly fill step writes the same base keys.
            string[] arfld = { "mId"
                              , "IDNO"
                              , "ProcID"
                              , "Category"
                              , "ProcName"
                              ,"EquipName"
                              ,"Size"
                              };

            //속성의 개수만큼 배열 선언
            int leng = arfld.Length;
            BandedGridColumn[] arclm = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm[i] = gridViewEquipAssy.Columns.AddField(arfld[i]);
                arclm[i].Caption = arcap[i];
                arclm[i].OwnerBand = gb2;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridBandColumn(arclm[i]);
            }

            GridBand gb3 = new GridBand() { Caption = "기본값" };
            SetGridBandHeader(gb3, gridViewEquipAssy);
            gb1.Children.Add(gb3);

            //정보
            arcap = new string[] { "면적(㎡)", "설비단가" };
            arfld = new string[] { "Space", "Price" };

            //속성의 개수만큼 배열 선언
            leng = arfld.Length;
            BandedGridColumn[] arclm3 = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm3[i] = gridViewEquipAssy.Columns.AddField(arfld[i]);
                arclm3[i].Caption = arcap[i];
                arclm3[i].OwnerBand = gb3;
                arclm3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridBandColumn(arclm3[i]);
            }

            // The place dictionary here comes from the assembly place list. Its subcategories must
            // produce the "_Space" and "_Price" columns that SetDataGridEquipInfo_Assy writes.
            Dictionary<string, List<string>> mhAssyPlaceDic = GetAssyPlaceDic(mh_Assy_info_List);

            foreach (var item in mhAssyPlaceDic)
            {
                GridBand gbCategory = new GridBand() { Caption = item.Key };
                SetGridBandHeader(gbCategory, gridViewEquipAssy);

                foreach (var subitem in item.Value)
                {
                    GridBand gbSubcategory = new GridBand() { Caption = subitem };
                    SetGridBandHeader(gbSubcategory, gridViewEquipAssy);
                    gbCategory.Children.Add(gbSubcategory);

                    AddEquipColumn(gridViewEquipAssy, gbSubcategory, subitem);
                }
            }

            //Data Table에 정보 업체 정보 추가
            SetDataGridEquipInfo_Assy();
        }
        /// <summary>
        /// Fills the assembly equipment grid the same way as the crimp one, reading
        /// mh_Equip_Assy_List and each assembly place's Assy_Equip map.
        /// </summary>
        private void SetDataGridEquipInfo_Assy()
        {
            DataTable dtsource = new DataTable();

            //바인딩용 필드(속성)만 만들어둔다.
            foreach (BandedGridColumn bgColumn in gridViewEquipAssy.Columns)
            {
                DataColumn dtColumn = new DataColumn(bgColumn.FieldName);
                dtsource.Columns.Add(dtColumn);
            }

            foreach (MH_Equip_Assy item in mh_Equip_Assy_List)
            {
                string strIDNO = item.IDNO;
                string strSize = "";


                // Uses the same size rule as the crimp grid: empty when Horizontal is not
                // positive, and a third part only when Height is positive.
                if (item.Size.Horizontal > 0)
                {
                    strSize = (item.Size.Height > 0 ?
                               item.Size.Horizontal + "*" + item.Size.Vertical + "*" + item.Size.Height
                             : item.Size.Horizontal + "*" + item.Size.Vertical);
                }
                DataRow dr = dtsource.NewRow();
                dr["mId"] = item.Id;
                dr["IDNO"] = strIDNO;
                dr["ProcID"] = item.ProcID;
                dr["Category"] = item.Category;
                dr["ProcName"] = item.ProcName;
                dr["EquipName"] = item.EquipName;
                dr["Price"] = item.Price;
                dr["Size"] = strSize;
                dr["Space"] = item.Space;

                foreach (var assy in mh_Assy_info_List)
                {
                    // Assembly places without this IDNO leave their cells DBNull. If places share
                    // a field name, the last one wins.
                    if (!assy.Assy_Equip.ContainsKey(strIDNO))
                        continue;

                    string temp = GetFieldName(assy.Name);

                    dr[temp + "_Space"] = assy.Assy_Equip[strIDNO].space;
                    dr[temp + "_Price"] = assy.Assy_Equip[strIDNO].price;
                }

                dtsource.Rows.Add(dr);
            }

            // Rebinding replaces the previous assembly table, and the column widths are recomputed
            // for the new rows.
            gridControlEquipAssy.DataSource = dtsource;
            gridViewEquipAssy.BestFitColumns();
        }

        #endregion
        #endregion

        #region ST
        /// <summary>
        /// Builds the subsidiary and assembly standard-time grids and then the skill-level grid.
        /// Each builds its own columns and then fills itself.
        /// </summary>
        private void SetGridSTinfo()
        {
            SetGridSTinfoSub();
            SetGridSTinfoAssy();
            SetGridSTinfoUserLevel();
        }
        /// <summary>
        /// Puts all sixteen fields in one band and then fills the grid with SetDataGridSTinfo_Assy,
        /// so the columns exist before the table copies them.
        /// </summary>
        private void SetGridSTinfoAssy()
        {
            gridViewST_Assy.Bands.Clear();
            gridViewST_Assy.Columns.Clear();

            GridBand gb1 = new GridBand() { Caption = "조립 표준시간" };
            SetGridBandHeader(gb1, gridViewST_Assy);

            //정보
            string[] arcap = { "mId", "IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준", "MODAPTS", "설비시간", "정미시간", "표준시간", "원수", "분석시간", "계산식"
                               };

            // Captions pair with fields by position. Field "MOD" is shown under the caption
            // "MODAPTS", while field "MODAPTS" is shown under the next caption.
            string[] arfld = { "mId", "IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD", "UseTime", "MODAPTS", "StandardTime", "Counts", "ResultTime", "Fomula"
                                };

            //속성의 개수만큼 배열 선언
            int leng = arfld.Length;
            BandedGridColumn[] arclm = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm[i] = gridViewST_Assy.Columns.AddField(arfld[i]);
                arclm[i].Caption = arcap[i];
                // Every column belongs to the single band. These columns are styled through
                // SetGridColumn rather than the SetGridBandColumn used by the equipment grids.
                arclm[i].OwnerBand = gb1;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridColumn(arclm[i]);
            }

            SetDataGridSTinfo_Assy();
        }
        /// <summary>
        /// Has the same field and caption layout as the assembly standard-time grid, but builds
        /// gridViewST_Sub and fills it from mh_STinfo_Sub_List.
        /// </summary>
        private void SetGridSTinfoSub() {
            gridViewST_Sub.Bands.Clear();
            gridViewST_Sub.Columns.Clear();

            GridBand gb1 = new GridBand() { Caption = "서브 표준시간" };
            SetGridBandHeader(gb1, gridViewST_Sub);

            //정보
            string[] arcap = { "mId", "IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준", "MODAPTS", "설비시간", "정미시간", "표준시간", "원수", "분석시간", "계산식"
                               };

            string[] arfld = { "mId", "IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD", "UseTime", "MODAPTS", "StandardTime", "Counts", "ResultTime", "Fomula"
                                };

            //속성의 개수만큼 배열 선언
            int leng = arfld.Length;
            BandedGridColumn[] arclm = new BandedGridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm[i] = gridViewST_Sub.Columns.AddField(arfld[i]);
                arclm[i].Caption = arcap[i];
                arclm[i].OwnerBand = gb1;
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridColumn(arclm[i]);
            }

            SetDataGridSTinfo_Sub();
        }
        /// <summary>
        /// Clears only Columns, never bands, and holds the results as plain GridColumn. It works on
        /// a view whose AddField returns a column assignable to GridColumn.
        /// </summary>
        private void SetGridSTinfoUserLevel()
        {
            gridViewUserLevel.Columns.Clear();

            //정보
            string[] arcap = { "mId", "숙련도", "보정치" };
            string[] arfld = { "mId", "Level", "Value" };

            //속성의 개수만큼 배열 선언
            int leng = arfld.Length;
            // There are three fields (id, level and value), paired with captions by position as in
            // the other grids.
            GridColumn[] arclm = new GridColumn[leng];

            //속성의 개수만큼 Column 추가
            for (int i = 0; i < leng; i++)
            {
                arclm[i] = gridViewUserLevel.Columns.AddField(arfld[i]);
                arclm[i].Caption = arcap[i];
                // 컬럼헤더,배경색상,행높이 등의 정보 설정
                SetGridColumn(arclm[i]);
            }

            // The fill runs after the columns exist, so the schema it reads from the view is
            // complete.
            SetDataGridSTUserLevel();
        }

        /// <summary>
        /// Copies the view's field names into a new table, sorts the subsidiary list and adds one
        /// row per entry in that sorted order.
        /// </summary>
        private void SetDataGridSTinfo_Sub()
        {
            DataTable dtsource = new DataTable();

            //바인딩용 필드(속성)만 만들어둔다.
            foreach (BandedGridColumn bgColumn in gridViewST_Sub.Columns)
            {
                // The foreach casts each view column to BandedGridColumn, which holds because
                // gridViewST_Sub was built through AddField on its banded column collection.
                DataColumn dtColumn = new DataColumn(bgColumn.FieldName);
                dtsource.Columns.Add(dtColumn);
            }

            // The sorted list replaces the form-level field, so every later reader of
            // mh_STinfo_Sub_List sees this order too.
            mh_STinfo_Sub_List = StSSorted(mh_STinfo_Sub_List);

            // Rows are added in sorted order. That order is what the grid shows until the user
            // sorts a column.
            foreach (MH_STInfo_Sub item in mh_STinfo_Sub_List)
            {
                DataRow dr = dtsource.NewRow();
                dr["mId"] = item.Id;
                dr["IDNO"] = item.IDNO;
                dr["ManageNo"] = item.ManageNo;
                dr["CategoryL"] = item.CategoryL;
                dr["CategoryM"] = item.CategoryM;
                dr["Category1"] = item.Category1;
                dr["Category2"] = item.Category2;
                dr["Unit"] = item.Unit;
                dr["ObjUnit"] = item.ObjUnit;
                dr["Counts"] = item.Counts;
                dr["MOD"] = item.MOD;
                dr["UseTime"] = item.UseTime;
                dr["MODAPTS"] = item.MODAPTS;
                dr["StandardTime"] = item.StandardTime;
                dr["ResultTime"] = item.ResultTime;
                dr["Fomula"] = item.Fomula;
                dtsource.Rows.Add(dr);
            }

            // Binding replaces any earlier table. BestFitColumns then sizes the columns to the new
            // contents.
            gridControlST_Sub.DataSource = dtsource;
            gridViewST_Sub.BestFitColumns();
        }
        #endregion
    }
        #endregion
}
