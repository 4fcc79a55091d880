using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Keeps the selection, per-figure controllers, hit-test state and move hooks for a view.
    /// </summary>
    public interface ISelectionService
    {
        /// <summary>
        /// Adds and removes the controller kept for a figure.
        /// </summary>
        void AddFigureController(IFigure figure);

        void DeleteFigureController(IFigure figure);

        /// <summary>
        /// Select all figures that contained in IFigureContainer
        /// </summary>
        void SelectAll();

        void Selects(IEnumerable<IFigure> fs);

        /// <summary>
        /// clear selected figure list and clear each group selected flag as well.
        /// </summary>
        void ClearAllSelections();

        /// <summary>
        /// Set up all informations that to be needed for hitting testing. 
        /// </summary>
        void SetupHitTestInfo(Point mouseLocation);

        /// <summary>
        /// Initialize collision figures
        /// </summary>
        void InitCollisionFigure();

        /// <summary>
        /// Cancel interaction and so on.
        /// </summary>
        void CancelInteraction();

        /// <summary>
        /// The figure under the mouse at the last click.
        /// </summary>
        IFigure ClickFigure
        {
            get;
        }

        /// <summary>
        /// Return the only one Selected Figure
        /// </summary>
        IFigure GetSingleSelectedFigure(int figureCategory);

        /// <summary>
        /// Return Selected SelectFigureBase with FigureCategory
        /// </summary>
        IList<IFigure> GetSelectedFigures(int figureCategory);

        /// <summary>
        /// When we select figure be full ragne with dragging mouse at multi mode, return a Figure that contained.
        /// when we multiselected when even if number of selected figure is one, return the selected figure.
        /// </summary>
        IFigure GetSingleFigureOnMultiSelected(int figureCategory);

        /// <summary>
        /// get multi selected figure
        /// </summary>
        IFigure GetMultiSelectedFigure();

        /// <summary>
        /// when 1 selected or mulit selected figure on figure cotainer, return the single selected figure.(!MouldSelectMode)
        /// </summary>
        IFigure GetSingleSelectedFigure();

        /// <summary>
        /// IFigureContainer
        /// </summary>
        IFigureContainer FigureContainer
        {
            get;
            set;
        }

        /// <summary>
        /// HitTestInfo for FigureController
        /// </summary>
        IHitTestInfo HitTestInfo
        {
            get;
            set;
        }

        IFigureControllerFactory FigureControllerFactory
        {
            get;
            set;
        }

        /// <summary>
        /// Controller that sends input on to the controllers of the selected figures.
        /// </summary>
        IController FigureController
        {
            get;
        }

        /// <summary>
        /// Figure found by collision checking, reset by InitCollisionFigure.
        /// </summary>
        IFigure CollisionFigure
        {
            get;
            set;
        }

        /// <summary>
        /// Drag offset shared by every selected figure while it moves.
        /// </summary>
        IFigureMoveOffset FigureMoveOffset
        {
            get;
        }

        /// <summary>
        /// Key : FigureCategory , Value : DrawerFunction index
        /// <para />
        /// The following function indices are currently available
        /// <para />
        /// 1 : DrawStandardGhostGrip
        /// <para />
        /// 2 : DrawPolylineGhostGrip
        /// <para />
        /// 3 : DrawOnlyGlipGripDrawer
        /// </summary>
        IDictionary<int, int> FigureCategoryToGhostGripDrawerMap
        {
            get;
            set;
        }

        /// <summary>
        /// Controllers keyed by figure id, kept in step with AddFigureController and
        /// DeleteFigureController.
        /// </summary>
        IDictionary<string, IFigureController> FigureControllers
        {
            get;
        }

        /// <summary>
        /// Selected figures keyed by figure id.
        /// </summary>
        IDictionary<string, IFigure> SelectionFigures
        {
            get;
        }

        /// <summary>
        /// Ids of figures that can be selected but not edited; both key and value are strings.
        /// </summary>
        IDictionary<string, string> UnEditableFigureIds
        {
            get;
        }

        IDictionary<int, int> ExceptClipSelections
        {
            get;
        }

        /// <summary>
        /// Returns whether the figure was marked as not editable.
        /// </summary>
        bool FigureToUnEditable(string figureId);
        /// <summary>
        /// Filters the selection to a layer by its zero-based index.
        /// </summary>
        IDictionary<string, IFigure> GetSelectionFigures(int layerIndex);
        /// <summary>
        /// Undo actions queued to run once the mouse button is released.
        /// </summary>
        IList<AbstractAction> AfterMouseUpActions
        {
            get;
            set;
        }

        /// <summary>
        /// Wether or not view update when figures are moved dynamically
        /// </summary>
        bool CanViewUpdateByDynamicMoving
        {
            get;
        }

        bool CanClipSelect
        {
            get;
        }

        bool CanRenderAll
        {
            get;
        }

        bool CanFigureHilightDraw
        {
            get;
            set;
        }

        void InitClipSelection();

        /// <summary>
        /// Specify grip cursor or not to draw on screen.
        /// </summary>
        void SetGripCursor(bool drawGrip, Graphics g);

        ISelectFigureFilter SelectFigureFilter
        {
            get;
            set;
        }

        ICadAction CancelAction
        {
            get;
            set;
        }

        /// <summary>
        /// Before, Each and After hooks run at the start, on each step and at the end of a mouse
        /// move.
        /// </summary>
        IMouseAction BeforeMoveMouseAction
        {
            get;
            set;
        }

        IMouseAction EachMoveMouseAction
        {
            get;
            set;
        }

        IMouseAction AfterMoveMouseAction
        {
            get;
            set;
        }

        IClipRectDraw ClipRectDraw
        {
            get;
        }

        /// <summary>
        /// Dash styles saved so that SetSelectionDashStyle and BackToOriginDashStyle can swap a
        /// figure's dash and then restore it.
        /// </summary>
        Dictionary<string, System.Drawing.Drawing2D.DashStyle> DashStyles
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false when the figure's style could not be swapped or restored.
        /// </summary>
        bool SetSelectionDashStyle(IFigure f);

        bool BackToOriginDashStyle(IFigure f);

        bool ApplySelectionLineDash
        {
            get;
            set;
        }

        /// <summary>
        /// Render state as an int; what each value means is set by the implementation.
        /// </summary>
        int RenderFlagDirty
        {
            get;
            set;
        }
    }
}
