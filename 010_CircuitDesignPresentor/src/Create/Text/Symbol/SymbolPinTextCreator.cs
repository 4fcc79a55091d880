/*
 * Creates and repositions the text of a symbol pin so that it sits beside the pin's boundary,
 * rotated to suit the pin direction. Create builds a fresh figure. UpdateRepositionActions copies
 * the label already following the connection, repositions it through Update and records the change
 * as an update action. PositionControl does all the placement, and AttributesIntervalValue turns
 * the attribute key into a step count that pushes a "Number" label one text size further out than
 * a "Name" label.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Entity.Schematic.Shape; (no file declares this namespace)

namespace CircuitDesignPresentor.Create.Text.Symbol
{
    public class SymbolPinTextCreator : TextCreator
    {
        private SchmConn _schm = null;
        private IRectangle2D _boundary = null;
        private Direction _dir;

        public SymbolPinTextCreator(CircuitDesignPackage.Document.ICircuitDesign design,CircuitDesignPackage.Connectivity.SchmConn updatePinSchm, ZenbeNex.Kernel.IRectangle2D boundary, ZenbeNex.Direction pinDirect)
            : base(design)
        {
            _schm = updatePinSchm;
            _boundary = boundary;
            _dir = pinDirect;
        }
        #region Copy
        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            // The font style is looked up with a null connection rather than with _schm.
            fi = GetFontStyle((SchmConn)null, fi);
            IFigure text = NewTextFigure(_vh, name, attrKey, fi);
            Text = PositionControl(text, _boundary,_dir, AttributesIntervalValue(attrKey));
            return Text;
        }
        #endregion

        #region Update
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();
            IFigure orgText = GetFollowTextFigures(_schm, attrKey);
            // Update stores its result in Text, which is what the following update action records.
            this.Update(orgText, attrKey);
            AddUpdateAction(orgText,Text);
            return _actions;
        }
        public IFigure Update(IFigure orgText, string attrKey = "Name")
        {
            IFigure text = CopyTextFigure(_vh, orgText,true);
            Text = PositionControl(text, _boundary,_dir, AttributesIntervalValue(attrKey));
            return Text;
        }
        #endregion

        #region Private
        private IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct, int interval = 0)
        {
            if (text == null || boundary == null) return text;
            #region Rotate
            double d = 0;
            if (direct == Direction.Left || direct == Direction.Right) d = 90;
            // Left and Right pins get 90 degrees and all others 0; the figure is rotated about its
            // FitBox center only when its angle differs from that by more than 0.0001.
            if (!GeometryUtil.AreEqual(text.RotationAngle, d,0.0001))
            {
                int cat = text.Category;
                text = text.RotateAt(d, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                // RotateAt returns the figure used from here on, so the category read beforehand
                // is set back on it.
                text.Category = cat;
            }
            #endregion

            #region Text Position Control
            // Offsets grow with the interval: width 10, margin 2 and interval 1 give px = 12,
            // while interval 0 gives no offset.
            double px = text.FitBox.Width * interval + _margin * interval;
            double py = text.FitBox.Height * interval + _margin * interval;

            // Fixed to LEFT, so only the LEFT branches below take effect.
            NamePositions np = NamePositions.LEFT;
            double lx, ly;
            Vector2D v;
            if (direct == Direction.Left || direct == Direction.Right)
            {
                // Horizental
                lx = 0;
                ly = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                // The text's right edge ends _margin before boundary.X; for a Number label the
                // added px = width + margin then moves its left edge exactly to boundary.X.
                if (np == NamePositions.LEFT) lx = boundary.X - text.FitBox.Width - _margin;
                if (np == NamePositions.CENTER) lx = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                if (np == NamePositions.RIGHT) lx = boundary.X + boundary.Width + _margin;
                lx = lx + px;
                v = new Vector2D(lx - text.FitBox.X, ly - text.FitBox.Y);
                text.Move(v);
            }
            else
            {
                // Vertical
                lx = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                ly = 0;
                // Vertical pins place the text's Y at boundary.Top + _margin, and py then
                // subtracts one text height plus margin per interval step.
                if (np == NamePositions.LEFT) ly = boundary.Top + _margin;
                if (np == NamePositions.CENTER) ly = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                if (np == NamePositions.RIGHT) ly = boundary.Y - text.FitBox.Height - _margin;
                ly = ly - py;
                v = new Vector2D(lx - text.FitBox.X, ly - text.FitBox.Y);
                text.Move(v);
            }
            #endregion
            return text;
        }
        /// <summary>
        /// Name maps to 0 and Number to 1; any other key, including an empty one, maps to 0.
        /// </summary>
        private int AttributesIntervalValue(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey)) return 0;
            if (attrKey == "Name") return 0;
            if (attrKey == "Number") return 1;
            return 0;
        }
        #endregion
    }
}
