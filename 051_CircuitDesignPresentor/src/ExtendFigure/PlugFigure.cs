/*
 * Represents a plug as a group of figures handled by CustomHitFigure. Its hit test ignores the
 * brush and only outlines the group's FitBox through DrawUtil.DrawInflateBox with an inflate
 * amount of -1.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using MsgPack;
using MsgPack.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.ExtendFigure
{
    public class PlugFigure : ZenbeNex.CustomHitFigure
    {
        public PlugFigure() : base()
        {
        }

        public PlugFigure(IEnumerable<ZenbeNex.IFigure> figures) : base(figures)
        {
        }

        public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            DrawUtil.DrawInflateBox(gfx, pen, vh, FitBox, -1f);
        }
    }
}
