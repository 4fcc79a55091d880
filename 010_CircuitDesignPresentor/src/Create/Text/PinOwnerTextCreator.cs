/*
 * Creates, repositions and renames the follow text that labels an owner entity for one attribute
 * key, and returns the undoable actions that apply the change. Each public action method first
 * clears the shared action list and looks up any existing follow text for the key. It then builds
 * a new or copied figure through the TextCreator helpers, places it against the owner's boundary
 * with PositionControl, and queues a create or change action. The returned list is the creator's
 * own field, so the next call on the same instance clears it.
 */
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.Text
{
    public class PinOwnerTextCreator : TextCreator
    {
        #region Field
        /// <summary>
        /// Owner whose FollowTexts map keys to text ids, the box the text is placed against, and
        /// the side that sets the text's orientation. The short constructor leaves them null and
        /// None, so PositionControl then leaves text at the origin where it was built.
        /// </summary>
        private SchmConn _ownerSchm;
        private IRectangle2D _boundary;
        private Direction _dir;
        #endregion

        public PinOwnerTextCreator(ICircuitDesign design, SchmConn updateOwnerschm, IRectangle2D ownerBoundary, Direction ownerDirect)
            : base(design)
        {
            _ownerSchm = updateOwnerschm;
            _boundary = ownerBoundary;
            _dir = ownerDirect;
        }

        public PinOwnerTextCreator(ICircuitDesign design)
            : this(design, null, null, Direction.None)
        { }

        #region CreateTextFigures
        /// <summary>
        /// Creates the text when the owner has none for attrKey, otherwise only renames the
        /// existing one through ChangeActions, which clears the list again before filling it. An
        /// empty attrKey yields an empty list.
        /// </summary>
        public List<AbstractAction> CreateActions(string name, string attrKey = "Name", FontInfo fi = null)
        {
            Initialize();

            if (string.IsNullOrEmpty(attrKey))
                return _actions;

            IFigure originalTextFigure = GetFollowTextFigures(_ownerSchm, attrKey);
            if (originalTextFigure == null)
            {
                IFigure newText = Create(name, attrKey, fi);
                AddCreateAction(_ownerSchm, newText, attrKey);
            }
            else
            {
                ChangeActions(originalTextFigure, name, fi);
            }
            return _actions;
        }

        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            // A caller font wins; otherwise the owner's type selects one from settings, and a null
            // owner leaves the font unset.
            fi = GetFontStyle(_ownerSchm, fi);
            // New Text
            IFigure newText = NewTextFigure(_vh, name, attrKey, fi);

            // Position Control -> Position
            Text = PositionControl(newText, _boundary, _dir, AttributesIntervalValue(attrKey));

            return Text;
        }
        #endregion

        #region SegmentNameUpdateText
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();
            // If no text exists for the key, the copy and the placement both pass the null through
            // and AddUpdateAction ignores it, so the list comes back empty.
            IFigure orgTextFigure = GetFollowTextFigures(_ownerSchm, attrKey);

            IFigure newTextFigure = Update(orgTextFigure, attrKey);

            AddUpdateAction(orgTextFigure, newTextFigure);

            return _actions;
        }

        /// <summary>
        /// The copy has its rotation reset to zero, and PositionControl rotates it again to suit
        /// _dir, so a stored rotation is not applied twice.
        /// </summary>
        public IFigure Update(IFigure orgText, string attrKey = "Name")
        {
            //Copy Original Text Figure
            IFigure copyText = CopyTextFigure(_vh, orgText);

            // Position Control -> Position
            Text = PositionControl(copyText, _boundary, _dir, AttributesIntervalValue(attrKey));

            return Text;
        }
        #endregion

        #region Change Name
        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            // No action is queued when the new name equals the current text, since SetReName
            // refuses an unchanged name. The copy keeps its rotation because its position is not
            // recomputed here.
            if (orgText == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            //Copy Original Text Figure
            IFigure copyText = CopyTextFigure(_vh, orgText, false);
            if (!SetReName(_vh, copyText, reName)) return _actions;
            SetFontStyle(_vh, copyText, fi);
            AddUpdateAction(orgText, copyText);

            return _actions;
        }
        #endregion

        #region Position
        /// <summary>
        /// Up or Down sets a 90-degree angle and any other side 0. The text is then moved so its
        /// FitBox corner lands on the computed (x, y).
        /// </summary>
        private IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct, int interval = 0)
        {
            if (text == null || boundary == null || direct == Direction.None) return text;
            double angle = 0;
            if (direct == Direction.Up || direct == Direction.Down)
                angle = 90;

            if (!text.RotationAngle.AreEqual(angle))
            {
                // RotateAt returns a new figure, which is why its category is set again.
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = (int)ExtendFigureCategory.CategoryFigure;
            }

            // Slot offset for stacked attributes: interval times the text size plus interval
            // margins. A PartNo text (slot 2) 10 wide with margin 1 shifts 2*10 + 2*1 = 22 in X.
            double intervalX = (text.FitBox.Width * interval) + (_margin * interval);
            double intervalY = (text.FitBox.Height * interval) + (_margin * interval);

            NamePositions namePosition = FindSettings.NamePosition(_setting, _ownerSchm);

            double x, y;
            Vector2D moveDis;
            if (direct == Direction.Up || direct == Direction.Down)
            {
                // text middle position calc
                x = 0;
                // Vertical text is centered on the boundary in Y; X follows the name-position
                // setting and stays 0 when the setting matches none of the three cases.
                y = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;

                if (namePosition == NamePositions.Left)
                    x = boundary.X - text.FitBox.Width - _margin;
                if (namePosition == NamePositions.Middle)
                    x = boundary.X + (boundary.HalfWidth) - (text.FitBox.HalfWidth);
                if (namePosition == NamePositions.Right)
                    x = (boundary.X + boundary.Width) + _margin;


                // Each later slot shifts toward increasing X, so stacked attributes sit side by
                // side.
                x += intervalX;

                // Move Position
                moveDis = new Vector2D(x - text.FitBox.X, y - text.FitBox.Y);
                text.Move(moveDis);
            }
            else
            {
                // Horizontal text is centered on the boundary in X; Y follows the setting, stays 0
                // otherwise, and each slot steps it back by intervalY.
                x = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                y = 0;

                if (namePosition == NamePositions.Left)
                    y = boundary.Top + _margin;
                if (namePosition == NamePositions.Middle)
                    y = boundary.Y + boundary.HalfHeight - (text.FitBox.HalfHeight);
                if (namePosition == NamePositions.Right)
                    y = boundary.Y - (text.FitBox.Height) - _margin;

                y -= intervalY;

                // Move Position
                moveDis = new Vector2D(x - text.FitBox.X, y - text.FitBox.Y);
                text.Move(moveDis);
            }
            return text;
        }

        /// <summary>
        /// Slot index per attribute key, Name 0 through Option 5; unknown or empty keys share slot
        /// 0 with Name.
        /// </summary>
        private int AttributesIntervalValue(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey))
                return 0;
            if (attrKey == "Name")
                return 0;
            if (attrKey == "SerialNo")
                return 1;
            if (attrKey == "PartNo")
                return 2;
            if (attrKey == "CustomerNo")
                return 3;
            if (attrKey == "HarnessCode")
                return 4;
            if (attrKey == "Option")
                return 5;

            return 0;
        }
        #endregion
    }
}
