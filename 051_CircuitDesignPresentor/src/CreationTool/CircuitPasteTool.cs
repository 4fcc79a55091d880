/*
 * Acts as the interactive paste controller: each constructor builds preview figures from one
 * clipboard source and hands them to a CircuitPasteFiguresMover. The sources are a CopyInfo, a
 * symbol-module copy, a bitmap, plain text or a figure list. Mouse moves drag the preview, Redraw
 * paints it highlighted, and a left click calls Paste, which picks a paster class according to
 * which source field is set. At that point the user may be asked for a copy mode.
 */
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Create.Schematic; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.CreationTool
{
	/// <summary>
	/// 배선을 내리는 기능
	/// </summary>
	public class CircuitPasteTool : BaseDrawTool, IController
	{
		private readonly ICircuitDesign _diagram;
		/// <summary>
		/// Preview figures that are moved and drawn; for the CopyInfo and symbol-module sources
		/// they come from the tool's own copy of that source.
		/// </summary>
		private readonly IList<IFigure> _copyFigures;
		private readonly CircuitPasteFiguresMover _figuresMover;

		private ISnapController _sc;
		private CopyInfo _ci;
		private CopyInfoFromSymbolModule _cifsm;
		/// <summary>
		/// Set only by the figure-list constructor, and it routes Paste to the file paster.
		/// </summary>
		private bool _fromFile = false;

		public CircuitPasteTool(ICircuitDesign diagram, CopyInfo ci)
			: base(diagram.Presentor.SelectionService,
					diagram.Presentor.FigureContainer,
					diagram.Presentor.View)
		{
			_diagram = diagram;
			_sc = diagram.Presentor.SnapController;
			// Preview figures come from this copy, while the mover receives the caller's ci and
			// computes the pivot from that object's figures.
			_ci = ci.Copy();
			_copyFigures = new List<IFigure>(_ci.Figures.Values);
			_figuresMover = new CircuitPasteFiguresMover(diagram, ci, _copyFigures);
		}

		public CircuitPasteTool(ICircuitDesign diagram, CopyInfoFromSymbolModule cifsm)
			: base(diagram.Presentor.SelectionService,
					diagram.Presentor.FigureContainer,
					diagram.Presentor.View)
		{
			_diagram = diagram;
			_sc = diagram.Presentor.SnapController;
			_cifsm = cifsm.Copy();
			_copyFigures = new List<IFigure>(_cifsm.Figures.Values);
			// Passing null for CopyInfo makes the mover use the bounding-box pivot and
			// snap-controller snapping.
			_figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures);
		}

		public CircuitPasteTool(ICircuitDesign diagram, Bitmap bmp)
			: base(diagram.Presentor.SelectionService,
					diagram.Presentor.FigureContainer,
					diagram.Presentor.View)
		{
			_diagram = diagram;
			_sc = diagram.Presentor.SnapController;

			// Width falls back to 1.0 without a sheet.
			double width = 1.0;
			if(_diagram.Sheet != null)
            {
				// The image spans ten grid steps, and its height keeps the bitmap's aspect ratio:
				// a 200×100 bitmap with a grid step of 2.5 becomes 25 wide and 12.5 high.
				width = _diagram.Sheet.GridStepX * 10;
			}
			double ratio = (double)bmp.Height / (double)bmp.Width;
			ImageFigure imgF = new ImageFigure(bmp, "", bmp.Width, bmp.Height, 0.0, 0.0, width, width * ratio);
			_copyFigures = new List<IFigure>() { imgF };

			_figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures);
		}

		public CircuitPasteTool(ICircuitDesign diagram, string txt)
			: base(diagram.Presentor.SelectionService,
					diagram.Presentor.FigureContainer,
					diagram.Presentor.View)
		{
			_diagram = diagram;
			_sc = diagram.Presentor.SnapController;

			double height = 2;
			if (_diagram.Sheet != null)
			{
				// Text height is 0.8 of the X grid step, or 2 when there is no sheet.
				height = _diagram.Sheet.GridStepX * 0.8;
			}
			TextFigure txtFig = new TextFigure(txt, new PointD(0.0, 0.0), height);
            // The bound box is measured through the view handler and set on the figure so it has
            // extents before the mover computes the pivot.
            Rectangle2D boundBox = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(txtFig, diagram.Presentor.View.ViewHandler);
            txtFig.SetBoundBoxes(boundBox);

            _copyFigures = new List<IFigure>() { txtFig };

			_figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures);
		}

		public CircuitPasteTool(ICircuitDesign design, List<IFigure> fs) 
            : base(design.Presentor.SelectionService,
					design.Presentor.FigureContainer,
					design.Presentor.View)
		{
			_diagram = design;
			_sc = design.Presentor.SnapController;
			
			// The caller's list is used as is, so moving the preview moves the caller's figures.
			_copyFigures = fs;
			
			_figuresMover = new CircuitPasteFiguresMover(design, null, _copyFigures);
			_fromFile = true;
		}
		#region IController의 Implemented Method

		/// <summary>
		/// Mouse가 눌러졌을 경우 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseDown(MouseEventArgs e)
		{
			// Only a left click pastes, and the preview stays active afterwards for further
			// pastes.
			if (e.Button != MouseButtons.Left) return;

			Paste();
			// Drawing order is rebuilt after the new figures are added.
			CADUtil.ReorderDrawingObjs(_diagram.Presentor);
		}

		/// <summary>
		/// Mouse가 연속으로 눌러졌을 경우 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseDoubleDown(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Mouse 이동시 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseMove(MouseEventArgs e)
		{
			// Moves the preview under the cursor and repaints only the dynamic layer.
			_figuresMover.Move(e.Location);
			m_view.UpdateDynamicView();
		}

		/// <summary>
		/// Mouse 버튼이 눌러져 있지 않는 상태에서 Mouse가 이동시 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseUp(MouseEventArgs e)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public void OnKeyDown(KeyEventArgs e)
		{
		}

		/// <summary>
		/// Double Buffer 사용시 다시 그리는 함수
		/// </summary>
		public void Update()
		{
		}
		#endregion

		/// <summary>
		/// 배선을 내릴 때 마우스에 배선을 그리는 함수
		/// </summary>
		/// <param name="graphics"></param>
		public void Redraw(Graphics graphics)
		{
            foreach (var f in _copyFigures)
            {
                // Back-filled text figures are skipped when their attribute is hidden on the
                // owning schematic.
                if (f is BackFillTextFigure)
                {
                    if (!TextVisibleAttribute(f))
                    {
                        continue;
                    }
                }
                f.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
            }
          
                
            // The snap marker appears only in primitive-based mode, the only mode where Move uses
            // the snap controller.
            if (_figuresMover.IsPivotPointPrimitiveBase && _sc.ExistSnapPoint)
			{
				_sc.Draw(graphics);
			}
		}

        public bool TextVisibleAttribute(IFigure fig)
        {
            // Finds the owning schematic. The text counts as hidden only when that schematic's
            // visibility entry for the text's key is not 1, and it counts as visible when there is
            // no schematic or no entry.
            var parentSchmId = CircuitDesignPackage.FindQueries.ParentSchmId(_diagram, fig.UniqueName);
            var schm = CircuitDesignPackage.FindQueries.Schm(_diagram, parentSchmId);

            if (schm != null)
            {
                // Collects the FollowTexts keys that map to this figure, and only the first one is
                // checked.
                var a = new List<string>(from x in schm.FollowTexts where x.Value == fig.UniqueName select (x.Key));
                if (schm.VisibleAttributes.ContainsKey(a[0].ToString()))
                {
                    var visibleAtt = schm.VisibleAttributes[a[0].ToString()];
                    if (visibleAtt != 1) return false;
                }
            }
            return true;
        }

        public virtual void Paste()
		{
            // The figure-list branch does not call RenderAll.
            if(_fromFile)
            {
				AbovePasterFromFile apff = new AbovePasterFromFile(_diagram, _copyFigures);
				apff.Paste();
            }
			else
			{
                if (_ci != null)
                {
                    // Primitive-only copies paste at once, while copies with components first ask
                    // for a copy mode and are pasted only if the dialog returns OK.
                    if (_ci.OnlyPrimitive)
                    {
                        AbovePaster paster = new AbovePaster(_diagram, _ci);
                        paster.Paste();
                    }
                    else // for Inserted Components
                    {
                        FrmSelectPasteMode wnd = new FrmSelectPasteMode();
                        if (wnd.ShowDialog() == DialogResult.OK)
                        {
                            _ci.CopyMode = wnd.SelCopyMode;
                            AbovePaster paster = new AbovePaster(_diagram, _ci);
                            paster.Paste();
                        }
                    }
                }
                else if (_cifsm != null)
                {
                    // Symbol-module copies ask for a copy mode only when they contain an entity
                    // model, and a cancelled dialog returns without pasting or re-rendering.
                    if (_cifsm.ContainsEntityModel)
                    {
                        FrmSelectPasteMode wnd = new FrmSelectPasteMode();
                        if (wnd.ShowDialog() != DialogResult.OK) return;

                        _cifsm.CopyMode = wnd.SelCopyMode;
                    }

                    AbovePasterFromSymbolModule paster = new AbovePasterFromSymbolModule(_diagram, _cifsm);
                    paster.Paste();
                }
                else
                {
                    // Bitmap and text sources end here, and each figure gets its own external
                    // paster.
                    foreach (IFigure fig in _copyFigures)
                    {
                        AbovePasterExternal paster = new AbovePasterExternal(_diagram, new List<IFigure>() { fig });
                        paster.Paste();
                    }
                }

                // Fully re-renders the view after any non-file paste, including when the copy-mode
                // dialog was cancelled for a CopyInfo source.
                m_view.RenderAll(true);
            }
        }
	}
}
