/*
 * Shows figures waiting to be pasted under the cursor, then commits them on a left click. Each of
 * the five constructors builds the preview list from a different source: a copied CopyInfo, a
 * copied CopyInfoFromSymbolModule, a bitmap wrapped in an ImageFigure, a string wrapped in a
 * TextFigure, or a figure list that is flagged as coming from a file. Mouse moves pass the cursor
 * location to a CircuitPasteFiguresMover built over that same list, and Redraw outlines the list.
 * Paste picks a paster class from whichever source was set, and OnMouseDown reorders the drawing
 * objects afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPresentor.Typicals;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Util;
using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool
{
    public class CircuitPasteTool : BaseDrawTool, IController
    {
        readonly ICircuitDesign _diagram;
        /// <summary>
        /// The same list instance is handed to the figures mover and drawn by Redraw.
        /// </summary>
        readonly IList<IFigure> _copyFigures;
        readonly CircuitPasteFiguresMover _figuresMover;

        ISnapController _sc;

        /// <summary>
        /// Only the matching constructor sets _ci or _cifsm, so at most one of them is non-null,
        /// and Paste tests them in that order to choose a paster.
        /// </summary>
        CopyInfo _ci;
        CopyInfoFromSymbolModule _cifsm;

        /// <summary>
        /// Set only by the figure-list constructor; it makes Paste skip every other source check.
        /// </summary>
        bool _fromFile = false;

        public CircuitPasteTool(ICircuitDesign diagram, CopyInfo ci)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _sc = diagram.Presentor.SnapController;
            // Paste later writes CopyMode on the object returned by Copy, not on the caller's ci.
            _ci = ci.Copy();

            _copyFigures = new List<IFigure>(_ci.Figures.Values);
            _figuresMover = new CircuitPasteFiguresMover(diagram, ci, _copyFigures, false);
        }

        public CircuitPasteTool(ICircuitDesign diagram, CopyInfoFromSymbolModule cifsm)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _sc = diagram.Presentor.SnapController;
            _cifsm = cifsm.Copy();

            _copyFigures = new List<IFigure>(_cifsm.Figures.Values);
            _figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures, false);
        }

        public CircuitPasteTool(ICircuitDesign diagram, Bitmap bmp)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _sc = diagram.Presentor.SnapController;

            // Image width in drawing units is 1.0 without a sheet, otherwise ten grid steps; for
            // example, GridStepX 2.5 gives 25.
            double unitLength = 1.0;
            if (this._diagram.Sheet != null)
                unitLength = _diagram.Sheet.GridStepX * 10;

            // Height keeps the bitmap's aspect ratio: a 200 by 100 bitmap gives ratio 0.5, so a
            // width of 25 yields a height of 12.5.
            double ratio = (double)(bmp.Height) / (double)(bmp.Width);

            ImageFigure imgFig = new ImageFigure(bmp, "", (double)bmp.Width, (double)bmp.Height, 0, 0, unitLength, unitLength * ratio);
            _copyFigures = new List<IFigure>() { imgFig };
            _figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures, false);
        }

        public CircuitPasteTool(ICircuitDesign diagram, string txt)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _sc = diagram.Presentor.SnapController;

            // Text height is 2.0 without a sheet, otherwise 0.8 of a grid step; for example,
            // GridStepX 5 gives 4.
            double unitLength = 2.0;
            if (this._diagram.Sheet != null)
                unitLength = _diagram.Sheet.GridStepX * 0.8;

            TextFigure textFigure = new TextFigure(txt, new PointD(0, 0), unitLength);
            // The bound box is measured through the view handler and set before the mover receives
            // the figure.
            Rectangle2D textbbox = FigureItemUtil.GetTextBoundBox(textFigure, diagram.Presentor.View.ViewHandler);
            textFigure.SetBoundBoxes(textbbox);

            _copyFigures = new List<IFigure>() { textFigure };
            _figuresMover = new CircuitPasteFiguresMover(diagram, null, _copyFigures, false);
        }

        public CircuitPasteTool(ICircuitDesign design, List<IFigure> fs)
            : base(design.Presentor.SelectionService, design.Presentor.FigureContainer, design.Presentor.View)
        {
            _diagram = design;
            _sc = design.Presentor.SnapController;

            // The caller's list is used as given, so the caller's own figure objects are previewed
            // and pasted.
            _copyFigures = fs;
            _figuresMover = new CircuitPasteFiguresMover(design, null, _copyFigures, false);

            _fromFile = true;
        }


        #region IController Members

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Paste();

            // This runs after every left click, including when Paste returned because the mode
            // dialog was cancelled.
            CADUtil.ReorderDrawingObjs(_diagram.Presentor);
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseMove(MouseEventArgs e)
        {
            _figuresMover.Move(e.Location);
            this.m_view.UpdateDynamicView();
        }
        public void OnMouseUp(MouseEventArgs e) { }
        public void OnKeyDown(KeyEventArgs e) { }
        public void Update() { }

        public void Redraw(Graphics graphics)
        {
            // subject to move
            foreach (IFigure fig in _copyFigures)
            {
                fig.HighlightDraw(graphics, this.m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
            }

            // The snap marker is drawn only when the mover's pivot is primitive based and the snap
            // controller currently holds a snap point.
            if (_figuresMover.IsPivotPointPrimitiveBase && _sc.ExistSnapPoint)
            {
                _sc.Draw(graphics);
            }
        }

        public virtual void Paste()
        {
            // Figures from a file go straight to AbovePasterFromFile, and this branch does no
            // RenderAll.
            if (_fromFile)
            {
                AbovePasterFromFile pasterFromFile = new AbovePasterFromFile(_diagram, _copyFigures);
                pasterFromFile.Paste();
            }
            else
            {
                if (_ci != null)
                {
                    // A copy made only of primitives pastes without asking. Otherwise a dialog
                    // picks the copy mode, and cancelling it pastes nothing.
                    if (_ci.OnlyPrimitive)
                    {
                        AbovePaster paster = new AbovePaster(_diagram, _ci);
                        paster.Paste();
                    }
                    else
                    {
                        FrmSelectPasteMode frm = new FrmSelectPasteMode();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            _ci.CopyMode = frm.SelCopyMode;
                            AbovePaster paster = new AbovePaster(_diagram, _ci);
                            paster.Paste();
                        }
                    }
                }
                else if (_cifsm != null)
                {
                    // The mode dialog appears only when an entity model is included; cancelling
                    // returns before both the paste and the render.
                    if (_cifsm.ContainsEntityModel)
                    {
                        FrmSelectPasteMode frm = new FrmSelectPasteMode();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            _cifsm.CopyMode = frm.SelCopyMode;
                        }
                        else return;
                    }

                    AbovePasterFromSymbolModule abovePasterFromSymbolModule = new AbovePasterFromSymbolModule(_diagram, _cifsm);
                    abovePasterFromSymbolModule.Paste();
                }
                else
                {
                    // This branch is reached by the bitmap and text constructors, and each figure
                    // is pasted through its own AbovePasterExternal.
                    foreach (IFigure curFigure in _copyFigures)
                    {
                        AbovePasterExternal abovePasterExternal = new AbovePasterExternal(_diagram, new List<IFigure>() { curFigure });
                        abovePasterExternal.Paste();
                    }
                }

                m_view.RenderAll(true);
            }
            
        }
        #endregion

    }
}
