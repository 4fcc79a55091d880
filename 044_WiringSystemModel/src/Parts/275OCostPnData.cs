using System;
using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// OCost Data Type, PartNumber 데이터 전체 값
    /// </summary>
    public class OCostPnData
    {
        /// <summary>
        /// PartNumber을 구합니다.
        /// </summary>
        public string partnumber { get; set; }
        /// <summary>
        /// Wires Table의 문자열
        /// </summary>
        public string table_wire { get; set; }
        /// <summary>
        /// Assy Table의 문자열
        /// </summary>
        public string table_assy { get; set; }
        /// <summary>
        /// Item Table의 문자열
        /// </summary>
        public string table_item { get; set; }
        /// <summary>
        /// Wire_Region Table의 문자열
        /// </summary>
        public string table_region { get; set; }
        /// <summary>
        /// Wire_Rate Table의 문자열
        /// </summary>
        public string table_wireRate { get; set; }
        /// <summary>
        /// Assy_Rate Table의 문자열
        /// </summary>
        public string table_assyRate { get; set; }
        /// <summary>
        /// Box_BomLink Table의 문자열
        /// </summary>
        public string table_boxLink { get; set; }
        /// <summary>
        /// 프로젝트명
        /// </summary>
        public string project { get; set; }
        /// <summary>
        /// 모델이어
        /// </summary>
        public string modelYear { get; set; }
        /// <summary>
        /// 스텝
        /// </summary>
        public string step { get; set; }
        /// <summary>
        /// 아이템
        /// </summary>
        public string item { get; set; }
        /// <summary>
        /// 리비젼
        /// </summary>
        public string revision { get; set; }
        /// <summary>
        /// Ocost Type별 Designid와 Revid 묶음
        /// </summary>
        public OCostDbIds dbIds { get; set; }
        /// <summary>
        /// SubPartNumber
        /// </summary>
        public Dictionary<string, OCostDbIds> subPartnumbers { get; set; }
        /// <summary>
        /// WiringHargenssW14
        /// </summary>
        public List<Work14> w14 { get; set; }

        /// <summary>
        /// OCost DB Type Data
        /// </summary>
        public OCostPnData()
        {
            // Every string starts empty and every collection starts allocated, so a freshly built
            // record can be serialized or filled without null checks.
            partnumber = "";
            table_wire = "";
            table_assy = "";
            table_item = "";
            table_region = "";
            table_wireRate = "";
            table_assyRate = "";
            table_boxLink = "";
            project = "";
            modelYear = "";
            step = "";
            item = "";
            revision = "";
            dbIds = new OCostDbIds();
            // Keys are sub part numbers, and each maps to its own set of ids. Adding the same key
            // twice throws.
            subPartnumbers = new Dictionary<string, OCostDbIds>();
            w14 = new List<Work14>();
        }
    }

    /// <summary>
    /// OCostDBIds Data Type
    /// </summary>
    public class OCostDbIds
    {
        /// <summary>
        /// Revision 번호
        /// </summary>
        public string revisionId { get; set; }
        /// <summary>
        /// Design 번호
        /// </summary>
        public string designId { get; set; }
        /// <summary>
        /// Usage 번호
        /// </summary>
        public string usageId { get; set; }
        /// <summary>
        /// Sublist 번호
        /// </summary>
        public string sublistId { get; set; }
        /// <summary>
        /// Cst 번호
        /// </summary>
        public string cstId { get; set; }
        /// <summary>
        /// All id fields start as empty strings. An empty string means that id has not been
        /// resolved yet.
        /// </summary>
        public OCostDbIds()
        {
            revisionId = "";
            designId = "";
            usageId = "";
            sublistId = "";
            cstId = "";
        }
    }
}
