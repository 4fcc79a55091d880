/*
 * A DevExpress XPaint painter whose focus rectangle drawing does nothing, so controls painted
 * through it show no focus outline.
 */
using DevExpress.Utils.Paint;
using System;
using System.Drawing;

namespace CircuitDesignPresentor.Action.DragDrop
{
    public class NoneDrawBorderXPaint : XPaint
    {
        public NoneDrawBorderXPaint() : base()
        {

        }
        // no draw focus line
        public override void DrawFocusRectangle(Graphics g, Rectangle r, Color foreColor, Color backColor)
        {

        }
    }
}
