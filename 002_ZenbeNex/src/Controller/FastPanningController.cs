/*
 * Pans the view while the middle button is dragged. A middle press records the press point twice,
 * hides the text box of any table cell being edited, and flags the document. Each move shifts the
 * viewport by the world distance between the current and previous mouse points. It also shows the
 * backbuffer offset by the total pixel distance since the press. Release redraws everything,
 * returns the cell text box shifted by that same total, and restores the cursor.
 */
using ZenbeNex;
using ZenbeNex.View;
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNex.Controller
{
	/// <summary>
	/// 항상 빠른 PanningController 이다.
	/// </summary>
	public class FastPanningController : BasePanningController, IController
	{
		/// <summary>
		/// Pixel point of the middle press; unlike m_dragStartPoint it is not advanced by moves, so
		/// it measures the total drag offset.
		/// </summary>
		private Point m_dragInitPoint;
		/// <summary>
		/// Table controller whose cell editor was hidden at the press, or null; cleared once its
		/// text box is shown again.
		/// </summary>
		private TableFigureController m_cellEditingTableController;

		public FastPanningController(IFigureContainer ctner, IView view)
			: base(ctner, view)
		{
			m_dragStartPoint = Point.Empty;
			m_dragInitPoint = Point.Empty;
			m_clickPoint = Point.Empty;
		}

		#region IController 멤버

		public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			m_isPanningTriggered = false;
			m_isPanning = false;
			m_clickPoint = e.Location;

			if (e.Button == MouseButtons.Middle)
			{
				m_canControl = true;
				m_dragStartPoint.X = e.X;
				m_dragStartPoint.Y = e.Y;
				m_dragInitPoint.X = e.X;
				m_dragInitPoint.Y = e.Y;
				m_cellEditingTableController = GetTableEditingController();

				if (m_cellEditingTableController != null)
					m_cellEditingTableController.HideTextBox();

				m_figureCtner.SetDocumentInViewAreaFlag();
			}
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Only the middle-button branch of OnMouseDown here sets m_canControl, so other drags
			// do not pan.
			if (!m_canControl) return;

			Point mouseLocation = e.Location;

			// mouseLocation is passed by ref, so the call may adjust the point used below; a true
			// result switches to the panning cursor.
			if (SetPanningFlag(ref mouseLocation))
			{
				SetPreviousCursor();
				SetCursor();
			}

			ViewPort vp = new ViewPort(m_view.ViewHandler.MinX, m_view.ViewHandler.MaxX, m_view.ViewHandler.MinY, m_view.ViewHandler.MaxY);
			// Subtracting the world delta makes the content follow the pointer: dragging right
			// lowers both MinX and MaxX.
			double deltaSpace = m_view.ViewHandler.XPixelToPosition(mouseLocation.X) - m_view.ViewHandler.XPixelToPosition(m_dragStartPoint.X);
			vp.MinX -= deltaSpace;
			vp.MaxX -= deltaSpace;

			deltaSpace = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y) - m_view.ViewHandler.YPixelToPosition(m_dragStartPoint.Y);
			vp.MinY -= deltaSpace;
			vp.MaxY -= deltaSpace;

			m_view.ViewHandler.SetViewPort(vp);

			// Offsets are measured from the press point rather than the previous move, so the
			// shifted backbuffer image tracks the whole drag.
			int deltaX = mouseLocation.X - m_dragInitPoint.X;
			int deltaY = mouseLocation.Y - m_dragInitPoint.Y;

            m_view.RenderBackbufferImage(deltaX, deltaY);

			// Advanced after every move so the next world delta covers only new movement.
			m_dragStartPoint = mouseLocation;
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (m_canControl)
			{
				m_view.RenderAll(true);
			}

			UpdateTableEditBoxLocation();
			Initialize();
			RestoreCursor();
		}

		public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
		}

		public void Update()
		{
		}

		public void Redraw(System.Drawing.Graphics graphics)
		{
		}

		public bool CanDraw
		{
			get { return false; }
		}

		public void UpdateTableEditBoxLocation()
		{
			if (!m_canControl)
				return;

			if (m_cellEditingTableController != null)
			{
				// m_dragStartPoint holds the last move point, so this is the whole drag; e.g.
				// press (100,100) and last move (130,90) give (30,-10).
				int deltaX = m_dragStartPoint.X - m_dragInitPoint.X;
				int deltaY = m_dragStartPoint.Y - m_dragInitPoint.Y;
				m_cellEditingTableController.ShowTextBox();
				m_cellEditingTableController.UpdateTextBoxLocation(deltaX, deltaY);
			}

			m_cellEditingTableController = null;
		}

		/// <summary>
		/// Returns the first selected table controller that reports CellEditing, or null when the
		/// view is not a CadControl or no table is editing.
		/// </summary>
		private TableFigureController GetTableEditingController()
		{
			var cadControl = m_view as CadControl;
			if (cadControl == null) return null;
			foreach (var figCtrl in cadControl.SelectionService.FigureControllers.Values)
			{
				var tableCtrl = figCtrl as TableFigureController;
				if (tableCtrl != null)
				{
					if (tableCtrl.CellEditing)
						return tableCtrl;
				}
			}

			return null;
		}
		#endregion
	}
}
