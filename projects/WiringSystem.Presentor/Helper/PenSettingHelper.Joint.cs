// Written from its caller because no file of the tree held it: AddGeneralJointTool (053
// WiringSystem/Harness/Commands/AddGeneralJointTool.cs) draws the rotated joint symbol with
// HilightPen_143255123Width5. Like the other pens of PenSettingHelper its name reads the colour,
// here RGB 143, 255, 123, and the width, 5; the caps are round as in its siblings.
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.View;

namespace WiringSystem.Presentor.Helper
{
    public static partial class PenSettingHelper
    {
        public static Pen HilightPen_143255123Width5()
        {
            Pen pen = GraphicsFactory.GetPen("HilightPen_143255123Width5");
            pen.Color = Color.FromArgb(255, 143, 255, 123);
            pen.Width = 5.0F;
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            return pen;
        }
    }
}
