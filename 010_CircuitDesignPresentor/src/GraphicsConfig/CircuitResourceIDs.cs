/*
 * String identifiers for circuit pen resources, one constant per pen, for code that refers to a
 * pen by key.
 */
namespace CircuitDesignPresentor.GraphicsConfig
{
    public static class CircuitResourceIDs
    {
        /// <summary>
        /// Each value is a distinct string, so no two pens share a key.
        /// </summary>
        public const string DefaltPen = "CircuitDefalutPenID";
        public const string DrawPen = "CircuitDrawPenID";
        public const string SelectPen = "CircuitSelectPenID";
        public const string GhostPen = "CircuitGhostPenID";
        public const string TextSelectPen = "CircuitTextSelectPenID";
        public const string TextGuidePen = "CircuitTextGuidePenID";
        public const string ErrorPen = "CircuitErrorPenID";
        public const string CollisionPen = "CircuitCollisionPenID";
        public const string BlockPen = "CircuitBlockPenID";
        public const string ArrowPen = "CircuitArrowPenID";
        public const string DashPen = "CircuitDashPenID";
    }
}
