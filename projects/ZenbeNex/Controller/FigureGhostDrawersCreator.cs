// Written from its callers (SelectionController; the map of FigureCategoryToGhostGripDrawerMapCreator
// and the jack drawers that CircuitDesignPresentor and ProjectSystem append) because no file of the
// tree held it.
using System;
using System.Collections.Generic;
using Lemonade;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Creates the ghost grip drawers of SelectionController.GhostGripDrawers: one drawer for each
    /// FigureCategory value, in the enum's value order, so that the index
    /// FigureCategoryToGhostGripDrawerMapCreator gives a category is the index of its drawer here.
    /// Applications append their own drawers after these and map their categories to them.
    /// </summary>
    public class FigureGhostDrawersCreator : ICreator<IList<GhostGripDrawer>>
    {
        public IList<GhostGripDrawer> Create()
        {
            var result = new List<GhostGripDrawer>();
            foreach (FigureCategory category in Enum.GetValues(typeof(FigureCategory)))
            {
                result.Add(CreateDrawer(category));
            }
            return result;
        }

        private static GhostGripDrawer CreateDrawer(FigureCategory category)
        {
            switch (category)
            {
                case FigureCategory.LineSegment:
                case FigureCategory.RichLineSegment:
                    return new LineSegmentGripGhostDrawer();

                case FigureCategory.Rectangle:
                case FigureCategory.FillRectangle:
                case FigureCategory.Image:
                case FigureCategory.Group:
                case FigureCategory.Table:
                    // The rectangle drawer falls back to the fit box for figures that are not IRect.
                    return new RectGhostGripDrawer();

                case FigureCategory.Circle:
                case FigureCategory.FillCircle:
                case FigureCategory.PixelCircle:
                    return new CircleGhostGripDrawer();

                case FigureCategory.Ellipse:
                case FigureCategory.FillEllipse:
                    return new EllipseGhostGripDrawer();

                case FigureCategory.Polyline:
                case FigureCategory.FillPolyline:
                case FigureCategory.RichPolyline:
                case FigureCategory.PolylineEdit:
                case FigureCategory.BezierSpline:
                    return new PolyPointGhostGripDrawer();

                default:
                    // Points, arcs, paths, plain Béziers and texts have no size grips to show.
                    return new NullGhostGripDrawer();
            }
        }
    }
}
