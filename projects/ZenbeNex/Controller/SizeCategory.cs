// Written from its callers (PolylineFigureController.SetSizeCategory) because no file of the tree
// held it.
namespace ZenbeNex.Controller
{
    /// <summary>
    /// Values for IFigureController.SizeCatagory that are not a grip's tag index. A negative value
    /// means no size handle is grabbed (BaseFigureController starts at -1); any value from 0 up
    /// means the figure's geometry is being controlled.
    /// </summary>
    public static class SizeCategory
    {
        /// <summary>A grip of the figure is being dragged; the grip itself is tracked by the controller.</summary>
        public const int SizeControl = 0;
    }
}
