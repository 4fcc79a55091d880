/*
 * Finishes each mouse gesture by clearing per-drag flags in CircuitAppSettings and rebuilding the
 * design and share trees when the active design marked them dirty. It then decides what the
 * release opens. After a double-click flagged by MouseDownController, a single MFG contact shows
 * its route, and a single editable text figure opens a module-specific edit dialog. After a single
 * click, it refreshes the MFG data panels and, in pin matching, the linked wire and toolbar. When
 * nothing was edited or opened, the property panel is activated unless the double-click moved
 * figures; the click flags are then reset and the view re-rendered.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Tool;
using CommPackage;
using ZenbeNex;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSystem
{
    public class MouseUpController : ProjectAction
    {
        public MouseUpController(IApp app) : base(app) { }

        /// <summary>
        /// Returns whether a dialog or panel reported success. The e argument may be null; it is
        /// only read for the pin-matching toolbar step.
        /// </summary>
        public bool Do(MouseEventArgs e = null)
        {
            // Reset on every release so the next drag can run the wire-body move again; the
            // auto-route flag is reset only while auto-routing is on.
            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            if (CircuitAppSettings.OnAutoRoute == true)
                CircuitAppSettings.OnceExecutedAutoRoute = false;

            ICircuitDesign iDesign = _app.ActiveDesign;
            if (iDesign != null)
            {
                bool needToRgenDesignTree = iDesign.NeedToRegenDesignTreeDirty;
                bool needToRgenShareTree = iDesign.NeedToRegenShareTreeDirty;

                // Only the dirty trees are rebuilt. Afterwards all three flags are cleared, and
                // the share-tree refresh flag is cleared too even though no separate refresh runs
                // here.
                if (needToRgenDesignTree || needToRgenShareTree)
                {
                    UpdateTreeAction updateTreeAction = new UpdateTreeAction(iDesign, needToRgenDesignTree, needToRgenShareTree, false);
                    updateTreeAction.Execute();

                    iDesign.NeedToRegenDesignTreeDirty = false;
                    iDesign.NeedToRegenShareTreeDirty = false;
                    iDesign.NeedToRefreshShareTreeDirty = false;
                }

                // The request-tree flag is cleared without any rebuild.
                if (iDesign.NeedToRefreshRequestTreeDirty)
                    iDesign.NeedToRefreshRequestTreeDirty = false;
            }

            bool dialogResult = false;
            bool isContact = IsContact();
            // txtFig is null unless exactly one text-capable figure is selected, and editText
            // already includes the DoubleClicked test.
            IFigure txtFig = EnableEditText();
            bool editText = _app.DoubleClicked && txtFig != null;

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // A double-click on a single contact in MFG opens the route view and takes
            // precedence over text editing.
            if (_app.DoubleClicked && isContact)
            {
                dialogResult = (_app as AboveApp).UtilCmds.ViewRoute();

            }
            else if (_app.DoubleClicked && editText)
            {
                // A read-only design gets the no-update message, and the method returns false at
                // once, before the flag resets at the end.
                if (_app.ActiveDesign.ReadOnly)
                {
                    _app.AppendOutputTxt(MenuStrings.MSG_NO_UPDATE);
                    return false;
                }


                if (activeModule == Apps.Logic.ToString())
                {
                    // In Logic, the entity-name dialog goes first; the plain text dialog is tried
                    // only when it reports false.
                    dialogResult = (_app as AboveApp).UtilCmds.UpdateEntityNameDialog();
                    if (!dialogResult)
                    {
                        //변경요청사항으로 Symbol 인지경우만 표시 
                        dialogResult = (_app as AboveApp).UtilCmds.UpdateTextDialog(txtFig);
                    }
                }
                else if (activeModule == Apps.Mfg.ToString())
                {
                    if (txtFig.Tag != null)
                    {
                        // Texts tagged as segment data open the MFG entity-name dialog; text with
                        // any other tag is edited directly.
                        if (txtFig.Tag.ToString() == "SegmentLength" ||
                            txtFig.Tag.ToString() == "TapeMatMet" ||
                            txtFig.Tag.ToString() == "OptionExpression")
                        {
                            dialogResult = (_app as AboveApp).UtilCmds.UpdateEntityNameDialog_MFG();
                        }
                        else
                        {
                            dialogResult = (_app as AboveApp).UtilCmds.UpdateTextDialog(txtFig);
                        }
                    }
                    else
                    {
                        // Untagged text: the code walks from the text to its schematic entity and
                        // then to that entity's parent. When the parent is an MFG segment whose
                        // "Length" follow-text is this figure, the figure is tagged
                        // "SegmentLength", so later double-clicks take the tagged branch above.
                        bool isAbroadSegment = false;
                        var schm = CircuitDesignPackage.FindQueries.Schm(iDesign, txtFig);
                        if (schm != null)
                        {
                            var schmParent = CircuitDesignPackage.FindQueries.Schm(iDesign, schm.ParentId);
                            if (schmParent != null)
                            {
                                if (schmParent.Type == (int)EntityType.MfgSegment)
                                {
                                    if (schmParent.FollowTexts.ContainsKey("Length"))
                                    {
                                        if (schmParent.FollowTexts["Length"] == txtFig.UniqueName)
                                        {
                                            txtFig.Tag = "SegmentLength";
                                            dialogResult = (_app as AboveApp).UtilCmds.UpdateEntityNameDialog_MFG();
                                            isAbroadSegment = true;
                                        }
                                    }
                                }
                            }
                        }

                        // Any other untagged text, including text with no schematic entity, gets
                        // the plain text dialog.
                        if (!isAbroadSegment)
                            dialogResult = (_app as AboveApp).UtilCmds.UpdateTextDialog(txtFig);
                    }

                }
                else if (activeModule == Apps.ProjectSetting.ToString())
                {
                    // In ProjectSetting, only the symbol entity-name dialog is used; other modules
                    // open nothing in this branch.
                    dialogResult = (_app as AboveApp).UtilCmds.UpdateSymbolEntityNameDialog();
                }
            }
            else if (!_app.DoubleClicked)
            {
                // If SetMfgDataPanels reports false, the block below activates the property panel
                // again and takes its result.
                dialogResult = (_app as AboveApp).UtilCmds.SetMfgDataPanels();

                if (activeModule == Apps.PinMatching.ToString())
                {
                    CircuitDesignPresentor.Sub.SubHelper.SelectLinkedWire(_app);
                    if (e != null && e.Button == MouseButtons.Left)
                        CircuitDesignPresentor.Sub.SubGuiHelper.ShowToolbar(_app);
                }

                _app.ActivateProperty(false);
            }

            // Fallback when nothing was edited or opened, which also covers a contact whose route
            // view returned false. After a double-click that also dragged figures, IsControlling
            // is true and the panel is left alone.
            if (!editText && !dialogResult)
            {
                bool isControl = false;
                if (_app.DoubleClicked)
                    isControl = IsControlling();
                if (!isControl)
                    dialogResult = _app.ActivateProperty(false);
            }
            // Both flags live on the app and are set during mouse-down, so clearing them here
            // makes a double-click count for one release only.
            _app.DoubleClicked = false;
            _app.CmdShowPropertyPnl = false;
            _app.ActiveDesign?.Presentor.View.RenderAll(true);

            return dialogResult;
        }

        /// <summary>
        /// editing text only enables when one figure is selected
        /// </summary>
        private IFigure EnableEditText()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return null;

            IDictionary<string, IFigure> selectedFigures = design.Presentor.SelectionService.SelectionFigures;

            if (selectedFigures == null || selectedFigures.Count == 0 || selectedFigures.Count >= 2)
                return null;
            
            IFigure f = new List<IFigure>(design.Presentor.SelectionService.SelectionFigures.Values)[0];
            // Categories are compared as ints across FigureCategory and EntityType values. A
            // figure in one of these categories that does not implement IText still yields null.
            if ((f.Category != (int)FigureCategory.Text) &&
                (f.Category != (int)EntityType.Symbol) &&
                (f.Category != (int)EntityType.Anno) &&
                (f.Category != (int)FigureCategory.Group) &&
                (f.Category != (int)EntityType.SchmSymbol))
                return null;

            ZenbeNex.Kernel.IText text = f as ZenbeNex.Kernel.IText;
            if (text == null)
                return null;

            return f;
        }

        /// <summary>
        /// True only in MFG when exactly one figure is selected and it is a contact.
        /// </summary>
        private bool IsContact()
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Mfg.ToString())
                return false;

            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;

            IDictionary<string, IFigure> selectedFigures = design.Presentor.SelectionService.SelectionFigures;

            // Uses the same exactly-one-figure rule as EnableEditText.
            if (selectedFigures == null || selectedFigures.Count == 0 || selectedFigures.Count >= 2)
                return false;


            IFigure fig = new List<IFigure>(design.Presentor.SelectionService.SelectionFigures.Values)[0];
            if (fig.Category == (int)EntityType.Contact)
                return true;


            return false;
        }

        /// <summary>
        /// Reads the total logical movement the selection accumulated during the gesture; any axis
        /// beyond a 0.0001 tolerance counts as moved. For example, (0.00005, 0) is treated as no
        /// movement and (0.5, 0) as a drag.
        /// </summary>
        private bool IsControlling()
        {
            ICircuitDesign design = _app.ActiveDesign;

            ZenbeNex.CadControl cctl = design.Presentor as ZenbeNex.CadControl;
            if (cctl == null)
                return false;

            double deltaX = cctl.SelectionService.FigureMoveOffset.TotalLogicalMovement.X;
            double deltaY = cctl.SelectionService.FigureMoveOffset.TotalLogicalMovement.Y;

            if (ZenbeNex.Util.GeometryUtil.AreEqual(deltaX, 0.0, 0.0001) && ZenbeNex.Util.GeometryUtil.AreEqual(deltaY, 0.0, 0.0001)) return false;

            return true;
        }

    }

}
