using System.Drawing;
using ZenbeNex.View;
// using ZenbeNex.Exceptions; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 未設定防止用のダミークラス
    /// </summary>
    public class NullGhostGripDrawer : GhostGripDrawer
    {
        /// <summary>
        /// Draws nothing and always reports no grip hit, so callers can hold this instead of null.
        /// </summary>
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
        }
    }
}
