/*
 * Contract for the selection layer that sits between the figure container and the view. It keeps
 * controllers for figures made by a factory, the selected figures keyed by string, hit-test and
 * collision state for the mouse location, and the ids of figures that are not editable.
 * Mouse-action hooks for before, during and after a move, a cancel action, and a list of undo
 * actions to run after mouse-up let callers extend an interaction. It also handles clip-rectangle
 * selection and switches a figure's dash style while it is selected, with a string-keyed
 * DashStyles map.
 */
using System.Collections.Generic;
using ZenbeNex.View;
using System.Drawing;
using System.Windows.Forms;



namespace ZenbeNex.Controller
{
    public interface ISelectionService
    {
        void AddFigureController(IFigure figure);

        void DeleteFigureController(IFigure figure);

        void SelectAll();

        void Selects(IEnumerable<IFigure> fs);

        void ClearAllSelections();

        IFigure ClickFigure { get; }

        /// <summary>
        /// Fills HitTestInfo from a screen mouse location.
        /// </summary>
        void SetupHitTestInfo(Point mouseLocation);

        void InitCollisionFigure();

        void CancelInteraction();



        /// <summary>
        /// The int figureCategory arguments are compared in the same number space as
        /// IFigure.Category.
        /// </summary>
        IFigure GetSingleSelectedFigure(int figureCategory);

        IList<IFigure> GetSelectedFigures(int figureCategory);

        IFigure GetSingleFigureOnMultiSelected(int figureCategory);

        IFigure GetMultiSelectedFigure();

        IFigure GetSingleSelectedFigure();


        IFigureContainer FigureContainer { get; set; }

        IHitTestInfo HitTestInfo { get; set; }

        IFigureControllerFactory FigureControllerFactory { get; set; }

        IController FigureController { get; }

        IFigure CollisionFigure { get; set; }

        IFigureMoveOffset FigureMoveOffset { get; }

        IDictionary<int, int> FigureCategoryToGhostGripDrawerMap{ get; set; }

        IDictionary<string, IFigureController> FigureControllers { get; }

        IDictionary<string, IFigure> SelectionFigures { get; }





        IDictionary<string, string> UnEditableFigureIds { get; }

        IDictionary<int, int> ExceptClipSelections { get; }




        bool FigureToUnEditable(string figureId);

        IDictionary<string, IFigure> GetSelectionFigures(int layerIndex);


        IList<GuiLabs.Undo.AbstractAction> AfterMouseUpActions { get; set; }


        bool CanViewUpdateByDynamicMoving { get; }






        bool CanClipSelect { get; }

        bool CanRenderAll { get; }

        bool CanFigureHilightDraw { get; set; }

        void InitClipSelection();



        void SetGripCursor(bool drawGrip,Graphics g);






        ISelectFigureFilter SelectFigureFilter { get; set; }

        ICadAction CancelAction { get; set; }


        IMouseAction BeforeMoveMouseAction { get; set; }

        IMouseAction EachMoveMouseAction { get; set; }

        IMouseAction AfterMoveMouseAction { get; set; }

        IClipRectDraw ClipRectDraw { get; }

        Dictionary<string, System.Drawing.Drawing2D.DashStyle> DashStyles { get; set; }

        /// <summary>
        /// Paired calls: one applies the selection dash style to a figure, the other restores its
        /// original style; both report success as a bool.
        /// </summary>
        bool SetSelectionDashStyle(IFigure f);

        bool BackToOriginDashStyle(IFigure f);

        bool ApplySelectionLineDash { get; set; }

        int RenderFlagDirty { get; set; }
    }
}
