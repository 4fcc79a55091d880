/*
 * Finishes the designer-style setup of the PackageEditor user control, mostly from localized
 * values in its resource file. It links backstage tabs, nav bar groups and dock panels to their
 * client containers, and it sets up the output tab control and the document manager. It also fills
 * the image lists and collections with keyed images. It then adds the top-level controls and
 * closes initialization with EndInit, ResumeLayout and PerformLayout. These closing calls come
 * last, so the resources and properties set above are all in place before the components finish
 * initializing and lay out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;

using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraNavBar;
using DevExpress.LookAndFeel;
// using DevExpress.RichEdit; (no file declares this namespace)
// using Commands; (no file declares this namespace)
// using Commands.Gui; (no file declares this namespace)
// using Commands.Gui.Command; (no file declares this namespace)
using NetDataAccess;
// using logical; (no file declares this namespace)
// using harness; (no file declares this namespace)
// using schematic; (no file declares this namespace)
// using graphic; (no file declares this namespace)
// using DSCMPackage; (no file declares this namespace)
// using DSNavigatePackage; (no file declares this namespace)
// using View = harness.View; (no file declares this type; the alias is not used)
// using Layer = graphic.Layer; (no file declares this type; the alias is not used)
// using Pin = harness.Pin; (no file declares this type; the alias is not used)
// using Wire = harness.Wire; (no file declares this type; the alias is not used)
// using scriptManager; (no file declares this namespace)
// using Commands.CadDataTypes; (no file declares this namespace)
using DevExpress.XtraPrinting;
using DevExpress.Utils.VisualEffects;
// using DSNavigatePackage.Gui.Command; (no file declares this namespace)
using NetDataPkg;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Gui.DrawCircuitB.Command; (no file declares this namespace)
// using Gui.Project; (no file declares this namespace)
// using Lemonade.NetDatabase; (no file declares this namespace)
// using Lemonade.Gui.Dialog; (no file declares this namespace)
// using Gui.DrawCircuitB; (no file declares this namespace)
// using Lemonade.FormGenerator; (no file declares this namespace)
using System.Reflection.Emit;
using Localization;
using System.Security.Principal;
using System.Windows;
using DevExpress.Data.ExpressionEditor;
// using Anycmd; (no file declares this namespace)
// using Gui.Project.MatrixOption; (no file declares this namespace)
using Gui.Editor;
// using Gui.CircuitList; (no file declares this namespace)
// using Lemonade.Gui.Diff; (no file declares this namespace)
using DevExpress.Printing.Core.PdfExport.Metafile;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.FormGenerator.General; (no file declares this namespace)
using DevExpress.Data.Mask;
using DevExpress.XtraBars.Docking.Helpers;
// using Lemonade.FormGenerator.Extend; (no file declares this namespace)
// using CSUserInfoHelper; (no file declares this namespace)
// using Gui.CadenceDDLConvert; (no file declares this namespace)
// using Gui.Dialog; (no file declares this namespace)
// using Gui.Custom; (no file declares this namespace)
// using Gui.DrawCircuitB.PreSelectHandler; (no file declares this namespace)
// using Gui.DrawCircuitB.GeneralHandler.DrawRectangle; (no file declares this namespace)
// using Gui.DrawCircuitB.GeneralHandler.DrawRectangle.DrawRectangleHandler; (no file declares this namespace)
// using Gui.DrawCircuitB.GeneralHandler; (no file declares this namespace)
// using Gui.DrawCircuitB.GeneralHandler.DrawRectangle.DrawRectangleCommand; (no file declares this namespace)

namespace Gui.Editor
{
    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
    {
        #region InitializeComponentPart9
        /// <summary>
        /// ApplyResources reads the localized text, size and location for each named key, so a
        /// renamed control needs its resource key renamed too. The dock panels start hidden, while
        /// their saved dock style and index remain set. The order of the Controls.Add calls decides
        /// which docked control claims edge space first. EndInit closes each component's
        /// initialization batch. ResumeLayout(false) followed by a single PerformLayout lays the
        /// control out once, after every child is attached.
        /// </summary>
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor)));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.backstageViewTabItem_Import.Name = "backstageViewTabItem_Import";
            resources.ApplyResources(this.backstageViewTabItem_Export, "backstageViewTabItem_Export");
            this.backstageViewTabItem_Export.ContentControl = this.backstageViewClientControl_Export;
            this.backstageViewTabItem_Export.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Export.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Export.Name = "backstageViewTabItem_Export";
            resources.ApplyResources(this.backstageViewTabItem_Print, "backstageViewTabItem_Print");
            this.backstageViewTabItem_Print.ContentControl = this.backstageViewClientControl_Print;
            this.backstageViewTabItem_Print.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Print.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Print.Name = "backstageViewTabItem_Print";
            resources.ApplyResources(this.backstageViewTabItem_Exit, "backstageViewTabItem_Exit");
            this.backstageViewTabItem_Exit.ContentControl = this.backstageViewClientControl_Exit;
            this.backstageViewTabItem_Exit.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Exit.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Exit.Name = "backstageViewTabItem_Exit";
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            resources.ApplyResources(this.backstageViewTabItem_Setting, "backstageViewTabItem_Setting");
            this.backstageViewTabItem_Setting.ContentControl = this.backstageViewClientControl_Setting;
            this.backstageViewTabItem_Setting.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Setting.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Setting.Name = "backstageViewTabItem_Setting";
            resources.ApplyResources(this.backstageViewTabItem_Information, "backstageViewTabItem_Information");
            this.backstageViewTabItem_Information.ContentControl = this.backstageViewClientControl_Account;
            this.backstageViewTabItem_Information.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Information.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Information.Name = "backstageViewTabItem_Information";
            this.backstageViewTabItem_Information.Selected = true;
            resources.ApplyResources(this.connlist_container, "connlist_container");
            this.connlist_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.connlist_container.Appearance.Options.UseBackColor = true;
            this.connlist_container.Name = "connlist_container";
            resources.ApplyResources(this.shared_object_tree_container, "shared_object_tree_container");
            this.shared_object_tree_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.shared_object_tree_container.Appearance.Options.UseBackColor = true;
            this.shared_object_tree_container.Name = "shared_object_tree_container";
            resources.ApplyResources(this.symbol_tree_container, "symbol_tree_container");
            this.symbol_tree_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.symbol_tree_container.Appearance.Options.UseBackColor = true;
            this.symbol_tree_container.Name = "symbol_tree_container";
            resources.ApplyResources(this.option_container, "option_container");
            this.option_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.option_container.Appearance.Options.UseBackColor = true;
            this.option_container.Name = "option_container";
            resources.ApplyResources(this.harness_code_container, "harness_code_container");
            this.harness_code_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.harness_code_container.Appearance.Options.UseBackColor = true;
            this.harness_code_container.Name = "harness_code_container";
            resources.ApplyResources(this.item_container, "item_container");
            this.item_container.Appearance.Options.UseBackColor = true;
            this.item_container.Name = "item_container";
            resources.ApplyResources(this.object_tree_container, "object_tree_container");
            this.object_tree_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.object_tree_container.Appearance.Options.UseBackColor = true;
            this.object_tree_container.Name = "object_tree_container";
            resources.ApplyResources(this.wirelist_container, "wirelist_container");
            this.wirelist_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.wirelist_container.Appearance.Options.UseBackColor = true;
            this.wirelist_container.Name = "wirelist_container";
            resources.ApplyResources(this.partlist_container, "partlist_container");
            this.partlist_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.partlist_container.Appearance.Options.UseBackColor = true;
            this.partlist_container.Name = "partlist_container";
            resources.ApplyResources(this.groupListContainer, "groupListContainer");
            this.groupListContainer.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.groupListContainer.Appearance.Options.UseBackColor = true;
            this.groupListContainer.Name = "groupListContainer";
            resources.ApplyResources(this.nbg_project, "nbg_project");
            this.nbg_project.ControlContainer = this.project_tree_container;
            this.nbg_project.GroupClientHeight = 572;
            this.nbg_project.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_project.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_project.ImageOptions.SmallImage")));
            this.nbg_project.Name = "nbg_project";
            resources.ApplyResources(this.nbg_connlist, "nbg_connlist");
            this.nbg_connlist.ControlContainer = this.connlist_container;
            this.nbg_connlist.GroupClientHeight = 325;
            this.nbg_connlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_connlist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_connlist.ImageOptions.SmallImage")));
            this.nbg_connlist.Name = "nbg_connlist";
            this.nbg_connlist.Visible = false;
            resources.ApplyResources(this.nbg_wirelist, "nbg_wirelist");
            this.nbg_wirelist.ControlContainer = this.wirelist_container;
            this.nbg_wirelist.GroupClientHeight = 175;
            this.nbg_wirelist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_wirelist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_wirelist.ImageOptions.SmallImage")));
            this.nbg_wirelist.Name = "nbg_wirelist";
            resources.ApplyResources(this.nbg_pnlist, "nbg_pnlist");
            this.nbg_pnlist.ControlContainer = this.partlist_container;
            this.nbg_pnlist.GroupClientHeight = 327;
            this.nbg_pnlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_pnlist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_pnlist.ImageOptions.SmallImage")));
            this.nbg_pnlist.Name = "nbg_pnlist";
            resources.ApplyResources(this.nbg_itemList, "nbg_itemList");
            this.nbg_itemList.ControlContainer = this.item_container;
            this.nbg_itemList.GroupClientHeight = 364;
            this.nbg_itemList.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_itemList.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_itemList.ImageOptions.SmallImage")));
            this.nbg_itemList.Name = "nbg_itemList";
            resources.ApplyResources(this.nbg_objectlist, "nbg_objectlist");
            this.nbg_objectlist.ControlContainer = this.object_tree_container;
            this.nbg_objectlist.GroupClientHeight = 175;
            this.nbg_objectlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_objectlist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_objectlist.ImageOptions.SmallImage")));
            this.nbg_objectlist.Name = "nbg_objectlist";
            resources.ApplyResources(this.nbg_sharedlist, "nbg_sharedlist");
            this.nbg_sharedlist.ControlContainer = this.shared_object_tree_container;
            this.nbg_sharedlist.GroupClientHeight = 325;
            this.nbg_sharedlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_sharedlist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_sharedlist.ImageOptions.SmallImage")));
            this.nbg_sharedlist.Name = "nbg_sharedlist";
            resources.ApplyResources(this.nbg_symbollist, "nbg_symbollist");
            this.nbg_symbollist.ControlContainer = this.symbol_tree_container;
            this.nbg_symbollist.GroupClientHeight = 325;
            this.nbg_symbollist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_symbollist.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_symbollist.ImageOptions.SmallImage")));
            this.nbg_symbollist.Name = "nbg_symbollist";
            resources.ApplyResources(this.nbg_harnesscode, "nbg_harnesscode");
            this.nbg_harnesscode.ControlContainer = this.harness_code_container;
            this.nbg_harnesscode.GroupClientHeight = 280;
            this.nbg_harnesscode.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_harnesscode.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_harnesscode.ImageOptions.SmallImage")));
            this.nbg_harnesscode.Name = "nbg_harnesscode";
            resources.ApplyResources(this.nbg_options, "nbg_options");
            this.nbg_options.ControlContainer = this.option_container;
            this.nbg_options.GroupClientHeight = 364;
            this.nbg_options.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_options.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_options.ImageOptions.SmallImage")));
            this.nbg_options.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1)});
            this.nbg_options.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2)});
            this.nbg_options.Name = "nbg_options";
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem1, "navBarSeparatorItem1");
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem2, "navBarSeparatorItem2");
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            resources.ApplyResources(this.nbg_groupList, "nbg_groupList");
            this.nbg_groupList.ControlContainer = this.groupListContainer;
            this.nbg_groupList.GroupClientHeight = 80;
            this.nbg_groupList.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_groupList.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_groupList.ImageOptions.SmallImage")));
            this.nbg_groupList.Name = "nbg_groupList";
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            resources.ApplyResources(this.tab_control_output, "tab_control_output");
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            this.tab_control_output.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tab_control_output.CustomHeaderButtons"))), resources.GetString("tab_control_output.CustomHeaderButtons1"), ((int)(resources.GetObject("tab_control_output.CustomHeaderButtons2"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons3"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons4"))), editorButtonImageOptions1, serializableAppearanceObject1, resources.GetString("tab_control_output.CustomHeaderButtons5"), resources.GetObject("tab_control_output.CustomHeaderButtons6"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("tab_control_output.CustomHeaderButtons7"))))});
            this.tab_control_output.Name = "tab_control_output";
            this.tab_control_output.SelectedTabPage = this.tab_page_output;
            this.tab_control_output.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_page_output,
            this.tab_page_dbg,
            this.tab_page_script,
            this.tab_page_history});
            this.tab_control_output.Tag = "debug";
            resources.ApplyResources(this.tab_page_output, "tab_page_output");
            this.tab_page_output.Name = "tab_page_output";
            this.tab_page_output.Tag = "output";
            resources.ApplyResources(this.tab_page_dbg, "tab_page_dbg");
            this.tab_page_dbg.Name = "tab_page_dbg";
            this.tab_page_dbg.Tag = "debug";
            resources.ApplyResources(this.tab_page_script, "tab_page_script");
            this.tab_page_script.Name = "tab_page_script";
            this.tab_page_script.Tag = "script";
            resources.ApplyResources(this.tab_page_history, "tab_page_history");
            this.tab_page_history.Name = "tab_page_history";
            this.tab_page_history.Tag = "history";
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            this.documentManager1.ContainerControl = this;
            this.documentManager1.MenuManager = this.ribbon;
            this.documentManager1.View = this.TabView;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.TabView});
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dock_pnl_Find,
            this.dock_pnl_drc,
            this.dock_pnl_connector,
            this.dock_pnl_property});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            resources.ApplyResources(this.dock_pnl_Find, "dock_pnl_Find");
            this.dock_pnl_Find.Controls.Add(this.controlContainer2);
            this.dock_pnl_Find.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dock_pnl_Find.FloatLocation = new System.Drawing.Point(2328, 390);
            this.dock_pnl_Find.FloatSize = new System.Drawing.Size(250, 250);
            this.dock_pnl_Find.ID = new System.Guid("4dbea691-c067-4ba8-b38f-9db1b5f76f87");
            this.dock_pnl_Find.Name = "dock_pnl_Find";
            this.dock_pnl_Find.OriginalSize = new System.Drawing.Size(200, 200);
            this.dock_pnl_Find.SavedIndex = 0;
            this.dock_pnl_Find.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            resources.ApplyResources(this.controlContainer2, "controlContainer2");
            this.controlContainer2.Name = "controlContainer2";
            resources.ApplyResources(this.dock_pnl_drc, "dock_pnl_drc");
            this.dock_pnl_drc.Controls.Add(this.controlContainer1);
            this.dock_pnl_drc.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dock_pnl_drc.ID = new System.Guid("3f5458ec-dff3-485b-8e6d-7a25c111f885");
            this.dock_pnl_drc.Name = "dock_pnl_drc";
            this.dock_pnl_drc.OriginalSize = new System.Drawing.Size(200, 203);
            this.dock_pnl_drc.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dock_pnl_drc.SavedIndex = 0;
            this.dock_pnl_drc.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            resources.ApplyResources(this.dock_pnl_connector, "dock_pnl_connector");
            this.dock_pnl_connector.Controls.Add(this.controlContainer3);
            this.dock_pnl_connector.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dock_pnl_connector.FloatLocation = new System.Drawing.Point(390, 223);
            this.dock_pnl_connector.FloatSize = new System.Drawing.Size(400, 481);
            this.dock_pnl_connector.ID = new System.Guid("858baf3f-093c-4448-b4a7-ed420261e7b4");
            this.dock_pnl_connector.Name = "dock_pnl_connector";
            this.dock_pnl_connector.OriginalSize = new System.Drawing.Size(400, 200);
            this.dock_pnl_connector.SavedIndex = 0;
            this.dock_pnl_connector.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            resources.ApplyResources(this.controlContainer3, "controlContainer3");
            this.controlContainer3.Name = "controlContainer3";
            resources.ApplyResources(this.dock_pnl_property, "dock_pnl_property");
            this.dock_pnl_property.Controls.Add(this.dockPanel1_Container);
            this.dock_pnl_property.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.ID = new System.Guid("3afdf308-d2f4-44c2-abb9-0947f0b0acc4");
            this.dock_pnl_property.Name = "dock_pnl_property";
            this.dock_pnl_property.OriginalSize = new System.Drawing.Size(400, 200);
            this.dock_pnl_property.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.SavedIndex = 0;
            this.dock_pnl_property.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            resources.ApplyResources(this.barSubItem8, "barSubItem8");
            this.barSubItem8.Id = 65;
            this.barSubItem8.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem8.ImageOptions.Image")));
            this.barSubItem8.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubItem8.ImageOptions.ImageIndex")));
            this.barSubItem8.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem8.ImageOptions.LargeImage")));
            this.barSubItem8.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubItem8.ImageOptions.LargeImageIndex")));
            this.barSubItem8.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem8.ImageOptions.SvgImage")));
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem8.Name = "barSubItem8";
            resources.ApplyResources(this.barSubItem9, "barSubItem9");
            this.barSubItem9.Id = 65;
            this.barSubItem9.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem9.ImageOptions.Image")));
            this.barSubItem9.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubItem9.ImageOptions.ImageIndex")));
            this.barSubItem9.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem9.ImageOptions.LargeImage")));
            this.barSubItem9.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubItem9.ImageOptions.LargeImageIndex")));
            this.barSubItem9.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem9.ImageOptions.SvgImage")));
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem9.Name = "barSubItem9";
            resources.ApplyResources(this.barSubItem10, "barSubItem10");
            this.barSubItem10.Id = 65;
            this.barSubItem10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem10.ImageOptions.Image")));
            this.barSubItem10.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubItem10.ImageOptions.ImageIndex")));
            this.barSubItem10.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem10.ImageOptions.LargeImage")));
            this.barSubItem10.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubItem10.ImageOptions.LargeImageIndex")));
            this.barSubItem10.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem10.ImageOptions.SvgImage")));
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem10.Name = "barSubItem10";
            resources.ApplyResources(this.barButtonItem70, "barButtonItem70");
            this.barButtonItem70.Id = 43;
            this.barButtonItem70.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem70.ImageOptions.Image")));
            this.barButtonItem70.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem70.ImageOptions.ImageIndex")));
            this.barButtonItem70.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem70.ImageOptions.LargeImageIndex")));
            this.barButtonItem70.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem70.ImageOptions.SvgImage")));
            this.barButtonItem70.Name = "barButtonItem70";
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_convert_shared);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_grip_point);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_mirror);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_scale);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_rotation);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_align);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_sort);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_group);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            resources.ApplyResources(this.ribbonPageGroup14, "ribbonPageGroup14");
            this.ImgListGeneralObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListGeneralObject.ImageStream")));
            this.ImgListGeneralObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListGeneralObject.Images.SetKeyName(0, "folder.png");
            this.ImgListGeneralObject.Images.SetKeyName(1, "general_device.png");
            this.ImgListGeneralObject.Images.SetKeyName(2, "general_plug.png");
            this.ImgListGeneralObject.Images.SetKeyName(3, "general_jack.png");
            this.ImgListGeneralObject.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.ImgListGeneralObject.Images.SetKeyName(5, "general_pin.png");
            this.ImgListGeneralObject.Images.SetKeyName(6, "general_wire.png");
            this.ImgListGeneralObject.Images.SetKeyName(7, "general_mc.png");
            this.m_treeNodeImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeNodeImgList.ImageStream")));
            this.m_treeNodeImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_treeNodeImgList.Images.SetKeyName(0, "project.png");
            this.m_treeNodeImgList.Images.SetKeyName(1, "folder_page.png");
            this.m_treeNodeImgList.Images.SetKeyName(2, "page.png");
            this.m_treeNodeImgList.Images.SetKeyName(3, "multicore.png");
            this.m_treeNodeImgList.Images.SetKeyName(4, "Connector Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(5, "Device Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(6, "Pin.png");
            this.m_treeNodeImgList.Images.SetKeyName(7, "Wire Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(8, "splice.png");
            this.m_treeNodeImgList.Images.SetKeyName(9, "project_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(10, "project_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(11, "project_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(12, "project_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(13, "folder_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(14, "folder_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(15, "folder_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(16, "page_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(17, "page_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(18, "page_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(19, "page_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(20, "disk.png");
            this.m_treeNodeImgList.Images.SetKeyName(21, "folder.png");
            this.m_treeNodeImgList.Images.SetKeyName(22, "folder_link.png");
            this.m_treeNodeImgList.Images.SetKeyName(23, "project_rev.png");
            this.m_treeNodeImgList.Images.SetKeyName(24, "Organize_Design.png");
            this.m_treeNodeImgList.Images.SetKeyName(25, "page_go.png");
            this.m_treeNodeImgList.Images.SetKeyName(26, "application_put.png");
            this.m_treeNodeImgList.Images.SetKeyName(27, "application_get.png");
            this.ImgListShareObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListShareObject.ImageStream")));
            this.ImgListShareObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListShareObject.Images.SetKeyName(0, "folder.png");
            this.ImgListShareObject.Images.SetKeyName(1, "ShareDevice.png");
            this.ImgListShareObject.Images.SetKeyName(2, "SharePlug.png");
            this.ImgListShareObject.Images.SetKeyName(3, "ShareJack.png");
            this.ImgListShareObject.Images.SetKeyName(4, "ShareCenterStripSplice.png");
            this.ImgListShareObject.Images.SetKeyName(5, "Pin.png");
            this.ImgListShareObject.Images.SetKeyName(6, "ShareWireRed.png");
            this.ImgListShareObject.Images.SetKeyName(7, "ShareMulticore.png");
            this.ImgListApp.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListApp.ImageStream")));
            this.ImgListApp.Images.SetKeyName(0, "rotate_ccw.png");
            this.ImgListApp.Images.SetKeyName(1, "rotate_cw.png");
            this.ImgListApp.Images.SetKeyName(2, "script_python_16x.png");
            this.ImgListProject.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListProject.ImageStream")));
            this.ImgListProject.InsertGalleryImage("project_16x16.png", "images/programming/project_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/programming/project_16x16.png"), 0);
            this.ImgListProject.Images.SetKeyName(0, "project_16x16.png");
            this.ImgListProject.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 1);
            this.ImgListProject.Images.SetKeyName(1, "open_16x16.png");
            this.ImgListProject.Images.SetKeyName(2, "LinkLayout.gif");
            this.project_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("project_image_collection.ImageStream")));
            this.project_image_collection.Images.SetKeyName(0, "project.png");
            this.project_image_collection.Images.SetKeyName(1, "project_open.png");
            this.project_image_collection.Images.SetKeyName(2, "project_add.png");
            this.project_image_collection.Images.SetKeyName(3, "project_delete.png");
            this.project_image_collection.Images.SetKeyName(4, "project_edit.png");
            this.project_image_collection.Images.SetKeyName(5, "project_copy.png");
            this.project_image_collection.Images.SetKeyName(6, "project_revision.png");
            this.project_image_collection.Images.SetKeyName(7, "project_export.png");
            this.project_image_collection.Images.SetKeyName(8, "project_import.png");
            this.project_image_collection.InsertGalleryImage("report_16x16.png", "images/reports/report_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/report_16x16.png"), 9);
            this.project_image_collection.Images.SetKeyName(9, "report_16x16.png");
            this.project_image_collection.Images.SetKeyName(10, "folder_add.png");
            this.project_image_collection.Images.SetKeyName(11, "diagram_add.png");
            this.project_image_collection.Images.SetKeyName(12, "folder_delete.png");
            this.project_image_collection.Images.SetKeyName(13, "diagram_delete.png");
            this.project_image_collection.Images.SetKeyName(14, "diagram_edit.png");
            this.project_image_collection.Images.SetKeyName(15, "folder_edit.png");
            this.project_image_collection.Images.SetKeyName(16, "project_unload.png");
            this.project_image_collection.InsertGalleryImage("listnumbers_16x16.png", "images/format/listnumbers_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/listnumbers_16x16.png"), 17);
            this.project_image_collection.Images.SetKeyName(17, "listnumbers_16x16.png");
            this.project_image_collection.Images.SetKeyName(18, "project_repair_tool.png");
            this.project_image_collection.Images.SetKeyName(19, "diagram_import.png");
            this.project_image_collection.InsertGalleryImage("replace_16x16.png", "images/format/replace_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/replace_16x16.png"), 20);
            this.project_image_collection.Images.SetKeyName(20, "replace_16x16.png");
            this.project_image_collection.Images.SetKeyName(21, "WireSpecUpload16x.png");
            this.folder_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("folder_image_collection.ImageStream")));
            this.folder_image_collection.Images.SetKeyName(0, "folder_add.png");
            this.folder_image_collection.Images.SetKeyName(1, "folder_delete.png");
            this.folder_image_collection.Images.SetKeyName(2, "folder_edit.png");
            this.folder_image_collection.Images.SetKeyName(3, "diagram_add.png");
            this.folder_image_collection.Images.SetKeyName(4, "diagram_import.png");
            this.diagram_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("diagram_image_collection.ImageStream")));
            this.diagram_image_collection.Images.SetKeyName(0, "diagram_open.png");
            this.diagram_image_collection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 1);
            this.diagram_image_collection.Images.SetKeyName(1, "save_16x16.png");
            this.diagram_image_collection.Images.SetKeyName(2, "diagram_edit.png");
            this.diagram_image_collection.Images.SetKeyName(3, "diagram_delete.png");
            this.diagram_image_collection.Images.SetKeyName(4, "report.png");
            this.diagram_image_collection.Images.SetKeyName(5, "ordering_numbers.png");
            this.diagram_image_collection.Images.SetKeyName(6, "diagram_export.png");
            this.diagram_image_collection.Images.SetKeyName(7, "diagram_import.png");
            this.diagram_image_collection.InsertGalleryImage("assignto_16x16.png", "images/people/assignto_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/assignto_16x16.png"), 8);
            this.diagram_image_collection.Images.SetKeyName(8, "assignto_16x16.png");
            this.diagram_image_collection.InsertGalleryImage("assigntome_16x16.png", "images/people/assigntome_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/assigntome_16x16.png"), 9);
            this.diagram_image_collection.Images.SetKeyName(9, "assigntome_16x16.png");
            this.diagram_image_collection.InsertGalleryImage("apply_16x16.png", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 10);
            this.diagram_image_collection.Images.SetKeyName(10, "apply_16x16.png");
            this.diagram_image_collection.Images.SetKeyName(11, "lock_break.png");
            this.diagram_image_collection.Images.SetKeyName(12, "diagram_MFG.png");
            this.diagram_image_collection.Images.SetKeyName(13, "DSI_icon.png");
            this.diagram_image_collection.InsertGalleryImage("export.png", "images/export/export_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/export_16x16.png"), 14);
            this.diagram_image_collection.Images.SetKeyName(14, "export.png");
            this.general_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("general_circuit_image_collection.ImageStream")));
            this.general_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.general_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.general_circuit_image_collection.Images.SetKeyName(1, "general_device.png");
            this.general_circuit_image_collection.Images.SetKeyName(2, "general_plug.png");
            this.general_circuit_image_collection.Images.SetKeyName(3, "general_jack.png");
            this.general_circuit_image_collection.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.general_circuit_image_collection.Images.SetKeyName(5, "general_pin.png");
            this.general_circuit_image_collection.Images.SetKeyName(6, "general_wire.png");
            this.general_circuit_image_collection.Images.SetKeyName(7, "general_mc.png");
            this.general_circuit_image_collection.Images.SetKeyName(8, "general_net.png");
            this.shared_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("shared_circuit_image_collection.ImageStream")));
            this.shared_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.shared_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.shared_circuit_image_collection.Images.SetKeyName(1, "shared_device.png");
            this.shared_circuit_image_collection.Images.SetKeyName(2, "shared_plug.png");
            this.shared_circuit_image_collection.Images.SetKeyName(3, "shared_jack.png");
            this.shared_circuit_image_collection.Images.SetKeyName(4, "shared_sp_centerstrip.png");
            this.shared_circuit_image_collection.Images.SetKeyName(5, "shared_pin.png");
            this.shared_circuit_image_collection.Images.SetKeyName(6, "shared_wire.png");
            this.shared_circuit_image_collection.Images.SetKeyName(7, "shared_mc.png");
            this.html_image_coll.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("html_image_coll.ImageStream")));
            this.html_image_coll.Images.SetKeyName(0, "Test.gif");
            this.html_image_coll.Images.SetKeyName(1, "TEST1.png");
            this.context_menu_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("context_menu_image_collection.ImageStream")));
            this.context_menu_image_collection.InsertGalleryImage("delete_16x16.png", "images/edit/delete_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png"), 0);
            this.context_menu_image_collection.Images.SetKeyName(0, "delete_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 1);
            this.context_menu_image_collection.Images.SetKeyName(1, "copy_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(2, "shared_convert.png");
            this.context_menu_image_collection.Images.SetKeyName(3, "revert_shared.png");
            this.context_menu_image_collection.Images.SetKeyName(4, "shared_add.png");
            this.context_menu_image_collection.InsertGalleryImage("find_16x16.png", "images/find/find_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/find/find_16x16.png"), 5);
            this.context_menu_image_collection.Images.SetKeyName(5, "find_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(6, "table.png");
            this.context_menu_image_collection.InsertGalleryImage("bringtofront_16x16.png", "images/arrange/bringtofront_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringtofront_16x16.png"), 7);
            this.context_menu_image_collection.Images.SetKeyName(7, "bringtofront_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendtoback_16x16.png", "images/arrange/sendtoback_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendtoback_16x16.png"), 8);
            this.context_menu_image_collection.Images.SetKeyName(8, "sendtoback_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("bringforward_16x16.png", "images/arrange/bringforward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringforward_16x16.png"), 9);
            this.context_menu_image_collection.Images.SetKeyName(9, "bringforward_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendbackward_16x16.png", "images/arrange/sendbackward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendbackward_16x16.png"), 10);
            this.context_menu_image_collection.Images.SetKeyName(10, "sendbackward_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(11, "table_add_column_left.png");
            this.context_menu_image_collection.Images.SetKeyName(12, "table_add_column_right.png");
            this.context_menu_image_collection.Images.SetKeyName(13, "table_add_row_upper.png");
            this.context_menu_image_collection.Images.SetKeyName(14, "table_add_row_below.png");
            this.context_menu_image_collection.Images.SetKeyName(15, "table_delete_column.png");
            this.context_menu_image_collection.Images.SetKeyName(16, "table_delete_row.png");
            this.context_menu_image_collection.Images.SetKeyName(17, "PageMarginsNarrow.png");
            this.context_menu_image_collection.Images.SetKeyName(18, "ViewConnector32x.png");
            this.context_menu_image_collection.Images.SetKeyName(20, "terminal_icon.png");
            this.context_menu_image_collection.Images.SetKeyName(21, "HideConnector32x.png");
            this.context_menu_image_collection.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 22);
            this.context_menu_image_collection.Images.SetKeyName(22, "paste_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(23, "check_green_36.png");
            resources.ApplyResources(this.notifyIcon_notify, "notifyIcon_notify");
            resources.ApplyResources(this.navBarGroupControlContainer1, "navBarGroupControlContainer1");
            this.navBarGroupControlContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.tab_control_output);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navbar_project);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "PackageEditor";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_thickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_pattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.app_menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navbar_project)).EndInit();
            this.navbar_project.ResumeLayout(false);
            this.project_tree_container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl1)).EndInit();
            this.backstageViewControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab_control_output)).EndInit();
            this.tab_control_output.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dock_pnl_Find.ResumeLayout(false);
            this.dock_pnl_drc.ResumeLayout(false);
            this.dock_pnl_connector.ResumeLayout(false);
            this.dock_pnl_property.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgListApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.project_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folder_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagram_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.general_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shared_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.html_image_coll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.context_menu_image_collection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion InitializeComponentPart9
    }
}
