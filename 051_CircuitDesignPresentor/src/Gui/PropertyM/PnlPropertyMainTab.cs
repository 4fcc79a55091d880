/*
 * Hosts four property panels, one per tab page, shows only the tabs that fit the active module,
 * loads the current selection into each visible panel and saves their edits as one undoable
 * transaction. Do copies the selection into _figures, may first save pending edits for the
 * previous selection, then asks each visible panel to fill itself and hides any page whose panel
 * returns false. The Enabled state of header button 1 acts as the save gate: Do and panel closing
 * clear it, IsChanged and MainTabControlEnable set it, and DoSave does nothing while it is off.
 * Every page is expected to hold its panel as Controls[0].
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Gui.CircuitDesign; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommPackage;
using CircuitDesignPackage;
using LocalizationPackage;
using AccessConfigService;
using DevExpress.Spreadsheet.Charts;
using DevExpress.XtraTab.Buttons;
using CustomHeaderButton = DevExpress.XtraTab.Buttons.CustomHeaderButton;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using System.ComponentModel;
// using CadConfigService; (no file declares this namespace)
using DevExpress.XtraTab;
using DevExpress.Utils.DragDrop;
// using CommPackage.UpdateProperty; (no file declares this namespace)
using GuiLabs.Undo;
// using CommPackage.Process; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.PropertyM
{
    [Localizable(true)]
    public partial class PnlPropertyMainTab : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Dock panel hosting this control. SetMainPanelText writes its caption, and its closing
        /// event clears the panels.
        /// </summary>
        DockPanel _parentPnl;
        /// <summary>
        /// Selected figures keyed by id, passed to every panel's Do. Do replaces the instance
        /// unless symbolModule is true.
        /// </summary>
        Dictionary<string, IFigure> _figures = new Dictionary<string, IFigure>();
        /// <summary>
        /// Set by the Validating handler. Do saves pending edits only once this is true.
        /// </summary>
        bool _cmdSave = false;
        ICircuitDesign _design;
        /// <summary>
        /// Maps each PropertyStrings tab key to its page. PageSelect and LibraryPageSelect set
        /// visibility through it, and the keys must be distinct because Dictionary.Add throws on a
        /// duplicate.
        /// </summary>
        Dictionary<string, XtraTabPage> _tabPageMap = new Dictionary<string, XtraTabPage>();        
        public PnlGeneralLogic _logic;
        public PnlGeneralSymbol _pnlSymbolGeneral;

        #endregion


        #region Get / Properties

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see the instance that the next Do
        /// call may replace.
        /// </summary>
        public Dictionary<string, IFigure> GetFigures()
        {
            return _figures;
        }
        #endregion



        #region Constructor

        public PnlPropertyMainTab(DockPanel parentPnl)
        {
            InitializeComponent();

            _parentPnl = parentPnl;
            _figures = new Dictionary<string, IFigure>();
            _cmdSave = false;
            _tabPageMap = new Dictionary<string, XtraTabPage>();

            // Each panel fills its page and is the page's only control, which is why the other
            // methods read it as Controls[0].
            PnlGeneralLogic pnl = new PnlGeneralLogic() { Dock = DockStyle.Fill };
            _logic = pnl;
            tp_LogicGeneral.Controls.Add(pnl);
            _tabPageMap.Add(PropertyStrings.LogicGeneralTab, tp_LogicGeneral);

            PnlGeneralMFG pnlMainTabMFG = new PnlGeneralMFG() { Dock = DockStyle.Fill };
            tp_MfgGeneral.Controls.Add(pnlMainTabMFG);
            _tabPageMap.Add(PropertyStrings.MfgGeneralTab, tp_MfgGeneral);

            _pnlSymbolGeneral = new PnlGeneralSymbol() { Dock = DockStyle.Fill };
            tp_SymbolGeneral.Controls.Add(_pnlSymbolGeneral);
            _tabPageMap.Add(PropertyStrings.SymbolGeneralTab, tp_SymbolGeneral);

            PnlGraphicMainTab pnlMainTabGraphic = new PnlGraphicMainTab() { Dock = DockStyle.Fill };
            tp_Graphic.Controls.Add(pnlMainTabGraphic);
            _tabPageMap.Add(PropertyStrings.GraphicTab, tp_Graphic);
            // With a null parent, no closing handler is attached, so closing never clears the
            // panels.
            if (_parentPnl != null)
                _parentPnl.ClosingPanel += new DockPanelCancelEventHandler(parentPnl_ClosingPanel);
        }
        #endregion



        #region InterMethod


        /// <summary>
        /// Graphic is visible in every module. Logic adds LogicGeneral, Mfg adds MfgGeneral, and
        /// any other module, DevLibrary included, adds SymbolGeneral. For example, in Mfg the Logic
        /// and Symbol pages are hidden.
        /// </summary>
        public void PageSelect()
        {
            List<string> tabs = new List<string>();
            string module = AccessConfiguration.ActiveModule;

            if (module == Apps.Logic.ToString())
            {
                tabs.Add(PropertyStrings.LogicGeneralTab);
                tabs.Add(PropertyStrings.GraphicTab);
            }
            else if (module == Apps.Mfg.ToString())
            {
                tabs.Add(PropertyStrings.MfgGeneralTab);
                tabs.Add(PropertyStrings.GraphicTab);
            }
            else
            {
                tabs.Add(PropertyStrings.SymbolGeneralTab);
                tabs.Add(PropertyStrings.GraphicTab);
            }
            foreach (var page in _tabPageMap)
            {
                if (tabs.Contains(page.Key))
                    page.Value.PageVisible = true;
                else
                    page.Value.PageVisible = false;
            }
        }

        /// <summary>
        /// Shows SymbolGeneral and Graphic whatever the active module is, the same result as the
        /// fallback branch of PageSelect.
        /// </summary>
        public void LibraryPageSelect()
        {
            List<string> tabs = new List<string>();
            tabs.Add(PropertyStrings.SymbolGeneralTab);
            tabs.Add(PropertyStrings.GraphicTab);

            foreach (var page in _tabPageMap)
            {
                if (tabs.Contains(page.Key))
                    page.Value.PageVisible = true;
                else
                    page.Value.PageVisible = false;
            }
        }

        /// <summary>
        /// Drops pending property updates, then clears only the visible panels. Hidden panels keep
        /// their contents.
        /// </summary>
        public void LibraryResetData()
        {
            PropertyUpdateFactory.ClearAll();
            foreach (var page in mainTabControl.TabPages)
            {
                XtraTabPage tabpage = page as XtraTabPage;
                if (!tabpage.PageVisible)
                    continue;
                // Controls that do not implement IPropertyPnl are skipped, not treated as errors.
                IPropertyPnl propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                propertyPnl.Clear();
            }
        }

        /// <summary>
        /// Forwards to the symbol panel only, whether or not its page is visible.
        /// </summary>
        public void updatePropertyName(string updateName)
        {
            _pnlSymbolGeneral.UpdatePropertyName(updateName);
        }
        #endregion

        /// <summary>
        /// Copied into the PnlGeneralSymbol panel before each of its Do calls, so a change takes
        /// effect on the next load.
        /// </summary>
        public bool _pinPropertyVisible = false;
        #region public Method


        /// <summary>
        /// Loads the current selection into each visible tab. When symbolModule is true, the stored
        /// figures, the highlight clearing and the pending save are all skipped, and the panels get
        /// the previous _figures. The symbol editors (AboveApp) call it with the design alone, as
        /// the other AboveApp copy passes refreshOnly false there.
        /// </summary>
        public void Do(ICircuitDesign design, bool refreshOnly = false, bool symbolModule = false)
        {
            if (!symbolModule)
            {
                if (_design != null && _design.Presentor.View.HilightableFigures != null)
                    _design.Presentor.View.HilightableFigures.Clear();
                IDictionary<string, IFigure> figures = design.Presentor.SelectionService.SelectionFigures;
                // The save runs before _figures is replaced, so pending edits are stored against
                // the previous selection. It is skipped for refreshOnly, before validation, or
                // when nothing was loaded before.
                if (!refreshOnly && _cmdSave)
                {
                    if (_figures.Count != 0)
                        DoSave();
                }
                // A new dictionary holds the entries, so later changes to the selection service's
                // dictionary do not alter _figures.
                _figures = new Dictionary<string, IFigure>(figures);
            }



            _design = design;

            // Index 1 is the button whose Enabled state DoSave requires. A fresh load starts with
            // nothing to save.
            CustomHeaderButton button = mainTabControl.CustomHeaderButtons[1];
            button.Enabled = false;





            // Called after the optional DoSave above, which reads
            // PropertyUpdateFactory.UptActions, so those updates are used before being cleared for
            // the reload.
            PropertyUpdateFactory.ClearAll();

            foreach (var page in mainTabControl.TabPages)
            {
                XtraTabPage tabpage = page as XtraTabPage;
                if (!tabpage.PageVisible)
                    continue;
                IPropertyPnl propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;


                if (propertyPnl.GetType() == typeof(PnlGeneralSymbol))
                {
                    var pnlTab = propertyPnl as PnlGeneralSymbol;
                    if (_pinPropertyVisible)
                        pnlTab._pinPropertyVisible = true;
                    else
                        pnlTab._pinPropertyVisible = false;
                }



                // A page hidden here stays hidden until PageSelect or LibraryPageSelect shows it
                // again. IsChanged and DoSave skip it meanwhile.
                bool bVisible = propertyPnl.Do(_design, _figures);
                if (!bVisible)
                    tabpage.PageVisible = false;
            }


            if (mainTabControl.TabPages.Count != 0)
                mainTabControl.SelectedTabPageIndex = 0;

            SetMainPanelText();

        }



        /// <summary>
        /// Enables save when any visible panel reports a change. Once one returns true, the rest
        /// are not asked; with three visible panels and the second changed, the third is never
        /// queried.
        /// </summary>
        public void IsChanged()
        {
            CustomHeaderButton button = mainTabControl.CustomHeaderButtons[1];
            bool bFlag = false;

            foreach (var page in mainTabControl.TabPages)
            {
                if (bFlag)
                    continue;
                XtraTabPage tabpage = page as XtraTabPage;
                if (!tabpage.PageVisible)
                    continue;
                IPropertyPnl propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                bFlag = propertyPnl.IsChanged();
            }

            button.Enabled = bFlag;
        }



        /// <summary>
        /// In the Logic and Mfg modules the caption is left as is. Otherwise it reads as a
        /// device-symbol caption only when exactly one figure is selected and its Category equals
        /// -5000, else as a pin-symbol caption; both remaining branches are identical.
        /// </summary>
        private void SetMainPanelText()
        {
            string module = AccessConfiguration.ActiveModule;
            if (module == Apps.Logic.ToString())
            {
                return;
            }
            else if (module == Apps.Mfg.ToString())
            {
                return;
            }
            else if (module == Apps.DevLibrary.ToString())
            {
                if (_figures.Count == 1 && _figures.Values.First().Category == -5000)
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.StrDevSymbol) + " " + _design.App.Localizer.GetCaption(MenuStrings.StrProperty);
                else
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.StrPinSymbol) + " " + _design.App.Localizer.GetCaption(MenuStrings.StrProperty);
            }
            else
            {
                if (_figures.Count == 1 && _figures.Values.First().Category == -5000)
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.StrDevSymbol) + " " + _design.App.Localizer.GetCaption(MenuStrings.StrProperty);
                else
                    _parentPnl.Text = _design.App.Localizer.GetCaption(MenuStrings.StrPinSymbol) + " " + _design.App.Localizer.GetCaption(MenuStrings.StrProperty);
            }
        }


        #endregion

        #region EventHandler
        public void DoRefresh()
        {
            CustomHeaderButton button = mainTabControl.CustomHeaderButtons[0];
            if (!button.Enabled)
                return;
        }




        /// <summary>
        /// Stores the design and opens the save gate without loading any panel, so the next DoSave
        /// goes ahead.
        /// </summary>
        public void MainTabControlEnable(ICircuitDesign design)
        {
            _design = design;
            mainTabControl.CustomHeaderButtons[1].Enabled = true;
        }



        /// <summary>
        /// Needs a design and an enabled button 1. Each visible panel's Save feeds
        /// PropertyUpdateFactory, whose UptActions are then recorded. With no actions only a
        /// message is written and the button stays enabled.
        /// </summary>
        public void DoSave()
        {
            if (_design == null)
                return;
            CustomHeaderButton button = mainTabControl.CustomHeaderButtons[1];
            if (!button.Enabled)
                return;

            foreach (var page in mainTabControl.TabPages)
            {
                XtraTabPage tabpage = page as XtraTabPage;
                if (!tabpage.PageVisible)
                    continue;
                IPropertyPnl propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                propertyPnl.Save();
            }

            List<AbstractAction> actions = new List<AbstractAction>();
            actions.AddRange(PropertyUpdateFactory.UptActions());

            if (actions.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.StrNoPropertyUpdated);
            }
            else
            {
                var actionManager = _design.ActionManager;
                // Recording inside one Transaction groups all actions, so a single undo reverts
                // the whole save; the group ends when the using block disposes it.
                using (var m_tr = Transaction.Create(actionManager))
                {
                    foreach (AbstractAction action in actions)
                    {
                        actionManager.RecordAction(action);
                    }
                }

                string module = AccessConfiguration.ActiveModule;
                if (module == Apps.Logic.ToString())
                {
                    // In Logic, rerenders each design that FindQueries.UsedLiveDesigns returns for
                    // the updated entities, not only the current one.
                    var designs = CircuitDesignPackage.FindQueries.UsedLiveDesigns(_design, PropertyUpdateFactory.UptEntities.Values.ToList());
                    foreach (KeyValuePair<string, ICircuitDesign> target in designs)
                    {
                        var targetDesign = target.Value;
                        targetDesign.Presentor.View.RenderAll(true);
                    }
                }
                else
                {
                    _design.Presentor.View.RenderAll(true);
                }

                // Disabled only after actions were recorded and rendered, so an empty save leaves
                // it on.
                button.Enabled = false;
                _design.App.AppendOutputTxt(MenuStrings.StrSaveDevicePropLbl);
            }
        }

        /// <summary>
        /// Unlike the other loops, this clears every page's panel, hidden ones included, and closes
        /// the save gate.
        /// </summary>
        private void parentPnl_ClosingPanel(object sender, DockPanelEventArgs e)
        {
            CustomHeaderButton button = mainTabControl.CustomHeaderButtons[1];
            button.Enabled = false;


            foreach (var page in mainTabControl.TabPages)
            {
                XtraTabPage tabpage = page as XtraTabPage;
                if (tabpage == null)
                    continue;
                IPropertyPnl propertyPnl = tabpage.Controls[0] as IPropertyPnl;
                if (propertyPnl == null)
                    continue;
                propertyPnl.Clear();
            }
        }

        /// <summary>
        /// Enter saves and F5 refreshes, and the key still goes to the base handler afterwards, so
        /// normal key handling continues as well.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            if (keyData == Keys.Return)
                DoSave();
            if (keyData == Keys.F5)
                DoRefresh();
            return base.ProcessCmdKey(ref nm, keyData);
        }

        private void PnlProperty_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Marks that pending edits may exist, letting the next Do save them before switching
            // selection.
            _cmdSave = true;
        }
        #endregion

        /// <summary>
        /// Dispatches by the button's Tag string, which must equal PropertyStrings.Save or Refresh.
        /// A null event, a null button, an empty Tag or an unknown Tag is ignored.
        /// </summary>
        private void mainTabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            if (e == null)
                return;
            if (e.Button == null)
                return;
            if (e.Button.Tag == null)
                return;
            string tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag))
                return;

            if (tag == PropertyStrings.Save)
            {
                DoSave();
            }
            else if (tag == PropertyStrings.Refresh)
            {
                DoRefresh();
            }
        }
    }
}
