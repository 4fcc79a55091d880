// Written from its callers because no file of the tree held it: WhtBundle sets its entity Type
// from it. A bundle is the entity of an MFG segment (PathFind reads Entities[segment id] as
// WhtBundle), and the code tests segment entities and figures by the number -6999 (MFGHelper
// "entityPack.Type == -6999 //segment", EditCmdMgr.SegmentCategoryId, LinkDataViewer).
namespace CircuitDesignPackage.Foundation
{
    /// <summary>
    /// Entity type numbers of the MFG entities.
    /// </summary>
    public static class numIdxEntType
    {
        /// <summary>
        /// A harness bundle segment (WhtBundle).
        /// </summary>
        public const int TWHT = Setting.ObjectNames.A_Segment;
    }
}
