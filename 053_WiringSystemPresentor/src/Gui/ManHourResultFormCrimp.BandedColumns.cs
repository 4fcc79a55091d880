using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
// using WiringSystem.Model.Resource; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using DevExpress.Utils;
using WiringSystem.Model;
using WiringSystem.Presentor.Controller;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : DevExpress.XtraEditors.XtraForm
    {
        #region

#if DUPLICATE_COPY // second copy: the field builds from ManHourResultFormCrimp.cs
        BandedGridView bandedGridViewEquipDetail;
#endif
        /// <summary>
        /// Builds the full banded header tree and data columns on the given view. The same layout
        /// serves more than one view, and the only difference passed down is the isEquipDetail
        /// flag.
        /// </summary>
        private void createBandedColumn(BandedGridView bandedGridView)
        {
            // The flag comes from an exact, case-sensitive match on the view's Name. Renaming the
            // view in the designer silently turns the equipment-detail handling off for every
            // column.
            Boolean isEquipDetail = bandedGridView.Name.Equals("bandedGridViewEquipDetail");
            
            #region 절압공정
            // Top-level band for the cutting and crimping process. Its sub-bands show left to
            // right in the order they are added to Children below.
            GridBand bandCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandCrimp.Caption = "절압공정";
            setGridBandHeader(bandCrimp, bandedGridView);

            GridBand bandNormalCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandNormalCrimp.Caption = "일반절압";
            setGridBandHeader(bandNormalCrimp, bandedGridView);
            // A sub-band is nested by adding it to its parent's Children. Its place among siblings
            // follows the Add order, so reordering these calls reorders the on-screen groups.
            bandCrimp.Children.Add(bandNormalCrimp);

            // headers and columns are parallel arrays: entry i of headers is the caption for the
            // field named at entry i of columns. Here there are 8 of each, giving 8 columns under
            // the general crimping band.
            String[] headers = new String[] { "양단", "양단\nM/S", "편단", "편단\nM/S", "무단", "무단\nM/S", "일반양단\n자동절압\n트위스트기", "8.0SQ\n(MDPS전용)" };
            // These strings are field names that AddField binds to. They must match the member
            // names of the bound data exactly, or the column shows up empty.
            String[] columns = new String[]{"CrimpNormalDuplex", "CrimpNormalDuplexMs", "CrimpNormalSide", "CrimpNormalSideMs", "CrimpNormalNone", "CrimpNormalNoneMs"
                                            , "CrimpNormalTwist", "CrimpNormalMdps" };
            // The loop length comes from headers, so columns must have at least as many entries. A
            // shorter columns array throws IndexOutOfRangeException, and any extra field names are
            // silently ignored.
            int arraySize = headers.Length;
            BandedGridColumn[] bcCrimpModel = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                // AddField creates the column on the view and returns it, so the caption and band
                // placement below apply to the column that was just added.
                bcCrimpModel[i] = bandedGridView.Columns.AddField(columns[i]);
                // The "\n" in captions splits the header text across lines, which keeps the many
                // narrow columns readable.
                bcCrimpModel[i].Caption = headers[i];
                // Attaches the column to its band. Per-column settings that differ for the
                // equipment-detail view are applied here through isEquipDetail.
                setGridBandColumn(bcCrimpModel[i], bandNormalCrimp, isEquipDetail);
            }

            GridBand bandDoubleCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandDoubleCrimp.Caption = "쌍압착";
            setGridBandHeader(bandDoubleCrimp, bandedGridView);
            bandCrimp.Children.Add(bandDoubleCrimp);

            // The same header and column variables are reused for every group. Each group must
            // assign both arrays again before its loop, or it will pick up the previous group's
            // fields.
            headers = new String[] { "양단", "양단\nM/S", "편단", "편단\nM/S" };
            columns = new String[] { "CrimpDoubleDuplex","CrimpDoubleDuplexMs","CrimpDoubleSide","CrimpDoubleSideMs" };
            arraySize = headers.Length;
            BandedGridColumn[] bcCrimpDouble = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcCrimpDouble[i] = bandedGridView.Columns.AddField(columns[i]);
                bcCrimpDouble[i].Caption = headers[i];
                setGridBandColumn(bcCrimpDouble[i], bandDoubleCrimp, isEquipDetail);
            }

            GridBand bandSealCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSealCrimp.Caption = "씰절압(1순위)";
            setGridBandHeader(bandSealCrimp, bandedGridView);
            bandCrimp.Children.Add(bandSealCrimp);
            
            // There are 9 captions here, matching the 9 field names below. Keep both lists the
            // same length and in the same order when inserting a new seal-crimp variant.
            headers = new String[] { "양단씰", "양단씰\nM/S", "편단씰\n+\n일반압착", "편단씰\n+\n일반압착\nM/S", "편단씰\n+\n무단", "편단씰\n+\n무단\nM/S","편단씰\n+\n편단씰\n+\n쌍압착"
                                    ,"양단씰\n자동절압\n트위스트기","편단씰\n자동절압\n트위스트기" };
            columns = new String[] { "CrimpSealDuplex", "CrimpSealDuplexMs", "CrimpSealSideNormal", "CrimpSealSideNormalMs" , "CrimpSealSideNone","CrimpSealSideNoneMs"
                                        ,"CrimpSealSideSideDouble","CrimpSealDuplexTwist","CrimpSealSideTwist"};
            arraySize = headers.Length;
            BandedGridColumn[] bcCrimpSeal = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcCrimpSeal[i] = bandedGridView.Columns.AddField(columns[i]);
                bcCrimpSeal[i].Caption = headers[i];
                setGridBandColumn(bcCrimpSeal[i], bandSealCrimp, isEquipDetail);
            }

            GridBand bandAutomationCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandAutomationCrimp.Caption = "AUTOMATION";
            setGridBandHeader(bandAutomationCrimp, bandedGridView);
            bandCrimp.Children.Add(bandAutomationCrimp);

            // A single-column group still goes through the same loop, so it gets the same band and
            // column setup as the larger groups.
            headers = new String[] { "(이더넷전용)" };
            columns = new String[] { "Ethernet" };
            arraySize = headers.Length;
            BandedGridColumn[] bcCrimpAuto = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcCrimpAuto[i] = bandedGridView.Columns.AddField(columns[i]);
                bcCrimpAuto[i].Caption = headers[i];
                setGridBandColumn(bcCrimpAuto[i], bandAutomationCrimp, isEquipDetail);
            }
            #endregion

            #region 특수선 절단공정
            // Top-level band for special-wire cutting. Its child bands hold the shield core
            // counts, twist, SQ ranges, braided wire and the wheel-sensor cutter.
            GridBand bandSpecialCutCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutCrimp.Caption = "특수선 절단공정";
            setGridBandHeader(bandSpecialCutCrimp, bandedGridView);

            GridBand bandSpecialCutShield = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutShield.Caption = "실드";
            setGridBandHeader(bandSpecialCutShield, bandedGridView);
            bandSpecialCutCrimp.Children.Add(bandSpecialCutShield);

            // There are 10 core-count captions for 10 fields, running 1 to 10 in the same order.
            headers = new String[] { "1\nCORE","2\nCORE","3\nCORE","4\nCORE"
                                    ,"5\nCORE","6\nCORE","7\nCORE","8\nCORE","9\nCORE"
                                    ,"10\nCORE"};
            columns = new String[] { "SpecialCutShield1Core" , "SpecialCutShield2Core" , "SpecialCutShield3Core"
                                        , "SpecialCutShield4Core" , "SpecialCutShield5Core" , "SpecialCutShield6Core"
                                        , "SpecialCutShield7Core" , "SpecialCutShield8Core" , "SpecialCutShield9Core"
                                        , "SpecialCutShield10Core"};
            arraySize = headers.Length;
            BandedGridColumn[] bcSpecialCutShield = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSpecialCutShield[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSpecialCutShield[i].Caption = headers[i];
                setGridBandColumn(bcSpecialCutShield[i], bandSpecialCutShield, isEquipDetail);
            }
            
            GridBand bandSpecialCutWield = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutWield.Caption = "트위스트";
            setGridBandHeader(bandSpecialCutWield, bandedGridView);
            bandSpecialCutCrimp.Children.Add(bandSpecialCutWield);

            headers = new String[] { "조사선" };
            columns = new String[] { "SpecialCutTwistLeadWire" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSpecialCutWield = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSpecialCutWield[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSpecialCutWield[i].Caption = headers[i];
                setGridBandColumn(bcSpecialCutWield[i], bandSpecialCutWield, isEquipDetail);
            }

            GridBand bandSpecialCutSQ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutSQ.Caption = "SQ 범위";
            setGridBandHeader(bandSpecialCutSQ, bandedGridView);
            bandSpecialCutCrimp.Children.Add(bandSpecialCutSQ);

            // The SQ range captions map position by position to the field names. The field-name
            // digits are not read anywhere in this method, so the caption text alone decides what
            // the user sees.
            headers = new String[] { "5.0\n~\n8.0 SQ", "8.1\n~\n25.0 SQ","25.1\n~\n60.0 SQ" };
            columns = new String[] { "SpecialCut_050_080", "SpecialCut_081_250", "SpecialCut_251_600" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSpecialCutSQ = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSpecialCutSQ[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSpecialCutSQ[i].Caption = headers[i];
                setGridBandColumn(bcSpecialCutSQ[i], bandSpecialCutSQ, isEquipDetail);
            }

            GridBand bandSpecialCutLead = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutLead.Caption = "편조선";
            setGridBandHeader(bandSpecialCutLead, bandedGridView);
            // The columns for this band are created before the band is added to its parent. This
            // still works because the column is attached to the band object itself, and the band
            // is placed once it is added below.
            headers = new String[] { "(BATT-)" };
            columns = new String[] { "SpecialCutBattLeadWire" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSpecialCutLead = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSpecialCutLead[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSpecialCutLead[i].Caption = headers[i];
                setGridBandColumn(bcSpecialCutLead[i], bandSpecialCutLead, isEquipDetail);
            }
            // Added after its columns, yet it still lands after the SQ-range band, because only
            // the order of Children.Add calls decides sibling position.
            bandSpecialCutCrimp.Children.Add(bandSpecialCutLead);

            GridBand bandSpecialCutWheelInjection = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSpecialCutWheelInjection.Caption = "휠센서 전용절단기";
            setGridBandHeader(bandSpecialCutWheelInjection, bandedGridView);
            headers = new String[] { "마킹기\n有", "마킹기\n無" };
            columns = new String[] { "SpecialCutWheelSenserMarking", "SpecialCutWheelSenser" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSpecialCutWheelInjection = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSpecialCutWheelInjection[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSpecialCutWheelInjection[i].Caption = headers[i];
                setGridBandColumn(bcSpecialCutWheelInjection[i], bandSpecialCutWheelInjection, isEquipDetail);
            }
            // This is the last child added, so the wheel-sensor cutter group appears rightmost
            // under special-wire cutting.
            bandSpecialCutCrimp.Children.Add(bandSpecialCutWheelInjection);
            #endregion

            #region 탈피공정
            // Top-level band for stripping. Its only child added in this method is the EPB band.
            GridBand bandStripping = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandStripping.Caption = "탈피공정";
            setGridBandHeader(bandStripping, bandedGridView);

            GridBand bandStripEpb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandStripEpb.Caption = "EPB 전용";
            setGridBandHeader(bandStripEpb, bandedGridView);

            headers = new String[] { "외피탈피\n1" ,"외피탈피\n2","외피탈피\n3" };
            columns = new String[] { "StripEpbStrip1", "StripEpbStrip2", "StripEpbStrip3" };
            arraySize = headers.Length;
            BandedGridColumn[] bcStripEpb = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcStripEpb[i] = bandedGridView.Columns.AddField(columns[i]);
                bcStripEpb[i].Caption = headers[i];
                setGridBandColumn(bcStripEpb[i], bandStripEpb, isEquipDetail);
            }
            // The EPB band is added to the stripping band only after its columns have been
            // created.
            bandStripping.Children.Add(bandStripEpb);

            // This band gets a header and columns, but no Children.Add call places it under any
            // parent in this method.
            GridBand bandStripSemiAutoSealCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandStripSemiAutoSealCrimp.Caption = "반자동압착기\n(실드)";
            setGridBandHeader(bandStripSemiAutoSealCrimp, bandedGridView);
            headers = new String[] { "씰삽입\n+\n탈피\n+\n압착" ,"탈피\n+\n압착"};
            columns = new String[] { "SemiAutoSealStripCrimp", "SemiAutoStripCrimp" };
            arraySize = headers.Length;
            BandedGridColumn[] bcStripSemiAutoSealCrimp = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcStripSemiAutoSealCrimp[i] = bandedGridView.Columns.AddField(columns[i]);
                bcStripSemiAutoSealCrimp[i].Caption = headers[i];
                setGridBandColumn(bcStripSemiAutoSealCrimp[i], bandStripSemiAutoSealCrimp,isEquipDetail);
            }

            // Band for pre-inserted parts and stripping. It is built as its own root here rather
            // than as a child of the stripping band.
            GridBand bandPreemptiveStripping = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandPreemptiveStripping.Caption = "선취부품 및 탈피공정";
            setGridBandHeader(bandPreemptiveStripping, bandedGridView);

            GridBand bandPartPreInsertion = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandPartPreInsertion.Caption = "부자재 선삽입(수작업)";
            setGridBandHeader(bandPartPreInsertion, bandedGridView);
            bandPreemptiveStripping.Children.Add(bandPartPreInsertion);

            // There are 16 captions, each matched by position to the 16 BCrimp* field names below.
            // A miscount shifts every caption after it onto the wrong data.
            headers = new String[] { "열접착/\n수축튜브\n삽입(일반)","열접착/\n수축튜브\n삽입(실드)","PVC튜브\n삽입","슬리브\n삽입","애자삽입\n(A/BAG)","브라켓\n삽입","그로멧트\n삽입"
                                    ,"러버커버\n삽입","링단자\n초음파 융착\n선재 사림","PVC튜브\n삽입\n(램프전용)","하우징\n삽입\n(램프전용)","튜브삽입\n(램프전용)","INNER씰\n삽입\n(램프전용)","씰삽입\n(램프전용)"
                                    ,"씰삽입\n(일반)","씰삽입\n(실드)"};
            columns = new String[] { "BCrimpStube", "BCrimpStubeShield","BCrimpPVC","BCrimpSleev","BCrimpInsulator","BCrimpBracket","BCrimpGrommet"
                                        ,"BCrimpRubberCover", "BCrimpRingTML","BCrimpLampPVC","BCrimpLampHousing","BCrimpLampTube","BCrimpLampInnerSeal","BCrimpLampSeal"
                                        ,"BCrimpSeal","BCrimpSealShield"};
            arraySize = headers.Length;
            BandedGridColumn[] bcStripPartPreInsertion = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcStripPartPreInsertion[i] = bandedGridView.Columns.AddField(columns[i]);
                bcStripPartPreInsertion[i].Caption = headers[i];
                setGridBandColumn(bcStripPartPreInsertion[i], bandPartPreInsertion, isEquipDetail);
            }


            GridBand bandStripCut = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandStripCut.Caption = "절단 / 탈피";
            setGridBandHeader(bandStripCut, bandedGridView);
            bandPreemptiveStripping.Children.Add(bandStripCut);

            // There are 10 cut and strip captions for 10 field names, aligned one to one by
            // position.
            headers = new String[] { "실드선\n차폐\n절단/뽑기","실드선\n차폐선\n1차테이핑","실드선\n차폐선\n1차열수축"
                                    ,"실드선\n선재사림","실드선\n차폐\n트위스트\n절단","실드선\n내피탈피","TWIST\n끝단탈피\n(조사선)","반자동\nM/STRIP"
                                    ,"끝단\n절단기","실드\n개별\n절단기"};
            columns = new String[] { "BCrimpShieldPull", "BCrimpShield1StTaping","BCrimpShield1StSTube","BCrimpSalim","BCrimpShieldCut","BCrimpShieldInnerStrip"
                                    ,"BCrimpTwistStrip", "BCrimpMJointStrip","BCrimpEndingCut","BCrimpShieldCoreCut"};
            arraySize = headers.Length;
            BandedGridColumn[] bcStripCut = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcStripCut[i] = bandedGridView.Columns.AddField(columns[i]);
                bcStripCut[i].Caption = headers[i];
                setGridBandColumn(bcStripCut[i], bandStripCut, isEquipDetail);
            }

            // Root band for the semi-automatic crimping process. It gets seven sub-bands, which
            // appear in the order they are added.
            GridBand bandStripSemiAutoCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandStripSemiAutoCrimp.Caption = "반자동 압착공정";
            setGridBandHeader(bandStripSemiAutoCrimp, bandedGridView);

            GridBand bandSemiAutoSJoint = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAutoSJoint.Caption = "S/J";
            setGridBandHeader(bandSemiAutoSJoint, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAutoSJoint);

            // There are 5 splice captions for 5 fields. The first is the lamp-only column, and the
            // rest are split by wire size.
            headers = new String[] { "램프전용","3.0SQ\n미만","3.1~5.0SQ\n미만","실드차폐\n3.0SQ\n미만","실드차폐\n3.1~5.0SQ\n미만" };
            columns = new String[] { "SemiAutoLampSJoint", "SemiAutoSJoint_030_Under", "SemiAutoSJoint_031_050", "SemiAutoShield_030_Under", "SemiAutoShield_031_050" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoSJoint = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoSJoint[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoSJoint[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoSJoint[i], bandSemiAutoSJoint, isEquipDetail);
            }


            GridBand bandSemiAutoInnerShield = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAutoInnerShield.Caption = "실드선";
            setGridBandHeader(bandSemiAutoInnerShield, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAutoInnerShield);

            headers = new String[] { "내피" };
            columns = new String[] { "SemiAutoInnerShield" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoInnerShield = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoInnerShield[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoInnerShield[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoInnerShield[i], bandSemiAutoInnerShield, isEquipDetail);
            }


            GridBand bandSemiAutoSealCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAutoSealCrimp.Caption = "씰압착";
            setGridBandHeader(bandSemiAutoSealCrimp, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAutoSealCrimp);

            // The two captions pair with the two fields in order, so the first field shows under
            // the first caption.
            headers = new String[] { "5.0SQ\n이하", "5.0SQ\n이상" };
            columns = new String[] { "SemiAutoSeal_030_Under", "SemiAutoSeal_031_Over" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoSealCrimp = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoSealCrimp[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoSealCrimp[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoSealCrimp[i], bandSemiAutoSealCrimp, isEquipDetail);
            }

            GridBand bandSemiAuteDoupleCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAuteDoupleCrimp.Caption = "쌍압착";
            setGridBandHeader(bandSemiAuteDoupleCrimp, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAuteDoupleCrimp);

            // The header at position i labels the field at position i. Changing one list without
            // the other mislabels the column.
            headers = new String[] { "0.1~5.0SQ", "5.1~8.0SQ" };
            columns = new String[] { "SemiAutoDouble_030_Under", "SemiAutoDouble_031_Ovewr" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoDoupleCrimp = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoDoupleCrimp[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoDoupleCrimp[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoDoupleCrimp[i], bandSemiAuteDoupleCrimp, isEquipDetail);
            }


            GridBand bandSemiAutoSquib = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAutoSquib.Caption = "AK2";
            setGridBandHeader(bandSemiAutoSquib, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAutoSquib);

            headers = new String[] { "스퀴브\n단자" };
            columns = new String[] { "SemiAutoSquib" };
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoSquib = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoSquib[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoSquib[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoSquib[i], bandSemiAutoSquib, isEquipDetail);
            }

            GridBand bandSemiAuteSingleCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAuteSingleCrimp.Caption = "단압착";
            setGridBandHeader(bandSemiAuteSingleCrimp, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAuteSingleCrimp);

            // There are 8 single-crimp captions for 8 fields, ordered from the lamp and small-wire
            // columns through to the largest size range.
            headers = new String[] { "램프전용", "소선경\n0.1~0.29SQ\nABAG포함","5.0SQ 이하", "5.1~8.0SQ", "8.1~9.9SQ", "10.0~20.0SQ", "20.1~40.0SQ", "41SQ\n이상\n(유압용)" };
            columns = new String[] { "SemiAutoLamp", "SemiAutoSmallWire" , "SemiAuto_030_Under", "SemiAuto_031_049", "SemiAuto_050_099", "SemiAuto_100_150"
                                        ,"SemiAuto_151_300","SemiAuto_301_Over"};
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoSingleCrimp = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoSingleCrimp[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoSingleCrimp[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoSingleCrimp[i], bandSemiAuteSingleCrimp, isEquipDetail);
            }

            GridBand bandSemiAutoUsm = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandSemiAutoUsm.Caption = "초음파";
            setGridBandHeader(bandSemiAutoUsm, bandedGridView);
            bandStripSemiAutoCrimp.Children.Add(bandSemiAutoUsm);

            headers = new String[] { "단방향", "양방향" , "링단자"   };
            columns = new String[] { "SemiAutoUsmSide", "SemiAutoUsmDuplex", "SemiAutoUsmRing"};
            arraySize = headers.Length;
            BandedGridColumn[] bcSemiAutoUsm = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcSemiAutoUsm[i] = bandedGridView.Columns.AddField(columns[i]);
                bcSemiAutoUsm[i].Caption = headers[i];
                setGridBandColumn(bcSemiAutoUsm[i], bandSemiAutoUsm, isEquipDetail);
            }

            
            // Root band for finishing work: taping, heat-shrink tube, direct injection and twist.
            GridBand bandEnding = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandEnding.Caption = "마무리 공정";
            setGridBandHeader(bandEnding, bandedGridView);

            GridBand bandEndingTape = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandEndingTape.Caption = "TAP'G";
            setGridBandHeader(bandEndingTape, bandedGridView);
            bandEnding.Children.Add(bandEndingTape);

            headers = new String[] { "S/JOINT\nTAP'G","실드\nTAP'G","SPOT\nTAP'G"};
            columns = new String[] { "EndingSJointTaping", "EndingShieldTaping", "EndingSpotTaping" };
            arraySize = headers.Length;
            BandedGridColumn[] bcEndingTape = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcEndingTape[i] = bandedGridView.Columns.AddField(columns[i]);
                bcEndingTape[i].Caption = headers[i];
                setGridBandColumn(bcEndingTape[i], bandEndingTape, isEquipDetail);
            }

            GridBand bandEndingTube = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandEndingTube.Caption = "열수축 튜브";
            setGridBandHeader(bandEndingTube, bandedGridView);
            bandEnding.Children.Add(bandEndingTube);

            // There are 6 heat-shrink captions paired by position with the 6 EndingSTube* fields.
            headers = new String[] { "끝단\n열수축\n링단자","반자동\n열수축\n실드","반자동\n열수축\nS/JOINT","반자동\n열수축\n(소형)","반자동\n열수축\n(고전압)","수동\n열수축\n(히터건)" };
            columns = new String[] { "EndingSTubeRingTml", "EndingSTubeShield", "EndingSTubeJoint", "EndingSTubeSmall", "EndingSTubeHev", "EndingSTubeHeatGun" };
            arraySize = headers.Length;
            BandedGridColumn[] bcEndingTube = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcEndingTube[i] = bandedGridView.Columns.AddField(columns[i]);
                bcEndingTube[i].Caption = headers[i];
                setGridBandColumn(bcEndingTube[i], bandEndingTube, isEquipDetail);
            }


            GridBand bandEndingInjection = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandEndingInjection.Caption = "직사출";
            setGridBandHeader(bandEndingInjection, bandedGridView);
            bandEnding.Children.Add(bandEndingInjection);

            headers = new String[] { "커넥터\n1" , "커넥터\n2" , "커넥터\n3","분기" };
            columns = new String[] { "EndingInjectionConn1", "EndingInjectionConn2", "EndingInjectionConn3", "EndingInjectionBranch"  };
            arraySize = headers.Length;
            BandedGridColumn[] bcEndingInjection = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcEndingInjection[i] = bandedGridView.Columns.AddField(columns[i]);
                bcEndingInjection[i].Caption = headers[i];
                setGridBandColumn(bcEndingInjection[i], bandEndingInjection, isEquipDetail);
            }


            GridBand bandEndingTwist = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandEndingTwist.Caption = "트위스트";
            setGridBandHeader(bandEndingTwist, bandedGridView);
            bandEnding.Children.Add(bandEndingTwist);

            // There are 10 twist captions: three lengths for each of one-way, small-wire and
            // two-way, then one 3-core column. They must stay in the same order as the 10 fields
            // below.
            headers = new String[] { "단방향\n2000MM\n미만", "단방향\n4000MM\n미만", "단방향\n4000MM\n이상","소선경\n2000MM\n미만"
                                    ,"소선경\n4000MM\n미만","소선경\n4000MM\n이상","양방향\n2000MM\n미만","양방향\n4000MM\n미만",
                                        "양방향\n4000MM\n이상","3CORE"};
            // The field names and captions here are matched only by position, so the two lists
            // stay in step only if they are edited together.
            columns = new String[] { "EndingTwist3000_Side", "EndingTwist6000_Side", "EndingTwist9000_Side", "EndingTwist3000_Small", "EndingTwist6000_Small", "EndingTwist9000_Small"
                                        ,"EndingTwist3000_Duplex", "EndingTwist6000_Duplex", "EndingTwist9000_Duplex" ,"EndingTwist3Core"};
            arraySize = headers.Length;
            BandedGridColumn[] bcEndingTwist = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcEndingTwist[i] = bandedGridView.Columns.AddField(columns[i]);
                bcEndingTwist[i].Caption = headers[i];
                setGridBandColumn(bcEndingTwist[i], bandEndingTwist, isEquipDetail);
            }

            

            // Root band for inspection. It has four sub-bands, and one of them is also captioned
            // the same as this parent.
            GridBand bandInspection = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandInspection.Caption = "검사";
            setGridBandHeader(bandInspection, bandedGridView);

            GridBand bandInspectionEpb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandInspectionEpb.Caption = "EPB 전용";
            setGridBandHeader(bandInspectionEpb, bandedGridView);
            bandInspection.Children.Add(bandInspectionEpb);

            headers = new String[] { "서브/\n선색\n검사","고객사\n마킹" };
            columns = new String[] { "Check_Epb_SubColor", "Check_Epb_Marking" };
            arraySize = headers.Length;
            BandedGridColumn[] bcInspectionEpb = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcInspectionEpb[i] = bandedGridView.Columns.AddField(columns[i]);
                bcInspectionEpb[i].Caption = headers[i];
                setGridBandColumn(bcInspectionEpb[i], bandInspectionEpb, isEquipDetail);
            }

            GridBand bandInspectionWithStandVol = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandInspectionWithStandVol.Caption = "내전압";
            setGridBandHeader(bandInspectionWithStandVol, bandedGridView);
            bandInspection.Children.Add(bandInspectionWithStandVol);

            headers = new String[] { "일반\n내전압\n검사", "수중\n내전압\n검사" };
            columns = new String[] { "Check_WithStandVol", "Check_WithStandVolWater" };
            arraySize = headers.Length;
            BandedGridColumn[] bcInspectionWithStandVol = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcInspectionWithStandVol[i] = bandedGridView.Columns.AddField(columns[i]);
                bcInspectionWithStandVol[i].Caption = headers[i];
                setGridBandColumn(bcInspectionWithStandVol[i], bandInspectionWithStandVol, isEquipDetail);
            }


            GridBand bandInspectionTml = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandInspectionTml.Caption = "링단자";
            setGridBandHeader(bandInspectionTml, bandedGridView);
            bandInspection.Children.Add(bandInspectionTml);

            headers = new String[] { "링단자\nAIR\n검사" };
            columns = new String[] { "Check_RingTmlAirCheck" };
            arraySize = headers.Length;
            BandedGridColumn[] bcInspectionTml = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcInspectionTml[i] = bandedGridView.Columns.AddField(columns[i]);
                bcInspectionTml[i].Caption = headers[i];
                setGridBandColumn(bcInspectionTml[i], bandInspectionTml, isEquipDetail);
            }


            // This child shares the parent band's caption. The two are separate GridBand objects,
            // each placed on its own.
            GridBand bandInspectionGate = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            bandInspectionGate.Caption = "검사";
            setGridBandHeader(bandInspectionGate, bandedGridView);
            bandInspection.Children.Add(bandInspectionGate);

            headers = new String[] { "게이트\n검사" };
            columns = new String[] { "Check_Gate" };
            arraySize = headers.Length;
            BandedGridColumn[] bcInspectionGate = new BandedGridColumn[arraySize];
            for (int i = 0; i < arraySize; i++)
            {
                bcInspectionGate[i] = bandedGridView.Columns.AddField(columns[i]);
                bcInspectionGate[i].Caption = headers[i];
                setGridBandColumn(bcInspectionGate[i], bandInspectionGate, isEquipDetail);
            }

            #endregion
        }

        #endregion
    }
}
