/*
 * Controls moving a single pin figure in the symbol editor. A mouse-down that hits the pin, while
 * no size handle is active, enables the body move. Mouse-move then shifts the ghost figure by a
 * free or grid-snapped step, chosen by the Shift key. On mouse-up a move action is added, and for
 * body moves every unselected text that follows the pin is moved by the same total offset.
 */
#region

using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.View;
using GuiLabs.Undo;
using System.Drawing;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Action.Connectivity;
using CircuitDesignPresentor.Action.Connectivity.Text;
using CircuitDesignPresentor.Connectivity.Text;

using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;


#endregion

namespace CircuitDesignPresentor.Controller.Symbol
{
	//   일단 단한개의 pin figure만을 move 하고, 혹시 pin에 연결된 Text가 있는 경우,
	//   text도 함께 옮긴다.
	public class SymbolPinController : BaseCircuitController
	{
		public SymbolPinController(ICircuitDesign design, IFigure figure)
			: base (design, figure)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void SetRelationControllers()
		{
		}

		/// <summary>
		/// The body move starts only when no size control is active and the press hits the figure.
		/// </summary>
		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			Initialize();
			if (IsNotSizeControlling)
			{
				if (HitTest(e.X, e.Y))
				{
					CanBodyMove = true;
				}
				
			}
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			if (CanBodyMove )
			{
				// Holding Shift moves by the unsnapped logical step; otherwise the step is snapped
				// to the grid.
				if (Control.ModifierKeys == Keys.Shift)
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
				else
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);			
			}
		}


		public override void OnMouseUp(MouseEventArgs e)
		{
			// Shift is read again at release, so the key state at that moment decides between the
			// free and grid action.
			if (Control.ModifierKeys == Keys.Shift)
				AddFreeAction();
			else
				AddGridAction();
			// The pin's own action is added either way; following texts move only if the body move
			// started.
			if (CanBodyMove)
			{
				AddTextActions();
			}
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
		}

		public override void Redraw(Graphics graphics)
		{
			// The pin is always highlighted; the ghost is drawn only while control is triggered.
			Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

			if (IsControllingTriggered)
			{
				GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
			}
		}

		public override void Update()
		{
		}


		

		/// <summary>
		/// Finds the pin's schematic connection by the figure's unique name, and returns if there
		/// is none. The total movement is chosen by the same Shift rule as the pin. Each following
		/// text id that is not selected and still has a figure gets a move action.
		/// </summary>
		private void AddTextActions()
		{
			// 연결된 text figure를 기준으로 뽑아내고, 
			// 선택되지 않은 text만 함께 옮긴다.
			EntityManager schMgr = _design.SymDocument.SchematicConnMgr;
			SchmConn schm = schMgr.Find<SchmConn>(Figure.UniqueName);
			if (schm == null)
				return;

			Lemonade.Mathmatics.Vector2D ldlt = new Lemonade.Mathmatics.Vector2D(0d, 0d);
			if (Control.ModifierKeys == Keys.Shift)
				ldlt = new Lemonade.Mathmatics.Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement);
			else
				ldlt = new Lemonade.Mathmatics.Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement);

			foreach (string txtId in schm.FollowTexts.Values)
			{
				if (!AppHelper.NotSelected(_design, txtId)) continue;
				IFigure txt = _design.Presentor.FigureContainer.FindFigure(txtId);
				if (txt == null) continue;
				AddMoveAction(txt, ldlt);
			}
		}
	}
}
