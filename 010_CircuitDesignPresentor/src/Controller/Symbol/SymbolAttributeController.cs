/*
 * Controller for symbol attribute texts. A mouse down on the text starts a body drag unless a
 * resize is underway. The ghost then moves by the grid-snapped tick while Shift alone is held, and
 * by the free tick otherwise. When only texts are selected and the text's parent figure can be
 * found, a guide segment from the parent's centre to the ghost's centre is kept and drawn. Whether
 * Shift is held at mouse up decides between a grid or a free action.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor.Helper;

using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller.Symbol
{
	public class SymbolAttributeController : BaseCircuitController
	{	
		/// <summary>
		/// Guide segment: its first end stays at the parent's centre and its second end tracks the
		/// ghost's centre.
		/// </summary>
		readonly SegmentFigure _linkFig;
		bool _showLink;
		
		public SymbolAttributeController(CircuitDesignPackage.Document.ICircuitDesign design, IFigure figure): base(design, figure)
		{				
			_linkFig = new SegmentFigure(0, 0, 0, 0);
			_showLink = false;
		}
				
		public override void Initialize()
		{
			base.Initialize();
			
			// Recomputed at every Initialize, so the guide reflects the current selection and
			// parent.
			_showLink = SetRelationFigure();		
		}

		public override void SetRelationControllers()
		{							
		}

		
		
		#region Event Handle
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
				// The equality test means Shift alone; Shift combined with another modifier moves
				// the ghost freely.
				if (Control.ModifierKeys == Keys.Shift)
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
				else
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
				
				if (_showLink)
				{
					_linkFig.X2 = GhostFigure.FitBox.CenterX;
					_linkFig.Y2 = GhostFigure.FitBox.CenterY;
				}
			}
		}
		
		public override void OnMouseUp(MouseEventArgs e)
		{	
			// Only the modifier state at release decides snapping. AddGridAction and AddFreeAction
			// queue nothing unless a valid drag or resize is in progress.
			if (Control.ModifierKeys == Keys.Shift)
				AddGridAction();
			else
				AddFreeAction();
		}
				
		public override void OnKeyDown(KeyEventArgs e)
		{			
		}
		#endregion
		
		public override void Redraw(Graphics graphics)
		{	
			DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);			

			if (IsControllingTriggered)
			{
				GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, _brush);
				if (_showLink) _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);
			}
		}
				
		public override void Update()
		{
		}

		/// <summary>
		/// Returns false, and no guide is shown, in any of these cases: the selection holds a
		/// non-text figure, there is no symbol document, the text has no connection or no parent
		/// id, or the parent figure cannot be found. The parent is looked up first in the symbol
		/// Scm layer, then in the figure container.
		/// </summary>
		bool SetRelationFigure()
		{
			if (!OnlyTextSelection)
				return false;

			SymbolDocument sd = _design.SymDocument;
			if (sd == null)
				return false;
			
			SchmConn textSchm = sd.SchematicConnMgr.Find<SchmConn>(Figure.UniqueName);
			if (textSchm == null)
				return false;
			
			if (string.IsNullOrEmpty(textSchm.ParentId))
				return false;
			
			ILayer lyr = AppHelper.GetLayer(_design, SymbolLayerCategory.Scm.ToString());
			IFigure parentFig = lyr != null ? lyr.FindFigure(textSchm.ParentId) : null;
			if (parentFig == null)
				parentFig = _design.Presentor.FigureContainer.FindFigure(textSchm.ParentId);
			if (parentFig == null)
				return false;
			
			_linkFig.X1 = parentFig.FitBox.CenterX;
			_linkFig.Y1 = parentFig.FitBox.CenterY;
			_linkFig.X2 = Figure.FitBox.CenterX;
			_linkFig.Y2 = Figure.FitBox.CenterY;	
			
			return true;
		}				
		
		protected bool OnlyTextSelection
		{
			get
			{
				IDictionary<string, IFigure> selSet = _design.Presentor.SelectionService.SelectionFigures;
				foreach (var item in selSet)
				{
					// Returns false at the first non-text figure; an empty selection yields true.
					ZenbeNex.Kernel.IText f = item.Value as ZenbeNex.Kernel.IText;
					if (f == null)
						return false;
				}
				return true;
			}
		}
	}
}
