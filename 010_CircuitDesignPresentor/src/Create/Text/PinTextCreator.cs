/*
 * Creates, repositions and renames the text that follows a cable or signal pin when sheets are
 * merged, and returns undoable actions. CreateActions looks up an existing follow text for the
 * attribute key on the pin's schematic record, then builds a new text or changes the one it finds.
 * PositionControl rotates text for vertical pins and places it beside the pin boundary on the side
 * set by the pin direction, aligned on the other axis by the configured name position. The
 * constructor taking only the design leaves the record, boundary and direction unset, so its texts
 * are never moved.
 */
using System.Collections.Generic;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Util;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Util;
using CircuitDesignPackage.Util.Query;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.View;

using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Create.Text
{
    /// <summary>
    /// (Sheet 합치기 시) Cable, Signal의 Pin(Net)에 따라 붙어 다니는 Text
    /// </summary>
    public class PinTextCreator : TextCreator
    {
        /// <summary>
        /// Pin schematic record used to find follow texts, resolve the font and look up the name
        /// position.
        /// </summary>
        private SchmConn _schm;
        private IRectangle2D _boundary;
        /// <summary>
        /// Pin edge direction; the value -1 means no direction and turns off positioning.
        /// </summary>
        private ZenbeNex.Direction _dir;
        
        public PinTextCreator(ICircuitDesign design, SchmConn updatePinSchm, IRectangle2D pinBoundary, ZenbeNex.Direction edgeDirect)
            : base(design)
        {
            _schm = updatePinSchm;
            _boundary = pinBoundary;
            _dir = edgeDirect;
        }

        /// <summary>
        /// 신규 생성 : Pin(Net) Link 처리용. 이름을 바꾸는 함수아님에 유의바람.
        /// </summary>
        public PinTextCreator(ICircuitDesign design)
            : this(design, null, null, (ZenbeNex.Direction)(-1))
        { }

        /// <summary>
        /// 생성, Update 모두 가능함.
        /// </summary>
        public List<AbstractAction> CreateActions(string name, string attrKey = CommonCol.Name, FontInfo fi = null)
        {
            // Each public action method calls Initialize first; every action they return is in
            // _actions after that call.
            Initialize();

            // An empty attribute key returns no actions.
            if (string.IsNullOrEmpty(attrKey))
                return _actions;

            IFigure symText = GetFollowTextFigures(_schm, attrKey);
            if (symText == null)    //신규 생성
            {
                IFigure newText = Create(name, attrKey, fi);
                AddCreateAction(_schm, newText, attrKey);
            }
            else                    //Name Update
            {
                // An existing text is renamed and restyled in place instead of being created
                // again; ChangeActions supplies the actions.
                ChangeActions(symText, name, fi);
            }

            return _actions;
        }

        public IFigure Create(string name, string attrKey = CommonCol.Name, FontInfo fi = null)
        {
            // The font given by the caller is passed through GetFontStyle together with the pin
            // record before the text is built.
            fi = GetFontStyle(_schm, fi);
            IFigure newText = NewTextFigure(_vh, name, attrKey, fi);
            // The positioned text is also stored in Text, which UpdateRepositionActions later
            // passes to AddUpdateAction.
            this.Text = PositionControl(newText, _boundary, _dir);

            return this.Text;
        }
        
        public List<AbstractAction> UpdateRepositionActions(string attrKey = CommonCol.Name)
        {
            Initialize();

            // Moves the existing follow text to a position worked out from the current boundary
            // and direction, keeping its content.
            IFigure symText = GetFollowTextFigures(_schm, attrKey);
            this.Update(symText);
            AddUpdateAction(symText, this.Text);

            return _actions;
        }
        public IFigure Update(IFigure orgText)
        {
            // Copies the original text before moving it, so the original stays unchanged for the
            // update action.
            IFigure newText = CopyTextFigure(_vh, orgText, true);
            this.Text = PositionControl(newText, _boundary, _dir);

            return this.Text;
        }

        /// <summary>
        /// 이름, Font 등을 변경해준다. 
        /// </summary>
        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            if (orgText == null)
                return _actions;

            if (string.IsNullOrEmpty(reName))
                return _actions;

            // The copy is renamed and restyled; orgText itself stays as it was so the update can
            // swap old for new.
            IFigure newText = CopyTextFigure(_vh, orgText, false);
            // If the rename does not succeed, no action is recorded.
            if (!SetReName(_vh, newText, reName, false))
                return _actions;

            SetFontStyle(_vh, newText, fi);
            AddUpdateAction(orgText, newText);

            return _actions;
        }
        

        /// <summary>
        /// 소속 Device에서의 Pin의 방향에 따라 Text의 Pos를 정렬해준다.
        /// </summary>
        private IFigure PositionControl(IFigure text, IRectangle2D boundary, ZenbeNex.Direction direct)
        {
            // Nothing is moved without a boundary or with direction -1, so texts from the
            // design-only constructor keep their position.
            if (text == null || boundary == null || direct == (ZenbeNex.Direction)(-1))
                return text;

            // Horizontal pins use angle 0 and vertical pins use 90; any other direction also uses
            // 0.
            double angle = 0;
            if (direct == ZenbeNex.Direction.Up || direct == ZenbeNex.Direction.Down)
                angle = 90;

            // Rotation about the text centre happens only when the angle differs by more than
            // 0.0001, and marks the text as symbol drawing.
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = (int)FigureCategory.SymbolDrawing;
            }
            
            NamePositions p = FindSettings.NamePosition(_setting, _schm);
            
            Vector2D displayTextVec = new Vector2D(0, 0);
            switch (direct)
            {
                case ZenbeNex.Direction.Left:
                    // Left places the text's right edge one margin left of the pin: boundary Left
                    // 100, text Right 40, margin 2 give a shift of 58, ending at 98.
                    displayTextVec.X = boundary.Left - text.FitBox.Right - _margin;
                    break;
                case ZenbeNex.Direction.Right:
                    displayTextVec.X = boundary.Right - text.FitBox.Left + _margin;
                    break;
                case ZenbeNex.Direction.Up:
                    displayTextVec.Y = boundary.Bottom - text.FitBox.Top - _margin;
                    break;
                case ZenbeNex.Direction.Down:
                    displayTextVec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                    break;
            }
            
            //Pin Align
            if (direct == ZenbeNex.Direction.Left || direct == ZenbeNex.Direction.Right)
            {
                // For horizontal pins Top puts the text above the boundary, Center aligns the
                // centres, and any other value puts it below.
                if (p == NamePositions.Top)
                    displayTextVec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                else if (p == NamePositions.Center)
                    displayTextVec.Y = boundary.CenterY - text.FitBox.CenterY;
                else
                    displayTextVec.Y = boundary.Bottom - text.FitBox.Top - _margin;
            }
            if (direct == ZenbeNex.Direction.Up || direct == ZenbeNex.Direction.Down)
            {
                // For vertical pins the same setting works on x: Top puts the text left of the
                // boundary, Center centres it, and any other value puts it right.
                if (p == NamePositions.Top)
                    displayTextVec.X = boundary.Left - text.FitBox.Right - _margin;
                else if (p == NamePositions.Center)
                    displayTextVec.X = boundary.CenterX - text.FitBox.CenterX;
                else
                    displayTextVec.X = boundary.Right - text.FitBox.Left + _margin;
            }
            text.Move(displayTextVec);

            return text;
        }
    }
}
