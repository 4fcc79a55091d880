using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 스펙 와이어의 Child Core Type입니다.
    /// </summary>
    public class ChildCore
    {
        /// <summary>
        /// Id starts empty and the colour code list starts allocated, so codes can be added right
        /// away.
        /// </summary>
        public ChildCore()
        {
            Id = "";
            ColorCodes = new List<string>();
        }

        public string Id { get; set; }
        public List<string> ColorCodes { get; set; }
    }

    /// <summary>
    /// 스펙 와이어의 Type입니다.
    /// </summary>
    public class SpecialWire : Part
    {
        /// <summary>
        /// 스텍 와이어의 Type입니다.
        /// </summary>
        public SpecialWire()
        {
            // The parameterless constructor gives every field a value. NumberOfWires and
            // C_Abbrevation keep their type defaults.
            NumberOfCores = 0;
            SumOfColorCode = 0;
            ParentSpecialWireId = "";
            SubType = "";
            Abbrevation = "";
            ShieldDiameter = 0;
            ShieldCrossSectionArea = 0;
            ChildCores = new List<ChildCore>();
        }

        /// <summary>
        /// 스텍 와이어의 Type입니다.
        /// </summary>
        public SpecialWire(
            string mc, 
            string mfId, 
            double sd, 
            double scsa, 
            string abb, 
            double weight,
            List<ChildCore> ccs)
        {
            // This constructor sets only the listed members. ParentSpecialWireId, SubType and
            // C_Abbrevation stay null, and the counts stay zero. The passed list is stored as is,
            // so the caller and the wire share it.
            MaterialCode = mc;
            ManufacturerInfoId = mfId;
            ShieldDiameter = sd;
            ShieldCrossSectionArea = scsa;
            Abbrevation = abb;
            Weight = weight;
            ChildCores = ccs;
        }

        /// <summary>
        /// 코어의 개수를 구합니다.
        /// </summary>
        public int NumberOfCores { get; set; }
        /// <summary>
        /// 컬러코드의 총합를 구합니다.
        /// </summary>
        public int SumOfColorCode { get; set; }
        /// <summary>
        /// SpecialWire Type, Parent의 PartId를 구합니다.
        /// </summary>
        public string ParentSpecialWireId { get; set; }
        /// <summary>
        /// SpecialWire Type의 Category를 구합니다.
        /// </summary>
        public string SubType { get; set; }
        /// <summary>
        /// SpecialWire Type의 XLS 문자열을 구합니다.
        /// </summary>
        public string Abbrevation { get; set; }
        /// <summary>
        /// SpecialWire의 C_Abbrevation를 구합니다.
        /// </summary>
        public string C_Abbrevation { get; set; }
        /// <summary>
        /// SpecialWire Type의 실드 Diameter를 구합니다.
        /// </summary>
        public double ShieldDiameter { get; set; }
        /// <summary>
        /// SpecialWire Type의 ShieldCrossSectionArea를 구합니다.
        /// </summary>
        public double ShieldCrossSectionArea { get; set; }
        /// <summary>
        /// SpecialWire Type에 포함되는 와이어의 수
        /// </summary>
        public int NumberOfWires { get; set; }
        /// <summary>
        /// Child Core리스트
        /// </summary>
        public List<ChildCore> ChildCores { get; set; }
    }

    /// <summary>
    /// 스펙 와이어 타입들.
    /// </summary>
    public class SpecialWireTypes
    {
        /// <summary>
        /// 꼬인선을 구하는 문자열입니다.
        /// </summary>
        public const string TWIST = "TWIST";
        /// <summary>
        /// 쉴드선을 구하는 문자열입니다.
        /// </summary>
        public const string SHIELD = "SHIELD";
        /// <summary>
        /// 알루미늄 쉴드선을 구하는 문자열입니다.
        /// </summary>
        public const string SHIELD_ALS = "SHIELD_ALS";
        /// <summary>
        /// 하이브리드선을 구하는 문자열 입니다.
        /// </summary>
        public const string HYBRID = "HYBRID";
        /// <summary>
        /// 이더넷선을 구하는 문자열입니다.
        /// </summary>
        public const string ETHERNET = "ETHERNET";
    }
}
