using System.Collections.Generic;
using Lemonade;
using NetDataPkg;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    ///  2018-10-02-S : 신규 / 개별부품 추가 기능 개발
    ///  1. 전체 신규 및 개별 부품 추가 기능 개발; 중요 개발 사항
    /// </summary>
    public class ShapeInfo
    {
        /// <summary>
        /// Image files with their image and symbol ids for a part's shape; all three lists start
        /// empty, never null.
        /// </summary>
        public ShapeInfo()
        {
            ImageMap = new List<SzImageFile>();
            ImageIds = new List<string>();
            SymbolIds = new List<string>();
        }

        /// <summary>
        /// Copy constructor: gives each list a new instance so the copy's lists can change without
        /// touching si's lists. si must not be null.
        /// </summary>
        public ShapeInfo(ShapeInfo si)
        {
            ImageMap = new List<SzImageFile>();
            ListUtil.Copy(si.ImageMap, this.ImageMap);
            ImageIds = new List<string>();
            ListUtil.Copy(si.ImageIds, this.ImageIds);
            SymbolIds = new List<string>();
            ListUtil.Copy(si.SymbolIds, this.SymbolIds);
        }

        public List<SzImageFile> ImageMap { get; set; }
        public List<string> ImageIds { get; set; }
        public List<string> SymbolIds { get; set; }
    }
}
