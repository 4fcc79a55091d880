/*
 * Holds a project's serializable record: the ids of the project-level managers, the set of design
 * ids, wire naming codes, and lists of builds, linked projects and templates. The constructor
 * generates a fresh id for each manager and allocates each collection, so a new record starts with
 * no null collections. Design ids sit in a dictionary that maps each id to itself and serves as a
 * set. The BuildListMap helpers keep that list free of null, empty and duplicate ids, provided
 * every change goes through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Setting;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class ProjectDB : CircuitDocument
    {
        public ProjectDB()
        {
            EntityMgrId = Generator.NewId();
            ShareConnMgrId = Generator.NewId();
            PinCountMgrId = Generator.NewId();
            ObjectCreationMgrId = Generator.NewId();
            OptionMgrId = Generator.NewId();
            HarnessCodeMgrId = Generator.NewId();
            FolderMgrId = Generator.NewId();

            ProjectSetMgrId = Generator.NewId();

            DesignIds = new Dictionary<String, String>();
            WireNamingCodes = new Dictionary<String, NamingCode>();
            BuildListMap = new List<String>();
            LinkedProjects = new List<String>();
            DrawingTemplates = new List<String>();
            OutputTemplates = new List<String>();

            InGarbage = false;
            PartNumberMgrId = Generator.NewId();
            WireListMgrId = Generator.NewId();
            ConnListMgrId = Generator.NewId();
            OptionListMgrId = Generator.NewId();
            SymbolDrawingMgrId = Generator.NewId();

            // RelationId is the only id that starts empty instead of receiving a generated id.
            RelationId = String.Empty;
        }

        //------------------------------------------------------
        [MessagePackMember(10)]
        public String ShareConnMgrId { get; set; }
        [MessagePackMember(11)]
        public String EntityMgrId { get; set; }
        [MessagePackMember(12)]
        public String PinCountMgrId { get; set; }
        [MessagePackMember(13)]
        public String OptionMgrId { get; set; }
        [MessagePackMember(14)]
        public String HarnessCodeMgrId { get; set; }
        [MessagePackMember(15)]
        public String FolderMgrId { get; set; }
        [MessagePackMember(16)]
        public String ObjectCreationMgrId { get; set; }

        /// <summary>
        /// 紀錄此版本中的所有Design的編號。
        /// </summary>
        [MessagePackMember(18)]
        public Dictionary<String, String> DesignIds { get; set; }

        /// <summary>
        /// 紀錄線材NamingCode資訊。
        /// </summary>
        [MessagePackMember(19)]
        public Dictionary<String, NamingCode> WireNamingCodes { get; set; }


        /// <summary>
        /// BuildListIds below reads and writes this same list, so a change made through either name
        /// shows in the other. Only BuildListMap carries key 20.
        /// </summary>
        [MessagePackMember(20)] //紀錄已建立的Build資料表(出貨單)
        public List<String> BuildListMap { get; set; }
        // the 052 copy names this list (MessagePackMember 20) BuildListIds, and its callers use that name
        public List<String> BuildListIds { get => BuildListMap; set => BuildListMap = value; }
        [MessagePackMember(21)] //紀錄連結的Project資料表
        public List<String> LinkedProjects { get; set; }

        [MessagePackMember(22)] //紀錄此Project有使用那些圖框與Footer(TrunkList)
        public List<String> DrawingTemplates { get; set; }
        [MessagePackMember(23)] //紀錄此Project有使用那些彙總表(TrunkList)
        public List<String> OutputTemplates { get; set; }

        /// <summary>
        /// 紀錄此Project是否被刪除
        /// </summary>
        [MessagePackMember(24)]
        public Boolean InGarbage { get; set; }

        //---------Remote-------------
        [MessagePackMember(17)]
        public String ProjectSetMgrId { get; set; }
        [MessagePackMember(25)]
        public String PartNumberMgrId { get; set; }
        [MessagePackMember(26)]
        public String WireListMgrId { get; set; }
        [MessagePackMember(27)]
        public String ConnListMgrId { get; set; }
        [MessagePackMember(28)]
        public String OptionListMgrId { get; set; }
        [MessagePackMember(29)]
        public String SymbolDrawingMgrId { get; set; }

        [MessagePackMember(30)]
        public String RelationId { get; set; }

        /// <summary>
        /// Returns true only when the id was present and removed; a null or empty id returns false.
        /// </summary>
        public Boolean RemoveDesign(String designId)
        {
            if (String.IsNullOrEmpty(designId)) return false;
            if (DesignIds.ContainsKey(designId))
            {
                DesignIds.Remove(designId);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stores the id as both key and value so the dictionary works as a set; adding the same id
        /// again returns false.
        /// </summary>
        public Boolean AddDesign(String designId)
        {
            if (String.IsNullOrEmpty(designId)) return false;
            if (DesignIds.ContainsKey(designId))
            {
                return false;
            }
            DesignIds.Add(designId, designId);
            return true;
        }

        /// <summary>
        /// Returns null instead of throwing when idx is negative or IsValidIndex rejects it.
        /// </summary>
        public String FindIdInBuildListMap(Int32 idx)
        {
            if (idx < 0) return null;
            if (!BuildListMap.IsValidIndex(idx)) return null;
            return this.BuildListMap[idx];
        }
        public void RemoveBuildListMap(Int32 idx)
        {
            if (idx < 0) return;
            if (!BuildListMap.IsValidIndex(idx)) return;
            this.BuildListMap.RemoveAt(idx);
        }
        /// <summary>
        /// List.Remove drops only the first match. AddBuildListMap keeps duplicates out, so at most
        /// one match is expected.
        /// </summary>
        public void RemoveBuildListMap(String buildId)
        {
            if (String.IsNullOrEmpty(buildId)) return;
            if (!BuildListMap.Contains(buildId)) return;
            this.BuildListMap.Remove(buildId);
        }
        /// <summary>
        /// Ignores null, empty and already listed ids, so adding the same build twice leaves a
        /// single entry.
        /// </summary>
        public void AddBuildListMap(String buildId)
        {
            if (String.IsNullOrEmpty(buildId)) return;
            if (BuildListMap.Contains(buildId)) return;
            this.BuildListMap.Add(buildId);
        }
    }
}
