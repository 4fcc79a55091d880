/*
 * Contract for the drawing surface. It covers full and dynamic rendering, lists of visible figures
 * per layer used for hit testing, highlightable figures, and the surface's size, color and cursor.
 * It also holds a ColorHashGenerator and an int-to-int map of color hashes that figures are mapped
 * into or released from as groups.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using System.Drawing;
using System.Windows.Forms;



namespace ZenbeNex.View
{
    public interface IView
    {
        void RenderDynamic();

        /// <summary>
        /// reCalculateVisibleFigure defaults to true; pass false to render without recalculating
        /// the visible figures.
        /// </summary>
        void RenderAll(bool reCalculateVisibleFigure = true);

        void RenderBackbufferImage(float dx, float dy);

        void UpdateDynamicView();

        IViewHandler ViewHandler { get; set; }

        ViewInfo ViewInformation { get; set; }

		
        void RestoreSelectionMode();






        IList<IList<IFigure>> VisibleFigureLayers(bool callRender);
        
        bool AddVisibleFigureLayer();

        bool RemoveVisibleFigureLayer(int layerIndex);

        void ClearVisibleFigureLayers();

        int NumberOfVisibleLayerCount { get; }

        IEnumerable<IFigure> GetHitTestableVisibleFigures(int layerIndex);

        bool IsSameBackgroundPixelColor(int sx, int ex, int sy, int ey);
		


        /// <summary>
        /// layerCategoryIndex defaults to 0, so calls without it use visible layer 0.
        /// </summary>
        void AddVisibleFigure(IFigure figure, int layerCategoryIndex = 0);

        void RemoveVisibleFigure(IFigure figure, int layerCategoryIndex = 0);

        void ClearAllVisibleFigures();

		void AddHilightableFigures(List<IFigure> figures);

        List<IFigure> HilightableFigures { get; }

		
        int SurfaceWidth { get; }

        int SurfaceHeight { get; }

        Color SurfaceColor { get; set; }

		Cursor CurrentCursor { get; set; }

		
        ColorHashGenerator ColorHashGenerator { get; }

		Dictionary<int, int> ToGroupColorHashIds { get; }

		void InitToGroupColorHashIds();
		
		void MapFigureToGroup(IFigure f);

		void ReleaseMapFigureToGroup(IFigure f);
    }
}
