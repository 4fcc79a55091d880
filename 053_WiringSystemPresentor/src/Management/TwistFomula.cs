using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class TwistFomula : Entity
    {
        /// <summary>
        /// Every field starts empty or zero. minValue and maxValue are both 0, so the hold-length
        /// range is empty until it is set.
        /// </summary>
        public TwistFomula()
        {
            NumberOfCores = 0;
            MaterialCode = "";
            CrossSectionArea = 0;
            HoldLength = 0;

            minValue = 0;
            maxValue = 0;

            // The formulas are stored as text, so they must be parsed or evaluated wherever they
            // are used.
            fomula_Length = "";
            fomula_Dri = "";
            fomula_Ten = "";
            date = "";
        }
        /// <summary>
        /// 꼬임수(가닥수)
        /// </summary>
        public int NumberOfCores { get; set; }

        /// <summary>
        /// 재료기호
        /// </summary>
        public string MaterialCode { get; set; }

        /// <summary>
        /// 단면적
        /// </summary>
        public double CrossSectionArea { get; set; }

        /// <summary>
        /// 꼬임 시 고정길이
        /// </summary>
        public int HoldLength { get; set; }

        /// <summary>
        /// 꼬임 시 고정길이 범위
        /// </summary>
        public int minValue { get; set; }
        public int maxValue { get; set; }

        /// <summary>
        /// 전선길이 수식
        /// </summary>
        public string fomula_Length { get; set; }

        /// <summary>
        /// 드럼길이 수식
        /// </summary>
        public string fomula_Dri { get; set; }

        /// <summary>
        /// 인장력 수식
        /// </summary>
        public string fomula_Ten { get; set; }

        /// <summary>
        /// 설치일자
        /// </summary>
        public string date { get; set; }
    }
}
