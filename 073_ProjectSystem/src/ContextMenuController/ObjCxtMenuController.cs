/*
 * Builds and shows a DevExpress right-click menu for a set of selected figures in the active
 * design, choosing its items by which application module is active: Circuit, MFG, or any other.
 * The constructor captures the app, an integer entity type code, a shared-conversion flag and the
 * figure list, and every click handler later reads these same fields. Do builds the menu through
 * CreateCxtMenu and pops it up at the given point. Each branch runs
 * GUIUtil.UnableCxtMenusWhenReadOnly before appending its last items, so items added after that
 * call are not yet in the menu when it runs. Click handlers delegate the real work to command
 * objects on AboveApp or to helper classes such as MFGHelper and EditUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Commands;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Commands;
using CircuitDesignPresentor.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.Command;
using CircuitDesignPresentor.Gui.Document;
using CircuitDesignPresentor.Gui.EntityPropertyGridPanelEditor;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Gui.MFG.MainForm;
using CircuitDesignPresentor.Gui.MFG.UserControl;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Presentation;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Localization;
using LocalizationPackage;
using ProjectSystem.Controller;
using ProjectSystem.Doc;
using ProjectSystem.Gui;
using ProjectSystem.Gui.Editing;
using ProjectSystem.Util;
using AccessConfigService;

using MFGHelper = CircuitDesignPresentor.Helper.MFG.MFGHelper;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// One instance describes one right-click on one selection. All menu decisions and handler
    /// targets come from the values passed to the constructor, apart from AddViewBundleSize_Click,
    /// which reads the live selection service instead.
    /// </summary>
    internal class ObjCxtMenuController : ICxtMenuController
    {
        /// <summary>
        /// Used as an AboveApp in most handlers and in CreateCxtMenu, so the menu and those
        /// handlers need the concrete AboveApp type.
        /// </summary>
        private readonly IApp _app;
        /// <summary>
        /// Enables the ConvertShared item directly, and gates RevertShared in inverted form, so
        /// when this is true RevertShared is always disabled.
        /// </summary>
        private readonly bool _enableShared;

        /// <summary>
        /// Integer entity type code, compared against casts of EntityType and, in the fallback
        /// branch, against the literal 3000.
        /// </summary>
        private int _type;
        /// <summary>
        /// Handlers that index _figs[0] are attached only inside blocks that first check the list
        /// holds exactly one figure.
        /// </summary>
        private List<IFigure> _figs;

        /// <summary>
        /// Stores the caller's list reference without copying it, so later changes the caller makes
        /// to that list are seen by the handlers.
        /// </summary>
        public ObjCxtMenuController(IApp app, int type, bool enableShared, List<IFigure> figs)
        {
            _app = app;
            _type = type;
            _enableShared = enableShared;
            _figs = figs;
        }

        /// <summary>
        /// Builds a fresh menu on every call, so enabled states reflect the design at the moment of
        /// the click.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            var cxt = this.CreateCxtMenu();

            if (cxt == null) return;

            // Shows the menu at location, with location taken relative to ownerControl.
            MenuManagerHelper.ShowMenu(cxt, null, null, ownerControl, location);
        }

        /// <summary>
        /// Picks one of three layouts by comparing AccessConfiguration.ActiveModule with the names
        /// of Apps.Circuit and Apps.MFG; any other value falls to the final else branch. Each
        /// branch returns its own menu.
        /// </summary>
        public DXPopupMenu CreateCxtMenu()
        {
            var cxtMenu = new DXPopupMenu();

            // Hard cast to AboveApp; the image list used for every item icon below comes from its
            // Guis.
            var aguis = (_app as AboveApp).Guis;

            var images = aguis.ContextMenuImgList.Images;
            var locService = _app.Localizer;
            var isEditable = _app.ActiveDesign != null && !_app.ActiveDesign.ReadOnly;

            LocMenu loc = null;


            // Records only which image index the symbol toggle item used; it is reassigned before
            // each use.
            int imageIndex = 0;
            // Circuit layout: optional additional-properties item, then Delete, Copy, the symbol
            // toggle, convert and revert shared, and Property.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Circuit.ToString())
            {
                //需求変更により、添加字段显示的添加，削除，改名
                if (EditUtil.CanAddAdditionalProperties(this._app.ActiveDesign))
                {
                    // Shown only when EditUtil allows additional properties on the active design.
                    loc = locService.GetMenu(MenuStrings.EditAdditionalProperties);
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, EditAdditionalProperties_Click));
                }


                loc = locService.GetMenu(MenuStrings.Delete);
                // BeginGroup draws a separator before Delete; the Del shortcut is shown on the
                // item.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Delete_Click, images[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

                loc = locService.GetMenu(MenuStrings.Copy);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Copy_Click, images[1]) { Shortcut = Shortcut.CtrlC });

                // GetSymbolViewMenu returns either the HideSymbol or the ShowSymbol entry. The Id
                // is compared with the enum names to choose the matching handler and image index
                // (21 for hide, 18 for show).
                loc = GetSymbolViewMenu();
                if (loc != null)
                {
                    if (loc.Id.Equals(MenuStrings.HideSymbol.ToString()))
                    {
                        imageIndex = 21;
                        cxtMenu.Items.Add(new DXMenuItem(loc.Caption, HideSymbol_Click, images[imageIndex]) { BeginGroup = true });
                    }
                    if (loc.Id.Equals(MenuStrings.ShowSymbol.ToString()))
                    {
                        imageIndex = 18;
                        cxtMenu.Items.Add(new DXMenuItem(loc.Caption, ShowSymbol_Click, images[imageIndex]) { BeginGroup = true });
                    }
                }

                loc = locService.GetMenu(MenuStrings.ConvertShared);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, ConvertShared_Click, images[2])
                {
                    Enabled = _enableShared,
                    BeginGroup = true
                });

                // Asks the design whether the selected figures can be reverted from shared form;
                // the result only matters when _enableShared is false.
                bool isRevertable = CircuitDesignPackage.BoolQueries.CanRevert(_app.ActiveDesign, _figs);

                loc = locService.GetMenu(MenuStrings.RevertShared);
                // Example: _enableShared false and isRevertable true gives an enabled Revert;
                // _enableShared true gives a disabled Revert whatever CanRevert says.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, RevertShared_Click, images[3])
                {
                    Enabled = !_enableShared && isRevertable,
                    BeginGroup = true
                });

                //That is shown when mouse right click table, the menu item which contains "Edit" or "Delete" will be disabled when mode is "ReadOnly"
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu, null);

                // Added after the read-only pass, so Property is never part of it.
                loc = locService.GetMenu(MenuStrings.Property);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Property_Click, images[6]) { BeginGroup = true });
                return cxtMenu;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
            {
                // True only when exactly one figure is selected; this flag gates the connector
                // submenus, the bundle size item and AddSubPart.
                bool canShowConnectorPath = false;
                if (_figs.Count == 1)
                    canShowConnectorPath = true;

                loc = locService.GetMenu(MenuStrings.Delete);
                // Delete is the first item in this layout, so no group separator is set.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Delete_Click, images[0]) { Shortcut = Shortcut.Del });

                //如果全部figure是primitive则需要添加Copy命令
                if (AppHelper.IsPrimitiveFigures(this._figs))
                {
                    loc = locService.GetMenu(MenuStrings.Copy);
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Copy_Click, images[1]) { Shortcut = Shortcut.CtrlC });
                }

                // The connector-only block builds the display-type submenu, the swap and wire-list
                // items, the connector path submenu and one submenu per wire.
                if (canShowConnectorPath && _type == (int)EntityType.Connector)
                {
                    EntityPack entityPack = null;
                    // entityPack stays null when the unique name is not a key or the entity is not
                    // an EntityPack; the wire report below is then an empty list.
                    if (_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                        entityPack = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;

                    loc = locService.GetMenu(MenuStrings.DisplayCallback);//使用表示原设计菜单的Caption
                    // A null Tag counts as "Text". Text and Symbol are disabled by substring
                    // match, but table entries only by exact match. Example: Tag "Table2" disables
                    // only Table2, while a null Tag disables only Text.
                    string tags = _figs[0].Tag == null ? "Text" : _figs[0].Tag.ToString();
                    DXSubMenuItem subMenu1 = new DXSubMenuItem(loc.Caption);
                    subMenu1.Items.Add(new DXMenuItem("Text", ChangeMConnector_Text)
                    {
                        Enabled = tags.Contains("Text") ? false : true,
                        BeginGroup = true
                    });
                    subMenu1.Items.Add(new DXMenuItem("Symbol", ChangeMConnector_Symbol)
                    {
                        Enabled = tags.Contains("Symbol") ? false : true
                    });
                    // This submenu's caption is the fixed string "Table" rather than a localized
                    // one.
                    DXSubMenuItem subMenu2 = new DXSubMenuItem("Table");

                    loc = locService.GetMenu(MenuStrings.Table1);
                    subMenu2.Items.Add(new DXMenuItem(loc.Caption, ChangeMConnector_Table1)
                    {
                        Enabled = tags.Equals("Table1") ? false : true
                    });

                    loc = locService.GetMenu(MenuStrings.Table2);
                    subMenu2.Items.Add(new DXMenuItem(loc.Caption, ChangeMConnector_Table2)
                    {
                        Enabled = tags.Equals("Table2") ? false : true
                    });

                    loc = locService.GetMenu(MenuStrings.Table3);
                    subMenu2.Items.Add(new DXMenuItem(loc.Caption, ChangeMConnector_Table3)
                    {
                        Enabled = tags.Equals("Table3") ? false : true
                    });

                    loc = locService.GetMenu(MenuStrings.Table4);
                    subMenu2.Items.Add(new DXMenuItem(loc.Caption, ChangeMConnector_Table4)
                    {
                        Enabled = tags.Equals("Table4") ? false : true
                    });

                    // Nests the four table entries inside the display-type submenu, next to Text
                    // and Symbol.
                    subMenu1.Items.Add(subMenu2);
                    cxtMenu.Items.Add(subMenu1);

                    loc = locService.GetMenu(MenuStrings.SwapConnector);
                    // Swap Connector has no icon and no enabled condition of its own.
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, SwapConnector_Click, null));

                    loc = locService.GetMenu(MenuStrings.ViewConnectorWireList);
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, ViewConnectorWireList_Click)
                    {
                        Enabled = true,
                        BeginGroup = true
                    });

                    loc = locService.GetMenu(MenuStrings.ViewConnectorPath);
                    // The submenu and its first item share the ViewConnectorPath caption; the
                    // second item opens the linked path view.
                    var subMenu3 = new DXSubMenuItem(loc.Caption);
                    subMenu3.Items.Add(new DXMenuItem(loc.Caption, ViewConnectorPath_Click, null));

                    loc = locService.GetMenu(MenuStrings.ViewAllConnectorPath);
                    subMenu3.Items.Add(new DXMenuItem(loc.Caption, ViewLinkedConnectorPath_Click, null));
                    cxtMenu.Items.Add(subMenu3);

                    // One row per wire of this connector, looked up by the entity name rather than
                    // the figure's unique name.
                    var report = entityPack == null ? new List<ConnectorDetailGrid>() : MFGHelper.LogicReportToConnectorDetailGrid(_app.ActiveDesign, entityPack.Name);

                    loc = locService.GetMenu(MenuStrings.ViewWirePath);
                    var subMenu4 = new DXSubMenuItem(loc.Caption);

                    // Each row becomes a submenu titled by its wire name. Tag carries that name on
                    // both the submenu and its items, and the wire path handlers read it back from
                    // the item Tag.
                    foreach (var r in report)
                    {
                        // A row with an empty Len gets images[0] and a disabled single-wire path
                        // item; otherwise it gets images[23] and both items are enabled. The
                        // linked path item is enabled in both cases.
                        if (string.IsNullOrEmpty(r.Len))
                        {
                            var subMenu5 = new DXSubMenuItem(r.Wire)
                            {
                                Tag = r.Wire,
                                Image = images[0],
                                Enabled = true
                            };
                            subMenu4.Items.Add(subMenu5);

                            loc = locService.GetMenu(MenuStrings.ViewWirePath);
                            subMenu5.Items.Add(new DXMenuItem(loc.Caption, ViewWirePath_Click)
                            {
                                Tag = r.Wire,
                                Enabled = false,
                            });

                            loc = locService.GetMenu(MenuStrings.ViewAllWirePath);
                            subMenu5.Items.Add(new DXMenuItem(loc.Caption, ViewLinkedWirePath_Click)
                            {
                                Tag = r.Wire,
                                Enabled = true
                            });
                        }
                        else
                        {
                            var subMenu5 = new DXSubMenuItem(r.Wire)
                            {
                                Tag = r.Wire,
                                Image = images[23],
                                Enabled = true
                            };
                            subMenu4.Items.Add(subMenu5);

                            loc = locService.GetMenu(MenuStrings.ViewWirePath);
                            subMenu5.Items.Add(new DXMenuItem(loc.Caption, ViewWirePath_Click)
                            {
                                Tag = r.Wire,
                                Enabled = true
                            });

                            loc = locService.GetMenu(MenuStrings.ViewAllWirePath);
                            subMenu5.Items.Add(new DXMenuItem(loc.Caption, ViewLinkedWirePath_Click)
                            {
                                Tag = r.Wire,
                                Enabled = true
                            });
                        }
                    }
                    // Added even when the report is empty, which leaves an empty submenu.
                    cxtMenu.Items.Add(subMenu4);

                }

                // Bundle size is offered only for a single selected segment component.
                if (canShowConnectorPath && _type == (int)EntityType.SegmentComponent)
                {
                    loc = locService.GetMenu(MenuStrings.ViewBundleSize);
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddViewBundleSize_Click) { BeginGroup = true });
                }

                //That is shown when mouse right click table, the menu item which contains "Edit" or "Delete" will be disabled when mode is "ReadOnly"
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu, null);

                loc = locService.GetMenu(MenuStrings.AddSubPart);
                // Needs both a single figure and an entity type accepted by CanAttachSubPart; for
                // example, a single Splice enables the item, while two Connectors disable it.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddSubPart_Click) { Enabled = canShowConnectorPath && CanAttachSubPart((EntityType)_type), BeginGroup = true });

                loc = locService.GetMenu(MenuStrings.Property);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Property_Click, images[6]));

                return cxtMenu;
            }
            else
            {
                //需求変更により、添加字段显示的添加，删除，改名
                if (EditUtil.CanAddAdditionalProperties(this._app.ActiveDesign))
                {
                    // Fallback layout: the same as Circuit but without the shared items, and with
                    // the symbol toggle only when _type is 3000.
                    loc = locService.GetMenu(MenuStrings.EditAdditionalProperties);
                    cxtMenu.Items.Add(new DXMenuItem(loc.Caption, EditAdditionalProperties_Click));
                }

                loc = locService.GetMenu(MenuStrings.Delete);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Delete_Click, images[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

                loc = locService.GetMenu(MenuStrings.Copy);
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Copy_Click, images[1]) { Shortcut = Shortcut.CtrlC });
                // The symbol toggle appears in this branch only for this exact type code.
                if (_type == 3000)
                {
                    loc = GetSymbolViewMenu();
                    if (loc != null)
                    {
                        if (loc.Id.Equals(MenuStrings.HideSymbol.ToString()))
                        {
                            imageIndex = 21;
                            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, HideSymbol_Click, images[imageIndex]) { BeginGroup = true });
                        }
                        if (loc.Id.Equals(MenuStrings.ShowSymbol.ToString()))
                        {
                            imageIndex = 18;
                            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, ShowSymbol_Click, images[imageIndex]) { BeginGroup = true });
                        }
                    }
                }

                //That is shown when mouse right click table, the menu item which contains "Edit" or "Delete" will be disabled when mode is "ReadOnly"
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu, null);


                loc = locService.GetMenu(MenuStrings.Property);
                // Property again follows the read-only pass and starts its own group.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Property_Click, images[6]) { BeginGroup = true });
                return cxtMenu;
            }
        }

        /// <summary>
        /// Whitelist of entity types that may take a sub part; every other type returns false.
        /// </summary>
        private bool CanAttachSubPart(EntityType et)
        {
            if (et == EntityType.Connector || et == EntityType.IostSymbol || et == EntityType.PlugSymbol
                ||et == EntityType.Cable
                || et == EntityType.Cluster
                || et == EntityType.PathBundle
                || et == EntityType.WireArrangementComponent
                || et == EntityType.PartComponent
                || et == EntityType.NodeBundle
                || et == EntityType.ClusterComponent
                ||et == EntityType.MConnFigure
                ||et == EntityType.Mconn
                || et == EntityType.Splice
                || et == EntityType.Clamp
                )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns HideSymbol as soon as any qualifying figure has its ObjSymbol shown, otherwise
        /// ShowSymbol. With an empty list, or with no qualifying figure, the result is ShowSymbol.
        /// </summary>
        private LocMenu GetSymbolViewMenu()
        {
            LocMenu loc = null;
            bool visiable = false;
            var locService = _app.Localizer;
            foreach (var figure in _figs)
            {
                // Follows schematic connection, then connectivity, then EntityPack; a figure is
                // skipped at any missing link or when the entity has no LibraryId.
                SchmConn schmConn = CircuitDesignPackage.FindQueries.Schm(_app.ActiveDesign, figure.UniqueName);
                if (schmConn == null) continue;
                EntityConn entityConn = CircuitDesignPackage.FindQueries.Cvty(_app.ActiveDesign, schmConn);
                if (entityConn == null) continue;
                EntityPack entity = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, entityConn);
                if (entity == null) continue;
                if (string.IsNullOrEmpty(entity.LibraryId)) continue;
                // Visibility is read only when ObjSymbol is present both in FollowSchms and in
                // VisibleAttributes; a stored value of 1 means shown.
                if (schmConn.FollowSchms.ContainsKey(SchemDefineConvention.ObjSymbol.ToString()))
                {
                    if (schmConn.VisibleAttributes.ContainsKey(SchemDefineConvention.ObjSymbol.ToString()))
                        visiable = schmConn.VisibleAttributes[SchemDefineConvention.ObjSymbol.ToString()] == 1;
                }
                // Stops at the first visible symbol, so visiable only carries false forward
                // between figures. Example: three figures where the second is visible gives
                // HideSymbol without checking the third.
                if (visiable)
                {
                    break;
                }
            }
            if (visiable)
                loc = locService.GetMenu(MenuStrings.HideSymbol);
            else
                loc = locService.GetMenu(MenuStrings.ShowSymbol);

            return loc;

        }


        /// <summary>
        /// Uses a checked cast, so nothing happens when _app is not an AboveApp.
        /// </summary>
        private void EditCircuit_Click(Object sender, EventArgs e)
        {
            var app = _app as AboveApp;
            if (app != null)
            {
                app.DrawingCmds.AddCircuit();
            }
        }

        /// <summary>
        /// Same checked-cast pattern as EditCircuit_Click.
        /// </summary>
        private void InsertCavityInfo_Click(Object sender, EventArgs e)
        {
            var app = _app as AboveApp;
            if (app != null)
            {
                app.DrawingCmds.InsertCavityInfoRow();
            }
        }

        #region ChangeMConnType

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Text(Object sender, EventArgs e)
        {
            // Text and Symbol pass table number 0, and the Table handlers pass "Table" with
            // numbers 1 to 4. Each acts on the first selected figure by unique name.
            MFGHelper.ChangeConnectorFigureType(_app, "Text", _figs[0].UniqueName, 0);
        }

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Symbol(Object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Symbol", _figs[0].UniqueName, 0);
        }

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Table1(Object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 1);
        }

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Table2(Object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 2);
        }

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Table3(Object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 3);
        }

        //为了实现长宽自动适应的功能，修改为鼠标右键菜单中点击
        private void ChangeMConnector_Table4(Object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 4);
        }
        #endregion

        /// <summary>
        /// Acts on the active design as a whole; no figure from _figs is passed.
        /// </summary>
        private void AddSubPart_Click(Object sender, EventArgs e)
        {
            EditUtil.AddSubPart(_app.ActiveDesign);
        }

        //嵌线的长度
        private void AddViewBundleSize_Click(Object sender, EventArgs e)
        {
            // Reads the live selection rather than _figs, and returns silently unless exactly one
            // figure is selected.
            var figuresMap = _app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (figuresMap.Count != 1) return;
            //key 嵌线器件uniname Value是其中的线束name的集合
            var wireMap = MFGHelper.GetSegmentWireNameMap(_app.ActiveDesign);
            // The map is keyed by segment component unique name. A missing key shows a message box
            // instead of the dialog.
            if (wireMap.ContainsKey(figuresMap[0].UniqueName))
            {
                // Opens modally, so the handler returns only after the dialog closes.
                FrmMFGSegmentWire frm = new FrmMFGSegmentWire(_app.ActiveDesign, wireMap[figuresMap[0].UniqueName], false);
                frm.ShowDialog();
            }
            else
            {
                //没有wire
                DevExpress.XtraEditors.XtraMessageBox.Show("No wires in bundle.");
            }
        }


        private void EditAdditionalProperties_Click(Object sender, EventArgs e)
        {
            EditUtil.EditAdditionalProperties(_app.ActiveDesign);
        }

        /// <summary>
        /// Keyed by UniqueName; two figures sharing a name would make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private void Delete_Click(Object sender, EventArgs e)
        {

            Dictionary<string, IFigure> selFigs = new Dictionary<string, IFigure>();
            foreach (IFigure fig in _figs)
                selFigs.Add(fig.UniqueName, fig);

            (_app as AboveApp).EditCmds.DeleteFromCxtMenu(selFigs);
        }

        /// <summary>
        /// Passes no figures, so what gets copied is decided inside EditCmds.
        /// </summary>
        private void Copy_Click(Object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Copy();
        }

        /// <summary>
        /// Like HideSymbol_Click, this passes no figures and leaves the target to DrawingCmds.
        /// </summary>
        private void ShowSymbol_Click(Object sender, EventArgs e)
        {
            (_app as AboveApp).DrawingCmds.ShowSymbol();
        }

        private void HideSymbol_Click(Object sender, EventArgs e)
        {
            (_app as AboveApp).DrawingCmds.HideSymbol();
        }

        /// <summary>
        /// Delegates to EditCmds.ExecuteSelectTerminal with no arguments.
        /// </summary>
        private void SelectTerminal_Click(Object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.ExecuteSelectTerminal();
        }

        /// <summary>
        /// Passes no figure; which connector is swapped is decided inside EditCmds.
        /// </summary>
        private void SwapConnector_Click(Object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.SwapConnector();
        }

        /// <summary>
        /// Re-checks for a single Connector and a resolvable EntityPack, and returns silently if
        /// either check fails.
        /// </summary>
        private void ViewConnectorWireList_Click(Object sender, EventArgs e)
        {
            if (_figs.Count == 1 && _type == (int)EntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;
                EntityPack entityPack = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (entityPack == null)
                    return;

                // Wire names are looked up by the connector's entity name, then shown in a list
                // titled by that same name.
                var relatedWireNames = MFGHelper.GetWireNamesByConnName(_app.ActiveDesign, entityPack.Name);

                MFGHelper.ViewWireList(_app.ActiveDesign, relatedWireNames, entityPack.Name);
            }
        }

        /// <summary>
        /// Passes the entity's OptionExpression along with its name to the path view.
        /// </summary>
        private void ViewConnectorPath_Click(Object sender, EventArgs e)
        {
            if (_figs.Count == 1 && _type == (int)EntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;
                EntityPack entityPack = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (entityPack != null)
                    MFGHelper.ViewConnectorPath(_app.ActiveDesign, entityPack.Name, entityPack.OptionExpression);
            }
        }

        /// <summary>
        /// Same lookup as ViewConnectorPath_Click, but opens the view of all linked connector
        /// paths.
        /// </summary>
        private void ViewLinkedConnectorPath_Click(Object sender, EventArgs e)
        {
            if (_figs.Count == 1 && _type == (int)EntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;
                EntityPack entityPack = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (entityPack != null)
                    MFGHelper.ViewAllConnectorPath(_app.ActiveDesign, entityPack.Name, entityPack.OptionExpression);
            }
        }

        /// <summary>
        /// The wire name comes from the clicked item's Tag, set when the wire submenu was built; a
        /// missing or empty Tag does nothing.
        /// </summary>
        private void ViewWirePath_Click(Object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item == null) return;
            if (item.Tag == null) return;
            if (string.IsNullOrEmpty(item.Tag.ToString())) return;
            MFGHelper.ViewWirePath(_app.ActiveDesign, item.Tag.ToString());
        }

        /// <summary>
        /// Same Tag checks as ViewWirePath_Click, then opens the topology view for the wire,
        /// passing true.
        /// </summary>
        private void ViewLinkedWirePath_Click(Object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item == null) return;
            if (item.Tag == null) return;
            if (string.IsNullOrEmpty(item.Tag.ToString())) return;
            //MFG 拓扑图想要与CIM 保持一致，以节点为单位来展开
            TopologyHelper.ViewAllWirePath_Topology(_app.ActiveDesign, item.Tag.ToString(), true);
        }

        /// <summary>
        /// Plain cast then direct call; the shared conversion runs inside SharedDrawingCmds.
        /// </summary>
        private void ConvertShared_Click(Object sender, EventArgs e)
        {
            var app = _app as AboveApp;

            app.SharedDrawingCmds.ExcuteShared();
        }

        /// <summary>
        /// Reverses a shared conversion through the same command object.
        /// </summary>
        private void RevertShared_Click(Object sender, EventArgs e)
        {
            var app = _app as AboveApp;

            app.SharedDrawingCmds.ExcuteUnShared();
        }

        /// <summary>
        /// Opens the property panel through ContextMenuHelper for the app as a whole, not for a
        /// specific figure.
        /// </summary>
        private void Property_Click(Object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
