/*
 * Builds and shows the right-click popup menu for a pin-container figure on the schematic. The
 * constructor looks up the figure's schematic record, its connectivity record and its package
 * entity in the active design. CreateCxtMenu returns null when any of the three is missing, and Do
 * then shows nothing. Most item handlers forward to the app's edit, drawing and shared-object
 * commands. The splice flag removes the pin-add, pin-mapping and shared-operation entries, and the
 * built menu is stored so the pin-mapping handler can change it later.
 */
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Util;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using Localization;
using ZenbeNex;
using ProjectSystem.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LocalizationPackage;
using static CircuitDesignPresentor.Gui.Etc.PnlPinMappingPopup;

namespace ProjectSystem.ContextMenuController
{

    class PinContainerCxtMenuController : ICxtMenuController
    {

        #region Fields

        private readonly IApp _app;
        private readonly IFigure _f;
        private readonly SchmConn _schm;
        private readonly EntityConn _cvty;
        private readonly EntityPack _enty;

        //スプライス可能かどうかのフラグ
        //spliceMode = trueのときは一部のメニュー項目を非表示に
        private readonly bool _splice;

        /// <summary>
        /// Set only by Do. PinMapping_Click reads it, so it is filled only when the menu was opened
        /// through Do rather than by calling CreateCxtMenu directly.
        /// </summary>
        private DXPopupMenu _cxtPopupMenus;

        #endregion

        #region Constructors

        /// <summary>
        /// Each lookup takes the result of the one before it (figure name to schematic, schematic
        /// to connectivity, connectivity to entity), so they must run in this order.
        /// </summary>
        public PinContainerCxtMenuController(IApp app, IFigure f, bool splice)
        {
            _app = app;
            _f = f;
            _schm = FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
            _cvty = FindQueries.Cvty(_app.ActiveDesign, _schm);
            _enty = FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, _cvty);
            _splice = splice;
        }

        #endregion

        #region Methods

        /// <summary>
        /// When CreateCxtMenu returns null, the method returns before anything is shown.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            _cxtPopupMenus = CreateCxtMenu();
            if (_cxtPopupMenus == null) return;

            MenuManagerHelper.ShowMenu(_cxtPopupMenus, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            // Without all three records the menu cannot be built, so the caller gets null instead
            // of a partial menu.
            if (_schm == null || _cvty == null || _enty == null) return null;

            //コンテキストメニュー
            DXPopupMenu menu = new DXPopupMenu();

            // This value sets which shared-operation items are enabled, in both the submenu and
            // the find item.
            bool shared = _cvty.Shared;

            // The cast requires the IApp to be an AboveApp; any other implementation throws
            // InvalidCastException here.
            AppGuis guis = ((AboveApp)_app).Guis;
            Images imgs = guis.ContextMenuImgList.Images;
            MenuLocalizer localizer = _app.Localizer;

            //情報が登録されていない場合か、インライン部品の場合
            var mappingUnable = string.IsNullOrEmpty(_enty.LibraryId);

            // step1 is reused for each localized entry in turn; only the caption or Id read right
            // after each assignment matters.
            LocMenu step1 = localizer.GetMenu(MenuStrings.PopupPinAdd);

            if (!_splice)
            {
                menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(AddPin_Click)));

                // For inline connectors this check can only set mappingUnable to true, never back
                // to false.
                if (BoolQueries.InlineConnector(_enty, _cvty))
                {
                    EntityPack lp = null;

                    //実際に登録されているライブラリを確認
                    if (LibraryCheckHelper.IsMatchObjConnectedLibrary(_app.ActiveDesign, _cvty, out lp) == false)
                    {
                        //ライブラリの変更がされている場合はピンマッピング機能をdisableにする
                        mappingUnable = true;
                    }

                }

                step1 = localizer.GetMenu(MenuStrings.PinMapping);
                // Pin mapping is enabled only when the entity has a library id and, for inline
                // connectors, the library check passed.
                menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(PinMapping_Click)) { Enabled = !mappingUnable });
            }

            step1 = localizer.GetMenu(MenuStrings.PopupDelete);
            // The numbers passed to imgs are fixed positions in the shared context-menu image
            // list.
            menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(Delete_Click), imgs[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

            step1 = localizer.GetMenu(MenuStrings.PopupCopy);
            menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(Copy_Click), imgs[1]) { Shortcut = Shortcut.CtrlC });

            // Returns null when the entity has no library id, and then no symbol item is added.
            step1 = GetSymbolViewMenu(_enty, _schm);

            if (step1 != null)
            {
                // The Id is compared with the enum member's name, and GetSymbolViewMenu returns
                // exactly one of the two entries, so at most one branch adds an item.
                if (step1.Id.Equals(MenuStrings.PopupHideSymbol.ToString()))
                {
                    int imgIndex = 21;
                    menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(HideSymbol_Click), imgs[imgIndex]) { Shortcut = Shortcut.Ins, BeginGroup = true });
                }

                if (step1.Id.Equals(MenuStrings.PopupShowSymbol.ToString()))
                {
                    int imgIndex = 18;
                    menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(ShowSymbol_Click), imgs[imgIndex]) { Shortcut = Shortcut.Ins, BeginGroup = true });
                }

            }

            //読み取り専用モードの場合は全ての右クリックメニューを無効に
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, menu);

            //スプライス不可の場合
            if (!_splice)
            {
                //共有化部品サブメニュー
                DXSubMenuItem shareItem = this.GetSharedSubMenu(shared);

                //読み取り専用モードの場合は全ての右クリックメニューを無効に
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, shareItem);

                // The submenu is null when the part is not shared and the design is read-only, and
                // then it is left out entirely.
                if (shareItem != null)
                {
                    step1 = localizer.GetMenu(MenuStrings.PopupShareFind);
                    shareItem.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(FindShared_Click), imgs[5]) { Enabled = shared });

                    menu.Items.Add(shareItem);
                }
            }

            step1 = localizer.GetMenu(MenuStrings.PopupUnitList);
            // This item and the shared submenu are added after the read-only pass on the whole
            // menu, so each gets its own pass.
            DXMenuItem menuItem = new DXMenuItem(step1.Caption, new System.EventHandler(UnitList_Click)) { BeginGroup = true };

            //読み取り専用モードの場合は全ての右クリックメニューを無効に
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, menuItem);

            menu.Items.Add(menuItem);

            // Added after every read-only pass, so none of those calls touch this item.
            step1 = localizer.GetMenu(MenuStrings.PopupPin);
            menu.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(Property_Click), imgs[6]) { BeginGroup = true });


            return menu;
        }

        /// <summary>
        /// The symbol counts as visible only when FollowSchms has an "ObjSymbol" key and
        /// VisibleAttributes holds exactly 1 for it. For example, a value of 0, or a missing key in
        /// either dictionary, gives the Show entry.
        /// </summary>
        private LocMenu GetSymbolViewMenu(EntityPack enty, SchmConn schm)
        {
            LocMenu res = null;
            MenuLocalizer localizer = _app.Localizer;

            //ライブラリがまだ登録されていない
            if (string.IsNullOrEmpty(enty.LibraryId)) return res;

            //シンボル非表示属性はON以外はOFFと見なす
            var symVisible = false;
            if (schm.FollowSchms.ContainsKey("ObjSymbol"))
            {
                if (schm.VisibleAttributes.ContainsKey("ObjSymbol")) symVisible = schm.VisibleAttributes["ObjSymbol"] == 1;
            }

            if (symVisible) res = localizer.GetMenu(MenuStrings.PopupHideSymbol);
            else res = localizer.GetMenu(MenuStrings.PopupShowSymbol);

            return res;
        }

        /// <summary>
        /// When the part is shared and the design is read-only, the submenu is still built; the
        /// caller's read-only pass then disables its items. Convert is enabled only for unshared
        /// parts, while revert and split are enabled only for shared ones.
        /// </summary>
        private DXSubMenuItem GetSharedSubMenu(bool shared)
        {
            //共有化部品ではない場合は、読み取り専用モード時はnullを返す
            if (!shared && _app.ActiveDesign.ReadOnly) return null;

            MenuLocalizer localizer = _app.Localizer;

            //共有化サブメニュー
            LocMenu subMenu = localizer.GetMenu(MenuStrings.PopupShareOperation);
            DXSubMenuItem menuItem = new DXSubMenuItem(subMenu.Caption) { BeginGroup = true };

            AppGuis guis = ((AboveApp)_app).Guis;
            Images imgs = guis.ContextMenuImgList.Images;

            LocMenu step1 = localizer.GetMenu(MenuStrings.PopupShareConvert);
            menuItem.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(ConvertShared_Click), imgs[2]) { Enabled = !shared, Shortcut = Shortcut.CtrlM });

            step1 = localizer.GetMenu(MenuStrings.PopupShareRevert);
            menuItem.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(RevertShared_Click), imgs[3]) { Enabled = shared, Shortcut = Shortcut.CtrlR });

            step1 = localizer.GetMenu(MenuStrings.PopupShareSplit);
            menuItem.Items.Add(new DXMenuItem(step1.Caption, new System.EventHandler(CreateShared_Click), imgs[4]) { Enabled = shared });

            return menuItem;
        }

        #endregion

        #region Events

        /// <summary>
        /// Creates the pin command on the active design and runs it at once.
        /// </summary>
        private void AddPin_Click(object sender, System.EventArgs e)
        {
            CreatePinCommand comm = new CircuitDesignCommands.DrawingCommand.CreatePinCommand(_app.ActiveDesign);
            comm.Run();
        }

        /// <summary>
        /// The popup is given the schematic record, so the mapping applies to this figure.
        /// </summary>
        private void PinMapping_Click(object sender, System.EventArgs e)
        {

            PnlPinMappingPopup pinMappingPopup =
                new PnlPinMappingPopup(_app.ActiveDesign, _schm);

            MenuLocalizer localizer = _app.Localizer;

            //ピンマッピングする場合、インライン部品の右クリックメニューをdisableにする
            LocMenu sym = localizer.GetMenu(MenuStrings.PopupPin);


            // The dictionary is keyed by caption, so matching depends on the same localized
            // caption that CreateCxtMenu used for the pin-property item.
            Dictionary<string, bool> usingMenu = new Dictionary<string, bool>();
            usingMenu.Add(sym.Caption, true);
            GUIUtil.UnableCxtMenus(_cxtPopupMenus, usingMenu);

            // The stored menu is passed on, so the popup works with the same items that were just
            // changed.
            pinMappingPopup.Run(_cxtPopupMenus);

        }

        /// <summary>
        /// Delete and Copy are not given this figure; they act through the app's edit commands.
        /// </summary>
        private void Delete_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Delete();
        }

        private void Copy_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Copy();
        }

        /// <summary>
        /// Converting to shared goes through the app's shared-drawing commands, and reverting uses
        /// the same object.
        /// </summary>
        private void ConvertShared_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteShared();
        }

        private void RevertShared_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteUnShared();
        }

        private void CreateShared_Click(object sender, System.EventArgs e)
        {
            // The repeat type and this part's entity id are stored on the app's repeat factory
            // before the command runs.
            _app.RepeatFactory.repeatType = RepeatType.ManySharedObj;
            _app.RepeatFactory.entityId = _cvty.EntityId;

            CreateSharedCmd comm = new CircuitDesignCommands.SharedCommand.CreateSharedCmd(_app.ActiveDesign, _cvty);
            comm.Run();
        }

        private void FindShared_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).EditCmds.SharedFind();
        }

        /// <summary>
        /// Showing and hiding the symbol both go through the app's drawing commands; the menu
        /// offers only the one that matches the current visibility.
        /// </summary>
        private void ShowSymbol_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).DrawingCmds.ShowSymbol();
        }

        private void HideSymbol_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).DrawingCmds.HideSymbol();
        }

        private void UnitList_Click(object sender, System.EventArgs e)
        {

        }

        private void Property_Click(object sender, System.EventArgs e)
        {
            // Opening the property panel goes through the shared helper with only the app, not
            // this figure.
            ContextMenuHelper.PropertyPanelControl(_app);
        }

        #endregion

    }
}
