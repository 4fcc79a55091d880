/*
 * Edits one selected text figure in a symbol design through a dialog and records the change as
 * undoable actions. ShowTextEditor first checks that exactly one editable text figure is selected.
 * It then picks one of two paths by category: a hole-number dialog that yields an
 * UpdateSymbolHoleAction, or the general text dialog, whose text may be tied to an entity
 * attribute and yield an UpdateEntityAction. In both cases a replacement figure is built from the
 * dialog's TextProperties and wrapped in a ChangeFigureAction, and all actions are recorded in one
 * transaction before the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Math;
using ZenbeNex.Primitives;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Controller.Linear;
using ZenbeNex.Constraint;
using ZenbeNex.Coordinates;
using ZenbeNex.Database;
using IO = ZenbeNex.IO;
using WW.Cad.IO.ProtoDrawingRuntime;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Libraries;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Gadget;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Query;

using CircuitDesignPresentor.Create.Text;
using CircuitDesignCommands.Set;
using CircuitDesignCommands.Query;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.Gui.PresentorApp;
using CircuitDesignPresentor.Util;
using DialogUI;

using GuiLabs.Undo;
using LocalizationPackage;

namespace ProjectSystem.CommandManager.Dialog
{
    public class TextDialogCmdMgrToSymbolApp : CmdMgr
    {
        public TextDialogCmdMgrToSymbolApp(IApp app) : base(app) { }

        public bool ShowTextEditor()
        {
            // Every path below reads CurrentDesign.SymDocument, so any design without a symbol
            // document stops here with false.
            if (!IsSymbolApp) return false;

            // is a updatable figure?
            var list = CurrentDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            // Zero or several selected figures both return false; the editor works on exactly one
            // figure.
            if (list.Count != 1) return false;
            
            IFigure f = list[0];
            // Non-text figures and texts tagged "SymbolDiagramAttributes" are refused before any
            // dialog opens.
            if (!IsUpdatableTextFigure(f)) return false;
            
            List<AbstractAction> actions = new List<AbstractAction>();

            // Make action to draw the same figure with changed content
            TextProperties tp = null;
            switch (f.Category)
            {
                // Figures of category -3999 use the hole-number dialog; unless the result parses
                // as a non-negative integer, the invalid-number message goes to the output and
                // nothing is recorded.
                case -3999:
                    tp = ShowHoleNumberTextDialog(f);
                    if (!IsPinNumberContent(tp))
                    {
                        _app.AppendOutputTxt(MenuStrings.DLG_MSG_INVALIDNUM);
                        return false;
                    }
                    actions.AddRange(HoleNumberActions(f, tp));
                    break;

                default:
                    tp = ShowTextDialog(f);
                    // entityInfo is null when the text is not attached to an entity attribute;
                    // EntityActions then returns an empty list and only the figure itself changes.
                    AnnotationInfo entityInfo = GetAnnotationInfo(f);
                    if (entityInfo != null)
                    {
                        // Pin numbers are checked here, so the Convert.ToInt32 in EntityActions
                        // only ever sees content that Int32.TryParse has already accepted.
                        if (entityInfo._attriName == "Number")
                        {
                            if (!IsPinNumberContent(tp))
                            {
                                _app.AppendOutputTxt(MenuStrings.DLG_MSG_INVALIDNUM);
                                return false;
                            }
                        }
                    }
                    actions.AddRange(EntityActions(entityInfo, tp));
                    break;
            }
            // A null tp means the dialog was cancelled or nothing changed; the lists built so far
            // are empty in that case, so returning here leaves the design untouched.
            if (tp == null) return false;

            TextUpdator updator = new TextUpdator(null, null);
            IViewHandler vh = CurrentDesign.Presentor.View.ViewHandler;
            // The figure returned here is the new version; FigureActions pairs it with the
            // original f so undo can swap them back.
            IFigure changed = updator.ChangeFigure(vh, f, tp);
            actions.AddRange(FigureActions(f, changed));

            //
            // register actions
            //
            using (Transaction t = Transaction.Create(CurrentDesign.ActionManager))
            {
                // Recording inside one transaction groups the document action and the figure
                // action into a single undo step; the document action is recorded first because it
                // was added to the list first.
                var actionMgr = CurrentDesign.ActionManager;
                foreach (AbstractAction action in actions)
                {
                    actionMgr.RecordAction(action);
                }
            }
            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }


        /// <summary>
        /// Looks up the hole by the figure's UniqueName, copies it, sets the new number on the
        /// copy, and wraps the original and the copy in one UpdateSymbolHoleAction. A null figure,
        /// a null tp or a figure with no hole entry yields an empty list.
        /// </summary>
        private List<AbstractAction> HoleNumberActions(IFigure orgF, TextProperties tp)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            if (orgF == null || tp == null) return actions;

            SymbolDocument document = CurrentDesign.SymDocument;
            if (!document.Holes.ContainsKey(orgF.UniqueName)) return actions;

            //
            // prepare
            //
            SymbolHoleNumber org = document.Holes[orgF.UniqueName];
            // The change is made on a copy so that org keeps the old number for undo.
            SymbolHoleNumber chg = new SymbolHoleNumber(org);
            chg.Number = tp.Content;

            //
            // assembly actions
            //
            actions.Add(new UpdateSymbolHoleAction(CurrentDesign, orgF.UniqueName, org, chg));

            return actions;
        }

        //
        // make action related to pin connectivity of ordered figure
        //
        private List<AbstractAction> EntityActions(AnnotationInfo entityInfo, TextProperties tp)
        {
            // Returns at most one UpdateEntityAction, built on a copy of the parent entity so the
            // original stays intact for undo. Only the "Name" and "Number" attributes are handled;
            // any other key, or content equal to the current value, yields an empty list.
            List<AbstractAction> actions = new List<AbstractAction>();

            if (entityInfo == null || tp == null) return actions;

            //
            // prepare
            //
            EntityPack org = entityInfo._parentEntity;
            EntityPack chg = EntityFactory.Copy(org);

            if (entityInfo._attriName == "Name")
            {
                if (chg.Name.Equals(tp.Content)) return actions;
                chg.Name = tp.Content;
            }
            else if (entityInfo._attriName == "Number")
            {
                // A "Number" attribute on an entity that is not a PinEntity produces no action.
                PinEntity chgPin = chg as PinEntity;
                if (chgPin == null) return actions;
                // For example, content "13" on a pin numbered 12 sets 13 on the copy; content
                // equal to the current number returns the empty list at the next line.
                int newNum = Convert.ToInt32(tp.Content);
                if (chgPin.Number.Equals(newNum)) return actions;
                chgPin.Number = newNum;
            }
            else
            {
                return actions;
            }

            //
            // assembly actions
            //
            actions.Add(new UpdateEntityAction(CurrentDesign.SymDocument.EntityMgr, org, chg));

            return actions;
        }

        //
        // make action related to ordered figure
        //
        private List<AbstractAction> FigureActions(IFigure orgF, IFigure chgF)
        {
            // Builds a single ChangeFigureAction that replaces orgF with chgF, using the layer
            // found from orgF's layer category and the presentor's selection service and figure
            // container.
            List<AbstractAction> actions = new List<AbstractAction>();

            if (orgF == null || chgF == null) return actions;

            //
            // prepare
            //
            string layerCategory = AppHelper.GetLayerCategory(orgF);
            ILayer layer = AppHelper.GetLayer(CurrentDesign, layerCategory);

            ISelectionService selectionService = CurrentDesign.Presentor.SelectionService;
            IFigureContainer figureContainer = CurrentDesign.Presentor.FigureContainer;
            IFigureController controller = AppHelper.Controller(CurrentDesign, orgF.UniqueName);

            ControllerMaintainAction cma = null;
            // A ControllerMaintainAction is attached only when a controller is registered under
            // the original figure's UniqueName; otherwise cma stays null.
            if (controller != null)
            {
                cma = new ControllerMaintainAction(selectionService, controller, orgF, chgF);
            }

            //
            // assembly actions
            //
            actions.Add(new ChangeFigureAction(orgF, chgF, layer, selectionService, figureContainer) { ControllerMaintainAction = cma });

            return actions;
        }

        // ------------------------------------------------------------------------
        // private functions
        // ------------------------------------------------------------------------
        private TextProperties ShowHoleNumberTextDialog(IFigure figure)
        {
            // Returns null if the design is not a symbol design, if the figure is not an editable
            // text or has no hole entry, if the dialog is cancelled, or if the new number equals
            // the current text.
            if (!IsSymbolApp) return null;
            if (!IsUpdatableTextFigure(figure)) return null;

            SymbolDocument document = CurrentDesign.SymDocument;
            if (!document.Holes.ContainsKey(figure.UniqueName)) return null;

            IText text = figure as IText;
            string org = text.Text;

            //
            // show dialog
            //
            FrmHoleNumber frm = new FrmHoleNumber("Number", org);
            if (frm.ShowDialog() != DialogResult.OK) return null;

            //
            // prepare
            //
            string newContent = frm.GetHoleNumber().ToString();

            TextProperties tp = new TextProperties(figure);
            tp.Content = newContent;

            AlignBoxTextFigure aligner = figure as AlignBoxTextFigure;
            if (aligner != null) tp.AlignCatg = aligner.AlignCategory;

            // Comparing with the figure's current text means that entering the same number again
            // returns null, and ShowTextEditor then records nothing.
            if (org.Equals(tp.Content)) return null;

            return tp;
        }

        private TextProperties ShowTextDialog(IFigure figure)
        {
            // Opens the single-line text dialog prefilled from the figure and returns the edited
            // TextProperties, or null when the dialog is cancelled or its result equals the
            // starting values.
            if (!IsSymbolApp) return null;
            if (!IsUpdatableTextFigure(figure)) return null;

            TextProperties tp = new TextProperties(figure);
            IText text = figure as IText;
            tp.Content = text.Text;

            AlignBoxTextFigure aligner = figure as AlignBoxTextFigure;
            if (aligner != null) tp.AlignCatg = aligner.AlignCategory;

            //
            // show dialog
            //
            Color backColor = CurrentDesign.Presentor.View.SurfaceColor;
            bool generaltext = BoolQueries.GeneralText(figure.Category);

            DlgSinglelineText StampTextDialog = new DlgSinglelineText(figure.Tag as string, generaltext, backColor, null);
            SetInputDlgSinglelineText(StampTextDialog, tp);

            AlignBoxTextFigure aligner1 = figure as AlignBoxTextFigure;
            // The dialog UI is set up with the figure's alignment category, or with 0 for texts
            // that are not AlignBoxTextFigure.
            if (aligner1 != null)
            {
                StampTextDialog.UpdateUI(aligner1.AlignCategory);
            }
            else
            {
                StampTextDialog.UpdateUI(0);
            }

            if (StampTextDialog.ShowDialog() != DialogResult.OK) return null;

            //
            // check dirty
            //
            TextProperties newtp = GUIUtil.GetTextProperties(StampTextDialog);
            // tp holds the figure's starting values, so a dialog closed with OK but no edits
            // returns null and no action is recorded.
            if (tp.Equals(newtp)) return null;

            return newtp;
        }

        private AnnotationInfo GetAnnotationInfo(IFigure figure)
        {
            // Finds the entity attribute that a text figure displays. The figure's UniqueName
            // gives a SchmConn whose ParentId leads to the owning SchmConn; that one maps the
            // figure to an attribute key, and its Id finds the EntityPack. Any missing link
            // returns null, which marks the text as a plain figure.
            if (!IsSymbolApp) return null;
            if (figure == null) return null;

            // getting annotation-info
            SymbolDocument document = CurrentDesign.SymDocument;

            SchmConn schmName = document.FindSchm(figure.UniqueName);
            if (schmName == null) return null;

            SchmConn schm = document.FindSchm(schmName.ParentId);
            if (schm == null) return null;

            string attrKey = schm.GetFollowTextAttrKey(figure.UniqueName);
            if (String.IsNullOrEmpty(attrKey)) return null;

            EntityPack entity = document.FindEntity<EntityPack>(schm.Id);
            if (entity == null) return null;

            AnnotationInfo info = new AnnotationInfo(CurrentDesign, null, schm, null, entity, attrKey);
            return info;
        }

        private void SetInputDlgSinglelineText(DlgSinglelineText dlgText, TextProperties tp)
        {
            // Copies tp's font styles, font family, color, height, content and tag into the
            // dialog's controls.
            dlgText.chb_bold.Checked = GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Bold);
            dlgText.chb_italic.Checked = GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Italic);
            dlgText.chb_underline.Checked = GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Underline);
            dlgText.chb_strikeout.Checked = GUIUtil.ExistStyle(tp.Style, System.Drawing.FontStyle.Strikeout);
            dlgText.edit_font.EditValue = tp.FontFamily;
            dlgText.edit_color.EditValue = tp.Color;
            dlgText.te_height.EditValue = tp.Height;
            dlgText.me_content.Text = tp.Content;
            dlgText.comboBoxEdit_tag.Text = tp.Tag;

            // The content box font is rebuilt with tp's font family and the checked styles, but it
            // keeps the box's current size.
            FontDecorations dc = new FontDecorations();
            dc.Bold = dlgText.chb_bold.Checked;
            dc.Italic = dlgText.chb_italic.Checked;
            dc.Underline = dlgText.chb_underline.Checked;
            dc.Strikeout = dlgText.chb_strikeout.Checked;
            dc.FontFamily = tp.FontFamily;
            dc.Size = dlgText.me_content.Font.Size;
            dlgText.me_content.Font = dc.NewFont;

            // Each line after the first adds 27/16 of the font's point size to the dialog height.
            // For example, a 16-point font and three lines give x = 2 and 2 * 27 = 54 added.
            // Single-line content splits into one piece, so x is 0 and the height stays.
            string[] subStr = tp.Content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            int x = subStr.Length - 1;
            if (x > 0)
            {
                int intPointsToLine = (int)(dlgText.me_content.Font.SizeInPoints * 27 / (float)16);
                int intAppendHeight = x * intPointsToLine;
                dlgText.Height += intAppendHeight;
            }
        }

        private bool IsPinNumberContent(TextProperties tp)
        {
            if (tp == null) return false;
            int num = 0;
            // Only text that Int32.TryParse reads as zero or more passes: "7" and "007" pass,
            // while "-1", "" and "12a" fail, as does a null tp.
            if (!Int32.TryParse(tp.Content, out num) || num < 0) return false;
            return true;
        }

        /// <summary>
        /// True only when a current design exists and it has a symbol document.
        /// </summary>
        private bool IsSymbolApp { get { if (CurrentDesign == null || CurrentDesign.SymDocument == null) return false; return true; } }

        private bool IsUpdatableTextFigure(IFigure figure)
        {
            IText text = figure as IText;
            if (text == null) return false;
            // Texts tagged "SymbolDiagramAttributes" count as not editable here, even though they
            // are IText figures.
            if (figure.Tag != null && figure.Tag.ToString() == "SymbolDiagramAttributes") return false;
            return true;
        }

        private IFigure Change(IFigure orgF, TextProperties tp)
        {
            // Returns a copy of orgF with Category and Tag carried over. When tp is given, the
            // copy's font, style, height, fill color, text and alignment come from tp, and tp's
            // tag replaces the one just copied.
            IFigure copy = orgF.Copy();
            copy.Category = orgF.Category;
            copy.Tag = orgF.Tag;

            if (tp != null)
            {
                IText chgF = copy as IText;
                chgF.SetFont(tp.FontFamily, tp.Style);
                chgF.Height = tp.Height;
                chgF.FillColor = tp.Color;
                chgF.Text = tp.Content;
                copy.Tag = tp.Tag;

                AlignBoxTextFigure aligner = copy as AlignBoxTextFigure;
                if (aligner != null)
                {
                    aligner.AlignCategory = tp.AlignCatg;                    
                }
            }
            return copy;
        }
    }
}
