/*
 * A grip point keeps a double center that can be set per axis or through a ref PointD. It paints
 * itself through a view handler and answers whether a pixel position hits it, using that same
 * handler. TagIndex carries an integer tag.
 */
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public interface IGripPoint
    {
        void Draw(Graphics graphics, IViewHandler viewHandler);

        double CenterPointX
        {
            get;
            set;
        }

        double CenterPointY
        {
            get;
            set;
        }

        void SetCenterPoint(ref PointD point);

        bool Contains(IViewHandler viewHandler, int pixelX, int pixelY);

        int TagIndex
        {
            get;
            set;
        }
    }
}
