using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Handles the grips and move and resize work for one selected figure.
    /// </summary>
    public interface IFigureController
    {
        bool CanBodyMove
        {
            get;
            set;
        }

        bool IsValidMove
        {
            get;
            set;
        }

        bool IsControllingTriggered
        {
            get;
        }

        bool IsNotSizeControlling
        {
            get;
        }

        bool IsNotControllingTriggered
        {
            get;
        }

        /// <summary>
        /// Resize handle code passed to resize strategies.
        /// </summary>
        int SizeCatagory
        {
            get;
            set;
        }

        /// <summary>
        /// The current layer that indicates zero index based position that
        /// the owner of this figure is belong to.
        /// </summary>
        int FigureLayerIndex
        {
            get;
            set;
        }

        IFigure Figure
        {
            get;
            set;
        }

        /// <summary>
        /// Copy shown during a drag so that the figure itself stays as it was until the move ends.
        /// </summary>
        IFigure GhostFigure
        {
            get;
            set;
        }

        IView View
        {
            get;
            set;
        }

        /// <summary>
        /// Mouse Down Event Handler that is called from FigureControllerBase.ChildMouseDown.
        /// </summary>
        void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo);

        /// <summary>
        /// Mouse Move Event Handler that is called from FigureControllerBase.ChildMouseMove.
        /// </summary>
        void OnMouseMove(MouseEventArgs e);

        /// <summary>
        /// Mouse Up Event Handler that is called from FigureControllerBase.ChildMouseUp.
        /// </summary>
        void OnMouseUp(MouseEventArgs e);

        /// <summary>
        /// Keyboard Down Event Handler that is called from FigureControllerBase.ChildKeyDown.
        /// </summary>
        void OnKeyDown(KeyEventArgs e);

        /// <summary>
        /// Set certain variables at initalizer step
        /// </summary>
        void Initialize();

        /// <summary>
        /// Contains other FigureControllers
        /// </summary>
        void SetRelationControllers();

        /// <summary>
        /// Clear other FigureControllers reference
        /// </summary>
        void ClearRelationControllers();

		/// <summary>
		/// Update, wrapper function of UI control controller(parent) to be read-only
		/// </summary>
		void Update();
		
		/// <summary>
		/// Redraw, Update child figures. draw line, etc
		/// </summary>
		void Redraw(Graphics graphics);
        
        /// <summary>
        /// Make duplicate for moving figure
        /// </summary>
        void SaveGhostControlFigure();

        /// <summary>
        /// SelectFigureBase unhash to hash, and construct Child Figures
        /// </summary>
        void ChangeSizeMethod();
    }
}
