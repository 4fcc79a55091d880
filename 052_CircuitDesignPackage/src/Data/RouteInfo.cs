using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    ///  2018-09-28-S : 피그테일 inspection 개선
    ///  1. 와이어 배선 라우팅 조정일 때 배선 이동되는 코드 처리; 중요 개발 사항
    ///   
    ///  2018-08-09-S : 유틸리티 및 팝업, 캐비닛 프로그래밍
    ///  1. 오토커넥팅 로직 개선
    ///   
    ///  2018-08-22-S : 유틸리티 및 팝업, 캐비넷 PBS 프로그래밍
    ///  1. 오토루팅시 중간 경유점 설정
    /// </summary>
    public class RouteInfo
    {
        /// <summary>
        /// Starts with an empty path, an empty text pivot, and a mid segment running from point 0
        /// to point 1 of ResultPath.
        /// </summary>
        public RouteInfo()
        {
            WireSchmID = "";
            ResultPath = new List<PointD>();
            TxtPivot = PointD.Empty;
            StrMidSegmentPointIdx = 0;
            EndMidSegmentPointIdx = 1;
        }

        /// <summary>
        /// wire schm id
        /// </summary>
        public string WireSchmID { get; set; }

        /// <summary>
        /// info of source port
        /// </summary>
        public PortInfo Src { get; set; }

        /// <summary>
        /// info of destination port
        /// </summary>
        public PortInfo Dst { get; set; }

        /// <summary>
        /// result point
        /// </summary>
        public List<PointD> ResultPath { get; set; }

        /// <summary>
        /// annotation point
        /// </summary>
        public PointD TxtPivot { get; set; }

        /// <summary>
        /// Index in ResultPath where the mid segment starts.
        /// </summary>
        public int StrMidSegmentPointIdx { get; set; }

        /// <summary>
        /// Index in ResultPath where the mid segment ends; it starts at 1, one past
        /// StrMidSegmentPointIdx.
        /// </summary>
        public int EndMidSegmentPointIdx { get; set; }
    }
}
