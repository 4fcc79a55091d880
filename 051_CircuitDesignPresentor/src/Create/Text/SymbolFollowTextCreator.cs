/*
 * Creates a text figure centred on a given point and passes the font info to NewTextFigure as
 * given, without looking up defaults.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Halcyon; (no file declares this namespace)
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create.Text
{
    public class SymbolFollowTextCreator : TextCreator
    {
        public SymbolFollowTextCreator(CircuitDesignPackage.Document.ICircuitDesign design)
        : base(design) { }

        public IFigure Create(string text, PointD position, string attrKey = "GeneralText", FontInfo fi = null)
        {
            IFigure newText = NewTextFigure(_vh, text, attrKey, fi);
            Text = PositionControl(newText, position);
            return Text;
        }
        #region PositionControl
        private IFigure PositionControl(IFigure text, PointD position, int interval = 0)
        {
            if (text == null) return text;

            Vector2D moveVec = new Vector2D(position.X - text.FitBox.CenterX, position.Y - text.FitBox.CenterY);
            text.Move(moveVec);

            // A nonzero interval moves the text by whole rows. With FitBox.Height 2.2, _margin 1
            // and interval 2, the shift is 2.2*2 + 1*2 = 6.4 along negative Y. Create always uses
            // 0, so it only centres the text.
            if (interval != 0)
            {
                double height = text.FitBox.Height * interval + _margin * interval;
                Vector2D upVec = new Vector2D(0, -height);
                text.Move(upVec);
            }

            return text;
        }
        #endregion      
    }
}
