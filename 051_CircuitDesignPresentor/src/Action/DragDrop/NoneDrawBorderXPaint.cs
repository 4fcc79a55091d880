/*
 * XPaint variant whose focus-rectangle override draws nothing, so focus rectangles painted through
 * it are suppressed.
 */
using DevExpress.Utils.Paint;
using System.Drawing;

namespace CircuitDesignPresentor.Action.DragDrop
{
    public class NoneDrawBorderXPaint : XPaint
    {  
        public NoneDrawBorderXPaint()
            :base()
        {
        }
        
        public override void DrawFocusRectangle(Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
        }
    }
}
