/*
 * Keeps lookup tables that sort a harness's wire names into shield, sharp and percent, twist,
 * twisted, PRET, hybrid and sub-wire groups, and answers membership questions from them. The
 * constructor creates the tables empty, and WireReferenceInfoBuilder.Build fills them. Each Is*
 * method only tests whether a dictionary holds the name as a key, so a name's classification
 * depends entirely on what was added. The pair-number and main-core getters return -1 or "" for
 * unknown names instead of throwing. ClearAll empties the shield, percent, twist and sub-wire
 * tables; the other tables keep their entries.
 */
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.SpecialParts; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using MongoDB.Bson;
using Lemonade.Core;

namespace WiringSystem.Presentor.Bom
{
    public class WireReferenceInfo
    {
        /// <summary>
        /// Every dictionary except SpecialJointHangOnCircuitRefsMap is created empty, so the Is*
        /// checks answer false before anything is added; that map stays null until it is assigned.
        /// </summary>
        public WireReferenceInfo()
        {
            Shields = new Dictionary<string, MulticoreInfo>();
            ShieldMainCoreNameToSharpCoreNameMap = new Dictionary<string, string>();
            ShieldSharpCoreNameToMainCoreNameMap = new Dictionary<string, string>();
            MainCoreNameToPercentCoreNameMap = new Dictionary<string, string>();
            PercentCoreNameToMainCoreNameMap = new Dictionary<string, string>();
            ShieldPairCoreNameToMainCoreNameMap = new Dictionary<string, string>();
            TwistNameToTwistNameMap = new Dictionary<string, string>();
            TwistedNameToTwistedNameMap = new Dictionary<string, string>();
            PretNameToPretNameMap = new Dictionary<string, string>();

            SpecialWireCoreNameToSpecialWireLibObjMap = new Dictionary<string, BsonDocument>();
            ShieldCoreNameToPairNumberMap = new Dictionary<string, int>();

            Twists = new Dictionary<string, MulticoreInfo>();
            TwistPairCoreNameToMainCoreNameMap = new Dictionary<string, string>();
            TwistCoreNameToPairNumberMap = new Dictionary<string, int>();
            

            Twisteds = new Dictionary<string, MulticoreInfo>();
            TwistedPairCoreNameToMainCoreNameMap = new Dictionary<string, string>();
            TwistedCoreNameToPairNumberMap = new Dictionary<string, int>();

            WireNameToHybridIdMap = new Dictionary<string, string>();
            HybridCableRootMap = new Dictionary<string, string>();
            HybridCableWireCodeMap = new Dictionary<string, string>();
            HybridCoreNameToPairNumberMap = new Dictionary<string, string>();
            HybridCables = new Dictionary<string, List<string>>();

            SubWireNames = new Dictionary<string, string>();
            
        }

        /// <summary>
        /// Keyed by each shield group's main core, which is the first wire name after the builder
        /// sorts the group.
        /// </summary>
        public Dictionary<string, MulticoreInfo> Shields { get; set; }
        
        public Dictionary<string, MulticoreInfo> Twists { get; set; }

        public Dictionary<string, MulticoreInfo> Twisteds { get; set; } 

        public Dictionary<string, string> TwistPairCoreNameToMainCoreNameMap { get; set; }

        public Dictionary<string, string> TwistedPairCoreNameToMainCoreNameMap { get; set; } 

        /// <summary>
        /// Maps a shield main core to that name with HarnessAppSettings.SldChar appended; the entry
        /// is added even when no circuit references that name.
        /// </summary>
        public Dictionary<string, string> ShieldMainCoreNameToSharpCoreNameMap { get; set; }

        public Dictionary<string, string> ShieldSharpCoreNameToMainCoreNameMap { get; set; }

        /// <summary>
        /// Same scheme as the sharp maps, but the suffix is HarnessAppSettings.SthChar.
        /// </summary>
        public Dictionary<string, string> MainCoreNameToPercentCoreNameMap { get; set; }

        public Dictionary<string, string> PercentCoreNameToMainCoreNameMap { get; set; }

        /// <summary>
        /// Holds every wire of a shield group, plus any sharp or percent core the builder added to
        /// it, each mapped to the group's main core.
        /// </summary>
        public Dictionary<string, string> ShieldPairCoreNameToMainCoreNameMap { get; set; }

        /// <summary>
        /// Name maps to itself, so this is used only as a set of plain twist wire names; twisted
        /// and PRET names are kept the same way.
        /// </summary>
        public Dictionary<string, string> TwistNameToTwistNameMap { get; set; }

        public Dictionary<string, string> TwistedNameToTwistedNameMap { get; set; } 

        public Dictionary<string, string> PretNameToPretNameMap { get; set; }

        /// <summary>
        /// Values are 1-based group indexes: every core of the first shield group gets 1, every
        /// core of the second gets 2, and so on.
        /// </summary>
        public Dictionary<string, int> ShieldCoreNameToPairNumberMap { get; set; }

        public Dictionary<string, int> TwistCoreNameToPairNumberMap { get; set; }

        /// <summary>
        /// Holds a string because the value stored is the wire's HC hybrid id, not a counter.
        /// </summary>
        public Dictionary<string, string> HybridCoreNameToPairNumberMap { get; set; }

        public Dictionary<string, int> TwistedCoreNameToPairNumberMap { get; set; } 

        /// <summary>
        /// Circuit references of special cores, grouped by their parent relation id.
        /// </summary>
        public Dictionary<string, List<CircuitReference>> SpecialJointHangOnCircuitRefsMap { get; set; }

        public Dictionary<string, string> WireNameToHybridIdMap { get; set; }

        /// <summary>
        /// Only hybrid wires whose name contains HarnessAppSettings.HvChar are entered, mapped to
        /// their hybrid id.
        /// </summary>
        public Dictionary<string, string> HybridCableRootMap { get; set; }

        /// <summary>
        /// Hybrid id to the root wire's InternalNumber.
        /// </summary>
        public Dictionary<string, string> HybridCableWireCodeMap { get; set; }

        /// <summary>
        /// Hybrid id to every member wire name, in input order.
        /// </summary>
        public Dictionary<string, List<string>> HybridCables { get; set; }

        public Dictionary<string, string> SubWireNames { get; set; }
        
        /// <summary>
        /// Example: a core of the second shield group returns 2, and a wire outside any shield
        /// returns -1.
        /// </summary>
        public int GetShieldPairNumber(string wireName)
        {
            if (ShieldCoreNameToPairNumberMap.ContainsKey(wireName))
                return ShieldCoreNameToPairNumberMap[wireName];
            else
                return -1;
        }

        public int GetTwistPairNumber(string wireName)
        {
            if (TwistCoreNameToPairNumberMap.ContainsKey(wireName))
                return TwistCoreNameToPairNumberMap[wireName];
            else
                return -1;
        }

        /// <summary>
        /// Returns "" for a wire without an HC value.
        /// </summary>
        public string GetHybridPairNumber(string wireName)
        {
            if (HybridCoreNameToPairNumberMap.ContainsKey(wireName))
                return HybridCoreNameToPairNumberMap[wireName];
            else
                return "";
        }

        public string GetShieldMainCoreName(string shieldCoreName)
        {
            if (ShieldPairCoreNameToMainCoreNameMap.ContainsKey(shieldCoreName))
                return ShieldPairCoreNameToMainCoreNameMap[shieldCoreName];
            else
                return "";
        }

        /// <summary>
        /// Only shield-family names resolve: the name is first mapped to its main core, and that
        /// main core indexes the library map. Twist, hybrid and unknown names return null. The
        /// indexer throws KeyNotFoundException if the main core was never added.
        /// </summary>
        public BsonDocument GetSpecialWire(string specialCoreName)
        {
            string mainCore = "";
            if (IsShieldFamily(specialCoreName))
                mainCore = GetShieldMainCoreName(specialCoreName);

            if (!string.IsNullOrEmpty(mainCore))
                return SpecialWireCoreNameToSpecialWireLibObjMap[mainCore];
            else
                return null;
        }

        #region Wire Name Judgements

        public bool IsShieldOrPercentCore(string coreName)
        {
            if (IsSharpCore(coreName) || IsPercentCore(coreName))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Widens IsShieldOrPercentCore by also counting hybrid roots.
        /// </summary>
        public bool IsSpecialCore(string coreName)
        {
            if (IsSharpCore(coreName) || IsPercentCore(coreName) || IsHybridRoot(coreName))
                return true;
            else
                return false;
        }

        public bool IsSharpCore(string coreName)
        {
            return ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(coreName);
        }

        public bool IsPercentCore(string coreName)
        {
            return PercentCoreNameToMainCoreNameMap.ContainsKey(coreName);
        }

        public bool IsShieldFamily(string coreName)
        {
            return ShieldPairCoreNameToMainCoreNameMap.ContainsKey(coreName);
        }

        /// <summary>
        /// Twist and twisted wires are not counted here, but hybrid members and PRET wires are.
        /// </summary>
        public bool IsMultiCable(string coreName)
        {
            if (IsShieldFamily(coreName) || IsHybridMember(coreName) || IsPretFamily(coreName))
                return true;
            else
                return false;

        }

        public bool IsTwistFamily(string coreName)
        {
            return TwistNameToTwistNameMap.ContainsKey(coreName);
        }

        public bool IsTwistedFamily(string coreName)
        {
            return TwistedNameToTwistedNameMap.ContainsKey(coreName);
        }

        public bool IsPretFamily(string coreName)
        {
            return PretNameToPretNameMap.ContainsKey(coreName);
        }

        public bool IsHybridMember(string coreName)
        {
            return WireNameToHybridIdMap.ContainsKey(coreName);
        }

        public bool IsHybridRoot(string coreName)
        {
            return HybridCableRootMap.ContainsKey(coreName);
        }

        /// <summary>
        /// True for a wire that has an HC value but whose name lacks HvChar.
        /// </summary>
        public bool IsOnlyHybridMember(string coreName)
        {
            if (!IsHybridMember(coreName))
                return false;

            if (IsHybridRoot(coreName))
                return false;

            return true;
        }

        /// <summary>
        /// Twisted and PRET wires are not excluded, so they count as general circuits.
        /// </summary>
        public bool IsGeneralCircuit(string coreName)
        {
            if (IsSpecialCore(coreName)
                || IsShieldFamily(coreName)
                || IsTwistFamily(coreName)
                || IsHybridRoot(coreName)
                || IsHybridMember(coreName))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion


        public bool TwistSpot { get; set; }

        public bool TwistTend { get; set; }

        /// <summary>
        /// Main core name to the BsonDocument that PartLibHelper builds from the group's wire
        /// records.
        /// </summary>
        public Dictionary<string, BsonDocument> SpecialWireCoreNameToSpecialWireLibObjMap { get; set; }

        /// <summary>
        /// Leaves the twisted, PRET, hybrid, pair-number and special-joint tables untouched.
        /// </summary>
        public void ClearAll()
        {
            Shields.Clear();
            ShieldMainCoreNameToSharpCoreNameMap.Clear();
            ShieldSharpCoreNameToMainCoreNameMap.Clear();
            MainCoreNameToPercentCoreNameMap.Clear();
            PercentCoreNameToMainCoreNameMap.Clear();
            ShieldPairCoreNameToMainCoreNameMap.Clear();
            SpecialWireCoreNameToSpecialWireLibObjMap.Clear();

            Twists.Clear();
            TwistPairCoreNameToMainCoreNameMap.Clear();

            SubWireNames.Clear();
        }
    }
}
