using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoRepository;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 캐비티 데이터 타입입니다.
    /// </summary>
    public class Cavity : IEntity
    {
        /// <summary>
        /// 캐비티 데이터 타입. 기본 생성자
        /// </summary>
        public Cavity()
        {
            // Every list and map starts empty and is never null, so Copy, Equal and the copy
            // constructor can read them directly.
            Id = ObjectId.GenerateNewId().ToString();
            ParentConnectorId = "";
            WaterproofTypeCode = "";
            WaterproofPartNumber = "";
            WaterproofInsertDepth = "";
            WaterproofInsertTool = "";
            WireAddLengthIn = 0;
            WireAddLengthOut = 0;

            AttachableTerminalIds = new List<string>();
            AttachableCavitySealIds = new List<string>();
            AttachableCavityPlugIds = new List<string>();

            //for HV
            AttachableHvTerminalPartIds = new List<string>();
            AttachableHvCrimpMaterialIds = new List<string>();
            AttachableHvJointPartIds = new List<string>();
            AttachableHvCavityPartIds = new List<string>();
            HvJointLength = string.Empty;
            AdjLength = string.Empty;
            CavityInfos = new List<CavityInfo>();
            // A range of (0, 0) means the allowable wire diameter has not been calculated yet.
            AllowableWireDiameter = new ValueRange(0, 0);
            // An index of -1 means no supplementary diameter has been chosen.
            SupplementaryDiameterIndex = -1;
            
            SupplementarySealDiaIdxMap = new Dictionary<string, int>();
            SupplementaryTerminalCSAIdxMap = new Dictionary<string, int>();
        }

        /// <summary>
        /// 캐비티 데이터 타입 복사
        /// </summary>
        public Cavity Copy()
        {
            // The new Cavity's constructor first allocates the lists and the range. The values are
            // then overwritten below.
            Cavity copy = new Cavity();

            // This copy keeps the same Id, unlike the copy constructor, which generates a new one.
            copy.Id = Id;
            copy.ParentConnectorId = ParentConnectorId;
            copy.WaterproofTypeCode = WaterproofTypeCode;
            copy.WaterproofPartNumber = WaterproofPartNumber;
            copy.WaterproofInsertDepth = WaterproofInsertDepth;
            copy.WaterproofInsertTool = WaterproofInsertTool;
            copy.WireAddLengthIn = WireAddLengthIn;
            copy.WireAddLengthOut = WireAddLengthOut;
            // The range values are copied into the copy's own ValueRange, so changing one cavity's
            // range leaves the other unchanged.
            copy.AllowableWireDiameter.Minimum = AllowableWireDiameter.Minimum;
            copy.AllowableWireDiameter.Maximum = AllowableWireDiameter.Maximum;

            var atrIds = new List<string>();
            foreach (var i in AttachableTerminalIds) { atrIds.Add((string)i.Clone()); }
            copy.AttachableTerminalIds = atrIds;

            var acsIds = new List<string>();
            foreach (var i in AttachableCavitySealIds) { acsIds.Add((string)i.Clone()); }
            copy.AttachableCavitySealIds = acsIds;

            var aclIds = new List<string>();
            foreach (var i in AttachableCavityPlugIds) { aclIds.Add((string)i.Clone()); }
            copy.AttachableCavityPlugIds = aclIds;

            var hvTerminalPartIds = new List<string>();
            foreach (var i in AttachableHvTerminalPartIds) { hvTerminalPartIds.Add((string)i.Clone()); }
            copy.AttachableHvTerminalPartIds = hvTerminalPartIds;

            var hvCrimpMaterialIds = new List<string>();
            foreach (var i in AttachableHvCrimpMaterialIds) { hvCrimpMaterialIds.Add((string)i.Clone()); }
            copy.AttachableHvCrimpMaterialIds = hvCrimpMaterialIds;

            var hvJointPartIds = new List<string>();
            foreach (var i in AttachableHvJointPartIds) { hvJointPartIds.Add((string)i.Clone()); }
            copy.AttachableHvJointPartIds = hvJointPartIds;

            var hvCavityPartIds = new List<string>();
            foreach (var i in AttachableHvCavityPartIds) { hvCavityPartIds.Add((string)i.Clone()); }
            copy.AttachableHvCavityPartIds = hvCavityPartIds;

            copy.HvJointLength = HvJointLength;
            copy.AdjLength = AdjLength;
            // The copy gets its own CavityInfos list holding the same elements as the source. The
            // Supplementary fields are not copied and keep the defaults from the constructor.
            copy.CavityInfos = new List<CavityInfo>(CavityInfos);

            return copy;
        }

        /// <summary>
        /// 캐비티 데이터 타입 복사용 생성자
        /// </summary>
        public Cavity(Cavity ca)
        {
            // The copy constructor always assigns a new Id, so the copy is a separate cavity
            // instance. Use Copy() to keep the same Id.
            Id = ObjectId.GenerateNewId().ToString();
            ParentConnectorId = ca.ParentConnectorId;
            WaterproofTypeCode = ca.WaterproofTypeCode;
            WaterproofPartNumber = ca.WaterproofPartNumber;
            WaterproofInsertDepth = ca.WaterproofInsertDepth;
            WaterproofInsertTool = ca.WaterproofInsertTool;
            WireAddLengthIn = ca.WireAddLengthIn;
            WireAddLengthOut = ca.WireAddLengthOut;

            // Each list is a new list holding the same strings, so adding or removing ids on the
            // copy does not affect the source.
            AttachableTerminalIds = new List<string>(ca.AttachableTerminalIds);
            AttachableCavitySealIds = new List<string>(ca.AttachableCavitySealIds);
            AttachableCavityPlugIds = new List<string>(ca.AttachableCavityPlugIds);

            // for HV
            AttachableHvTerminalPartIds = new List<string>(ca.AttachableHvTerminalPartIds);
            AttachableHvCrimpMaterialIds = new List<string>(ca.AttachableHvCrimpMaterialIds);
            AttachableHvJointPartIds = new List<string>(ca.AttachableHvJointPartIds);
            AttachableHvCavityPartIds = new List<string>(ca.AttachableHvCavityPartIds);
            HvJointLength = ca.HvJointLength;
            AdjLength = ca.AdjLength;

            // The list itself is new, but the CavityInfo elements in it are shared with the
            // source.
            CavityInfos = new List<CavityInfo>(ca.CavityInfos);
            AllowableWireDiameter = new ValueRange(ca.AllowableWireDiameter.Minimum, ca.AllowableWireDiameter.Maximum);
            // The supplementary index is reset to -1 rather than copied.
            SupplementaryDiameterIndex = -1;
            SupplementarySealDiaIdxMap = new Dictionary<string, int>();
            foreach (var item in ca.SupplementarySealDiaIdxMap) { SupplementarySealDiaIdxMap.Add(item.Key, item.Value); }
            SupplementarySealDiaIdxMap = new Dictionary<string, int>(ca.SupplementarySealDiaIdxMap);
            SupplementaryTerminalCSAIdxMap = new Dictionary<string, int>();
            foreach (var item in ca.SupplementaryTerminalCSAIdxMap) { SupplementaryTerminalCSAIdxMap.Add(item.Key, item.Value); }
            SupplementaryTerminalCSAIdxMap = new Dictionary<string, int>(ca.SupplementaryTerminalCSAIdxMap);
        }

        /// <summary>
        /// 캐비티 인스턴스 Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 캐비티 인스턴스의 부모 커넥터 Id
        /// </summary>
        public string ParentConnectorId { get; set; }
        /// <summary>
        /// Waterproof Code 코드.
        /// </summary>
        public string WaterproofTypeCode { get; set; }
        /// <summary>
        /// Waterproof 별 파트넘버.
        /// </summary>
        public string WaterproofPartNumber { get; set; }
        /// <summary>
        /// Waterproof 별 삽입 깊이.
        /// </summary>
        public string WaterproofInsertDepth { get; set; }
        /// <summary>
        /// Waterproof 별 삽입 툴.
        /// </summary>
        public string WaterproofInsertTool { get; set; }
        /// <summary>
        /// Start 연장 길이.
        /// </summary>
        public double WireAddLengthIn { get; set; }
        /// <summary>
        /// End 연장 길이.
        /// </summary>
        public double WireAddLengthOut { get; set; }
        /// <summary>
        /// 삽입 가능한 터미널 파트넘버의 리스트. Connector XML 파일 장착 필요.
        /// </summary>
        public List<string> AttachableTerminalIds { get; set; }
        /// <summary>
        /// 삽입 가능한 실 파트넘버의 리스트.
        /// </summary>
        public List<string> AttachableCavitySealIds { get; set; }
        /// <summary>
        /// 삽입 가능한 플러그 파트넘버의 리스트.
        /// </summary>
        public List<string> AttachableCavityPlugIds { get; set; }
        //for HV terminal
        /// <summary>
        /// AttachableHvTerminalPartIds
        /// </summary>
        public List<string> AttachableHvTerminalPartIds { get; set; }
        /// <summary>
        /// AttachableHvCrimpMaterialIds
        /// </summary>
        public List<string> AttachableHvCrimpMaterialIds { get; set; }
        /// <summary>
        /// AttachableHvJointPartIds
        /// </summary>
        public List<string> AttachableHvJointPartIds { get; set; }
        /// <summary>
        /// AttachableHvCavityPartIds
        /// </summary>
        public List<string> AttachableHvCavityPartIds { get; set; }
        /// <summary>
        /// HvJointLength
        /// </summary>
        public string HvJointLength { get; set; }
        /// <summary>
        /// AdjLength
        /// </summary>
        public string AdjLength { get; set; }       
        /// <summary>
        /// 캐비티가 갖는 정보의 리스트. XML 파일 장착 불필요.
        /// </summary>
        public List<CavityInfo> CavityInfos { get; set; }
        /// <summary>
        /// 터미널로 계산하여 결정된 추가가능한 wire 지경 정보
        /// </summary>
        public ValueRange AllowableWireDiameter { get; set; }
        /// <summary>
        /// 실/터미널에 의해 추가된 지경 인덱스값. ST 모드용.
        /// </summary>
        public int SupplementaryDiameterIndex { get; set; }
        /// <summary>
        /// 실에 의해 추가가능지경 정보 &lt;파트넘버:인덱스, 얼라이언스:인덱스&gt;
        /// </summary>
        public Dictionary<string, int> SupplementarySealDiaIdxMap { get; set; }
        /// <summary>
        /// 터미널 단면적 상태에 따른 추가가능지경 정보
        /// </summary>
        public Dictionary<string, int> SupplementaryTerminalCSAIdxMap { get; set; }

        #region New Copy Of Cavity

        /// <summary>
        /// 복사용 생성자
        /// </summary>
        /// <returns></returns>
        public Cavity Copy2()
        {
            // Copy2 creates a new Id, which differs from Copy().
            return new Cavity(this);
        }

        /// <summary>
        /// 캐비티 데이터 타입 비교. MCH에서 가닥 생성 후 캐비티 비교시 
        /// 이전 코드의 경우, 원 데이터에 있었던 캐비티인스턴스 Id까지 비교하였으나, Id는 배제함
        /// 캐비티의 Id는 XML등을 같이 사용하므로 배제하도록 함.
        /// </summary>
        public bool Equal(Cavity cavity)
        {
            // 터미널과 터미널 가압 파츠 등을 같이 사용하는 케이스 존재하므로 Id는 배제하도록 함.
            if (AttachableHvTerminalPartIds.Count != cavity.AttachableHvTerminalPartIds.Count) { return false; }
            else { foreach (var id in AttachableHvTerminalPartIds) { if (!cavity.AttachableHvTerminalPartIds.Contains(id)) { return false; } } }
            // The order of the ids does not matter. Each list must have the same count, and every
            // id in this cavity's list must appear in the other cavity's list.
            if (AttachableHvCrimpMaterialIds.Count != cavity.AttachableHvCrimpMaterialIds.Count) { return false; }
            else { foreach (var id in AttachableHvCrimpMaterialIds) { if (!cavity.AttachableHvCrimpMaterialIds.Contains(id)) { return false; } } }
            if (AttachableHvJointPartIds.Count != cavity.AttachableHvJointPartIds.Count) { return false; }
            else { foreach (var id in AttachableHvJointPartIds) { if (!cavity.AttachableHvJointPartIds.Contains(id)) { return false; } } }
            if (AttachableHvCavityPartIds.Count != cavity.AttachableHvCavityPartIds.Count) { return false; }
            else { foreach (var id in AttachableHvCavityPartIds) { if (!cavity.AttachableHvCavityPartIds.Contains(id)) { return false; } } }

            // Lengths are compared as exact strings, so "1.0" and "1" count as different.
            if (HvJointLength != cavity.HvJointLength) { return false; }
            if (AdjLength != cavity.AdjLength) { return false; }

            // Only the HV lists and the two lengths take part in the comparison. Id, terminal,
            // seal, plug and waterproof data are not compared.
            return true;
        }
        #endregion
    }
}
