/*
 * Undoable action that sets a figure's line color with GraphicsUtil.SetColor and restores the
 * earlier color on undo. The old color is read once in the constructor: StrokeColor for a
 * CompoundFigure, otherwise GraphicsUtil.RealStrokeColor.
 */
using System.Drawing;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeColorAction : AbstractAction
    {
        #region field
        private readonly IFigure _f;
        private Color _oldLineColor;
        private Color _newLineColor;
        #endregion

        #region constructor

        public ChangeColorAction(IFigure f,Color lineColor)
        {
            _f = f;
            _oldLineColor = f is CompoundFigure ? (f as CompoundFigure).StrokeColor
                                                : GraphicsUtil.RealStrokeColor(f);

            _newLineColor = lineColor;
        }

        #endregion
        protected override void ExecuteCore()
        {            
            GraphicsUtil.SetColor(_f,_newLineColor);
        }

        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetColor(_f, _oldLineColor);
        }

        public Color OldColor
        {
            get { return _oldLineColor; }
        }

        public Color NewColor
        {
            get { return _newLineColor; }
            // Changing NewColor affects the next execute only; what undo restores stays the color
            // captured at construction.
            set { _newLineColor = value; }
        }

    }
}
