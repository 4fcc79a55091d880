using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    ///  2018-09-28-S : 피그테일 inspection 개선
    ///  1. 와이어 배선 라우팅 조정일 때 배선 이동되는 코드 처리; 중요 개발 사항
    ///   
    ///  2018-08-06-S : 유틸리티 및 팝업, 캐비닛 프로그래밍
    ///  1. 오토커넥팅 로직 개선
    ///   
    ///  2018-08-22-S : 유틸리티 및 팝업, 캐비넷 PBS 프로그래밍
    ///  1. 오토루팅시 중간 경유점 설정
    /// </summary>
    public class PortInfo
    {
        /// <summary>
        /// port schm instance
        /// </summary>
        public SchmConn Self { get; set; }

        /// <summary>
        /// parent schm instance of port
        /// </summary>
        public SchmConn Parent { get; set; }

        /// <summary>
        /// physical location
        /// </summary>
        public PointD Location { get; set; }

        /// <summary>
        /// side of the parent symbol the port faces
        /// </summary>
        public Direction Side { get; set; }

        /// <summary>
        /// rectangle outline of parent symbol of port
        /// </summary>
        public IRectangle2D ParentBoundary { get; set; }

        /// <summary>
        /// Every member starts unset. Location and Side take their type defaults, and the reference
        /// members stay null until assigned.
        /// </summary>
        public PortInfo() { }
    }
}
