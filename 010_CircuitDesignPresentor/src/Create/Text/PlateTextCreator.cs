/*
 * Builds the text figure that follows a pin's schematic record under a follow-text key ("Plate" by
 * default) and turns it into undoable create or update actions. CreateActions makes a new figure
 * only when the record has no text under that key, and otherwise hands the existing one to
 * ChangeActions to be renamed and restyled. UpdateRepositionActions copies the existing text and
 * places it again. Placement goes through PositionControl, which rotates the text to suit the pin
 * edge and then moves it outside the pin boundary, using the name-position setting tied to
 * _systemKey. Each action method calls Initialize first and returns _actions.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.Text
{
    public class PlateTextCreator : TextCreator
    {
        SchmConn _schm;
        IRectangle2D _boundary;
        Direction _dir;
        /// <summary>
        /// Selects the font style and the name-position setting. SetSystemKey can replace it with
        /// the key found from an existing text.
        /// </summary>
        SystemVariables _systemKey;

        public PlateTextCreator(ICircuitDesign design, SchmConn updatePinSchm, IRectangle2D pinBoundary, 
            Direction edgeDirect, SystemVariables systemKey = SystemVariables.None)
            : base(design)
        {
            _schm = updatePinSchm;
            _boundary = pinBoundary;
            _dir = edgeDirect;
            _systemKey = systemKey; 
        }

        public List<AbstractAction> CreateActions(string name, string attrKey = "Plate", FontInfo fi = null)
        {
            Initialize();

            // An empty key returns the list as Initialize left it, and no figure is made.
            if (string.IsNullOrEmpty(attrKey)) return _actions;

            var old = GetFollowTextFigures(_schm, attrKey); // get old plate figure
            if (old == null)
            {
                var plate = Create(name, attrKey, fi);
                AddCreateAction(_schm, plate, attrKey);
            }
            else
            {
                // An existing text is copied, renamed and restyled rather than joined by a second
                // figure, so each key keeps one text.
                ChangeActions(old, name, fi); 
            }

            return _actions;
        }

        public IFigure Create(string name, string attrKey = "Plate", FontInfo fi = null)
        {
            // The font is settled before the figure is built, so the FitBox that PositionControl
            // measures already reflects it.
            fi = GetFontStyle(_systemKey, fi);

            IFigure f = NewTextFigure(_vh, name, attrKey, fi);
            Text = PositionControl(f, _boundary, _dir);
            return Text; 
        }

        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Plate")
        {
            Initialize();

            IFigure old = GetFollowTextFigures(_schm, attrKey);
            // Runs before Update so that the placement uses the name position of the existing
            // text's own system variable.
            SetSystemKey(old);

            IFigure plate = Update(old);

            AddUpdateAction(old, plate);

            return _actions;
        }

        public void SetSystemKey(IFigure plateFigure)
        {
            // A null figure, a non-text figure or empty text leaves _systemKey as it was.
            if (plateFigure == null) return;

            IText textFigure = plateFigure as IText;
            if (textFigure == null) return;

            string reName = textFigure.Text;
            if(string.IsNullOrEmpty(reName)) return;

            _systemKey = FindSettings.GetPlateSystemVariable(reName);
        }

        public IFigure Update(IFigure orgText)
        {
            IFigure plate = CopyTextFigure(_vh, orgText, true);
            Text = PositionControl(plate, _boundary, _dir);
            return Text; 
        }
         
        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            if (orgText == null) return _actions;
            if(string.IsNullOrEmpty(reName)) return _actions;

            var plate = CopyTextFigure(_vh, orgText);
            // When the rename fails, no update action is added and the list is returned as it
            // stands.
            if (!SetReName(_vh, plate, reName, false)) return _actions;

            SetFontStyle(_vh, plate, fi);

            AddUpdateAction(orgText, plate);

            return _actions;
        }

        IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct)
        {  
            // Without a figure, a boundary or a direction, the text is returned unrotated and
            // unmoved.
            if (text == null || boundary == null || direct == Direction.None) return text;

            var angle = 0d;
            // Texts on top and bottom edges run vertically at 90 degrees, and texts on left and
            // right edges stay at 0.
            if (direct == Direction.Up || direct == Direction.Down) angle = 90d;

            // Rotation happens only when the angle differs by more than 0.0001, pivoting on the
            // FitBox centre. Only then is the category reset to the annotation layer.
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = (int)CircuitLayerCategory.ANNOTATION_SYMBOL;
            }

            var np = FindSettings.NamePosition(_setting, _systemKey);
            Vector2D delta = new Vector2D(0, 0);

            // The main axis pushes the text just past the chosen boundary side. For example, for
            // Right with boundary.Right = 100, FitBox.Left = 40 and _margin = 2, delta.X is 62, so
            // the left edge lands at 102.
            switch (direct)
            {
                case Direction.Right: delta.X = boundary.Right - text.FitBox.Left + _margin; break;
                case Direction.Left: delta.X = boundary.Left - text.FitBox.Right - _margin; break;
                case Direction.Up: delta.Y = boundary.Top - text.FitBox.Bottom + _margin; break;
                case Direction.Down: delta.Y = boundary.Bottom - text.FitBox.Top - _margin; break;
            }

            if (direct == Direction.Right || direct == Direction.Left)
            {
                // On side edges the name position picks the cross axis: Above sets the text's
                // bottom a margin beyond the boundary top, Centre aligns the centres, and any
                // other value sets its top a margin beyond the boundary bottom.
                if (np == NamePositions.Above) delta.Y = boundary.Top - text.FitBox.Bottom + _margin;
                else if (np == NamePositions.Centre) delta.Y = boundary.CenterY - text.FitBox.CenterY;
                else delta.Y = boundary.Bottom - text.FitBox.Top - _margin;
            }

            if (direct == Direction.Up || direct == Direction.Down)
            {
                // On top and bottom edges, Above puts the vertical text a margin to the left of
                // the boundary, Centre aligns the centres, and any other value puts it a margin to
                // the right.
                if (np == NamePositions.Above) delta.X = boundary.Left - text.FitBox.Right - _margin;
                else if (np == NamePositions.Centre) delta.X = boundary.CenterX - text.FitBox.CenterX;
                else delta.X = boundary.Right - text.FitBox.Left + _margin;
            }

            text.Move(delta);
            return text;
        } 
    }
}
