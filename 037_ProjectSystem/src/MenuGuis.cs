/*
 * Keeps the ribbon UI items of the main window and switches them on and off in bulk. Ribbon page
 * groups, quick-access items and panel items live in dictionaries keyed by MenuNames strings. Each
 * has an add method that rejects a repeated name, a get method that returns null when the name is
 * absent, and a control method that returns false when it is absent. Activate and UnActivate flip
 * all groups and the five fixed quick-access items. They then walk the quick-access toolbar and
 * set every other tagged item, skipping tags recorded as static or always-show. The bar item
 * properties are plain settable slots with no logic here.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using CircuitDesignPackage;
using CircuitDesignPresentor.Gui.Graphic;
using CircuitDesignPackage.Document;


namespace ProjectSystem
{
    public class MenuGuis
    {
        /// <summary>
        /// The always-show tags are computed once, from the list given here. The parameterless
        /// constructor leaves AlwaysShowBarItems null and the tag set empty, so IsAlwaysShowItem is
        /// then false for every tag.
        /// </summary>
        public MenuGuis(List<BarItem> alwaysShowItems) 
        {
            AlwaysShowBarItems = alwaysShowItems;
            _alwaysShowTags = GetAlwaysShowTags(alwaysShowItems);
        }

        public MenuGuis() 
        {
        }


        #region Bar Items, Property for construct
        public DevExpress.XtraEditors.Repository.RepositoryItemFontEdit RepositoryFontFamilyEdit { get; set; }
        public BarEditItem FontFaimilyBarEditItem { get; set; }

        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryFontSizeEdit { get; set; }
        public BarEditItem FontSizeBarEditItem { get; set; }

        public DevExpress.XtraEditors.Repository.RepositoryItemColorEdit RepositoryFontColorEdit { get; set; }
        public BarEditItem FontColorEditItem { get; set; }

        public BarButtonItem FontSizeUpItem { get; set; }
        public BarButtonItem FontSizeDownItem { get; set; }

        public LinePatternBarButtonItem LinePatternDropDownItem { get; set; }
        public BarEditItem ShowLinePatternImageItem { get; set; }

        public LineThicknessBarButtonItem LineThicknessDropDownItem { get; set; }
        public BarEditItem ShowLineThicknessImageItem { get; set; }

        public DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit LineColorEditItem { get; set; }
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


        #region RibbonPage Group 
        /// <summary>
        /// Group name to ribbon group. Only groups registered through AddRibbonPageGroup are
        /// affected by the bulk enable and disable methods.
        /// </summary>
        Dictionary<string, RibbonPageGroup> _ribbonPageGroups
            = new Dictionary<string, RibbonPageGroup>();

        /// <summary>
        /// The first registration of a name wins; a repeat returns false and keeps the earlier
        /// group.
        /// </summary>
        public bool AddRibbonPageGroup(string name, RibbonPageGroup rpg)
        {
            if (_ribbonPageGroups.ContainsKey(name)) return false;

            _ribbonPageGroups.Add(name, rpg);
            return true;
        }

        public RibbonPageGroup GetRibbonPageGroup(string name)
        {
            return _ribbonPageGroups.ContainsKey(name) ? _ribbonPageGroups[name] : null;
        }

        public bool ControlRibbonPageGroup(string name, bool enable)
        {
            RibbonPageGroup rpg = GetRibbonPageGroup(name);
            if (rpg == null) return false;

            rpg.Enabled = enable;
            return true;
        }

        /// <summary>
        /// Only reads Enabled. It returns false both for an unknown name and for a disabled group.
        /// </summary>
        public bool EnableRibbonPageGroup(string name)
        {
            RibbonPageGroup rpg = GetRibbonPageGroup(name);
            if (rpg == null) return false;

            return rpg.Enabled;
        }

        public void UnableAllRibbonPageGroups()
        {
            foreach (RibbonPageGroup each in _ribbonPageGroups.Values)
                each.Enabled = false;
        }

        public void EnableAllRibbonPageGroups()
        {
            foreach (RibbonPageGroup each in _ribbonPageGroups.Values)
                each.Enabled = true;
        }

        /// <summary>
        /// Disables every group, then turns the Panel group back on. All five static quick-access
        /// items are disabled. The toolbar refresh then disables the remaining tagged toolbar items
        /// except the always-show ones.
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

            RefreshQuickAccessToolbarItems(false);
        }

        /// <summary>
        /// Enables every group. Of the static quick-access items only Print is enabled here; Save,
        /// SaveAll, Undo and Redo stay disabled.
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
        /// A read-only diagram disables these ten editing groups, and a writable one enables them.
        /// Names with no registered group are skipped, and groups not in the list keep their state.
        /// </summary>
        public void ActivateRibbons(ICircuitDesign diagram)
        {
            if (diagram == null) return;

            bool enable = !diagram.ReadOnly;
            var rgNames = new List<string>()
            {
                MenuNames.RibbonWire,
                MenuNames.RibbonPin,
                MenuNames.RibbonComponent,
                MenuNames.RibbonAnnotationAdd,
                MenuNames.RibbonEdit,
                MenuNames.RibbonClipboard,
                MenuNames.RibbonShape,
                MenuNames.RibbonStyle,
                MenuNames.RibbonAnnotationDetail,
                MenuNames.RibbonTable,
            };
            foreach (string rgn in rgNames)
            {
                RibbonPageGroup rg = GetRibbonPageGroup(rgn);
                if (rg != null) rg.Enabled = enable;
            }
        }
        #endregion


        #region Quick Access Bar
        Dictionary<string, BarItem> _staticQuickAccessBarItems
            = new Dictionary<string, BarItem>();
        /// <summary>
        /// Used as a set of tags, with every value 0. RefreshQuickAccessToolbarItems leaves toolbar
        /// items carrying these tags alone.
        /// </summary>
        Dictionary<string, int> _staticQuickAccessTags
            = new Dictionary<string, int>();
        /// <summary>
        /// Also used as a set, filled from the constructor's list.
        /// </summary>
        Dictionary<string, int> _alwaysShowTags
            = new Dictionary<string, int>();

        /// <summary>
        /// A repeated name returns false before anything is recorded. Otherwise the item is stored
        /// and its non-empty string Tag is added once to the static tag set.
        /// </summary>
        public bool AddStaticQuickAccessBarItem(string name, BarItem item)
        {
            if (_staticQuickAccessBarItems.ContainsKey(name)) return false;

            _staticQuickAccessBarItems.Add(name, item);

            var tag = item.Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                if (!_staticQuickAccessTags.ContainsKey(tag))
                    _staticQuickAccessTags.Add(tag, 0);
            }

            return true;
        }

        public void EnalbeAllStaticQuickAccessBarItems()
        {
            foreach (BarItem each in _staticQuickAccessBarItems.Values)
                each.Enabled = true;
        }

        public BarItem GetStaticQuickAccessBarItem(string name)
        {
            return _staticQuickAccessBarItems.ContainsKey(name) ? _staticQuickAccessBarItems[name] : null;
        }

        public bool ControlStaticQuickAccessBarItem(string name, bool enable)
        {
            BarItem bi = GetStaticQuickAccessBarItem(name);
            if (bi == null) return false;

            bi.Enabled = enable;
            return true;
        }
        #endregion


        #region Panel Bar Item
        Dictionary<string, BarItem> _panelBarItems
            = new Dictionary<string, BarItem>();
        Dictionary<string, BarItem> _mfgPanelBarItems
            = new Dictionary<string, BarItem>();

        /// <summary>
        /// logic picks the dictionary: true uses _panelBarItems and false uses _mfgPanelBarItems,
        /// so the same name can be registered once in each.
        /// </summary>
        public bool AddPanelBarItem(string name, BarItem item, bool logic = true)
        {
            var dic = _panelBarItems;
            if (!logic) dic = _mfgPanelBarItems;

            if (dic.ContainsKey(name)) return false;

            dic.Add(name, item);

            return true;
        }

        public BarItem GetPanelBarItem(string name, bool logic = true)
        {
            var dic = _panelBarItems;
            if (!logic) dic = _mfgPanelBarItems;

            return dic.ContainsKey(name) ? dic[name] : null;
        }

        public bool ControlPanelBarItem(string name, bool enable, bool logic = true)
        {
            BarItem bi = GetPanelBarItem(name, logic);
            if (bi == null) return false;

            bi.Enabled = enable;
            return true;
        }
        #endregion

        public RibbonQuickAccessToolbar QuickToolbar { get; set; }

        public List<BarItem> AlwaysShowBarItems { get; set; }
        /// <summary>
        /// Matches on the item's Tag string, not on a MenuNames key.
        /// </summary>
        public bool IsAlwaysShowItem(string tag)
        {
            return _alwaysShowTags.ContainsKey(tag);
        }

        public bool IsStaticQuickAccessItem(string tag)
        {
            return _staticQuickAccessTags.ContainsKey(tag);
        }


        #region private
        /// <summary>
        /// Collects distinct non-empty string tags. For example, tags "A", "A", "" and a non-string
        /// tag produce a set holding only "A".
        /// </summary>
        Dictionary<string, int> GetAlwaysShowTags(IEnumerable<BarItem> items)
        {
            var tags = new Dictionary<string, int>();
            foreach (BarItem each in items)
            {
                string tag = each.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    if (!tags.ContainsKey(tag)) tags.Add(tag, 0);
                }
            }

            return tags;
        }

        /// <summary>
        /// Does nothing until QuickToolbar is set. For example, with toolbar items tagged "Save"
        /// (static), "X" and untagged, a call with false disables only "X".
        /// </summary>
        void RefreshQuickAccessToolbarItems(bool enable)
        {
            if (QuickToolbar == null) return;

            RibbonQuickToolbarItemLinkCollection quickIls = QuickToolbar.ItemLinks;
            // The count is read once; the loop only changes Enabled and does not add or remove
            // links.
            int cnt = quickIls.Count;
            for (int i = 0; i < cnt; i++)
            {
                BarItemLink bil = quickIls[i];
                string tag = bil.Item.Tag as string;

                if (string.IsNullOrEmpty(tag)) continue;

                if (_staticQuickAccessTags.ContainsKey(tag) || _alwaysShowTags.ContainsKey(tag))
                    continue;

                bil.Item.Enabled = enable;
            }
        }
        #endregion
    }
}
