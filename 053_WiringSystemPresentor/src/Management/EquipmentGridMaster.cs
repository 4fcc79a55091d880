/*
 * Holds data shapes for equipment and man-hour work. EquipmentGridMaster is a flat row of
 * equipment fields, all of them strings. ManHourDataPool is a stored record that ties a user and a
 * work date to two part-list sets, one for crimping and one for assembly. CrimpPartListSet and
 * AssyPartListSet share the same header fields, and the crimp set adds four integer counters and a
 * flag. Every constructor here fills all of its fields, so a new object has no null strings or
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using WiringSystem.Model;
using MongoRepository;


namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// Price and Size are strings here, so any number or size shown in the grid is already
    /// formatted text; the constructor copies its six arguments in order with no checks.
    /// </summary>
    public class EquipmentGridMaster
    {
        public string ID { get; set; }
        public string Category { get; set; }
        public string ProcName { get; set; }
        public string EquipName { get; set; }
        public string Price { get; set; }
        public string Size { get; set; }

        public EquipmentGridMaster(string sID, string sCategory, string sProcName, string sEquipName,
                                   string sPrice, string sSize)
        {
            ID = sID;
            Category = sCategory;
            ProcName = sProcName;
            EquipName = sEquipName;
            Price = sPrice;
            Size = sSize;
        }
    }

    public class ManHourDataPool : Entity
    {
        /// <summary>
        /// Each new pool gets a fresh ObjectId string as Id and the local current time as WorkDate,
        /// so two pools built from the same user are still distinct records.
        /// </summary>
        public ManHourDataPool(Management.UserAuthMgr.UserMgr_M _user)
        {
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            User = _user;
            WorkDate = DateTime.Now;
            Description = "";
            PartListCrimp = new CrimpPartListSet();
            PartListAssy = new AssyPartListSet();
        }

        /// <summary>
        /// 사용자
        /// </summary>
        public Management.UserAuthMgr.UserMgr_M User { get; set; }

        /// <summary>
        /// 투입일
        /// </summary>
        public DateTime WorkDate { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 부품리스트
        /// </summary>
        public CrimpPartListSet PartListCrimp { get; set; }

        /// <summary>
        /// 부품리스트
        /// </summary>
        public AssyPartListSet PartListAssy { get; set; }
    }

    /// <summary>
    /// Starts with zero counts, empty strings, the flag off and an empty part list; unlike
    /// AssyPartListSet it also carries the inputSealAuto, crimpSeal, crimpDouble and crimpMStrip
    /// counters and sRail.
    /// </summary>
    public class CrimpPartListSet
    {
        public CrimpPartListSet()
        {
            Subsidiary = "";
            PlantName = "";
            UserLevel = "";
            OfficeDay = 0.0;
            OfficeHour = 0.0;
            ChangeTime = 0.0;
            LotCount = 0.0;
            inputSealAuto = 0;
            crimpSeal = 0;
            crimpDouble = 0;
            crimpMStrip = 0;
            sRail = false;
            partList = new List<ManHourPartList>();
        }
        public string Subsidiary { get; set; }
        public string PlantName { get; set; }
        public string UserLevel { get; set; }
        public double OfficeDay { get; set; }
        public double OfficeHour { get; set; }
        public double ChangeTime { get; set; }
        public double LotCount { get; set; }
        public int inputSealAuto { get; set; }
        public int crimpSeal { get; set; }
        public int crimpDouble { get; set; }
        public int crimpMStrip { get; set; }
        public bool sRail { get; set; }
        public IList<ManHourPartList> partList { get; set; }
    }
    /// <summary>
    /// Same header fields and defaults as CrimpPartListSet, without its crimp counters and flag.
    /// </summary>
    public class AssyPartListSet
    {
        public AssyPartListSet()
        {
            Subsidiary = "";
            PlantName = "";
            UserLevel = "";
            OfficeDay = 0.0;
            OfficeHour = 0.0;
            ChangeTime = 0.0;
            LotCount = 0.0;
            partList = new List<ManHourPartList>();
        }
        public string Subsidiary { get; set; }
        public string PlantName { get; set; }
        public string UserLevel {get;set;}
		public double OfficeDay { get; set; }
		public double OfficeHour { get; set; }
		public double ChangeTime { get; set; }
		public double LotCount { get; set; }
        public IList<ManHourPartList> partList { get; set; }
    }
}
