/*
 * Produces renamed or restyled copies of text figures and leaves the originals in place, using
 * helpers inherited from TextCreator. ChangeActions finds the follow text of a parent schematic
 * connection for an attribute, copies and renames it, and returns an update action that pairs the
 * original with the copy. ChangeName and ChangeFigure instead return the copy directly, with null
 * meaning no change was made.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using CircuitDesignPackage;
using ZenbeNex.Command;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Create.Text
{
    public class TextUpdator : TextCreator
    {
        SchmConn _parentSchm;
        
        public TextUpdator(ICircuitDesign design, SchmConn parentSchm)
            :base(design)
        {
            _parentSchm = parentSchm;
        }

        public List<AbstractAction> ChangeActions(string reName, string attrKey = "Name")
        {
            // Initialize runs before the guards, so a null parent or an empty name returns
            // _actions with no update added by this call.
            Initialize();

            if (_parentSchm == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            IFigure followF = GetFollowTextFigures(_parentSchm, attrKey);
            IFigure copiedTextF = CopyTextFigure(_vh, followF);

            // A failed rename returns before the update is added, so the original text is not
            // replaced.
            if (!SetReName(_vh, copiedTextF, reName)) return _actions;

            AddUpdateAction(followF, copiedTextF);

            return _actions;
        }

        public IFigure ChangeName(IViewHandler vh, IFigure orgTextF, string reName, bool updateSameName = false)
        {
            if (orgTextF == null) return null;
            IFigure copiedTextF = CopyTextFigure(vh, orgTextF);
            if (!SetReName(vh, copiedTextF, reName, updateSameName)) return null;

            return copiedTextF;
        }

        public IFigure ChangeFigure(IViewHandler vh, IFigure orgTextF, CircuitDesignPackage.Data.TextProperties tp)
        {
            if (orgTextF == null || tp == null) return null;
            // The content is applied through ChangeName with updateSameName set to true rather
            // than its default false. A failed copy or rename returns null before any style is
            // applied.
            IFigure copiedTextF = ChangeName(vh, orgTextF, tp.Content, true);
            if (copiedTextF == null) return null;

            copiedTextF.Tag = tp.Tag;
            IText t = copiedTextF as IText;
            if (t == null) return null;

            t.SetFont(tp.FontFamily, tp.Style);
            t.Height = tp.Height;
            t.FillColor = tp.Color;

            // Align-box text is re-laid through the helper after its align category is set. Other
            // text only has its bounds recomputed from the new font and height.
            AlignBoxTextFigure absF = copiedTextF as AlignBoxTextFigure;
            if (absF != null)
            {
                absF.AlignCategory = tp.AlignCatg;
                CircuitFindHelper.UpdateAlignTextFigure(copiedTextF, vh);
            }
            else
            {
                Rectangle2D textBnd = FigureItemUtil.GetTextBoundBox(copiedTextF as IText, vh);
                copiedTextF.SetBoundBoxes(textBnd);
            }
            return copiedTextF;
        }
    }
}
