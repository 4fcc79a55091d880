/*
 * Builds the multi-level header of a DevExpress banded grid view for crimp-process results. It
 * creates four top-level GridBand groups, splits each into sub-bands, and places under each leaf
 * band a run of columns bound to named data fields. Every leaf group follows one recipe: a caption
 * array and a field array paired by index, AddField for each field, the caption copied onto the
 * column, a Sum footer summary on the same field, then SetGridBandColumn with the column and its
 * band. Each band goes through SetGridBandHeader right after it is constructed, and sub-bands are
 * linked to parents through Children.Add. One flag, worked out once from the view's name, is
 * passed unchanged to every SetGridBandColumn call, so the same layout serves views with different
 * names.
 */
namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_ResultForm_Crimp
    {
        /// <summary>
        /// Lays out 121 columns across 34 GridBand objects on the view it is given. It adds columns
        /// and removes none, so any columns already on the view stay in front of the new ones. The
        /// view must not be null, because its Name is read before anything else.
        /// </summary>
        private void CreateBandedColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView)
        {
            // String.Equals here is an exact, case-sensitive ordinal match. Only a view named
            // exactly bandedGridViewEquipDetail yields true, and a name that differs only in
            // letter case yields false. If Name were null, this call would throw a
            // NullReferenceException before any band is built.
            bool isEquip = bandedGridView.Name.Equals("bandedGridViewEquipDetail");
            // Shared by every group below. Each group overwrites it with the length of its own
            // caption array before sizing its column array, so no value carries over from one
            // group to the next.
            int count;

            // 절압공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpNormal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "절압공정" };
            // Called once for each band, right after the band is constructed and before any child
            // band or column is attached, with the view passed alongside. All 34 bands in this
            // method follow that order.
            SetGridBandHeader(bandedGridCrimpNormal, bandedGridView);
            {
                // 일반절압
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpNormalNormal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "일반절압" };
                SetGridBandHeader(bandedGridCrimpNormalNormal, bandedGridView);
                // Children.Add appends, so sibling order under this parent follows the order of
                // the Add calls: Normal, Double, Seal, then Automation.
                bandedGridCrimpNormal.Children.Add(bandedGridCrimpNormalNormal);
                // Captions pair with the field array on the next line strictly by index. Index 0
                // goes to CrimpNormalDuplex, index 1 to CrimpNormalDuplexMs, and so on up to index
                // 7 and CrimpNormalMdps. The embedded newline characters break each caption into
                // stacked lines of header text.
                string[] bandedGridCrimpNormalNormalName = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S", "무단", "무단\nM/S", "일반양단\n자동절압\n트위스트기", "8.0SQ\n(MDPS전용)" };
                // These strings are the binding keys. AddField binds each column to the
                // data-source member with exactly this name, and the Sum summary below reuses the
                // same string. Renaming an entry means renaming the matching member in the bound
                // data.
                string[] bandedGridCrimpNormalNormalField = new string[] { "CrimpNormalDuplex", "CrimpNormalDuplexMs", "CrimpNormalSide", "CrimpNormalSideMs", "CrimpNormalNone", "CrimpNormalNoneMs", "CrimpNormalTwist", "CrimpNormalMdps" };
                // The loop bound comes from the caption array alone. If the field array were
                // shorter, indexing it would throw IndexOutOfRangeException. If it were longer,
                // its extra entries would never be used. Both arrays here hold 8 entries.
                count = bandedGridCrimpNormalNormalName.Length;
                // Holds the columns created in this group and is read only inside the loop below.
                // The view itself keeps each column in its Columns collection.
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpNormalNormalColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                // Columns are appended to the view's Columns collection in iteration order, so
                // index 0 is added first and ends up ahead of index 7.
                for(int i = 0; i < count; i++)
                {
                    // AddField creates a BandedGridColumn bound to the given field name, adds it
                    // to the view's columns and returns it, so the following lines can configure
                    // the same instance.
                    bandedGridCrimpNormalNormalColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpNormalNormalField[i]);
                    // Caption only changes the header text. The field name set by AddField stays
                    // the binding key.
                    bandedGridCrimpNormalNormalColumn[i].Caption = bandedGridCrimpNormalNormalName[i];
                    // Adds a footer Sum over this same field. The format "{0:n}" uses the current
                    // culture's number format. With a culture that uses a comma as group
                    // separator, a dot as decimal point and two decimal digits, a total of 1234.5
                    // shows as 1,234.50. The sum is only meaningful when the field holds numbers.
                    bandedGridCrimpNormalNormalColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpNormalNormalField[i], "{0:n}");
                    // Receives the new column, the leaf band it belongs under and the isEquip
                    // flag. It runs after the caption and summary are set, once for each column.
                    SetGridBandColumn(bandedGridCrimpNormalNormalColumn[i], bandedGridCrimpNormalNormal, isEquip);   
                }

                // 쌍압착
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpNormalDouble = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "쌍압착" };
                SetGridBandHeader(bandedGridCrimpNormalDouble, bandedGridView);
                bandedGridCrimpNormal.Children.Add(bandedGridCrimpNormalDouble);
                // Pairs by index: 0 with CrimpDoubleDuplex, 1 with CrimpDoubleDuplexMs, 2 with
                // CrimpDoubleSide and 3 with CrimpDoubleSideMs. These captions repeat the first
                // four captions of the previous group, so on screen only the enclosing band tells
                // the two sets apart.
                string[] bandedGridCrimpNormalDoubleName = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S" };
                string[] bandedGridCrimpNormalDoubleField = new string[] { "CrimpDoubleDuplex", "CrimpDoubleDuplexMs", "CrimpDoubleSide", "CrimpDoubleSideMs" };
                // count becomes 4 here, replacing the 8 left by the previous group.
                count = bandedGridCrimpNormalDoubleName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpNormalDoubleColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpNormalDoubleColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpNormalDoubleField[i]);
                    bandedGridCrimpNormalDoubleColumn[i].Caption = bandedGridCrimpNormalDoubleName[i];
                    bandedGridCrimpNormalDoubleColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpNormalDoubleField[i], "{0:n}");

                    // isEquip has the same value for every column in the method. Only the band
                    // argument changes between groups.
                    SetGridBandColumn(bandedGridCrimpNormalDoubleColumn[i], bandedGridCrimpNormalDouble, isEquip);
                }

                // 씰절압(1순위)
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpNormalSeal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "씰절압(1순위)" };
                SetGridBandHeader(bandedGridCrimpNormalSeal, bandedGridView);
                bandedGridCrimpNormal.Children.Add(bandedGridCrimpNormalSeal);
                // Pairing example: index 6 joins the five-line caption to CrimpSealSideSideDouble,
                // and index 8, the last, joins to CrimpSealSideTwist.
                string[] bandedGridCrimpNormalSealName = new string[] { "양단씰", "양단씰\nM/S", "편단씰\n+\n일반압착", "편단씰\n+\n일반압착\nM/S", "편단씰\n+\n무단", "편단씰\n+\n무단\nM/S", "편단씰\n+\n편단씰\n+\n쌍압착", "양단씰\n자동절압\n트위스트기", "편단씰\n자동절압\n트위스트기" };
                string[] bandedGridCrimpNormalSealField = new string[] { "CrimpSealDuplex", "CrimpSealDuplexMs", "CrimpSealSideNormal", "CrimpSealSideNormalMs", "CrimpSealSideNone", "CrimpSealSideNoneMs", "CrimpSealSideSideDouble", "CrimpSealDuplexTwist", "CrimpSealSideTwist" };
                // count is 9, and both arrays hold 9 entries.
                count = bandedGridCrimpNormalSealName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpNormalSealColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpNormalSealColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpNormalSealField[i]);
                    bandedGridCrimpNormalSealColumn[i].Caption = bandedGridCrimpNormalSealName[i];
                    bandedGridCrimpNormalSealColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpNormalSealField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpNormalSealColumn[i], bandedGridCrimpNormalSeal, isEquip);
                }

                // AUTOMATION
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpNormalAutomation = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "AUTOMATION" };
                SetGridBandHeader(bandedGridCrimpNormalAutomation, bandedGridView);
                bandedGridCrimpNormal.Children.Add(bandedGridCrimpNormalAutomation);
                string[] bandedGridCrimpNormalAutomationName = new string[] { "(이더넷전용)" };
                // The field is named Ethernet, without the Crimp prefix its siblings use. Binding
                // depends only on this exact string, not on any naming pattern.
                string[] bandedGridCrimpNormalAutomationField = new string[] { "Ethernet" };
                count = bandedGridCrimpNormalAutomationName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpNormalAutomationColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpNormalAutomationColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpNormalAutomationField[i]);
                    bandedGridCrimpNormalAutomationColumn[i].Caption = bandedGridCrimpNormalAutomationName[i];
                    bandedGridCrimpNormalAutomationColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpNormalAutomationField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpNormalAutomationColumn[i], bandedGridCrimpNormalAutomation, isEquip);
                }
            }
            
            // 특수선 절단공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecial = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "특수선 절단공정" };
            SetGridBandHeader(bandedGridCrimpSpecial, bandedGridView);
            {
                // 실드
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecialShield = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "실드" };
                SetGridBandHeader(bandedGridCrimpSpecialShield, bandedGridView);
                bandedGridCrimpSpecial.Children.Add(bandedGridCrimpSpecialShield);
                // Caption i pairs with field SpecialCutShield(i+1)Core. Index 0 pairs 1 CORE with
                // SpecialCutShield1Core, and index 9 pairs 10 CORE with SpecialCutShield10Core.
                string[] bandedGridCrimpSpecialShieldName = new string[] { "1\nCORE", "2\nCORE", "3\nCORE", "4\nCORE", "5\nCORE", "6\nCORE", "7\nCORE", "8\nCORE", "9\nCORE", "10\nCORE" };
                string[] bandedGridCrimpSpecialShieldField = new string[] { "SpecialCutShield1Core", "SpecialCutShield2Core", "SpecialCutShield3Core", "SpecialCutShield4Core", "SpecialCutShield5Core", "SpecialCutShield6Core", "SpecialCutShield7Core", "SpecialCutShield8Core", "SpecialCutShield9Core", "SpecialCutShield10Core" };
                // count is 10, the largest run so far in this method.
                count = bandedGridCrimpSpecialShieldName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpSpecialShieldColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpSpecialShieldColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpSpecialShieldField[i]);
                    bandedGridCrimpSpecialShieldColumn[i].Caption = bandedGridCrimpSpecialShieldName[i];
                    bandedGridCrimpSpecialShieldColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpSpecialShieldField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpSpecialShieldColumn[i], bandedGridCrimpSpecialShield, isEquip);
                }

                // 트위스트
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecialTwist = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "트위스트" };
                SetGridBandHeader(bandedGridCrimpSpecialTwist, bandedGridView);
                bandedGridCrimpSpecial.Children.Add(bandedGridCrimpSpecialTwist);
                string[] bandedGridCrimpSpecialTwistName = new string[] { "조사선" };
                // The single field here is SpecialCutTwistLeadWire. It differs from the braided
                // band's SpecialCutBattLeadWire, so the two columns and their sums stay separate.
                string[] bandedGridCrimpSpecialTwistField = new string[] { "SpecialCutTwistLeadWire" };
                count = bandedGridCrimpSpecialTwistName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpSpecialTwistColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpSpecialTwistColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpSpecialTwistField[i]);
                    bandedGridCrimpSpecialTwistColumn[i].Caption = bandedGridCrimpSpecialTwistName[i];
                    bandedGridCrimpSpecialTwistColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpSpecialTwistField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpSpecialTwistColumn[i], bandedGridCrimpSpecialTwist, isEquip);
                }

                // SQ 범위
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecialSq = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "SQ 범위" };
                SetGridBandHeader(bandedGridCrimpSpecialSq, bandedGridView);
                bandedGridCrimpSpecial.Children.Add(bandedGridCrimpSpecialSq);
                // Captions and fields line up pairwise: 5.0~8.0 SQ with SpecialCut_050_080,
                // 8.1~25.0 SQ with SpecialCut_081_250, and 25.1~60.0 SQ with SpecialCut_251_600.
                string[] bandedGridCrimpSpecialSqName = new string[] { "5.0\n~\n8.0 SQ", "8.1\n~\n25.0 SQ", "25.1\n~\n60.0 SQ" };
                // C# allows the trailing comma after the last element, and it adds no element. The
                // array still has 3 entries, the same as the caption array.
                string[] bandedGridCrimpSpecialSqField = new string[] { "SpecialCut_050_080", "SpecialCut_081_250", "SpecialCut_251_600", };
                count = bandedGridCrimpSpecialSqName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpSpecialSqColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpSpecialSqColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpSpecialSqField[i]);
                    bandedGridCrimpSpecialSqColumn[i].Caption = bandedGridCrimpSpecialSqName[i];
                    bandedGridCrimpSpecialSqColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpSpecialSqField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpSpecialSqColumn[i], bandedGridCrimpSpecialSq, isEquip);
                }

                // 편조선
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecialBatt = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "편조선" };
                SetGridBandHeader(bandedGridCrimpSpecialBatt, bandedGridView);



                // One caption and one field, so count becomes 1 and the loop runs once.
                string[] bandedGridCrimpSpecialBattName = new string[] { "(BATT-)" };
                string[] bandedGridCrimpSpecialBattField = new string[] { "SpecialCutBattLeadWire" };
                count = bandedGridCrimpSpecialBattName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpSpecialBattColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpSpecialBattColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpSpecialBattField[i]);
                    bandedGridCrimpSpecialBattColumn[i].Caption = bandedGridCrimpSpecialBattName[i];
                    bandedGridCrimpSpecialBattColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpSpecialBattField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpSpecialBattColumn[i], bandedGridCrimpSpecialBatt, isEquip);
                }


                // Appending here, after the loop, still places this band after the SQ band and
                // before the wheel-sensor band among the parent's children. Sibling order is set
                // only by the order of the Children.Add calls; attaching columns first does not
                // change it.
                bandedGridCrimpSpecial.Children.Add(bandedGridCrimpSpecialBatt);

                // 휠센서 전용절단기
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpSpecialWheelSenser = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "휠센서 전용절단기" };
                SetGridBandHeader(bandedGridCrimpSpecialWheelSenser, bandedGridView);
                // Index 0 pairs with SpecialCutWheelSenserMarking and index 1 with
                // SpecialCutWheelSenser.
                string[] bandedGridCrimpSpecialWheelSenserName = new string[] { "마킹기\n有", "마킹기\n無" };
                string[] bandedGridCrimpSpecialWheelSenserField = new string[] { "SpecialCutWheelSenserMarking", "SpecialCutWheelSenser" };
                count = bandedGridCrimpSpecialWheelSenserName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpSpecialWheelSenserColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpSpecialWheelSenserColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpSpecialWheelSenserField[i]);
                    bandedGridCrimpSpecialWheelSenserColumn[i].Caption = bandedGridCrimpSpecialWheelSenserName[i];
                    bandedGridCrimpSpecialWheelSenserColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpSpecialWheelSenserField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpSpecialWheelSenserColumn[i], bandedGridCrimpSpecialWheelSenser, isEquip);
                }

                // Last Children.Add under the second parent, making this band its fifth child.
                bandedGridCrimpSpecial.Children.Add(bandedGridCrimpSpecialWheelSenser);
            }

            // 탈피공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStrip = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "탈피공정" };
            SetGridBandHeader(bandedGridCrimpStrip, bandedGridView);
            {
                // EPB 전용
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripEpb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "EPB 전용" };
                SetGridBandHeader(bandedGridCrimpStripEpb, bandedGridView);
                string[] bandedGridCrimpStripEpbName = new string[] { "외피탈피\n1", "외피탈피\n2", "외피탈피\n3" };
                string[] bandedGridCrimpStripEpbField = new string[] { "StripEpbStrip1", "StripEpbStrip2", "StripEpbStrip3" };
                count = bandedGridCrimpStripEpbName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripEpbColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpStripEpbColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripEpbField[i]);
                    bandedGridCrimpStripEpbColumn[i].Caption = bandedGridCrimpStripEpbName[i];
                    bandedGridCrimpStripEpbColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripEpbField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpStripEpbColumn[i], bandedGridCrimpStripEpb, isEquip);
                }

                // Links the EPB band to the third top-level band once its three columns exist.
                bandedGridCrimpStrip.Children.Add(bandedGridCrimpStripEpb);

                // 반자동압착기(실드)
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAuto = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "반자동압착기\n(실드)" };
                SetGridBandHeader(bandedGridCrimpStripSemiAuto, bandedGridView);
                // Index 0 pairs with SemiAutoSealStripCrimp and index 1 with SemiAutoStripCrimp.
                string[] bandedGridCrimpStripSemiAutoName = new string[] { "씰삽입\n+\n탈피\n+\n압착", "탈피\n+\n압착" };
                string[] bandedGridCrimpStripSemiAutoField = new string[] { "SemiAutoSealStripCrimp", "SemiAutoStripCrimp" };
                count = bandedGridCrimpStripSemiAutoName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpStripSemiAutoColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoField[i]);
                    bandedGridCrimpStripSemiAutoColumn[i].Caption = bandedGridCrimpStripSemiAutoName[i];
                    bandedGridCrimpStripSemiAutoColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpStripSemiAutoColumn[i], bandedGridCrimpStripSemiAuto, isEquip);
                }

                // 선취부품 및 탈피공정
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripBomInsert = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "선취부품 및 탈피공정" };
                SetGridBandHeader(bandedGridCrimpStripBomInsert, bandedGridView);
                {
                    // 부자재 선삽입(수작업)
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripBomInsert2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "부자재 선삽입(수작업)" };
                    SetGridBandHeader(bandedGridCrimpStripBomInsert2, bandedGridView);
                    // Attached to the intermediate band, not directly to the third top-level band,
                    // which adds one more header level above these columns.
                    bandedGridCrimpStripBomInsert.Children.Add(bandedGridCrimpStripBomInsert2);
                    // A long parallel list, so keep both arrays edited together. For example,
                    // index 8 pairs the three-line ring-terminal caption with BCrimpRingTML, and
                    // index 15, the last, pairs with BCrimpSealShield.
                    string[] bandedGridCrimpStripBomInsert2Name = new string[] { "열접착/\n수축튜브\n삽입(일반)", "열접착/\n수축튜브\n삽입(실드)", "PVC튜브\n삽입", "슬리브\n삽입", "애자삽입\n(A/BAG)", "브라켓\n삽입", "그로멧트\n삽입", "러버커버\n삽입", "링단자\n초음파 융착\n선재사림", "PVC튜브\n삽입\n(램프전용)", "하우징\n삽입\n(램프전용)", "튜브삽입\n(램프전용)", "INNER씰\n삽입\n(램프전용)", "씰삽입\n(램프전용)", "씰삽입\n(일반)", "씰삽입\n(실드)" };
                    string[] bandedGridCrimpStripBomInsert2Field = new string[] { "BCrimpStube", "BCrimpStubeShield", "BCrimpPVC", "BCrimpSleev", "BCrimpInsulator", "BCrimpBracket", "BCrimpGrommet", "BCrimpRubberCover", "BCrimpRingTML", "BCrimpLampPVC", "BCrimpLampHousing", "BCrimpLampTube", "BCrimpLampInnerSeal", "BCrimpLampSeal", "BCrimpSeal", "BCrimpSealShield" };
                    // count is 16; a mismatch of even one entry between the two arrays shifts or
                    // breaks every later pairing.
                    count = bandedGridCrimpStripBomInsert2Name.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripBomInsert2Column = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripBomInsert2Column[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripBomInsert2Field[i]);
                        bandedGridCrimpStripBomInsert2Column[i].Caption = bandedGridCrimpStripBomInsert2Name[i];
                        bandedGridCrimpStripBomInsert2Column[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripBomInsert2Field[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripBomInsert2Column[i], bandedGridCrimpStripBomInsert2, isEquip);
                    }

                    // 절단 / 탈피
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripCutting = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "절단 / 탈피" };
                    SetGridBandHeader(bandedGridCrimpStripCutting, bandedGridView);
                    bandedGridCrimpStripBomInsert.Children.Add(bandedGridCrimpStripCutting);
                    string[] bandedGridCrimpStripCuttingName = new string[] { "실드선\n차폐\n절단/뽑기", "실드선\n차폐선\n1차테이핑", "실드선\n차폐선\n1차열수축", "실드선\n선재사림", "실드선\n차폐\n트위스트\n절단", "실드선\n내피탈피", "TWIST\n끝단탈피\n(조사선)", "반자동\nM/STRIP", "끝단\n절단기", "실드\n개별\n절단기" };
                    // All ten fields keep the BCrimp prefix used by the previous group, so the
                    // prefix does not show which band a field belongs to; the array it sits in
                    // does.
                    string[] bandedGridCrimpStripCuttingField = new string[] { "BCrimpShieldPull", "BCrimpShield1StTaping", "BCrimpShield1StSTube", "BCrimpSalim", "BCrimpShieldCut", "BCrimpShieldInnerStrip", "BCrimpTwistStrip", "BCrimpMJointStrip", "BCrimpEndingCut", "BCrimpShieldCoreCut" };
                    count = bandedGridCrimpStripCuttingName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripCuttingColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripCuttingColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripCuttingField[i]);
                        bandedGridCrimpStripCuttingColumn[i].Caption = bandedGridCrimpStripCuttingName[i];
                        bandedGridCrimpStripCuttingColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripCuttingField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripCuttingColumn[i], bandedGridCrimpStripCutting, isEquip);
                    }
                }

                // 반자동 압착공정
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimp = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "반자동 압착공정" };
                SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimp, bandedGridView);
                {
                    // S/J
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpSJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "S/J" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpSJ, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpSJ);
                    // Pairing is by position only. Index 1 goes to SemiAutoSJoint_050_Under and
                    // index 3 to SemiAutoShield_050_Under, and nothing checks that a caption and
                    // its field describe the same range.
                    string[] bandedGridCrimpStripSemiAutoCrimpSJName = new string[] { "램프전용", "3.0SQ\n미만", "3.1~5.0SQ\n미만", "실드차폐\n3.0SQ\n미만", "실드차폐\n3.1~5.0SQ\n미만" };
                    string[] bandedGridCrimpStripSemiAutoCrimpSJField = new string[] { "SemiAutoLampSJoint", "SemiAutoSJoint_050_Under", "SemiAutoSJoint_051_080", "SemiAutoShield_050_Under", "SemiAutoShield_051_080" };
                    count = bandedGridCrimpStripSemiAutoCrimpSJName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpSJColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpSJColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpSJField[i]);
                        bandedGridCrimpStripSemiAutoCrimpSJColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpSJName[i];
                        bandedGridCrimpStripSemiAutoCrimpSJColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpSJField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpSJColumn[i], bandedGridCrimpStripSemiAutoCrimpSJ, isEquip);
                    }

                    // 실드선
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpShield = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "실드선" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpShield, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpShield);
                    string[] bandedGridCrimpStripSemiAutoCrimpShieldName = new string[] { "내피" };
                    // Single column bound to SemiAutoInnerShield.
                    string[] bandedGridCrimpStripSemiAutoCrimpShieldField = new string[] { "SemiAutoInnerShield" };
                    count = bandedGridCrimpStripSemiAutoCrimpShieldName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpShieldColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpShieldColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpShieldField[i]);
                        bandedGridCrimpStripSemiAutoCrimpShieldColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpShieldName[i];
                        bandedGridCrimpStripSemiAutoCrimpShieldColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpShieldField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpShieldColumn[i], bandedGridCrimpStripSemiAutoCrimpShield, isEquip);
                    }

                    // 씰압착
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpSeal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "씰압착" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpSeal, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpSeal);
                    // Two columns: index 0 is SemiAutoSeal_050_Under and index 1 is
                    // SemiAutoSeal_051_Over.
                    string[] bandedGridCrimpStripSemiAutoCrimpSealName = new string[] { "5.0SQ\n이하", "5.0SQ\n이상" };
                    string[] bandedGridCrimpStripSemiAutoCrimpSealField = new string[] { "SemiAutoSeal_050_Under", "SemiAutoSeal_051_Over" };
                    count = bandedGridCrimpStripSemiAutoCrimpSealName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpSealColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpSealColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpSealField[i]);
                        bandedGridCrimpStripSemiAutoCrimpSealColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpSealName[i];
                        bandedGridCrimpStripSemiAutoCrimpSealColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpSealField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpSealColumn[i], bandedGridCrimpStripSemiAutoCrimpSeal, isEquip);
                    }

                    // 쌍압착
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpDouble = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "쌍압착" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpDouble, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpDouble);
                    // Two columns: index 0 is SemiAutoDouble_050_Under and index 1 is
                    // SemiAutoDouble_051_Over.
                    string[] bandedGridCrimpStripSemiAutoCrimpDoubleName = new string[] { "0.1~5.0SQ", "5.1~8.0SQ" };
                    string[] bandedGridCrimpStripSemiAutoCrimpDoubleField = new string[] { "SemiAutoDouble_050_Under", "SemiAutoDouble_051_Over" };
                    count = bandedGridCrimpStripSemiAutoCrimpDoubleName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpDoubleColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpDoubleColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpDoubleField[i]);
                        bandedGridCrimpStripSemiAutoCrimpDoubleColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpDoubleName[i];
                        bandedGridCrimpStripSemiAutoCrimpDoubleColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpDoubleField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpDoubleColumn[i], bandedGridCrimpStripSemiAutoCrimpDouble, isEquip);
                    }

                    // AK2
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpAk2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "AK2" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpAk2, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpAk2);
                    string[] bandedGridCrimpStripSemiAutoCrimpAk2Name = new string[] { "스퀴브\n단자" };
                    // Single column bound to SemiAutoSquib.
                    string[] bandedGridCrimpStripSemiAutoCrimpAk2Field = new string[] { "SemiAutoSquib" };
                    count = bandedGridCrimpStripSemiAutoCrimpAk2Name.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpAk2Column = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpAk2Column[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpAk2Field[i]);
                        bandedGridCrimpStripSemiAutoCrimpAk2Column[i].Caption = bandedGridCrimpStripSemiAutoCrimpAk2Name[i];
                        bandedGridCrimpStripSemiAutoCrimpAk2Column[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpAk2Field[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpAk2Column[i], bandedGridCrimpStripSemiAutoCrimpAk2, isEquip);
                    }

                    // 단압착
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpSingle = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "단압착" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpSingle, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpSingle);
                    // Eight columns, the largest leaf group under this intermediate band. They run
                    // from index 0, SemiAutoLamp, to index 7, SemiAuto_401_Over.
                    string[] bandedGridCrimpStripSemiAutoCrimpSingleName = new string[] { "램프전용", "소선경\n0.1~0.29SQ\nABAG포함", "5.0SQ 이하", "5.1~8.0SQ", "8.1~9.9SQ", "10.0~20.0SQ", "20.1~40.0SQ", "41SQ\n이상\n(유압용)" };
                    string[] bandedGridCrimpStripSemiAutoCrimpSingleField = new string[] { "SemiAutoLamp", "SemiAutoSmallWire", "SemiAuto_050_Under", "SemiAuto_051_080", "SemiAuto_081_099", "SemiAuto_100_200", "SemiAuto_201_400", "SemiAuto_401_Over" };
                    count = bandedGridCrimpStripSemiAutoCrimpSingleName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpSingleColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpSingleColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpSingleField[i]);
                        bandedGridCrimpStripSemiAutoCrimpSingleColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpSingleName[i];
                        bandedGridCrimpStripSemiAutoCrimpSingleColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpSingleField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpSingleColumn[i], bandedGridCrimpStripSemiAutoCrimpSingle, isEquip);
                    }

                    // 초음파
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpStripSemiAutoCrimpUsm = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "초음파" };
                    SetGridBandHeader(bandedGridCrimpStripSemiAutoCrimpUsm, bandedGridView);
                    bandedGridCrimpStripSemiAutoCrimp.Children.Add(bandedGridCrimpStripSemiAutoCrimpUsm);
                    string[] bandedGridCrimpStripSemiAutoCrimpUsmName = new string[] { "단방향", "양방향", "링단자" };
                    // Three columns in this order: SemiAutoUsmSide, SemiAutoUsmDuplex,
                    // SemiAutoUsmRing.
                    string[] bandedGridCrimpStripSemiAutoCrimpUsmField = new string[] { "SemiAutoUsmSide", "SemiAutoUsmDuplex", "SemiAutoUsmRing" };
                    count = bandedGridCrimpStripSemiAutoCrimpUsmName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpStripSemiAutoCrimpUsmColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpStripSemiAutoCrimpUsmColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpStripSemiAutoCrimpUsmField[i]);
                        bandedGridCrimpStripSemiAutoCrimpUsmColumn[i].Caption = bandedGridCrimpStripSemiAutoCrimpUsmName[i];
                        bandedGridCrimpStripSemiAutoCrimpUsmColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpStripSemiAutoCrimpUsmField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpStripSemiAutoCrimpUsmColumn[i], bandedGridCrimpStripSemiAutoCrimpUsm, isEquip);
                    }
                }
            }

            // 마무리 공정
            DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEnding = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "마무리 공정" };
            SetGridBandHeader(bandedGridCrimpEnding, bandedGridView);
            {
                // TAP'G
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingTaping = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "TAP'G" };
                SetGridBandHeader(bandedGridCrimpEndingTaping, bandedGridView);
                bandedGridCrimpEnding.Children.Add(bandedGridCrimpEndingTaping);
                // Three taping captions, paired in order with EndingSJointTaping,
                // EndingShieldTaping and EndingSpotTaping.
                string[] bandedGridCrimpEndingTapingName = new string[] { "S/JOINT\nTAP'G", "실드\nTAP'G", "SPOT\nTAP'G" };
                string[] bandedGridCrimpEndingTapingField = new string[] { "EndingSJointTaping", "EndingShieldTaping", "EndingSpotTaping" };
                count = bandedGridCrimpEndingTapingName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingTapingColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpEndingTapingColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingTapingField[i]);
                    bandedGridCrimpEndingTapingColumn[i].Caption = bandedGridCrimpEndingTapingName[i];
                    bandedGridCrimpEndingTapingColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingTapingField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpEndingTapingColumn[i], bandedGridCrimpEndingTaping, isEquip);
                }

                // 열수축 튜브
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingTube = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "열수축 튜브" };
                SetGridBandHeader(bandedGridCrimpEndingTube, bandedGridView);
                bandedGridCrimpEnding.Children.Add(bandedGridCrimpEndingTube);
                // Six heat-shrink captions. Index 0 pairs with EndingSTubeRingTml and index 5 with
                // EndingSTubeHeatGun.
                string[] bandedGridCrimpEndingTubeName = new string[] { "끝단\n열수축\n링단자", "반자동\n열수축\n실드", "반자동\n열수축\nS/JOINT", "반자동\n열수축\n(소형)", "반자동\n열수축\n(고전압)", "수동\n열수축\n(히터건)" };
                string[] bandedGridCrimpEndingTubeField = new string[] { "EndingSTubeRingTml", "EndingSTubeShield", "EndingSTubeJoint", "EndingSTubeSmall", "EndingSTubeHev", "EndingSTubeHeatGun" };
                count = bandedGridCrimpEndingTubeName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingTubeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpEndingTubeColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingTubeField[i]);
                    bandedGridCrimpEndingTubeColumn[i].Caption = bandedGridCrimpEndingTubeName[i];
                    bandedGridCrimpEndingTubeColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingTubeField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpEndingTubeColumn[i], bandedGridCrimpEndingTube, isEquip);
                }

                // 직사출
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingInjection = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "직사출" };
                SetGridBandHeader(bandedGridCrimpEndingInjection, bandedGridView);
                bandedGridCrimpEnding.Children.Add(bandedGridCrimpEndingInjection);
                // Four columns: three numbered connector fields followed by one branch field.
                string[] bandedGridCrimpEndingInjectionName = new string[] { "커넥터\n1", "커넥터\n2", "커넥터\n3", "분기" };
                string[] bandedGridCrimpEndingInjectionField = new string[] { "EndingInjectionConn1", "EndingInjectionConn2", "EndingInjectionConn3", "EndingInjectionBranch" };
                count = bandedGridCrimpEndingInjectionName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingInjectionColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpEndingInjectionColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingInjectionField[i]);
                    bandedGridCrimpEndingInjectionColumn[i].Caption = bandedGridCrimpEndingInjectionName[i];
                    bandedGridCrimpEndingInjectionColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingInjectionField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpEndingInjectionColumn[i], bandedGridCrimpEndingInjection, isEquip);
                }

                // 트위스트
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingTwist = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "트위스트" };
                SetGridBandHeader(bandedGridCrimpEndingTwist, bandedGridView);
                bandedGridCrimpEnding.Children.Add(bandedGridCrimpEndingTwist);
                // Ten captions in three groups of three lengths each (single-direction, thin-wire,
                // then two-direction), followed by one 3CORE caption at index 9.
                string[] bandedGridCrimpEndingTwistName = new string[] { "단방향\n2000MM\n미만", "단방향\n4000MM\n미만", "단방향\n4000MM\n이상", "소선경\n2000MM\n미만", "소선경\n4000MM\n미만", "소선경\n4000MM\n이상", "양방향\n2000MM\n미만", "양방향\n4000MM\n미만", "양방향\n4000MM\n이상", "3CORE" };
                // Field order mirrors the captions: indices 0 to 2 end in _Side, 3 to 5 in _Small,
                // 6 to 8 in _Duplex, and index 9 is EndingTwist3Core.
                string[] bandedGridCrimpEndingTwistField = new string[] { "EndingTwist3000_Side", "EndingTwist6000_Side", "EndingTwist9000_Side", "EndingTwist3000_Small", "EndingTwist6000_Small", "EndingTwist9000_Small", "EndingTwist3000_Duplex", "EndingTwist6000_Duplex", "EndingTwist9000_Duplex", "EndingTwist3Core" };
                count = bandedGridCrimpEndingTwistName.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingTwistColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                for (int i = 0; i < count; i++)
                {
                    bandedGridCrimpEndingTwistColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingTwistField[i]);
                    bandedGridCrimpEndingTwistColumn[i].Caption = bandedGridCrimpEndingTwistName[i];
                    bandedGridCrimpEndingTwistColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingTwistField[i], "{0:n}");

                    SetGridBandColumn(bandedGridCrimpEndingTwistColumn[i], bandedGridCrimpEndingTwist, isEquip);
                }

                // 검사
                DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingCheck = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "검사" };
                SetGridBandHeader(bandedGridCrimpEndingCheck, bandedGridView);
                {
                    // EPB 전용
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingCheckEpb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "EPB 전용" };
                    SetGridBandHeader(bandedGridCrimpEndingCheckEpb, bandedGridView);
                    bandedGridCrimpEndingCheck.Children.Add(bandedGridCrimpEndingCheckEpb);
                    // Two EPB checks, Check_Epb_SubColor and Check_Epb_Marking. Their band caption
                    // matches the EPB band under the third top-level band.
                    string[] bandedGridCrimpEndingCheckEpbName = new string[] { "서브/\n선색\n검사", "고객사\n마킹" };
                    string[] bandedGridCrimpEndingCheckEpbField = new string[] { "Check_Epb_SubColor", "Check_Epb_Marking" };
                    count = bandedGridCrimpEndingCheckEpbName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingCheckEpbColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpEndingCheckEpbColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingCheckEpbField[i]);
                        bandedGridCrimpEndingCheckEpbColumn[i].Caption = bandedGridCrimpEndingCheckEpbName[i];
                        bandedGridCrimpEndingCheckEpbColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingCheckEpbField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpEndingCheckEpbColumn[i], bandedGridCrimpEndingCheckEpb, isEquip);
                    }

                    // 내전압
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingCheckVoltage = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "내전압" };
                    SetGridBandHeader(bandedGridCrimpEndingCheckVoltage, bandedGridView);
                    bandedGridCrimpEndingCheck.Children.Add(bandedGridCrimpEndingCheckVoltage);
                    // Two withstand-voltage columns, in order Check_WithStandVol and then
                    // Check_WithStandVolWater.
                    string[] bandedGridCrimpEndingCheckVoltageName = new string[] { "일반\n내전압\n검사", "수중\n내전압\n검사" };
                    string[] bandedGridCrimpEndingCheckVoltageField = new string[] { "Check_WithStandVol", "Check_WithStandVolWater" };
                    count = bandedGridCrimpEndingCheckVoltageName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingCheckVoltageColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpEndingCheckVoltageColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingCheckVoltageField[i]);
                        bandedGridCrimpEndingCheckVoltageColumn[i].Caption = bandedGridCrimpEndingCheckVoltageName[i];
                        bandedGridCrimpEndingCheckVoltageColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingCheckVoltageField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpEndingCheckVoltageColumn[i], bandedGridCrimpEndingCheckVoltage, isEquip);
                    }

                    // 링단자
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingCheckRingTml = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "링단자" };
                    SetGridBandHeader(bandedGridCrimpEndingCheckRingTml, bandedGridView);
                    bandedGridCrimpEndingCheck.Children.Add(bandedGridCrimpEndingCheckRingTml);
                    // One column, bound to Check_RingTmlAirCheck.
                    string[] bandedGridCrimpEndingCheckRingTmlName = new string[] { "링단자\nAIR\n검사" };
                    string[] bandedGridCrimpEndingCheckRingTmlField = new string[] { "Check_RingTmlAirCheck" };
                    count = bandedGridCrimpEndingCheckRingTmlName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingCheckRingTmlColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpEndingCheckRingTmlColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingCheckRingTmlField[i]);
                        bandedGridCrimpEndingCheckRingTmlColumn[i].Caption = bandedGridCrimpEndingCheckRingTmlName[i];
                        bandedGridCrimpEndingCheckRingTmlColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingCheckRingTmlField[i], "{0:n}");

                        SetGridBandColumn(bandedGridCrimpEndingCheckRingTmlColumn[i], bandedGridCrimpEndingCheckRingTml, isEquip);
                    }

                    // 검사
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand bandedGridCrimpEndingCheckNormal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "검사" };
                    SetGridBandHeader(bandedGridCrimpEndingCheckNormal, bandedGridView);
                    bandedGridCrimpEndingCheck.Children.Add(bandedGridCrimpEndingCheckNormal);
                    string[] bandedGridCrimpEndingCheckNormalName = new string[] { "게이트\n검사" };
                    string[] bandedGridCrimpEndingCheckNormalField = new string[] { "Check_Gate" };
                    count = bandedGridCrimpEndingCheckNormalName.Length;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridCrimpEndingCheckNormalColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[count];
                    for (int i = 0; i < count; i++)
                    {
                        bandedGridCrimpEndingCheckNormalColumn[i] = bandedGridView.Columns.AddField(bandedGridCrimpEndingCheckNormalField[i]);
                        bandedGridCrimpEndingCheckNormalColumn[i].Caption = bandedGridCrimpEndingCheckNormalName[i];
                        bandedGridCrimpEndingCheckNormalColumn[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, bandedGridCrimpEndingCheckNormalField[i], "{0:n}");

                        // Last SetGridBandColumn call in the method; it places the 121st column.
                        SetGridBandColumn(bandedGridCrimpEndingCheckNormalColumn[i], bandedGridCrimpEndingCheckNormal, isEquip);
                    }
                }
            }
        }
    }
}
