/*
 * Holds a library item's image files plus the ids of its images and symbols in three lists, each
 * created empty by default.
 */
using System.Collections.Generic;

using NetDataPkg;

namespace CircuitDesignPackage.Data
{
    public class ShapeInfo
    {
        #region
        public List<SzImageFile> ImageMap { get; set; }
        public List<string> ImageIds { get; set; }
        public List<string> SymbolIds { get; set; }
        #endregion

        public ShapeInfo()
        {
            ImageMap = new List<SzImageFile>();
            ImageIds = new List<string>();
            SymbolIds = new List<string>();
        } //< connstructor

        /// <summary>
        /// Creates fresh lists and fills them from si through ListUtil.Copy, so these list
        /// instances are separate from si's lists; si itself must not be null.
        /// </summary>
        public ShapeInfo(ShapeInfo si)
        {
            ImageMap = new List<SzImageFile>();
            Lemonade.ListUtil.Copy(si.ImageMap, ImageMap);

            ImageIds = new List<string>();
            Lemonade.ListUtil.Copy(si.ImageIds, ImageIds);

            SymbolIds = new List<string>();
            Lemonade.ListUtil.Copy(si.SymbolIds, SymbolIds);
        } //< initialize from other
    }
}
