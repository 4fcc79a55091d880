/*
 * Hosts one tabbed property editor for the current figure selection, with one property panel per
 * tab (logic, manufacturing, symbol and graphic), and coordinates loading, change tracking and
 * saving across them. PageSelect picks the visible tabs from the active module; Do then hands the
 * selected figures to each visible panel, and a panel can hide its own tab by returning false.
 * IsChanged enables the header button at index 1 when any visible panel reports edits, and DoSave
 * requires that button to be enabled before it saves each panel and records the collected update
 * actions for undo. Closing the parent dock panel disables saving and clears every panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.ViewM;
using CommPackage;
using GuiLabs.Undo;
using LocalizationPackage;
using ZenbeNex;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    [System.ComponentModel.Localizable(true)]
    public partial class PnlPropertyMainTab : XtraUserControl
    {
        /// <summary>
        /// The parent dock panel may be null; its caption and closing event are used only when it
        /// is given.
        /// </summary>
        public PnlPropertyMainTab(DockPanel parentPnl)
        {
            InitializeComponent();

            _parentPnl = parentPnl;
            // Starts empty, so the first Do call never matches it and always loads the panels.
            _figures = new Dictionary<string, IFigure>();
            _cmdSave = false;
            // Each tab page holds its panel as Controls[0], which is where Do, IsChanged, DoSave
            // and the closing handler look for an IPropertyPnl.
            _tabPageMap = new Dictionary<string, XtraTabPage>();

            //增加panel
            var pnlGeneralLogic = new PnlGeneralLogic { Dock = DockStyle.Fill };
            tp_LogicGeneral.Controls.Add(pnlGeneralLogic);
            // These keys must match the strings PageSelect adds for each module.
            _tabPageMap.Add("LogicGeneralTab", tp_LogicGeneral);

            var pnlGeneralMfg = new PnlGeneralMFG { Dock = DockStyle.Fill };
            tp_MfgGeneral.Controls.Add(pnlGeneralMfg);
            _tabPageMap.Add("MfgGeneralTab", tp_MfgGeneral);

            var pnlGeneralSymbol = new PnlGeneralSymbol { Dock = DockStyle.Fill };
            tp_SymbolGeneral.Controls.Add(pnlGeneralSymbol);
            _tabPageMap.Add("SymbolGeneralTab", tp_SymbolGeneral);

            var pnlGraphic = new PnlGraphicMainTab { Dock = DockStyle.Fill };
            tp_Graphic.Controls.Add(pnlGraphic);
            _tabPageMap.Add("GraphicTab", tp_Graphic);

            if (null != _parentPnl)
                _parentPnl.ClosingPanel += parentPnl_ClosingPanel;
        }

        private DockPanel _parentPnl;
        /// <summary>
        /// Copy of the last loaded selection, keyed as in the selection service.
        /// </summary>
        private Dictionary<string, IFigure> _figures;
        /// <summary>
        /// Set by the Validating handler; once true, Do saves pending edits of the old selection
        /// before loading a new one.
        /// </summary>
        private bool _cmdSave;
        private ICircuitDesign _design;
        private readonly Dictionary<string, XtraTabPage> _tabPageMap;

        /// <summary>
        /// Must run before Do, since Do only loads tabs that are already visible and can hide them
        /// but never shows them again.
        /// </summary>
        public void PageSelect()
        {
            var activeTabPageKey = new List<string>();
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;

            #region PropertyM切換Tab

            // Each known module shows its own general tab plus the graphic tab; an unknown module
            // leaves the list empty and hides all tabs.
            if (activeModule == Apps.LogicDesign.ToString())
            {
                activeTabPageKey.Add("LogicGeneralTab");
                activeTabPageKey.Add("GraphicTab");
            }
            else if (activeModule == Apps.OverpassMFG.ToString())
            {
                activeTabPageKey.Add("MfgGeneralTab");
                activeTabPageKey.Add("GraphicTab");
            }
            else if (activeModule == Apps.SymbolDesign.ToString())
            {
                activeTabPageKey.Add("SymbolGeneralTab");
                activeTabPageKey.Add("GraphicTab");
            }

            //啟用/關閉相關的Tab
            foreach (var kv in _tabPageMap)
            {
                if (activeTabPageKey.Contains(kv.Key))
                    kv.Value.PageVisible = true;
                else
                    kv.Value.PageVisible = false;
            }
            #endregion
        }

        /// <summary>
        /// With refreshOnly false, an unchanged selection is skipped; with true, the panels reload
        /// even if the selection is the same.
        /// </summary>
        public void Do(ICircuitDesign design, bool refreshOnly)
        {
            var selectionFigures = design.Presentor.SelectionService.SelectionFigures;

            // SequenceEqual compares key/value pairs in enumeration order, so the same figures
            // listed in another order count as a new selection.
            if (!refreshOnly && _figures.SequenceEqual(selectionFigures))
                return;
            
            //若畫面中切換到聚焦圖不同的浮動視窗，需檢查目前的狀態，才可執行更新
            if (!refreshOnly && _cmdSave)
            {
                //處理聚焦圖片同時選擇多個figure時，資料更新的資料重置動作(panel 執行.Do()時狀態與實際聚焦的物件狀態不同)
                if (_figures.Count != 0)
                    DoSave();    // 不能使用Edit_組件判斷狀態，因為有些panel有手動觸發的事件
            }

            //修改目前的figures
            _design = design;
            // A new dictionary is built from the selection, so later changes to the selection
            // service's collection do not alter it.
            _figures = new Dictionary<string, IFigure>(selectionFigures);

            //button 無資料更新
            var btn = mainTabControl.CustomHeaderButtons[1];
            // Button 1 gates DoSave; it stays disabled until IsChanged finds an edited panel.
            btn.Enabled = false;

            // Reset before the panels load; DoSave later reads its UptActions and UptEntities.
            PropertyUpdateFactory.ClearAll();

            //Update all visible panels
            foreach (var item in mainTabControl.TabPages)
            {
                var tabpage = item as XtraTabPage;
                if (tabpage == null)
                    continue;

                if (!tabpage.PageVisible) continue;

                var propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                // A panel returns false when it has nothing to show for this selection, and its
                // tab is then hidden.
                bool visible = propertyPnl.Do(_design, _figures);

                //update tab visible设置Tab显示
                if (!visible)
                    tabpage.PageVisible = false;
            }

            if (mainTabControl.TabPages.Count != 0)
                mainTabControl.SelectedTabPageIndex = 0;

            SetMainPanelText();
        }

        /// <summary>
        /// Stops at the first visible panel that reports a change, so later panels are not queried.
        /// </summary>
        public void IsChanged()
        {
            var btn = mainTabControl.CustomHeaderButtons[1];

            bool changed = false;

            foreach (var item in mainTabControl.TabPages)
            {
                if (changed)
                    break;

                var tabpage = item as XtraTabPage;
                if (tabpage == null)
                    continue;

                if (!tabpage.PageVisible) continue;

                var propertyPnl = tabpage.Controls[0] as IPropertyPnl;

                if (propertyPnl == null)
                {
                    continue;
                }
                changed = propertyPnl.IsChanged();

            }

            btn.Enabled = changed;
        }

        private void SetMainPanelText()
        {
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;

            if (activeModule == Apps.LogicDesign.ToString())
            { 
            }
            else if (activeModule == Apps.OverpassMFG.ToString())
            {
                return;
            }
            else if (activeModule == Apps.SymbolDesign.ToString())
            {
                // Only a lone figure with category -5000 gets the Name caption; zero figures or
                // two or more figures get the Group caption.
                if (_figures.Count == 1 && _figures.Values.First().Category == -5000)
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.Name) 
                        + " " + _design.App.Localizer.GetCaption(MenuStrings.Property);
                else
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.Group) 
                        + " " + _design.App.Localizer.GetCaption(MenuStrings.Property);
            }

            return;
        }

        public void DoRefresh()
        {
            var btn = mainTabControl.CustomHeaderButtons[0];

            if (!btn.Enabled)
                return;
        }

        /// <summary>
        /// Returns early without a design or while button 1 is disabled, so Enter or the Save
        /// button does nothing until IsChanged has enabled it.
        /// </summary>
        public void DoSave()
        {
            if (null == _design)
                return;

            var btn = mainTabControl.CustomHeaderButtons[1];

            if (!btn.Enabled)
                return;

            foreach (var item in mainTabControl.TabPages)
            {
                var tabpage = item as XtraTabPage;
                if (tabpage == null)
                    continue;

                if (!tabpage.PageVisible) continue;

                var propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                propertyPnl.Save();
            }

            //執行UpdateMethod變數自身的action list----- 更新後Undo/Redo function.
            var actions = new List<AbstractAction>();
            // Actions are taken after every visible panel has saved, so they include the updates
            // made by those Save calls.
            actions.AddRange(PropertyUpdateFactory.UptActions());

            if (actions.Count == 0)
            {
                // With no actions, the button stays enabled and only a message is written.
                _design.App.AppendOutputTxt(MenuStrings.NotChange);
                return;
            }

            var actionMgr = _design.ActionManager;
            // All actions from one save are recorded inside a single transaction on the design's
            // action manager.
            using (Transaction.Create(actionMgr))
            {
                foreach (var action in actions)
                    actionMgr.RecordAction(action);
            }

            //redraw the relevant live designs
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // In logic design, every live design that uses one of the updated entities is redrawn;
            // in other modules only the current design is.
            if (activeModule == Apps.LogicDesign.ToString())
            {
                //for logic design 
                var liveDesigns = _design.UsedLiveDesigns(PropertyUpdateFactory.UptEntities.Values.ToList());

                foreach (var liveDesign in liveDesigns)
                {
                    ICircuitDesign design = liveDesign.Value;
                    design.Presentor.View.RenderAll(true);
                }
            }
            else
            {
                _design.Presentor.View.RenderAll(true);
            }
            //button update and message
            btn.Enabled = false;
            _design.App.AppendOutputTxt(MenuStrings.UpdateCompleted);
        }

        private void parentPnl_ClosingPanel(object sender, DockPanelEventArgs e)
        {
            // Disabling button 1 makes any later DoSave return at once, so closing cannot trigger
            // a save.
            var btn = mainTabControl.CustomHeaderButtons[1];
            //避免被強制關閉
            btn.Enabled = false;

            //清除panels設置: 取消基底Do未執行的更新動作.(離開聚焦圖, 放開對所有聚焦圖物件的控制權)
            foreach (var item in mainTabControl.TabPages)
            {
                // Hidden tabs are cleared too, since no PageVisible check is made here.
                var tabpage = item as XtraTabPage;
                if (tabpage == null)
                    continue;

                var propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                propertyPnl.Clear();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter saves and F5 refreshes; the key is still passed to the base class afterwards.
            if (keyData == Keys.Return)
                DoSave();

            if (keyData == Keys.F5)
                DoRefresh();

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PnlProperty_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _cmdSave = true;
        }

        private void mainTabControl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            if (e == null)
                return;

            if (e.Button == null)
                return;

            if (e.Button.Tag == null)
                return;

            // Tags come from the button resources; a button with no string tag is ignored.
            var tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag))
                return;

            if (tag == "Save")
            {
                DoSave();
            }
            else if (tag == "Refresh")
            {
                DoRefresh();
            }
        }
    }
}
