/*
 * Carries out edit commands on the active circuit design: grouping, font toggles, alignment,
 * rotation, mirroring, scaling, moving, display order and DXF/DWG import. Each public command
 * first checks the selection and the design, and returns false when a check fails. It then does
 * one of three things: it runs a group or ungroup action directly, it records undoable actions on
 * the design's ActionManager and re-renders, or it sets an interactive tool as the presentor's
 * Controller so that later input finishes the edit. Several checks branch on
 * AccessConfiguration.ActiveModule: the Mfg module uses the EditHelper.CanMfg* tests and other
 * modules use the plain ones. Failures are reported either in a warning box or through
 * _app.AppendOutputTxt.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Connection.DisConnection;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.Layer; (no file declares this namespace)
using CircuitDesignPresentor.Util;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.IO;
using ZenbeNex.Kernel;

using GuiLabs.Undo;
using DevExpress.XtraEditors;

using AccessConfigService;
using CommPackage;
using CircuitDesignPresentor.Edit.MFG;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
// using Lemonade.Geometry; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// 圖面系統中編輯命令的管理者
    /// </summary>
    public class EditDrawingCmdMgr : CmdMgr
    {
        #region Constructor and Props

        /// <summary>
        /// Only forwards the application to CmdMgr; _app, CAD and CurrentDesign used below are not
        /// declared in this class.
        /// </summary>
        public EditDrawingCmdMgr(IApp app)
            : base(app) { }

        #endregion


        #region 使用編輯相關命令

        /// <summary>
        /// 將圖形打包成群組
        /// </summary>
        public bool Group()
        {
            // A null selection map and an empty one both end the command quietly, with no message.
            if(CAD.SelectionService.SelectionFigures == null)
                return false;

            if (CAD.SelectionService.SelectionFigures.Count < 1)
                return false;

            var ml = _app.Localizer;

            List<IFigure> selections = new List<IFigure>(CAD.SelectionService.SelectionFigures.Values);
            // When only one figure is selected and AppHelper.ExistGroup finds a group in it,
            // grouping stops with false and no warning.
            if ((selections.Count == 1) && AppHelper.ExistGroup(selections))
                return false;

            // Figures tagged "TemplateBase" or "Base" are left out of the group, while untagged
            // figures and any other tag are kept. As a result the group list can be shorter than
            // the selection.
            List<IFigure> groupFigures = new List<IFigure>();
            foreach (IFigure f in CAD.SelectionService.SelectionFigures.Values)
            {
                if (f.Tag == null)
                {
                    groupFigures.Add(f);
                    continue;
                }
                if (f.Tag.ToString() == "TemplateBase" || f.Tag.ToString() == "Base")
                {
                    continue;
                }
                groupFigures.Add(f);
            }

            // When AppHelper.IsPrimitiveFigures rejects the filtered list, a localized warning box
            // is shown and nothing is grouped.
            if(!AppHelper.IsPrimitiveFigures(groupFigures))
            {
                string message = ml.GetCaption(LocalizationPackage.MenuStrings.無法群組不同類型的圖形物件);
                string caption = ml.GetCaption(LocalizationPackage.MenuStrings.錯誤警告);
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The action gets the view, the selection service, null for its third argument, and
            // the filtered list rather than the raw selection. The result of Run is returned
            // unchanged.
            ZenbeNex.CompoundCommand.GroupAction action =
                new ZenbeNex.CompoundCommand.GroupAction(CAD.View,
                                                             CAD.SelectionService,
                                                             null,
                                                             groupFigures);

            bool isSuccess = action.Run();

            return isSuccess;
        }

        /// <summary>
        /// 將選中的群組分解為個別圖形
        /// </summary>
        public bool Ungroup()
        {
            var ml = _app.Localizer;
            string message = "";
            string caption = ml.GetCaption(LocalizationPackage.MenuStrings.錯誤警告);

            // Ungrouping works on at most one figure, so two or more selected figures get a
            // warning.
            if (CAD.SelectionService.SelectionFigures.Count > 1)
            {
                message = ml.GetCaption(LocalizationPackage.MenuStrings.無法將多個圖形分解開來下一個或零個群組);
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // No single selected figure means there is nothing to ungroup; this returns false
            // without a message.
            IFigure fig = CAD.SelectionService.GetSingleSelectedFigure();
            if (fig == null)
                return false;
            // A figure that AppHelper.IsPrimitiveFigure rejects can still be ungrouped when its
            // Category is exactly -89. Any other rejected figure gets a warning.
            if(!AppHelper.IsPrimitiveFigure(fig))
            {
                if(!(fig.Category == -89))
                {
                    message = ml.GetCaption(LocalizationPackage.MenuStrings.無法將單個圖形分解開來);
                    XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            ZenbeNex.CompoundCommand.UnGroupAction action =
                new ZenbeNex.CompoundCommand.UnGroupAction(CAD.View,
                                                               CAD.SelectionService,
                                                               fig);

            bool isSuccess = action.Run();

            return isSuccess;
        }

        /// <summary>
        /// 將文字變成粗體
        /// </summary>
        public bool Bold()
        {
            // Bold, Italic, Underline and Strike all toggle rather than set: calling one twice on
            // the same text restores the original style, as ChangeFontStyle shows.
            return ChangeFontStyle(FontStyle.Bold);
        }

        /// <summary>
        /// 將文字變成斜體
        /// </summary>
        public bool Italic()
        {
            return ChangeFontStyle(FontStyle.Italic);
        }

        /// <summary>
        /// 將文字加底線
        /// </summary>
        public bool Underline()
        {
            return ChangeFontStyle(FontStyle.Underline);
        }

        /// <summary>
        /// 將文字加刪除線
        /// </summary>
        public bool Strike()
        {
            return ChangeFontStyle(FontStyle.Strikeout);
        }

        /// <summary>
        /// 將選到的線取消相連
        /// </summary>
        public bool DisConnection()
        {
            // Needs only a design. The outcome of DisConnector.Do is not checked, so true is
            // returned whenever a design exists.
            if (CurrentDesign == null)
                return false;

            DisConnector dc = new DisConnector(CurrentDesign);
            dc.Do();

            return true;
        }
        /// <summary>
        /// 將選中的圖元向左對齊
        /// </summary>
        public bool AlignLeft()
        {
            // The four Align* commands differ only in the AlignCategory passed to Align.
            return Align(AlignCategory.Left);
        }

        /// <summary>
        /// 將選中的圖元向右對齊
        /// </summary>
        public bool AlignRight()
        {
            return Align(AlignCategory.Right);
        }

        /// <summary>
        /// 將選中的圖元向上對齊
        /// </summary>
        public bool AlignTop()
        {
            return Align(AlignCategory.Top);
        }

        /// <summary>
        /// 將選中的圖元向下對齊
        /// </summary>
        public bool AlignBottom()
        {
            return Align(AlignCategory.Bottom);
        }

        /// <summary>
        /// Only arms the end-point tool, after AlignEndPointActor.Build has run on the design. A
        /// true result means the tool is in place, not that anything has moved yet.
        /// </summary>
        public bool AlignEndPoint()
        {
            if (CurrentDesign == null)
                return false;

            AlignEndPointActor.Build(CurrentDesign);

            AlignEndPointTool aept = new AlignEndPointTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = aept;
            return true;   
        }

        //重新排列文字跟隨
        public bool ArrangeFollowText()
        {
            // Allowed only for logic documents, that is, when the design has a CDocument.
            if (!EnableLogicDocumentCommand)
                return false;

            if (CurrentDesign == null)
                return false;
         
            FollowTextArranger fta = new FollowTextArranger(CurrentDesign);
            List<IAction> actions = fta.Do();
            // An empty action list means there was nothing to rearrange, and nothing is recorded.
            if (actions.Count == 0)
                return false;

            ActionManager am = CurrentDesign.ActionManager;
            // All arranger actions are recorded inside one GuiLabs.Undo transaction. Disposing it
            // commits them together, so a single undo reverts the whole rearrangement.
            using (Transaction.Create(am))
            {
                foreach (IAction act in actions)
                {
                    am.RecordAction(act);
                }
            }

            // Redraw once after the transaction is committed, not once per action.
            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }


        /// <summary>
        /// 旋轉
        /// </summary>
        public bool Rotate()
        {
            // The localized message is fetched up front and reused by every failure path below.
            string errMsg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.繪圖不足旋轉);

            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            ICollection<IFigure> figures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;

            // The module is compared as a string against Apps.Mfg.ToString(). Mfg uses
            // CanMfgRotate with MfgRotateTool, and other modules use CanRotate with
            // CircuitRotateTool.
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgRotate(figures))
                {
                    _app.AppendOutputTxt(errMsg);
                    return false;
                }
                MfgRotateTool mrt = new MfgRotateTool(CurrentDesign);
                CurrentDesign.Presentor.Controller = mrt;
            }
            else
            {
                if (!EditHelper.CanRotate(figures))
                {
                    _app.AppendOutputTxt(errMsg);
                    return false;
                }

                CircuitRotateTool crt = new CircuitRotateTool(CurrentDesign);
                CurrentDesign.Presentor.Controller = crt;
            }
            
            return true;
        }

        /// <summary>
        /// 鏡射
        /// </summary>
        public bool Mirror()
        {
            string errMsg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.繪圖不足鏡射);

            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            ICollection<IFigure> figures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            // Only the check depends on the module. Both branches end up with the same
            // CircuitMirrorAxisTool.
            bool Result = true;
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgMirror(figures)) Result = false;
            }
            else
            {
                if (!EditHelper.CanMirror(figures)) Result = false;
            }

            if (!Result)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            CircuitMirrorAxisTool crt = new CircuitMirrorAxisTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = crt;

            return true;
        }

        /// <summary>
        /// Shared check for Scale and ScaleEach. Outside Mfg, EditHelper.CanScale receives the
        /// whole design rather than the selected figures.
        /// </summary>
        private bool CanScale()
        {
            string errMsg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.繪圖不足縮放);

            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            ICollection<IFigure> figures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool Result = true;
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgScale(figures)) Result = false;
            }
            else
            {
                if (!EditHelper.CanScale(CurrentDesign)) Result = false;
            }

            if (!Result)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 整體縮放物件
        /// </summary>
        public bool Scale()
        {
            if (!CanScale()) return false;

            // Scale passes false and ScaleEach passes true to CircuitScaleTool; the rest of the
            // two commands is identical.
            CircuitScaleTool cst = new CircuitScaleTool(CurrentDesign, false);
            CurrentDesign.Presentor.Controller = cst;
            return true;
        }

        /// <summary>
        /// Each縮放物件
        /// </summary>
        public bool ScaleEach()
        {
            if (!CanScale()) return false;

            CircuitScaleTool cst = new CircuitScaleTool(CurrentDesign, true);
            CurrentDesign.Presentor.Controller = cst;
            return true;
        }

        /// <summary>
        /// 移動
        /// </summary>
        public bool Move()
        {
            string errMsg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.繪圖不足移動);

            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            ICollection<IFigure> figures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool Result = true;
            // A single selected figure with Category -7000 gets MoveTopologyTool and skips the
            // module checks. The dynamic view is refreshed right away.
            if (figures.Count == 1)
            {
                if (figures.ToList()[0].Category == -7000)
                {
                    CurrentDesign.Presentor.Controller = new MoveTopologyTool(CurrentDesign, figures.ToList()[0]);
                    CurrentDesign.Presentor.View.UpdateDynamicView();
                    return true;
                }
            }

            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgMove(figures)) Result = false;
            }
            else
            {
                // Outside Mfg, CanMove checks the design as a whole, just as CanScale does.
                if (!EditHelper.CanMove(CurrentDesign)) Result = false;
            }

            if (!Result)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            // The step defaults to 1 and takes GridStepX from the sheet. When a design has both
            // documents, the SymDocument value wins because it is assigned last; for example,
            // CDocument step 10 and SymDocument step 5 give 5.
            double moveDistance = 1;
            if (CurrentDesign.CDocument != null)
                moveDistance = CurrentDesign.CDocument.Sheet.GridStepX;
            if (CurrentDesign.SymDocument != null)
                moveDistance = CurrentDesign.SymDocument.Sheet.GridStepX;
            CircuitMoveTool cmt = new CircuitMoveTool(CurrentDesign, moveDistance);
            CurrentDesign.Presentor.Controller = cmt;
            
            return true;
        }

        /// <summary>
        /// 調整顯示順序，移到前最上層
        /// </summary>
        public bool DisplayOrderBringToMostFront()
        {
            // Each DisplayOrder* wrapper checks CanSetDisplayOrder first. DisplayOrderAction
            // itself does not repeat this check, so calling it directly skips these rules.
            if (!CanSetDisplayOrder())
                return false;

            return DisplayOrderAction(DisplayOrderCatg.BringToMostFront);
        }

        /// <summary>
        /// 調整顯示順序，移到最底層
        /// </summary>
        public bool DisplayOrderSendToMostBack()
        {
            if (!CanSetDisplayOrder())
                return false;

            return DisplayOrderAction(DisplayOrderCatg.SendToMostBack);
        }

        /// <summary>
        /// 調整顯示順序，移到前一層
        /// </summary>
        public bool DisplayOrderBringToFront()
        {
            if (!CanSetDisplayOrder())
                return false;

            return DisplayOrderAction(DisplayOrderCatg.BringToFront);
        }

        /// <summary>
        /// 調整顯示順序，移到後一層
        /// </summary>
        public bool DisplayOrderSendToBack()
        {
            if (!CanSetDisplayOrder())
                return false;

            return DisplayOrderAction(DisplayOrderCatg.SendToBack);
        }


        public bool ImportDxfDwg()
        {
            if (!HasCAD)
                return false;

            // A null model ends the command with false before any conversion.
            DxfModel model = DxfFileInterface.LoadWwDxfModelWithFileDialog();

            if (model == null)
                return false;

            AutoCadFileToFigureConverter converter = new AutoCadFileToFigureConverter(CAD, model);

            // Converted figures get new IDs through FigureCvtUtil.ReAssignID. They are then handed
            // to CircuitPasteTool for the user to place, not inserted into the container here.
            IList<IFigure> figures = converter.Convert();
            IFigureContainer fc = CAD.FigureContainer;
            foreach(IFigure f in figures)
            {
                FigureCvtUtil.ReAssignID(f);
            }
            CircuitPasteTool cpt = new CircuitPasteTool(CurrentDesign, new List<IFigure>(figures));
            CurrentDesign.Presentor.Controller = cpt;

            return true;
        }

        #endregion

        #region 工具方法

        /// <summary>
        /// Requires one selected figure whose Category is zero or negative, for which
        /// AppHelper.GetLayer returns no layer, and which is not -3000 or -1000. For example,
        /// Category 5 fails at the first test, and any category that maps to a layer fails at the
        /// second.
        /// </summary>
        public bool CanSetDisplayOrder()
        {
            IFigure f = SingleSelectedFigure;
            if (f == null)
                return false;

            if (f.Category > 0)
                return false;

            ILayer layer = AppHelper.GetLayer(CurrentDesign, f.Category);
            if (layer != null)
                return false;

            if (f.Category == -3000 ||
                f.Category == -1000)
                return false;
                                    
            return true;
        }

        public bool DisplayOrderAction(DisplayOrderCatg catg)
        {
            IFigure f = SingleSelectedFigure;
            if (f == null)
                return false;

            CadControl cad = _app.ActiveCAD;

            IFigureContainer fc = cad.FigureContainer;

            // Each figure's display order is managed by the container that
            // FindDisplayOrderContainer returns. Without one there is nothing to reorder.
            IDisplayOrder displayOrder = fc.FindDisplayOrderContainer(f);
            if (displayOrder == null)
                return false;
            IAction action = null;
            // An enum value not listed here leaves action null, which returns false.
            switch (catg)
            {
                case DisplayOrderCatg.BringToMostFront:
                    action = new BringToMostFrontAction(displayOrder, f);
                    break;
                case DisplayOrderCatg.SendToMostBack:
                    action = new SendToMostBackAction(displayOrder, f);
                    break;
                case DisplayOrderCatg.BringToFront:
                    action = new BringToFrontAction(displayOrder, f);
                    break;
                case DisplayOrderCatg.SendToBack:
                    action = new SendToBackAction(displayOrder, f);
                    break;
            }

            if (action == null)
                return false;

            ICircuitDesign design = _app.ActiveDesign;
            // Even a single action is wrapped in a transaction, so it becomes one undo step. The
            // design comes from _app.ActiveDesign rather than CurrentDesign.
            using (Transaction.Create(_app.ActiveDesign.ActionManager))
            {
                design.ActionManager.RecordAction(action);
            }

            cad.RenderAll(true);

            return true;
        }

        /// <summary>
        /// 改變文字的修飾
        /// </summary>

        private bool ChangeFontStyle(FontStyle fs)
        {
            // The selection is copied into a list before the loop, and figures that are not IText
            // are skipped.
            List<IFigure> figures = _app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            foreach (IFigure figure in figures)
            {
                IText txt = figure as IText;
                if (txt == null)
                    continue;

                // Toggles one FontStyle bit and keeps the others. If the bit is already set, XOR
                // clears it; otherwise OR adds it. For example, Bold|Italic (3) toggled with
                // Italic (2) gives 3^2 = 1 (Bold), and Bold (1) toggled with Underline (4) gives
                // 1|4 = 5.
                int oriStyle = (int)txt.FontStyle;
                int newStyle = -1;
                int testBit = (int)fs & oriStyle;
                if (testBit > 0)
                    newStyle = (int)fs ^ oriStyle;
                if (testBit == 0)
                    newStyle = (int)fs | oriStyle;

                if (newStyle < 0)
                    return false;

                // Each text figure is recorded and redrawn on its own, with no surrounding
                // Transaction, unlike Align and ArrangeFollowText.
                ChangeFontStyleAction action = new ChangeFontStyleAction(figure as TextFigure, (FontStyle)newStyle, string.Empty, 0);
                CurrentDesign.ActionManager.RecordAction(action);
                CurrentDesign.Presentor.View.RenderAll(true);
            }

            return true;
        }

        /// <summary>
        /// 將圖形對齊左、右、上、下圖形
        /// </summary>
        private bool Align(AlignCategory ac)
        {
            string errMsg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.繪圖不足對齊);

            if (CurrentDesign == null || CurrentDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false ;
            }
            ZenbeNex.Controller.ISelectionService ss = CurrentDesign.Presentor.SelectionService;     
            ICollection<IFigure> figures = ss.SelectionFigures.Values;

            // Only the Mfg module has a pre-check here. Other modules depend on Aligner returning
            // a non-empty action list.
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgAlign(figures))
                {
                    _app.AppendOutputTxt(errMsg);
                    return false;
                }
            }   

            Aligner aligner = new Aligner(CurrentDesign, ac);
            List<IAction> actions = aligner.Do();

            // An empty action list is reported with the same message as an empty selection.
            if (actions.Count == 0)
            {
                _app.AppendOutputTxt(errMsg);
                return false;
            }

            ActionManager am = CurrentDesign.ActionManager;
            // All alignment moves are committed as one transaction, so one undo reverts the whole
            // alignment.
            using (Transaction.Create(am))
            {
                foreach (IAction act in actions)
                {
                    am.RecordAction(act);
                }
            }

            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }

        #endregion


        #region Props

        /// <summary>
        /// Returns null when there is no active CAD control; otherwise it returns whatever
        /// GetSingleSelectedFigure gives for that control.
        /// </summary>
        IFigure SingleSelectedFigure
        {
            get
            {
                if (!HasCAD)
                    return null;

                IFigure frgure = _app.ActiveCAD.SelectionService.GetSingleSelectedFigure();

                return frgure;
            }
        }

        bool HasCAD
        {
            get { return _app.ActiveCAD != null; }
        }

        /// <summary>
        /// Requires a design whose logic document (CDocument) is set; used to gate
        /// ArrangeFollowText.
        /// </summary>
        bool EnableLogicDocumentCommand
        {
            get
            {
                return CurrentDesign != null && CurrentDesign.CDocument != null;
            }
        }

        /// <summary>
        /// Symbol-document counterpart of EnableLogicDocumentCommand: checks SymDocument instead of
        /// CDocument.
        /// </summary>
        bool EnableSymbolDocumentCommand
        {
            get
            {
                return CurrentDesign != null && CurrentDesign.SymDocument != null;
            }
        }

        #endregion
    }
}
