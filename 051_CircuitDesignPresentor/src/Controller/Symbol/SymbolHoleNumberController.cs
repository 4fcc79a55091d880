/*
 * Handles dragging of a hole number text in the symbol editor. When the selection is all text and
 * the document's Holes entry for this text names a boundary found on the Hole layer, a guide line
 * runs from that boundary's centre to the ghost while dragging. Mouse move shifts the ghost one
 * tick, grid-sized under Shift. Mouse up records a grid move under Shift, otherwise a free move.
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
	public class SymbolHoleNumberController : BaseCircuitController
	{
		private readonly SegmentFigure _linkFig = new SegmentFigure(0, 0, 0, 0);
		private bool _showLink = false;

		public SymbolHoleNumberController(ICircuitDesign design, IFigure figure) : base(design, figure)
		{
			//do nothing
		}

		#region BaseCircuitController member

		public override void Initialize()
		{
			base.Initialize();
			// Recomputed on each mouse down, so the link follows the current selection.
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
					// Only the free end follows the ghost; the boundary end stays fixed.
					_linkFig.X2 = GhostFigure.FitBox.CenterX;
					_linkFig.Y2 = GhostFigure.FitBox.CenterY;
				}
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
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
		/// Holes is keyed by the text's unique name and gives the boundary id. The boundary is
		/// looked up only on the Hole layer, and any missing step returns false.
		/// </summary>
		private bool SetRelationFigure()
		{
			if (!OnlyTextSelection)
				return false;
			SymbolDocument doc = _design.SymDocument;
			if (doc == null)
				return false;
			if (!doc.Holes.ContainsKey(Figure.UniqueName))
				return false;
			string catg = SymbolLayerCategory.Hole.ToString();
			string bndId = doc.Holes[Figure.UniqueName].BoundaryAreaId;
            var layer = AppHelper.GetLayer(_design, catg);
            if (layer == null) return false;

            var bnd = layer.FindFigure(bndId);
            if (bnd == null) return false;

			_linkFig.X1 = bnd.FitBox.CenterX;
			_linkFig.Y1 = bnd.FitBox.CenterY;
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
