/*
 * A grip handle with a logical center point and a TagIndex. It draws itself and tests whether a
 * pixel position falls on it, using an IViewHandler for both.
 */
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface IGripPoint
    {
        void Draw(Graphics graphics, IViewHandler viewHandler);

		double CenterPointX { get; set; }

		double CenterPointY { get; set; }

		/// <summary>
		/// Takes the point by reference, which avoids copying the value.
		/// </summary>
		void SetCenterPoint(ref PointD point);

		bool Contains(IViewHandler viewHandler, int pixelX, int pixelY);

		int TagIndex { get; set; }
    }
}
