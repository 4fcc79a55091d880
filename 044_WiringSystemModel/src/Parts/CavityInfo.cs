using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
    public class CavityInfo
    {
        public CavityInfo()
        {
            // Number is zero-based.
            Number = 0;
            Name = "";
            테스트 = "";
        }

        /// <summary>
        /// 부자재 규격 캐비티정보의 순번 (0부터 시작)
        /// </summary>
        public int Number { get; set; }

        public string Name { get; set; }

        public string 테스트 { get; set; }
    }
}
