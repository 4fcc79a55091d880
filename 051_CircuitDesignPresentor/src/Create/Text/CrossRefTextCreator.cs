/*
 * Builds the off-page cross-reference label that follows a wire segment schematic, or moves or
 * renames the one already there, and returns undoable actions. The segment, and a pair holding a
 * boundary rectangle and a head direction, are fixed when the object is built. Every new or copied
 * figure goes through PositionControl. PositionControl turns the label upright for up or down
 * heads, then places it just outside the boundary on the head side. Each method that returns
 * actions calls Initialize before adding to the inherited _actions list it returns.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Halcyon; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Create.Text
{
    public class CrossRefTextCreator : TextCreator
    {
        private SchmConn                    _segSchm;
        /// <summary>
        /// The first item is the rectangle the label is placed against and the second is the side
        /// it goes on; when this is null, positioning is skipped.
        /// </summary>
        private Pair<IRectangle2D, Direction> _info;
        
        public CrossRefTextCreator(ICircuitDesign design, SchmConn updateSegSchm, Pair<IRectangle2D, Direction> info)
        : base(design) 
        {
            _segSchm        = updateSegSchm;
            _info           = info;
        }
        /// <summary>
        /// With no segment and no placement info, PositionControl leaves figures where
        /// NewTextFigure or CopyTextFigure put them.
        /// </summary>
        public CrossRefTextCreator(ICircuitDesign design) : this(design, null, null) { }

        public List<AbstractAction> CreateActions(string name, string attrKey = "OffPage1", FontInfo fi = null)
        {
            Initialize();
            // An empty key returns the list with no action, because no follow text can be looked
            // up or attached.
            if (string.IsNullOrEmpty(attrKey)) return _actions;
            
            IFigure followText = GetFollowTextFigures(_segSchm, attrKey);
            // If a label already exists under this key, it is renamed and restyled so that a
            // second one is not attached.
            if(followText == null)
            { 
                IFigure text = Create(name, attrKey, fi);
                AddCreateAction(_segSchm, text, attrKey);
            }
            else
            {
                ChangeActions(followText, name, fi);
            }        
            return _actions;
        }

        public IFigure Create(string name, string attrKey = "OffPage1", FontInfo fi = null)
        {
            fi = GetFontStyle(_segSchm, fi);
            IFigure text = NewTextFigure(_vh, name, attrKey, fi);            
            Text = PositionControl(text, _info);            
            return Text;
        }

        public List<AbstractAction> UpdateRepositionActions(string attrKey = "OffPage1")
        {
            Initialize();

            IFigure orgText = GetFollowTextFigures(_segSchm, attrKey);
            IFigure uptText = Update(orgText);

            AddUpdateAction(orgText, uptText);

            return _actions;
        }

        public IFigure Update(IFigure orgText)
        {
            IFigure uptText = CopyTextFigure(_vh, orgText, true);
            Text = PositionControl(uptText, _info);
            return Text;
        }

        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            if (orgText == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            IFigure uptText = CopyTextFigure(_vh, orgText, false);

            // When the rename is refused, no update action is recorded and the original figure
            // stays as it is.
            if(!SetReName(_vh, uptText, reName)) return _actions;

            SetFontStyle(_vh, uptText, fi);
            
            AddUpdateAction(orgText, uptText);

            return _actions;
        }

        #region PositionControl
        private IFigure PositionControl(IFigure text, Pair<IRectangle2D, Direction> info)
        {
            if (text == null || info == null) return text;

            IRectangle2D    boundary    = info.FirstItem;
            Direction       headDir     = info.SecondItem;

            double angle = 0;
            // Labels for up or down heads are set at 90 degrees, while left and right heads keep
            // 0.
            if (headDir == Direction.Down || headDir == Direction.Up) angle = 90;
            // The figure is rotated only when the angle differs, and it turns about its fit box
            // centre so the move below starts from the same centre.
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle))
            {
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = -1000;
            }

            // Each case centres the label on the cross axis and puts its near edge _margin past
            // the boundary edge. For example, Right with boundary.Right 100, FitBox.Left 40 and
            // _margin 2 gives X = 62, so the left edge lands at 102. Any other direction leaves
            // the vector at zero.
            Vector2D moveVec = new Vector2D(0, 0);
            switch (headDir)
            {
                case Direction.Right:
                    moveVec.X = boundary.Right - text.FitBox.Left + _margin;
                    moveVec.Y = boundary.CenterY - text.FitBox.CenterY;
                    break;
                case Direction.Left:
                    moveVec.X = boundary.Left - text.FitBox.Right - _margin;
                    moveVec.Y = boundary.CenterY - text.FitBox.CenterY;
                    break;
                case Direction.Up:
                    moveVec.X = boundary.CenterX - text.FitBox.CenterX;
                    moveVec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                    break;
                case Direction.Down:
                    moveVec.X = boundary.CenterX - text.FitBox.CenterX;
                    moveVec.Y = boundary.Bottom - text.FitBox.Top - _margin;
                    break;
            }
            text.Move(moveVec);

            return text;
        }
        #endregion
    }
}
