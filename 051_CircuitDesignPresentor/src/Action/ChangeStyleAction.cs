/*
 * Undoably applies a GraphicalInfo's line color, fill color, dash style and thickness to a figure.
 * The figure's current values are captured at construction so undo can put them back.
 */
using System;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeStyleAction : AbstractAction
    {
        private readonly IFigure _f;
        private Color _oldLineColor;
        private Color _newLineColor;
        private Color _oldFillColor;
        private Color _newFillColor;
        private PenStyle _oldStyle;
        private PenStyle _newStyle;

        public ChangeStyleAction(IFigure f, GraphicalInfo gi)
        {
            _f = f;
            _oldLineColor = (f is CompoundFigure ? (f as CompoundFigure).StrokeColor : GraphicsUtil.RealStrokeColor(f));
            _newLineColor = gi.Color;
            // Stays Empty unless the figure is one of the four fill figure types, each of which
            // exposes a FillColor to read.
            _oldFillColor = Color.Empty;
            if (_f is FillCircleFigure) _oldFillColor = (_f as FillCircleFigure).FillColor;
            else if (_f is FillEllipseFigure) _oldFillColor = (_f as FillEllipseFigure).FillColor;
            else if (_f is FillRectFigure) _oldFillColor = (_f as FillRectFigure).FillColor;
            else if (_f is FillPolylineFigure) _oldFillColor = (_f as FillPolylineFigure).FillColor;
            _newFillColor = gi.FillColor;
            _oldStyle = GraphicsUtil.GetStyle(f);
            // Width takes gi.Height. Execute applies only DashStyle and Width from this style; the
            // colors come from the separate fields.
            _newStyle = new PenStyle()
            {
                Color = gi.Color,
                Width = gi.Height,
                FillColor = gi.FillColor,
                DashStyle = gi.Dashstyle
            };
        }

        protected override void ExecuteCore()
        {
            GraphicsUtil.SetColor(_f, _newLineColor);
            // An Empty fill in the GraphicalInfo leaves the figure's fill as it is.
            if (_newFillColor != Color.Empty)
                GraphicsUtil.SetFillColor(_f, _newFillColor);
            GraphicsUtil.SetLinePattern(_f, _newStyle.DashStyle);
            GraphicsUtil.SetLineThickness(_f, _newStyle.Width);
        }

        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetColor(_f, _oldLineColor);
            // The fill is restored only when one was captured, so for a figure outside the four
            // fill types undo does not touch the fill.
            if (_oldFillColor != Color.Empty)
                GraphicsUtil.SetFillColor(_f, _oldFillColor);
            GraphicsUtil.SetLinePattern(_f, _oldStyle.DashStyle);
            GraphicsUtil.SetLineThickness(_f, _oldStyle.Width);
        }
        public Color OldColor
        {
            get { return _oldLineColor; }
        }
        public Color NewColor
        {
            // Changes only the line color Execute applies; _newStyle keeps the color from the
            // GraphicalInfo.
            set { _newLineColor = value; }
            get { return _newLineColor; }
        }
        public Color OldFillColor
        {
            get { return _oldFillColor; }
        }
        public Color NewFillColor
        {
            get { return _newFillColor; }
        }
    }
}
