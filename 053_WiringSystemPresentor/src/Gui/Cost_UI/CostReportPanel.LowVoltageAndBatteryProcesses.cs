/*
 * Fills the per-option process-count cells of a cost-report row for low-voltage (A-codes) and
 * battery (BT-codes) processes from the wire and housing option BOM lists, m_wireList and
 * m_hsgList. The two dispatchers, 공정수산출_저전압 and 공정수산출_배터리, pass one row to a fixed sequence of
 * handlers keyed by process code. Most handlers act only when both the cost item's 코드 and the
 * row's 코드 cell equal their code; the size-bucket handlers instead pick a code from the row
 * itself. Counts go into columns named 공정수 followed by an item's Option, so each option is tallied
 * separately. As items are counted, their figure, circuit or segment ids are recorded under the
 * process code in proCodeFigureIdListMap, a duplicate-free id list per code that persists across
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        // [공정코드, FigureId] 대응 map
        private void SetProCodeFigureListMap(string code, string figureId)
        {
            // An empty or null id is dropped, so this overload never stores blank entries; a
            // code's list only grows and keeps first-seen order.
            if (string.IsNullOrEmpty(figureId))
                return;

            if (proCodeFigureIdListMap.ContainsKey(code))
            {
                // Within one code each id is stored once, so repeated calls for the same code and
                // id leave the list unchanged, for example when several wires share a circuit.
                if (!proCodeFigureIdListMap[code].Contains(figureId))
                    proCodeFigureIdListMap[code].Add(figureId);
            }
            else
            {
                proCodeFigureIdListMap.Add(code, new List<string>() { figureId });
            }
        }

        // [공정코드, FigureId List] 대응 map
        private void SetProCodeFigureListMap(string code, List<string> figureIdList)
        {
            // List overload used for wire segment id lists. A null or empty list adds nothing and
            // creates no key, so a code that never receives an id does not appear in the map.
            if (figureIdList == null)
                return;

            if (figureIdList.Count == 0)
                return;

            if (proCodeFigureIdListMap.ContainsKey(code))
            {
                foreach (string figureId in figureIdList)
                {
                    // Unlike the single-id overload, this path does not skip null or empty ids
                    // inside the list; it only skips ids already stored for the code.
                    if (!proCodeFigureIdListMap[code].Contains(figureId))
                        proCodeFigureIdListMap[code].Add(figureId);
                }
            }
            else
            {
                // A new list is built rather than storing figureIdList itself, so later additions
                // to this code's entry do not change the caller's list.
                List<string> figureIdNewList = new List<string>();
                foreach (string figureId in figureIdList)
                {
                    figureIdNewList.Add(figureId);
                }
                proCodeFigureIdListMap.Add(code, figureIdNewList);
            }
        }

        /// <summary>
        /// SQ값이 0.000으로 나타나면 전단면의 SQ값을 가져와 대입시킨다.
        /// </summary>
        private double GetShieldQty(List<WireOptionBomItem> list, int index)
        {
            // A shielded wire with no size of its own borrows the value from the nearest earlier
            // item, looking back at most four positions; the first item has nothing before it and
            // gets 0.
            if (index == 0)
                return 0;
            else
            {
                // Each further step back is taken only while the value so far is 0 and the index
                // allows it. Example: at index 3, with Qty "0.5", "0", "0" at indexes 0 to 2, the
                // lookback reads index 2, then 1, then 0, and returns 0.5. If all four earlier
                // items read 0, the result is 0.
                double prevQty = ChangeToDouble(list[index - 1].Qty);
                if (prevQty == 0 && index >= 2)
                    prevQty = ChangeToDouble(list[index - 2].Qty);
                if (prevQty == 0 && index >= 3)
                    prevQty = ChangeToDouble(list[index - 3].Qty);
                if (prevQty == 0 && index >= 4)
                    prevQty = ChangeToDouble(list[index - 4].Qty);
                return prevQty;
            }
        }

        /// <summary>
        /// Classifies a revision string by its first two characters, ignoring case: "BT" gives 1,
        /// "HV" gives 2, anything else gives 0. Both characters are indexed directly, so a string
        /// shorter than two characters throws an IndexOutOfRangeException.
        /// </summary>
        private int Get가공비Type(string strRev)
        {
            if (strRev[0].ToString().ToUpper() == "B" && strRev[1].ToString().ToUpper() == "T")
                return 1;
            else if (strRev[0].ToString().ToUpper() == "H" && strRev[1].ToString().ToUpper() == "V")
                return 2;
            else
                return 0;
        }

        /// <summary>
        /// Runs every low-voltage handler against one row, in a fixed order. A handler that takes a
        /// code argument returns at once unless data.코드 and the row's 코드 both equal that code, so
        /// only the matching handler adds to the row. The last argument to 저전압Hsg divides each
        /// housing quantity. With 2 for A307, a Qty of 6 adds 3; with 0.025 for A308, a Qty of 0.5
        /// adds 20; with 1, quantities are unchanged.
        /// </summary>
        private void 공정수산출_저전압(ref DataRow row, DataTable dt, ProcessingCostItem data)
        {
            // Runs first and takes no code argument. It chooses among A101 to A108 by itself,
            // using data.코드, the row's 코드 and StrType.
            저전압A101_A108(ref row, dt, data);

            저전압Wire("A109", dt, data, ref row);
            저전압Wire("A110", dt, data, ref row);

            저전압Hsg("A201", dt, data, ref row, 1);
            저전압Hsg("A202", dt, data, ref row, 1);
            저전압Hsg("A203", dt, data, ref row, 1);
            저전압Hsg("A204", dt, data, ref row, 1);
            저전압Hsg("A205", dt, data, ref row, 1);
            저전압Hsg("A206", dt, data, ref row, 1);
            저전압Hsg("A207", dt, data, ref row, 1);
            저전압Hsg("A301", dt, data, ref row, 1);

            저전압A302("A302", dt, data, ref row);
            저전압Hsg("A303", dt, data, ref row, 1);
            저전압Hsg("A304", dt, data, ref row, 1);
            저전압Hsg("A305", dt, data, ref row, 1);
            저전압Hsg("A306", dt, data, ref row, 1);
            저전압Hsg("A307", dt, data, ref row, 2);    // 개수/2
            저전압Hsg("A308", dt, data, ref row, 0.025);  // 개수/0.025
            저전압A309("A309", dt, data, ref row);
            저전압Hsg("A310", dt, data, ref row, 1);
            저전압Hsg("A311", dt, data, ref row, 1);

            // Like the A1 handler, this one chooses its code from the row's 코드 cell, and it runs
            // for every row whatever data.코드 holds.
            저전압A401_A404(ref row, dt, data);
            저전압Hsg("A405", dt, data, ref row, 2.5);
            저전압Hsg("A406", dt, data, ref row, 4);
            저전압Hsg("A407", dt, data, ref row, 2.5);
            저전압Hsg("A408", dt, data, ref row, 4);

            저전압A409("A409", dt, data, ref row);
            저전압Hsg("A410", dt, data, ref row, 0.15);
            저전압Hsg("A411", dt, data, ref row, 1);
            저전압Hsg("A412", dt, data, ref row, 1);
            저전압Hsg("A413", dt, data, ref row, 1);
            저전압Hsg("A414", dt, data, ref row, 1);
            저전압Hsg("A415", dt, data, ref row, 1);
            저전압Hsg("A416", dt, data, ref row, 1);
            저전압Hsg("A417", dt, data, ref row, 1);
            저전압Hsg("A418", dt, data, ref row, 1);
            저전압Hsg("A419", dt, data, ref row, 1);
            저전압Hsg("A420", dt, data, ref row, 1);
            저전압Hsg("A421", dt, data, ref row, 1);
            저전압Hsg("A422", dt, data, ref row, 1);
            저전압Hsg("A423", dt, data, ref row, 1);
            저전압Hsg("A424", dt, data, ref row, 1);
            저전압Hsg("A425", dt, data, ref row, 1);
            저전압Hsg("A426", dt, data, ref row, 1);
            저전압Hsg("A427", dt, data, ref row, 1);
            저전압Hsg("A428", dt, data, ref row, 1);
            저전압Hsg("A429", dt, data, ref row, 1);

            // A430, A438 and A439 go through 저전압ABAG, which adds housing quantities without a
            // divisor.
            저전압ABAG("A430", dt, data, ref row);

            저전압Hsg("A431", dt, data, ref row, 1);
            저전압Hsg("A432", dt, data, ref row, 1);
            저전압Wire("A433", dt, data, ref row);
            저전압Hsg("A434", dt, data, ref row, 1);
            저전압Hsg("A435", dt, data, ref row, 1);
            저전압Hsg("A436", dt, data, ref row, 1);
            저전압Hsg("A437", dt, data, ref row, 1);

            저전압ABAG("A438", dt, data, ref row);
            저전압ABAG("A439", dt, data, ref row);
            저전압Wire("A440", dt, data, ref row);
            저전압Wire("A441", dt, data, ref row);
        }

        /// <summary>
        /// Adds each matching housing item's Qty, undivided, to the row cell for that item's
        /// option. An item matches when its CostCode is non-empty and appears as a substring of
        /// data.품명, so one item can match several process names that contain it.
        /// </summary>
        private void 저전압ABAG(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            // Both checks are needed because the dispatcher calls every handler for every row. The
            // cost item and the row must both be for this code.
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (HsgOptionBomItem hsg in m_hsgList)
            {
                if (string.IsNullOrEmpty(hsg.CostCode))
                    continue;

                if (!data.품명.Contains(hsg.CostCode))
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + hsg.Option)
                        continue;

                    // Values accumulate across items: two matching housings of one option, with
                    // Qty 1 and 2, leave 3 in that option's column. The figure id is recorded only
                    // when a column exists for the item's option.
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + hsg.Qty;

                    SetProCodeFigureListMap(code, hsg.FigureID);
                }
            }
        }

        /// <summary>
        /// Counts wires per option by conductor size for the A1 group. data.코드 must have '1' as its
        /// second character. StrType then selects BODY부 (A101 to A104) or ENG부 (A105 to A108); any
        /// other StrType adds nothing. Each wire whose size falls in the row's bucket adds exactly
        /// 1, whatever its Count.
        /// </summary>
        private void 저전압A101_A108(ref DataRow row, DataTable dt, ProcessingCostItem data)
        {
            if (data.코드[1] == '1')   // A1
            {
                if (StrType == "BODY부")
                {
                    // i tracks the wire's position in m_wireList, including skipped wires, so
                    // GetShieldQty looks back at the right neighbours.
                    int i = 0;
                    foreach (var wireBody in m_wireList)
                    {
                        if (string.IsNullOrEmpty(wireBody.Qty))
                        {
                            i++;
                            continue;
                        }

                        double value = ChangeToDouble(wireBody.Qty);

                        // A wire whose category contains WIRE_S and whose size reads 0 takes its
                        // size from an earlier wire through GetShieldQty.
                        if (value == 0 && wireBody.Category.Contains("WIRE_S"))
                        {
                            value = GetShieldQty(m_wireList, i);
                        }
                        // i is advanced only after the lookback, so the lookback used this wire's
                        // own index.
                        i++;
                        foreach (DataColumn col in dt.Columns)
                        {
                            // The size buckets are 0 to 1, 1.001 to 3, 3.001 to 5, and 5.001 and
                            // above. A value in a gap, such as 1.0005, or a negative value lands
                            // in no bucket. Example: Qty "2.5" on a BODY부 row coded A102 adds 1 to
                            // that wire's option column.
                            if (col.ColumnName != "공정수" + wireBody.Option)
                                continue;

                            //A101 : 1㎟ 이하
                            if ((row["코드"].ToString() == "A101") && (value >= 0 && value <= 1))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                // Both circuit reference ids and the wire's segment ids are
                                // recorded under this code, each at most once per code.
                                SetProCodeFigureListMap("A101", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A101", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A101", wireBody.segmentIdList);
                            }
                            //A102 : 1.001㎟ ~ 3㎟ 이하
                            else if ((row["코드"].ToString() == "A102") && (value >= 1.001 && value <= 3))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A102", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A102", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A102", wireBody.segmentIdList);
                            }
                            //A103 : 3.001㎟ ~ 5㎟ 이하
                            else if ((row["코드"].ToString() == "A103") && (value >= 3.001 && value <= 5))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A103", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A103", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A103", wireBody.segmentIdList);
                            }
                            //A104 : 5.001㎟ 이상
                            else if ((row["코드"].ToString() == "A104") && (value >= 5.001))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A104", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A104", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A104", wireBody.segmentIdList);
                            }
                        }
                    }
                }
                else if (StrType == "ENG부")
                {
                    // Same counting as the BODY부 branch, with the ENG부 codes A105 to A108 over the
                    // same size buckets and the same shield lookback.
                    int i = 0;
                    foreach (var wireBody in m_wireList)
                    {
                        if (string.IsNullOrEmpty(wireBody.Qty))
                        {
                            i++;
                            continue;
                        }

                        double value = ChangeToDouble(wireBody.Qty);

                        if (value == 0 && wireBody.Category.Contains("WIRE_S"))
                        {
                            value = GetShieldQty(m_wireList, i);
                        }
                        i++;
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName != "공정수" + wireBody.Option)
                                continue;

                            //A105 : 1㎟ 이하
                            if ((row["코드"].ToString() == "A105") && (value >= 0 && value <= 1))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);
                                
                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A105", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A105", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A105", wireBody.segmentIdList);
                            }
                            //A106 : 1.001㎟ ~ 3㎟ 이하
                            else if ((row["코드"].ToString() == "A106") && (value >= 1.001 && value <= 3))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A106", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A106", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A106", wireBody.segmentIdList);
                            }
                            //A107 : 3.001㎟ ~ 5㎟ 이하
                            else if ((row["코드"].ToString() == "A107") && (value >= 3.001 && value <= 5))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A107", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A107", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A107", wireBody.segmentIdList);
                            }
                            //A108 : 5.001㎟ 이상
                            else if ((row["코드"].ToString() == "A108") && (value >= 5.001))
                            {
                                if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                                    row[col.ColumnName] = Convert.ToDouble(0);

                                row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                                SetProCodeFigureListMap("A108", wireBody.FirstCircuitReferenceId);
                                SetProCodeFigureListMap("A108", wireBody.SecondCircuitReferenceId);
                                SetProCodeFigureListMap("A108", wireBody.segmentIdList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts wires per option into A401 to A404, using the same size buckets and shield
        /// lookback as the A1 group. There is no StrType split and no check of data.코드: only the
        /// row's 코드 cell decides which bucket applies, and a row with any other code is left
        /// unchanged.
        /// </summary>
        private void 저전압A401_A404(ref DataRow row, DataTable dt, ProcessingCostItem data)
        {
            int i = 0;
            foreach (var wire in m_wireList)
            {
                if (string.IsNullOrEmpty(wire.Qty))
                {
                    i++;
                    continue;
                }

                double value = ChangeToDouble(wire.Qty);

                // As in the A1 group, a shielded wire whose size reads 0 borrows a size from up to
                // four earlier list positions.
                if (value == 0 && wire.Category.Contains("WIRE_S"))
                {
                    value = GetShieldQty(m_wireList, i);
                }
                i++;
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + wire.Option)
                        continue;

                    //A401 : 1㎟ 이하
                    if ((row["코드"].ToString() == "A401") && (value >= 0 && value <= 1))
                    {
                        if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                            row[col.ColumnName] = Convert.ToDouble(0);

                        row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                        SetProCodeFigureListMap("A401", wire.FirstCircuitReferenceId);
                        SetProCodeFigureListMap("A401", wire.SecondCircuitReferenceId);
                        SetProCodeFigureListMap("A401", wire.segmentIdList);
                    }
                    //A402 : 1.001㎟ ~ 3㎟ 이하
                    else if ((row["코드"].ToString() == "A402") && (value >= 1.001 && value <= 3))
                    {
                        if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                            row[col.ColumnName] = Convert.ToDouble(0);

                        row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                        SetProCodeFigureListMap("A402", wire.FirstCircuitReferenceId);
                        SetProCodeFigureListMap("A402", wire.SecondCircuitReferenceId);
                        SetProCodeFigureListMap("A402", wire.segmentIdList);
                    }
                    //A403 : 3.001㎟ ~ 5㎟ 이하
                    else if ((row["코드"].ToString() == "A403") && (value >= 3.001 && value <= 5))
                    {
                        if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                            row[col.ColumnName] = Convert.ToDouble(0);

                        row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                        SetProCodeFigureListMap("A403", wire.FirstCircuitReferenceId);
                        SetProCodeFigureListMap("A403", wire.SecondCircuitReferenceId);
                        SetProCodeFigureListMap("A403", wire.segmentIdList);
                    }
                    //A404 : 5.001㎟ 이상
                    else if ((row["코드"].ToString() == "A404") && (value >= 5.001))
                    {
                        if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                            row[col.ColumnName] = Convert.ToDouble(0);
                        
                        row[col.ColumnName] = Convert.ToDouble(row[col.ColumnName]) + 1;

                        SetProCodeFigureListMap("A404", wire.FirstCircuitReferenceId);
                        SetProCodeFigureListMap("A404", wire.SecondCircuitReferenceId);
                        SetProCodeFigureListMap("A404", wire.segmentIdList);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each matching wire's Count, not 1, to its option column. As with housings, a wire
        /// matches when its CostCode is a substring of data.품명.
        /// </summary>
        private void 저전압Wire(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (WireOptionBomItem wire in m_wireList)
            {
                if (string.IsNullOrEmpty(wire.CostCode))
                    continue;

                if (!data.품명.Contains(wire.CostCode))
                    continue;

                // Only A110 leaves out wires whose Qty reads as 0; A109, A433, A440 and A441 still
                // count them.
                if (code == "A110" && (ChangeToDouble(wire.Qty) == 0))
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + wire.Option)
                        continue;

                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                        row[col.ColumnName] = Convert.ToDouble(0);

                    // Example: two matching wires of one option, with Count "2" and "3", leave 5
                    // in that column.
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + (ChangeToDouble(wire.Count));

                    SetProCodeFigureListMap(code, wire.FirstCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.SecondCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.segmentIdList);
                }
            }
        }

        /// <summary>
        /// Adds each matching housing's Qty divided by para to its option column; para is the
        /// divisor chosen per code by 공정수산출_저전압. A Qty of 5 adds 2 with para 2.5 and adds 1.25 with
        /// para 4.
        /// </summary>
        private void 저전압Hsg(string code, DataTable dt, ProcessingCostItem data, ref DataRow row, double para)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (HsgOptionBomItem hsg in m_hsgList)
            {
                if (string.IsNullOrEmpty(hsg.CostCode))
                    continue;

                if (!data.품명.Contains(hsg.CostCode))
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + hsg.Option)
                        continue;

                    // Unlike the wire handlers, the cell is not preset to 0 here. The current
                    // value is read through ChangeToDouble before the quotient is added, so
                    // matches within one call accumulate.
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + (hsg.Qty / para);

                    SetProCodeFigureListMap(code, hsg.FigureID);
                }
            }
        }

        /// <summary>
        /// For each option column, computes the TML00000 quantity minus the WSEAL000 and WSEAL100
        /// quantities for that option. Unlike the accumulating handlers, it overwrites the cell,
        /// and only when the result is non-zero. Example: TML00000 10, WSEAL000 3 and WSEAL100 2
        /// write 5. TML00000 4 against seals totalling 4 leaves the cell as it was. A result below
        /// zero is written as is.
        /// </summary>
        private void 저전압A302(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)    
                return;

            if (row["코드"].ToString() != code) 
                return;

            foreach (DataColumn col in dt.Columns)
            {
                // Every column whose name contains 공정수 is treated as an option column; the option
                // name is what remains after that text is removed.
                if (!col.ColumnName.Contains("공정수"))
                    continue;

                string fig = col.ColumnName.Replace("공정수", "");
                double tml = 0;
                double wseal000 = 0;
                double wseal100 = 0;
                // dra collects the figure ids of TML00000 items. The other three lists collect ids
                // that are kept out of the A302 record.
                List<string> dra = new List<string>();
                List<string> wseal000_figList = new List<string>();
                List<string> wseal100_figList = new List<string>();
                List<string> etc_figList = new List<string>();

                foreach (HsgOptionBomItem hsg in m_hsgList)
                {
                    if (hsg.Option == fig)
                    {
                        if (hsg.CostCode == "TML00000")
                        {
                            tml += hsg.Qty;
                            if (!dra.Contains(hsg.FigureID)) dra.Add(hsg.FigureID);
                        }
                        else if (hsg.CostCode == "WSEAL000")
                        {
                            wseal000 += hsg.Qty;
                            if (!wseal000_figList.Contains(hsg.FigureID)) wseal000_figList.Add(hsg.FigureID);
                        }
                        else if (hsg.CostCode == "WSEAL100")
                        {
                            wseal100 += hsg.Qty;
                            if (!wseal100_figList.Contains(hsg.FigureID)) wseal100_figList.Add(hsg.FigureID);
                        }
                        else if (hsg.CostCode == "ETC00000")
                        {
                            // ETC00000 items add no quantity. When their VenCode contains W in
                            // either case, they only add their figure id to the exclusion list.
                            if (hsg.VenCode.Contains("W") || hsg.VenCode.Contains("w"))
                            {
                                if (!etc_figList.Contains(hsg.FigureID)) etc_figList.Add(hsg.FigureID);
                            }
                        }
                    }
                }

                double value = tml - (wseal000 + wseal100);

                if (value != 0)
                    row[col.ColumnName] = value;

                // Only TML00000 figures found in none of the WSEAL000, WSEAL100 or W-vendor
                // ETC00000 lists are recorded for A302.
                foreach (string fs in dra)
                {
                    if (!wseal000_figList.Contains(fs) && !wseal100_figList.Contains(fs) && !etc_figList.Contains(fs))
                    {
                        SetProCodeFigureListMap(code, fs);
                    }
                }
            }
        }

        /// <summary>
        /// Adds matching housing quantities per option, like 저전압Hsg with divisor 1, with one
        /// exception. When CostCode contains HSG and is longer than four characters, the quantity
        /// is first multiplied by the number read from CostCode's fourth character.
        /// </summary>
        private void 저전압A309(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            // HSG/TUBE
            foreach (HsgOptionBomItem hsg in m_hsgList)
            {
                if (string.IsNullOrEmpty(hsg.CostCode))
                    continue;

                if (!data.품명.Contains(hsg.CostCode))
                    continue;

                double qty = hsg.Qty;

                // HSG TUBE 회전율
                if (hsg.CostCode.Contains("HSG") && hsg.CostCode.Length > 4)
                {
                    // Example: if CostCode's fourth character is 2, a Qty of 3 adds 6 to the
                    // option column.
                    double fRotRatio = ChangeToDouble(hsg.CostCode[3].ToString());
                    qty = qty * fRotRatio;
                }

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + hsg.Option)
                        continue;

                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + qty;

                    SetProCodeFigureListMap(code, hsg.FigureID);
                }
            }
        }

        private void 저전압A409(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            // Each option column is computed on its own from the housings of that option.
            foreach (DataColumn col in dt.Columns)
            {
                if (!col.ColumnName.Contains("공정수"))
                    continue;

                string optionName = col.ColumnName.Replace("공정수", "");
                double beforeReviseQty = 0;
                double reviseQty = 0;

                foreach (HsgOptionBomItem hsg in m_hsgList)
                {
                    if (hsg.Option != optionName)
                        continue;

                    // Figure ids are recorded for every TPCR0000 or TPGR0000 item of the option,
                    // even when its Qty is 0 and it adds nothing.
                    if (hsg.CostCode == "TPCR0000")
                    {
                        beforeReviseQty += hsg.Qty;
                        SetProCodeFigureListMap(code, hsg.FigureID);
                    }
                    if (hsg.CostCode == "TPGR0000")
                    {
                        reviseQty += hsg.Qty;
                        SetProCodeFigureListMap(code, hsg.FigureID);
                    }
                }

                // Example: TPCR0000 Qty 0.86 and TPGR0000 Qty 0.6 give 0.86/0.43 + 0.6/0.30 = 2 +
                // 2 = 4, which overwrites the cell. A total of 0 leaves the cell untouched.
                double value = beforeReviseQty / 0.43 + reviseQty / 0.30;
                if (value != 0)
                    row[col.ColumnName] = value;
            }
        }

        /// <summary>
        /// Appends a subtotal row with its 공정명 title set: sumRow1 when the row's code is A201,
        /// sumRow2 for A301 and sumRow3 for A401. Any other code adds nothing.
        /// DataRowCollection.Add rejects a row already in the table, so a second row with the same
        /// code would throw.
        /// </summary>
        private void Add소계_저전압(DataRow row, DataTable dt, DataRow sumRow1, DataRow sumRow2, DataRow sumRow3)
        {
            if (row["코드"].ToString() == "A201")
            {
                sumRow1["공정명"] = "WIRE 절단, 압착공정 계";
                dt.Rows.Add(sumRow1);
            }
            else if (row["코드"].ToString() == "A301")
            {
                sumRow2["공정명"] = "ASS\'Y 준비공정 계";
                dt.Rows.Add(sumRow2);
            }
            else if (row["코드"].ToString() == "A401")
            {
                sumRow3["공정명"] = "SUB ASS\'Y 공정 계";
                dt.Rows.Add(sumRow3);
            }
        }

        //배터리부
        private void 공정수산출_배터리(ref DataRow row, DataTable dt, ProcessingCostItem data)
        {
            // Battery counterpart of 공정수산출_저전압. Each handler acts only on its own BT code, and
            // battery handlers match data.품명 against CostCodeB instead of CostCode. BT-1 to BT-4
            // split wires by SQ and Qty. Divisors other than 1 appear from BT-61 to BT-67; for
            // example, 0.12 for BT-63 turns a Qty of 0.6 into 5.
            배터리BT1_BT4("BT-1", dt, data, ref row);
            배터리BT1_BT4("BT-2", dt, data, ref row);
            배터리BT1_BT4("BT-3", dt, data, ref row);
            배터리BT1_BT4("BT-4", dt, data, ref row);

            배터리Hsg("BT-5", dt, data, ref row, 1);
            배터리Hsg("BT-6", dt, data, ref row, 1);
            배터리Hsg("BT-7", dt, data, ref row, 1);

            배터리BT_8_9("BT-8/9", dt, data, ref row);

            배터리Hsg("BT-10", dt, data, ref row, 1);
            배터리Hsg("BT-11", dt, data, ref row, 1);
            배터리Hsg("BT-12", dt, data, ref row, 1);
            배터리Hsg("BT-13", dt, data, ref row, 1);
            배터리Hsg("BT-14", dt, data, ref row, 1);
            배터리Hsg("BT-15", dt, data, ref row, 1);
            배터리Hsg("BT-16", dt, data, ref row, 1);
            배터리Hsg("BT-17", dt, data, ref row, 1);
            배터리Hsg("BT-18", dt, data, ref row, 1);
            배터리Hsg("BT-19", dt, data, ref row, 1);
            배터리Hsg("BT-20", dt, data, ref row, 1);
            배터리Hsg("BT-21", dt, data, ref row, 1);

            배터리BT_22("BT-22", dt, data, ref row);

            배터리Hsg("BT-23", dt, data, ref row, 1);
            배터리Hsg("BT-24", dt, data, ref row, 1);

            배터리BT_25("BT-25", dt, data, ref row);

            배터리Hsg("BT-26", dt, data, ref row, 1);
            배터리Hsg("BT-27", dt, data, ref row, 1);
            배터리Hsg("BT-28", dt, data, ref row, 1);
            // BT-29 and BT-69 count wires by Count through 배터리Wire; the other single-code calls
            // count housings.
            배터리Wire("BT-29", dt, data, ref row);
            배터리Hsg("BT-30", dt, data, ref row, 1);
            배터리Hsg("BT-31", dt, data, ref row, 1);
            배터리Hsg("BT-32", dt, data, ref row, 1);
            배터리Hsg("BT-33", dt, data, ref row, 1);
            배터리Hsg("BT-34", dt, data, ref row, 1);
            배터리Hsg("BT-35", dt, data, ref row, 1);
            배터리Hsg("BT-36", dt, data, ref row, 1);
            배터리Hsg("BT-37", dt, data, ref row, 1);
            배터리Hsg("BT-38", dt, data, ref row, 1);
            배터리Hsg("BT-39", dt, data, ref row, 1);
            배터리Hsg("BT-40", dt, data, ref row, 1);
            배터리Hsg("BT-41", dt, data, ref row, 1);
            배터리Hsg("BT-42", dt, data, ref row, 1);
            배터리Hsg("BT-43", dt, data, ref row, 1);
            배터리Hsg("BT-44", dt, data, ref row, 1);
            배터리Hsg("BT-45", dt, data, ref row, 1);
            배터리Hsg("BT-46", dt, data, ref row, 1);
            배터리Hsg("BT-47", dt, data, ref row, 1);
            배터리Hsg("BT-48", dt, data, ref row, 1);
            배터리Hsg("BT-49", dt, data, ref row, 1);
            배터리Hsg("BT-50", dt, data, ref row, 1);
            배터리Hsg("BT-51", dt, data, ref row, 1);
            배터리Hsg("BT-52", dt, data, ref row, 1);
            배터리Hsg("BT-53", dt, data, ref row, 1);
            배터리Hsg("BT-54", dt, data, ref row, 1);
            배터리Hsg("BT-55", dt, data, ref row, 1);
            배터리Hsg("BT-56", dt, data, ref row, 1);
            배터리Hsg("BT-57", dt, data, ref row, 1);
            배터리Hsg("BT-58", dt, data, ref row, 1);
            배터리Hsg("BT-59", dt, data, ref row, 1);
            배터리Hsg("BT-60", dt, data, ref row, 1);
            배터리Hsg("BT-61", dt, data, ref row, 2.5);
            배터리Hsg("BT-62", dt, data, ref row, 4);
            배터리Hsg("BT-63", dt, data, ref row, 0.12);
            배터리Hsg("BT-64", dt, data, ref row, 0.430);
            배터리Hsg("BT-65", dt, data, ref row, 0.15);
            배터리Hsg("BT-66", dt, data, ref row, 0.15);
            배터리Hsg("BT-67", dt, data, ref row, 0.15);
            배터리Hsg("BT-68", dt, data, ref row, 1);

            배터리Wire("BT-69", dt, data, ref row);

            배터리Hsg("BT-70", dt, data, ref row, 1);
            배터리Hsg("BT-71", dt, data, ref row, 1);
            배터리Hsg("BT-72", dt, data, ref row, 1);
        }

        /// <summary>
        /// Selects wires for BT-1 to BT-4 by cross-section SQ and Qty. BT-1 takes SQ ≤ 3 with Qty
        /// &lt; 5; BT-2 takes SQ ≤ 3 with Qty ≥ 5; BT-3 takes 3 &lt; SQ ≤ 20; BT-4 takes SQ &gt;
        /// 20. Example: SQ 2 with Qty 7 falls under BT-2, and SQ 25 falls under BT-4 whatever its
        /// Qty.
        /// </summary>
        private void 배터리BT1_BT4(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (WireOptionBomItem wire in m_wireList)
            {
                if (string.IsNullOrEmpty(wire.CostCodeB))
                    continue;

                if (!data.품명.Contains(wire.CostCodeB))
                    continue;

                double sq = wire.SQ;
                // Qty is read through CostHelper.ObjToDouble, while SQ is taken straight from the
                // wire item as a double.
                double qty = WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.ObjToDouble(wire.Qty);

                bool b = false;
                if (code == "BT-1")
                {
                    if (sq <= 3 && qty < 5)
                        b = true;
                }
                else if (code == "BT-2")
                {
                    if (sq <= 3 && qty >= 5)
                        b = true;
                }
                else if (code == "BT-3")
                {
                    if (sq > 3 && sq <= 20)
                        b = true;
                }
                else if (code == "BT-4")
                {
                    if (sq > 20)
                        b = true;
                }
                // b stays false for a wire outside the current code's range, and for any code
                // other than BT-1 to BT-4, so such wires are skipped.
                if (!b)
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + wire.Option)
                        continue;

                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                        row[col.ColumnName] = Convert.ToDouble(0);

                    // A selected wire adds its Count, not 1, as in 저전압Wire. Its circuit and
                    // segment ids are recorded under the BT code.
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + (ChangeToDouble(wire.Count));

                    SetProCodeFigureListMap(code, wire.FirstCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.SecondCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.segmentIdList);
                }
            }
        }

        /// <summary>
        /// Same as 저전압Wire, but matched on CostCodeB, and no code leaves out wires whose Qty is
        /// zero.
        /// </summary>
        private void 배터리Wire(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (WireOptionBomItem wire in m_wireList)
            {
                if (string.IsNullOrEmpty(wire.CostCodeB))
                    continue;

                if (!data.품명.Contains(wire.CostCodeB))
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + wire.Option)
                        continue;

                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString()))
                        row[col.ColumnName] = Convert.ToDouble(0);

                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + (ChangeToDouble(wire.Count));

                    SetProCodeFigureListMap(code, wire.FirstCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.SecondCircuitReferenceId);
                    SetProCodeFigureListMap(code, wire.segmentIdList);
                }
            }
        }

        /// <summary>
        /// Battery version of 저전압Hsg: matches CostCodeB against data.품명 and adds Qty / para to each
        /// matching option column. With para 0.15, a Qty of 0.3 adds 2; with para 1, the Qty is
        /// added unchanged.
        /// </summary>
        private void 배터리Hsg(string code, DataTable dt, ProcessingCostItem data, ref DataRow row, double para)
        {
            if (data.코드 != code)
                return;

            if (row["코드"].ToString() != code)
                return;

            foreach (HsgOptionBomItem hsg in m_hsgList)
            {
                if (string.IsNullOrEmpty(hsg.CostCodeB))
                    continue;

                if (!data.품명.Contains(hsg.CostCodeB))
                    continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + hsg.Option)
                        continue;

                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + (hsg.Qty / para);

                    SetProCodeFigureListMap(code, hsg.FigureID);
                }
            }
        }
    }
}
