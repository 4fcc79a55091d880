// Written from its caller (051 Controller/PinController.cs) because no file of the tree held it.
// The caller numbers the pin positions of its map from 1 ("starts at 1", as its comments say) and
// marks the hit position with a cross 1.5 times the pin's size.
namespace CircuitDesignPresentor
{
    /// <summary>
    /// Fixed values of the pin placement rules.
    /// </summary>
    public static class PublicConstraints
    {
        /// <summary>
        /// Number of the first pin position.
        /// </summary>
        public const int PinPositionStartCount = 1;
        /// <summary>
        /// Size of the hit pin position marker against the pin's radius.
        /// </summary>
        public const double PinCollisionPointRadian = 1.5;
    }
}
