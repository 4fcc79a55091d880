/*
 * Encodes bind positions so that each combined member equals its left value plus its right value.
 */
namespace WiringSystem.Presentor.Bom
{
    public enum BindPosition
    {
        None = 0,
        LeftFront = 2,
        LeftRear = 4,
        LeftMiddle = 6,
        RightFront = 8,
        RightRear = 16,
        RightMiddle = 24,
        /// <summary>
        /// Left values (2, 4, 6) stay below 8 and right values are multiples of 8, so each sum is
        /// unique; for example 10 = 2 + 8.
        /// </summary>
        LeftFrontRightFront = 10,
        LeftRearRightFront = 12,
        LeftFrontRightRear = 18,
        LeftRearRightRear = 20,
        LeftMiddleRightFront = 14,
        LeftMiddleRightRear = 22,
        LeftFrontRightMiddle = 26,
        LeftRearRightMiddle = 28,
        LeftMiddleRightMiddle = 30
    }
}
