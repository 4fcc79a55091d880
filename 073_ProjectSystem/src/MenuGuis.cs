using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
// using WireCAD.Control; (no file declares this namespace)
// using WireCAD; (no file declares this namespace)
using DevExpress.XtraEditors.Repository;
using CircuitDesignPresentor.Gui.Graphic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
// using XtraUI.Controls.ColorPickEditPopup; (no file declares this namespace)
// using CircuitDesignCommands.draw.DrawObject; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
using CacheDB;
// using CacheDB.Document; (no file declares this namespace)
using AccessConfigService;
using CircuitDesignPresentor.Network;
// using CircuitDesignCommands.Mgr; (no file declares this namespace)
// using CircuitDesignCommands.AddValue; (no file declares this namespace)
using DevExpress.XtraEditors;
// using CircuitDesignCommands.Listener; (no file declares this namespace)
// using CircuitDesignPackage.CommandP; (no file declares this namespace)
// using CircuitDesignCommands.draw.Annotation; (no file declares this namespace)
// using CircuitDesignPresentor.Document; (no file declares this namespace)
// using CircuitDesignCommands.Table; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Undo; (no file declares this namespace)
// using CircuitDesignCommands.Camera.View; (no file declares this namespace)
// using CircuitDesignCommands.MenuController; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraBars.Docking2010;
// using CircuitDesignCommands.SearchController; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignCommands.Command; (no file declares this namespace)


namespace ProjectSystem
{
    /// <summary>
    /// Registry of named ribbon page groups, quick-access items and project-panel items, so callers
    /// can switch them on or off by name. Lookups by an unknown name return null or false; they
    /// never throw.
    /// </summary>
    public class MenuGuis
    {

        /// <summary>
        /// Keys are the names in MenuNames. A name can be registered only once; a second Add with
        /// the same name is refused and the first entry stays.
        /// </summary>
        Dictionary<string, RibbonPageGroup> _ribbonPageGroups = new Dictionary<string, RibbonPageGroup>();
        Dictionary<string, BarItem> _staticQuickAccessBarItems = new Dictionary<string, BarItem>();
        /// <summary>
        /// Holds only the Tag strings of static quick-access items; the int value is never read, so
        /// the dictionary acts as a set. RefreshQuickAccessToolbarItems uses it to skip these
        /// items.
        /// </summary>
        Dictionary<string, int> _staticQuickAccessTags = new Dictionary<string, int>();
        /// <summary>
        /// Set of Tag strings whose toolbar links RefreshQuickAccessToolbarItems never changes. It
        /// stays empty when the parameterless constructor is used.
        /// </summary>
        Dictionary<string, int> _alwaysShowTags = new Dictionary<string, int>();
        Dictionary<string, BarItem> _panelBarItems = new Dictionary<string, BarItem>();
        /// <summary>
        /// Panel items registered with logic = false go here. The two panel dictionaries are
        /// separate, so the same name can exist in both.
        /// </summary>
        Dictionary<string, BarItem> _mfgPanelBarItems = new Dictionary<string, BarItem>();

        public MenuGuis(List<BarItem> alwaysShowItems)
        {
            AlwaysShowBarItems = alwaysShowItems;
            // The tags are taken once, here. Replacing AlwaysShowBarItems later does not update
            // the tag set that RefreshQuickAccessToolbarItems checks.
            _alwaysShowTags = GetAlwaysShowTags(alwaysShowItems);
        }

        public MenuGuis()
        {
        }

        #region RibbonPage Items

        public RepositoryItemFontEdit RepositoryFontFamilyEdit { get; set; }
        public BarEditItem FontFaimilyBarEditItem { get; set; }
        public RepositoryItemTextEdit RepositoryFontSizeEdit { get; set; }
        public BarEditItem FontSizeBarEditItem { get; set; }
        public RepositoryItemColorEdit RepositoryFontColorEdit { get; set; }
        public BarEditItem FontColorEditItem { get; set; }
        public BarButtonItem FontSizeUpItem { get; set; }
        public BarButtonItem FontSizeDownItem { get; set; }
        public LinePatternBarButtonItem LinePatternDropDownItem { get; set; }
        public BarEditItem ShowLinePatternImageItem { get; set; }
        public LineThicknessBarButtonItem LineThicknessDropDownItem { get; set; }
        public BarEditItem ShowLineThicknessImageItem { get; set; }
        public ColorPickEditPopupControlContainer LineColorEditItem { get; set; }
        public BarButtonItem LineColorDropDownItem { get; set; }
        public BarEditItem ShowLineColorImageItem { get; set; }
        public RibbonGalleryBarItem BackColorGalleryItem { get; set; }
        public RibbonGalleryBarItem GridStepGalleryItem { get; set; }
        public BarButtonItem ChkBtnBoldItem { get; set; }
        public BarButtonItem ChkBtnItalicItem { get; set; }
        public BarButtonItem ChkBtnStrikeoutItem { get; set; }
        public BarButtonItem ChkBtnUnderlineItem { get; set; }
        public BarButtonItem ChkBtnHoleNumberItem { get; set; }
        public BarButtonItem ChkBtnHoleBoundaryItem { get; set; }
        public BarButtonItem ChkBtnHoleNumberCheckItem { get; set; }
        public BarButtonItem TemplateItem { get; set; }
        public BarButtonItem ChkBtnCreateLayoutItem { get; set; }

        #endregion

        public bool AddRibbonPageGroup(string name, RibbonPageGroup rpg)
        {
            // A duplicate name returns false, and the existing group is kept rather than replaced.
            if (_ribbonPageGroups.ContainsKey(name)) return false;
            _ribbonPageGroups.Add(name, rpg);
            return true;
        }

        public RibbonPageGroup GetRibbonPageGroup(string name)
        {
            if (_ribbonPageGroups.ContainsKey(name)) return _ribbonPageGroups[name];
            else return null;
        }

        public bool ControlRibbonPageGroup(string name, bool enable)
        {
            RibbonPageGroup rpg = GetRibbonPageGroup(name);
            if (rpg == null) return false;
            rpg.Enabled = enable;
            return true;
        }

        /// <summary>
        /// Returns the group's current Enabled state and changes nothing. An unknown name returns
        /// false, the same as a disabled group.
        /// </summary>
        public bool EnableRibbonPageGroup(string name)
        {
            RibbonPageGroup rpg = GetRibbonPageGroup(name);
            if (rpg == null) return false;
            return rpg.Enabled;
        }

        public void UnableAllRibbonPageGroups()
        {
            foreach (RibbonPageGroup rpg in _ribbonPageGroups.Values)
            {
                rpg.Enabled = false;
            }
        }

        public void EnableAllRibbonPageGroups()
        {
            foreach (RibbonPageGroup rpg in _ribbonPageGroups.Values)
            {
                rpg.Enabled = true;
            }
        }

        /// <summary>
        /// State with no active design. Every group is disabled first, and then only the panel
        /// group is enabled again. The order matters: the blanket disable has to run before the
        /// exception.
        /// </summary>
        public void UnActivate()
        {
            UnableAllRibbonPageGroups();
            ControlRibbonPageGroup(MenuNames.RibbonPanel, true);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSave, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessPrint, false);
            // Disables the user's own quick-access links. Links tagged as static or always-show
            // are skipped, and so are links with no tag.
            RefreshQuickAccessToolbarItems(false);
        }

        /// <summary>
        /// State with an active design. Save, SaveAll, Undo and Redo stay off here and only Print
        /// is enabled.
        /// </summary>
        public void Activate()
        {
            EnableAllRibbonPageGroups();
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSave, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, false);
            ControlStaticQuickAccessBarItem(MenuNames.QuickAccessPrint, true);
            RefreshQuickAccessToolbarItems(true);
        }

        /// <summary>
        /// Applies the diagram's ReadOnly flag to the editing groups only; groups not in this list
        /// keep their current state. A null diagram leaves everything unchanged.
        /// </summary>
        public void ActivateRibbons(CircuitDesignPackage.Document.ICircuitDesign diagram)
        {
            if (diagram == null) return;
            bool enabled = !diagram.ReadOnly;
            List<string> ribbonNames = new List<string>() {
                MenuNames.RibbonWire,
                MenuNames.RibbonPin,
                MenuNames.RibbonComponent,
                MenuNames.RibbonAnnotationAdd,
                MenuNames.RibbonEdit,
                MenuNames.RibbonClipboard,
                MenuNames.RibbonShape,
                MenuNames.RibbonStyle,
                MenuNames.RibbonAnnotationDetail,
                MenuNames.RibbonTable
            };

            RibbonPageGroup rpg;
            foreach (string name in ribbonNames)
            {
                rpg = GetRibbonPageGroup(name);
                // Groups that were never registered are skipped rather than treated as an error.
                if(rpg != null) rpg.Enabled = enabled;
            }
        }

        public bool AddStaticQuickAccessBarItem(string name, BarItem item)
        {
            if (_staticQuickAccessBarItems.ContainsKey(name)) return false;
            _staticQuickAccessBarItems.Add(name, item);

            // Only a non-empty string Tag is recorded. An item whose Tag is missing or not a
            // string is still stored by name, but RefreshQuickAccessToolbarItems does not
            // recognise it as static.
            string tag = item.Tag as string;
            // Two items can share a Tag. The tag is recorded once, so the second Add still
            // succeeds.
            if (!string.IsNullOrEmpty(tag) && !_staticQuickAccessTags.ContainsKey(tag))
                _staticQuickAccessTags.Add(tag, 0);
            return true;
        }

        public void EnalbeAllStaticQuickAccessBarItems()
        {
            foreach (BarItem item in _staticQuickAccessBarItems.Values)
            {
                item.Enabled = true;
            }
        }

        public BarItem GetStaticQuickAccessBarItem(string name)
        {
            if (_staticQuickAccessBarItems.ContainsKey(name)) return _staticQuickAccessBarItems[name];
            else return null;
        }

        public bool ControlStaticQuickAccessBarItem(string name, bool enable)
        {
            BarItem item = GetStaticQuickAccessBarItem(name);
            if (item == null) return false;
            item.Enabled = enable;
            return true;
        }

        /// <summary>
        /// logic = true selects the main panel set; false selects the Mfg panel set. The same flag
        /// must be passed to Get and Control to reach the same item.
        /// </summary>
        public bool AddPanelBarItem(string name, BarItem item, bool logic = true)
        {
            Dictionary<string, BarItem> barItems = _panelBarItems;
            if (!logic) barItems = _mfgPanelBarItems;
            if (barItems.ContainsKey(name)) return false;
            barItems.Add(name, item);
            return true;
        }

        public BarItem GetPanelBarItem(string name, bool logic = true)
        {
            Dictionary<string, BarItem> barItems = _panelBarItems;
            if (!logic) barItems = _mfgPanelBarItems;
            if (barItems.ContainsKey(name)) return barItems[name];
            else return null;
        }

        public bool ControlPanelBarItem(string name, bool enable, bool logic = true)
        {
            BarItem item = GetPanelBarItem(name, logic);
            if (item == null) return false;
            item.Enabled = enable;
            return true;
        }

        public RibbonQuickAccessToolbar QuickToolbar { get; set; }
        public List<BarItem> AlwaysShowBarItems { get; set; }

        public bool IsAlwaysShowItem(string tag)
        {
            // Throws if tag is null, because a Dictionary key cannot be null.
            return _alwaysShowTags.ContainsKey(tag);
        }

        public bool IsStaticQuickAccessItem(string tag)
        {
            return _staticQuickAccessTags.ContainsKey(tag);
        }

        private Dictionary<string, int> GetAlwaysShowTags(IEnumerable<BarItem> items)
        {
            Dictionary<string, int> alwaysShowTags = new Dictionary<string, int>();
            string tag;
            // Throws if items is null.
            foreach (BarItem item in items)
            {
                tag = item.Tag as string;
                // Items whose Tag is empty or not a string are ignored. Duplicate tags are
                // collected once.
                if (!string.IsNullOrEmpty(tag) && !alwaysShowTags.ContainsKey(tag))
                    alwaysShowTags.Add(tag, 0);
            }
            return alwaysShowTags;
        }

        private void RefreshQuickAccessToolbarItems(bool enable)
        {
            // No-op until a toolbar has been assigned.
            if (QuickToolbar == null) return;

            DevExpress.XtraBars.Ribbon.RibbonQuickToolbarItemLinkCollection itemLinks = QuickToolbar.ItemLinks;
            int cnt = itemLinks.Count;
            for (int idx = 0; idx < cnt; idx++)
            {
                BarItemLink link = itemLinks[idx];
                string tag = link.Item.Tag as string;
                // Untagged links are skipped, so they are never toggled.
                if (string.IsNullOrEmpty(tag)) continue;
                if (_staticQuickAccessTags.ContainsKey(tag)) continue;
                if (_alwaysShowTags.ContainsKey(tag)) continue;

                link.Item.Enabled = enable;
            }
        }
    }

    /// <summary>
    /// Lookup keys shared by the registering code and the code that toggles items. Each value only
    /// has to be unique within its own dictionary.
    /// </summary>
#if DUPLICATE_COPY // MenuNames builds from 037_ProjectSystem/src/MenuNames.cs
    public static class MenuNames
    {
        public static readonly string RibbonWire = "Wire";
        public static readonly string RibbonComponent = "Component";
        public static readonly string RibbonPin = "Pin";
        public static readonly string RibbonAnnotationAdd = "AnnotationAdd";
        public static readonly string RibbonEdit = "Edit";
        public static readonly string RibbonClipboard = "Clipboard";
        public static readonly string RibbonUtil = "Util";
        public static readonly string RibbonReport = "Report";
        public static readonly string RibbonMfgData = "MfgData";
        public static readonly string RibbonMfgReport = "MfgReport";
        public static readonly string RibbonMfgLayout = "MfgLayout";
        public static readonly string RibbonMfgComponent = "MfgComponent";
        public static readonly string RibbonMfgDetailSetting = "MfgDetailSetting";
        public static readonly string RibbonMfgAnnotation = "MfgAnnotation";
        public static readonly string RibbonMfgEdit = "MfgEdit";
        public static readonly string RibbonMfgClipboard = "MfgClipboard";
        public static readonly string RibbonMfgManagement = "MfgManagement";
        public static readonly string RibbonMfgEtc = "MfgEtc";
        public static readonly string RibbonMfgAnalysis = "MfgAnalysis";
        public static readonly string RibbonMfgItemAnalysis = "MfgItemAnalysis";
        public static readonly string RibbonMfgAnalysisView = "MfgAnalysisView";
        public static readonly string RibbonSymbolComponent = "SymbolComponent";
        public static readonly string RibbonSymbolAnnotation = "SymbolAnnotation";
        public static readonly string RibbonSymbolEdit = "SymbolEdit";
        public static readonly string RibbonSymbolClipboard = "SymbolClipboard";
        public static readonly string RibbonSymbolUtil = "SymbolUtil";
        public static readonly string RibbonManager = "Manager";
        public static readonly string RibbonShape = "Shape";
        public static readonly string RibbonStyle = "Style";
        public static readonly string RibbonAnnotationDetail = "AnnotationDetail";
        public static readonly string RibbonTable = "Table";
        public static readonly string RibbonCamera = "Camera";
        public static readonly string RibbonWindow = "Window";
        public static readonly string RibbonPanel = "Panel";

        public static readonly string QuickAccessOpenProject = "OpenProject";
        public static readonly string QuickAccessNewProject = "NewProject";
        public static readonly string QuickAccessSave = "Save";
        public static readonly string QuickAccessSaveAll = "SaveAll";
        public static readonly string QuickAccessUndo = "Undo";
        public static readonly string QuickAccessRedo = "Redo";
        public static readonly string QuickAccessPrint = "Print";

        public static readonly string PanelOpenProject = "PanelItemOpenProject";
        public static readonly string PanelNewProject = "PanelItemNewProject";
        public static readonly string PanelProjectSubMenu = "PanelItemProjectSubMenu";
        public static readonly string PanelAddFolder = "PanelItemAddFolder";
        public static readonly string PanelReoderSheetNumbers = "PanelItemReoderSheetNumbers";
        public static readonly string PanelAddDiagram = "PanelItemAddDiagram";
        public static readonly string PanelRefreshProject = "PanelRefreshProject";
        public static readonly string PanelPrintSubMenu = "PanelItemPrintSubMenu";
    }
#endif
}
