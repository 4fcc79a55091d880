/*
 * Builds the wire sub list from the sorted circuit unions of a mid-output object, using a write
 * mediator that fills cached SubRecord rows. Each public entry point makes two passes. The first
 * calls GetTwistArea on every node of every union. The second writes each union's records, adds
 * bind symbols for that union, and converts the rows into grid objects or object arrays. After
 * that, post-passes overwrite lengths from the mediator's hybrid, twist-family and shield-family
 * maps, compute the link indicator text and crimp terminals, and apply group codes. Write also
 * opens a confirmation form with the rows and the mediator's errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Navigation; (no file declares this namespace)
// using Lemonade.CadSytemInterface; (no file declares this namespace)

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Each Get method and Write repeats the whole pass over the mediator, so one instance is
    /// normally used for a single output.
    /// </summary>
    public class WireSubListWriter
    {
        //member
        private readonly WireSubListMidOutput m_slm;
        /// <summary>
        /// Writes the records and owns the error list and the length maps that the post-passes read
        /// after the writing passes.
        /// </summary>
        private readonly SubListWriteMediator m_swm;

        private readonly string m_designID;
        /// <summary>
        /// May be null, in which case getSubGroupData leaves every group field unchanged.
        /// </summary>
        private readonly SubGroupingDbModel _groupData;
        private readonly bool tWind;

        public bool ShowConfirmUI { get; set; }
        public string Partnumber { get; set; }

        /// <summary>
        /// The design id is reduced by the harness helper to a flag that, together with efLength,
        /// the wind flag and the optional twist formulas, configures the mediator. ShowConfirmUI
        /// defaults to true, so Write shows its form unless the caller turns it off.
        /// </summary>
        public WireSubListWriter(WireSubListMidOutput slm, int efLength, bool wind, string designId, SubGroupingDbModel currGroupData, Dictionary<string, List<WiringSystem.Presentor.Management.TwistFomula>> twFomulaDic = null)
        {
            m_slm = slm;
            tWind = wind;
            m_designID = designId;
            _groupData = currGroupData;

            var isWire1 = HarnessProjectHelper.GetWireCodeBySlash(m_designID);
            m_swm = new SubListWriteMediator(slm, efLength, tWind, isWire1, twFomulaDic);
            ShowConfirmUI = true;
        }

        //core - grid data, route
        public List<WireSubRecordDX> GetSubListData()
        {
            // The record count is set by the sorted unions; each union becomes a consecutive block
            // of rows in that order.
            var count = m_slm.SortedCircuitUnionNodes.Count;
            var recordIndex = 0;
            var records = new List<WireSubRecordDX>();
            var wcg = new WireSubRecordConverter();

            var sg = new WireSubListSymbolWriter(m_slm);

            // The first pass covers every union before any record is written, so each GetTwistArea
            // call has run before the first Write call in the second pass.
            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                // Copies the union's nodes into a list so they can be indexed by position
                // alongside the cached record array.
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;

                for (var j = 0; j < length; j++)
                {
                    var node = tupleList[j] as CircuitUnionNode;
                    m_swm.GetTwistArea(node);
                }
            }

            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;
                // Returns at least length records, indexed in step with the nodes of this union.
                var subRecordWriterArra = m_swm.GetCacheSubRecords(length);

                for (var j = 0; j < length; j++)
                {
                    // Incremented before use, so numbering is 1-based and runs across unions. For
                    // example, unions of 2 and 3 nodes give indexes 1, 2 and then 3, 4, 5.
                    recordIndex++;
                    var node = tupleList[j] as CircuitUnionNode;
                    var subRecord = subRecordWriterArra[j];
                    m_swm.Write(node, subRecord, recordIndex);
                }

                // Runs after all of this union's records are written, because the symbol writer
                // works on the union's records together.
                sg.Write(subRecordWriterArra, length);

                for (var i = 0; i < length; i++)
                {
                    var subRecord = subRecordWriterArra[i];
                    var dx = wcg.ConvertSubRecordDX(subRecord); // for table
                    records.Add(dx);
                }
            }

            // The post-passes run in this order, so a positive shield-family length overwrites dim
            // after the hybrid and twist updates have set it.
            Update_Ind_SldTml(records);
            UpdateHybridLengths(records);
            UpdateMulticoreFamilyLengths(records);
            getSubGroupData(records);

            return records;
        }

        /// <summary>
        /// Builds the same rows as GetSubListData but groups them by each union's head circuit
        /// name. Dictionary.Add throws ArgumentException if two unions share a circuit name.
        /// </summary>
        public Dictionary<string, List<WireSubRecordDX>> GetSubListDataByHeadCircuitName()
        {
            var count = m_slm.SortedCircuitUnionNodes.Count;
            var recordIndex = 0;
            var records = new List<WireSubRecordDX>();
            var wcg = new WireSubRecordConverter();

            var sg = new WireSubListSymbolWriter(m_slm);

            var result = new Dictionary<string, List<WireSubRecordDX>>();


            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;

                for (var j = 0; j < length; j++)
                {
                    var node = tupleList[j] as CircuitUnionNode;
                    m_swm.GetTwistArea(node);
                }
            }

            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;
                var subRecordWriterArra = m_swm.GetCacheSubRecords(length);

                var tempRecords = new List<WireSubRecordDX>();

                for (var j = 0; j < length; j++)
                {
                    recordIndex++;
                    var node = tupleList[j] as CircuitUnionNode;
                    var subRecord = subRecordWriterArra[j];
                    m_swm.Write(node, subRecord, recordIndex);
                }

                sg.Write(subRecordWriterArra, length);

                for (var i = 0; i < length; i++)
                {
                    var subRecord = subRecordWriterArra[i];
                    var dx = wcg.ConvertSubRecordDX(subRecord); // for table
                    tempRecords.Add(dx);
                    // The same row object goes into both lists, so the post-passes on records also
                    // change the rows held in the dictionary.
                    records.Add(dx);
                }

                result.Add(unionNode.CircuitName, tempRecords);
            }

            Update_Ind_SldTml(records);
            UpdateHybridLengths(records);
            UpdateMulticoreFamilyLengths(records);
            getSubGroupData(records);

            return result;
        }

        /// <summary>
        /// Produces object-array rows grouped by head circuit name. Multicore lengths are applied
        /// per union only to rows in a shield or twist family, and hybrid lengths are applied to
        /// every row afterwards, so a hybrid length wins at index 5.
        /// </summary>
        public Dictionary<string, List<object[]>> GetSubRecordsByHeadCircuitName()
        {
            var count = m_slm.SortedCircuitUnionNodes.Count;
            var recordIndex = 0;
            var records = new List<WireSubRecordDX>();
            var wcg = new WireSubRecordConverter();

            var sg = new WireSubListSymbolWriter(m_slm);

            var result = new Dictionary<string, List<object[]>>();


            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;

                for (var j = 0; j < length; j++)
                {
                    var node = tupleList[j] as CircuitUnionNode;
                    m_swm.GetTwistArea(node);
                }
            }

            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;
                var subRecordWriterArra = m_swm.GetCacheSubRecords(length);
                var circuitName = unionNode.CircuitName;

                for (var j = 0; j < length; j++)
                {
                    recordIndex++;
                    var node = tupleList[j] as CircuitUnionNode;
                    var subRecord = subRecordWriterArra[j];
                    m_swm.Write(node, subRecord, recordIndex);
                }

                sg.Write(subRecordWriterArra, length);

                var tempRecords = new List<object[]>();
                var specialWireTempRecords = new List<object[]>();
                for (var i = 0; i < length; i++)
                {
                    var subRecord = subRecordWriterArra[i];
                    // In these arrays index 1 holds the circuit name and index 5 the length, as
                    // the update methods below read and write them.
                    var objArry = wcg.ConvertArry(subRecord); // for table
                    tempRecords.Add(objArry);

                    if (m_slm.WireReferencer.IsShieldFamily(subRecord.CircuitName))
                    {
                        specialWireTempRecords.Add(objArry);
                    }

                    if (m_slm.WireReferencer.IsTwistFamily(subRecord.CircuitName))
                    {
                        specialWireTempRecords.Add(objArry);
                    }
                }
                // Runs inside the loop, so only this union's special-wire rows are updated before
                // the next union is processed.
                UpdateMulticoreFamilyLengths(specialWireTempRecords);
                result.Add(circuitName, tempRecords);
            }

            Update_Ind_SldTml(records);
            UpdateHybridLengths(result);

            return result;
        }

        /// <summary>
        /// Runs the full pipeline like GetSubListData. When ShowConfirmUI is set, it also shows the
        /// rows and the mediator's errors in a modeless confirmation form, with the part number in
        /// the title if one is given.
        /// </summary>
        public void Write()
        {
            var count = m_slm.SortedCircuitUnionNodes.Count;
            var recordIndex = 0;
            var records = new List<WireSubRecordDX>();
            var wcg = new WireSubRecordConverter();

            var sg = new WireSubListSymbolWriter(m_slm);

            var specialwires = new List<WireSubRecordDX>();

            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;

                for (var j = 0; j < length; j++)
                {
                    var node = tupleList[j] as CircuitUnionNode;
                    m_swm.GetTwistArea(node);
                }
            }

            for (var unionIndex = 0; unionIndex < count; unionIndex++)
            {
                var unionNode = m_slm.SortedCircuitUnionNodes[unionIndex];
                var tupleList = new List<DoubleLinkNode<WireList>>(unionNode); //copy list
                var length = tupleList.Count;
                var subRecordWriterArra = m_swm.GetCacheSubRecords(length);

                for (var j = 0; j < length; j++)
                {
                    recordIndex++;
                    var node = tupleList[j] as CircuitUnionNode;
                    var subRecord = subRecordWriterArra[j];
                    m_swm.Write(node, subRecord, recordIndex);
                }

                sg.Write(subRecordWriterArra, length);

                for (var i = 0; i < length; i++)
                {
                    var subRecord = subRecordWriterArra[i];

                    var dx = wcg.ConvertSubRecordDX(subRecord); // for table
                    records.Add(dx);

                    if (m_slm.WireReferencer.IsShieldFamily(subRecord.CircuitName))
                    {
                        specialwires.Add(dx);
                    }
                }
            }

            Update_Ind_SldTml(records);
            UpdateHybridLengths(records);
            UpdateMulticoreFamilyLengths(records);
            getSubGroupData(records);

            if (ShowConfirmUI)
            {
                var subForm = new SubListConfirmForm(records, m_swm.Errors, Partnumber);
                if (!string.IsNullOrEmpty(Partnumber)) subForm.Text = " SubList confirm [" + Partnumber + "]";
                subForm.Show();
            }
        }
        /// <summary>
        /// Replaces dim with the length of the hybrid group that a row's circuit belongs to,
        /// truncated to int. Every hybrid id reached must be a key of HybridLengths, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        void UpdateHybridLengths(IEnumerable<WireSubRecordDX> wxs)
        {
            if (m_swm.HybridLengths.Count <= 0) return;

            foreach (var wx in wxs)
            {
                var wirename = wx.cir_no;
                if (!m_slm.WireReferencer.IsHybridMember(wirename)) continue;

                var hdid = m_slm.WireReferencer.WireNameToHybridIdMap[wirename];
                var recordlength = m_swm.HybridLengths[hdid];
                wx.dim = (int)recordlength;
            }
        }
        /// <summary>
        /// Does the same for object arrays, storing the double length itself at index 5 without
        /// truncating it.
        /// </summary>
        void UpdateHybridLengths(Dictionary<string, List<object[]>> subRecordsByHeadCircuitName)
        {
            if (m_swm.HybridLengths.Count <= 0) return;

            foreach (var subrecords in subRecordsByHeadCircuitName.Values)
            {
                foreach (var objArry in subrecords)
                {
                    var wirename = objArry[1] as string;
                    if (!m_slm.WireReferencer.IsHybridMember(wirename)) continue;

                    var hdid = m_slm.WireReferencer.WireNameToHybridIdMap[wirename];
                    var recordlength = m_swm.HybridLengths[hdid];

                    objArry[5] = recordlength;
                }
            }



        }

        /// <summary>
        /// Copies twist-family values onto each row whose family total is positive. Total length
        /// and twist length are written only when both ends share a connection. The left and right
        /// non-twist lengths are written per end. Wind and after/before values are always written.
        /// A positive shield-family length then overrides dim.
        /// </summary>
        void UpdateMulticoreFamilyLengths(IEnumerable<WireSubRecordDX> wxs)
        {
            foreach (var wx in wxs)
            {
                // update twist length
                List<double> twLn = GetTwistFamilyLength(wx.cir_no);
                var dicTwSameConns = GetTwistSameConn(wx.cir_no);

                // The fallback list holds only the single value 0, so rows outside a twist family
                // skip this block and the higher indexes are never read.
                if (twLn[0] > 0)
                {
                    //if twist same conn
                    if (dicTwSameConns["L"] && dicTwSameConns["R"]) wx.dim = (int)twLn[0];
                    if (dicTwSameConns["L"] && dicTwSameConns["R"]) wx.tw_length = (int)twLn[7];
                    if (dicTwSameConns["L"]) wx.tw_non_l = (int) twLn[3];
                    if (dicTwSameConns["R"]) wx.tw_non_r = (int) twLn[4];
                    wx.tw_wind_t = (int)twLn[1];
                    wx.tw_wind_d = (int)twLn[2];
                    wx.tw_aft = (int) twLn[5];
                    wx.tw_bfr = (int) twLn[6];
                }

                // update shield length
                var shLen = GetShieldFamilyLength(wx.cir_no);
                if (shLen > 0)
                    wx.dim = (int)shLen;
            }
        }

        /// <summary>
        /// Mirrors the row overload on object-array columns: 5 total, 84 twist length, 88 and 89
        /// non-twist left and right, 82 from wind t, 81 from wind d, 91 after, 90 before.
        /// </summary>
        void UpdateMulticoreFamilyLengths(IEnumerable<object[]> records)
        {
            foreach (var objArry in records)
            {
                // update twist length
                var twLn = GetTwistFamilyLength(objArry[1] as string);
                var dicTwSameConns = GetTwistSameConn(objArry[1] as string);

                if (twLn[0] > 0)
                {
                    //if twist same conn
                    if (dicTwSameConns["L"] && dicTwSameConns["R"]) objArry[5] = twLn[0];
                    if (dicTwSameConns["L"] && dicTwSameConns["R"]) objArry[84] = twLn[7];
                    if (dicTwSameConns["L"]) objArry[88] = twLn[3];
                    if (dicTwSameConns["R"]) objArry[89] = twLn[4];
                    objArry[82] = twLn[1];
                    objArry[81] = twLn[2];
                    objArry[91] = twLn[5];
                    objArry[90] = twLn[6];
                }

                // update shield length
                var shLen = GetShieldFamilyLength(objArry[1] as string);
                if (shLen > 0)
                    objArry[5] = shLen;
            }
        }

        /// <summary>
        /// Returns the recorded length of the shield family's main core. It returns -100 when the
        /// wire is not special or no length is stored; callers act only on values above 0.
        /// </summary>
        double GetShieldFamilyLength(string wireName)
        {
            if (!HarnessAppSettings.isSpecialWire(wireName)) return -100;
            var mainCore = m_slm.WireReferencer.GetShieldMainCoreName(wireName);
            if (m_swm.ShieldFamilyLengths.ContainsKey(mainCore))
                return m_swm.ShieldFamilyLengths[mainCore];
            return -100;
        }


        /// <summary>
        /// Falls back to a one-element list [0] when the twist pair number has no stored lengths.
        /// </summary>
        List<double> GetTwistFamilyLength(string wireName)
        {
            var grpId = m_slm.WireReferencer.GetTwistPairNumber(wireName);
            if (m_swm.TwistFamilyLengths.ContainsKey(grpId))
                return m_swm.TwistFamilyLengths[grpId];

            var result = new List<double>();
            result.Add(0);
            return result;
        }

        /// <summary>
        /// Defaults to both ends true when no entry exists, so for such a wire the twist block
        /// would write the total and twist length.
        /// </summary>
        Dictionary<string, bool> GetTwistSameConn(string wireName)
        {
            var grpId = m_slm.WireReferencer.GetTwistPairNumber(wireName);
            if (m_swm.twistFamilySameConn.ContainsKey(grpId))
                return m_swm.twistFamilySameConn[grpId];

            var dic = new Dictionary<string, bool>();
            dic.Add("L", true);
            dic.Add("R", true);
            return dic;
        }
        /// <summary>
        /// Builds the link indicator text from the positive joint-type numbers on each row (sl, tl,
        /// m1 to m4, sr, tr), using indmap to count how often each number has occurred in the
        /// current group. For example, a map of {12:0, 15:1} gives " 12a 15b", where a marks the
        /// first occurrence and b the second. The same pass fills empty crimp terminal fields from
        /// the rows at the same joint.
        /// </summary>
        void Update_Ind_SldTml(List<WireSubRecordDX> wxs)
        {
            var indmap = new Dictionary<int, int>();
            for (var i = 0; i < wxs.Count(); i++)
            {
                var wx = wxs[i];
                // Rows whose eight numbers sum to zero get no indicator and keep any existing
                // crimp terminals.
                if (wx.m1 + wx.m2 + wx.m3 + wx.m4 + wx.sl + wx.sr + wx.tl + wx.tr  == 0) continue;

                var isNew = true;
                if (wx.sr > 0) if (indmap.ContainsKey(wx.sr)) isNew = false;
                if (wx.tr > 0) if (indmap.ContainsKey(wx.tr)) isNew = false;
                if (wx.m4 > 0) if (indmap.ContainsKey(wx.m4)) isNew = false;
                if (wx.m3 > 0) if (indmap.ContainsKey(wx.m3)) isNew = false;
                if (wx.m2 > 0) if (indmap.ContainsKey(wx.m2)) isNew = false;
                if (wx.m1 > 0) if (indmap.ContainsKey(wx.m1)) isNew = false;
                if (wx.sl > 0) if (indmap.ContainsKey(wx.sl)) isNew = false;
                if (wx.tl > 0) if (indmap.ContainsKey(wx.tl)) isNew = false;

                // The scan starts at this row, so bunchList always holds this row's positive
                // numbers. The map is therefore cleared, starting a new group, unless some row
                // from here on uses a number already in the map.
                if (isNew)
                {
                    var b = true;
                    var bunchList = new List<int>();
                    for (var i2 = i; i2 < wxs.Count(); i2++)
                    {
                        var wx2 = wxs[i2];
                        if (wx2.sr > 0) bunchList.Add(wx2.sr);
                        if (wx2.tr > 0) bunchList.Add(wx2.tr);
                        if (wx2.m4 > 0) bunchList.Add(wx2.m4);
                        if (wx2.m3 > 0) bunchList.Add(wx2.m3);
                        if (wx2.m2 > 0) bunchList.Add(wx2.m2);
                        if (wx2.m1 > 0) bunchList.Add(wx2.m1);
                        if (wx2.sl > 0) bunchList.Add(wx2.sl);
                        if (wx2.tl > 0) bunchList.Add(wx2.tl);

                        if (indmap.ContainsKey(wx2.sr) || indmap.ContainsKey(wx2.tr) || indmap.ContainsKey(wx2.m4) || indmap.ContainsKey(wx2.m3) || indmap.ContainsKey(wx2.m2) || indmap.ContainsKey(wx2.m1) || indmap.ContainsKey(wx2.sl) || indmap.ContainsKey(wx2.tl))
                        {
                            if (bunchList.Contains(wx.sr) || bunchList.Contains(wx.tr) || bunchList.Contains(wx.m4) || bunchList.Contains(wx.m3) || bunchList.Contains(wx.m2) || bunchList.Contains(wx.m1) || bunchList.Contains(wx.sl) || bunchList.Contains(wx.tl))
                            {
                                b = false;
                                break;
                            }
                        }
                        else
                        {
                            if (!bunchList.Contains(wx.sr) && !bunchList.Contains(wx.tr) && !bunchList.Contains(wx.m4) && !bunchList.Contains(wx.m3) && !bunchList.Contains(wx.m2) && !bunchList.Contains(wx.m1) && !bunchList.Contains(wx.sl) && !bunchList.Contains(wx.tl))
                            {
                                break;
                            }
                        }
                    }

                    if (b) indmap = new Dictionary<int, int>();
                }

                if (wx.sl > 0) ContainsCheck(indmap, wx.sl);
                if (wx.tl > 0) ContainsCheck(indmap, wx.tl);
                if (wx.m1 > 0) ContainsCheck(indmap, wx.m1);
                if (wx.m2 > 0) ContainsCheck(indmap, wx.m2);
                if (wx.m3 > 0) ContainsCheck(indmap, wx.m3);
                if (wx.m4 > 0) ContainsCheck(indmap, wx.m4);
                if (wx.sr > 0) ContainsCheck(indmap, wx.sr);
                if (wx.tr > 0) ContainsCheck(indmap, wx.tr);

                // Each entry takes four characters: the number right-aligned in three, then a
                // letter for its count. A count past 25 would index past the alphabet and throw.
                wx.lnk_ind2 = indmap.Aggregate("",
                    (current, ind) =>
                    current +
                    (ind.Key.ToString().PadLeft(3) + "abcdefghijklmnopqrstuvwxyz"[ind.Value].ToString()));

                // Twenty characters fit five entries of four characters each; later entries are
                // cut off.
                if (wx.lnk_ind2.Length > 20) wx.lnk_ind2 = wx.lnk_ind2.Substring(0, 20);

                // Only empty fields are filled, so a value from the mediator is kept.
                if (wx.sl > 0 && String.IsNullOrEmpty(wx.crpftml)) wx.crpftml = getCrpTml(wxs, wx.sl);
                if (wx.sr > 0 && String.IsNullOrEmpty(wx.crpttml)) wx.crpttml = getCrpTml(wxs, wx.sr);
            }
        }

        /// <summary>
        /// Counts occurrences: a number's first sighting stores 0, and each later one adds 1.
        /// </summary>
        private static void ContainsCheck(IDictionary<int, int> indmap, int cd)
        {
            if (indmap.ContainsKey(cd))
            {
                indmap[cd]++;
            }
            else
            {
                indmap.Add(cd, 0);
            }
        }


        /// <summary>
        /// Scans rows in order, including the asking row, and returns the first non-empty
        /// from-terminal at a left match or to-terminal at a right match. It returns an empty
        /// string when none is found.
        /// </summary>
        private String getCrpTml(IEnumerable<WireSubRecordDX> wxs, int jno)
        {
            foreach (var wx in wxs.Where(wx => wx.sl.Equals(jno) || wx.sr.Equals(jno)))
            {
                if (wx.sl.Equals(jno) && !String.IsNullOrEmpty(wx.ftml)) return wx.ftml;
                if (wx.sr.Equals(jno) && !String.IsNullOrEmpty(wx.ttml)) return wx.ttml;
            }
            return "";
        }

        /// <summary>
        /// Group entries are comma lines of the form "CIR,group,circuit" or "CON,group,_,location".
        /// A later entry overwrites an earlier one for the same row. A CON group code keeps at most
        /// its first 4 characters, and Split throws IndexOutOfRange if a line has too few fields.
        /// </summary>
        private void getSubGroupData(IEnumerable<WireSubRecordDX> wxs) {
            if (m_designID == null) return;
            if (_groupData == null) return;

            // A CON entry is applied to the left and right ends separately, so a row whose two
            // locations both match gets the group on both ends.
            foreach (string data in _groupData.Data) {
                var grpArry = data.Split(',');
                if (grpArry[0].Equals("CIR")) {
                    foreach (WireSubRecordDX wire in wxs.Where(wire => wire.cir_no.Equals(grpArry[2]))){
                        wire.grpno = grpArry[1];
                    }
                }
                if (grpArry[0].Equals("CON")) {
                    foreach (WireSubRecordDX wire in wxs.Where(wire => wire.l_c_loc.Equals(grpArry[3])))
                    {
                        wire.l_c_grp = grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                    }
                    foreach (WireSubRecordDX wire in wxs.Where(wire => wire.r_c_loc.Equals(grpArry[3])))
                    {
                        wire.r_c_grp = grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                    }
                }
            }
        }
    }
}
