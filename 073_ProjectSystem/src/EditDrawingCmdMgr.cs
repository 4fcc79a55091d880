/*
 * Menu command handlers for editing the active drawing: grouping, text font style toggles,
 * alignment, rotate, mirror, scale and move tools, display order and DXF/DWG import. Each public
 * method returns false when its preconditions fail, such as no design, an empty selection or
 * figures the validators refuse. On success it does one of two things. It records undoable actions
 * in the design's ActionManager, with multi-step edits wrapped in a single GuiLabs.Undo
 * Transaction so they undo together. Otherwise it installs an interactive tool as the presentor's
 * Controller, which then drives the edit. When the active module is SymMfg, the Mfg-specific
 * EditHelper checks are used in place of the general ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CircuitDesignCommon;
using CircuitDesignCommon.Util;
using CircuitDesignCommon.Visitor.EntityEdit;
using CircuitDesignCommon.Visitor.FigureEdit;
using CommPackage;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Command;
using Localization;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;                                           
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Connection.DisConnection;                
using CircuitDesignPresentor.ToolCreateEdit.ToolEdit;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using LocalizationPackage;
using ZenbeNex.Controller;
using System.IO;
using CircuitDesignPresentor.Util;
using NPOI.SS.UserModel;
using CircuitDesignPresentor.Layer;
using WW.Cad.Model;
using WW.Cad.IO;
using AccessConfigService;
using CircuitDesignPackage.Config;

namespace ProjectSystem
{
    /// <summary>
    /// CAD, CurrentDesign and _app are inherited from CmdMgr. Group, Ungroup and ImportDxfDwg work
    /// through CAD, while the other commands go through CurrentDesign or _app.ActiveCAD.
    /// </summary>
    public class EditDrawingCmdMgr : CmdMgr
    {
        public EditDrawingCmdMgr(IApp app) : base(app)
        {
        }
        // group
        public bool Group()
        {
            // A null selection map and an empty one both end the command quietly, before any
            // localizer lookup or message box.
            if (CAD.SelectionService.SelectionFigures == null)
                return false;
            if (CAD.SelectionService.SelectionFigures.Count < 1)
                return false;
            MenuLocalizer localizer = _app.Localizer;

            var figures = new List<IFigure>(CAD.SelectionService.SelectionFigures.Values);

            // A lone selected figure that AppHelper.ExistGroup reports as a group is refused.
            // Grouping therefore needs several figures, or one figure that is not already a group.
            if (figures.Count == 1 && AppHelper.ExistGroup(figures))
                return false;

            // Group Model 은 중첩 가능한 것은 알고 있지만..
            // 중첩 아이템 8개중에 딱 하나만 선택해서 Group시키면 큰일..
            // 그래서, 차라리 개별 Primitive Item들에만 Group 할 수 있도록 한다.
            // 이렇게 해도, 최초 8개중에 하나만 선택해서 Ungroup 시키는 버그가 발생할 수 있다..
            List<IFigure> figures_primitive = new List<IFigure>();
            // Figures with a null Tag are kept, figures tagged "TemplateBase" or "Base" are
            // dropped, and every other tagged figure is kept. For example, a selection tagged
            // null, "Base" and "Pin" yields a two-figure list.
            foreach (IFigure figure in CAD.SelectionService.SelectionFigures.Values)
            {
                if (figure.Tag == null)
                {
                    figures_primitive.Add(figure);
                    continue;
                }

                // For Symbol Base
                if (figure.Tag.ToString() == "TemplateBase" || figure.Tag.ToString() == "Base") //Base 는 심볼의 기본
                {
                    continue;
                }
                figures_primitive.Add(figure);
            }
            // The primitive check runs on the filtered list, not on the raw selection. If it
            // fails, only a warning box is shown and no GroupAction is created.
            if (AppHelper.IsPrimitiveFigures(figures_primitive) == false)
            {
                string msg = localizer.GetCaption(MenuStrings.GroupWarning);
                string capitionMsg = localizer.GetCaption(MenuStrings.Warning).ToString();
                DevExpress.XtraEditors.XtraMessageBox.Show(msg, capitionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            // The GroupAction receives the filtered figures, so symbol base figures are never
            // moved into the group. The command reports whatever Run returns.
            GroupAction cmd = new GroupAction(CAD.View, CAD.SelectionService, null, figures_primitive);
            bool result = cmd.Run();
            return result;
        }
        public bool Ungroup()
        {
            MenuLocalizer localizer = _app.Localizer;
            string msg = "";
            string capitionMsg = localizer.GetCaption(MenuStrings.Warning).ToString();

            // Two or more selected figures give a warning. Unlike Group, this line reads Count
            // without first checking the selection map for null.
            if (CAD.SelectionService.SelectionFigures.Count > 1)
            {
                msg = localizer.GetCaption(MenuStrings.UnGroupWarning); // 그룹을 풀기 위해 도형을 선택해 주십시오.
                DevExpress.XtraEditors.XtraMessageBox.Show(msg, capitionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // An empty selection reaches this line and returns false without a message.
            IFigure figure = CAD.SelectionService.GetSingleSelectedFigure();
            if (figure == null)
                return false;

            // A primitive figure always passes. A non-primitive figure passes only when its
            // Category equals Categories.Base; any other category gets the "cannot be grouped"
            // warning.
            if (!(AppHelper.IsPrimitiveFigure(figure)))
            {
                if (figure.Category != Categories.Base) 
                {
                    msg = localizer.GetCaption(MenuStrings.UnGroupWarning2); // 해당 도형은 그룹화가 가능하지 않습니다.
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg, capitionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }
            UnGroupAction cmd = new UnGroupAction(CAD.View, CAD.SelectionService, figure);
            bool result = cmd.Run();
            return result;
        }
        // font tool
        public bool Bold()
        {
            // The four font commands share ChangeFontStyle and differ only in the FontStyle flag
            // they toggle on every selected text figure.
            return ChangeFontStyle(FontStyle.Bold);
        }
        public bool Italic()
        {
            return ChangeFontStyle(FontStyle.Italic);
        }
        public bool Underline()
        {
            return ChangeFontStyle(FontStyle.Underline);
        }
        public bool Strike()
        {
            return ChangeFontStyle(FontStyle.Strikeout);
        }
        //
        public bool DisConnection()
        {
            // Once a design exists this always reports success. The DisConnector does its own
            // work, and its outcome is not inspected.
            if (CurrentDesign == null)
                return false;

            DisConnector connector = new DisConnector(CurrentDesign);
            connector.Do();
            return true;
        }                                              
        // align
        public bool AlignLeft()
        {
            return Align(AlignCategory.AlignLeft);
        }
        public bool AlignRight()
        {

            return Align(AlignCategory.AlignRight);
        }
        public bool AlignTop()
        {
            return Align(AlignCategory.AlignTop);
        }
        public bool AlignBottom()
        {
            return Align(AlignCategory.AlignBottom);
        }
        public bool AlignEndPoint()
        {
            if (CurrentDesign == null)
                return false;
            // The endpoint actor is built before the tool is installed. The actual alignment then
            // happens interactively through the AlignEndPointTool controller.
            AlignEndPointActor.Build(CurrentDesign);
            AlignEndPointTool tool = new AlignEndPointTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }

        public Boolean ArrangeFollowText()
        {
            // This command needs a logic document (CDocument). A design that only has a symbol
            // document is refused.
            if (!EnableLogicDocumentCommand)
                return false;

            if (CurrentDesign == null)
                return false;

            FollowTextArranger linker = new FollowTextArranger(CurrentDesign);
            List<IAction> actions = linker.Do();

            // An empty action list means there is nothing to rearrange. In that case nothing is
            // recorded and the view is not redrawn.
            if (actions.Count == 0)
                // 브레이커 선과 유도선 간의 위치가 떨어져 있지 않습니다.
                return false;

            ActionManager manager = CurrentDesign.ActionManager;
            // All rearrangement actions go into one transaction, so a single undo reverts the
            // whole arrangement.
            using (Transaction.Create(manager))
            {
                foreach (IAction action in actions)
                {
                    manager.RecordAction(action);
                }
            }
            // The redraw runs after the transaction is disposed, so the view shows the committed
            // state.
            CurrentDesign.Presentor.View.RenderAll(true);

            return true;
        }
        // circuit editor command.
        public bool Rotate()
        {
            var localizer = _app.Localizer;
            string cmdName = localizer.GetCaption(MenuStrings.Rotate);
            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                // Failures write only the localized command caption to the output pane; no dialog
                // is shown.
                _app.AppendOutputTxt(cmdName);
                return false;
            }

            ICollection<IFigure> selectedFigures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            // The module is identified by comparing the ActiveModule string with the enum name of
            // Apps.SymMfg.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymMfg.ToString())
            {
                if (!EditHelper.CanMfgRotate(selectedFigures))
                {
                    _app.AppendOutputTxt(cmdName);
                    return false;
                }
                // The Mfg path returns here, so for that module the general CanRotate check and
                // CircuitRotateTool are never used.
                MfgRotateTool mfgTool = new MfgRotateTool(CurrentDesign);
                CurrentDesign.Presentor.Controller = mfgTool;
                return true;
            }

            if (!EditHelper.CanRotate(selectedFigures))
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            CircuitRotateTool tool = new CircuitRotateTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }                                                                                          
        public bool Mirror()
        {
            var localizer = _app.Localizer;
            string cmdName = localizer.GetCaption(MenuStrings.Mirror);
            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            ICollection<IFigure> selectedFigures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            // Mirror installs the same CircuitMirrorAxisTool in every module; only the validation
            // step depends on the module.
            bool check = true;
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymMfg.ToString())
            {
                if (!EditHelper.CanMfgMirror(selectedFigures))
                    check = false;
            }
            else
            {   
                if (!EditHelper.CanMirror(selectedFigures))
                    check = false;
            }
            if (!check)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            CircuitMirrorAxisTool tool = new CircuitMirrorAxisTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }
        /// <summary>
        /// This guard is shared by Scale and ScaleEach. In the Mfg module it validates the selected
        /// figures, while other modules pass the whole design to EditHelper.CanScale. On failure it
        /// writes the caption to the output pane itself, so callers simply return false.
        /// </summary>
        private bool CanScale()
        {
            var localizer = _app.Localizer;
            string cmdName = localizer.GetCaption(MenuStrings.Scale);
            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            ICollection<IFigure> selectedFigures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool check = true;

            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymMfg.ToString())
            {
                if (!EditHelper.CanMfgScale(selectedFigures))
                    check = false;
            }
            else
            {
                if (!EditHelper.CanScale(CurrentDesign))
                    check = false;
            }

            if (!check)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            return true;
        }
        public bool Scale()
        {
            if (!CanScale())
                return false;

            // Scale and ScaleEach differ only in the boolean passed to CircuitScaleTool: false
            // here, true in ScaleEach.
            CircuitScaleTool tool = new CircuitScaleTool(CurrentDesign, false);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }
        public bool ScaleEach()
        {
            if (!CanScale())
                return false;

            CircuitScaleTool tool = new CircuitScaleTool(CurrentDesign, true);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }

        public bool Move()
        {
            var localizer = _app.Localizer;
            string cmdName = localizer.GetCaption(MenuStrings.EditMove);
            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }

            ICollection<IFigure> selectedFigures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool check = true;

            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymMfg.ToString())
            {
                if (!EditHelper.CanMfgMove(selectedFigures))
                    check = false;
            }
            else
            {
                // Outside the Mfg module, movability is judged from the whole design rather than
                // from the selected figures.
                if (!EditHelper.CanMove(CurrentDesign))
                    check = false;
            }

            if (!check)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }

            // The grid step defaults to 1. If both documents exist, the symbol sheet wins because
            // it is checked second. For example, a CDocument step of 5 and a SymDocument step of 2
            // give a move grid of 2.
            double grid = 1;
            if (CurrentDesign.CDocument != null)
                grid = CurrentDesign.CDocument.Sheet.GridStepX;
            if (CurrentDesign.SymDocument != null)
                grid = CurrentDesign.SymDocument.Sheet.GridStepX;
            CircuitMoveTool tool = new CircuitMoveTool(CurrentDesign, grid);
            CurrentDesign.Presentor.Controller = tool;

            return true;
        }
        // Display Order
        public bool DisplayOrderBringToMostFront()
        {
            // base command
            if (CanSetDisplayOrder() == false)
                return false;

            // Each display-order command runs CanSetDisplayOrder first and then DisplayOrderAction
            // with its own category. CanSetDisplayOrder and DisplayOrderAction are also public and
            // can be called on their own.
            return DisplayOrderAction(DisplayOrderCatg.DisplayOrderBringToMostFront);
        }
        public bool DisplayOrderSendToMostBack()
        {
            if (CanSetDisplayOrder() == false)
                return false;

            return DisplayOrderAction(DisplayOrderCatg.DisplayOrderSendToMostBack);
        }
        public bool DisplayOrderBringToFront()
        {
            if (CanSetDisplayOrder() == false)
                return false;

            return DisplayOrderAction(DisplayOrderCatg.DisplayOrderBringToFront);
        }
        public bool DisplayOrderSendToBack()
        {
            if (CanSetDisplayOrder() == false)
                return false;

            return DisplayOrderAction(DisplayOrderCatg.DisplayOrderSendToBack);
        }
        public bool ImportDxfDwg()
        {
            if (!HasCAD)
                return false;

            DxfModel p_DxfModel;
            // The file dialog and the loading both happen inside this call.
            p_DxfModel = ZenbeNex.IO.DxfFileInterface.LoadWwDxfModelWithFileDialog();
            if (p_DxfModel == null)
            {// Cancel 눌러서 빠진 경우이다.
                return false;
            }
            ZenbeNex.IO.AutoCadFileToFigureConverter par = new ZenbeNex.IO.AutoCadFileToFigureConverter(CAD, p_DxfModel);
            // Converted figures are not added to the container here. They are handed to
            // CircuitPasteTool, which lets the user place them as a paste.
            IList<ZenbeNex.IFigure> ent = par.Convert();

            IFigureContainer container = CAD.FigureContainer;
            // Every converted figure gets ReAssignID before the paste tool receives the list.
            foreach (IFigure fig in ent)
            {
                CircuitDesignPresentor.Util.FigureCvtUtil.ReAssignID(fig);
            }

            CircuitPasteTool tool = new CircuitPasteTool(CurrentDesign, new List<IFigure>(ent));
            CurrentDesign.Presentor.Controller = tool;
            
            return true;
        }
        ///
        public bool CanSetDisplayOrder()
        {
            // A figure passes only if it is the single selection, its Category is zero or
            // negative, AppHelper finds no layer for that category, and the category is not -3000
            // or -1000. For example, 16301 fails the first test, and -3000 fails the last test if
            // no layer matches it.
            IFigure selFigure = SingleSelectedFigure;
            if (selFigure == null)
                return false;

            // 20000 (CategoryInsideOntology) 는 엄격히 말하면 Layer 의 하나가 아니다.
            // 원래 Layer 의 code 는 CircuitDesignPresentor.Layer.CodeGenerator 에서 정의된 것이다.
            // 16301, 16302,... 16701, 16801 과 같은 것들.
            // 0 보다 크고 20000 을 CategoryInsideOntology 를 뺀것들은 모두 sub layer 에 해당하는 것이다.
            if (selFigure.Category > 0)
                return false;

            ILayer layer = AppHelper.GetLayer(CurrentDesign, selFigure.Category);
            if (layer != null)
                return false;

            if (selFigure.Category == -3000 || selFigure.Category == -1000) // Layer Rect, Board Rect 는 안됨.
                return false;

            return true;
        }
        public bool DisplayOrderAction(DisplayOrderCatg catg)
        {
            IFigure selectedFigure = SingleSelectedFigure;
            if (selectedFigure == null)
                return false;

            CadControl cad = _app.ActiveCAD;
            // The figure is reordered inside the display-order container that holds it. A figure
            // with no such container cannot be reordered.
            IDisplayOrder displayOrderContainer = cad.FigureContainer.FindDisplayOrderContainer(selectedFigure);
            if (displayOrderContainer == null)
                return false;

            IAction cmd = null;
            // Each category maps to one reorder action. Any other value leaves cmd null, and the
            // method returns false without touching the undo history.
            switch (catg)
            {
                case DisplayOrderCatg.DisplayOrderBringToMostFront:
                    cmd = new BringToMostFrontAction(displayOrderContainer, selectedFigure); break;
                case DisplayOrderCatg.DisplayOrderSendToMostBack:
                    cmd = new SendToMostBackAction(displayOrderContainer, selectedFigure); break;
                case DisplayOrderCatg.DisplayOrderBringToFront:
                    cmd = new BringToFrontAction(displayOrderContainer, selectedFigure); break;
                case DisplayOrderCatg.DisplayOrderSendToBack:
                    cmd = new SendToBackAction(displayOrderContainer, selectedFigure); break;
                default:
                    break;
            }
            if (cmd == null)
                return false;


            ICircuitDesign design = _app.ActiveDesign;
            // The reorder is recorded in a transaction on the active design's ActionManager, and
            // then the active CAD view is redrawn.
            using (Transaction.Create(_app.ActiveDesign.ActionManager))
            {
                design.ActionManager.RecordAction(cmd);
            }
            cad.RenderAll(true);

            return true;
        }
        //
        #region accessories
        private bool ChangeFontStyle(FontStyle fs)
        {
            // The flag is toggled per figure against that figure's own current style. In a mixed
            // selection, already-bold figures lose Bold and the others gain it.
            List<IFigure> figureList = _app.ActiveDesign.Presentor.SelectionService.SelectionFigures
                .Select(d => d.Value).ToList();
            foreach (IFigure figure in figureList)
            {
                // Figures that do not implement IText are skipped without failing the command.
                ZenbeNex.Kernel.IText metaFontInformer = figure as ZenbeNex.Kernel.IText;
                if (metaFontInformer == null)
                    continue;

                int curFontStyle = (int)metaFontInformer.FontStyle;
                int newFontStyle = -1;

                // The flag is cleared with XOR if it is present and added with OR if it is absent.
                // For example, Bold|Italic (3) with Bold (1) gives 3^1 = 2 (Italic), and Italic
                // (2) with Bold gives 2|1 = 3.
                int existStyle = (int)fs & curFontStyle;
                if (existStyle > 0) // do exclusive or
                    newFontStyle = (int)fs ^ curFontStyle;
                if (existStyle == 0) // do or
                    newFontStyle = (int)fs | curFontStyle;

                if (newFontStyle < 0)
                    return false;

                ChangeFontStyleAction action =
                    new ChangeFontStyleAction(
                    figure as TextFigure,
                    (FontStyle)newFontStyle,
                    string.Empty,
                    0.0);

                // Each figure's action is recorded outside any Transaction, and the view is
                // redrawn once per figure. This differs from Align, which records its actions as
                // one transaction.
                CurrentDesign.ActionManager.RecordAction(action);
                CurrentDesign.Presentor.View.RenderAll(true);
            }

            return true;
        }
        #region align
        private bool Align(AlignCategory ac)
        {
            var localizer = _app.Localizer;
            string cmdName = localizer.GetCaption(MenuStrings.Align);
            // The conditional and the short-circuit || below keep selTool from being dereferenced
            // when there is no design.
            var selTool = CurrentDesign == null ? null : CurrentDesign.Presentor.SelectionService;
            if (CurrentDesign == null || selTool.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }
            var selectedFigures = selTool.SelectionFigures.Values;

            // Only the Mfg module applies an extra selection check. Other modules go straight to
            // the Aligner, which decides what can be aligned.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymMfg.ToString())
            {
                if (!EditHelper.CanMfgAlign(selectedFigures))
                {
                    _app.AppendOutputTxt(cmdName);
                    return false;
                }
            }
            
            Aligner aligner = new Aligner(CurrentDesign, ac);
            List<IAction> actions = aligner.Do();

            // An aligner that produces no actions is reported as a failure in the output pane.
            if (actions.Count == 0)
            {
                _app.AppendOutputTxt(cmdName);
                return false;
            }

            ActionManager manager = CurrentDesign.ActionManager;
            using (Transaction.Create(manager))
            {
                foreach (IAction action in actions)
                {
                    manager.RecordAction(action);
                }
            }
            // The redraw happens once, after every alignment action has been committed in the
            // single transaction.
            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }
        #endregion
        #endregion

        #region PROPERTY

        private IFigure SingleSelectedFigure
        {
            get
            {
                // This is null when no CAD control is active; otherwise it is whatever the active
                // CAD's selection service returns for a single figure.
                if (!HasCAD)
                    return null;

                IFigure figure = _app.ActiveCAD.SelectionService.GetSingleSelectedFigure();
                return figure;
            }
        }
        private bool HasCAD
        {
            get
            {
                return (_app.ActiveCAD != null);
            }
        }

        private bool EnableLogicDocumentCommand
        {
            get
            {
                // This is true only when a design with a logic document is open; ArrangeFollowText
                // depends on it.
                return (CurrentDesign != null && CurrentDesign.CDocument != null);
            }
        }

        private bool EnableSymbolDocumentCommand
        {
            get
            {
                // This is the symbol-document counterpart to EnableLogicDocumentCommand, true only
                // when a design with a SymDocument is open.
                return (CurrentDesign != null && CurrentDesign.SymDocument != null);
            }
        }
        #endregion PROPERTY

    }
}
