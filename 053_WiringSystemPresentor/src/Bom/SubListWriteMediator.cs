/*
 * Turns each routed circuit into one cut-wire record (SubRecord) by filling its left and right
 * contact records with connector, cavity, terminal, seal and pre-press part numbers, then its cut
 * length, wire code, twist figures and related circuit names, and logging every lookup failure in
 * a shared error list. A caller takes pooled records from GetCacheSubRecords, calls GetTwistArea
 * for each twist-pair circuit, and then calls Write once per circuit. Write always fills the
 * contact records before the main record, because the cut length adds their correction lengths.
 * Several maps persist across Write calls and make the result depend on call order. The first
 * circuit of a multibind link, connector shrink tube or twist group owns the shared parts, and
 * shield, hybrid and twist lengths keep family maxima. A sharp core reads its family's longest
 * length, which is 0 unless the other members were written first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Report.Data;
using Lemonade.Mathmatics;
using MongoDB.Bson;
using WiringSystem.Model.Connectivity;

// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model;
using Lemonade;
using WiringSystem.Presentor.Management;
// using CrossCutting.DevUtil; (no file declares this namespace)
using System.Data;


namespace WiringSystem.Presentor.Bom
{
    public class SubListWriteMediator
    {
        /// <summary>
        /// Shared shape of the twist calculators: cross-section area, a length, and the wind flag,
        /// which every call in this class fills from tWind.
        /// </summary>
        private delegate double TwistCalcDelegate(double csa, double L, bool t);
        #region Member Variables

        /// <summary>
        /// Source of the wire referencer, link numbers, split information and joint order queries
        /// used throughout; the tube writer built in the constructor receives the same instance.
        /// </summary>
        private readonly WireSubListMidOutput m_wsmo;
        /// <summary>
        /// Main shield core name mapped to the longest ActualLength written so far for a
        /// non-special member of that shield family; the special core later takes this value as its
        /// own length.
        /// </summary>
        private readonly Dictionary<string, double> m_shieldCoreFamilyLengthMap;
        /// <summary>
        /// Twist pair number mapped to the eight values from AddTwistCacheLength of the member with
        /// the longest ActualLength, in this order: ActualLength, TEN, DRI, TwistHoldLeft,
        /// TwistHoldRight, TwistLengthAfter, TwistLengthBefore, TwistLength.
        /// </summary>
        private readonly Dictionary<int, List<double>> m_twistCoreFamilyLengthMap;
        private readonly Dictionary<int, double> m_afttwistCoreFamilyLengthMap;
        private readonly Dictionary<int, List<double>> m_ethernetCoreFamilyLengthMap;
        /// <summary>
        /// Keyed by the wire spec's HC value; holds the longest ActualLength seen among hybrid
        /// members sharing that key.
        /// </summary>
        private readonly Dictionary<string, double> m_hybridLengthMap;
        /// <summary>
        /// Pool of records handed out by GetCacheSubRecords; the same list instance and records are
        /// reused on every call.
        /// </summary>
        private readonly List<SubRecord> m_cacheSubs;
        private readonly StringBuilder m_sb;
        /// <summary>
        /// Used as a set of multibind link numbers already written; a later contact with a number
        /// already present gets its terminal and seal skipped.
        /// </summary>
        private readonly Dictionary<int, int> m_multiBindWireLookup;
        /// <summary>
        /// Used as a set of connector ids whose shrink tube was already placed, so each connector's
        /// tube appears on only one circuit's record.
        /// </summary>
        private readonly Dictionary<string, string> m_earthAttachShrinkTubePartLookup;
        /// <summary>
        /// Main shield core name mapped to the pair (material alias, internal number); entries are
        /// also stored when the lookup failed and hold the "WL?" markers.
        /// </summary>
        private readonly Dictionary<string, Pair<string, string>> m_cacheSpecialWireMaterialAndCodes;
        /// <summary>
        /// Scratch wire list whose area and diameter are overwritten for each multibind seal
        /// lookup; the error path copies it into a new list so the logged object keeps its values.
        /// </summary>
        private readonly WireList m_tmpWL;

        /// <summary>
        /// Used as a set of main twist or twisted core names whose SPOT entries were already
        /// written, so only the first circuit of a group processed receives them.
        /// </summary>
        private readonly Dictionary<string, int> m_twistSpotWriteHistory;
        private readonly BeforeCrimpingInsertTubeWriter m_bcitw;

        /// <summary>
        /// Circuit name paired with a part result or message; every writer appends here, and the
        /// Errors property returns this same list.
        /// </summary>
        public List<Pair<string, PartReturnVal>> m_errors;
        private readonly Dictionary<string, TwistCalcDelegate> m_twistDriDelegates;
        private readonly Dictionary<string, TwistCalcDelegate> m_twistTenDelegates;
        private readonly Dictionary<string, TwistCalcDelegate> m_twistLenDelegates;
        /// <summary>
        /// Per twist pair: segment id to segment length for the segments shared by every member
        /// registered so far. From the second member on, it also holds "L" and "R", the largest
        /// left and right hold lengths among the members.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, int>> m_TwAddMaxMap;
        /// <summary>
        /// Per twist pair: the smallest left ("L") and right ("R") hold lengths. Unlike the max
        /// map, these values are only ever lowered on later calls.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, int>> m_TwAddMinMap;
        /// <summary>
        /// Per twist pair: copies of each member's circuit node, rescanned on every GetTwistArea
        /// call to recompute the hold figures.
        /// </summary>
        private readonly Dictionary<int, List<CircuitUnionNode>> m_ActualTwCunMap;
        /// <summary>
        /// Per twist pair and side: stays true only while every member ends on the same connector
        /// number as the first member on that side; once false it never returns to true.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, bool>> m_SameConnTwMap;
        /// <summary>
        /// Twist formulas grouped by material, used only by the wind path; may be null, and the
        /// formula helpers then return their defaults.
        /// </summary>
        private readonly Dictionary<string, List<TwistFomula>> m_twFomulaDic;

        /// <summary>
        /// A value of 2 switches off the length-dependent enforce adjustment in
        /// GetEnforceLengthAdjustment.
        /// </summary>
        private readonly int EfLength;
        /// <summary>
        /// Chooses the formula-based twist calculation in WriteTwistLength and is passed as the
        /// third argument to every delegate calculator.
        /// </summary>
        private readonly bool tWind;
        private readonly bool m_bySlash;

        #endregion

        #region Constants
        /// <summary>
        /// Text marker written for material, option code, color or wire code when no wire spec or
        /// special wire record is available.
        /// </summary>
        private const string NOT_EXIST_WIRESPEC = "WL?";
        /// <summary>
        /// Numeric marker (-999) for square, length and twist fields that cannot be computed.
        /// </summary>
        private const double NOT_EIXST_WIRESPEC_DECIMAL = -999.0;
        private const string QUESTION = "?";
        /// <summary>
        /// Threshold above which a sharp core's own shield strip length is used instead of the
        /// default cut length.
        /// </summary>
        private const double Epsilon = 0.001;

        #endregion

        #region Constructors
        /// <summary>
        /// Stores the inputs, creates the empty per-run maps and builds three material-keyed
        /// calculator tables. A material missing from a table falls back differently. The length
        /// table falls back to the AVSS calculator, while a missing DRI or TEN entry yields 0. The
        /// TEN table covers only four materials.
        /// </summary>
        public SubListWriteMediator(
            
            WireSubListMidOutput wsmo,
            int efLength,
            bool wind,
            bool _bySlash,
            Dictionary<string, List<TwistFomula>> twFomulaDic = null
            )
        {
            m_wsmo = wsmo;
            tWind = wind;
            m_shieldCoreFamilyLengthMap = new Dictionary<string, double>();
            m_twistCoreFamilyLengthMap = new Dictionary<int, List<double>>();
            m_ethernetCoreFamilyLengthMap = new Dictionary<int, List<double>>();
            m_afttwistCoreFamilyLengthMap = new Dictionary<int,double>();

            m_hybridLengthMap = new Dictionary<string, double>();
            m_cacheSubs = new List<SubRecord>();
            m_sb = new StringBuilder();
            m_multiBindWireLookup = new Dictionary<int, int>();
            m_earthAttachShrinkTubePartLookup = new Dictionary<string, string>();
            m_cacheSpecialWireMaterialAndCodes = new Dictionary<string, Pair<string, string>>();

            m_errors = new List<Pair<string, PartReturnVal>>();

            m_tmpWL = new WireList();

            m_twistSpotWriteHistory = new Dictionary<string, int>();

            EfLength = efLength;
            m_TwAddMaxMap = new Dictionary<int, Dictionary<string, int>>();
            m_TwAddMinMap = new Dictionary<int, Dictionary<string, int>>();
            m_SameConnTwMap = new Dictionary<int, Dictionary<string, bool>>();
            m_ActualTwCunMap = new Dictionary<int,List<CircuitUnionNode>>();
            m_twFomulaDic = twFomulaDic;
            m_bySlash = _bySlash;

            // Length calculators for two-core twisting, used by ReCalc2CoreTwistDimension. AEXF,
            // AEXHF and AVXF share one calculator.
            Dictionary<string, TwistCalcDelegate> DicSub = new Dictionary<string, TwistCalcDelegate>();
            DicSub.Add("FHLRY-B", TwistLengthCalc.FHLRY_B);
            DicSub.Add("FLRY-A", TwistLengthCalc.FLRY_A);
            DicSub.Add("FLRY-B", TwistLengthCalc.FLRY_B);
            DicSub.Add("150HVUT", TwistLengthCalc._150HVUT);
            DicSub.Add("150UT", TwistLengthCalc._150UT);
            DicSub.Add("AESSXF", TwistLengthCalc.AESSXF);
            DicSub.Add("AEXF", TwistLengthCalc.AEXF_AEXHF_AVXF);
            DicSub.Add("AEXHF", TwistLengthCalc.AEXF_AEXHF_AVXF);
            DicSub.Add("AVSS", TwistLengthCalc.AVSS);
            DicSub.Add("AVSSXF", TwistLengthCalc.AVSSXF);
            DicSub.Add("AVXF", TwistLengthCalc.AEXF_AEXHF_AVXF);
            DicSub.Add("CHFUS", TwistLengthCalc.CHFUS);
            DicSub.Add("CIVUS", TwistLengthCalc.CIVUS);
            DicSub.Add("FLALUY", TwistLengthCalc.FLALUY);
            DicSub.Add("FLR2X-A", TwistLengthCalc.LFR2X);
            DicSub.Add("FLR2X125A", TwistLengthCalc.FLR2X125A);
            DicSub.Add("TWP", TwistLengthCalc.TWP);
            DicSub.Add("XXX3", TwistLengthCalc.XXX3);
            DicSub.Add("XXXG", TwistLengthCalc.XXXG);
            DicSub.Add("XXXX", TwistLengthCalc.XXXX);
            m_twistLenDelegates = DicSub;
            
            // Winding-count (DRI) calculators for two-core twisting, used by CalcTwistDRI; here
            // each material has its own entry.
            DicSub = new Dictionary<string, TwistCalcDelegate>();
            DicSub.Add("FHLRY-B", TwistWindingCalc.FHLRY_B);
            DicSub.Add("FLRY-A", TwistWindingCalc.FLRY_A);
            DicSub.Add("FLRY-B", TwistWindingCalc.FLRY_B);
            DicSub.Add("150HVUT", TwistWindingCalc._150HVUT_DRI);
            DicSub.Add("150UT", TwistWindingCalc._150UT_DRI);
            DicSub.Add("AESSXF", TwistWindingCalc.AESSXF_DRI);
            DicSub.Add("AEXF", TwistWindingCalc.AEXF_DRI);
            DicSub.Add("AEXHF", TwistWindingCalc.AEXHF_DRI);
            DicSub.Add("AVSS", TwistWindingCalc.AVSS_DRI);
            DicSub.Add("AVSSXF", TwistWindingCalc.AVSSXF_DRI);
            DicSub.Add("AVXF", TwistWindingCalc.AVXF_DRI);
            DicSub.Add("CHFUS", TwistWindingCalc.CHFUS_DRI);
            DicSub.Add("CIVUS", TwistWindingCalc.CIVUS_DRI);
            DicSub.Add("FLALUY", TwistWindingCalc.FLALUY_DRI);
            DicSub.Add("FLR2X-A", TwistWindingCalc.LFR2X_DRI);
            DicSub.Add("FLR2X125A", TwistWindingCalc.FLR2X125A_DRI);
            DicSub.Add("TWP", TwistWindingCalc.TWP_DRI);
            DicSub.Add("XXX3", TwistWindingCalc.XXX3_DRI);
            DicSub.Add("XXXG", TwistWindingCalc.XXXG_DRI);
            DicSub.Add("XXXX", TwistWindingCalc.XXXX_WIND);
            m_twistDriDelegates = DicSub;

            // Tension (TEN) calculators, used by CalcTwistTEN; XXXX reuses the same winding
            // calculator as in the DRI table.
            DicSub = new Dictionary<string, TwistCalcDelegate>();
            DicSub.Add("AESSXF", TwistWindingCalc.AESSXF_TEN);
            DicSub.Add("AEXF", TwistWindingCalc.AEXF_TEN);
            DicSub.Add("AEXHF", TwistWindingCalc.AEXHF_TEN);
            DicSub.Add("XXXX", TwistWindingCalc.XXXX_WIND);
            m_twistTenDelegates = DicSub;

            m_bcitw = new BeforeCrimpingInsertTubeWriter(wsmo);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers a circuit's route in the twist area maps; circuits without a twist pair number
        /// (-1) are ignored. Every member of a pair must pass through here before Write runs with
        /// tWind set, because WriteTwistLength reads the "L" and "R" entries built here.
        /// </summary>
        public void GetTwistArea(CircuitUnionNode cun)
        {
            int tPair = m_wsmo.WireReferencer.GetTwistPairNumber(cun.CircuitName);
            if (tPair == -1) return;
            GetActualTwistArea(tPair, cun);
        }

        /// <summary>
        /// The order matters. Contact records come first because GetActualLength and
        /// GetTwistActualLength add their correction lengths. The SPOT marker is inserted after the
        /// contact parts are listed. The hybrid maximum is taken last, from the final ActualLength.
        /// </summary>
        public void Write(CircuitUnionNode cun, SubRecord sub, int subNum)
        {
            
            WriteContactRecord(cun, cun.L, sub.Left);
            WriteContactRecord(cun, cun.R, sub.Right);

            WriteMainRecord(subNum, cun, sub);
            WriteTwistWireConcernData(cun, sub);
            WriteTwistedWireConcernData(cun, sub);
            WriteSharpWireConcernData(cun, sub);
            WriteBeforeCrimpingInsertTubes(cun, sub);
            UpdateHybridActualLength(cun, sub);
        }

        /// <summary>
        /// Returns the whole pool, which can be longer than requested; only the first numOfUnities
        /// records are reset. Example: with 5 pooled records, asking for 3 resets 3 and returns all
        /// 5. Asking for 7 resets the 5 and appends 2 new ones.
        /// </summary>
        public List<SubRecord> GetCacheSubRecords(int numOfUnities)
        {
            int numOfCaches = m_cacheSubs.Count;

            if (numOfUnities > numOfCaches)
            {
                for (int i = 0; i < numOfCaches; i++)
                {
                    m_cacheSubs[i].Init();
                }

                int numOfNews = numOfUnities - numOfCaches;

                for (int i = 0; i < numOfNews; i++)
                {
                    m_cacheSubs.Add(new SubRecord());
                }
            }
            else
            {
                for (int i = 0; i < numOfUnities; i++)
                {
                    m_cacheSubs[i].Init();
                }
            }

            return m_cacheSubs;
        }

        /// <summary>
        /// Live list, not a copy; it keeps growing across every Write call on this instance.
        /// </summary>
        public List<Pair<string, PartReturnVal>> Errors
        {
            get { return m_errors;  }
        }

        public Dictionary<string, double> HybridLengths
        {
            get { return m_hybridLengthMap;  }
        }

        /// <summary>
        /// The family length maps below are returned live, so callers see values still changing
        /// while writing continues.
        /// </summary>
        public Dictionary<string, double> ShieldFamilyLengths
        {
            get { return m_shieldCoreFamilyLengthMap; }
        }

        public Dictionary<int, List<double>> TwistFamilyLengths
        {
            get { return m_twistCoreFamilyLengthMap; }
        }

        public Dictionary<int, double> AfterTwistFamilyLengths
        {
            get { return m_afttwistCoreFamilyLengthMap; }
        }

        public Dictionary<int, List<double>> EthernetFamilyLengths
        {
            get { return m_ethernetCoreFamilyLengthMap; }
        }

        /// <summary>
        /// Per twist pair, whether all members share the same connector on side "L" and on side
        /// "R".
        /// </summary>
        public Dictionary<int, Dictionary<string, bool>> twistFamilySameConn
        {
            get { return m_SameConnTwMap; }
        }

        #endregion

        

        #region Private Methods

        /// <summary>
        /// Picks one writer set per circuit kind, tested in this order: sharp core, hybrid root,
        /// percent core, then connector-based contacts. For the ordinary branch, only one of the
        /// multibind and non-multibind writers acts, because each checks IsMultiBindable itself.
        /// </summary>
        private void WriteContactRecord(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            if (m_wsmo.WireReferencer.IsSharpCore(cun.CircuitName)) //LAH-1000-0003=O2024
            {
                WriteSharpShieldContact(cun, ci, cr);
                WriteCutOffShieldShrinkPart(cun, ci, cr);
                WriteCutOffShieldEtcParts(ci, cr);
            }
            else if (m_wsmo.WireReferencer.IsHybridRoot(cun.CircuitName))//LAH-1000-0004=O2022
            {
                WriteHybridContact(cun, ci, cr);
                // This is set even when WriteHybridContact returned early because the contact
                // point belongs to another circuit.
                cr.WireCorrectionLength = ci.CircuitPoint.StripLength;
            }
            else if (m_wsmo.WireReferencer.IsPercentCore(cun.CircuitName))  //LAH-1000-0005=285-24-4040-OSC-4951
            {
                WriteHighVoltageShieldContact(cun, ci, cr);
                WriteCutOffShieldEtcParts(ci, cr);
            }
            else
            {
                // Stays empty when no cavity record is found; the error writers turn an empty id
                // into "?NILIBRARY".
                string cavityPartId = "";
                BsonDocument cvt = PartLibHelper.Cavity(ci);
                if (cvt != null) cavityPartId = PartGetter.Id(cvt);

                // Junction contacts get a null document here, so they can never take the
                // high-voltage branch.
                BsonDocument con = ConnectorDoc(ci);

                if (HighVoltageConnector(con)) //LAH-1000-0006=O2030
                {
                    WriteHighVoltageContact(cun, ci, cr, con, cvt);
                }
                else 
                {
                    WriteGeneralContactForExceptMultibind(cun, ci, cr, cvt, cavityPartId);
                    WriteMultibindContact(cun, ci, cr, cvt, cavityPartId); //LAH-1000-0007=O2031

                    if (ci.IsJunction == false) //LAH-1000-0020=O2037
                    {
                        WriteGeneralContact(cun, ci, cr, con, cvt);
                        WriteMiscContactParts(ci, cr);
                               
                    }
                    else
                    {
                        WriteJointContactParts(cun, ci, cr); //LAH-1000-0009=O2033 대충
                    }
                }
            }
        }
        private BsonDocument ConnectorDoc(ContactInfo ci)
        {
            if (ci.IsJunction) return null;
            BsonDocument con = PartLibHelper.Connector(ci.Connector);
            return con;
        }

        private bool HighVoltageConnector(BsonDocument con)
        {
            if (con == null) return false;
            return ConnectorGetter.HighVoltage(con);
        }

        /// <summary>
        /// The connector location and group are always written, but strip data only when the
        /// contact point belongs to this circuit. The final remaining shield length replaces the
        /// value set by WriteShieldStripLength. It is the point's own shield strip length when
        /// above Epsilon, else the configured ShieldCutLength.
        /// </summary>
        private void WriteSharpShieldContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            cr.ConnectorLocation = ci.Connector.Name;
            cr.ConnectorGroupNo = ci.Connector.GroupNo;
            if (!ci.CircuitPoint.CircuitName.Equals(cun.CircuitName)) //LAH-1000-0011=O2026
            {
                return;
            }

            WriteShieldStripLength(cun, ci.CircuitPoint, cr);

            if (ci.CircuitPoint.ShieldStripLength > Epsilon)
                cr.RemainsShieldLength = ci.CircuitPoint.ShieldStripLength;
            else 
                cr.RemainsShieldLength = HarnessAppSettings.ShieldCutLength;
        }

        /// <summary>
        /// Like the sharp shield writer, but the remaining shield length is the raw shield strip
        /// length, even when it is zero.
        /// </summary>
        private void WriteHybridContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            cr.ConnectorLocation = ci.Connector.Name;
            cr.ConnectorGroupNo = ci.Connector.GroupNo;
            if (!ci.CircuitPoint.CircuitName.Equals(cun.CircuitName)) //LAH-1000-0013=O2028
            {
                return;
            }

            WriteShieldStripLength(cun, ci.CircuitPoint, cr);
            cr.RemainsShieldLength = ci.CircuitPoint.ShieldStripLength;
        }

        /// <summary>
        /// The strip width comes from the circuit point, or from MinStripLengthForShield when there
        /// is no point. existPer is true when the name has no "%". A zero width is raised to the
        /// minimum unless the material is listed as an exception or the name has "%". An error is
        /// logged whenever a point exists with zero strip length and the name has no "%". Example:
        /// width 0, an ordinary material and a name without "%" give the minimum width, and the
        /// message reports it.
        /// </summary>
        private void WriteShieldStripLength(CircuitUnionNode cun, CircuitReference cp, ContactRecord cr) //LAH-1000-0012=O3078
        {
            Pair<string, string> pr = SpecialWireMaterialAndCode(cun);
            string material = pr.FirstItem;
            double length = (cp == null ? HarnessAppSettings.MinStripLengthForShield : cp.StripLength);
            double shieldStripLength = (cp == null ? 0 : cp.ShieldStripLength);
            bool existPer = !cun.CircuitName.Contains("%");
            
            if (!HarnessAppSettings.MinStripLengthExceptionMaterials.ContainsKey(material))
            {
                if (length == 0 && existPer)
                    length = HarnessAppSettings.MinStripLengthForShield;
            }

            cr.TerminalStripWidth = length;
            cr.RemainsShieldLength = shieldStripLength;
            
            if (cp != null && cp.StripLength == 0 && existPer)
            {
                m_errors.Add(
                    new Pair<string, PartReturnVal>(cun.CircuitName,
                        new PartReturnVal("실드탈피 누락", "실드 탈피길이가 " + length.ToString() + "mm로 적용됩니다."))); //LAH-1000-0014=O2029
            }
        }

        /// <summary>
        /// Follows the slot rule used throughout: a part fills PreviousPressPartNumber when it is
        /// empty, otherwise it is appended to EtcPreviousPressPartNumbers. A message is logged if
        /// the part library knows an error text for this part number.
        /// </summary>
        private void WriteCutOffShieldShrinkPart(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            if (string.IsNullOrEmpty(ci.ShrinkTubePartNumber)) return;
            if (string.IsNullOrEmpty(cr.PreviousPressPartNumber))
                cr.PreviousPressPartNumber = ci.ShrinkTubePartNumber; //LAH-1000-0015=O2043 > SQ002866 > 실드커팅용 파트름 공정부자제 oqs_01에 추가요청
            else
                cr.EtcPreviousPressPartNumbers.Add(ci.ShrinkTubePartNumber);

            string errmsg = PartLibErrorKorMessages.GetMessage(ci.ShrinkTubePartNumber);
            if (!String.IsNullOrEmpty(errmsg)) //LAH-1000-0016=O2038
                m_errors.Add(new Pair<string,PartReturnVal>
                    (cun.CircuitName, new PartReturnVal(ci.ShrinkTubePartNumber, errmsg)));
        }

        /// <summary>
        /// Applies the slot rule to the point's materials and again to its terminals, where extra
        /// terminals become EtcBindTerminals. Example: materials [A, B, C] with an empty pre-press
        /// slot give A in the slot and B, C in the extra list. If the slot was taken, all three are
        /// appended.
        /// </summary>
        private void WriteCutOffShieldEtcParts(ContactInfo ci, ContactRecord cr)
        {
            int index = 0;
            int miscCount = ci.CircuitPoint.Materials.Count;

            if (miscCount > 0)
            {
                index = 0;
                
                if (String.IsNullOrEmpty(cr.PreviousPressPartNumber))
                {
                    cr.PreviousPressPartNumber = ci.CircuitPoint.Materials[index]; //LAH-1000-0017=O2044
                    index++;
                }
                
                for (int j = index; j < miscCount; j++)
                {
                    cr.EtcPreviousPressPartNumbers.Add(ci.CircuitPoint.Materials[j]);
                }
            }
            
            int terminalCount = ci.CircuitPoint.Terminals.Count;
            
            if (terminalCount > 0)
            {
                index = 0;

                if (String.IsNullOrEmpty(cr.TerminalPartNumber))
                {
                    cr.TerminalPartNumber = ci.CircuitPoint.Terminals[index];
                    index++;
                }

                for (int j = index; j < terminalCount; j++)
                {
                    cr.EtcBindTerminals.Add(new WireBindInfo()
                    {
                        TerminalPartNumber = ci.CircuitPoint.Terminals[j]
                    });                    
                }
            }
        }

        /// <summary>
        /// The connector fields are always written; shield strip data only when the contact point
        /// belongs to this circuit.
        /// </summary>
        private void WriteHighVoltageShieldContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            cr.ConnectorLocation = ci.Connector.Name;
            cr.ConnectorGroupNo = ci.Connector.GroupNo;
            if (!ci.CircuitPoint.CircuitName.Equals(cun.CircuitName))
            {
                return;
            }

            CircuitReference cp = ci.CircuitPoint;
            
            WriteShieldStripLength(cun, cp, cr);

            if (ci.CircuitPoint.ShieldStripLength > 0.0001)
                cr.RemainsShieldLength = ci.CircuitPoint.ShieldStripLength;
        }

        //고전압 컨넥터/캐비티는 총 탈피길이 항목이 없음, 씰 정보가 없음
        private void WriteHighVoltageContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr
                                            , BsonDocument con, BsonDocument cvt)
        {
            //LAH-1000-0036
            if(ci.IsMultiBindable == false)
            {
                // A multibind contact gets its seal from WriteSealForMultibind instead, which
                // sizes it for all bound wires.
                WriteSeal(cun, cr, cvt);
            }
            // Fills the connector and cavity fields first, so that the terminal selection below
            // can fill TerminalPartNumber.
            WriteGeneralContact(cun, ci, cr, con, cvt);
            WriteHighVoltageTmls(cun, cr, cvt);
            WriteMiscContactParts(ci, cr);
        }

        //고압 캐비티 - 여러개의 단자 중 첫번째 선택/다른 단자 파트름은 기타부자재에 기술함
        private void WriteHighVoltageTmls(CircuitUnionNode cun, ContactRecord cr, BsonDocument cvt)
        {
            //LAH-1000-0048
            if (cvt == null)
            {
                // Without a cavity record, no terminal can be chosen; the error names the
                // missing-library marker as cavity and asks for a terminal.
                PartReturnVal errprt = new PartReturnVal
                {
                    SearchCondition =
                        {
                            FirstItem = new Pair<string, ItemCategory>("?NILIBRARY", ItemCategory.Cavity),
                            SecondItem = ItemCategory.Terminal
                        },
                    AdditionalRefObj = cun.Data
                };
                m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, errprt));
            }
            else
            {
                // Keeps only the cavity's terminal codes that resolve in the GeneralTerminal
                // cache, in their listed order. The first becomes the terminal part number and the
                // others go to EtcBindTerminals. When none resolve, TerminalPartNumber is left as
                // it was.
                BsonArray tmls = CavityGetter.Terminals(cvt);
                int tCount = tmls.Count;
                List<string> validTerminalIds = new List<string>();

                for (int i = 0; i < tCount; i++)
                {
                    string terminalCode = tmls[i].AsString;
                    BsonDocument validTerminal =
                        PartLibHelper.GetRecordFromCache("GeneralTerminal", terminalCode);

                    if (validTerminal == null) continue;
                    string terminalId = PartGetter.InternalNumber(validTerminal);
                    validTerminalIds.Add(terminalId);
                }

                int vtCount = validTerminalIds.Count;

                if (vtCount > 1)
                {
                    cr.TerminalPartNumber = validTerminalIds[0];
                    for (int i = 1; i < vtCount; i++)
                    {
                        cr.EtcBindTerminals.Add(new WireBindInfo()
                        {
                            TerminalPartNumber = validTerminalIds[i]
                        });
                    }
                }

                if (vtCount == 1)
                {
                    cr.TerminalPartNumber = validTerminalIds[0];
                }
            }
        }

        /// <summary>
        /// Acts only on non-multibind contacts. For JointType None, it writes the seal and looks up
        /// a terminal when the contact has none yet. The plate material from the connector is
        /// preferred. The result and its error are stored on the ContactInfo, so a later pass
        /// reuses them. For other joint types it only writes terminal widths, not the part number,
        /// and logs no terminal error.
        /// </summary>
        private void WriteGeneralContactForExceptMultibind(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr
                                                            , BsonDocument cvt, string cavityPartId)
        {
            if (ci.IsMultiBindable) return;

            if (ci.JointType.Equals(JointType.None))
            {
                //일반 연결이므로 s/r, term 구함 
                WriteSeal(cun, cr, cvt, cavityPartId);

                string plateMaterial = !String.IsNullOrEmpty(ci.CircuitPoint.PlateMaterialByConnector)
                        ? ci.CircuitPoint.PlateMaterialByConnector
                        : ci.CircuitPoint.PlateMaterial;
                
                string terminalError;

                if (ci.Terminal == null)
                {
                    BsonDocument terminal = 
                        PartLibHelper.GetTerminal(cavityPartId, cun.Data, plateMaterial, out terminalError, false);
                    ci.Terminal = terminal;
                }
                else
                {
                    // A terminal already set on the contact counts as success, so any earlier
                    // error text is cleared.
                    terminalError = "";
                }

                ci.TerminalError = terminalError;
            }

            WriteTml(cun, ci, cr, cavityPartId, !ci.JointType.Equals(JointType.None));
        }

        /// <summary>
        /// When prevSetLib is true, the terminal part number and its error belong to another
        /// record, so both are skipped.
        /// </summary>
        private void WriteTml(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr, string cavityPartId, bool prevSetLib)
        {
            WriteTml(ci, cr, false, prevSetLib);
            if (prevSetLib) return;
            WriteTmlError(cun, ci, cr, cavityPartId);
        }

        /// <summary>
        /// Does nothing when the contact has no terminal. The crimp terminal number and strip width
        /// are written even when prevSetLib keeps TerminalPartNumber. For ultrasonic joints, each
        /// joint material with a positive strip value replaces the width, so the last one in the
        /// list wins.
        /// </summary>
        private void WriteTml(ContactInfo ci, ContactRecord cr, bool ultraSonic, bool prevSetLib = false)
        {
            if (ci.Terminal != null)
            {
                if (!prevSetLib)
                    cr.TerminalPartNumber = PartGetter.InternalNumber(ci.Terminal);

                cr.TerminalStripWidth = TerminalGetter.StripWidth(ci.Terminal); //LAH-1000-0024=O2036

                cr.CrimpTerminalPartNumber = PartGetter.InternalNumber(ci.Terminal);

                if (ultraSonic)
                {
                    foreach (string matCode in ci.Joint.MaterialList)
                    {
                        double jointStrip = PartLibHelper.getTerminalStrip(matCode);
                        if (jointStrip > 0) 
                            cr.TerminalStripWidth = jointStrip;
                    }
                }
            }
        }

        /// <summary>
        /// Only runs when the terminal lookup left an error text. It marks the record with
        /// "?TERMINAL" and logs an error, whose search condition names the cavity (or "?NILIBRARY")
        /// and whose detail includes the plate material used.
        /// </summary>
        private void WriteTmlError(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr, string cavityPartId)
        {
            
            if (String.IsNullOrEmpty(ci.TerminalError)) return;
            cr.TerminalPartNumber = "?TERMINAL";
            string csr = "";
            csr = cavityPartId;
            if (String.IsNullOrEmpty(cavityPartId))
            {
                csr = "?NILIBRARY";
            }
            PartReturnVal errprt = new PartReturnVal(cr.TerminalPartNumber, 
                                        PartLibErrorKorMessages.GetMessage(cr.TerminalPartNumber))
            {
                SearchCondition =
                {
                    FirstItem =
                        new Pair<string, ItemCategory>(csr, ItemCategory.Cavity),
                    SecondItem = ItemCategory.Terminal
                },
                AdditionalRefObj = cun.Data
            };

            string plateMaterial = !String.IsNullOrEmpty(ci.CircuitPoint.PlateMaterialByConnector)
                    ? ci.CircuitPoint.PlateMaterialByConnector
                    : ci.CircuitPoint.PlateMaterial;

            errprt.SubErrorMessage = ci.TerminalError + "[ Plate Material : " + plateMaterial + " ]";
            m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, errprt)); //LAH-1000-0026=O2042
        }

        /// <summary>
        /// Derives the cavity id (empty when there is no cavity) so the seal error can name it.
        /// </summary>
        private void WriteSeal(CircuitUnionNode cun, ContactRecord cr, BsonDocument cvt)
        {
            string cavityPartId = "";
            if (cvt != null) cavityPartId = PartGetter.Id(cvt);
            WriteSeal(cun, cr, cvt, cavityPartId);
        }

        /// <summary>
        /// On failure, the seal error code is written into PreviousPressPartNumber, so it shows on
        /// the record, and the error is logged with the circuit's wire data.
        /// </summary>
        private void WriteSeal(CircuitUnionNode cun, ContactRecord cr, BsonDocument cvt, string cavityPartId)
        {
            if (cvt == null) return;

            PartReturnVal prtret = PartLibHelper.GetSealInternalNumber(cvt, cun.Data, false);
            bool success = String.IsNullOrEmpty(prtret.ErrorCode);
            cr.PreviousPressPartNumber = success ? prtret.InternalNumber : prtret.ErrorCode; //LAH-1000-0025=O2039
            if (success) return;
            WriteSealErr(cun, cun.Data, cavityPartId, prtret);
        }

        /// <summary>
        /// Sizes the seal by the summed area and diameter of every wire bound into the cavity. Only
        /// the first circuit of a link number does this, because prevSetLib marks the later ones.
        /// </summary>
        private void WriteSealForMultibind(CircuitUnionNode cun, ContactRecord cr
                                            , BsonDocument cvt, string cavityPartId, bool prevSetLib)
        {
            if (prevSetLib) return; //LAH-1000-0040

            m_tmpWL.CrossSectionAreaVal = cun.MultibindSumOfCsa;
            m_tmpWL.OutsideDiaMeter = cun.MultibindSumOfDia;
            PartReturnVal prtret = PartLibHelper.GetSealInternalNumber(cvt, m_tmpWL, true);
            bool success = String.IsNullOrEmpty(prtret.ErrorCode);
            cr.PreviousPressPartNumber = success ? prtret.InternalNumber : prtret.ErrorCode;
            if (success) return;
            WireList wl = new WireList
            {
                CrossSectionAreaVal = m_tmpWL.CrossSectionAreaVal,
                OutsideDiaMeter = m_tmpWL.OutsideDiaMeter
            };
            WriteSealErr(cun, wl, cavityPartId, prtret);
        }

        /// <summary>
        /// Every circuit on the link gets the same MultibindNumber, but only the first processed
        /// gets the terminal part number and seal. When the contact point has no link entry, the
        /// number is -999 and MultibindNumber is left unset.
        /// </summary>
        private void WriteMultibindContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr,
            BsonDocument cvt, string cavityPartId)
        {
            if (!ci.IsMultiBindable) return;

            bool prevSetLibs = false;
            int number = MultibindNumber(ci, ref prevSetLibs);

            WriteTml(cun, ci, cr, cavityPartId, prevSetLibs);
            WriteSealForMultibind(cun, cr, cvt, cavityPartId, prevSetLibs);
            if (number > 0)
            {
                cr.MultibindNumber = number; //LAH-1000-0027=O2034

                BsonDocument terminalCheck = ci.Terminal;

                if (terminalCheck == null)
                {
                    cr.CrimpTerminalPartNumber = "?TERMINAL"; //LAH-1000-0028=O2041
                }

            }//LAH-1000-0038
        }

        /// <summary>
        /// Fills the search condition of the returned result in place (cavity id or "?NILIBRARY",
        /// seal category) and attaches the wire data before logging it.
        /// </summary>
        private void WriteSealErr(CircuitUnionNode cun, WireList wl, string cavityPartId, PartReturnVal sealRetVal)
        {
            string csr = "";
            csr = cavityPartId;

            if (String.IsNullOrEmpty(csr))
            {
                csr = "?NILIBRARY";
            }
            sealRetVal.SearchCondition.FirstItem = new Pair<string, ItemCategory>
                                                (csr, ItemCategory.Cavity);
            sealRetVal.SearchCondition.SecondItem = ItemCategory.Seal;
            sealRetVal.AdditionalRefObj = wl;
            m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, sealRetVal));
        }

        /// <summary>
        /// Returns the contact point's link number, or -999 when it has none. The first call for a
        /// number records it, and later calls return the same number with prevSetLibs set to true.
        /// Which circuit owns the shared parts therefore depends on Write order.
        /// </summary>
        private int MultibindNumber(ContactInfo ci, ref bool prevSetLibs)
        {
            if (m_wsmo.LinkInfoMap.ContainsKey(ci.Cavity.ContactPoint))
            {
                int number = m_wsmo.LinkInfoMap[ci.Cavity.ContactPoint].Number;

                if (!m_multiBindWireLookup.ContainsKey(number))
                {
                    m_multiBindWireLookup.Add(number, number);

                    return number;
                }
                else //LAH-1000-0035
                {
                    prevSetLibs = true; //LAH-1000-0040
                    return number;
                }
            }
            return -999;
        }

        /// <summary>
        /// Copies the cavity's wire add-in length and the point's adjustment length into the two
        /// correction fields that GetActualLength later adds. A missing connector record gives
        /// "?CONNECTOR" plus an error. The bracket cut needs index &gt; 0, so a name starting with
        /// "[" is kept whole. Example: "ABC[2]" becomes "ABC".
        /// </summary>
        private void WriteGeneralContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr,
                                        BsonDocument connLib, BsonDocument cvt)
        {
            if (cvt != null)
                cr.CavityCorrectionLength = CavityGetter.WireAddInLengthIn(cvt);

            cr.WireCorrectionLength = ci.CircuitPoint.AdjustmentLength;
            cr.ConnectorHoleNumber = ci.Cavity.Name;
            cr.ConnectorGroupNo = ci.Connector.GroupNo;
            cr.ConnectorNumber = ci.Connector.Numbering;
            cr.ConnectorLocation = ci.Connector.Name;

            if (connLib != null)
            {
                cr.ConnectorPartNumber = PartGetter.InternalNumber(connLib); 
            }
            else
            {
                cr.ConnectorPartNumber = "?CONNECTOR";
                string errmsg = PartLibErrorKorMessages.GetMessage(cr.ConnectorPartNumber);
                m_errors.Add(new Pair<string, PartReturnVal>
                        (cun.CircuitName, new PartReturnVal(cr.ConnectorPartNumber, errmsg))); //LAH-1000-0029=O2040
            }

            //'LAH-4000-D053-2' 형식을 truncate 시켜 'LAH-4000-D053' 으로 만들기 위한 것임
            //해당 형식은 compact 계열의 커넥터에 있으며, 
            //기호를 만나면 앞부분 잘라내도록 함
            int index = cr.ConnectorPartNumber.IndexOf("[");
            if (index > 0) 
            {
                cr.ConnectorPartNumber = cr.ConnectorPartNumber.Substring(0, index);
            }

            // Before-crimp connectors are listed as a pre-press part following the slot rule,
            // after any seal already placed there.
            if (ci.Connector.IsBeforeCrimp) //LAH-1000-0039
            {
                if (String.IsNullOrEmpty(cr.PreviousPressPartNumber))
                    cr.PreviousPressPartNumber = cr.ConnectorPartNumber;
                else
                    cr.EtcPreviousPressPartNumbers.Add(cr.ConnectorPartNumber);
            }

            WriteShrinkGeneralContact(cun, ci, cr); 
        }

        /// <summary>
        /// Places each connector's shrink tube once per instance; later circuits on the same
        /// connector id get no tube and log no message.
        /// </summary>
        private void WriteShrinkGeneralContact(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr) //LAH-1000-0030
        {
            if (String.IsNullOrEmpty(ci.ShrinkTubePartNumber)) return;

            string connId = ci.Connector.Id;
            if (!m_earthAttachShrinkTubePartLookup.ContainsKey(connId)) //LAH-1000-0031
            {
                m_earthAttachShrinkTubePartLookup.Add(connId, connId); //LAH-1000-0032
                if (String.IsNullOrEmpty(cr.PreviousPressPartNumber)) //LAH-1000-0033
                    cr.PreviousPressPartNumber = ci.ShrinkTubePartNumber;
                else
                    cr.EtcPreviousPressPartNumbers.Add(ci.ShrinkTubePartNumber); //LAH-1000-0034

                string errmsg = PartLibErrorKorMessages.GetMessage(ci.ShrinkTubePartNumber);
                if (!string.IsNullOrEmpty(errmsg)) 
                    m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, new PartReturnVal(ci.ShrinkTubePartNumber, errmsg))); //LAH-1000-0037
            }
        }

        /// <summary>
        /// Applies the slot rule to the point's material list; a null list writes nothing.
        /// </summary>
        private void WriteMiscContactParts(ContactInfo ci, ContactRecord cr)
        {
            List<string> partNumbers = ci.CircuitPoint.Materials;
            if (partNumbers == null) return; //LAH-1000-0041

            int miscCount = partNumbers.Count;

            if (miscCount > 0)
            {
                int i = 0;
                
                if (String.IsNullOrEmpty(cr.PreviousPressPartNumber))
                {
                    i = 1;
                    cr.PreviousPressPartNumber = partNumbers[0];
                }
                
                for (int j = i; j < miscCount; j++)
                {
                    cr.EtcPreviousPressPartNumbers.Add(partNumbers[j]);
                }
            }
        }

        /// <summary>
        /// Writes the terminal and correction length for every circuit on the joint. The shrink
        /// tube, the joint materials and the terminal error go on only one circuit per joint,
        /// chosen by IsWritableTerminalSideInfo. The other circuits get an empty
        /// TerminalPartNumber.
        /// </summary>
        private void WriteJointContactParts(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            WiringSystem.Model.PartAssignments.StripSplitJointAssignment jointed =
                ci.Connector as WiringSystem.Model.PartAssignments.StripSplitJointAssignment;

            bool ultraSonic = jointed.IsUltraSonicMelting;

            WriteTml(ci, cr, ultraSonic); //LAH-1000-0042
            cr.WireCorrectionLength = ci.CircuitPoint.AdjustmentLength;

            if (IsWritableTerminalSideInfo(ci, cun.CircuitName, ultraSonic)) //LAH-1000-0043
            {
                string shrinkTubePartNumber = ci.ShrinkTubePartNumber;

                if (String.IsNullOrEmpty(cr.PreviousPressPartNumber))
                {
                    cr.PreviousPressPartNumber = shrinkTubePartNumber; //LAH-1000-0045
                }
                else
                {
                    cr.EtcPreviousPressPartNumbers.Add(shrinkTubePartNumber);
                }
                cr.EtcPreviousPressPartNumbers.AddRange(ci.Joint.MaterialList);

                string errmsg = PartLibErrorKorMessages.GetMessage(shrinkTubePartNumber);
                if (!string.IsNullOrEmpty(errmsg)) //LAH-1000-0046
                    m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, new PartReturnVal(shrinkTubePartNumber, errmsg)));

                WriteJointTmlError(cun, ci, cr); //LAH-1000-0044              
            }
            else
            {
                cr.TerminalPartNumber = "";
            }

            cr.JointNumber = ci.JointNumber;



        }

        /// <summary>
        /// Like WriteTmlError but with no search condition or wire data attached; only the marker
        /// message and the lookup error text are logged.
        /// </summary>
        private void WriteJointTmlError(CircuitUnionNode cun, ContactInfo ci, ContactRecord cr)
        {
            if (String.IsNullOrEmpty(ci.TerminalError)) return;
            cr.TerminalPartNumber = "?TERMINAL";
            PartReturnVal errprt = new PartReturnVal();
            errprt.ErrorMessage = PartLibErrorKorMessages.GetMessage("?TERMINAL");
            errprt.SubErrorMessage = ci.TerminalError;
            m_errors.Add(new Pair<string, PartReturnVal>(cun.CircuitName, errprt)); //LAH-1000-0047
        }

        /// <summary>
        /// Copies spec data, or the "WL?" markers when there is no spec. It then computes length,
        /// wire code, sharp core area and mid strips, in that order. The flags are passed by
        /// position: WriteLength's shieldCore parameter gets the special-core flag, and
        /// WriteWireCode's isSpecialWire gets the shield-family flag.
        /// </summary>
        private void WriteMainRecord(int subNumber, CircuitUnionNode cun, SubRecord sub)
        {
            string pairNumber = "";
            string color = "";
            bool containsWireSpec = cun.Data != null;
            if (containsWireSpec)
            {
                sub.Material = cun.Data.Material;
                sub.Square = cun.Data.CrossSectionAreaVal;
                sub.OptionCode = cun.Data.OptionExpression;
                // The ferrite core value takes priority over the pair id; an empty result keeps
                // the node's own PairNumber below.
                pairNumber = !String.IsNullOrEmpty(cun.Data.FerriteCore) ?
                    cun.Data.FerriteCore : cun.Data.PairId;
                color = cun.Data.Color;
            }
            else
            {
                sub.Material = NOT_EXIST_WIRESPEC;
                sub.Square = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.OptionCode = NOT_EXIST_WIRESPEC;
                color = NOT_EXIST_WIRESPEC;
            }

            bool isShieldFamily = m_wsmo.WireReferencer.IsShieldFamily(cun.CircuitName);
            bool isHybridFamily = m_wsmo.WireReferencer.IsHybridMember(cun.CircuitName);
            bool isSpecialCore = m_wsmo.WireReferencer.IsSpecialCore(cun.CircuitName);
            bool isShieldCore = m_wsmo.WireReferencer.IsSharpCore(cun.CircuitName);

            // Must precede WriteMidStripDistances, which compares each mid strip distance against
            // the finished ActualLength.
            WriteLength(cun, sub, isHybridFamily, isShieldFamily, isSpecialCore);
            WriteWireCode(cun, sub, isHybridFamily, isShieldFamily, containsWireSpec);
            WriteSharpCoreCSA(cun, sub, isShieldCore);
            WriteMidStripDistances(cun, sub);

            // Zero-padded to five digits, e.g. 7 becomes "00007"; larger numbers keep all their
            // digits.
            sub.SubNumber = String.Format("{0:00000}", (subNumber));
            sub.CircuitName = cun.CircuitName;
            sub.PairNumber = cun.PairNumber;
            sub.HVPairNumber = cun.HVPairNumber;
            sub.GroupNo = cun.GroupNo;
            sub.OnDrawingLength = cun.RouteLength;
            sub.CoreType = cun.CoreType;
            
            if (!String.IsNullOrEmpty(pairNumber)) 
                sub.PairNumber = pairNumber; //LAH-1000-0008

            // Special cores keep whatever Color the record already holds.
            if (!isSpecialCore) 
                sub.Color = color; //LAH-1000-0009
        }

        /// <summary>
        /// Ordinary circuits get the route length plus both ends' corrections plus the adjustment.
        /// The special core instead takes the longest length recorded for its shield family, or 0
        /// if none is recorded yet. Shield and hybrid members skip the range checks at the end, and
        /// twist members may have ActualLength replaced inside WriteTwistLength.
        /// </summary>
        private void WriteLength(CircuitUnionNode cun, SubRecord sub,
            bool hybridFamily, bool shieldFamily, bool shieldCore)
        {
            if (!shieldCore)
            {
                sub.ActualLength = GetActualLength(cun, sub);
                sub.ActualLengthAdjustment = GetActualLengthAdjustment(cun, cun.RouteLength);
                sub.ActualLength = sub.ActualLength + sub.ActualLengthAdjustment;

                // Applies when exactly one end is a junction and either end's first parent circuit
                // is a shield sharp core. The length is then cut down to whole tens. Example:
                // 1234.7 becomes 1234 - 4 = 1230.
                if (cun.L.IsJunction != cun.R.IsJunction) //LAH-1000-0010=K66238
                {                 
                    if ((cun.L.ParentCircuitNames.Count > 0 && m_wsmo.WireReferencer.ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(cun.L.ParentCircuitNames[0])) || 
                        (cun.R.ParentCircuitNames.Count > 0 && m_wsmo.WireReferencer.ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(cun.R.ParentCircuitNames[0])))
                    {
                        double len = Math.Truncate(sub.ActualLength) - Math.Truncate(sub.ActualLength % 10);
                        sub.ActualLength = len;
                    }
                }

            }
            else
            {
                string mainShieldCore = m_wsmo.WireReferencer.GetShieldMainCoreName(cun.CircuitName);
                sub.ActualLength = GetMaxShieldCoreLength(mainShieldCore);
                sub.ActualLengthAdjustment = 0;
            }

            if (shieldFamily && !shieldCore) //LAH-1000-0011
            {
                string mainShieldCore = m_wsmo.WireReferencer.GetShieldMainCoreName(cun.CircuitName);
                AddShieldCacheLength(mainShieldCore, sub.ActualLength);
            }

            if (m_wsmo.WireReferencer.IsTwistFamily(cun.CircuitName))
            {
                WriteTwistLength(cun, sub);

            }

            if (shieldFamily || hybridFamily) return;
            
            // The two range checks are independent and only compare ActualLength, which for twist
            // members is the value after WriteTwistLength.
            if (sub.ActualLength > 99999) //LAH-1000-0012
            {
                m_errors.Add(
                    new Pair<string, PartReturnVal>(cun.CircuitName,
                        new PartReturnVal("절단길이 초과", StBom.WIRELENGTH_OVER + ", act:" + sub.ActualLength.ToString() + ")")));
            }

            if (sub.ActualLength < 120) //LAH-1000-0013
            {
                m_errors.Add(
                    new Pair<string, PartReturnVal>(cun.CircuitName,
                        new PartReturnVal("절단길이 부족", StBom.WIRELENGTH_UNDER + ", act:" + sub.ActualLength.ToString() + ")")));
            }
        }

        /// <summary>
        /// numOfCores is the number of pair wires in the group. Without spec data, or with a single
        /// wire, every twist field including ActualLength becomes -999. Otherwise tWind chooses the
        /// formula path, using shared segments and hold lengths, or the per-material calculator
        /// path. Both finish by offering the record to the twist family maximum.
        /// </summary>
        private void WriteTwistLength(CircuitUnionNode cun, SubRecord sub)
        {
            string mainTwistCore = m_wsmo.WireReferencer.TwistPairCoreNameToMainCoreNameMap[cun.CircuitName];
            MulticoreInfo mi = m_wsmo.WireReferencer.Twists[mainTwistCore];
            int count = mi.PairWires.Count;
            sub.numOfCores = (count);
            sub.TwistLengthAfter = sub.ActualLength;

            if (cun.Data != null && count > 1) //LAH-1000-0014
            {
                int twpn = m_wsmo.WireReferencer.GetTwistPairNumber(cun.CircuitName);
                if (tWind == true)
                {
                    // Sets TwistHoldLeft and TwistHoldRight to this circuit's own untwisted
                    // lengths, and returns the length of the segments shared by the whole pair.
                    int ActualLen = GetTwistActualLength(twpn, cun, sub);

                    // The target hold length per side: half the formula's hold length, or 50 when
                    // no formula matches. The lookup distance is the twisted length plus the
                    // adjustment.
                    double HoldLen = this.getHoldLen(cun.Data.Material, cun.Data.CrossSectionAreaVal, count, ActualLen + sub.ActualLengthAdjustment);

                    int twAddMaxL = m_TwAddMaxMap[twpn]["L"];
                    int twAddMaxR = m_TwAddMaxMap[twpn]["R"];
                    int twAddMinL = m_TwAddMinMap[twpn]["L"];
                    int twAddMinR = m_TwAddMinMap[twpn]["R"];
                    bool sameConnL = m_SameConnTwMap[twpn]["L"];
                    bool sameConnR = m_SameConnTwMap[twpn]["R"]; 

                    // When the group's longest left hold is shorter than the target, the shortfall
                    // moves from the twisted part to the hold. That shortfall is measured against
                    // the maximum when all members share the left connector, else against the
                    // minimum. Example: target 50, maximum 30, same connector: ActualLen 1000
                    // becomes 980 and the hold gains 20. When the maximum reaches the target on a
                    // shared connector, the twisted part grows by the excess and the hold becomes
                    // exactly the target.
                    if (twAddMaxL < HoldLen)
                    {
                        if (sameConnL)
                        {
                            ActualLen = ActualLen - (int)(HoldLen - twAddMaxL);
                            sub.TwistHoldLeft += (int)(HoldLen - twAddMaxL);
                        }
                        else
                        {
                            ActualLen = ActualLen - (int)(HoldLen - twAddMinL);
                            sub.TwistHoldLeft += (int)(HoldLen - twAddMinL);
                        }
                    }
                    else
                    {
                        if (sameConnL)
                        {
                            ActualLen = ActualLen + (int)(twAddMaxL - HoldLen);
                            sub.TwistHoldLeft = (int)HoldLen;  
                        }
                            
                    }
                    // The right side follows the same rules, using the right-side maximum, minimum
                    // and same-connector flag.
                    if (twAddMaxR < HoldLen)
                    {
                        if (sameConnR)
                        {
                            ActualLen = ActualLen - (int)(HoldLen - twAddMaxR);
                            sub.TwistHoldRight += (int)(HoldLen - twAddMaxR);
                        }
                        else
                        {
                            ActualLen = ActualLen - (int)(HoldLen - twAddMinR);
                            sub.TwistHoldRight += (int)(HoldLen - twAddMinR);
                        }
                    }
                    else
                    {
                        if (sameConnR)
                        {
                            ActualLen = ActualLen + (int)(twAddMaxR - HoldLen);
                            sub.TwistHoldRight = (int)HoldLen;
                        }
                            
                    }
                    
                    // The after-twist length feeds the length formula to give the before-twist
                    // length. DRI and TEN are computed from that before length. ActualLength
                    // becomes the before length plus both holds, while TwistLength uses the after
                    // length with the adjustment.
                    sub.TwistLengthAfter = ActualLen + sub.ActualLengthAdjustment;
                    sub.TwistLengthBefore = ReCalcTwistDIM(cun.Data.Material, cun.Data.CrossSectionAreaVal, count, sub.TwistLengthAfter);
                    sub.DRI = ReCalcTwistDRI(cun.Data.Material, cun.Data.CrossSectionAreaVal, count, sub.TwistLengthBefore);
                    sub.TEN = ReCalcTwistTEN(cun.Data.Material, cun.Data.CrossSectionAreaVal, count, sub.TwistLengthBefore);
                    sub.ActualLength = sub.TwistLengthBefore + sub.TwistHoldLeft + sub.TwistHoldRight;
                    sub.TwistLength = ActualLen + sub.TwistHoldLeft + sub.TwistHoldRight + sub.ActualLengthAdjustment;
                    

                    
                }
                else
                {
                    // The path without wind keeps the untwisted length in TwistLength, replaces
                    // ActualLength by the per-core-count recalculation, and computes DRI and TEN
                    // from that new length.
                    sub.TwistHoldLeft = 0;
                    sub.TwistHoldRight = 0;
                    sub.TwistLength = sub.ActualLength;  
                    sub.ActualLength = ReCalcTwistDimension(cun, sub.ActualLength, count);
                    sub.DRI = CalcTwistDRI(cun, sub.ActualLength, count);
                    sub.TEN = CalcTwistTEN(cun, sub.ActualLength, count);
                    sub.TwistLengthBefore = sub.ActualLength;
                }

                AddTwistCacheLength(twpn, sub);
            }
            else
            {
                sub.ActualLength = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.DRI = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.TEN = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.TwistHoldLeft = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.TwistHoldRight = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.TwistLengthAfter = NOT_EIXST_WIRESPEC_DECIMAL;
                sub.TwistLengthBefore = NOT_EIXST_WIRESPEC_DECIMAL;
            }
        }

        /// <summary>
        /// Returns null when there is no formula table, or when nothing matches. A material without
        /// a list uses the "AVSS" list. Among formulas for the same core count whose area is at
        /// least csa, the smallest area wins, and the first one wins a tie. A formula with min +
        /// max &gt; 0 applies only when distance lies in [min, max]. Example: csa 0.35 with areas
        /// 0.3, 0.5 and 0.75 picks 0.5.
        /// </summary>
        private TwistFomula getTwFomula(string mat, double csa, int core, double distance)
        {
            if (m_twFomulaDic == null) return null;
            TwistFomula twFomula = new TwistFomula();
            List<TwistFomula> twFomulas = m_twFomulaDic.ContainsKey(mat) ? m_twFomulaDic[mat] : m_twFomulaDic["AVSS"];
            double minCsa = 9999.99;
            foreach (var newTwFomula in
                                        twFomulas.Where(t => t.NumberOfCores == core))
            {
                if (csa <= newTwFomula.CrossSectionArea)
                {
                    if (newTwFomula.minValue + newTwFomula.maxValue > 0)
                    {
                        if (newTwFomula.minValue > distance) continue;
                        if (newTwFomula.maxValue < distance) continue;
                    }
                    if (minCsa <= newTwFomula.CrossSectionArea) continue;
                    minCsa = newTwFomula.CrossSectionArea;
                    twFomula = newTwFomula;
                }
            }
            if (minCsa == 9999.99) return null;
            return twFomula;
        }
        /// <summary>
        /// Returns the hold per side: 50 without a formula, otherwise half the formula's
        /// HoldLength.
        /// </summary>
        private double getHoldLen(string mat, double csa, int core, double distance)
        {
            TwistFomula twFomula = getTwFomula(mat, csa, core, distance);
            if (twFomula == null) return 50;
            return twFomula.HoldLength == 0 ? 0 : twFomula.HoldLength / 2;
        }
        /// <summary>
        /// Puts the length into the formula's "T" placeholder and evaluates the text with
        /// DataTable.Compute. It then rounds down to a multiple of 5 and adds 5. Example: 1003.2
        /// gives 1003 - 3 + 5 = 1005, and 1000 gives 1005 too. Without a formula or formula text,
        /// the length is returned unchanged.
        /// </summary>
        private double ReCalcTwistDIM(string mat, double csa, int core, double twAfterLength)
        {
            TwistFomula twFomula = getTwFomula(mat, csa, core, twAfterLength);
            if (twFomula == null) return twAfterLength;
            if (String.IsNullOrEmpty(twFomula.fomula_Length)) return twAfterLength;
            string fomula = twFomula.fomula_Length.Replace("T", twAfterLength.ToString());

            DataTable table = new DataTable();
            double dim = Convert.ToDouble(table.Compute(fomula, ""));

            return Math.Truncate(dim) - Math.Truncate(dim % 5) + 5;
        }
        /// <summary>
        /// Uses the "L" placeholder with the before-twist length. Returns 1 when there is no
        /// formula, and clamps results below 1 to 1; other results are truncated.
        /// </summary>
        private double ReCalcTwistDRI(string mat, double csa, int core, double twBeforeLength)
        {
            TwistFomula twFomula = getTwFomula(mat, csa, core, twBeforeLength);
            if (twFomula == null) return 1;
            if (String.IsNullOrEmpty(twFomula.fomula_Dri)) return 1;
            string fomula = twFomula.fomula_Dri.Replace("L", twBeforeLength.ToString());

            DataTable table = new DataTable();
            double dim = Convert.ToDouble(table.Compute(fomula, ""));
            if (dim < 1) return 1;

            return Math.Truncate(dim);
        }
        /// <summary>
        /// Returns 0 when no formula applies, but a computed value below 1 still becomes 1; other
        /// results are truncated.
        /// </summary>
        private double ReCalcTwistTEN(string mat, double csa, int core, double twBeforeLength)
        {
            TwistFomula twFomula = getTwFomula(mat, csa, core, twBeforeLength);
            if (twFomula == null) return 0;
            if (String.IsNullOrEmpty(twFomula.fomula_Ten)) return 0;

            string fomula = twFomula.fomula_Ten.Replace("L", twBeforeLength.ToString());

            DataTable table = new DataTable();
            double dim = Convert.ToDouble(table.Compute(fomula, ""));
            if (dim < 1) return 1;

            return Math.Truncate(dim);
        }

        /// <summary>
        /// Walks the path in order. Segments in the shared map add to the twisted length. Segments
        /// before the first shared one count toward the left hold, and every non-shared segment
        /// after it counts toward the right hold. Segment lengths are truncated to int. Both holds
        /// then add that side's cavity and wire corrections, which Write has already filled.
        /// </summary>
        private int GetTwistActualLength(int twPairNo, CircuitUnionNode cun, SubRecord sub)
        {

            int actLen = 0;
            int holdLen_L = 0;
            int holdLen_R = 0;

            Dictionary<string, int> TwAddMap = m_TwAddMaxMap[twPairNo];


            bool leftHolding = true;

            foreach (var seg in cun.Path)
            {
                if (TwAddMap.ContainsKey(seg.Key))
                {
                    leftHolding = false;
                    actLen += TwAddMap[seg.Key];
                }
                else
                {
                    if (leftHolding)
                    {
                        
                        holdLen_L += (int)seg.Value.Properties[0].VirtualLength.Value.Component;
                    }
                    else
                    {
                        holdLen_R += (int)seg.Value.Properties[0].VirtualLength.Value.Component;
                    }
                }
                
            }

            sub.TwistHoldLeft = holdLen_L + sub.Left.CavityCorrectionLength + sub.Left.WireCorrectionLength;
            sub.TwistHoldRight = holdLen_R + sub.Right.CavityCorrectionLength + sub.Right.WireCorrectionLength;
            return actLen;
        }

        /// <summary>
        /// The first member's segments seed the shared map. Each later member removes segments
        /// missing from its own path, one per pass, since a dictionary cannot change while it is
        /// enumerated. Every stored member is then rescanned: its adjustment length plus the
        /// unshared segments before the first shared one give its left hold, and those after give
        /// its right hold. The maximum holds are recomputed, the minimum holds only decrease, and
        /// the same-connector flags only turn false.
        /// </summary>
        private void GetActualTwistArea(int tPair, CircuitUnionNode cun)
        {
            if (!m_ActualTwCunMap.ContainsKey(tPair))
            {
                m_ActualTwCunMap.Add(tPair , new List<CircuitUnionNode>());
                
            }

            m_ActualTwCunMap[tPair].Add(new CircuitUnionNode(cun.CircuitName, cun.L, cun.R, cun.Path));

            if (!m_TwAddMaxMap.ContainsKey(tPair))
            {
                Dictionary<string, int> TwAddMap = new Dictionary<string, int>();

                foreach (var p in cun.Path.Values)
                {
                    TwAddMap.Add(p.Id, (int)p.Properties[0].VirtualLength.Value.Component);
                }

                m_TwAddMaxMap.Add(tPair, TwAddMap);
            }
            else
            {
                // This pass also drops the previous call's "L" and "R" entries unless a segment
                // carries such an id, which lets the Adds below succeed.
                bool removed = true;
                while (removed)
                {
                    removed = false;
                    var TwAddMap = m_TwAddMaxMap[tPair];
                    foreach (var tKey in TwAddMap.Keys)
                    {
                        if (!cun.Path.Values.Any(w => w.Id.Equals(tKey)))
                        {
                            m_TwAddMaxMap[tPair].Remove(tKey);
                            removed = true;
                            break;
                        }

                    }
                }
                
                

                Dictionary<string, bool> sameConnMap = new Dictionary<string, bool>();
                bool sameL = true;
                bool sameR = true;

                int connL = m_ActualTwCunMap[tPair].First().L.ConnectorNumber;
                int connR = m_ActualTwCunMap[tPair].First().R.ConnectorNumber;

                int maxLen = 0;
                int maxLenR = 0;
                
                int minLen = 99999;
                int minLenR = 99999;

                foreach (var cunTw in m_ActualTwCunMap[tPair])
                {
                    int len = 0;
                    int lenR = 0;
                    

                    len += (int)cunTw.L.CircuitPoint.AdjustmentLength;
                    lenR += (int)cunTw.R.CircuitPoint.AdjustmentLength;

                    bool leftAdd = true;

                    foreach (var path in cunTw.Path.Values)
                    {
                        if (m_TwAddMaxMap[tPair].Keys.Any(t => t.Equals(path.Id)))
                        {
                            leftAdd = false;
                        }
                        else if (leftAdd)
                        {
                            len += (int)path.Properties[0].VirtualLength.Value.Component;
                        }
                        else
                        {
                            lenR += (int)path.Properties[0].VirtualLength.Value.Component;
                        }

                    }

                    if (maxLen < len) maxLen = len;
                    if (maxLenR < lenR) maxLenR = lenR;

                    if (minLen > len) minLen = len;
                    if (minLenR > lenR) minLenR = lenR;
                    
                    if (connL != cunTw.L.ConnectorNumber) sameL = false;
                    if (connR != cunTw.R.ConnectorNumber) sameR = false;

                }

                m_TwAddMaxMap[tPair].Add("L", maxLen);
                m_TwAddMaxMap[tPair].Add("R", maxLenR);

                if (m_TwAddMinMap.ContainsKey(tPair))
                {
                    if (m_TwAddMinMap[tPair]["L"] > minLen) m_TwAddMinMap[tPair]["L"] = minLen;
                    if (m_TwAddMinMap[tPair]["R"] > minLenR) m_TwAddMinMap[tPair]["R"] = minLenR;
                }
                else
                {
                    m_TwAddMinMap.Add(tPair, new Dictionary<string, int>());
                    m_TwAddMinMap[tPair].Add("L", minLen);
                    m_TwAddMinMap[tPair].Add("R", minLenR);
                }

                sameConnMap.Add("L", sameL);
                sameConnMap.Add("R", sameR);

                if (m_SameConnTwMap.ContainsKey(tPair))
                {
                    if (m_SameConnTwMap[tPair]["L"]) m_SameConnTwMap[tPair]["L"] = sameL;
                    if (m_SameConnTwMap[tPair]["R"]) m_SameConnTwMap[tPair]["R"] = sameR;
                }
                else
                {
                    m_SameConnTwMap.Add(tPair, sameConnMap);
                }
                
            }

            
        }


        /// <summary>
        /// A hybrid member takes its code from the hybrid cable map by HVPairNumber. When
        /// isSpecialWire (set from the shield-family flag) is true, material and code come from the
        /// special wire record. Otherwise a spec-less circuit keeps "WL?". Hybrid roots, twisted
        /// members, the one listed internal number and MAT "SLDT" use the spec's internal number;
        /// every other code is built from material, area, color and the slash setting.
        /// </summary>
        private void WriteWireCode(CircuitUnionNode cun, SubRecord sub, 
            bool isHybridWire, bool isSpecialWire, bool containsWireSpec)
        {
            if (isHybridWire)
            {
                sub.WireCode
                    = m_wsmo.WireReferencer.HybridCableWireCodeMap[cun.HVPairNumber];
            }
            else if (isSpecialWire)
            {
                SetSpecialWireMaterialAndCode(cun, sub);
            }
            else
            {
                sub.WireCode = NOT_EXIST_WIRESPEC;
                if (containsWireSpec)
                {

                    string code = "";
                    if (m_wsmo.WireReferencer.IsHybridRoot(cun.CircuitName) || m_wsmo.WireReferencer.IsTwistedFamily(cun.CircuitName)
                        || cun.Data.InternalNumber.Equals("WAH4000A01") || cun.Data.MAT.Equals("SLDT"))
                        code = cun.Data.InternalNumber;
                    else
                        code = PartLibHelper.MakeWireCode(cun.Data.Material, cun.Data.CrossSectionAreaVal
                            , cun.Data.Color, m_bySlash);

                    sub.WireCode = code;
                }
            }
        }

        /// <summary>
        /// Replaces the square with the special wire's shield cross-section area, cut to two
        /// decimals, or with -999 when no special wire record exists.
        /// </summary>
        private void WriteSharpCoreCSA(CircuitUnionNode cun, SubRecord sub, bool shieldCore)
        {
            if (!shieldCore) return; //LAH-1000-0015
            if (!m_wsmo.WireReferencer.IsSharpCore(cun.CircuitName)) return;
            
            BsonDocument bd = m_wsmo.WireReferencer.GetSpecialWire(cun.CircuitName);
            if (bd != null)
            {
                sub.Square = SpecialWireGetter.ShieldCrossSectionArea(bd); //LAH-1000-0016
                sub.Square = MathUtil.Truncate(sub.Square, 2);
            }
            else
            {
                sub.Square = NOT_EIXST_WIRESPEC_DECIMAL;
            }
        }

        /// <summary>
        /// Only general-type split circuits get mid strips. Each child split adds its joint's link
        /// number and distance. An error is logged for a distance under 120, and another when the
        /// distance exceeds the already computed cut length.
        /// </summary>
        private void WriteMidStripDistances(CircuitUnionNode cun, SubRecord sub)
        {
            if (m_wsmo.MainCircuitSplitInfoMap.ContainsKey(cun.CircuitName))
            {
                MainCircuitSplitInfo mci = m_wsmo.MainCircuitSplitInfoMap[cun.CircuitName];

                if (mci.CoreType == CoreType.General)
                {
                    sub.JointStripLength = HarnessAppSettings.MidStripLength;

                    foreach (ChildSplitInfo csi in mci.SplitInfos)
                    {
                        int number = m_wsmo.LinkInfoMap[csi.Joint.Id].Number;
                        double distance = csi.Distance;

                        sub.MidStrips.Add(new WireStripJunctionInfo(number, distance));

                        if (distance < 120)
                        {
                            m_errors.Add(
                                new Pair<string, PartReturnVal>(cun.CircuitName,
                                    new PartReturnVal("중간탈피길이 부족", StBom.MLENGTH_UNDER + ", act:" + distance.ToString() + ")")));
                        }

                        if (distance > sub.ActualLength)
                        {
                            m_errors.Add(
                                new Pair<string, PartReturnVal>(cun.CircuitName,
                                    new PartReturnVal("절단길이 부족", StBom.WIRELENGTH_UNDER_MLENGTH + " 절단길이:" + sub.ActualLength.ToString() + ", 중간탈피:" + distance.ToString())));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once per main core name for the whole instance. Spotting applies when the
        /// referencer's TwistSpot flag is set, or when the wire record's spot material code is
        /// "AE"; both ends then get SPOT.
        /// </summary>
        private void WriteTwistSpot(CircuitUnionNode cun, SubRecord sub, string mainTwistCore)
        {
            if (m_twistSpotWriteHistory.ContainsKey(mainTwistCore)) return;
            m_twistSpotWriteHistory.Add(mainTwistCore, 1);

            bool twist_spot = m_wsmo.WireReferencer.TwistSpot;
            if (!twist_spot)
            {
                BsonDocument rec = PartLibHelper.GetWire(cun.Data);
                if (rec != null)
                {
                    string spot = WireGetter.SpotMaterialCode(rec);
                    if (spot.Equals("AE")) twist_spot = true;
                }
            }

            if (twist_spot)
            {
                WriteSpot(sub.Left);
                WriteSpot(sub.Right);
            }
        }

        /// <summary>
        /// SPOT always ends up second in the extra pre-press list, leaving the first slot for a
        /// bind wire. Examples: [] becomes ["", "SPOT"]; [X] becomes [X, "SPOT"]; [X, Y, Z] becomes
        /// [X, "SPOT", Y, Z].
        /// </summary>
        private void WriteSpot(ContactRecord cr)
        {
            //SPOT : LEFT / RIGHT BIND_WIRE_NO : EMPTY
            //BIND_WIRE_NO1 : EMPTY , SPOT
            //BIND_WIRE_NO1 : S/B , SPOT
            
            
            int etcCount = cr.EtcPreviousPressPartNumbers.Count;
            
            if (etcCount == 0)
            {
                cr.EtcPreviousPressPartNumbers.Add("");
                cr.EtcPreviousPressPartNumbers.Add("SPOT");
            }
            else if (etcCount == 1)
            {
                cr.EtcPreviousPressPartNumbers.Add("SPOT");
            }
            else
            {
                List<string> parts = new List<string>(0);
                string bindWire = cr.EtcPreviousPressPartNumbers[0];

                for (int i = 1; i < etcCount; i++)
                {
                    parts.Add(cr.EtcPreviousPressPartNumbers[i]);
                }

                cr.EtcPreviousPressPartNumbers.Clear();
                cr.EtcPreviousPressPartNumbers.Add(bindWire);
                cr.EtcPreviousPressPartNumbers.Add("SPOT");

                foreach (string part in parts)
                {
                    cr.EtcPreviousPressPartNumbers.Add(part);
                }
            }
        }

        private void SetSpecialWireMaterialAndCode(CircuitUnionNode cun, SubRecord sub)
        {
            Pair<string, string> pr = SpecialWireMaterialAndCode(cun);
            sub.Material = pr.FirstItem;
            sub.WireCode = pr.SecondItem;
        }

        /// <summary>
        /// Cached by main shield core name, so every member of a family reuses the first lookup's
        /// result. A missing record or an empty alias or number gives "WL?" for that part, and the
        /// result is cached the same way.
        /// </summary>
        private Pair<string, string> SpecialWireMaterialAndCode(CircuitUnionNode cun)
        {
            string material = NOT_EXIST_WIRESPEC;
            string code = NOT_EXIST_WIRESPEC;

            string key = m_wsmo.WireReferencer.GetShieldMainCoreName(cun.CircuitName); //LAH-1000-0017
            if (m_cacheSpecialWireMaterialAndCodes.ContainsKey(key))
            {
                return m_cacheSpecialWireMaterialAndCodes[key];
            }

            BsonDocument bd = m_wsmo.WireReferencer.GetSpecialWire(cun.CircuitName);


            if (bd != null)
            {
                material = PartGetter.Alias(bd); //LAH-1000-0018
                code = PartGetter.InternalNumber(bd); //LAH-1000-0019

                if (String.IsNullOrEmpty(material)) material = NOT_EXIST_WIRESPEC;
                if (String.IsNullOrEmpty(code)) code = NOT_EXIST_WIRESPEC;
            }

            Pair<string,string> pr = new Pair<string,string>(material, code);

            m_cacheSpecialWireMaterialAndCodes.Add(key, pr); //LAH-1000-0020

            return pr;
        }

        /// <summary>
        /// Only two- and three-core twists are recalculated; any other count returns the length
        /// unchanged.
        /// </summary>
        private double ReCalcTwistDimension(CircuitUnionNode cun, double dim, int numOfCores)
        {
            switch (numOfCores)
            {
                case 2: return ReCalc2CoreTwistDimension(cun, dim);
                case 3: return ReCalc3CoreTwistDimension(cun, dim);
                default: return dim;
            }
        }
        
        /// <summary>
        /// For three or more cores, only 150UT with area in (0.3, 0.35] and FLRY-A at 0.35 have
        /// formulas; anything else gives 0. Example: 150UT, L = 1000 gives 1000 * 0.0526 + 0.5 =
        /// 53.1, truncated to 53. Two cores use the DRI table, where a negative result becomes 1
        /// and a missing material gives 0.
        /// </summary>
        private double CalcTwistDRI(CircuitUnionNode cun, double L, int numOfCores)
        {
            string material = cun.Data.Material;

            double csa = cun.Data.CrossSectionAreaVal;

            double dir = 0;

            if (numOfCores >= 3)
            {
                if (material.Equals("150UT"))
                {
                    if (csa > 0.3 && csa <= 0.35)
                    {
                        dir = L * 0.0526 + 0.5;
                    }
                }

                if (material.Equals("FLRY-A"))
                {
                    if (csa == 0.35)
                    {
                        dir = L / 18 + 0.5;
                    }
                }
            }
            else
            {
                if (m_twistDriDelegates.ContainsKey(material))
                {
                    TwistCalcDelegate tcd = m_twistDriDelegates[material];
                    dir = tcd(csa, L, tWind);
                    if (dir < 0) dir = 1;
                }
                else
                {
                    dir = 0;
                }
            }
            
            return Math.Truncate(dir);
        }

        /// <summary>
        /// Three or more cores always give 0; otherwise the TEN table is used, with the same
        /// negative-to-1 rule and 0 for unlisted materials.
        /// </summary>
        private double CalcTwistTEN(CircuitUnionNode cun, double L, int numOfCores)
        {
            if (numOfCores >= 3) return 0;
            string material = cun.Data.Material;
            double csa = cun.Data.CrossSectionAreaVal;
            double ten = 0;

            if (m_twistTenDelegates.ContainsKey(material))
            {
                TwistCalcDelegate tcd = m_twistTenDelegates[material];
                ten = tcd(csa, L, tWind);
                if (ten < 0) ten = 1;
            }
            else
            {
                ten = 0;
            }
            
            return Math.Truncate(ten);

        }

        /// <summary>
        /// Materials without a length calculator use the AVSS one. Rounding goes down to a multiple
        /// of 5 and then adds 5. Example: 1023.4 gives 1023 - 3 + 5 = 1025, and 1020 gives 1025.
        /// </summary>
        private double ReCalc2CoreTwistDimension(CircuitUnionNode cun, double dim)
        {
            string material = cun.Data.Material;
            double csa = cun.Data.CrossSectionAreaVal;
            double remeasured = 0;
            if (m_twistLenDelegates.ContainsKey(material))
            {
                TwistCalcDelegate tcd = m_twistLenDelegates[material];
                remeasured = tcd(csa, dim, tWind);
            }
            else
            {
                remeasured = TwistLengthCalc.AVSS(csa, dim, tWind);
            }

            return Math.Truncate(remeasured) - Math.Truncate(remeasured % 5) + 5;
        }

        /// <summary>
        /// Only AESSXF with area in (0.3, 0.5], and 150UT or FLRY-A at 0.35, have formulas; any
        /// other combination leaves 0. Unlike the two-core case, IEEERemainder rounds to the
        /// nearest multiple of 5. Example: 1023.4 minus (-1.6) gives 1025, and 1021.0 minus 1 gives
        /// 1020.
        /// </summary>
        private double ReCalc3CoreTwistDimension(CircuitUnionNode cun, double dim)
        {
            string material = cun.Data.Material;
            double csa = cun.Data.CrossSectionAreaVal;
            double remeasured = 0;

            if (material.Equals("AESSXF"))
            {
                if (csa > 0.3 && csa <= 0.5)
                {
                    remeasured = dim * 1.02;
                }
            }

            if (material.Equals("150UT"))
            {
                if (csa == 0.35)
                {
                    remeasured = dim * 1.0396 - 4.94;
                }
            }

            if (material.Equals("FLRY-A"))
            {
                if (csa == 0.35)
                {
                    remeasured = 18 * dim / (18.05 - 0.49) - 2.79;
                }
            }

            return remeasured - Math.IEEERemainder(remeasured, 5);
        }

        /// <summary>
        /// Adds the group's pair wires for this circuit as related names, then writes the group's
        /// SPOT once.
        /// </summary>
        private void WriteTwistWireConcernData(CircuitUnionNode cun, SubRecord sub)
        {
            if (m_wsmo.WireReferencer.IsTwistFamily(cun.CircuitName))
            {
                string mainTwistCore =
                    m_wsmo.WireReferencer.TwistPairCoreNameToMainCoreNameMap[cun.CircuitName];

                //Twist 를 안해도 추가함
                sub.RelateCicuitNames.AddRange
                    (m_wsmo.WireReferencer.Twists[mainTwistCore].GetPairWires(cun.CircuitName));

                WriteTwistSpot(cun, sub, mainTwistCore); //Twister 항목 
                
            }
        }

        /// <summary>
        /// Same as the twist case, but looks up the twisted-pair maps.
        /// </summary>
        private void WriteTwistedWireConcernData(CircuitUnionNode cun, SubRecord sub)
        {
            if (m_wsmo.WireReferencer.IsTwistedFamily(cun.CircuitName))
            {
                string mainTwistedCore = 
                    m_wsmo.WireReferencer.TwistedPairCoreNameToMainCoreNameMap[cun.CircuitName];
                
                sub.RelateCicuitNames.AddRange
                    (m_wsmo.WireReferencer.Twisteds[mainTwistedCore].GetPairWires(cun.CircuitName));

                WriteTwistSpot(cun, sub, mainTwistedCore); //Twister 항목 
            }
        }

        /// <summary>
        /// Shield family members get their family's pair wires as related names. Joint numbers are
        /// copied to both ends only for circuits whose split info has the Shield core type.
        /// </summary>
        private void WriteSharpWireConcernData(CircuitUnionNode cun, SubRecord sub)
        {
            if (m_wsmo.WireReferencer.IsShieldFamily(cun.CircuitName))
            {
                string shieldMainCore = m_wsmo.WireReferencer.GetShieldMainCoreName(cun.CircuitName);
                sub.RelateCicuitNames
                    .AddRange(m_wsmo.WireReferencer.Shields[shieldMainCore].GetPairWires(cun.CircuitName));
            }


            if (!IsShieldStripCore(cun.CircuitName)) return;

            sub.Left.JointNumber = cun.L.JointNumber;
            sub.Right.JointNumber = cun.R.JointNumber;
        }

        private void WriteBeforeCrimpingInsertTubes(CircuitUnionNode cun, SubRecord sub)
        {
            m_bcitw.Write(cun, sub);
        }

        /// <summary>
        /// Without spec data there is no HC key, so the record is skipped. Otherwise the longest
        /// ActualLength per HC key is kept.
        /// </summary>
        private void UpdateHybridActualLength(CircuitUnionNode cun, SubRecord sub)
        {
            if (cun.Data == null) return; //hybrid 는 웨이브 sq0034480 때문에 여기에 위치, 그러나 wire db 로 위치 변경
            if (m_wsmo.WireReferencer.IsHybridMember(cun.CircuitName))
            {
                string key = cun.Data.HC; //LAH-1000-0021
                double newLength = sub.ActualLength;
                if (!m_hybridLengthMap.ContainsKey(key))
                {
                    m_hybridLengthMap.Add(key, newLength); //LAH-1000-0022
                }
                else
                {
                    double prevLength = m_hybridLengthMap[key];
                    if (newLength > prevLength) m_hybridLengthMap[key] = newLength; //LAH-1000-0023
                }
            }
        }

        /// <summary>
        /// Example: route 1000, left cavity 5 and wire 10, right cavity 5 and wire 0 give 1020; the
        /// adjustment is added separately in WriteLength.
        /// </summary>
        private double GetActualLength(CircuitUnionNode cun, SubRecord sub)
        {
            double aLength = 0;
            aLength = cun.RouteLength + sub.Left.CavityCorrectionLength
                   + sub.Left.WireCorrectionLength + sub.Right.CavityCorrectionLength
                   + sub.Right.WireCorrectionLength;
            return aLength;
        }

        /// <summary>
        /// A circuit with a positive box part length and a route under 0.1 gets only that box
        /// length. Otherwise the result sums three parts. The first is the spec's addition length,
        /// or -999 without spec. The second is JointPerAdditionalLength for each junction end. The
        /// third is the enforce adjustment, taken unless there is no spec or the circuit is in the
        /// skip map. Example: spec addition 0, one junction end, route 400 and area 0.35 give 20
        /// plus one joint length.
        /// </summary>
        private double GetActualLengthAdjustment(CircuitUnionNode cun, double length)
        {
            if (cun.BoxPartConcernLength > 0 && length < 0.1) return cun.BoxPartConcernLength; //LAH-1000-0024
            double wiresSpecAdditional = 0;

            if (cun.Data != null) 
            {
                wiresSpecAdditional = cun.Data.AdditionLength;
            }
            else
            {
                // Without spec data, −999 is added into the adjustment, and the enforce
                // adjustment below is skipped.
                wiresSpecAdditional = NOT_EIXST_WIRESPEC_DECIMAL;
            }

            
            double jointingAdditional = 0;
            if (cun.L.IsJunction) jointingAdditional += HarnessAppSettings.JointPerAdditionalLength;
            if (cun.R.IsJunction) jointingAdditional += HarnessAppSettings.JointPerAdditionalLength;

            double enforceAdditional = 0;
            if (cun.Data != null && !m_wsmo.SkipHolLengthAdjustmentCircuitMap.ContainsKey(cun.CircuitName))
            {
                enforceAdditional = GetEnforceLengthAdjustment(cun.Data.CrossSectionAreaVal, length); //LAH-1000-0025
            }

            enforceAdditional = enforceAdditional + jointingAdditional;
            enforceAdditional = enforceAdditional + wiresSpecAdditional;

            return enforceAdditional;
        }

        /// <summary>
        /// Returns 0 when EfLength is 2. Otherwise, a length from 0 to 500 gives 30 for area up to
        /// 0.22 and 20 above it. A length over 500 up to 3000 gives 20, and any other length,
        /// including a negative one, gives 30. Example: 2500 gives 20, 3200 gives 30.
        /// </summary>
        private double GetEnforceLengthAdjustment(double csa, double length)
        {
            if (EfLength == 2) return 0; //LAH-1000-0026
            if (length >= 0 && length <= 500) //LAH-1000-0027
            {
                if (csa <= 0.22) //LAH-1000-0028
                {
                    return 30; //LAH-1000-0029
                }
                else
                {
                    return 20; //LAH-1000-0030
                }
            }
            else if (length > 500 && length <= 3000) //LAH-1000-0031
            {
                return 20; //LAH-1000-0032
            }
            else
            {
                return 30; //LAH-1000-0033
            }
        }

        /// <summary>
        /// Returns 0 when no member of that shield family has been recorded yet.
        /// </summary>
        private double GetMaxShieldCoreLength(string mainShieldCore)
        {
            if (!m_shieldCoreFamilyLengthMap.ContainsKey(mainShieldCore))
                return 0;
            
            return m_shieldCoreFamilyLengthMap[mainShieldCore];
        }

        /// <summary>
        /// Keeps the largest length per main core; equal or shorter lengths leave the entry
        /// unchanged.
        /// </summary>
        private void AddShieldCacheLength(string mainShieldCore, double length)
        {
            if (!m_shieldCoreFamilyLengthMap.ContainsKey(mainShieldCore))
            {
                m_shieldCoreFamilyLengthMap.Add(mainShieldCore, length);
            }
            else
            {
                double prevLength = m_shieldCoreFamilyLengthMap[mainShieldCore];
                if (length > prevLength) m_shieldCoreFamilyLengthMap[mainShieldCore] = length;
            }
        }

        /// <summary>
        /// Stores the whole value vector of the member with the longest ActualLength; on a tie, the
        /// first member's vector stays.
        /// </summary>
        private void AddTwistCacheLength(int twistPairNumber, SubRecord sub)
        {
            List<double> values = new List<double>();
            values.Add(sub.ActualLength);
            values.Add(sub.TEN);
            values.Add(sub.DRI);
            values.Add(sub.TwistHoldLeft);
            values.Add(sub.TwistHoldRight);
            values.Add(sub.TwistLengthAfter);
            values.Add(sub.TwistLengthBefore);
            values.Add(sub.TwistLength);
            if (!m_twistCoreFamilyLengthMap.ContainsKey(twistPairNumber))
            {
                m_twistCoreFamilyLengthMap.Add(twistPairNumber, values);
            }
            else
            {
                List<double> prevValues = m_twistCoreFamilyLengthMap[twistPairNumber];
                if (sub.ActualLength > prevValues[0]) m_twistCoreFamilyLengthMap[twistPairNumber] = values;
            }
        }

        private void AddEthernetCacheLength(int ethernetPairNumber, SubRecord sub)
        {
            List<double> values = new List<double>();
            values.Add(sub.ActualLength);
            if (!m_ethernetCoreFamilyLengthMap.ContainsKey(ethernetPairNumber))
            {
                m_ethernetCoreFamilyLengthMap.Add(ethernetPairNumber, values);
            }
            else
            {
                List<double> prevValues = m_ethernetCoreFamilyLengthMap[ethernetPairNumber];
                if (sub.ActualLength > prevValues[0]) m_ethernetCoreFamilyLengthMap[ethernetPairNumber] = values;
            }
        }

        /// <summary>
        /// True only for circuits whose split info has the Shield core type; circuits without split
        /// info give false.
        /// </summary>
        private bool IsShieldStripCore(string circuitName)
        {
            if (m_wsmo.MainCircuitSplitInfoMap.ContainsKey(circuitName))
            {
                MainCircuitSplitInfo mci = m_wsmo.MainCircuitSplitInfoMap[circuitName];
                if (mci.CoreType == CoreType.Shield) return true;
            }

            return false;
        }

        /// <summary>
        /// Ultrasonic joints put the terminal-side parts on the joint's first circuit, other joints
        /// on its last, as the wire data reports them.
        /// </summary>
        private bool IsWritableTerminalSideInfo(ContactInfo ci, string circuitName, bool ultraSonic)
        {
            if ( ultraSonic && m_wsmo.IsFirstJointCircuit(ci.JointNumber, circuitName) ) return true;
            else if ( !ultraSonic && m_wsmo.IsLastJointCircuit(ci.JointNumber, circuitName) ) return true;
            else return false;
        }
        #endregion
    }
}
