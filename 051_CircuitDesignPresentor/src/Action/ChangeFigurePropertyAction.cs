/*
 * Applies a new stroke colour, fill colour, dash pattern and width to one figure as an undoable
 * action. The constructor records the figure's current style and builds the target style, taking
 * any part the graphical info leaves empty from the figure itself. When no layer is passed, an
 * unfilled closed shape that is given a fill colour is not recoloured. Instead it is deleted and
 * replaced by a filled figure with the same geometry, and two BaseFigureAction wrappers let later
 * redo and undo just swap the two figures. In every other case the style is written onto the
 * existing figure in place.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.ExtendFigure;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.Action
{
    public class ChangeFigurePropertyAction : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _figure;
        /// <summary>
        /// Assigned only in the constructor, so it holds the same reference as _figure; the
        /// in-place recolouring branches read it through casts.
        /// </summary>
        private IFigure _newfigure;
        private readonly PenStyle _oldStyle;
        private readonly PenStyle _newStyle;
        private Color _oldTxtColor;
        private Color _newTxtColor;
        private ILayer _lyr;
        /// <summary>
        /// Wrapper for the original figure, created only when no layer is passed. Whether it exists
        /// decides which path ExecuteChangingFillColor takes, and only the path that has it can
        /// replace figures.
        /// </summary>
        private BaseFigureAction _oldA;
        /// <summary>
        /// Wrapper for the filled replacement figure. It stays null until ExecuteChangingFillColor
        /// builds one, and from then on ExecuteCore and UnExecuteCore swap figures instead of
        /// restyling them.
        /// </summary>
        private BaseFigureAction _newA;

        public ChangeFigurePropertyAction(ICircuitDesign design,
            IFigure figure,
            ILayer lyr,
            GraphicalInfo gi)
        {
            _design = design;
            _lyr = lyr;
            _figure = figure;
            _newfigure = figure;
            _oldStyle = GraphicsUtil.GetStyle(figure);
            // A zero height means keep the current thickness: gi.Height 0 on a figure of thickness
            // 2 gives width 2, while gi.Height 3 gives width 3.
            var sw = gi.Height == 0 ? figure.StrokeThickness : gi.Height;
            var scolor = Color.Empty;
            var fcolor = Color.Empty;
            // A compound figure takes its fallback stroke colour from its first child. Its fill
            // colour stays empty, which later steps read as no fill change.
            if (figure is CompoundFigure)
            {
                var cfr = figure as CompoundFigure;
                scolor = gi.Color == Color.Empty ? cfr.Figures[0].StrokeColor : gi.Color;
            }
            else
            {
                scolor = gi.Color == Color.Empty ? figure.StrokeColor : gi.Color;
                // Both branches yield gi.FillColor; an empty value later means no fill is applied.
                fcolor = gi.FillColor == Color.Empty ? Color.Empty : gi.FillColor;
            }
            _newStyle = new PenStyle()
            {
                Color = scolor,
                FillColor = fcolor,
                DashStyle = gi.Dashstyle,
            };
            _newStyle.Width = sw;

            // Undo sets the text colour to this fixed value rather than to a recorded one, while
            // the new text colour follows the stroke colour.
            _oldTxtColor = System.Drawing.Color.Cyan;
            _newTxtColor = scolor;
            if (_lyr == null)
                _oldA = new BaseFigureAction(_figure, _design.Presentor.FigureContainer, _design.Presentor.SelectionService, false);
        }

        /// <summary>
        /// On the first run _newA is null, so the style is applied and a replacement may be built.
        /// On redo after undo both wrappers exist, and the listed shape types just delete the
        /// original and add the replacement again.
        /// </summary>
        protected override void ExecuteCore()
        {
            if (_oldA != null && _newA != null)
            {
                if (_figure is CircleFigure ||
                        _figure is FillCircleFigure ||
                        _figure is EllipseFigure ||
                        _figure is FillEllipseFigure ||
                        _figure is RectangleFigure ||
                        _figure is FillRectFigure ||
                        _figure is PolylineFigure ||
                        _figure is FillPolylineFigure)
                {
                    _oldA.DeleteFigure();
                    _newA.AddFigure();
                }
            }
            else
            {
                ExecuteChangingFillColor(_newStyle, _newTxtColor);
                // No replacement was built, so dash and width go onto the original figure; a
                // replacement has them already.
                if (_newA == null)
                {
                    GraphicsUtil.SetLinePattern(_figure, _newStyle.DashStyle);
                    GraphicsUtil.SetLineThickness(_figure, _newStyle.Width);
                }
            }
        }

        /// <summary>
        /// If a replacement exists, it is removed and the original is added back; otherwise the
        /// recorded old style is written back onto the figure.
        /// </summary>
        protected override void UnExecuteCore()
        {
            if (_newA != null)
            {
                if (_figure is CircleFigure ||
                        _figure is FillCircleFigure ||
                        _figure is EllipseFigure ||
                        _figure is FillEllipseFigure ||
                        _figure is RectangleFigure ||
                        _figure is FillRectFigure ||
                        _figure is PolylineFigure ||
                        _figure is FillPolylineFigure)
                {
                    _newA.DeleteFigure();
                    _oldA.AddFigure();
                }
            }
            else
            {
                ExecuteChangingFillColor(_oldStyle, _oldTxtColor);
                GraphicsUtil.SetLinePattern(_figure, _oldStyle.DashStyle);
                GraphicsUtil.SetLineThickness(_figure, _oldStyle.Width);
            }
        }

        /// <summary>
        /// Chooses its path by _oldA. With it, filled shapes are recoloured in place, and unfilled
        /// circles, rectangles, ellipses and closed polylines that are given a fill colour are
        /// deleted and rebuilt as filled figures. Without it, every part of the style is set on
        /// _figure through GraphicsUtil.
        /// </summary>
        private void ExecuteChangingFillColor(PenStyle style, Color txtColor)
        {
            IFigure fig = null;
            var container = _design.Presentor.FigureContainer;
            var selService = _design.Presentor.SelectionService;
            if (_oldA != null)
            {
                if (_figure is FillCircleFigure)
                {
                    var fill = _newfigure as FillCircleFigure;
                    fill.StrokeColor = style.Color;
                    // An empty fill colour leaves the current fill unchanged.
                    if (style.FillColor != Color.Empty)
                        fill.FillColor = style.FillColor;
                }
                else if (_figure is FillEllipseFigure) 
                {
                    var fill = _newfigure as FillEllipseFigure;
                    fill.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty)
                        fill.FillColor = style.FillColor;
                }
                else if (_figure is FillRectFigure) 
                {
                    var fill = _newfigure as FillRectFigure;
                    fill.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty)
                        fill.FillColor = style.FillColor;
                }
                else if (_figure is FillPolylineFigure)
                {
                    var fill = _newfigure as FillPolylineFigure;
                    fill.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty)
                        fill.FillColor = style.FillColor;
                }
                else if (_figure is CircleFigure && !(_figure is ArcFigure))
                {
                    // Arcs are kept out of this branch and are only recoloured further down. A
                    // plain circle given a fill colour is removed and rebuilt as a filled circle
                    // from its centre and radius.
                    if (style.FillColor != Color.Empty)
                    {
                        _oldA.DeleteFigure();
                        var c = _newfigure as ZenbeNex.Kernel.ICircle;
                        fig = new FillCircleFigure(c.CenterX, c.CenterY, c.Radius, style.FillColor);
                        fig.StrokeColor = style.Color;
                    }
                    else 
                    {
                        var circ = _newfigure as CircleFigure;
                        circ.StrokeColor = style.Color;
                    }
                }
                else if (_figure is RectangleFigure)
                {
                    if (style.FillColor != Color.Empty)
                    {
                        _oldA.DeleteFigure();
                        var rect = _newfigure as ZenbeNex.Kernel.IRect;
                        fig = new FillRectFigure(rect, style.FillColor);
                        fig.StrokeColor = style.Color;
                    }
                    else
                    {
                        var rect = _newfigure as RectangleFigure;
                        rect.StrokeColor = style.Color;
                    }
                }
                else if (_figure is EllipseFigure)
                {
                    if (style.FillColor != Color.Empty)
                    {
                        _oldA.DeleteFigure();
                        var elp = _newfigure as EllipseFigure;
                        fig = new FillEllipseFigure(elp.CenterX, elp.CenterY, elp.Major, elp.Minor, style.FillColor);
                        fig.StrokeColor = style.Color;
                    }
                    else
                    {
                        var elp = _newfigure as EllipseFigure;
                        elp.StrokeColor = style.Color;
                    }
                }
                else if (_figure is PolylineFigure)
                {
                    // Only a closed polyline can become filled; an open one just takes the stroke
                    // colour.
                    if ((_figure as PolylineFigure).IsClosed)
                    {
                        if (style.FillColor != Color.Empty)
                        {
                            _oldA.DeleteFigure();
                            var pl = _newfigure as PolylineFigure;
                            fig = new FillPolylineFigure(pl.Points, style.FillColor);
                            fig.StrokeColor = style.Color;
                        }
                        else
                        {
                            _newfigure.StrokeColor = style.Color;
                        }
                    }
                    else
                    {
                        _newfigure.StrokeColor = style.Color;
                    }
                }
                else if (_figure is ZenbeNex.Kernel.ILineSegment || _figure is ArcFigure || _figure is BezierSplineFigure)
                {
                    _newfigure.StrokeColor = style.Color;
                }
                else if (_figure is CompoundFigure)
                {
                    // On this path, compound figures are the only ones that also receive the text
                    // colour.
                    GraphicsUtil.SetLineColor(_newfigure, style.Color, txtColor);
                }
                // A replacement was built. It gets dash and width here, is wrapped in _newA and
                // added, and this switches later redo and undo to the swap path.
                if (fig != null)
                {
                    GraphicsUtil.SetLinePattern(fig, style.DashStyle);
                    GraphicsUtil.SetLineThickness(fig, style.Width);
                    _newA = new BaseFigureAction(fig, container, selService, false);
                    _newA.AddFigure();
                }
            }
            else
            {
                GraphicsUtil.SetLineColor(_figure, style.Color, txtColor);
                GraphicsUtil.SetLinePattern(_figure, style.DashStyle);
                GraphicsUtil.SetLineThickness(_figure, style.Width);
                // Fill is set only when a colour is given, so an empty fill keeps the existing
                // one.
                if (style.FillColor != Color.Empty)
                    GraphicsUtil.SetFillColor(_figure, style.FillColor);
            }
        }

        /// <summary>
        /// Applies one pen style to each figure that GraphicsUtil re-selects for _figure in the
        /// design.
        /// </summary>
        private void ChangeWireGraphics(PenStyle ps)
        {
            var figs = GraphicsUtil.ReSelectApplyStyleFigures(_design, new List<IFigure>() { _figure });
            foreach (var item in figs)
            {
                GraphicsUtil.SetStyle(item, ps);
            }
        }
    }

}
