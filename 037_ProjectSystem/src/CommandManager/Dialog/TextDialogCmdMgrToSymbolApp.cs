/*
 * Edits one selected text figure in a symbol design through a dialog and records the change as
 * undoable actions. ShowTextEditor needs a symbol document and exactly one updatable text figure,
 * then picks a path by the figure's category. Category -3999 texts use a hole-number dialog and
 * yield a hole update. Other texts use the single-line text dialog and may yield an entity name or
 * pin number update. Both paths then add a figure replacement action, record every action in one
 * transaction on the design's ActionManager and redraw the view. The dialog helpers return null on
 * cancel or no change, which ends the edit with false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.Util;
using DialogUI;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)

namespace ProjectSystem.CommandManager.Dialog
{
    public class TextDialogCmdMgrToSymbolApp : CmdMgr
    {
        #region [Constructors and Destructor]
        public TextDialogCmdMgrToSymbolApp(CircuitDesignPackage.Document.IApp app) : base(app)
        {
        }

        #endregion

        #region [Method]
        /// <summary>
        /// Returns true only after the actions are recorded and the view is rendered; every early
        /// exit returns false without changing the design.
        /// </summary>
        public bool ShowTextEditor()
        {
            if (IsSymbolApp == false)
                return false;


            // SelectionFigures is read as key/value pairs and only the figure values are kept.
            List<IFigure> selected = CurrentDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            // An empty selection or more than one selected figure is never edited.
            if (selected.Count != 1)
                return false;

            IFigure orgFigure = selected[0];
            if (IsUpdatableTextFigure(orgFigure) == false)
                return false;

            List<AbstractAction> actions = new List<AbstractAction>();

            TextProperties tp = null;
            switch (orgFigure.Category)
            {
                // These figures are handled as hole numbers, keyed by the figure's UniqueName in
                // the symbol document's Holes map.
                case -3999:
                    tp = ShowHoleNumberTextDialog(orgFigure);
                    // A cancelled or unchanged dialog gives a null tp, which also fails this
                    // check, so the MSG937 output is written in that case too.
                    if (IsPinNumberContent(tp) == false)
                    {
                        _app.AppendOutputTxt(LocalizationPackage.MenuStrings.MSG937);
                        return false;
                    }

                    actions.AddRange(HoleNumberActions(orgFigure, tp));
                    break;

                default:
                    tp = ShowTextDialog(orgFigure);

                    AnnotationInfo entityInfo = this.GetAnnotationInfo(orgFigure);
                    // Only a text bound to an entity attribute "Number" gets the numeric check:
                    // content "12" passes, "-1" or "A1" writes MSG937 and stops.
                    if (entityInfo != null && entityInfo._attriName == "Number")
                    {
                        if (IsPinNumberContent(tp) == false)
                        {
                            _app.AppendOutputTxt(LocalizationPackage.MenuStrings.MSG937);
                            return false;
                        }
                    }

                    // EntityActions returns an empty list when tp is null, so the null check below
                    // still stops a cancelled edit.
                    actions.AddRange(EntityActions(entityInfo, tp));
                    break;
            }


            if (tp == null)
                return false;

            CircuitDesignPresentor.Create.Text.TextUpdator tu = new CircuitDesignPresentor.Create.Text.TextUpdator(null, null);
            IViewHandler viewHandler = CurrentDesign.Presentor.View.ViewHandler;
            // The replacement figure comes from TextUpdator.ChangeFigure using the current view
            // handler and the new properties.
            IFigure changedFigure = tu.ChangeFigure(viewHandler, orgFigure, tp);
            
            // The data actions are added before the figure action, so they are recorded first.
            actions.AddRange(FigureActions(orgFigure, changedFigure));

            // The GuiLabs Transaction groups every action recorded inside it into one undo step.
            using (Transaction.Create(CurrentDesign.ActionManager))
            {
                ActionManager actionMgr = CurrentDesign.ActionManager;
                foreach (AbstractAction act in actions)
                {
                    actionMgr.RecordAction(act);
                }
            }

            CurrentDesign.Presentor.View.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Looks up the hole entry by the figure's UniqueName and builds a changed copy with the
        /// copy constructor, so the original entry remains as the undo state. The new Number is the
        /// dialog content string. Returns an empty list for null input or a missing entry.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> HoleNumberActions(IFigure orgF, TextProperties tp)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            if (orgF == null || tp == null)
                return actions;

            CircuitDesignPackage.Document.SymbolDocument sd = this.CurrentDesign.SymDocument;
            if (sd.Holes.ContainsKey(orgF.UniqueName) == false)
                return actions;
            
            CircuitDesignPackage.Foundation.SymbolHoleNumber orgHoleNumber = sd.Holes[orgF.UniqueName];
            CircuitDesignPackage.Foundation.SymbolHoleNumber changedHoleNumber = new CircuitDesignPackage.Foundation.SymbolHoleNumber(orgHoleNumber);
            changedHoleNumber.Number = tp.Content;

            actions.Add(new CircuitDesignPresentor.Action.UpdateSymbolHoleAction(CurrentDesign, orgF.UniqueName, orgHoleNumber, changedHoleNumber));
            return actions;
        }

        /// <summary>
        /// Works on a copy from EntityFactory.Copy so the original entity stays as the undo state.
        /// "Name" compares and sets strings. "Number" requires a PinEntity and an integer. Any
        /// other attribute, or an unchanged value such as pin 5 edited to "5", yields no action.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> EntityActions(AnnotationInfo entityInfo, TextProperties tp)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            if (entityInfo == null || tp == null)
                return actions;

            CircuitDesignPackage.Entity.EntityPack entity = entityInfo._parentEntity;
            CircuitDesignPackage.Entity.EntityPack updatedEntity = CircuitDesignPackage.EntityFactory.Copy(entity);
            
            if (entityInfo._attriName == "Name")
            {
                if (updatedEntity.Name.Equals(tp.Content))
                    return actions;

                updatedEntity.Name = tp.Content;
            }
            else if (entityInfo._attriName == "Number")
            {
                CircuitDesignPackage.Entity.PinEntity upPin = updatedEntity as CircuitDesignPackage.Entity.PinEntity;
                if (upPin == null)
                    return actions;

                // For "Number" texts, ShowTextEditor has already checked with IsPinNumberContent
                // that the content is a non-negative integer.
                int num = Convert.ToInt32(tp.Content);
                if (upPin.Number.Equals(num))
                    return actions;

                upPin.Number = num;
            }
            else
            {
                return actions;
            }

            actions.Add(new CircuitDesignPresentor.Action.UpdateEntityAction(CurrentDesign.SymDocument.EntityMgr, entity, updatedEntity));
            return actions;
        }

        /// <summary>
        /// Finds the layer from the original figure's layer category and wraps the swap in a
        /// ChangeFigureAction. A ControllerMaintainAction is attached only when a controller exists
        /// for the original figure's UniqueName; otherwise it stays null.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> FigureActions(IFigure orgF, IFigure chgF)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            if (orgF == null || chgF == null)
                return actions;

            string layerCatg = CircuitDesignPackage.AppHelper.GetLayerCategory(orgF);
            ILayer layer = CircuitDesignPackage.AppHelper.GetLayer(CurrentDesign, layerCatg);
            ZenbeNex.Controller.ISelectionService selData = CurrentDesign.Presentor.SelectionService;
            IFigureContainer figCont = CurrentDesign.Presentor.FigureContainer;

            ZenbeNex.Controller.IFigureController corgF = CircuitDesignPackage.AppHelper.Controller(CurrentDesign, orgF.UniqueName);
            CircuitDesignPresentor.Action.ControllerMaintainAction cma = null;
            if (corgF != null)
                cma = new CircuitDesignPresentor.Action.ControllerMaintainAction(selData, corgF, orgF, chgF);

            actions.Add(new CircuitDesignPresentor.Action.ChangeFigureAction(orgF, chgF, layer, selData, figCont)
            {
                ControllerMaintainAction = cma
            });
            return actions;
        }

        /// <summary>
        /// Returns null when there is no symbol document, the figure is not an updatable text, it
        /// has no Holes entry, the dialog is cancelled or the number is unchanged. Otherwise it
        /// starts from the figure's own properties, replaces only Content and keeps AlignCatg for
        /// align-box figures.
        /// </summary>
        private TextProperties ShowHoleNumberTextDialog(IFigure figure)
        {
            if (IsSymbolApp == false || IsUpdatableTextFigure(figure) == false)
                return null;

            CircuitDesignPackage.Document.SymbolDocument sd = this.CurrentDesign.SymDocument;
            if (sd.Holes.ContainsKey(figure.UniqueName) == false)
                return null;
            
            IText svText = figure as IText;
            // The cast cannot give null here because IsUpdatableTextFigure already required IText.
            string orgNumber = svText.Text;

            FrmHoleNumber dlg = new FrmHoleNumber("Number", orgNumber);
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return null;

            string number = dlg.GetHoleNumber().ToString();
            CircuitDesignPackage.Data.TextProperties tp = new CircuitDesignPackage.Data.TextProperties(figure);
            tp.Content = number;
            AlignBoxTextFigure abFigure = figure as AlignBoxTextFigure;
            if (abFigure != null) tp.AlignCatg = abFigure.AlignCategory;
            
            // The comparison is on the text forms, so only a differing string counts as a change.
            if (orgNumber.Equals(tp.Content))
                return null;
            
            return tp;
        }

        /// <summary>
        /// Fills the dialog with the figure's current properties and sets the alignment UI, using
        /// TopLeft for figures that are not align-box texts. It returns the dialog's properties
        /// only when Equals finds them different from the starting ones; it returns null on cancel
        /// or no change.
        /// </summary>
        private TextProperties ShowTextDialog(IFigure figure)
        {
            if (IsSymbolApp == false || IsUpdatableTextFigure(figure) == false)
                return null;

            TextProperties tp = new TextProperties(figure);
            IText svText = figure as IText;
            tp.Content = svText.Text;
            AlignBoxTextFigure abFigure = figure as AlignBoxTextFigure;
            if (abFigure != null) tp.AlignCatg = abFigure.AlignCategory;
            
            Color surfaceColor = CurrentDesign.Presentor.View.SurfaceColor;
            bool general = BoolQueries.GeneralText(figure.Category);
            DialogUI.DlgSinglelineText dlg = new DlgSinglelineText(figure.Tag as string, general, surfaceColor, null);
            this.SetInputDlgSinglelineText(dlg, tp);

            AlignBoxTextFigure alignFigure = figure as AlignBoxTextFigure;
            if (alignFigure != null)
            {
                dlg.UpdateUI(alignFigure.AlignCategory);
            }
            else
            {
                dlg.UpdateUI((int)ZenbeNex.Controller.RectControlCategory.TopLeft);
            }

            
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return null;

            TextProperties newTp = CircuitDesignPresentor.Util.GUIUtil.GetTextProperties(dlg);
            if (tp.Equals(newTp))
                return null;

            return newTp;
        }

        /// <summary>
        /// Follows the text's connectivity: text connection, then its ParentId connection, then
        /// that parent's attribute key for this text, then the entity with the parent's Id. Any
        /// missing link returns null, so a text not tied to an entity attribute gets no entity
        /// update.
        /// </summary>
        private AnnotationInfo GetAnnotationInfo(IFigure figure)
        {
            if (IsSymbolApp == false || figure == null)
                return null;

            CircuitDesignPackage.Document.SymbolDocument sd = this.CurrentDesign.SymDocument;
            CircuitDesignPackage.Connectivity.SchmConn textConn = sd.FindSchm(figure.UniqueName);
            if (textConn == null)
                return null;

            CircuitDesignPackage.Connectivity.SchmConn entityConn = sd.FindSchm(textConn.ParentId);
            if (entityConn == null)
                return null;

            string attriName = entityConn.GetFollowTextAttrKey(figure.UniqueName);
            if (string.IsNullOrEmpty(attriName))
                return null;

            CircuitDesignPackage.Entity.EntityPack entity = sd.FindEntity<CircuitDesignPackage.Entity.EntityPack>(entityConn.Id);
            if (entity == null)
                return null;

            CircuitDesignPackage.Data.AnnotationInfo info = new CircuitDesignPackage.Data.AnnotationInfo(CurrentDesign, null, entityConn, null, entity, attriName);
            return info;
        }
        
        /// <summary>
        /// Copies style flags, font family, color, height, content and tag into the dialog
        /// controls. It then rebuilds the content box font from those flags, keeping the box's
        /// current size.
        /// </summary>
        private void SetInputDlgSinglelineText(DialogUI.DlgSinglelineText dlg, TextProperties tp)
        {
            dlg.chb_bold.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Bold);
            dlg.chb_italic.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Italic);
            dlg.chb_underline.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Underline);
            dlg.chb_strikeout.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Strikeout);

            dlg.edit_font.EditValue = tp.FontFamily;
            dlg.edit_color.EditValue = tp.Color;
            dlg.te_height.EditValue = tp.Height;
            dlg.me_content.Text = tp.Content;
            dlg.comboBoxEdit_tag.Text = tp.Tag;


            CircuitDesignPackage.Misc.FontDecorations font = new CircuitDesignPackage.Misc.FontDecorations
            {
                Bold = dlg.chb_bold.Checked,
                Italic = dlg.chb_italic.Checked,
                Underline = dlg.chb_underline.Checked,
                Strikeout = dlg.chb_strikeout.Checked,
                FontFamily = tp.FontFamily,
                Size = dlg.me_content.Font.Size
            };
            dlg.me_content.Font = font.NewFont;


            // Grows the dialog by one line height per extra line, where a line is SizeInPoints ×
            // 1.6875 truncated. For example, three lines at 8 pt give count 2 and height (int)13.5
            // = 13, so 26 pixels are added.
            string[] values = tp.Content.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            int count = values.Length - 1;
            if (count > 0)
            {
                int height = (int)(dlg.me_content.Font.SizeInPoints * 1.6875);
                int newHeight = count * height;
                dlg.Height = dlg.Height + newHeight;
            }
        }

        /// <summary>
        /// Null, non-integer or negative content is rejected, while 0 is accepted.
        /// </summary>
        private bool IsPinNumberContent(TextProperties tp)
        {
            if (tp == null) return false;
            int content = 0;
            if (!int.TryParse(tp.Content, out content) || content < 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region [Property]
        /// <summary>
        /// True only when a current design exists and has a SymDocument.
        /// </summary>
        private bool IsSymbolApp
        {
            get
            {
                if (CurrentDesign == null || CurrentDesign.SymDocument == null)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// A null figure or one that is not IText fails the cast and is rejected, as is a text
        /// whose Tag reads "SymbolDiagramAttributes".
        /// </summary>
        private bool IsUpdatableTextFigure(IFigure figure)
        {
            IText textF = figure as IText;
            if (textF == null)
                return false;

            if (figure.Tag != null && figure.Tag.ToString() == "SymbolDiagramAttributes")
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Copies the figure, restores Category and Tag, then applies font, style, height, color,
        /// content, tag and alignment from tp. A null tp gives a plain copy.
        /// </summary>
        private IFigure Change(IFigure orgF, TextProperties tp)
        {
            IFigure changedFigure = orgF.Copy();
            changedFigure.Category = orgF.Category;
            changedFigure.Tag = orgF.Tag;

            if (tp != null)
            {
                IText txt = changedFigure as IText;
                txt.SetFont(tp.FontFamily, tp.Style);
                txt.Height = tp.Height;
                txt.FillColor = tp.Color;
                txt.Text = tp.Content;
                changedFigure.Tag = tp.Tag;
                AlignBoxTextFigure abFigure = changedFigure as AlignBoxTextFigure;
                if (abFigure != null)
                {
                    abFigure.AlignCategory = tp.AlignCatg;
                }
            }

            return changedFigure;
        }
    }
}
