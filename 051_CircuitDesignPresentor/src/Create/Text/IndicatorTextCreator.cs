/*
 * Builds the name label attached to a schematic, or moves or renames the one already there, and
 * returns undoable actions. The schematic, a boundary rectangle and a system variable key are kept
 * from construction. When no key is given, it is derived from the schematic. That key chooses both
 * the default font and the label position read from settings. New and copied figures both pass
 * through PositionControl, which centres the label on X and places it above, on or below the
 * boundary.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Halcyon; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create.Text
{
    public class IndicatorTextCreator : TextCreator
    {
        private SchmConn                        _schm;        
        private IRectangle2D                    _boundary;
        private SystemVariables                 _systemKey;

        public IndicatorTextCreator(ICircuitDesign design, SchmConn updateSegSchm, IRectangle2D boundary, SystemVariables systemKey = SystemVariables.NULL) 
        : base(design) 
        {
            _schm           = updateSegSchm;
            _boundary       = boundary;
            _systemKey      = systemKey;
            // The NULL default means the key is looked up from the schematic instead of being
            // supplied by the caller.
            if (_systemKey == SystemVariables.NULL) _systemKey  = FindSettings.SystemVariableConvertor(_schm);
        }
        public IndicatorTextCreator(ICircuitDesign design) : this(design, null, null) { }

        public List<AbstractAction> CreateActions(string name, string attrKey = "Name", FontInfo fi = null)
        {
            Initialize();
            // An empty key returns the list with no action.
            if (string.IsNullOrEmpty(attrKey)) return _actions;

            IFigure followText = GetFollowTextFigures(_schm, attrKey);
            if(followText == null)
            { 
                IFigure text = Create(name, attrKey, fi);
                AddCreateAction(_schm, text, attrKey);
            }
            else
            {
                // If a label already exists under the key, it is renamed so that a duplicate is
                // not attached.
                ChangeActions(followText, name, fi);
            }        
            return _actions;
        }
        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            // Here the font defaults come from the system variable key, not from the schematic
            // itself.
            fi              = GetFontStyle(_systemKey, fi);            
            IFigure text    = NewTextFigure(_vh, name, attrKey, fi);            
            Text            = PositionControl(text, _boundary);            
            return Text;
        }

        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();

            IFigure orgText = GetFollowTextFigures(_schm, attrKey);
            IFigure uptText = Update(orgText);

            AddUpdateAction(orgText, uptText);

            return _actions;
        }

        public IFigure Update(IFigure orgText)
        {
            IFigure uptText = CopyTextFigure(_vh, orgText, true);
            Text            = PositionControl(uptText, _boundary);
            return Text;
        }

        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            if (orgText == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            IFigure uptText = CopyTextFigure(_vh, orgText, false);

            // When the rename is refused, the method stops here, so no update action is added for
            // an unchanged copy.
            if(!SetReName(_vh, uptText, reName)) return _actions;

            SetFontStyle(_vh, uptText, fi);
            
            AddUpdateAction(orgText, uptText);

            return _actions;
        }

        #region PositionControl
        private IFigure PositionControl(IFigure text, IRectangle2D boundary)
        {
            if (text == null || boundary == null) return text;

            Vector2D moveVec        = new Vector2D(0, 0);
            // Top places the label's bottom edge _margin past boundary.Top, Middle matches the
            // centres, and any other setting places its top edge _margin before boundary.Bottom.
            // For example, with boundary.Top 50, FitBox.Bottom 60 and _margin 2, Top gives Y = -8,
            // so the bottom edge ends at 52.
            NamePositions position  = FindSettings.NamePosition(_setting, _systemKey);
            
            if (position == NamePositions.Top)
            {
                moveVec.X = boundary.CenterX - text.FitBox.CenterX;
                moveVec.Y = boundary.Top - text.FitBox.Bottom + _margin;
            }
            else if (position == NamePositions.Middle)
            {
                moveVec.X = boundary.CenterX - text.FitBox.CenterX;
                moveVec.Y = boundary.CenterY - text.FitBox.CenterY;
            }
            else
            {
                moveVec.X = boundary.CenterX - text.FitBox.CenterX;
                moveVec.Y = boundary.Bottom - text.FitBox.Top - _margin;
            }
            text.Move(moveVec);

            return text;
        }
        #endregion      
    }
}
