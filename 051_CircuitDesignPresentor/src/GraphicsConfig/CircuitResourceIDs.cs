/*
 * String keys naming the circuit pens: default, draw, select, ghost, text select, text guide,
 * error, collision, block, arrow and dash. These are constants, so their values are compiled into
 * referencing code.
 */
namespace CircuitDesignPresentor.GraphicsConfig
{
    public static class CircuitResourceIDs
    {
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
