/*
 * Builds an undoable change of a figure's stroke colour, fill colour, dash pattern and width from
 * a GraphicalInfo, and keeps the figure's prior PenStyle so the change can be reversed. When no
 * layer is given, the figure is wrapped in a BaseFigureAction. Filling an unfilled circle,
 * rectangle, ellipse or closed polyline then deletes that figure from the container and adds a new
 * filled figure built from its geometry, held by a second BaseFigureAction. From then on, redo and
 * undo swap the two figures in the container. Without a replacement, or when a layer is given, the
 * styles are written onto the figure itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Action {
    public class ChangeFigurePropertyAction : AbstractAction {
        readonly ICircuitDesign _design;
        readonly IFigure _figure;
        /// <summary>
        /// Starts as the same instance as _figure, so the in-place branches of
        /// ExecuteChangingFillColor edit the original figure through it.
        /// </summary>
        IFigure _newfigure;
        readonly PenStyle _oldStyle;
        readonly PenStyle _newStyle;
        Color _oldTxtColor;
        Color _newTxtColor;
        ILayer _lyr;
        /// <summary>
        /// Created only when no layer is given; its presence selects the container-based path in
        /// ExecuteChangingFillColor.
        /// </summary>
        BaseFigureAction _oldA;
        /// <summary>
        /// Set only after an execute has replaced an unfilled shape with a filled one; from then
        /// on, execute and undo swap figures instead of restyling them.
        /// </summary>
        BaseFigureAction _newA;

        public ChangeFigurePropertyAction(ICircuitDesign design, IFigure figure, ILayer lyr, GraphicalInfo gi) {
            _design = design;
            _lyr = lyr;
            _figure = figure; // const
            _newfigure = figure;

            _oldStyle = figure.GetStyle();
            // A GraphicalInfo height of 0 keeps the current width: with gi.Height 0 and a stroke
            // thickness of 2, the new width is 2.
            var thickness = (gi.Height == 0) ? figure.StrokeThickness : gi.Height;
            var lineColor = Color.Empty;
            var fillColor = Color.Empty;
            // Compound figures take their default line colour from their first child figure and
            // never get a fill colour, so _newStyle.FillColor stays Empty for them.
            if (figure is CompoundFigure) {
                var cFig = figure as CompoundFigure;
                lineColor = (gi.Color == Color.Empty) ? cFig.Figures[0].StrokeColor : gi.Color;
            } else {
                lineColor = (gi.Color == Color.Empty) ? figure.StrokeColor : gi.Color;
                // Color.Empty as fill colour means no fill change, and the later code tests for it
                // before filling or converting a shape.
                fillColor = (gi.FillColor == Color.Empty) ? Color.Empty : gi.FillColor;
            }
              
            _newStyle = new PenStyle() { Color = lineColor, FillColor = fillColor, DashStyle = gi.Dashstyle };
            _newStyle.Width = thickness;

            // The undo text colour is fixed at Cyan, not read from the figure; the redo text
            // colour follows the new line colour.
            _oldTxtColor = Color.Cyan;
            _newTxtColor = lineColor;

            if (_lyr == null) _oldA = new BaseFigureAction(_figure, _design.Presentor.FigureContainer, _design.Presentor.SelectionService, false);
        }

        protected override void ExecuteCore() {
            // Both actions exist only after an earlier execute built a replacement figure, so a
            // redo removes the original again and re-adds the filled copy.
            if (_oldA != null && _newA != null) {
                if (_figure is CircleFigure
                    || _figure is FillCircleFigure
                    || _figure is EllipseFigure
                    || _figure is FillEllipseFigure
                    || _figure is RectangleFigure
                    || _figure is FillRectFigure
                    || _figure is PolylineFigure
                    || _figure is FillPolylineFigure) {
                    _oldA.DeleteFigure();
                    _newA.AddFigure();
                }
            } else {
                ExecuteChangingFillColor(_newStyle, _newTxtColor);
                // When a replacement was made, ExecuteChangingFillColor has already set its
                // pattern and thickness, so only the in-place case is updated here.
                if (_newA == null) {
                    _figure.SetLinePattern(_newStyle.DashStyle);
                    _figure.SetLineThickness(_newStyle.Width);
                }
            }
        }

        protected override void UnExecuteCore() {
            // Undoing a replacement puts the original unfilled figure back; its style was not
            // touched when the copy was built, so it needs no restyling.
            if (_newA != null) {
                if (_figure is CircleFigure
                    || _figure is FillCircleFigure
                    || _figure is EllipseFigure
                    || _figure is FillEllipseFigure
                    || _figure is RectangleFigure
                    || _figure is FillRectFigure
                    || _figure is PolylineFigure
                    || _figure is FillPolylineFigure) {
                    _newA.DeleteFigure();
                    _oldA.AddFigure();
                }
            } else {
                // Without a replacement, the saved PenStyle and the Cyan text colour are written
                // back onto the figure.
                ExecuteChangingFillColor(_oldStyle, _oldTxtColor);
                _figure.SetLinePattern(_oldStyle.DashStyle);
                _figure.SetLineThickness(_oldStyle.Width);
            }
        }

        void ExecuteChangingFillColor(PenStyle style, Color txtColor) {
            IFigure newFig = null;
            IFigureContainer figContainer = _design.Presentor.FigureContainer;
            ISelectionService selService = _design.Presentor.SelectionService;
            // The Fill* checks run before the plain shape checks, so a figure that is already
            // filled only gets its stroke colour, and its fill colour if one is set, changed in
            // place.
            if (_oldA != null) {
                if (_figure is FillCircleFigure) {
                    var fig = _newfigure as FillCircleFigure;
                    fig.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty) fig.FillColor = style.FillColor;
                } else if (_figure is FillEllipseFigure) {
                    var fig = _newfigure as FillEllipseFigure;
                    fig.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty) fig.FillColor = style.FillColor;
                } else if (_figure is FillRectFigure) {
                    var fig = _newfigure as FillRectFigure;
                    fig.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty) fig.FillColor = style.FillColor;
                } else if (_figure is FillPolylineFigure) {
                    var fig = _newfigure as FillPolylineFigure;
                    fig.StrokeColor = style.Color;
                    if (style.FillColor != Color.Empty) fig.FillColor = style.FillColor;
                }
                else if (_figure is CircleFigure &&
                         !(_figure is ArcFigure)) // arcFigure는 FillColor의 Figure가 나올수 없음
                {
                    // A fill colour turns a plain circle into a new FillCircleFigure with the same
                    // centre and radius, after _oldA removes the original from the container; the
                    // rectangle and ellipse branches below follow the same pattern.
                    if (style.FillColor != Color.Empty) {
                        _oldA.DeleteFigure();
                        var old = _newfigure as ICircle;
                        newFig = new FillCircleFigure(old.CenterX, old.CenterY, old.Radius, style.FillColor);
                        newFig.StrokeColor = style.Color;
                    } else {
                        var fig = _newfigure as CircleFigure;
                        fig.StrokeColor = style.Color;
                    }
                } else if (_figure is RectangleFigure) {
                    if (style.FillColor != Color.Empty) {
                        _oldA.DeleteFigure();
                        var old = _newfigure as IRect;
                        newFig = new FillRectFigure(old, style.FillColor);
                        newFig.StrokeColor = style.Color;
                    } else {
                        var fig = _newfigure as RectangleFigure;
                        fig.StrokeColor = style.Color;
                    }
                } else if (_figure is EllipseFigure) {
                    if (style.FillColor != Color.Empty) {
                        _oldA.DeleteFigure();
                        var old = _newfigure as EllipseFigure;
                        newFig = new FillEllipseFigure(old.CenterX, old.CenterY, old.Major, old.Minor, style.FillColor);
                        newFig.StrokeColor = style.Color;
                    } else {
                        var fig = _newfigure as EllipseFigure;
                        fig.StrokeColor = style.Color;
                    }
                } else if (_figure is PolylineFigure) {
                    // Only a closed polyline is converted to a FillPolylineFigure; an open one
                    // keeps its type and gets just the stroke colour, even when a fill colour is
                    // set.
                    if ((_figure as PolylineFigure).IsClosed) {
                        if (style.FillColor != Color.Empty) {
                            _oldA.DeleteFigure();
                            var old = _newfigure as PolylineFigure;
                            newFig = new FillPolylineFigure(old.Points, style.FillColor);
                            newFig.StrokeColor = style.Color;
                        } else {
                            _newfigure.StrokeColor = style.Color;
                        }
                    } else {
                        _newfigure.StrokeColor = style.Color;
                    }
                } else if (_figure is ILineSegment
                           || _figure is ArcFigure
                           || _figure is BezierSplineFigure
                    ) {
                    // The fill colour is ignored for lines, arcs and Bezier splines; only the
                    // stroke colour is applied.
                    _newfigure.StrokeColor = style.Color;
                } else if (_figure is CompoundFigure) //LeaderLine
                {
                    // A compound figure receives the text colour along with the line colour.
                    _newfigure.SetLineColor(style.Color, txtColor); 
                }
                // The replacement gets the target dash pattern and width and is added through a
                // new BaseFigureAction, which becomes _newA and switches later executes to
                // swapping.
                if (newFig != null) {
                    newFig.SetLinePattern(style.DashStyle);
                    newFig.SetLineThickness(style.Width);
                    _newA = new BaseFigureAction(newFig, figContainer, selService,
                                                 false);
                    _newA.AddFigure();
                }
            } else {
                // With a layer there is no container handling: every property is set on the figure
                // itself, and the fill is set only when one is given.
                _figure.SetLineColor(style.Color, txtColor);
                _figure.SetLinePattern(style.DashStyle);
                _figure.SetLineThickness(style.Width);
                if(style.FillColor != Color.Empty) _figure.SetFillColor(style.FillColor);
            }
        }

        void ChangeWireGraphics(PenStyle ps) {
            var wireParts = GraphicsUtil.ReSelectApplyStyleFigures(_design, new List<IFigure>() {_figure});
            //컬러
            foreach (var figure in wireParts) figure.SetStyle(ps);
        }
    }
}
