/*
 * Controller for figures that never start a drag themselves: they move only after another
 * controller marks them CanBodyMove. On the first mouse move of such a drag it checks once that
 * the parent or grandparent is selected, and cancels the move otherwise. While the drag lasts, the
 * ghost follows the unsnapped per-tick offset, and mouse up queues a free action.
 */
using System.Drawing;
using System.Windows.Forms;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.View;

using CircuitDesignPresentor.Helper;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller
{	
	public class NoneSelfMoveController : BaseCircuitController
	{							
		/// <summary>
		/// Ensures the ancestor check runs only once per interaction; Initialize clears it at each
		/// mouse down.
		/// </summary>
		bool _checkExistAncestor;
		
		public NoneSelfMoveController(ICircuitDesign design, IFigure figure): base(design, figure)
		{							
		}
		
		public override void Initialize()
		{		
			_checkExistAncestor = false;
			
			base.Initialize();
		}
		
		#region Event Handle
		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{			
			Initialize();
		}
		
		public override void OnMouseMove(MouseEventArgs e)
		{
			if (IsNotControllingTriggered)
				return;
			
			if (CanBodyMove)
			{
				if (!_checkExistAncestor)
				{
					_checkExistAncestor = true;
					if (!BoolQueries.ParentOrParentParentSelected(_design, Figure.UniqueName))
					{
						// Not Moving Assigned
						CanBodyMove = false;
						return;
					}
				}
				
				_ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
			}
		}
		
		public override void OnMouseUp(MouseEventArgs e)
		{
			if (CanBodyMove)
				AddFreeAction();
		}
		
		public override void OnKeyDown(KeyEventArgs e)
		{			
		}
		#endregion
		
		/// <summary>
		/// Texts are outlined by their fit box, and other figures are highlighted. The ghost is
		/// drawn only while a drag or resize is in progress, with a light grey fill for texts.
		/// </summary>
		public override void Redraw(Graphics graphics)
		{
			var txt = Figure as ZenbeNex.Kernel.IText;
			if (txt == null) {
				Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);
			} else {
				DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);			
			}
			
			if (IsControllingTriggered)
			{
				if (txt == null)
				{
					_ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);	
				}
				else
				{
					_ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, Brushes.LightGray);
				}
			}
		}
	}
}
