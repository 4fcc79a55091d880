/*
 * Contract for a controller bound to one figure. It holds the figure, a ghost copy saved through
 * SaveGhostControlFigure, the view and the figure's layer index. It reacts to mouse and key events
 * and redraws on a Graphics, and its flags tell whether a body move or size control is under way.
 */
using System.Windows.Forms;
using ZenbeNex.View;
using System.Drawing;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface IFigureController
    {
		/// <summary>
		/// Only mouse-down receives hit-test information; the move, up and key handlers get the raw
		/// event arguments alone.
		/// </summary>
		void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo);

		void OnMouseMove(MouseEventArgs e);

		void OnMouseUp(MouseEventArgs e);
		
		void OnKeyDown(KeyEventArgs e);

		void Initialize();

		void SetRelationControllers();

		void ClearRelationControllers();

		void Update();

		void Redraw(System.Drawing.Graphics graphics);

		void SaveGhostControlFigure();


		void ChangeSizeMethod();

		bool CanBodyMove { get; set; }

		bool IsValidMove { get; set; }

		bool IsControllingTriggered { get; }

		bool IsNotSizeControlling { get; }

		bool IsNotControllingTriggered { get; }

		int SizeCatagory { get; set; }

		int FigureLayerIndex { get; set; }

		IFigure Figure { get; set; }

		IFigure GhostFigure { get; set; }

		IView View { get; set; }

    }
}
