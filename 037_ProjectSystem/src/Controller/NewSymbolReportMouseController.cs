/*
 * Handles mouse presses on a symbol design's CAD view. A left double click on one selected text
 * figure opens a single-line text dialog and applies the edits through a change command. A right
 * click moves the selection to the figure under the pointer, and a left mouse-up reveals the
 * property panel when something is selected. DownEvent and UpEvent share state through static
 * fields: the active design, the dock panel and its "PnlProperty" tab (found once by the
 * constructor), and two flags. One flag carries a single click's result into the double click that
 * follows, and the other carries that double click's result into the next mouse-up. DownEvent must
 * run before UpEvent for each press, because it resets the mouse-up flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;

using CircuitDesignPresentor.Util;

using DevExpress.XtraBars.Docking;

using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.Config; (no file declares this namespace)
// using ZenbeNex.Operation; (no file declares this namespace)

using DialogUI;
using PanelUI;

// using CircuitDesignPresentor.Symbol.NewSymbolStack; (no file declares this namespace)
using CircuitDesignPresentor.Gui.PropertyM;

using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor;

namespace ProjectSystem.Controller
{
    /// <summary>
    /// 新建符号报表功能按钮控制类
    /// </summary>
    internal class NewSymbolReportMouseController
    {
        /// <summary>属性面板</summary>
        static DockPanel _pnlDockProperty;
        /// <summary>属性面板中性息显示pannel区域</summary>
        static PnlPropertyMainTab _pnlProperty;
        private AboveApp _app;
        /// <summary>新建符号的图纸</summary>
        private static ICircuitDesign _activeDesign;
        #region Constructor
        /// <summary>
        /// 构建一个新符号操作的鼠标控制器
        /// </summary>
        /// <param name="app">主窗体</param>
        /// <param name="dockPnlProperty">属性区域</param>
        public NewSymbolReportMouseController(AboveApp app, DockPanel dockPnlProperty)
        {
            // The panel and tab fields are static, so all instances share them, and each new
            // controller replaces the references set by an earlier one. If no tab named
            // "PnlProperty" is found, _pnlProperty stays null and Executable becomes false.
            _app = app; _pnlDockProperty = dockPnlProperty;
            _pnlProperty = FindMainPropertyToChild(_pnlDockProperty);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 鼠标事件 - 按下
        /// </summary>
        /// <param name="e"></param>
        /// <param name="design"></param>
        public void DownEvent(MouseEventArgs e, ICircuitDesign design)
        {
            _activeDesign = design;
            if (_activeDesign == null) return;
            CadControl cc = _activeDesign.Presentor as CadControl;
            if (cc == null) return;
            // Cleared on every press, so only the mouse-up directly after a qualifying double
            // click can show the dock panel.
            DoubleClickedShowProperty = false;
            ISelectionService selectService = cc.SelectionService;

            #region 鼠标左键
            if (e.Button == MouseButtons.Left)
            {
                IDictionary<string, IFigure> selectedfigures = selectService.SelectionFigures;
                //双击状态
                if (e.Clicks == 2)
                {
                    // A double click is ignored when the design's controller is not an
                    // ISelectionService.
                    if (NotSelectMode()) return;
                    // A double click decides whether to show the dock panel only while that panel
                    // cannot be activated. It needs the preceding single click to have selected
                    // something and the selection to still be non-empty. The first-click flag is
                    // then reset, so a later double click needs a fresh single click.
                    if (!_pnlDockProperty.CanActivate)
                    {
                        if (IsSelectedFigureOnFirstClick)//上一操作为单击事件并有选中对象时
                        {
                            if (selectedfigures.Count != 0)//单击事件选中对象则会弹出属性对话框
                                DoubleClickedShowProperty = true;
                        }
                        IsSelectedFigureOnFirstClick = false;
                    }

                    //双击选中的元素，并且选中一个元素时
                    if (selectedfigures.Count == 1)
                    {
                        // With exactly one figure selected, the text dialog is offered; a figure
                        // that is not editable text makes UpdateTextDialog return false at once.
                        // The selection is then cleared and rebuilt from the figure the container
                        // holds under the same unique name, rather than from the object picked
                        // before the dialog ran.
                        IFigure figure = selectedfigures.First().Value;
                        //弹出对应的提示对话框
                        UpdateTextDialog(figure);
                        selectService.ClearAllSelections();
                        #region File
                        //选中对象:图片,文字,Block,
                        IFigure resf = cc.FigureContainer.FindFigure(figure.UniqueName);
                        selectService.Selects(new List<IFigure>() { resf });
                        #endregion
                    }
                }
                //单击状态
                if (e.Clicks == 1)
                {
                    // Records whether this single click left a selection; the double click that
                    // may follow reads this flag.
                    if (selectedfigures.Count != 0)
                        IsSelectedFigureOnFirstClick = true;
                    else
                        IsSelectedFigureOnFirstClick = false;
                }
            }
            #endregion

            #region 鼠标右键
            if (e.Button == MouseButtons.Right)
            {
                // The view is redrawn before the selection may change; SelectByRightButton redraws
                // again only if it replaces the selection.
                _activeDesign.Presentor.View.RenderAll(true);
                SelectByRightButton();
            }
            #endregion
        }


        /// <summary>
        /// 鼠标事件 - 抬起
        /// </summary>
        /// <param name="e"></param>
        /// <param name="design"></param>
        public void UpEvent(MouseEventArgs e, ICircuitDesign design)
        {
            _activeDesign = design;
            // Mouse-up does nothing without a design, without both panel references, or with an
            // empty selection.
            if (_activeDesign == null || !Executable) return;
            List<IFigure> lst = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (lst.Count == 0) return;

            #region 鼠标左键
            if (e.Button == MouseButtons.Left)
            {
                // The hidden dock panel is shown only after a qualifying double click; a plain
                // single click leaves it hidden.
                if (DoubleClickedShowProperty)
                {
                    if (!_pnlDockProperty.CanActivate) _pnlDockProperty.Show();
                }
                // If the panel still cannot be activated, the tab's visibility is left alone.
                if (!_pnlDockProperty.CanActivate) return;
                _pnlProperty.Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// 弹出窗口按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyContext_Click(Object sender, EventArgs e)
        {
            // Uses the _activeDesign stored by the most recent mouse event, with the same
            // selection check as UpEvent, but shows the dock panel unconditionally.
            if (!Executable) return;
            List<IFigure> lst = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (lst.Count == 0) return;

            if (!_pnlDockProperty.CanActivate) _pnlDockProperty.Show();
            _pnlProperty.Visible = true;
        }

        /// <summary>鼠标右击选中功能</summary>
        private void SelectByRightButton()
        {
            if (_activeDesign == null) return;
            CadControl cc = _activeDesign.Presentor as CadControl;
            if (cc == null) return;
            // A right click on a figure that is already selected keeps the whole multi-selection;
            // otherwise the selection becomes that single figure and the control redraws.
            // Membership is tested by UniqueName, not by reference.
            IFigure crtf = cc.SelectionService.CollisionFigure;
            if (crtf == null) return;
            string uniqueName = crtf.UniqueName;
            List<IFigure> list = new List<IFigure>(cc.SelectionService.SelectionFigures.Values);
            foreach (IFigure fg in list)
            {
                if (uniqueName.Equals(fg.UniqueName))
                    return;
            }
            cc.SelectionService.ClearAllSelections();
            cc.SelectionService.Selects(new List<IFigure>() { crtf });
            cc.RenderAll(true);
        }
        #endregion

        #region Public Method
        /// <summary>是否可执行</summary>
        private bool Executable
        {
            get
            {
                // True only when the constructor received a dock panel and found the "PnlProperty"
                // tab inside it.
                if (_pnlDockProperty == null || _pnlProperty == null) return false;
                return true;
            }
        }



        /// <summary>
        /// 寻找主控件
        /// </summary>
        /// <param name="parentCtrl"></param>
        /// <returns></returns>
        private PnlPropertyMainTab FindMainPropertyToChild(Control parentCtrl)
        {
            // Depth-first search: each control is tested before its children, and the first
            // PnlPropertyMainTab named exactly "PnlProperty" is returned. A tab of that type under
            // another name is skipped, and its children are still searched.
            if (parentCtrl == null) return null;
            PnlPropertyMainTab ctrl = parentCtrl as PnlPropertyMainTab;
            if (ctrl != null)
            {
                if (ctrl.Name.Equals("PnlProperty")) return ctrl;
            }
            foreach (var control in parentCtrl.Controls)
            {
                Control ct = control as Control;
                PnlPropertyMainTab result = FindMainPropertyToChild(ct);
                if (result != null) return result;
            }
            return null;
        }



        /// <summary>
        /// 是否需要弹出属性对话框
        /// </summary>
        private static bool IsSelectedFigureOnFirstClick = false;
        /// <summary>
        /// Set by a qualifying double click in DownEvent and read by UpEvent to show the dock
        /// panel.
        /// </summary>
        private static bool DoubleClickedShowProperty = false;

        /// <summary>
        /// 显示设置文字对话框
        /// </summary>
        /// <returns></returns>
        public bool UpdateTextDialog(IFigure t)
        {
            if (_activeDesign == null) return false;
            _activeDesign.Presentor.View.RenderAll(true);
            IText text;
            // Only IText figures are edited. A BackFillTextFigure whose Tag text is
            // "SymbolDiagramAttributes" is also refused, and both cases return false.
            if (!(t is IText)
                || (t.GetType().Name == "BackFillTextFigure" && (t.Tag != null && t.Tag.ToString() == "SymbolDiagramAttributes")))
                return false;
            {
                text = t as IText;
                TextProperties tp = new TextProperties(t);
                // An AlignBoxTextFigure carries its alignment category into the properties and
                // into UpdateUI; other texts pass category 0.
                if (t is AlignBoxTextFigure)
                    tp.AlignCatg = ((AlignBoxTextFigure)t).AlignCategory;
                Color surfaceColor = _activeDesign.Presentor.View.SurfaceColor;
                bool isGeneralText = BoolQueries.GeneralText(t.Category);
                // The figure's Tag reaches the dialog only when it is a string; any other Tag
                // becomes null.
                DlgSinglelineText dlg = new DlgSinglelineText(t.Tag as string, isGeneralText, surfaceColor, null);
                SetInpuTextDlg(dlg, tp);
                if (t is AlignBoxTextFigure)
                {
                    var f1 = t as AlignBoxTextFigure;
                    dlg.UpdateUI(f1.AlignCategory);
                }
                else
                {
                    dlg.UpdateUI(0);
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    TextProperties newTp = GUIUtil.GetTextProperties(dlg);
                    // Unchanged properties return false without running a command; otherwise the
                    // result is whatever the command's Run reports.
                    if (tp.Equals(newTp)) return false;
                    ChangeTextAllCommand cmd = new ChangeTextAllCommand(_activeDesign, text, newTp, null);
                    return cmd.Run();
                }
                else return false;
            }
        }
        /// <summary>
        /// 设置输入文本设置窗体
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="tp"></param>
        private void SetInpuTextDlg(DlgSinglelineText dlg, TextProperties tp)
        {
            #region
            // Each style check box mirrors one FontStyle flag in tp.Style.
            dlg.chb_bold.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, FontStyle.Bold);
            dlg.chb_italic.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, FontStyle.Italic);
            dlg.chb_underline.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, FontStyle.Underline);
            dlg.chb_strikeout.Checked = CircuitDesignPresentor.Util.GUIUtil.ExistStyle(tp.Style, FontStyle.Strikeout);
            dlg.edit_font.EditValue = tp.FontFamily;
            dlg.edit_color.EditValue = tp.Color;
            dlg.te_height.EditValue = tp.Height;
            dlg.me_content.Text = tp.Content;
            dlg.comboBoxEdit_tag.Text = tp.Tag;

            // 并且更新 NewFont 等字段
            FontDecorations fd = new FontDecorations
            {
                Bold = dlg.chb_bold.Checked,
                Italic = dlg.chb_italic.Checked,
                Underline = dlg.chb_underline.Checked,
                Strikeout = dlg.chb_strikeout.Checked,
                FontFamily = tp.FontFamily,
                Size = dlg.me_content.Font.Size //宽度不可直接采用高度数值
            };
            // The content box's font is rebuilt from the style flags and family, keeping the box's
            // existing font size instead of tp.Height.
            dlg.me_content.Font = fd.NewFont;//创建家文本便会把宽度重置为高度
            #region  多行文本处理
            // 统计文本行数
            string strsAll = tp.Content;
            string strfh = System.Environment.NewLine;
            // Splitting needs tp.Content to be non-null, and only Environment.NewLine counts as a
            // break. The count is the number of breaks, so single-line text adds no height.
            var strArr = strsAll.Split(new string[] { strfh }, StringSplitOptions.None);
            //计算行数
            int count = strArr.Length - 1;

            // 如果行数大于 1，则需要增加对话框的高度
            if (count > 0)
            {
                // Each extra line adds SizeInPoints × 1.6875, truncated to whole pixels. For a 9
                // pt font that is 15.1875, which truncates to 15, so three lines (two breaks) make
                // the dialog 30 pixels taller.
                int lineHeight = (int)(dlg.me_content.Font.SizeInPoints * 1.6875f); // 每行文本的估算高度（像素）
                int additionalHeight = count * lineHeight; // 额外需要增加的高度
                dlg.Height += additionalHeight; // 增加对话框的高度
            }
            #endregion
            #endregion
        }
        #endregion

        private bool NotSelectMode()
        {
            // Returns true, meaning the design is not in selection mode, when there is no design
            // or its controller is not an ISelectionService.
            ICircuitDesign d = _activeDesign; if (d == null) return true;
            ISelectionService s = d.Presentor.Controller as ISelectionService; if (s == null) return true;
            return false;
        }

    }
}
