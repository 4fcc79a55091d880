// Written from its caller (051 Create/SharedConnectorCreator.cs) because no file of the tree held
// it. The caller passes it as the share count ShareModelAction adds to the new connector's entity;
// the other creators of a shared pin owner add 1 (051 SharedDeviceCreator, SharedMulticoreCreator,
// 010 SharedConnectorCreator).
namespace CircuitDesignPresentor
{
    /// <summary>
    /// Share counts that ShareModelAction adds to an entity.
    /// </summary>
    public static class ShareAction
    {
        /// <summary>
        /// A new pin owner puts its entity into the shared parent once.
        /// </summary>
        public const int InputParent = 1;
    }
}
