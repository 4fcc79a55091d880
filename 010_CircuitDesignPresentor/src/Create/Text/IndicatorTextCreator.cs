/*
 * Creates, renames and repositions the text label tied to a schematic connection, and returns the
 * undoable actions to apply. The constructor fixes the connection, the boundary the text is placed
 * against and a system variable key, which drives both the font style and the name position
 * setting. CreateActions creates a new label, or routes to ChangeActions when a label already
 * follows the connection under the attribute key. UpdateRepositionActions copies the existing
 * label and moves it again through PositionControl.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Create.Text
{
    public class IndicatorTextCreator : TextCreator
    {
        private SchmConn _schm = null;
        private ZenbeNex.Kernel.IRectangle2D _boundary = null;
        private SystemVariables _systemKey = SystemVariables.NONE;

        public IndicatorTextCreator(CircuitDesignPackage.Document.ICircuitDesign design,SchmConn updateSegSchm, ZenbeNex.Kernel.IRectangle2D boundary, SystemVariables systemKey = SystemVariables.NONE)
            : base(design)
        {
            _schm = updateSegSchm;
            _boundary = boundary;
            _systemKey = systemKey;
            // Without an explicit key, the key is derived from the connection; the short
            // constructor always takes this path with a null connection.
            if (_systemKey == SystemVariables.NONE) _systemKey = FindSettings.SystemVariableConvertor(_schm);
        }

        public IndicatorTextCreator(CircuitDesignPackage.Document.ICircuitDesign design)
            : this(design, null,null, SystemVariables.NONE)
        {
        }

        #region Copy
        public List<AbstractAction> CreateActions(string name, string attrKey = "Name", FontInfo fi = null)
        {
            Initialize();
            // An empty attribute key yields the action list as Initialize left it, with nothing
            // added.
            if (string.IsNullOrEmpty(attrKey)) return _actions;
            IFigure followText = GetFollowTextFigures(_schm, attrKey);
            if (followText == null)
            {
                IFigure text = this.Create(name, attrKey, fi);
                AddCreateAction(_schm,text, attrKey);
            }
            else
            {
                this.ChangeActions(followText, name, fi);
            }
            return _actions;
        }
        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            fi = GetFontStyle(_systemKey, fi);
            IFigure text = NewTextFigure(_vh, name, attrKey, fi);
            // The positioned figure is also kept in Text; if the text or the boundary is null, it
            // is stored unmoved.
            Text = PositionControl(text, _boundary);
            return Text;
        }
        #endregion

        #region Update
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();
            IFigure orgText = GetFollowTextFigures(_schm,attrKey);
            IFigure text = this.Update(orgText);
            AddUpdateAction(orgText, text);
            return _actions;
        }
        public IFigure Update(IFigure orgText)
        {
            IFigure text = CopyTextFigure(_vh, orgText,true);
            Text = PositionControl(text, _boundary);
            return Text;
        }
        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();
            // Check
            if (orgText == null) return _actions;
            // A missing label and an empty new name both leave the list without an update action.
            if (string.IsNullOrEmpty(reName)) return _actions;

            // Copy Text
            IFigure text = CopyTextFigure(_vh, orgText,false);

            // Rename
            if (!SetReName(_vh, text, reName, false)) return _actions;

            // Change FontStyle
            SetFontStyle(_vh, text, fi);

            // Actions
            AddUpdateAction(orgText, text);
            return _actions;
        }

        #endregion

        #region Private
        /// <summary>
        /// Always centers the text horizontally on the boundary; the vertical offset depends on the
        /// name position setting for _systemKey. LEFT puts the text's bottom edge _margin beyond
        /// boundary.Top, CENTER aligns the centers, and every other value puts the top edge _margin
        /// short of boundary.Bottom.
        /// </summary>
        private IFigure PositionControl(IFigure text, ZenbeNex.Kernel.IRectangle2D boundary)
        {
            if (text == null || boundary == null) return text;
            #region Text Position
            Vector2D v = new Vector2D(0, 0);
            NamePositions np = FindSettings.NamePosition(_setting, _systemKey);
            if(np == NamePositions.LEFT)
            {
                v.X = boundary.CenterX - text.FitBox.CenterX;
                // Example: Top 100, text Bottom 40 and margin 2 give v.Y = 62, so the moved bottom
                // sits at 102.
                v.Y = boundary.Top - text.FitBox.Bottom + _margin;
            }
            else if (np == NamePositions.CENTER)
            {
                v.X = boundary.CenterX - text.FitBox.CenterX;
                v.Y = boundary.CenterY - text.FitBox.CenterY;
            }
            else
            {
                v.X = boundary.CenterX - text.FitBox.CenterX;
                v.Y = boundary.Bottom - text.FitBox.Top - _margin;
            }
            text.Move(v);
            #endregion
            return text;
        }
        #endregion
    }
}
