/*
 * Builds the banded column layout of the UPH grid view (gridViewUPH) from scratch. It empties the
 * view, adds a left-pinned band of identifying columns, then adds a series of process bands, most
 * of which own child bands that in turn own the data columns. Each group of columns is declared as
 * two parallel string arrays, one of field names that key each column to its data and one of
 * header captions, and a loop turns each index pair into a column owned by one band. Every band
 * passes through SetGridBandHeader and every column through SetGridBandColumn right after it is
 * created, so whatever those helpers apply reaches the whole layout. SetDataGridViewUPH is invoked
 * only as the final step, once every band and column exists.
 */
using System.Windows.Forms;

using WiringSystem.Model;
// using WiringSystem.UserModel; (no file declares this namespace)
// using WiringSystem.Presentor.Utils; (no file declares this namespace)
using ErrorMessage;

using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.IO;
using WW.Drawing;
using WW.Drawing.Interop;
using WW.Drawing.WPF;
using WW.Drawing.Printing;
using WW.Math;
using WW.Math.Interpolation;

// using Cad.Data; (no file declares this namespace)
// using Cad.Parts; (no file declares this namespace)
// using Cad.Parts.Dimension; (no file declares this namespace)
// using Cad.PartsDimension; (no file declares this namespace)
// using Cad.Data.Manager; (no file declares this namespace)
// using Cad.Const; (no file declares this namespace)

// using WiringSystem.Presentor.Dao; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.Module; (no file declares this namespace)
// using MachineInterface.Data; (no file declares this namespace)
// using UserControls; (no file declares this namespace)
using MongoDB.Bson;

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Band GridView 초기화
        /// </summary>
        private void SetBandGridUPHInfo()
        {
            // Both the band and column collections are emptied first, so a second call rebuilds
            // the same layout instead of stacking a second copy of every band and a duplicate
            // column for each field name on top of the first.
            gridViewUPH.Bands.Clear();
            gridViewUPH.Columns.Clear();

            // 법인, 공장
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[1];
            // The mId column is added first and, unlike every other column here, gets no caption,
            // no OwnerBand and no ReadOnly flag; the one-slot array exists only to hold it before
            // it goes through SetGridBandColumn.
            bandedGridColumns[0] = gridViewUPH.Columns.AddField("mId");
            SetGridBandColumn(bandedGridColumns[0]);

            // Fixed = Left pins this band, with the columns it owns, to the left edge, so the
            // Subsidiary and Name values stay beside every row while the process bands scroll
            // horizontally.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand_Fixed = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand_Fixed.Caption = "법인";
            gridBand_Fixed.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            // SetGridBandHeader is called once per band, right after its caption is set. No line
            // in this method adds a top-level band such as this one to gridViewUPH.Bands. The view
            // reaches this band only through this call, which receives both the band and the view.
            SetGridBandHeader(gridBand_Fixed, gridViewUPH);

            // The two arrays are read in parallel: index i of the field array pairs with index i
            // of the caption array. Here "Subsidiary" gets caption "법인" and "Name" gets "공장". The
            // field strings are matched exactly, so renaming one breaks the link to the data
            // member of that name.
            string[] str_fieldName = new string[] { "Subsidiary", "Name" };
            string[] str_header_name = new string[] { "법인", "공장" };
            // nFieldCount is taken from the field array, never from the caption array. A caption
            // array shorter than its field array throws IndexOutOfRangeException in the loop.
            // Extra captions are ignored without any error.
            int nFieldCount = str_fieldName.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumnsFixed;
            bandedGridColumnsFixed = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                // AddField creates the column and keys it to the data by field name. Assigning
                // OwnerBand then places it under the band. Columns join a band in loop order, so
                // reordering both arrays together reorders the headers left to right.
                bandedGridColumnsFixed[i] = gridViewUPH.Columns.AddField(str_fieldName[i]);
                bandedGridColumnsFixed[i].Caption = str_header_name[i];
                bandedGridColumnsFixed[i].OwnerBand = gridBand_Fixed;
                // Only these two columns are marked read-only in this method. The process columns
                // below set no ReadOnly flag and keep whatever the view or SetGridBandColumn gives
                // them. These two also leave AllowMerge at its default, so they follow the
                // view-wide cell-merge setting, while every process column opts out.
                bandedGridColumnsFixed[i].OptionsColumn.ReadOnly = true;

                // SetGridBandColumn runs after caption, band and read-only flag are assigned, so
                // it sees the column fully set up. The same order is kept in every loop below.
                SetGridBandColumn(bandedGridColumnsFixed[i]);
            }

            // 절압공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band owns no columns itself. Its four child bands, attached below in
            // the order 2_1, 2_2, 2_3, 2_4, own all of its columns.
            gridBand1.Caption = "절압공정";
            SetGridBandHeader(gridBand1, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_1.Caption = "일반절압";
            SetGridBandHeader(gridBand2_1, gridViewUPH);
            // Children.Add nests the sub-band under gridBand1. The order of these calls, not the
            // order of band creation, decides the left-to-right order of sibling bands.
            gridBand1.Children.Add(gridBand2_1);

            // Eight captions pair with eight field names. For example, index 1 pairs "양단\nM/S"
            // with CrimpNormalDuplexMs, and index 7 pairs "8.0SQ\n(MDPS전용)" with CrimpNormalMdps.
            // Each "\n" splits the header text into separate lines.
            string[] strHeaderName1_1 = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S", "무단", "무단\nM/S", "일반양단\n자동절압\n트위스트기", "8.0SQ\n(MDPS전용)" };
            string[] strFieldName1_1 = new string[] { "CrimpNormalDuplex", "CrimpNormalDuplexMs", "CrimpNormalSide", "CrimpNormalSideMs", "CrimpNormalNone", "CrimpNormalNoneMs", "CrimpNormalTwist", "CrimpNormalMdps" };
            // nFieldCount must be reassigned before each loop. If this line were skipped, the loop
            // would still use 2 from the fixed group, so only CrimpNormalDuplex and
            // CrimpNormalDuplexMs would be created and the other six silently dropped. A stale
            // count larger than the arrays would instead throw.
            nFieldCount = strFieldName1_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns1_1;
            bandedGridColumns1_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns1_1[i] = gridViewUPH.Columns.AddField(strFieldName1_1[i]);
                bandedGridColumns1_1[i].Caption = strHeaderName1_1[i];
                bandedGridColumns1_1[i].OwnerBand = gridBand2_1;
                // AllowMerge False keeps cells in this column from merging with equal neighbours
                // even when the view merges cells. Each row therefore shows its own value, and
                // every process column below repeats this setting.
                bandedGridColumns1_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns1_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // The second sub-band of gridBand1 owns four columns: both-end and single-end, each
            // with an M/S variant.
            gridBand2_2.Caption = "쌍압착";
            SetGridBandHeader(gridBand2_2, gridViewUPH);
            gridBand1.Children.Add(gridBand2_2);

            string[] strHeaderName2_2 = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S" };
            // Index 0 pairs "양단" with CrimpDoubleDuplex and index 3 pairs "편단\nM/S" with
            // CrimpDoubleSideMs. The pattern follows the first four entries of the general group,
            // under a different field prefix.
            string[] strFieldName2_2 = new string[] { "CrimpDoubleDuplex", "CrimpDoubleDuplexMs", "CrimpDoubleSide", "CrimpDoubleSideMs" };
            nFieldCount = strFieldName2_2.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_2;
            bandedGridColumns2_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_2[i] = gridViewUPH.Columns.AddField(strFieldName2_2[i]);
                bandedGridColumns2_2[i].Caption = strHeaderName2_2[i];
                bandedGridColumns2_2[i].OwnerBand = gridBand2_2;
                bandedGridColumns2_2[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_2[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // The third sub-band owns nine seal columns.
            gridBand2_3.Caption = "씰절압(1순위)";
            SetGridBandHeader(gridBand2_3, gridViewUPH);
            gridBand1.Children.Add(gridBand2_3);

            // Nine captions match the nine field names below in order. For example, index 6 pairs
            // "편단씰\n+\n편단씰\n+\n쌍압착" with CrimpSealSideSideDouble. Inserting an entry in only one
            // of the two arrays shifts every later caption onto the wrong field.
            string[] strHeaderName1_3 =
            {
                "양단씰", "양단씰\nM/S", "편단씰\n+\n일반압착", "편단씰\n+\n일반압착\nM/S", "편단씰\n+\n무단", "편단씰\n+\n무단\nM/S"
                , "편단씰\n+\n편단씰\n+\n쌍압착", "양단씰\n자동절압\n트위스트기", "편단씰\n자동절압\n트위스트기"
            };

            string[] strFieldName1_3 =
            {
                "CrimpSealDuplex", "CrimpSealDuplexMs", "CrimpSealSideNormal", "CrimpSealSideNormalMs", "CrimpSealSideNone", "CrimpSealSideNoneMs"
                , "CrimpSealSideSideDouble", "CrimpSealDuplexTwist", "CrimpSealSideTwist"
            };

            nFieldCount = strFieldName1_3.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns1_3;
            bandedGridColumns1_3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns1_3[i] = gridViewUPH.Columns.AddField(strFieldName1_3[i]);
                bandedGridColumns1_3[i].Caption = strHeaderName1_3[i];
                bandedGridColumns1_3[i].OwnerBand = gridBand2_3;
                bandedGridColumns1_3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns1_3[i]);
            }

            // AUTOMATION
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // The fourth sub-band owns a single column, so no arrays or loop are used. The same
            // caption, band, merge and helper steps are written out by hand.
            gridBand2_4.Caption = "AUTOMATION";
            SetGridBandHeader(gridBand2_4, gridViewUPH);
            gridBand1.Children.Add(gridBand2_4);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // The column kept is the one AddField returns, keyed to field "Ethernet" and captioned
            // "(이더넷전용)".
            bandedGridColumns2_4 = gridViewUPH.Columns.AddField("Ethernet");
            bandedGridColumns2_4.Caption = "(이더넷전용)";
            bandedGridColumns2_4.OwnerBand = gridBand2_4;
            bandedGridColumns2_4.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_4);

            // 특수선 절단공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This is the second top-level process band. It gets five child bands, attached in the
            // order 2_5_1 to 2_5_5, which is also their left-to-right order.
            gridBand2_5.Caption = "특수선 절단공정";
            SetGridBandHeader(gridBand2_5, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_5_1.Caption = "실드";
            SetGridBandHeader(gridBand2_5_1, gridViewUPH);
            gridBand2_5.Children.Add(gridBand2_5_1);

            // Ten core-count columns. Index k pairs caption "k+1\nCORE" with field
            // SpecialCutShield{k+1}Core; for example, index 0 gives "1\nCORE" and
            // SpecialCutShield1Core, and index 9 gives "10\nCORE" and SpecialCutShield10Core.
            string[] strHeaderName2_5_1 = new string[] { "1\nCORE", "2\nCORE", "3\nCORE", "4\nCORE", "5\nCORE", "6\nCORE", "7\nCORE", "8\nCORE", "9\nCORE", "10\nCORE" };
            string[] strFieldName2_5_1 = new string[] { "SpecialCutShield1Core", "SpecialCutShield2Core", "SpecialCutShield3Core", "SpecialCutShield4Core", "SpecialCutShield5Core"
                , "SpecialCutShield6Core", "SpecialCutShield7Core", "SpecialCutShield8Core", "SpecialCutShield9Core", "SpecialCutShield10Core" };

            nFieldCount = strFieldName2_5_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_5_1;
            bandedGridColumns2_5_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_5_1[i] = gridViewUPH.Columns.AddField(strFieldName2_5_1[i]);
                bandedGridColumns2_5_1[i].Caption = strHeaderName2_5_1[i];
                bandedGridColumns2_5_1[i].OwnerBand = gridBand2_5_1;
                bandedGridColumns2_5_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_5_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_5_2.Caption = "트위스트";
            SetGridBandHeader(gridBand2_5_2, gridViewUPH);
            gridBand2_5.Children.Add(gridBand2_5_2);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_5_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // This single column, keyed to SpecialCutTwistLeadWire, is the only column of the 트위스트
            // sub-band.
            bandedGridColumns2_5_2 = gridViewUPH.Columns.AddField("SpecialCutTwistLeadWire");
            bandedGridColumns2_5_2.Caption = "조사선";
            bandedGridColumns2_5_2.OwnerBand = gridBand2_5_2;
            bandedGridColumns2_5_2.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_5_2);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5_3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_5_3.Caption = "SQ 범위";
            SetGridBandHeader(gridBand2_5_3, gridViewUPH);
            gridBand2_5.Children.Add(gridBand2_5_3);

            // The field names carry the caption's SQ range without the decimal point. "5.0\n~\n8.0
            // SQ" pairs with SpecialCut_050_080, and "25.1\n~\n60.0 SQ" pairs with
            // SpecialCut_251_600.
            string[] strHeaderName2_5_3 = new string[] { "5.0\n~\n8.0 SQ", "8.1\n~\n25.0 SQ", "25.1\n~\n60.0 SQ" };
            string[] strFieldName2_5_3 = new string[] { "SpecialCut_050_080", "SpecialCut_081_250", "SpecialCut_251_600" };
            nFieldCount = strFieldName2_5_3.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_5_3;
            bandedGridColumns2_5_3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_5_3[i] = gridViewUPH.Columns.AddField(strFieldName2_5_3[i]);
                bandedGridColumns2_5_3[i].Caption = strHeaderName2_5_3[i];
                bandedGridColumns2_5_3[i].OwnerBand = gridBand2_5_3;
                bandedGridColumns2_5_3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_5_3[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5_4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_5_4.Caption = "편조선";
            SetGridBandHeader(gridBand2_5_4, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_5_4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // This single column, keyed to SpecialCutBattLeadWire, is the only column of the 편조선
            // sub-band.
            bandedGridColumns2_5_4 = gridViewUPH.Columns.AddField("SpecialCutBattLeadWire");
            bandedGridColumns2_5_4.Caption = "(BATT-)";
            bandedGridColumns2_5_4.OwnerBand = gridBand2_5_4;
            bandedGridColumns2_5_4.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_5_4);
            // Unlike its earlier siblings, this band is attached after its column has been built.
            // Only the order of Children.Add calls places it, so it still sits after 2_5_3 and
            // before 2_5_5.
            gridBand2_5.Children.Add(gridBand2_5_4);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_5_5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_5_5.Caption = "휠센서 전용절단기";
            SetGridBandHeader(gridBand2_5_5, gridViewUPH);

            string[] strHeaderName2_5_5 = new string[] { "마킹기\n有", "마킹기\n無" };
            // The two columns differ only by the marking suffix. Index 0, "마킹기\n有", pairs with
            // SpecialCutWheelSenserMarking, and index 1, "마킹기\n無", pairs with
            // SpecialCutWheelSenser.
            string[] strFieldName2_5_5 = new string[] { "SpecialCutWheelSenserMarking", "SpecialCutWheelSenser" };
            nFieldCount = strFieldName2_5_5.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_5_5;
            bandedGridColumns2_5_5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_5_5[i] = gridViewUPH.Columns.AddField(strFieldName2_5_5[i]);
                bandedGridColumns2_5_5[i].Caption = strHeaderName2_5_5[i];
                bandedGridColumns2_5_5[i].OwnerBand = gridBand2_5_5;
                bandedGridColumns2_5_5[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_5_5[i]);
            }

            // The fifth sub-band is also attached after its loop. This is still the last
            // Children.Add on gridBand2_5, so it ends up rightmost.
            gridBand2_5.Children.Add(gridBand2_5_5);

            // 탈피공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band has one child, the EPB 전용 band, which owns three outer-strip
            // columns and is attached after its loop.
            gridBand2_6.Caption = "탈피공정";
            SetGridBandHeader(gridBand2_6, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_6_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_6_1.Caption = "EPB 전용";
            SetGridBandHeader(gridBand2_6_1, gridViewUPH);

            string[] strHeaderName2_6_1 = new string[] { "외피탈피\n1", "외피탈피\n2", "외피탈피\n3" };
            // StripEpbStrip1 to StripEpbStrip3 pair with "외피탈피\n1" to "외피탈피\n3" by index.
            string[] strFieldName2_6_1 = new string[] { "StripEpbStrip1", "StripEpbStrip2", "StripEpbStrip3" };
            nFieldCount = strFieldName2_6_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_6_1;
            bandedGridColumns2_6_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_6_1[i] = gridViewUPH.Columns.AddField(strFieldName2_6_1[i]);
                bandedGridColumns2_6_1[i].Caption = strHeaderName2_6_1[i];
                bandedGridColumns2_6_1[i].OwnerBand = gridBand2_6_1;
                bandedGridColumns2_6_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_6_1[i]);
            }
            gridBand2_6.Children.Add(gridBand2_6_1);

            // 반자동압착기(실드)
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band gets no child band. Its two columns are owned by it directly, so
            // they hang straight under the top-level header instead of under a sub-band like the
            // columns around them.
            gridBand2_7.Caption = "반자동압착기\n(실드)";
            SetGridBandHeader(gridBand2_7, gridViewUPH);

            // Index 0, the seal-insert plus strip plus crimp caption, pairs with
            // SemiAutoSealStripCrimp; index 1, strip plus crimp, pairs with SemiAutoStripCrimp.
            string[] strHeaderName2_7 = new string[] { "씰삽입\n+\n탈피\n+\n압착", "탈피\n+\n압착" };
            string[] strFieldName2_7 = new string[] { "SemiAutoSealStripCrimp", "SemiAutoStripCrimp" };
            nFieldCount = strFieldName2_7.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_7;
            bandedGridColumns2_7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_7[i] = gridViewUPH.Columns.AddField(strFieldName2_7[i]);
                bandedGridColumns2_7[i].Caption = strHeaderName2_7[i];
                bandedGridColumns2_7[i].OwnerBand = gridBand2_7;
                bandedGridColumns2_7[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_7[i]);
            }

            // 선취부품 및 탈피공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band has two children: a 16-column manual pre-insert band and a
            // 10-column cut and strip band.
            gridBand2_8.Caption = "선취부품 및 탈피공정";
            SetGridBandHeader(gridBand2_8, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_8_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_8_1.Caption = "부자재 선삽입(수작업)";
            SetGridBandHeader(gridBand2_8_1, gridViewUPH);
            gridBand2_8.Children.Add(gridBand2_8_1);

            // Both arrays run 6 + 6 + 4 = 16 entries with the same row layout. This keeps index 9,
            // "PVC튜브\n삽입\n(램프전용)", lined up with BCrimpLampPVC, and index 15, "씰삽입\n(실드)", lined
            // up with BCrimpSealShield.
            string[] strHeaderName2_8_1 =
                {
                    "열접착/\n수축튜브\n삽입(일반)", "열접착/\n수축튜브\n삽입(실드)", "PVC튜브\n삽입", "슬리브\n삽입", "애자삽입\n(A/BAG)", "브라켓\n삽입"
                    ,"그로멧트\n삽입", "러버커버\n삽입", "링단자\n초음파융착\n선재사림", "PVC튜브\n삽입\n(램프전용)", "하우징\n삽입\n(램프전용)", "튜브삽입\n(램프전용)"
                    ,"INNER씰\n삽입\n(램프전용)", "씰삽입\n(램프전용)", "씰삽입\n(일반)", "씰삽입\n(실드)"
                };

            string[] strFieldName2_8_1 =
                {
                    "BCrimpStube", "BCrimpStubeShield", "BCrimpPVC", "BCrimpSleev", "BCrimpInsulator", "BCrimpBracket"
                    ,"BCrimpGrommet", "BCrimpRubberCover", "BCrimpRingwinding", "BCrimpLampPVC", "BCrimpLampHousing", "BCrimpLampTube"
                    ,"BCrimpLampInnerSeal", "BCrimpLampSeal", "BCrimpSeal", "BCrimpSealShield"
                };

            // With 16 entries, this is the largest single group the method builds, and the loop
            // creates all 16 columns under gridBand2_8_1.
            nFieldCount = strFieldName2_8_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_8_1;
            bandedGridColumns2_8_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_8_1[i] = gridViewUPH.Columns.AddField(strFieldName2_8_1[i]);
                bandedGridColumns2_8_1[i].Caption = strHeaderName2_8_1[i];
                bandedGridColumns2_8_1[i].OwnerBand = gridBand2_8_1;
                bandedGridColumns2_8_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_8_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_8_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_8_2.Caption = "절단 / 탈피";
            SetGridBandHeader(gridBand2_8_2, gridViewUPH);
            gridBand2_8.Children.Add(gridBand2_8_2);

            // Both arrays hold 5 + 5 = 10 entries. Index 6, "TWIST\n끝단탈피\n(조사선)", pairs with
            // BCrimpTwistStrip, and index 9, "실드\n개별\n절단기", pairs with BCrimpShieldCoreCut.
            string[] strHeaderName2_8_2 =
                {
                    "실드선\n차폐\n절단/뽑기", "실드선\n차폐선\n1차테이핑", "실드선\n차폐선\n1차열수축", "실드선\n선재사림", "실드선\n차폐\n트위스트\n절단"
                    ,"실드선\n내피탈피", "TWIST\n끝단탈피\n(조사선)", "반자동\nM/STRIP", "끝단\n절단기", "실드\n개별\n절단기"
                };

            string[] strFieldName2_8_2 =
                {
                    "BCrimpShieldPull", "BCrimpShield1StTaping", "BCrimpShield1StSTube", "BCrimpShieldWinding", "BCrimpShieldCut"
                    ,"BCrimpShieldInnerStrip", "BCrimpTwistStrip", "BCrimpMJointStrip", "BCrimpEndingCut", "BCrimpShieldCoreCut"
                };

            nFieldCount = strFieldName2_8_2.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_8_2;
            bandedGridColumns2_8_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_8_2[i] = gridViewUPH.Columns.AddField(strFieldName2_8_2[i]);
                bandedGridColumns2_8_2[i].Caption = strHeaderName2_8_2[i];
                bandedGridColumns2_8_2[i].OwnerBand = gridBand2_8_2;
                bandedGridColumns2_8_2[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_8_2[i]);
            }

        
            // 반자동 압착공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band gets seven children, attached in this order: S/J, 실드선, 씰압착, 쌍압착,
            // AK2, 단압착 and 초음파.
            gridBand2_9.Caption = "반자동 압착공정";
            SetGridBandHeader(gridBand2_9, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_1.Caption = "S/J";
            SetGridBandHeader(gridBand2_9_1, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_1);

            // Five S/J columns: a lamp column first, then two size ranges for plain joints and two
            // for shield joints. For example, index 3, "실드차폐\n5.0SQ\n이하", pairs with
            // SemiAutoShield_050_Under.
            string[] strHeaderName2_9_1 = new string[] { "램프전용", "5.0SQ\n이하", "5.1~8.0SQ\n이하", "실드차폐\n5.0SQ\n이하", "실드차폐\n5.1~8.0SQ\n이하" };
            string[] strFieldName2_9_1 = new string[] { "SemiAutoLampSJoint", "SemiAutoSJoint_050_Under", "SemiAutoSJoint_051_080", "SemiAutoShield_050_Under", "SemiAutoShield_051_080" };
            nFieldCount = strFieldName2_9_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_9_1;
            bandedGridColumns2_9_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_9_1[i] = gridViewUPH.Columns.AddField(strFieldName2_9_1[i]);
                bandedGridColumns2_9_1[i].Caption = strHeaderName2_9_1[i];
                bandedGridColumns2_9_1[i].OwnerBand = gridBand2_9_1;
                bandedGridColumns2_9_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_9_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_2.Caption = "실드선";
            SetGridBandHeader(gridBand2_9_2, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_2);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_9_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // A single column keyed to SemiAutoInnerShield and captioned "내피" is the only column
            // of the 실드선 sub-band.
            bandedGridColumns2_9_2 = gridViewUPH.Columns.AddField("SemiAutoInnerShield");
            bandedGridColumns2_9_2.Caption = "내피";
            bandedGridColumns2_9_2.OwnerBand = gridBand2_9_2;
            bandedGridColumns2_9_2.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_9_2);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_3.Caption = "씰압착";
            SetGridBandHeader(gridBand2_9_3, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_3);

            string[] strHeaderName2_9_3 = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            // Two size columns for seal crimping, split at 5.0 SQ: SemiAutoSeal_050_Under for
            // "5.0SQ\n이하" and SemiAutoSeal_051_Over for "5.1~8.0SQ\n이하".
            string[] strFieldName2_9_3 = new string[] { "SemiAutoSeal_050_Under", "SemiAutoSeal_051_Over" };
            nFieldCount = strFieldName2_9_3.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_9_3;
            bandedGridColumns2_9_3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_9_3[i] = gridViewUPH.Columns.AddField(strFieldName2_9_3[i]);
                bandedGridColumns2_9_3[i].Caption = strHeaderName2_9_3[i];
                bandedGridColumns2_9_3[i].OwnerBand = gridBand2_9_3;
                bandedGridColumns2_9_3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_9_3[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // The caption repeats the one used for gridBand2_2. Captions may repeat freely,
            // because columns are told apart only by their field strings, and every field string
            // here is distinct.
            gridBand2_9_4.Caption = "쌍압착";
            SetGridBandHeader(gridBand2_9_4, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_4);

            string[] strHeaderName2_9_4 = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            string[] strFieldName2_9_4 = new string[] { "SemiAutoDouble_050_Under", "SemiAutoDouble_051_Ovewr" };
            nFieldCount = strFieldName2_9_4.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_9_4;
            bandedGridColumns2_9_4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_9_4[i] = gridViewUPH.Columns.AddField(strFieldName2_9_4[i]);
                bandedGridColumns2_9_4[i].Caption = strHeaderName2_9_4[i];
                bandedGridColumns2_9_4[i].OwnerBand = gridBand2_9_4;
                bandedGridColumns2_9_4[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_9_4[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_5.Caption = "AK2";
            SetGridBandHeader(gridBand2_9_5, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_5);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_9_5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // A single column keyed to SemiAutoSquib is the only column of the AK2 sub-band.
            bandedGridColumns2_9_5 = gridViewUPH.Columns.AddField("SemiAutoSquib");
            bandedGridColumns2_9_5.Caption = "스퀴브\n단자";
            bandedGridColumns2_9_5.OwnerBand = gridBand2_9_5;
            bandedGridColumns2_9_5.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_9_5);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_6.Caption = "단압착";
            SetGridBandHeader(gridBand2_9_6, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_6);

            // Both arrays hold 6 + 2 = 8 entries: a lamp column, a small-wire column, then six SQ
            // ranges in ascending order. Index 7, "41SQ\n이상\n(유압용)", pairs with SemiAuto_401_Over.
            string[] strHeaderName2_9_6 =
                {
                    "램프전용", "소선경\n전용", "5.0SQ\n이하", "5.1~\n8.0SQ\n이하", "8.1~\n9.9SQ\n이하", "10.0~\n20.0SQ\n이하"
                    , "20.1~\n40.0SQ\n이하", "41SQ\n이상\n(유압용)"
                };

            string[] strFieldName2_9_6 = new string[]
                {
                  "SemiAutoLamp", "SemiAutoSmallWire", "SemiAuto_050_Under",  "SemiAuto_051_080", "SemiAuto_081_099", "SemiAuto_100_200"
                 , "SemiAuto_201_400", "SemiAuto_401_Over"
                };

            nFieldCount = strFieldName2_9_6.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_9_6;
            bandedGridColumns2_9_6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_9_6[i] = gridViewUPH.Columns.AddField(strFieldName2_9_6[i]);
                bandedGridColumns2_9_6[i].Caption = strHeaderName2_9_6[i];
                bandedGridColumns2_9_6[i].OwnerBand = gridBand2_9_6;
                bandedGridColumns2_9_6[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_9_6[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_9_7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_9_7.Caption = "초음파";
            SetGridBandHeader(gridBand2_9_7, gridViewUPH);
            gridBand2_9.Children.Add(gridBand2_9_7);

            // Three ultrasonic columns: one-way pairs with SemiAutoUsmSide, two-way with
            // SemiAutoUsmDuplex, and ring terminal with SemiAutoUsmRing.
            string[] strHeaderName2_9_7 = new string[] { "단방향", "양방향", "링단자" };
            string[] strFieldName2_9_7 = new string[] { "SemiAutoUsmSide", "SemiAutoUsmDuplex", "SemiAutoUsmRing" };
            nFieldCount = strFieldName2_9_7.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_9_7;
            bandedGridColumns2_9_7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_9_7[i] = gridViewUPH.Columns.AddField(strFieldName2_9_7[i]);
                bandedGridColumns2_9_7[i].Caption = strHeaderName2_9_7[i];
                bandedGridColumns2_9_7[i].OwnerBand = gridBand2_9_7;
                bandedGridColumns2_9_7[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_9_7[i]);
            }
                       
            // 마무리 공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // This top-level band gets four children, attached in this order: TAP'G, 열수축 튜브, 직사출
            // and 트위스트.
            gridBand2_10_1.Caption = "마무리 공정";
            SetGridBandHeader(gridBand2_10_1, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_1_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_1_1.Caption = "TAP'G";
            SetGridBandHeader(gridBand2_10_1_1, gridViewUPH);
            gridBand2_10_1.Children.Add(gridBand2_10_1_1);

            // Three taping columns. Index 1, "실드\nTAP'G", pairs with EndingShieldTaping.
            string[] strHeaderName2_10_1_1 = new string[] { "S/JOINT\nTAP'G", "실드\nTAP'G", "SPOT\nTAP'G" };
            string[] strFieldName2_10_1_1 = new string[] { "EndingSJointTaping", "EndingShieldTaping", "EndingSpotTaping" };
            nFieldCount = strFieldName2_10_1_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_1_1;
            bandedGridColumns2_10_1_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_1_1[i] = gridViewUPH.Columns.AddField(strFieldName2_10_1_1[i]);
                bandedGridColumns2_10_1_1[i].Caption = strHeaderName2_10_1_1[i];
                bandedGridColumns2_10_1_1[i].OwnerBand = gridBand2_10_1_1;
                bandedGridColumns2_10_1_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_1_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_1_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_1_2.Caption = "열수축 튜브";
            SetGridBandHeader(gridBand2_10_1_2, gridViewUPH);
            gridBand2_10_1.Children.Add(gridBand2_10_1_2);

            // Six heat-shrink columns, in the same order in both arrays. Index 5,
            // "수동\n열수축\n(히터건)", pairs with EndingSTubeHeatGun.
            string[] strHeaderName2_10_1_2 = new string[] { "끝단\n열수축\n링단자", "반자동\n열수축\n실드", "반자동\n열수축\nS/JOINT", "반자동\n열수축\n(소형)", "반자동\n열수축\n(고전압)", "수동\n열수축\n(히터건)" };
            string[] strFieldName2_10_1_2 = new string[] { "EndingSTubeRingTml", "EndingSTubeShield", "EndingSTubeJoint", "EndingSTubeSmall", "EndingSTubeHev", "EndingSTubeHeatGun" };
            nFieldCount = strFieldName2_10_1_2.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_1_2;
            bandedGridColumns2_10_1_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_1_2[i] = gridViewUPH.Columns.AddField(strFieldName2_10_1_2[i]);
                bandedGridColumns2_10_1_2[i].Caption = strHeaderName2_10_1_2[i];
                bandedGridColumns2_10_1_2[i].OwnerBand = gridBand2_10_1_2;
                bandedGridColumns2_10_1_2[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_1_2[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_1_3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_1_3.Caption = "직사출";
            SetGridBandHeader(gridBand2_10_1_3, gridViewUPH);
            gridBand2_10_1.Children.Add(gridBand2_10_1_3);

            // Three connector columns and one branch column. Index 3, "분기", pairs with
            // EndingInjectionBranch.
            string[] strHeaderName2_10_1_3 = new string[] { "커넥터\n1", "커넥터\n2", "커넥터\n3", "분기" };
            string[] strFieldName2_10_1_3 = new string[] { "EndingInjectionConn1", "EndingInjectionConn2", "EndingInjectionConn3", "EndingInjectionBranch" };
            nFieldCount = strFieldName2_10_1_3.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_1_3;
            bandedGridColumns2_10_1_3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_1_3[i] = gridViewUPH.Columns.AddField(strFieldName2_10_1_3[i]);
                bandedGridColumns2_10_1_3[i].Caption = strHeaderName2_10_1_3[i];
                bandedGridColumns2_10_1_3[i].OwnerBand = gridBand2_10_1_3;
                bandedGridColumns2_10_1_3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_1_3[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_1_4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_1_4.Caption = "트위스트";
            SetGridBandHeader(gridBand2_10_1_4, gridViewUPH);
            gridBand2_10_1.Children.Add(gridBand2_10_1_4);

            // Ten entries, one per line, in three blocks of three followed by 3CORE. The blocks
            // are one-way, small-wire and two-way, each ordered by length.
            string[] strHeaderName2_10_1_4 =
                {
                    "단방향\n2000MM\n미만"
                    , "단방향\n2000~4000MM\n미만"
                    , "단방향\n4000MM\n이상"
                    , "소선경\n2000MM\n미만"
                    , "소선경\n2000~4000MM\n미만"
                    , "소선경\n4000~6000MM\n미만"
                    , "양방향\n2000MM\n미만"
                    , "양방향\n2000~4000MM\n미만"
                    , "양방향\n4000MM\n이상"
                    , "3CORE"
                };

            // The numbers inside these field strings do not repeat the caption's millimetre
            // bounds. Index 0, "단방향\n2000MM\n미만", pairs with EndingTwist3000_Side, and index 3,
            // "소선경\n2000MM\n미만", pairs with EndingTwist3000_Small. Only the field string keys the
            // data; the caption is display text.
            string[] strFieldName2_10_1_4 =
                {
                     "EndingTwist3000_Side"
                    ,"EndingTwist6000_Side"
                    ,"EndingTwist9000_Side"
                    ,"EndingTwist3000_Small"
                    ,"EndingTwist6000_Small"
                    ,"EndingTwist9000_Small"
                    ,"EndingTwist3000_Duplex"
                    ,"EndingTwist6000_Duplex"
                    ,"EndingTwist9000_Duplex"
                    ,"EndingTwist3Core"
                };

            nFieldCount = strFieldName2_10_1_4.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_1_4;
            bandedGridColumns2_10_1_4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_1_4[i] = gridViewUPH.Columns.AddField(strFieldName2_10_1_4[i]);
                bandedGridColumns2_10_1_4[i].Caption = strHeaderName2_10_1_4[i];
                bandedGridColumns2_10_1_4[i].OwnerBand = gridBand2_10_1_4;
                bandedGridColumns2_10_1_4[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_1_4[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            // The last top-level band gets four children: EPB 전용, 내전압, 링단자, and a child that
            // reuses the parent's own caption "검사".
            gridBand2_10_2.Caption = "검사";
            SetGridBandHeader(gridBand2_10_2, gridViewUPH);

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_2_1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_2_1.Caption = "EPB 전용";
            SetGridBandHeader(gridBand2_10_2_1, gridViewUPH);
            gridBand2_10_2.Children.Add(gridBand2_10_2_1);

            // Two EPB inspection columns: the sub and colour check pairs with Check_Epb_SubColor,
            // and the customer marking pairs with Check_Epb_Marking.
            string[] strHeaderName2_10_2_1 = new string[] { "서브/\n선색\n검사", "고객사\n마킹" };
            string[] strFieldName2_10_2_1 = new string[] { "Check_Epb_SubColor", "Check_Epb_Marking" };
            nFieldCount = strFieldName2_10_2_1.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_2_1;
            bandedGridColumns2_10_2_1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_2_1[i] = gridViewUPH.Columns.AddField(strFieldName2_10_2_1[i]);
                bandedGridColumns2_10_2_1[i].Caption = strHeaderName2_10_2_1[i];
                bandedGridColumns2_10_2_1[i].OwnerBand = gridBand2_10_2_1;
                bandedGridColumns2_10_2_1[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_2_1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_2_2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_2_2.Caption = "내전압";
            SetGridBandHeader(gridBand2_10_2_2, gridViewUPH);
            gridBand2_10_2.Children.Add(gridBand2_10_2_2);

            // Two withstand-voltage columns, general and underwater, keyed to Check_WithStandVol
            // and Check_WithStandVolWater.
            string[] strHeaderName2_10_2_2 = new string[] { "일반\n내전압\n검사", "수중\n내전압\n검사" };
            string[] strFieldName2_10_2_2 = new string[] { "Check_WithStandVol", "Check_WithStandVolWater" };
            nFieldCount = strFieldName2_10_2_2.Length;

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumns2_10_2_2;
            bandedGridColumns2_10_2_2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nFieldCount];
            for (int i = 0; i < nFieldCount; i++)
            {
                bandedGridColumns2_10_2_2[i] = gridViewUPH.Columns.AddField(strFieldName2_10_2_2[i]);
                bandedGridColumns2_10_2_2[i].Caption = strHeaderName2_10_2_2[i];
                bandedGridColumns2_10_2_2[i].OwnerBand = gridBand2_10_2_2;
                bandedGridColumns2_10_2_2[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                SetGridBandColumn(bandedGridColumns2_10_2_2[i]);
            }
            
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_2_3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_2_3.Caption = "링단자";
            SetGridBandHeader(gridBand2_10_2_3, gridViewUPH);
            gridBand2_10_2.Children.Add(gridBand2_10_2_3);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_10_2_3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // A single column keyed to Check_RingTmlAirCheck is the only column of the 링단자
            // sub-band.
            bandedGridColumns2_10_2_3 = gridViewUPH.Columns.AddField("Check_RingTmlAirCheck");
            bandedGridColumns2_10_2_3.Caption = "링단자\nAIR\n검사";
            bandedGridColumns2_10_2_3.OwnerBand = gridBand2_10_2_3;
            bandedGridColumns2_10_2_3.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_10_2_3);
                       
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2_10_2_4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2_10_2_4.Caption = "검사";
            SetGridBandHeader(gridBand2_10_2_4, gridViewUPH);
            gridBand2_10_2.Children.Add(gridBand2_10_2_4);

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumns2_10_2_4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            // Check_Gate is the last column created, so it ends up rightmost in the whole layout.
            bandedGridColumns2_10_2_4 = gridViewUPH.Columns.AddField("Check_Gate");
            bandedGridColumns2_10_2_4.Caption = "게이트\n검사";
            bandedGridColumns2_10_2_4.OwnerBand = gridBand2_10_2_4;
            bandedGridColumns2_10_2_4.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            SetGridBandColumn(bandedGridColumns2_10_2_4);

            // SetDataGridViewUPH runs only after every band and column has been created, so
            // whatever it applies to gridViewUPH meets the complete layout. Moving the call
            // earlier would run it before the remaining groups' columns exist.
            SetDataGridViewUPH();
        }
    }
}
