/*
 * Builds and shows a DevExpress right-click menu for a selection of figures, choosing its items by
 * the active module: Logic, MFG, or a generic set for any other module. The constructor fixes the
 * app, an entity type code, the selection list and the shared flag. Do then calls CreateCxtMenu,
 * which reads the active design's entities, schematic cells and connector tags to decide which
 * items appear and which are enabled. Each item's click handler later works on the same stored
 * selection, mostly on its first figure, or on the wire name stored in the clicked item's Tag. The
 * handlers pass the work to the app's command objects, MFGHelper, TopologyHelper or EditUtil.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitDesignDocument; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.ListenerList; (no file declares this namespace)
// using CircuitDesignPackage.MacApp; (no file declares this namespace)
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Util;
// using CircuitDesignPresentor.Util.Presentor; (no file declares this namespace)
using CommPackage;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using ZenbeNex;
using Localization;
using LocalizationPackage;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static CircuitDesignPresentor.Helper.MFG.MFGHelper;
using static CircuitDesignPresentor.Util.GUIUtil;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// Holds one right-click request: the menu is built from the state captured at construction,
    /// and the click handlers read that same state after the menu is shown.
    /// </summary>
    class ObjCxtMenuController : ICxtMenuController
    {
        /// <summary>
        /// Several calls cast this to AboveApp, so any IApp passed in must be an AboveApp or those
        /// casts throw InvalidCastException.
        /// </summary>
        private readonly IApp _app;
        private readonly bool _enableShared;
        /// <summary>
        /// Compared against both MFGEntityType and EntityType values and against the literal 3000,
        /// depending on the module branch, so the same integer is read through more than one enum.
        /// </summary>
        private int _type;
        /// <summary>
        /// The selection the menu acts on; handlers index element 0, so the single-figure items
        /// assume at least one entry.
        /// </summary>
        private List<IFigure> _figs;
        /// <summary>
        /// type is an entity type code that is compared with the EntityType values. figs is
        /// the selection the menu acts on, and enableShared turns on Convert Shared and turns off
        /// Revert Shared.
        /// </summary>
        public ObjCxtMenuController(IApp app, int type, bool enableShared,List<IFigure> figs)
        {
            _app = app;
            _type = type;
            _enableShared = enableShared;
            _figs = figs;
        }
        public void Do(Point location, Control ownerControl)
        {
            // CreateCxtMenu returns at the end of every branch, so the null check only guards the
            // empty-result case.
            var menu = CreateCxtMenu();
            if (menu == null)
                return;

            // Shows the menu at the given point over the owner control; the two null arguments are
            // passed through as they stand.
            MenuManagerHelper.ShowMenu(menu, null, null, ownerControl, location);
        }
        /// <summary>
        /// 创建菜单
        /// </summary>
        /// <returns></returns>
        public DXPopupMenu CreateCxtMenu()
        {
            var menus = new DXPopupMenu();
            // Hard cast: an IApp that is not an AboveApp throws here, before any item is built.
            var guis = ((AboveApp)_app).Guis;
            // Every image lookup below indexes this list by a ContextMenuImageIndex value cast to
            // int, so the list must hold at least that many images.
            var images = guis.ContextMenuImgList.Images;
            Localization.MenuLocalizer menuLoc = _app.Localizer;
            // Computed from the active design's ReadOnly flag but not read further in this method;
            // read-only handling is done by UnableCxtMenusWhenReadOnly.
            bool enableEdit = _app.ActiveDesign != null && !_app.ActiveDesign.ReadOnly;
            LocMenu locMenu = null;

            // The active module is matched by its enum name as a string. Any module other than the
            // Logic module and MFG falls through to the generic menu at the
            // end.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                //Hide/Show Symbol
                locMenu = menuLoc.GetMenu(MenuStrings.Delete);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Delete_Click, images[(int)ContextMenuImageIndex.Delete]) { BeginGroup = true, Shortcut = Shortcut.Del });

                locMenu = menuLoc.GetMenu(MenuStrings.Copy);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Copy_Click, images[(int)ContextMenuImageIndex.Copy]) { Shortcut = Shortcut.CtrlC });

                // GetSymbolViewMenu returns either the HideSymbol or the ShowSymbol menu, and the
                // two Id checks below add exactly one matching item.
                locMenu = GetSymbolViewMenu();
                if (locMenu != null)
                {
                    if (locMenu.Id.Equals(MenuStrings.HideSymbol.ToString()))
                    {
                        menus.Items.Add(new DXMenuItem(locMenu.Caption, HideSymbol_Click, images[(int)ContextMenuImageIndex.HideSymbol]) { BeginGroup = true });
                    }
                    if (locMenu.Id.Equals(MenuStrings.ShowSymbol.ToString()))
                    {
                        menus.Items.Add(new DXMenuItem(locMenu.Caption, ShowSymbol_Click, images[(int)ContextMenuImageIndex.ViewSymbol]) { BeginGroup = true });
                    }
                }

                locMenu = menuLoc.GetMenu(MenuStrings.ConvertShared);
                // Enabled straight from the constructor flag, so the caller decides whether
                // Convert Shared is available.
                menus.Items.Add(new DXMenuItem(locMenu.Caption, ConvertShared_Click, images[(int)ContextMenuImageIndex.Shared]) { Enabled = _enableShared, BeginGroup = true });

                // Asks whether the current selection can be reverted in the active design; the
                // result gates the Revert Shared item below.
                var resultCanRevert = BoolQueries.CanRevert(_app.ActiveDesign, _figs);
                {
                    locMenu = menuLoc.GetMenu(MenuStrings.RevertShared);
                    // Enabled only when both hold: sharing is not enabled for this menu and
                    // CanRevert returned true. For example enableShared=false and CanRevert=true
                    // gives an enabled item, while enableShared=true always disables it.
                    menus.Items.Add(new DXMenuItem(locMenu.Caption, RevertShared_Click, images[(int)ContextMenuImageIndex.UnShared]) { Enabled = (!_enableShared) & resultCanRevert, BeginGroup = true });
                }

                //If read only mode disable menus, otherwise must follow ident menu rule
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, menus, null);

                // Property is added after the read-only pass above, so it was not in the menu when
                // that pass ran.
                locMenu = menuLoc.GetMenu(MenuStrings.Property);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Property_Click, images[(int)ContextMenuImageIndex.Edit]) { BeginGroup = true });

                return menus;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                // Single selection gates the connector-specific items, the bundle-size item and
                // Add Sub Part below.
                var isSingle = _figs.Count == 1 ? true : false;

                locMenu = menuLoc.GetMenu(MenuStrings.Delete);
                // In the MFG branch Delete carries no BeginGroup, unlike the Logic and generic
                // branches.
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Delete_Click, images[(int)ContextMenuImageIndex.Delete]) { Shortcut = Shortcut.Del });

                //只针对原始绘图进行Copy，基准Copy会Break基准内容关系
                if (AppHelper.IsPrimitiveFigures(_figs))
                {
                    locMenu = menuLoc.GetMenu(MenuStrings.Copy);
                    menus.Items.Add(new DXMenuItem(locMenu.Caption, Copy_Click, images[(int)ContextMenuImageIndex.Copy]) { Shortcut = Shortcut.CtrlC });
                }

                //Hide/Show MFG Connector Symbol
                if (_type == (int)MFGEntityType.Connector)
                {
                    // The symbol toggle is built only for exactly one connector; multi-selections
                    // get neither Hide nor Show.
                    if (isSingle)
                    {
                        // Unlike GetSymbolViewMenu, the MFG variant needs only a schematic cell,
                        // with no connectivity, entity or library id checks.
                        locMenu = GetMFGSymbolViewMenu();
                        if (locMenu != null)
                        {
                            if (locMenu.Id.Equals(MenuStrings.HideSymbol.ToString()))
                            {
                                menus.Items.Add(new DXMenuItem(locMenu.Caption, HideMfgConnSymbol_Click, images[(int)ContextMenuImageIndex.HideSymbol]) { BeginGroup = true });
                            }
                            if (locMenu.Id.Equals(MenuStrings.ShowSymbol.ToString()))
                            {
                                menus.Items.Add(new DXMenuItem(locMenu.Caption, ShowMfgConnSymbol_Click, images[(int)ContextMenuImageIndex.ViewSymbol]) { BeginGroup = true });
                            }
                        }
                    }
                }

                if (isSingle && _type == (int)MFGEntityType.Connector)
                {
                    EntityPack ent = null;
                    // Guarded lookup: ent stays null when the figure's UniqueName is not in
                    // EntityMgr or the entity is not an EntityPack, and the wire-path block below
                    // then uses an empty list.
                    if (_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                        ent = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;

                    #region Change Connector Type
                    locMenu = menuLoc.GetMenu(MenuStrings.ChangeConnectorType);
                    // The figure Tag carries the connector's display kind; a null Tag is treated
                    // as "Text". Text, Symbol and Joint are matched by substring below, Table1 to
                    // Table4 by exact string.
                    var currConnectorType = _figs[0].Tag == null ? "Text" : _figs[0].Tag.ToString();

                    var changeTypeMenu = new DXSubMenuItem(locMenu.Caption);

                    #region Change Connector Type:Text
                    // Disabled when the current kind already contains "Text"; for example a Tag of
                    // "Table2" leaves this enabled.
                    changeTypeMenu.Items.Add(new DXMenuItem("Text", ChangeMConnector_Text)
                    {
                        Enabled = !currConnectorType.Contains("Text"),
                        BeginGroup = true
                    });
                    #endregion

                    #region Change Connector Type:Symbol
                    // Disabled when the current kind contains "Symbol", so choosing the kind it
                    // already has is not offered.
                    changeTypeMenu.Items.Add(new DXMenuItem("Symbol", ChangeMConnector_Symbol)
                    {
                        Enabled = !currConnectorType.Contains("Symbol"),
                    });
                    #endregion

                    #region Change Connector Type:Table
                    {
                        // Nested "Table" submenu with four choices; each is disabled only on an
                        // exact match, so Tag "Table3" disables Table3 and leaves Table1, Table2
                        // and Table4 enabled.
                        DXSubMenuItem changeTypeMenu1 = new DXSubMenuItem("Table");
                        locMenu = menuLoc.GetMenu(MenuStrings.SelectTable1);
                        changeTypeMenu1.Items.Add(new DXMenuItem(locMenu.Caption, ChangeMConnector_Table1)
                        {
                            Enabled = !currConnectorType.Equals("Table1"),
                        });
                        locMenu = menuLoc.GetMenu(MenuStrings.SelectTable2);
                        changeTypeMenu1.Items.Add(new DXMenuItem(locMenu.Caption, ChangeMConnector_Table2)
                        {
                            Enabled = !currConnectorType.Equals("Table2"),
                        });
                        locMenu = menuLoc.GetMenu(MenuStrings.SelectTable3);
                        changeTypeMenu1.Items.Add(new DXMenuItem(locMenu.Caption, ChangeMConnector_Table3)
                        {
                            Enabled = !currConnectorType.Equals("Table3"),
                        });
                        locMenu = menuLoc.GetMenu(MenuStrings.SelectTable4);
                        changeTypeMenu1.Items.Add(new DXMenuItem(locMenu.Caption, ChangeMConnector_Table4)
                        {
                            Enabled = !currConnectorType.Equals("Table4"),
                        });
                        // The Table submenu is attached under Change Connector Type, which itself
                        // is added to the menu only if the condition below holds.
                        changeTypeMenu.Items.Add(changeTypeMenu1);
                    }
                    #endregion
                    // Connectors whose kind contains "Joint" get no Change Connector Type submenu
                    // at all, though it was fully built above.
                    if (!currConnectorType.Contains("Joint"))
                        menus.Items.Add(changeTypeMenu);
                    #endregion

                    #region Swap Connctor
                    locMenu = menuLoc.GetMenu(MenuStrings.MConnSwap);
                    // Swap is likewise withheld for Joint connectors.
                    if (!currConnectorType.Contains("Joint"))
                        menus.Items.Add(new DXMenuItem(locMenu.Caption, SwapConnector_Click));
                    #endregion

                    #region View Connector Wire List
                    locMenu = menuLoc.GetMenu(MenuStrings.MConnViewWireList);
                    // Wire List is always enabled here; ViewConnectorWireList_Click repeats the
                    // single-connector and entity checks itself.
                    menus.Items.Add(new DXMenuItem(locMenu.Caption, ViewConnectorWireList_Click) { Enabled = true, BeginGroup = true });
                    #endregion

                    #region View Connector Path
                    locMenu = menuLoc.GetMenu(MenuStrings.ConnectorPath);
                    // The submenu reuses the ConnectorPath caption for its first child, so the
                    // parent and that child show the same text.
                    DXSubMenuItem ConnectorPathMenu = new DXSubMenuItem(locMenu.Caption);
                    ConnectorPathMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewConnectorPath_Click)); //Connector
                    locMenu = menuLoc.GetMenu(MenuStrings.LinkedConnectorPath);
                    ConnectorPathMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewLinkedConnectorPath_Click)); //All Connector
                    {
                        menus.Items.Add(ConnectorPathMenu);
                    }
                    #endregion

                    #region View Wire Path
                    {
                        // Rows come from the logic report for the connector's entity name; with no
                        // entity the list is empty and the Wire Path submenu is added with no
                        // children.
                        List<ConnectorDetailGrid> clList = ent == null ? new List<ConnectorDetailGrid>() : MFGHelper.LogicReportToConnectorDetailGrid(_app.ActiveDesign, ent.Name);
                        //01JUL2021 For Joint dummy support
                        if (ent != null && clList.Count == 0 && currConnectorType.Contains("Joint"))
                        {
                            clList = MFGHelper.GetWireByJointDummy(_app.ActiveDesign, ent);
                        }


                        locMenu = menuLoc.GetMenu(MenuStrings.WirePath);
                        var WirePathMenu = new DXSubMenuItem(locMenu.Caption);
                        // One child submenu per row, named and tagged with the wire name; the
                        // click handlers read that Tag to know which wire to show.
                        foreach (var item in clList)
                        {
                            // A row with an empty Len gets the Delete image and a disabled Wire
                            // Path item, leaving only Linked Wire Path usable; a row with any Len
                            // value gets the Machine image and both items enabled.
                            if (string.IsNullOrEmpty(item.Len))
                            {
                                var connIdMenu = new DXSubMenuItem(item.Wire) { Tag = item.Wire, Image = images[(int)ContextMenuImageIndex.Delete], Enabled = true };
                                WirePathMenu.Items.Add(connIdMenu);
                                locMenu = menuLoc.GetMenu(MenuStrings.WirePath);
                                connIdMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewWirePath_Click) { Tag = item.Wire, Enabled = false });
                                locMenu = menuLoc.GetMenu(MenuStrings.LinkedWirePath);
                                connIdMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewLinkedWirePath_Click) { Tag = item.Wire, Enabled = true });
                            }
                            else
                            {
                                var connIdMenu = new DXSubMenuItem(item.Wire) { Tag = item.Wire, Image = images[(int)ContextMenuImageIndex.Machine], Enabled = true };
                                WirePathMenu.Items.Add(connIdMenu);
                                locMenu = menuLoc.GetMenu(MenuStrings.WirePath);
                                connIdMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewWirePath_Click) { Tag = item.Wire, Enabled = true });
                                locMenu = menuLoc.GetMenu(MenuStrings.LinkedWirePath);
                                connIdMenu.Items.Add(new DXMenuItem(locMenu.Caption, ViewLinkedWirePath_Click) { Tag = item.Wire, Enabled = true });
                            }
                        }
                        {
                            // Added even when clList is empty, giving an empty Wire Path submenu.
                            menus.Items.Add(WirePathMenu);
                        }
                    }
                    #endregion
                }

                // Here _type is compared against EntityType, not MFGEntityType, so the bundle-size
                // item appears only for one selected segment component.
                if (isSingle && _type == (int)EntityType.SegmentComponent)
                {
                    locMenu = menuLoc.GetMenu(MenuStrings.ViewBundleSize);
                    menus.Items.Add(new DXMenuItem(locMenu.Caption, AddViewBundleSize_Click) { BeginGroup = true });
                }

                //If read only mode disable menus, otherwise must follow ident menu rule
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, menus, null);

                locMenu = menuLoc.GetMenu(MenuStrings.AddSubPart);
                // Enabled only for a single figure whose type code, cast to EntityType, is in
                // CanAttachSubPart's set; for example one selected Splice enables it, two do not.
                menus.Items.Add(new DXMenuItem(locMenu.Caption, AddSubPart_Click) { Enabled = (isSingle && CanAttachSubPart((EntityType)_type)), BeginGroup = true });

                return menus;
            }
            else
            {
                locMenu = menuLoc.GetMenu(MenuStrings.Delete);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Delete_Click, images[(int)ContextMenuImageIndex.Delete]) { BeginGroup = true, Shortcut = Shortcut.Del });

                locMenu = menuLoc.GetMenu(MenuStrings.Copy);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Copy_Click, images[(int)ContextMenuImageIndex.Copy]) { Shortcut = Shortcut.CtrlC });

                //Hide/Show Symbol
                if (_type == 3000)
                {
                    locMenu = GetSymbolViewMenu();
                    if (locMenu != null)
                    {
                        if (locMenu.Id.Equals(MenuStrings.HideSymbol.ToString()))
                        {
                            menus.Items.Add(new DXMenuItem(locMenu.Caption, HideSymbol_Click, images[(int)ContextMenuImageIndex.HideSymbol]) { BeginGroup = true });
                        }
                        if (locMenu.Id.Equals(MenuStrings.ShowSymbol.ToString()))
                        {
                            menus.Items.Add(new DXMenuItem(locMenu.Caption, ShowSymbol_Click, images[(int)ContextMenuImageIndex.ViewSymbol]) { BeginGroup = true });
                        }
                    }
                }

                //If read only mode disable menus, otherwise must follow ident menu rule
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, menus, null);

                locMenu = menuLoc.GetMenu(MenuStrings.Property);
                menus.Items.Add(new DXMenuItem(locMenu.Caption, Property_Click, images[(int)ContextMenuImageIndex.Edit]) { BeginGroup = true });

                return menus;
            }
        }


        #region Common
        /// <summary>
        /// if has context menu option
        /// </summary>
        /// <param name="et"></param>
        /// <returns></returns>
        private bool CanAttachSubPart(EntityType et)
        {
            // Membership test over the entity types that allow a sub-part, the set the 073 copy of
            // this controller lists.
            if (et == EntityType.Connector || et == EntityType.IostSymbol || et == EntityType.PlugSymbol
                || et == EntityType.Cable
                || et == EntityType.Cluster
                || et == EntityType.PathBundle
                || et == EntityType.WireArrangementComponent
                || et == EntityType.PartComponent
                || et == EntityType.NodeBundle
                || et == EntityType.ClusterComponent
                || et == EntityType.MConnFigure
                || et == EntityType.Mconn
                || et == EntityType.Splice
                || et == EntityType.Clamp
            )
                return true;

            // Every type not listed, such as SegmentComponent, returns false and leaves Add Sub
            // Part disabled.
            return false;
        }

        /// <summary>
        /// Returns HideSymbol when any qualifying figure currently shows its ObjSymbol, otherwise
        /// ShowSymbol; an empty selection, or one where no figure qualifies, yields ShowSymbol.
        /// </summary>
        private LocMenu GetSymbolViewMenu()
        {
            LocMenu locMenu = null;
            var satus = false;
            var menuLoc = _app.Localizer;
            foreach (var fig in _figs)
            {
                // A figure qualifies only if each lookup in this chain succeeds: schematic cell,
                // connectivity, entity, then a non-empty library id. The first failed step skips
                // the figure.
                var cell = FindQueries.Schm(_app.ActiveDesign, fig.UniqueName);
                if (cell == null)
                {
                    continue;
                }

                var conn = FindQueries.Cvty(_app.ActiveDesign, cell);
                if (conn == null)
                {
                    continue;
                }

                var entity = FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, conn);
                if (entity == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(entity.LibraryId))
                {
                    continue;
                }

                // Visibility is read only when the cell follows an ObjSymbol schematic and has a
                // visible-attribute entry for it; a value of 1 counts as shown, anything else as
                // hidden.
                if (cell.FollowSchms.ContainsKey("ObjSymbol"))
                {
                    if (cell.VisibleAttributes.ContainsKey("ObjSymbol"))
                        satus = cell.VisibleAttributes["ObjSymbol"] == 1;
                }

                // Stops at the first shown symbol, so satus is never reset by later figures. For
                // example, with three figures where the second shows its symbol, the loop ends
                // there and HideSymbol is returned.
                if (satus)
                {
                    break;
                }
            }

            if (satus)
                locMenu = menuLoc.GetMenu(MenuStrings.HideSymbol);
            else
                locMenu = menuLoc.GetMenu(MenuStrings.ShowSymbol);

            return locMenu;
        }

        /// <summary>
        /// Same Hide/Show decision as GetSymbolViewMenu, but a figure needs only a schematic cell
        /// to be checked.
        /// </summary>
        private LocMenu GetMFGSymbolViewMenu()
        {
            LocMenu locMenu = null;
            var satus = false;
            var menuLoc = _app.Localizer;
            foreach (var fig in _figs)
            {
                var cell = FindQueries.Schm(_app.ActiveDesign, fig.UniqueName);
                if (cell == null)
                {
                    continue;
                }

                if (cell.FollowSchms.ContainsKey("ObjSymbol"))
                {
                    if (cell.VisibleAttributes.ContainsKey("ObjSymbol"))
                        satus = cell.VisibleAttributes["ObjSymbol"] == 1;
                }

                if (satus)
                {
                    break;
                }
            }

            if (satus)
                locMenu = menuLoc.GetMenu(MenuStrings.HideSymbol);
            else
                locMenu = menuLoc.GetMenu(MenuStrings.ShowSymbol);

            return locMenu;
        }
        #endregion

        #region Attach protocol with RibbonEvent

        /// <summary>
        /// ChangeConnectorType Text
        /// </summary>
        private void ChangeMConnector_Text(object sender, EventArgs e)
        {
            // Text and Symbol pass 0 as the last argument; the table handlers below pass 1 to 4
            // with the kind "Table". All of them act on the first selected figure.
            MFGHelper.ChangeConnectorFigureType(_app, "Text", _figs[0].UniqueName, 0);
        }

        /// <summary>
        /// ChangeConnectorType Symbol
        /// </summary>
        private void ChangeMConnector_Symbol(object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Symbol", _figs[0].UniqueName, 0);
        }

        /// <summary>
        /// ChangeConnectorType From Default Table to Table1
        /// </summary>
        private void ChangeMConnector_Table1(object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 1);
        }

        /// <summary>
        /// ChangeConnectorType From Default Table to Table2
        /// </summary>
        private void ChangeMConnector_Table2(object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 2);
        }

        /// <summary>
        /// ChangeConnectorType From Default Table to Table3
        /// </summary>
        private void ChangeMConnector_Table3(object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 3);
        }

        /// <summary>
        /// ChangeConnectorType From Default Table to Table4
        /// </summary>
        private void ChangeMConnector_Table4(object sender, EventArgs e)
        {
            MFGHelper.ChangeConnectorFigureType(_app, "Table", _figs[0].UniqueName, 4);
        }

        /// <summary>
        /// Add SubPart
        /// </summary>
        private void AddSubPart_Click(object sender, EventArgs e)
        {
            // Works on the active design as a whole; the menu item enabling it already required
            // one figure of a type that accepts a sub-part.
            EditUtil.AddSubPart(_app.ActiveDesign);
        }

        /// <summary>
        /// Add/View Bundle Size
        /// </summary>
        private void AddViewBundleSize_Click(object sender, EventArgs e)
        {
            // Reads the live selection service rather than the stored _figs, and does nothing
            // unless exactly one figure is selected there.
            var appFigs = _app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (appFigs.Count != 1)
                return;

            // The map is keyed by the segment figure's UniqueName; a segment missing from it gets
            // the "No wires in bundle." message instead of the dialog.
            var brdWireMap = MFGHelper.GetSegmentWireNameMap(_app.ActiveDesign);
            if (brdWireMap.ContainsKey(appFigs[0].UniqueName))
            {
                // Shown modally, so the handler returns only after the dialog closes.
                var wireFrm = new FrmMFGSegmentWire(_app.ActiveDesign, brdWireMap[appFigs[0].UniqueName], false);
                wireFrm.ShowDialog();
            }
            else
            {
                XtraMessageBox.Show("No wires in bundle.");
            }
        }
        #endregion


        #region Attach protocol with RibbonEvent

        /// <summary>
        /// Delete from Context Menu
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            // Keyed by UniqueName for DeleteFromCxtMenu; Dictionary.Add throws ArgumentException
            // if two selected figures share a UniqueName.
            var figDict = new Dictionary<string, IFigure>();
            foreach (var fig in _figs)
                figDict.Add(fig.UniqueName, fig);
            ((AboveApp)_app).EditCmds.DeleteFromCxtMenu(figDict);
        }

        /// <summary>
        /// Copy from Context Menu
        /// </summary>
        private void Copy_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Copy();
        }

        /// <summary>
        /// Show MfgConn Symbol From Context Menu
        /// </summary>
        private void ShowMfgConnSymbol_Click(object sender, EventArgs e)
        {
            // Takes only the app; the Show item that calls this was built only for a single
            // connector.
            MFGHelper.AddMfgConnSymbolDrawings(_app);
        }

        /// <summary>
        /// Hide MfgConn Symbol From Context Menu
        /// </summary>
        private void HideMfgConnSymbol_Click(object sender, EventArgs e)
        {
            MFGHelper.DeleteMfgConnSymbolDrawings(_app);
        }

        /// <summary>
        /// Show Symbol From Context Menu
        /// </summary>
        private void ShowSymbol_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).DrawingCmds.ShowSymbol();
        }

        /// <summary>
        /// Hide Symbol From Context Menu
        /// </summary>
        private void HideSymbol_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).DrawingCmds.HideSymbol();
        }

        /// <summary>
        /// Swap Connector From Context Menu
        /// </summary>
        private void SwapConnector_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.SwapConnector();
        }

        private void AddHarnessCode_Click(object sender, EventArgs e)
        {
            var sels = _app.ActiveDesign.Presentor.SelectionService.SelectionFigures;

            var csEnt = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
            var csCell = _app.ActiveDesign.CDocument.SchematicConnMgr.Entities[_figs[0].UniqueName];
        }

        #endregion



        #region MFG
        /// <summary>
        /// View Connector Wire List
        /// </summary>
        private void ViewConnectorWireList_Click(object sender, EventArgs e)
        {
            // Re-checks the single-connector condition and the entity lookup at click time,
            // returning quietly when either fails.
            if (_figs.Count == 1 && _type == (int)MFGEntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;

                var ent = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (ent == null)
                    return;

                List<string> wireNmList = new List<string>();

                //01JUL2021 For Joint dummy support
                if (_figs[0].Tag?.ToString() == "Joint")
                    wireNmList = MFGHelper.GetWireNamesByJointDummy(_app.ActiveDesign, ent);
                else
                    wireNmList = MFGHelper.GetWireNamesByConnName(_app.ActiveDesign, ent.Name);

                // The wire names and the connector's entity name are passed together to the list
                // view.
                MFGHelper.ViewWireList(_app.ActiveDesign, wireNmList, ent.Name);
            }
        }

        /// <summary>
        /// View Connector Path2
        /// </summary>
        private void ViewConnectorPath_Click(object sender, EventArgs e)
        {
            if (_figs.Count == 1 && _type == (int)MFGEntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;
                var ent = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (ent != null)
                {
                    string csName = string.Empty;
                    // A null Tag is passed as an empty string. When the center-strip check passes,
                    // the entity-pack overload is used with an empty final argument; otherwise the
                    // path is looked up by entity name. Both pass the entity's OptionExpression.
                    if (MFGHelper.CheckCenterStripAndReturnCsName(_app.ActiveDesign, _figs[0].Tag?.ToString() ?? string.Empty, ent, out csName))
                        MFGHelper.ViewConnectorPathByEntityPack(_app.ActiveDesign, ent, ent.OptionExpression, "");
                    else
                        MFGHelper.ViewConnectorPath(_app.ActiveDesign, ent.Name, ent.OptionExpression);
                }
            }
        }

        /// <summary>
        /// View All Linked Connectors
        /// </summary>
        private void ViewLinkedConnectorPath_Click(object sender, EventArgs e)
        {
            if (_figs.Count == 1 && _type == (int)MFGEntityType.Connector)
            {
                if (!_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(_figs[0].UniqueName))
                    return;
                var ent = _app.ActiveDesign.CDocument.EntityMgr.Entities[_figs[0].UniqueName] as EntityPack;
                if (ent != null)
                {
                    string csName = string.Empty;
                    // Same center-strip split as the single path view, choosing between the entity
                    // and entity-name overloads of ViewAllConnectorPath.
                    if (MFGHelper.CheckCenterStripAndReturnCsName(_app.ActiveDesign, _figs[0].Tag?.ToString() ?? string.Empty, ent, out csName))
                        MFGHelper.ViewAllConnectorPath(_app.ActiveDesign, ent, ent.OptionExpression);
                    else
                        MFGHelper.ViewAllConnectorPath(_app.ActiveDesign, ent.Name, ent.OptionExpression);
                }
            }
        }

        /// <summary>
        /// View Path by changed wire in graphic
        /// </summary>
        private void ViewWirePath_Click(object sender, EventArgs e)
        {
            // The wire name comes from the clicked item's Tag, set when the Wire Path submenu was
            // built; a non-DXMenuItem sender, a null Tag or an empty name ends the handler.
            DXMenuItem menu = sender as DXMenuItem;
            if (menu == null) return;
            if (menu.Tag == null) return;
            if (string.IsNullOrEmpty(menu.Tag.ToString())) return;

            MFGHelper.ViewWirePath(_app.ActiveDesign, menu.Tag.ToString());

        }

        /// <summary>
        /// View LinkedWirePath_Click
        /// </summary>
        private void ViewLinkedWirePath_Click(object sender, EventArgs e)
        {
            DXMenuItem menu = sender as DXMenuItem;
            if (menu == null) return;
            if (menu.Tag == null) return;
            if (string.IsNullOrEmpty(menu.Tag.ToString())) return;

            // Passes true as the last argument to the topology view for the wire named in the Tag.
            TopologyHelper.ViewAllWirePath_Topology(_app.ActiveDesign, menu.Tag.ToString(), true);
        }
        #endregion
        #region Attach protocol with RibbonEvent

        /// <summary>
        /// Convert to shared from Context Menu
        /// </summary>
        private void ConvertShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteShared();
        }

        /// <summary>
        /// Revert shared from Context Menu
        /// </summary>
        private void RevertShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteUnShared();
        }

        /// <summary>
        /// Property from Context Menu
        /// </summary>
        private void Property_Click(object sender, EventArgs e)
        {
            // Opens the property panel through ContextMenuHelper with the app only; the selection
            // is not passed.
            ProjectSystem.Util.ContextMenuHelper.PropertyPanelControl(_app);
        }

        #endregion
    }
}
