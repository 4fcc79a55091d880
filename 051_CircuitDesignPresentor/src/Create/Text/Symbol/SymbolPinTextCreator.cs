/*
 * Places a symbol pin's attribute text beside the pin boundary and turns it 90 degrees for pins
 * facing Top or Bottom. Create builds a new figure and Update repositions a copy of an existing
 * one. Both go through PositionControl with a stacking step from AttributesIntervalValue, so
 * Number text is offset from Name text. UpdateRepositionActions finds the pin's existing text for
 * a key, repositions it and records the swap as an undo action.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.Text.Symbol
{
    public class SymbolPinTextCreator : TextCreator
    {
        private SchmConn _schm;
        private IRectangle2D _boundary;
        private Direction _dir;

        public SymbolPinTextCreator(ICircuitDesign design, SchmConn updatePinSchm, IRectangle2D boundary, Direction pinDirect) : base(design)
        {
            _schm = updatePinSchm;
            _boundary = boundary;
            _dir = pinDirect;
        }

        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            // No connection is passed to GetFontStyle, so no connection is consulted for the
            // style.
            fi = GetFontStyle(null, fi);
            IFigure text = NewTextFigure(_vh, name, attrKey, fi);
            Text = PositionControl(text, _boundary, _dir, AttributesIntervalValue(attrKey));
            return Text;
        }

        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();
            IFigure src = GetFollowTextFigures(_schm, attrKey);
            // Update stores its result in Text, which the next line reads, so Update must run
            // first.
            Update(src, attrKey);
            AddUpdateAction(src, Text);
            return _actions;
        }

        public IFigure Update(IFigure orgText, string attrKey = "Name")
        {
            IFigure text = CopyTextFigure(_vh, orgText, true);
            Text = PositionControl(text, _boundary, _dir, AttributesIntervalValue(attrKey));
            return Text;
        }

        private IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct, int interval = 0)
        {
            if (text == null || boundary == null) return text;
            double angle = 0;
            if (direct == Direction.Top || direct == Direction.Bottom) angle = 90;   // 텍스트 소스를 회전 시켜준다.

            // The category read before rotating is restored on the figure that RotateAt returns.
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                int ct = text.Category;
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = ct;
            }

            // Each interval step is one text size plus the margin. For example, width 8, margin 1
            // and interval 1 give an X gap of 9.
            double interval_gap_x = text.FitBox.Width * interval + _margin * interval, interval_gap_y = text.FitBox.Height * interval + _margin * interval;

            // nmPss is fixed at Top, so only the Top branches take effect. Vertical pins get the
            // text left of the boundary, and horizontal pins get it at boundary.Top plus the
            // margin.
            NamePositions nmPss = NamePositions.Top;
            if (direct == Direction.Top || direct == Direction.Bottom)
            {
                double movex = 0, movey = 0;

                movey = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;

                if (nmPss == NamePositions.Top) movex = boundary.X - text.FitBox.Width - _margin;
                if (nmPss == NamePositions.Middle) movex = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                if (nmPss == NamePositions.Bottom) movex = boundary.X + boundary.Width + _margin;

                // Adding the X gap moves Number text one step right of the Name position; the
                // horizontal case subtracts the Y gap instead.
                movex += interval_gap_x;

                Vector2D vec = new Vector2D(movex - text.FitBox.X, movey - text.FitBox.Y);

                text.Move(vec);
            }
            else
            {
                double movex = 0, movey = 0;

                movex = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;

                if (nmPss == NamePositions.Top) movey = boundary.Top + _margin;
                if (nmPss == NamePositions.Middle) movey = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                if (nmPss == NamePositions.Bottom) movey = boundary.Y - text.FitBox.Height - _margin;

                movey -= interval_gap_y;

                Vector2D vec = new Vector2D(movex - text.FitBox.X, movey - text.FitBox.Y);

                text.Move(vec);
            }
            return text;
        }

        /// <summary>
        /// Only Number is stacked one step away. Name, empty keys and any other key use step 0 and
        /// share the base position.
        /// </summary>
        private int AttributesIntervalValue(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey)) return 0;
            else if (attrKey == "Name") return 0;
            else if (attrKey == "Number") return 1;
            else return 0;
        }
    }
}
