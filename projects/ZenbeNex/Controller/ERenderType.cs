// Written from its callers (SelectControllerMouseDownAction, SelectControllerMouseUpAction) because
// no file of the tree held it.
namespace ZenbeNex.Controller
{
    /// <summary>
    /// What the selection service's RenderFlagDirty asks the view to redraw once the mouse is
    /// released. The values are stored in that int flag; SelectionController resets it to 0 (E_NONE).
    /// </summary>
    public enum ERenderType
    {
        /// <summary>Nothing to redraw.</summary>
        E_NONE = 0,

        /// <summary>The figures' line style changed: RenderAll(true) recomputes the visible figures.</summary>
        E_LINEAR = 1,

        /// <summary>Only the dynamic layer (grips, anchors) changed: RenderAll(false).</summary>
        E_DYNAMIC = 2,
    }
}
