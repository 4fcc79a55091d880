/*
 * Builds the right-click menu for a wire figure in the active design and carries out the chosen
 * action. The constructor resolves the clicked figure's schematic connection, then that
 * connection's parent, then the parent's connectivity entity, and records whether the entity has a
 * parent of its own (the multicore case). CreateCxtMenu turns that entity's shared state and its
 * count of match ids into enable flags for the sharing submenu. Most handlers delegate to the
 * app's edit or shared-drawing commands, while the two indicator handlers return without acting
 * unless the wire is multicore.
 */
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Util;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;
using ZenbeNex;
using LocalizationPackage;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Localization;

namespace ProjectSystem.ContextMenuController
{
    class WireCxtMenuController : ICxtMenuController
    {
        readonly IApp _app;
        readonly IFigure _f;
        readonly SchmConn _wireSchm;
        readonly EntityConn _wireCvty;
        readonly bool _existMulticore;

        public WireCxtMenuController(IApp app, IFigure f)
        {
            _app = app;
            _f = f;
            if (_f != null)
            {
                // The figure's own connection is found by its unique name; its ParentId leads to
                // the wire-level connection kept in _wireSchm. When _f is null all four fields
                // keep their defaults, so the menu treats the wire as unshared and not multicore.
                var wireConn = FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
                _wireSchm = FindQueries.Schm(_app.ActiveDesign, wireConn.ParentId);
                _wireCvty = FindQueries.Cvty(_app.ActiveDesign, _wireSchm);
                if (_wireCvty != null)
                    _existMulticore = _wireCvty.ExistParent;
            }
        }
        public void Do(Point location, Control ownerControl)
        {
            var popupMenu = CreateCxtMenu();
            if (popupMenu == null)
                return;
            MenuManagerHelper.ShowMenu(popupMenu, null, null, ownerControl, location);
        }

        public DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu()
        {            
            DXPopupMenu popupMenu = new DXPopupMenu();

            bool shared = false;
            if (_wireCvty != null)
                shared = _wireCvty.Shared;
            // matchWire is true when the entity is already matched to two or more ids; with no
            // entity it stays false.
            bool matchWire = _wireCvty != null ? (_wireCvty.MatchIds.Count >= 2) : false;
            ICircuitDesign design = _app.ActiveDesign;
            bool enableShared = !shared;

            // 매칭된 선이 하나만 있는 경우에는 공유화 서브메뉴가 비활성화 되도록 한다.
            if (enableShared && matchWire)
                enableShared = false;

            //도면파일과 라이브러리(실계도) 도면파일에서 공유선은 공유화 되지 않도록 함
            bool enableSharedSubMenu = true;

            // An unshared wire that may not be shared has neither share nor unshare available, so
            // the whole submenu is disabled.
            if (!shared && !enableShared)
                enableSharedSubMenu = false;

            //복수선을 개별화 할 수 있는 경우는 공유된 선 뿐이다.
            //그 이외의 경우는 공유화 서브메뉴 자체를 비활성화 한다.
            if (_existMulticore && !shared)
                enableSharedSubMenu = false;

            // Multicore wires only write a debug message here; the menu items stay as built below.
            if (_existMulticore)
                _app.AppendDbgTxt(MenuStrings.m_1254);

            // menu icons
            var guis = (_app as AboveApp).Guis;
            // Icons come from ContextMenuImgList by position, using indices 0 to 6 across the main
            // menu and the submenu.
            var imgs = guis.ContextMenuImgList.Images;
            var ml = _app.Localizer;

            //삭제
            LocMenu m = ml.GetMenu(MenuStrings.Delete_4);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, Delete_Click, imgs[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

            //복사
            m = ml.GetMenu(MenuStrings.Copy_1);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, Copy_Click, imgs[1]) { Shortcut = Shortcut.CtrlC });

            //개별선택
            m = ml.GetMenu(MenuStrings.Menu_ExtendSelection);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, ExtendWireSelection_Click) { Shortcut = Shortcut.CtrlE});


            // 인디케이터 추가
            //복수선도 인디케이터를 추가할 수 있어야 함.
            bool enableAddIndicator = EnableAddIndicator();

            // The indicator items appear whenever the wire connection has a parent id; multicore
            // is not checked here, but both indicator handlers return early without it.
            if (enableAddIndicator)
            {
                m = ml.GetMenu(MenuStrings.Menu_AddInidcator);
                popupMenu.Items.Add(new DXMenuItem(m.Caption, AddIndicator_Click) { Enabled = true });

                m = ml.GetMenu(MenuStrings.Menu_ReArrangeIndicator);
                popupMenu.Items.Add(new DXMenuItem(m.Caption, ReArrangeIndicator_Click) { Enabled = true });
            }

            //서브메뉴가 활성화 되어있는 경우에만, 서브메뉴 생성
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, popupMenu);
            // The read-only pass on popupMenu runs before the submenu is attached, so the submenu
            // gets its own pass on the next line.
            var sharedMenu = GetSharedSubMenu(shared, enableShared, enableSharedSubMenu);
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, sharedMenu);
            if (sharedMenu != null)
            {
                m = ml.GetMenu(MenuStrings.Menu_FindShared);
                // Find-shared is added after the read-only pass and only when the submenu exists,
                // enabled just for shared wires.
                sharedMenu.Items.Add(new DXMenuItem(m.Caption, FindShared_Click, imgs[5]) { Enabled = shared });
                popupMenu.Items.Add(sharedMenu);
            }

            //속성
            m = ml.GetMenu(MenuStrings.Propery_9);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, Property_Click, imgs[6]) { BeginGroup = true }); //속성

            return popupMenu;
        }

        bool EnableAddIndicator()
        {
            if (_wireSchm == null)
                return false;

            // An empty or null parent id counts the same as no parent, so no indicator items are
            // offered.
            return !string.IsNullOrEmpty(_wireSchm.ParentId);
        }

        /// <summary>
        /// Returns null for an unshared wire in a read-only design, which leaves the submenu out
        /// entirely; a shared wire in a read-only design still gets the submenu so it can be
        /// unshared. Share is enabled by enableShared, while unshare and shared-where are enabled
        /// only for shared wires.
        /// </summary>
        DXSubMenuItem GetSharedSubMenu(bool shared, bool enableShared, bool enableSharedSubMenu)
        {
            //라이브러리(실계도)는 공유화 되면 안됨. 따라서 선택한 와이어가
            //이미 공유화된 선이면 공유화 서브메뉴가 그대로 나오도록 해서 개별화를 시키고,
            //공유화된 선이 아니면 공유화 서브메뉴가 뜨지 않도록 한다.
            if (!shared && _app.ActiveDesign.ReadOnly)
                return null;

            var ml = _app.Localizer;
            LocMenu m = ml.GetMenu(MenuStrings.Menu_Shared);

            var submenu = new DXSubMenuItem(m.Caption) { BeginGroup = true, Enabled = enableSharedSubMenu };

            // menu icons
            var guis = (_app as AboveApp).Guis;
            var imgs = guis.ContextMenuImgList.Images;

            //공유화
            m = ml.GetMenu(MenuStrings.Menu_ConvertComSharedToSchm);
            submenu.Items.Add(new DXMenuItem(m.Caption, ConvertShared_Click, imgs[2]) { Enabled = enableShared, Shortcut = Shortcut.CtrlM});

            //개별화
            m = ml.GetMenu(MenuStrings.Menu_ConvertSchmToComShared);
            submenu.Items.Add(new DXMenuItem(m.Caption, RevertShared_Click, imgs[3]) { Enabled = shared, Shortcut = Shortcut.CtrlR});

            //공유 where
            m = ml.GetMenu(MenuStrings.Menu_Shared_Where);
            submenu.Items.Add(new DXMenuItem(m.Caption, CreateShared_Click, imgs[4]) { Enabled = shared });

            return submenu;
        }


        //삭제
        void Delete_Click(object sender, EventArgs e)
        {
            // The delete command takes a dictionary keyed by unique name; here it holds only the
            // clicked figure.
            var figures = new Dictionary<string, IFigure>();
            figures.Add(_f.UniqueName, _f);
            (_app as AboveApp).EditCmds.DeleteFromCxtMenu(figures);
        }
        //복사
        void Copy_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Copy();
        }

        void ExtendWireSelection_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.ExtendSelection();
        }
        //인디케이터 추가
        void AddIndicator_Click(object sender, EventArgs e)
        {
            if (!_existMulticore)
                return;

            ILayer textLayer = _app.ActiveDesign.GetLayer(CircuitLayerCategory.Text);
            // This looks up the parent of _wireSchm, two levels above the clicked figure, and the
            // loop adds the indicator to the first of its match id keys found as a figure on the
            // Text layer; if none is found nothing is added.
            var wireSchm = FindQueries.Schm(_app.ActiveDesign, _wireSchm.ParentId);

            IFigure globalId = null;
            foreach (var matchId in wireSchm.MatchIds)
            {
                globalId = textLayer.FindFigure(matchId.Key);
                if (globalId != null)
                {
                    break;
                }
            }
            if (globalId == null)
                return;

            (_app as AboveApp).EditCmds.AddIndicator(globalId);
        }
        //인디케이터 재배치
        void ReArrangeIndicator_Click(object sender, EventArgs e)
        {
            if (!_existMulticore)
                return;
            // The indicator rearranger needs both the active design and the clicked figure's
            // unique name, so either being null ends the handler.
            if (_app.ActiveDesign == null || _f == null)
                return;
            var indicatorReArranger = new CircuitDesignPresentor.Etc.IndicatorReArranger(_app.ActiveDesign, _f.UniqueName);
            indicatorReArranger.Do();
        }

        //공유화
        void ConvertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteShared();
        }
        //개별화
        void RevertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteUnShared();
        }
        //공유화 여기
        void CreateShared_Click(object sender, EventArgs e)
        {
            // Without a connectivity entity there is no entity id to record or share, so the
            // handler does nothing.
            if(_wireCvty == null)
                return;
            // The app's repeat state is set to shared line with this entity's id before
            // CreateSharedCmd runs.
            _app.RepeatFactory.repeatType = RepeatType.SHARED_LINE;
            _app.RepeatFactory.entityId = _wireCvty.EntityId;
            var createSharedCmd = new CreateSharedCmd(_app.ActiveDesign, _wireCvty);
            createSharedCmd.Run();
        }
        private void FindShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.SharedFind();
        }
        void Property_Click(object sender, EventArgs e)
        {
            // Property handling is left to ContextMenuHelper.PropertyPanelControl with the app.
            ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
