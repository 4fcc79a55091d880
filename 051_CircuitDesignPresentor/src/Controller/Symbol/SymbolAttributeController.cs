/*
 * Handles dragging of a selected attribute text in the symbol editor. Mouse down reruns Initialize
 * and starts a body move when the click hits the figure. Mouse move shifts the ghost by one tick,
 * grid-sized under Shift, and mouse up records a grid or free move action. While dragging, a guide
 * line runs from the centre of the text's parent figure to the ghost's centre whenever
 * SetRelationFigure found that parent.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;


namespace CircuitDesignPresentor.Controller.Symbol
{
	public class SymbolAttributeController : BaseCircuitController
	{
		/// <summary>
		/// Guide line whose X1/Y1 stay on the parent's centre while X2/Y2 follow the ghost.
		/// </summary>
		private readonly SegmentFigure _linkFig = new SegmentFigure(0, 0, 0, 0);
		private bool _showLink = false;

		public SymbolAttributeController(ICircuitDesign design, IFigure figure) : base(design, figure)
		{
			//do nothing
		}

		#region BaseCircuitController member

		public override void Initialize()
		{
			base.Initialize();
			// Recomputed on each mouse down, so the link reflects the current selection and
			// document.
			_showLink = SetRelationFigure();
		}

		public override void SetRelationControllers()
		{
			// do nothing
		}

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
			if (CanBodyMove)
			{
				if (Control.ModifierKeys == Keys.Shift)
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
				else
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
				if (_showLink)
				{
					// Only the free end moves; the parent end was fixed in SetRelationFigure.
					_linkFig.X2 = GhostFigure.FitBox.CenterX;
					_linkFig.Y2 = GhostFigure.FitBox.CenterY;
				}
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			// Shift chooses the grid action, matching the grid-sized steps used while moving.
			if (Control.ModifierKeys == Keys.Shift)
				AddGridAction();
			else
				AddFreeAction();
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
			// do nothing
		}

		public override void Redraw(Graphics graphics)
		{
			DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);
			if (IsControllingTriggered)
			{
				GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, _brush);
				if (_showLink)
					_linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen);
			}
		}

		public override void Update()
		{
			// do nothing
		}

		#endregion

		#region private & protected method

		/// <summary>
		/// Returns false, meaning no link, unless every selected figure is text, the text has a
		/// schematic connection with a parent id, and that parent figure is found. The AddOn layer
		/// is searched before the presentor's figure container.
		/// </summary>
		private bool SetRelationFigure()
		{
			if (!OnlyTextSelection)
				return false;
			SymbolDocument doc = _design.SymDocument;
			if (doc == null)
				return false;
			var conn = doc.SchematicConnMgr.Find<CircuitDesignPackage.Connectivity.SchmConn>(Figure.UniqueName);
			if (conn == null)
				return false;
			if (string.IsNullOrEmpty(conn.ParentId))
				return false;
			string catg = SymbolLayerCategory.AddOn.ToString();
			var layout = AppHelper.GetLayer(_design, catg);
			var addOn = layout != null ? layout.FindFigure(conn.ParentId) : null;
			if (addOn == null)
				addOn = _design.Presentor.FigureContainer.FindFigure(conn.ParentId);
			if (addOn == null)
				return false;
			_linkFig.X1 = addOn.FitBox.CenterX;
			_linkFig.Y1 = addOn.FitBox.CenterY;
			_linkFig.X2 = Figure.FitBox.CenterX;
			_linkFig.Y2 = Figure.FitBox.CenterY;
			return true;
		}

		protected bool OnlyTextSelection
		{
			get
			{
				// An empty selection yields true.
				var figs = _design.Presentor.SelectionService.SelectionFigures;
				foreach (var pair in figs)
				{
					if (!(pair.Value is ZenbeNex.Kernel.IText))
						return false;
				}
				return true;
			}
		}

		#endregion
	}
}
