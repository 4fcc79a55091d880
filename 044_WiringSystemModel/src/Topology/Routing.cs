using System.Collections.Generic;

namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 회로 라우팅 정보
    /// </summary>
    public class Routing : BaseItem
    {
        /// <summary>
        /// RoutedSegments holds segment ids.
        /// </summary>
        public Routing()
        {
            Circuit = "";
            RoutedSegments = new List<string>();
            Category = (int)ItemCategory.Routing;
        }

        /// <summary>
        /// 회로 식별자
        /// </summary>
        public string Circuit { get; set; }

        /// <summary>
        /// 회로가 통과하는 세그먼트 식별자 리스트
        /// </summary>
        public IList<string> RoutedSegments { get; set; }
    }
}
