/*
 * Builds the column layout of a banded crimp grid view by clearing its columns, adding an ITEM
 * band of seven columns, calling createBandedColumn, then adding a SUBLIST band of eighty columns.
 * createBaseColumn pairs each caption with the field at the same index, adds a field-bound column
 * for it and passes the column to setGridBandColumn together with the band and a flag for the
 * equipment detail view.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : DevExpress.XtraEditors.XtraForm
    {
        private void crimpGridViewColumnSet(BandedGridView gridViewCrimp)
        {
            // Clearing first lets a repeated call rebuild the layout instead of adding a second
            // copy of every column.
            gridViewCrimp.Columns.Clear();

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand_item = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand_item.Caption = "ITEM";
            gridBand_item.Name = "item";
            setGridBandHeader(gridBand_item, gridViewCrimp);

            // Captions and fields are matched by position, so both arrays must keep the same
            // length and order; the captions containing a line break split their header text over
            // two lines.
            string[] caption_item = { "차종", "품명", "품번", "년\n생산계획", "월\n생산계획", "일\n생산계획", "회로번호" };
            string[] field_item = { "Model", "Item", "PartNumber", "Plan_Y", "Plan_M", "Plan_D", "Circuit" };
            createBaseColumn(gridViewCrimp, gridBand_item, caption_item, field_item);

            createBandedColumn(gridViewCrimp);


            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand_sublist = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand_sublist.Caption = "SUBLIST";
            gridBand_sublist.Name = "sublist";
            setGridBandHeader(gridBand_sublist, gridViewCrimp);

            // Captions are the upper-case forms of the lower-case field names below, eighty of
            // each in eight rows of ten.
            string[] caption = {
                                    "SUBNO","CIR_NO","W_NAME","SQ","COLOR","DIM","FSTRIP","TSTRIP","FPC","FSD",
                                    "FTML","JSB","TSD","TTML","TPC","FTML2","FTML3","TTML2","TTML3","FPC1",

                                    "FPC2","FPC3","FPC4","FPC5","TPC1","TPC2","TPC3","TPC4","TPC5","A_DIM",
                                    "DIM_P","FW_IN","TW_IN","F_ADJ","T_ADJ","F_CNO","F_HNO","L_C_ID","L_C_LOC","T_CNO",     
                                    "T_HNO","R_C_ID","R_C_LOC","AD","ACIR_NO","BD","BCIR_NO","J_SYM1","J_SYM2","J_SYM3",
 
                                    "J_SYM4","J_SYM5","J_SYM6","J_SYM7","MDIM1","MDIM2","MDIM3","MDIM4","W_CODE","TW",
                                    "CIR_NO1","CIR_NO2","CIR_NO3","CIR_NO4","CIR_NO5","SL","SR","M1","M2","M3",
                                    "M4","TL","TR","CUTSTL","CUTSTR","M_STR","OPT_CODE","GRPNO","L_C_GRP","R_C_GRP"
                                };

            string[] field = {
                                    "subno","cir_no","w_name","sq","color","dim","fstrip","tstrip","fpc","fsd",
                                    "ftml","jsb","tsd","ttml","tpc","ftml2","ftml3","ttml2","ttml3","fpc1",

                                    "fpc2","fpc3","fpc4","fpc5","tpc1","tpc2","tpc3","tpc4","tpc5","a_dim",
                                    "dim_p","fw_in","tw_in","f_adj","t_adj","f_cno","f_hno","l_c_id","l_c_loc","t_cno",     
                                    "t_hno","r_c_id","r_c_loc","ad","acir_no","bd","bcir_no","j_sym1","j_sym2","j_sym3",
 
                                    "j_sym4","j_sym5","j_sym6","j_sym7","mdim1","mdim2","mdim3","mdim4","w_code","tw",
                                    "cir_no1","cir_no2","cir_no3","cir_no4","cir_no5","sl","sr","m1","m2","m3",
                                    "m4","tl","tr","cutstl","cutstr","m_str","opt_code","grpno","l_c_grp","r_c_grp"
                                };

            createBaseColumn(gridViewCrimp, gridBand_sublist, caption, field);
        }

        private void createBaseColumn(BandedGridView bGridView, GridBand gBandLv1, string[] baseColNames, string[] baseFldNames)
        {
            // Equals here is an exact, case-sensitive comparison, so any other view name gives
            // false.
            bool isEquip = bGridView.Name.Equals("bandedGridViewEquipDetail");

            // The loop length comes from the captions alone: a shorter field array throws
            // IndexOutOfRangeException, while extra fields are simply ignored.
            int count = baseColNames.Length;
            BandedGridColumn[] bgc = new BandedGridColumn[count];

            for (int i = 0; i < count; i++)
            {
                // AddField binds the new column to the data field named at this index and adds it
                // to the view's Columns collection.
                bgc[i] = bGridView.Columns.AddField(baseFldNames[i]);
                bgc[i].Caption = baseColNames[i];

                setGridBandColumn(bgc[i], gBandLv1, isEquip);

            }
        }


    }
}
