/*
 * Holds the part and circuit lookup tables used by the BOM report. BomDBInfo keeps one static set
 * of part dictionaries, and all code in the process shares it. BomReferenceInfo carries a
 * per-instance set of lookup maps, which callers fill through its public setters. Only some of
 * those maps are allocated up front; the rest stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using Lemonade;

namespace WiringSystem.Presentor.Report.Data
{
    /// <summary>
    /// Every member is a static, writable field, so a change made anywhere is seen everywhere. Each
    /// dictionary starts empty, and SpotTape starts as a default-constructed Tape.
    /// </summary>
    public static class BomDBInfo
    {
        public static Tape SpotTape = new Tape();  public static List<Tape> TapesByUserSettings = new List<Tape>();
        public static Dictionary<string, ConnectorHousing> ConnDic = new Dictionary<string,ConnectorHousing>();
        public static Dictionary<string, string> ShrinkTubeDic = new Dictionary<string,string>();
        public static Dictionary<string, EtcPart> EtcPartDic = new Dictionary<string, EtcPart>();
        /// <summary>
        /// Parts from the part data are kept apart from the tapes in TapePartDicByUser, so one key
        /// can map to a different Tape in each table.
        /// </summary>
        public static Dictionary<string, Tape> TapePartDic = new Dictionary<string, Tape>();   
        public static Dictionary<string, Tape> TapePartDicByUser = new Dictionary<string, Tape>();   

        public static Dictionary<string, GeneralTerminal> TerminalPartDic = new Dictionary<string, GeneralTerminal>();   
        
        public static Dictionary<string, CavitySeal> SealPartDic = new Dictionary<string, CavitySeal>();
    }
    public class BomReferenceInfo
    {
        /// <summary>
        /// SpotTape and TapesFromUserSetting have no initializer here, so they stay null until
        /// assigned.
        /// </summary>
        public Tape SpotTape { get; set; }   public List<Tape> TapesFromUserSetting { get; set; }
        public Dictionary<string, ConnectorHousing> ConnDic { get; set; }   public Dictionary<string, ConnectorHousing> GroupConnDic { get; set; }  
        public Dictionary<string, Tube> TubeDicFromId { get; set; }   public Dictionary<string, Tube> TubeDic { get; set; }  public Dictionary<string, List<Tube>> TubeMap { get; set; }
        public Dictionary<string, string> ShrinkTubeDic { get; set; }
        public Dictionary<string, CavitySeal> CavitySealDic { get; set; }
        public Dictionary<string, string> TapeDic { get; set; }   public Dictionary<string, string> MaxTapeDic { get; set; }   public Dictionary<string, string> MinTapeDic { get; set; }
        public Dictionary<string, EtcPart> EtcPartDic { get; set; }   public Dictionary<string, List<Cavity>> CavityDic { get; set; }  public Dictionary<string, List<Cavity>> GroupCavityDic { get; set; } 

        public Dictionary<string, Tape> TapePartDic {get;set;}   public Dictionary<string, Tape> TapePartDicFromUser { get; set; }   
        
        public Dictionary<string, GeneralTerminal> TerminalPartDic {get;set;}
        
        public Dictionary<string, CavitySeal> SealPartDic {get;set;}

        public Dictionary<string,GeneralWire> GeneralwirePartDic { get; set; }
        public Dictionary<string,SpecialWire> SpecialwirePartDic { get; set; }

        public Dictionary<string, CircuitReference> CircuitMap { get; set; }
        public Dictionary<string, int> circuitPerCircuitPointsMap { get; set; }   public Dictionary<string, List<string>> parentHangOnAnnoMap { get; set; }
        public Dictionary<string, List<Pair<string, Type>>> perSlotParts { get; set; }

        public Dictionary<string, List<TwistFomula>> TwistFomulaDic { get; set; }
        
        /// <summary>
        /// Only five dictionaries are allocated here. The tape, tube map, cavity, seal, terminal,
        /// wire, circuit-point and twist tables stay null until set, and accessing their members
        /// before that throws NullReferenceException.
        /// </summary>
        public BomReferenceInfo ()
        {
            ConnDic = new Dictionary<string,ConnectorHousing>();
            GroupConnDic = new Dictionary<string, ConnectorHousing>();
            TubeDicFromId = new Dictionary<string, Tube>();
            TubeDic = new Dictionary<string,Tube>();
            CircuitMap = new Dictionary<string, CircuitReference>();
        }

        /// <summary>
        /// This assigns new empty instances instead of calling Clear, so anyone still holding the
        /// old ConnDic, GroupConnDic or CircuitMap keeps the old contents. TubeDicFromId, TubeDic
        /// and every other map keep their current contents.
        /// </summary>
        public void InitData()
        {
            ConnDic = new Dictionary<string, ConnectorHousing>();
            GroupConnDic = new Dictionary<string, ConnectorHousing>();
            CircuitMap = new Dictionary<string, CircuitReference>();
        }
    }
}
