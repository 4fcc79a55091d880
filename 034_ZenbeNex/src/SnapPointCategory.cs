/*
 * Kinds of snap point that can be switched on for snapping, numbered 0 to 7.
 */
namespace ZenbeNex
{
    public enum SnapPointCategory
	{
		End=0,
		Middle=1,
		Center=2,
		Quad=3,
		Near=4,
		Intersect=5,
		Parallel=6,
		Perpendicular=7
	}
}
