/*
 * Applies a resize of the given size category, using a logical move position.
 */
namespace ZenbeNex.Controller
{
	public interface ISizeStrategy
	{
		void DoControl(int sizeCategory, double movePosX, double movePosY);
	}
}
