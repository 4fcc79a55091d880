/*
 * Builds the column and band layout of the UPH banded grid on this ribbon form, then calls the
 * routine that fills it. The layout is a key column named "mId", a left-frozen band holding two
 * read-only identity columns, and six top-level process bands, each split into sub-bands (one
 * sub-band splits again) that own the data columns. Every data column except one takes its field
 * name from a single running counter, so data is addressed by position, from "0" to "121", not by
 * meaning. The only named fields are "mId" and "Ethernet". The whole layout has to exist before
 * setDataGridViewUPH runs, and any column inserted mid-sequence shifts the field name of every
 * column after it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Lemonade.Mathmatics;
// using WiringSystem.Presentor.Core; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
// using WiringSystem.Presentor.Core.Service; (no file declares this namespace)
// using WiringSystem.Presentor.Core.Gui; (no file declares this namespace)
// using WiringSystem.Presentor.Core.Excel; (no file declares this namespace)
// using WiringSystemPresentor.Excel; (no file declares this namespace)
// using WiringSystem.Model.Collections; (no file declares this namespace)
// using WiringSystem.Model.Domain; (no file declares this namespace)
// using WiringSystem.Presentor.Utils; (no file declares this namespace)
// using WiringSystem.Presentor.Core.Util; (no file declares this namespace)
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Driver;
// using BaseUI = WiringSystem.Presentor.Core.Gui.BaseUI; (no file declares this type)
// using HubUI = WiringSystem.Presentor.Core.Gui.HubUI; (no file declares this type)
// using WindowsManager = WiringSystem.Presentor.Core.Gui.WindowsManager; (no file declares this type)
using WiringSystem.Model;
// using WiringSystem.Presentor.Utils.Range; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.Editor; (no file declares this namespace)
// using WiringSystem.Model.Collections.Attributes; (no file declares this namespace)
// using WiringSystem.Model.Dictionary; (no file declares this namespace)
using DevExpress.Charts.Native;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace WiringSystem.Presentor.Gui
{    
    public partial class ManHourLibraries : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region UPH관리
        /// <summary>
        /// Rebuilds gridViewUPH's columns from scratch on each call. It works in a fixed order:
        /// clear, key column, identity band, then the process bands left to right. indexCol is the
        /// only shared counter. After the last loop it reaches 122, so the indexed fields run from
        /// "0" to "121". The "Ethernet" column is added without advancing the counter, so it holds
        /// no slot in that sequence.
        /// </summary>
        private void setBandGridUPHInfo()
        {
            // Clearing first lets the method run again without AddField stacking a second copy of
            // each field name on the view. Only columns are cleared here; the bands are recreated
            // below as new GridBand objects.
            gridViewUPH.Columns.Clear();
            // A one-element array is used for the key column so it matches the other column
            // groups. Only element 0 is ever set.
            BandedGridColumn[] bdc_Index = new BandedGridColumn[1];
            // "mId" is the only column bound by a descriptive field name besides "Ethernet". No
            // OwnerBand is assigned to it in this method.
            bdc_Index[0] = gridViewUPH.Columns.AddField("mId");
            setGridBandColumn(bdc_Index[0]);

            // indexCol is the running positional field name, and every loop below advances it once
            // per column. For example, the identity band uses 0–1, so the first cutting column
            // gets field "2".
            int indexCol = 0;
            // Fixed = Left pins this band to the left edge in DevExpress, so subsidiary and plant
            // stay visible while the wide process bands scroll horizontally.
            GridBand gbrd_MNFT = new GridBand() { Caption = "법인별 UPH", Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left };
            setGridBandHeader(gbrd_MNFT, gridViewUPH);
            // Only the Length of mnftHeaders drives the loop; the captions come from mnftCaption
            // and the field names from indexCol. Both arrays must stay the same length, or the
            // caption lookup overruns or columns go missing.
            string[] mnftHeaders = new string[] { "Subsidiary", "Name" };
            string[] mnftCaption = new string[] { "법인", "공장" };
            int mnftLen = mnftHeaders.Length;
            BandedGridColumn[] bdc_MNFT = new BandedGridColumn[mnftLen];
            for (int col = 0; col < mnftLen; col++)
            {
                // The field name is the counter's string form, not the header text. These two
                // columns become fields "0" and "1".
                bdc_MNFT[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_MNFT[col].Caption = mnftCaption[col];
                bdc_MNFT[col].OwnerBand = gbrd_MNFT;
                // The identity columns are read-only, while the process columns below set no
                // ReadOnly flag here. AllowMerge is also left unset on these two, so a view-level
                // cell-merge setting can still merge repeated subsidiary values, while each
                // process column opts out explicitly.
                bdc_MNFT[col].OptionsColumn.ReadOnly = true;
                setGridBandColumn(bdc_MNFT[col]);
                indexCol++;
            }

            // First process group. Parent bands carry no columns of their own; they only group the
            // child bands added to their Children collection, so a parent's width comes from its
            // children's columns.
            GridBand gbrd_l1 = new GridBand() { Caption = "절압공정" };
            setGridBandHeader(gbrd_l1, gridViewUPH);
            GridBand gbrd_l2_1 = new GridBand() { Caption = "일반절압" };
            setGridBandHeader(gbrd_l2_1, gridViewUPH);
            // The order of Children.Add calls sets the left-to-right order of sub-bands under a
            // parent. The order of columns inside a sub-band follows the order of the AddField
            // calls.
            gbrd_l1.Children.Add(gbrd_l2_1);
            // Captions embed "\n" so long headers display as stacked lines. These eight columns
            // take fields "2" through "9".
            string[] l2_1Headers = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S", "무단", "무단\nM/S", "일반양단\n자동절압\n트위스트기", "8.0SQ\n(MDPS전용)" };
            int l2_1Len = l2_1Headers.Length;
            BandedGridColumn[] bdc_l2_1 = new BandedGridColumn[l2_1Len];
            for (int col = 0; col < l2_1Len; col++)
            {
                bdc_l2_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1[col].Caption = l2_1Headers[col];
                bdc_l2_1[col].OwnerBand = gbrd_l2_1;
                // Turning off merging keeps equal adjacent values in a process column as separate
                // cells, so each row's UPH stays individually visible and editable.
                bdc_l2_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1[col]);
                indexCol++;
            }
            // This sub-band reuses the caption of a sub-band under the semi-automatic crimping
            // group further down. The two are separate GridBand objects with distinct fields: here
            // "10"–"13", there "79"–"80".
            GridBand gbrd_l2_2 = new GridBand() { Caption = "쌍압착" };
            setGridBandHeader(gbrd_l2_2, gridViewUPH);
            gbrd_l1.Children.Add(gbrd_l2_2);
            string[] l2_2Headers = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S" };
            int l2_2Len = l2_2Headers.Length;
            BandedGridColumn[] bdc_l2_2 = new BandedGridColumn[l2_2Len];
            for (int col = 0; col < l2_2Len; col++)
            {
                bdc_l2_2[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2[col].Caption = l2_2Headers[col];
                bdc_l2_2[col].OwnerBand = gbrd_l2_2;
                bdc_l2_2[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2[col]);
                indexCol++;
            }
            // Nine columns, fields "14" through "22".
            GridBand gbrd_l2_3 = new GridBand() { Caption = "씰절압(1순위)" };
            setGridBandHeader(gbrd_l2_3, gridViewUPH);
            gbrd_l1.Children.Add(gbrd_l2_3);
            string[] l2_3Headers = new string[] { "양단씰", "양단씰\nM/S", "편단씰\n+\n일반압착", "편단씰\n+\n일반압착\nM/S", "편단씰\n+\n무단", "편단씰\n+\n무단\nM/S", "편단씰\n+\n편단씰\n+\n쌍압착", "양단씰\n자동절압\n트위스트기", "편단씰\n자동절압\n트위스트기" };
            int l2_3Len = l2_3Headers.Length;
            BandedGridColumn[] bdc_l2_3 = new BandedGridColumn[l2_3Len];
            for (int col = 0; col < l2_3Len; col++)
            {
                bdc_l2_3[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_3[col].Caption = l2_3Headers[col];
                bdc_l2_3[col].OwnerBand = gbrd_l2_3;
                bdc_l2_3[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_3[col]);
                indexCol++;
            }
            // This sub-band holds exactly one column, created without a loop.
            GridBand gbrd_l2_4 = new GridBand() { Caption = "AUTOMATION" };
            setGridBandHeader(gbrd_l2_4, gridViewUPH);
            gbrd_l1.Children.Add(gbrd_l2_4);
            string[] l2_4Headers = new string[] { "(이더넷전용)" };
            int l2_4Len = l2_4Headers.Length;
            BandedGridColumn[] bdc_l2_4 = new BandedGridColumn[l2_4Len];
            // Unlike every other data column, this one is bound to the literal field "Ethernet",
            // and indexCol is not incremented. The next indexed column therefore continues at
            // "23", as if this column were absent from the positional sequence.
            bdc_l2_4[0] = gridViewUPH.Columns.AddField("Ethernet");
            bdc_l2_4[0].Caption = l2_4Headers[0];
            bdc_l2_4[0].OwnerBand = gbrd_l2_4;
            bdc_l2_4[0].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            setGridBandColumn(bdc_l2_4[0]);
            
            // Second process group. Its sub-bands consume fields "23" through "39".
            GridBand gbrd_l1_2 = new GridBand() { Caption = "특수선 절단공정" };
            setGridBandHeader(gbrd_l1_2, gridViewUPH);
            GridBand gbrd_l2_1_1 = new GridBand() { Caption = "실드" };
            setGridBandHeader(gbrd_l2_1_1, gridViewUPH);
            gbrd_l1_2.Children.Add(gbrd_l2_1_1);
            // Ten shield core-count columns, fields "23" through "32". The single twist column
            // that follows takes "33".
            string[] l2_1_1Headers = new string[] { "1\nCORE", "2\nCORE", "3\nCORE", "4\nCORE", "5\nCORE", "6\nCORE", "7\nCORE", "8\nCORE", "9\nCORE", "10\nCORE" };
            int l2_1_1Len = l2_1_1Headers.Length;
            BandedGridColumn[] bdc_l2_1_1 = new BandedGridColumn[l2_1_1Len];
            for (int col = 0; col < l2_1_1Len; col++)
            {
                bdc_l2_1_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1_1[col].Caption = l2_1_1Headers[col];
                bdc_l2_1_1[col].OwnerBand = gbrd_l2_1_1;
                bdc_l2_1_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1_1[col]);
                indexCol++;
            }
            GridBand gbrd_l2_2_1 = new GridBand() { Caption = "트위스트" };
            setGridBandHeader(gbrd_l2_2_1, gridViewUPH);
            gbrd_l1_2.Children.Add(gbrd_l2_2_1);
            string[] l2_2_1Headers = new string[] { "조사선" };
            int l2_2_1Len = l2_2_1Headers.Length;
            BandedGridColumn[] bdc_l2_2_1 = new BandedGridColumn[l2_2_1Len];
            for (int col = 0; col < l2_2_1Len; col++)
            {
                bdc_l2_2_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2_1[col].Caption = l2_2_1Headers[col];
                bdc_l2_2_1[col].OwnerBand = gbrd_l2_2_1;
                bdc_l2_2_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2_1[col]);
                indexCol++;
            }
            GridBand gbrd_l2_3_1 = new GridBand() { Caption = "SQ 범위" };
            setGridBandHeader(gbrd_l2_3_1, gridViewUPH);
            gbrd_l1_2.Children.Add(gbrd_l2_3_1);
            // Three conductor-size range columns, fields "34" through "36".
            string[] l2_3_1Headers = new string[] { "5.0\n~\n8.0 SQ", "8.1\n~\n25.0 SQ", "25.1\n~\n60.0 SQ" };
            int l2_3_1Len = l2_3_1Headers.Length;
            BandedGridColumn[] bdc_l2_3_1 = new BandedGridColumn[l2_3_1Len];
            for (int col = 0; col < l2_3_1Len; col++)
            {
                bdc_l2_3_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_3_1[col].Caption = l2_3_1Headers[col];
                bdc_l2_3_1[col].OwnerBand = gbrd_l2_3_1;
                bdc_l2_3_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_3_1[col]);
                indexCol++;
            }
            // Here the sub-band is attached to its parent after its columns are created, not
            // before as in most groups. Because OwnerBand is set directly on each column, the
            // order of attachment does not change the result; only the sequence of Children.Add
            // calls sets the position. This single column is field "37".
            GridBand gbrd_l2_4_1 = new GridBand() { Caption = "편조선" };
            setGridBandHeader(gbrd_l2_4_1, gridViewUPH);
            string[] l2_4_1Headers = new string[] { "(BATT-)" };
            int l2_4_1Len = l2_4_1Headers.Length;
            BandedGridColumn[] bdc_l2_4_1 = new BandedGridColumn[l2_4_1Len];
            for (int col = 0; col < l2_4_1Len; col++)
            {
                bdc_l2_4_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_4_1[col].Caption = l2_4_1Headers[col];
                bdc_l2_4_1[col].OwnerBand = gbrd_l2_4_1;
                bdc_l2_4_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_4_1[col]);
                indexCol++;
            }
            // Adding the band here places it after "SQ 범위" and before the wheel-sensor band.
            // Moving this call would reorder the sub-bands on screen but not their field names.
            gbrd_l1_2.Children.Add(gbrd_l2_4_1);
            GridBand gbrd_l2_7_1 = new GridBand() { Caption = "휠센서 전용절단기" };
            setGridBandHeader(gbrd_l2_7_1, gridViewUPH);
            // Two columns, fields "38" and "39". They close the second group.
            string[] l2_7_1Headers = new string[] { "마킹기\n有", "마킹기\n無" };
            int l2_7_1Len = l2_7_1Headers.Length;
            BandedGridColumn[] bdc_l2_7_1 = new BandedGridColumn[l2_7_1Len];
            for (int col = 0; col < l2_7_1Len; col++)
            {
                bdc_l2_7_1[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_7_1[col].Caption = l2_7_1Headers[col];
                bdc_l2_7_1[col].OwnerBand = gbrd_l2_7_1;
                bdc_l2_7_1[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_7_1[col]);
                indexCol++;
            }
            gbrd_l1_2.Children.Add(gbrd_l2_7_1);

            // Third process group, fields "40" through "70". It is the only group with a third
            // band level, under "선취부품 및 탈피공정".
            GridBand gbrd_l1_3 = new GridBand() { Caption = "탈피공정" };
            setGridBandHeader(gbrd_l1_3, gridViewUPH);
            GridBand gbrd_l2_1_3 = new GridBand() { Caption = "EPB 전용" };
            setGridBandHeader(gbrd_l2_1_3, gridViewUPH);
            string[] l2_1_3Headers = new string[] { "외피탈피\n1", "외피탈피\n2", "외피탈피\n3" };
            int l2_1_3Len = l2_1_3Headers.Length;
            BandedGridColumn[] bdc_l2_1_3 = new BandedGridColumn[l2_1_3Len];
            for (int col = 0; col < l2_1_3Len; col++)
            {
                bdc_l2_1_3[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1_3[col].Caption = l2_1_3Headers[col];
                bdc_l2_1_3[col].OwnerBand = gbrd_l2_1_3;
                bdc_l2_1_3[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1_3[col]);
                indexCol++;
            }
            // As with the braid band, attachment after the loop still leaves this sub-band first
            // under its parent, because it is the first Children.Add on gbrd_l1_3. Its columns are
            // fields "40"–"42".
            gbrd_l1_3.Children.Add(gbrd_l2_1_3);
            GridBand gbrd_l2_2_3 = new GridBand() { Caption = "반자동압착기\n(실드)" };
            setGridBandHeader(gbrd_l2_2_3, gridViewUPH);
            gbrd_l1_3.Children.Add(gbrd_l2_2_3);
            string[] l2_2_3Headers = new string[] { "씰삽입\n+\n탈피\n+\n압착", "탈피\n+\n압착" };
            int l2_2_3Len = l2_2_3Headers.Length;
            BandedGridColumn[] bdc_l2_2_3 = new BandedGridColumn[l2_2_3Len];
            for (int col = 0; col < l2_2_3Len; col++)
            {
                bdc_l2_2_3[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2_3[col].Caption = l2_2_3Headers[col];
                bdc_l2_2_3[col].OwnerBand = gbrd_l2_2_3;
                bdc_l2_2_3[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2_3[col]);
                indexCol++;
            }
            // This intermediate band owns no columns directly. It only parents the two third-level
            // bands below, so its span equals their 26 columns combined.
            GridBand gbrd_l2_3_3 = new GridBand() { Caption = "선취부품 및 탈피공정" };
            setGridBandHeader(gbrd_l2_3_3, gridViewUPH);
            gbrd_l1_3.Children.Add(gbrd_l2_3_3);
            // Third-level band nested under gbrd_l2_3_3, not under the top-level parent.
            GridBand gbrd_l3_1_3 = new GridBand() { Caption = "부자재 선삽입(수작업)" };
            setGridBandHeader(gbrd_l3_1_3, gridViewUPH);
            gbrd_l2_3_3.Children.Add(gbrd_l3_1_3);
            // Sixteen columns, fields "45" through "60". This is the largest single run, so an
            // insertion here shifts all 61 indexed columns that follow.
            string[] l3_1_3Headers = new string[] { "열접착/\n수축튜브\n삽입(일반)", "열접착/\n수축튜브\n삽입(실드)", "PVC튜브\n삽입", "슬리브\n삽입", "애자삽입\n(A/BAG)", "브라켓\n삽입", "그로멧트\n삽입", "러버커버\n삽입", "링단자\n초음파융착\n선재사림", "PVC튜브\n삽입\n(램프전용)", "하우징\n삽입\n(램프전용)", "튜브삽입\n(램프전용)", "INNER씰\n삽입\n(램프전용)", "씰삽입\n(램프전용)", "씰삽입\n(일반)", "씰삽입\n(실드)" };
            int l3_1_3Len = l3_1_3Headers.Length;
            BandedGridColumn[] bdc_l3_1_3 = new BandedGridColumn[l3_1_3Len];
            for (int col = 0; col < l3_1_3Len; col++)
            {
                bdc_l3_1_3[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l3_1_3[col].Caption = l3_1_3Headers[col];
                bdc_l3_1_3[col].OwnerBand = gbrd_l3_1_3;
                bdc_l3_1_3[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l3_1_3[col]);
                indexCol++;
            }
            // Ten columns, fields "61" through "70".
            GridBand gbrd_l3_2_3 = new GridBand() { Caption = "절단 / 탈피" };
            setGridBandHeader(gbrd_l3_2_3, gridViewUPH);
            gbrd_l2_3_3.Children.Add(gbrd_l3_2_3);
            string[] l3_2_3Headers = new string[] { "실드선\n차폐\n절단/뽑기", "실드선\n차폐선\n1차테이핑", "실드선\n차폐선\n1차열수축", "실드선\n선재사림", "실드선\n차폐\n트위스트\n절단", "실드선\n내피탈피", "TWIST\n끝단탈피\n(조사선)", "반자동\nM/STRIP", "끝단\n절단기", "실드\n개별\n절단기" };
            int l3_2_3Len = l3_2_3Headers.Length;
            BandedGridColumn[] bdc_l3_2_3 = new BandedGridColumn[l3_2_3Len];
            for (int col = 0; col < l3_2_3Len; col++)
            {
                bdc_l3_2_3[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l3_2_3[col].Caption = l3_2_3Headers[col];
                bdc_l3_2_3[col].OwnerBand = gbrd_l3_2_3;
                bdc_l3_2_3[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l3_2_3[col]);
                indexCol++;
            }

            // Fourth process group, covering fields "71" through "92" across seven sub-bands.
            GridBand gbrd_l1_4 = new GridBand() { Caption = "반자동 압착공정" };
            setGridBandHeader(gbrd_l1_4, gridViewUPH);
            GridBand gbrd_l2_1_4 = new GridBand() { Caption = "S/J" };
            setGridBandHeader(gbrd_l2_1_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_1_4);
            // Five columns, fields "71" through "75". The single inner-insulation column after
            // them is "76".
            string[] l2_1_4Headers = new string[] { "램프전용", "5.0SQ\n이하", "5.1~8.0SQ\n이하", "실드차폐\n5.0SQ\n이하", "실드차폐\n5.1~8.0SQ\n이하" };
            int l2_1_4Len = l2_1_4Headers.Length;
            BandedGridColumn[] bdc_l2_1_4 = new BandedGridColumn[l2_1_4Len];
            for (int col = 0; col < l2_1_4Len; col++)
            {
                bdc_l2_1_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1_4[col].Caption = l2_1_4Headers[col];
                bdc_l2_1_4[col].OwnerBand = gbrd_l2_1_4;
                bdc_l2_1_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1_4[col]);
                indexCol++;
            }
            GridBand gbrd_l2_2_4 = new GridBand() { Caption = "실드선" };
            setGridBandHeader(gbrd_l2_2_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_2_4);
            string[] l2_2_4Headers = new string[] { "내피" };
            int l2_2_4Len = l2_2_4Headers.Length;
            BandedGridColumn[] bdc_l2_2_4 = new BandedGridColumn[l2_2_4Len];
            for (int col = 0; col < l2_2_4Len; col++)
            {
                bdc_l2_2_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2_4[col].Caption = l2_2_4Headers[col];
                bdc_l2_2_4[col].OwnerBand = gbrd_l2_2_4;
                bdc_l2_2_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2_4[col]);
                indexCol++;
            }
            GridBand gbrd_l2_3_4 = new GridBand() { Caption = "씰압착" };
            setGridBandHeader(gbrd_l2_3_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_3_4);
            string[] l2_3_4Headers = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            int l2_3_4Len = l2_3_4Headers.Length;
            BandedGridColumn[] bdc_l2_3_4 = new BandedGridColumn[l2_3_4Len];
            for (int col = 0; col < l2_3_4Len; col++)
            {
                bdc_l2_3_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_3_4[col].Caption = l2_3_4Headers[col];
                bdc_l2_3_4[col].OwnerBand = gbrd_l2_3_4;
                bdc_l2_3_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_3_4[col]);
                indexCol++;
            }
            GridBand gbrd_l2_4_4 = new GridBand() { Caption = "쌍압착" };
            setGridBandHeader(gbrd_l2_4_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_4_4);
            string[] l2_4_4Headers = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            int l2_4_4Len = l2_4_4Headers.Length;
            BandedGridColumn[] bdc_l2_4_4 = new BandedGridColumn[l2_4_4Len];
            for (int col = 0; col < l2_4_4Len; col++)
            {
                bdc_l2_4_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_4_4[col].Caption = l2_4_4Headers[col];
                bdc_l2_4_4[col].OwnerBand = gbrd_l2_4_4;
                bdc_l2_4_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_4_4[col]);
                indexCol++;
            }
            GridBand gbrd_l2_5_4 = new GridBand() { Caption = "AK2" };
            setGridBandHeader(gbrd_l2_5_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_5_4);
            string[] l2_5_4Headers = new string[] { "스퀴브\n단자" };
            int l2_5_4Len = l2_5_4Headers.Length;
            BandedGridColumn[] bdc_l2_5_4 = new BandedGridColumn[l2_5_4Len];
            for (int col = 0; col < l2_5_4Len; col++)
            {
                bdc_l2_5_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_5_4[col].Caption = l2_5_4Headers[col];
                bdc_l2_5_4[col].OwnerBand = gbrd_l2_5_4;
                bdc_l2_5_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_5_4[col]);
                indexCol++;
            }
            // Two more two-column sub-bands sit just above this one, fields "77"–"78" and
            // "79"–"80", followed by a one-column sub-band at "81". This sub-band starts at "82".
            GridBand gbrd_l2_6_4 = new GridBand() { Caption = "단압착" };
            setGridBandHeader(gbrd_l2_6_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_6_4);
            // Eight conductor-size columns, fields "82" through "89". The three ultrasonic columns
            // that follow take "90" through "92".
            string[] l2_6_4Headers = new string[] { "램프전용", "소선경\n전용", "5.0SQ\n이하", "5.1~\n8.0SQ\n이하", "8.1~\n9.9SQ\n이하", "10.0~\n20.0SQ\n이하", "20.1~\n40.0SQ\n이하", "41SQ\n이상\n(유압용)" };
            int l2_6_4Len = l2_6_4Headers.Length;
            BandedGridColumn[] bdc_l2_6_4 = new BandedGridColumn[l2_6_4Len];
            for (int col = 0; col < l2_6_4Len; col++)
            {
                bdc_l2_6_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_6_4[col].Caption = l2_6_4Headers[col];
                bdc_l2_6_4[col].OwnerBand = gbrd_l2_6_4;
                bdc_l2_6_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_6_4[col]);
                indexCol++;
            }
            GridBand gbrd_l2_7_4 = new GridBand() { Caption = "초음파" };
            setGridBandHeader(gbrd_l2_7_4, gridViewUPH);
            gbrd_l1_4.Children.Add(gbrd_l2_7_4);
            string[] l2_7_4Headers = new string[] { "단방향", "양방향", "링단자" };
            int l2_7_4Len = l2_7_4Headers.Length;
            BandedGridColumn[] bdc_l2_7_4 = new BandedGridColumn[l2_7_4Len];
            for (int col = 0; col < l2_7_4Len; col++)
            {
                bdc_l2_7_4[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_7_4[col].Caption = l2_7_4Headers[col];
                bdc_l2_7_4[col].OwnerBand = gbrd_l2_7_4;
                bdc_l2_7_4[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_7_4[col]);
                indexCol++;
            }
            // Fifth process group: taping "93"–"95", heat-shrink "96"–"101", direct molding
            // "102"–"105", twisting "106"–"115".
            GridBand gbrd_l1_5 = new GridBand() { Caption = "마무리 공정" };
            setGridBandHeader(gbrd_l1_5, gridViewUPH);
            GridBand gbrd_l2_1_5 = new GridBand() { Caption = "TAP'G" };
            setGridBandHeader(gbrd_l2_1_5, gridViewUPH);
            gbrd_l1_5.Children.Add(gbrd_l2_1_5);
            string[] l2_1_5Headers = new string[] { "S/JOINT\nTAP'G", "실드\nTAP'G", "SPOT\nTAP'G" };
            int l2_1_5Len = l2_1_5Headers.Length;
            BandedGridColumn[] bdc_l2_1_5 = new BandedGridColumn[l2_1_5Len];
            for (int col = 0; col < l2_1_5Len; col++)
            {
                bdc_l2_1_5[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1_5[col].Caption = l2_1_5Headers[col];
                bdc_l2_1_5[col].OwnerBand = gbrd_l2_1_5;
                bdc_l2_1_5[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1_5[col]);
                indexCol++;
            }
            GridBand gbrd_l2_2_5 = new GridBand() { Caption = "열수축 튜브" };
            setGridBandHeader(gbrd_l2_2_5, gridViewUPH);
            gbrd_l1_5.Children.Add(gbrd_l2_2_5);
            string[] l2_2_5Headers = new string[] { "끝단\n열수축\n링단자", "반자동\n열수축\n실드", "반자동\n열수축\nS/JOINT", "반자동\n열수축\n(소형)", "반자동\n열수축\n(고전압)", "수동\n열수축\n(히터건)" };
            int l2_2_5Len = l2_2_5Headers.Length;
            BandedGridColumn[] bdc_l2_2_5 = new BandedGridColumn[l2_2_5Len];
            for (int col = 0; col < l2_2_5Len; col++)
            {
                bdc_l2_2_5[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2_5[col].Caption = l2_2_5Headers[col];
                bdc_l2_2_5[col].OwnerBand = gbrd_l2_2_5;
                bdc_l2_2_5[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2_5[col]);
                indexCol++;
            }
            // Four columns, fields "102" through "105".
            GridBand gbrd_l2_3_5 = new GridBand() { Caption = "직사출" };
            setGridBandHeader(gbrd_l2_3_5, gridViewUPH);
            gbrd_l1_5.Children.Add(gbrd_l2_3_5);
            string[] l2_3_5Headers = new string[] { "커넥터\n1", "커넥터\n2", "커넥터\n3", "분기" };
            int l2_3_5Len = l2_3_5Headers.Length;
            BandedGridColumn[] bdc_l2_3_5 = new BandedGridColumn[l2_3_5Len];
            for (int col = 0; col < l2_3_5Len; col++)
            {
                bdc_l2_3_5[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_3_5[col].Caption = l2_3_5Headers[col];
                bdc_l2_3_5[col].OwnerBand = gbrd_l2_3_5;
                bdc_l2_3_5[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_3_5[col]);
                indexCol++;
            }
            GridBand gbrd_l2_4_5 = new GridBand() { Caption = "트위스트" };
            setGridBandHeader(gbrd_l2_4_5, gridViewUPH);
            gbrd_l1_5.Children.Add(gbrd_l2_4_5);
            // Ten twist-length columns, fields "106" through "115". Each caption holds three
            // stacked lines.
            string[] l2_4_5Headers = new string[] { "단방향\n2000MM\n미만", "단방향\n2000~4000MM\n미만", "단방향\n4000MM\n이상", "소선경\n2000MM\n미만", "소선경\n2000~4000MM\n미만", "소선경\n4000~6000MM\n미만", "양방향\n2000MM\n미만", "양방향\n2000~4000MM\n미만", "양방향\n4000MM\n이상", "3CORE" };
            int l2_4_5Len = l2_4_5Headers.Length;
            BandedGridColumn[] bdc_l2_4_5 = new BandedGridColumn[l2_4_5Len];
            for (int col = 0; col < l2_4_5Len; col++)
            {
                bdc_l2_4_5[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_4_5[col].Caption = l2_4_5Headers[col];
                bdc_l2_4_5[col].OwnerBand = gbrd_l2_4_5;
                bdc_l2_4_5[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_4_5[col]);
                indexCol++;
            }
            // Last process group, fields "116" through "121". After its final loop indexCol equals
            // 122.
            GridBand gbrd_l1_6 = new GridBand() { Caption = "검사" };
            setGridBandHeader(gbrd_l1_6, gridViewUPH);
            GridBand gbrd_l2_1_6 = new GridBand() { Caption = "EPB 전용" };
            setGridBandHeader(gbrd_l2_1_6, gridViewUPH);
            gbrd_l1_6.Children.Add(gbrd_l2_1_6);
            string[] l2_1_6Headers = new string[] { "서브/\n선색\n검사", "고객사\n마킹" };
            int l2_1_6Len = l2_1_6Headers.Length;
            BandedGridColumn[] bdc_l2_1_6 = new BandedGridColumn[l2_1_6Len];
            for (int col = 0; col < l2_1_6Len; col++)
            {
                bdc_l2_1_6[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_1_6[col].Caption = l2_1_6Headers[col];
                bdc_l2_1_6[col].OwnerBand = gbrd_l2_1_6;
                bdc_l2_1_6[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_1_6[col]);
                indexCol++;
            }
            GridBand gbrd_l2_2_6 = new GridBand() { Caption = "내전압" };
            setGridBandHeader(gbrd_l2_2_6, gridViewUPH);
            gbrd_l1_6.Children.Add(gbrd_l2_2_6);
            string[] l2_2_6Headers = new string[] { "일반\n내전압\n검사", "수중\n내전압\n검사" };
            int l2_2_6Len = l2_2_6Headers.Length;
            BandedGridColumn[] bdc_l2_2_6 = new BandedGridColumn[l2_2_6Len];
            for (int col = 0; col < l2_2_6Len; col++)
            {
                bdc_l2_2_6[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_2_6[col].Caption = l2_2_6Headers[col];
                bdc_l2_2_6[col].OwnerBand = gbrd_l2_2_6;
                bdc_l2_2_6[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_2_6[col]);
                indexCol++;
            }
            GridBand gbrd_l2_3_6 = new GridBand() { Caption = "링단자" };
            setGridBandHeader(gbrd_l2_3_6, gridViewUPH);
            gbrd_l1_6.Children.Add(gbrd_l2_3_6);
            string[] l2_3_6Headers = new string[] { "링단자\nAIR\n검사" };
            int l2_3_6Len = l2_3_6Headers.Length;
            BandedGridColumn[] bdc_l2_3_6 = new BandedGridColumn[l2_3_6Len];
            for (int col = 0; col < l2_3_6Len; col++)
            {
                bdc_l2_3_6[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_3_6[col].Caption = l2_3_6Headers[col];
                bdc_l2_3_6[col].OwnerBand = gbrd_l2_3_6;
                bdc_l2_3_6[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_3_6[col]);
                indexCol++;
            }
            // This sub-band reuses its parent's caption as a separate band, with a single
            // gate-inspection column at field "121", the last indexed field.
            GridBand gbrd_l2_4_6 = new GridBand() { Caption = "검사" };
            setGridBandHeader(gbrd_l2_4_6, gridViewUPH);
            gbrd_l1_6.Children.Add(gbrd_l2_4_6);
            string[] l2_4_6Headers = new string[] { "게이트\n검사" };
            int l2_4_6Len = l2_4_6Headers.Length;
            BandedGridColumn[] bdc_l2_4_6 = new BandedGridColumn[l2_4_6Len];
            for (int col = 0; col < l2_4_6Len; col++)
            {
                bdc_l2_4_6[col] = gridViewUPH.Columns.AddField(indexCol.ToString());
                bdc_l2_4_6[col].Caption = l2_4_6Headers[col];
                bdc_l2_4_6[col].OwnerBand = gbrd_l2_4_6;
                bdc_l2_4_6[col].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(bdc_l2_4_6[col]);
                indexCol++;
            }

            // Called only after every column exists, so whatever data it binds or loads finds the
            // positional field names "0"–"121" plus "mId" and "Ethernet" already on the view.
            setDataGridViewUPH();
        }
        #endregion
    }
}
