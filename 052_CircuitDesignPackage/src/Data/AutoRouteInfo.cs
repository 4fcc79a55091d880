using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    ///  2018-09-28-S : 피그테일 inspection 개선
    ///  1. 와이어 배선 라우팅 조정일 때 배선 이동되는 코드 처리; 중요 개발 사항
    /// </summary>
    public class AutoRouteInfo
    {
        /// <summary>
        /// Auto-routing results keyed by a string; Paths starts empty, never null.
        /// </summary>
        public AutoRouteInfo()
        {
            Paths = new Dictionary<string, RouteInfo>();
        }

        public Dictionary<string, RouteInfo> Paths { get; set; }
    }
}
